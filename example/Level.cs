// Does the engine's part, which these machines lack, through the stand-in in stubs/: builds the level as
// GameObjects carrying the project's own components, then plays the player's actions, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Level
{
	/// <summary>
	/// Passed to every trigger message as the collider that entered, stayed or left.
	/// </summary>
	static Collider player;
	/// <summary>
	/// Triggers entered and not yet left, one entry per enter.
	/// </summary>
	static List<Collider> inside = new List<Collider>();
	static string[] axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };

	public static void Main()
	{
		Build();
		// One action per input line, until the input ends.
		for (string line; (line = Console.ReadLine()) != null; ) Act(line);
	}

	public static void Build()
	{
		Engine.Reset();
		// Reset drops the old objects but not this list, so without clearing, old triggers would
		// still get OnTriggerStay.
		inside.Clear();
		GameObject me = new GameObject("player", typeof(Collider));
		player = me.GetComponent<Collider>();
		// No gravity and not kinematic, so only pushes and set velocities move the player.
		Body(me, false, false);
		me.AddComponent<unfreezecamera>().enabled = false;
		Push(me.AddComponent<door>(), me, 1);
		doortwo two = me.AddComponent<doortwo>();
		two.enabled = false;
		two.door = me;
		two.timer = 2;
		two.up = 5;
		two.down = 3;

		// The remember room.
		GameObject radio = new GameObject("radio", typeof(SphereCollider));
		// A 600-second clip keeps it playing for 600 seconds of game time, 30000 frames.
		Sound(radio, "static", 600).Play();
		Sound(radio, "music", 180);
		RememberSwapAudioOnK swap = radio.AddComponent<RememberSwapAudioOnK>();
		// Parented, so it is found as "radio/dial".
		new GameObject("dial", typeof(Animation)).transform.parent = radio.transform;
		for (int i = 1; i <= 2; i++) Body(new GameObject("rocket" + i, typeof(Rememberlaunch)) { tag = "rocket" }, false, false);
		GameObject rocketone = new GameObject("rocketone", typeof(AudioSource)) { tag = "rocketone" };
		Body(rocketone, false, false);
		PlayLaunchSFX sfx = rocketone.AddComponent<PlayLaunchSFX>();
		sfx.launchsound = new AudioClip("launch", 4);
		sfx.tickertimer = 22;
		foreach (string name in new[] { "dustburst", "flameburst", "tickertape", "sparks" }) new GameObject(name, typeof(ParticleSystem));
		new GameObject("doorlock", typeof(Renderer), typeof(ChangeColor)) { tag = "doorlock" };
		RememberPressButton press = new GameObject("pressbutton", typeof(Collider), typeof(AudioSource), typeof(Animation)).AddComponent<RememberPressButton>();
		press.click = new AudioClip("click", 0.3f);
		press.uhuh = new AudioClip("uhuh", 0.5f);
		new GameObject("door", typeof(Animation));
		new GameObject("text", typeof(TextMesh)).AddComponent<TestButtonTextMesh>().enabled = false;
		swap.cometmaker = new GameObject("cometmaker").AddComponent<InstComet>();
		swap.cometmaker.comet = Prefab("comet", typeof(Renderer));
		swap.cometmaker.waitingtime = 5;
		swap.cometmaker.count = 3;
		swap.lockin = new GameObject("lockin").AddComponent<LockIn>();
		swap.lockin.lockinobject = new GameObject("cage");
		// Inactive until LockIn's coroutine activates it; Find misses it until then, though show
		// still finds it.
		swap.lockin.lockinobject.SetActive(false);
		swap.lockin.waitingtime = 10;

		new GameObject("drawer", typeof(Collider), typeof(OpenDrawer), typeof(Animation));
		GameObject piano = new GameObject("Piano", typeof(Collider));
		Sound(piano, "note", 2).volume = 0.5f;
		piano.AddComponent<PianoNote>().pianonote = new AudioClip("note", 2);
		piano.AddComponent<turnitup>().enabled = false;
		ProximityAlert chair = new GameObject("chair", typeof(Collider)).AddComponent<ProximityAlert>();
		chair.ProximityText = Prefab("ProximityText", typeof(GUIText));
		chair.whattosay = "Have a seat";
		VRProximityAlert sign = new GameObject("sign", typeof(Collider)).AddComponent<VRProximityAlert>();
		sign.HelpText = Prefab("HelpText", typeof(TextMesh));
		sign.whattosay = "Tune the radio";
		sign.transform.position = new Vector3(4, 2, 0);
		new GameObject("shimmer", typeof(Collider), typeof(Renderer), typeof(AudioSource)).AddComponent<ShimmerCollide>().electricalsound = new AudioClip("electrical", 1);
		new GameObject("westhill", typeof(Renderer)).AddComponent<WestHillFlicker>().timer = 5;
		new GameObject("gamecondition", typeof(SetGameConditionToPlaying));
		new GameObject("cursor", typeof(cursorlock));

		// The lift.
		button lift = new GameObject("button", typeof(Collider), typeof(AudioSource)).AddComponent<button>();
		lift.click = new AudioClip("click", 0.3f);
		lift.greenbutton = new GameObject("greenbutton");
		lift.greenbutton.SetActive(false);
		lift.glow = new GameObject("glow");
		Sound(new GameObject("blue", typeof(Renderer)), "hum", 600).Play();
		foreach (string name in new[] { "Cubedoor", "Cube1", "Cube2", "Cube3", "Cube4", "Cube5" })
		{
			GameObject cube = new GameObject(name);
			// Cube4 and Cube5 fall by gravity once unfrozen; the rest get a door push instead.
			bool falls = name == "Cube4" || name == "Cube5";
			// Kinematic until unfreeze runs, so nothing moves them before then.
			Body(cube, falls, true);
			cube.AddComponent<unfreeze>().enabled = false;
			if (!falls) Push(cube.AddComponent<door>(), cube, 1);
		}
		GameObject liftdoor = GameObject.Find("Cubedoor");
		liftdoor.AddComponent<pldoor>().enabled = false;
		Sound(liftdoor, "liftdoor", 3);
		GameObject noises = new GameObject("liftnoises");
		// Idle is added first; swapaudio stops the first source and plays the second.
		Sound(noises, "liftidle", 600).Play();
		Sound(noises, "liftmoving", 600);
		noises.AddComponent<swapaudio>().enabled = false;
		GameObject gate = new GameObject("gate");
		Body(gate, false, false);
		door2 opener = gate.AddComponent<door2>();
		opener.door = gate;
		opener.timer = 3;
		opener.up = 5;
		opener.down = 3;

		GameObject fighter = new GameObject("fighter");
		Body(fighter, false, false);
		Sound(fighter, "boost", 1);
		fightercontroller craft = fighter.AddComponent<fightercontroller>();
		craft.boostwav = new AudioClip("boost", 1);
		craft.playerObject = me;
		new GameObject("firepuff", typeof(ParticleSystem), typeof(firepuff));
		new GameObject("scripts", typeof(NewBehaviourScript1), typeof(fadeGUIcontrol));
	}

	static void Body(GameObject o, bool gravity, bool kinematic)
	{
		Rigidbody body = o.AddComponent<Rigidbody>();
		body.useGravity = gravity;
		body.isKinematic = kinematic;
	}

	// Pushes up 5 and down 3 after its timer, once the lift button enables it.
	static void Push(door d, GameObject px, int timer)
	{
		d.enabled = false;
		d.px = px;
		d.timer = timer;
		d.up = 5;
		d.down = 3;
	}

	static AudioSource Sound(GameObject o, string clip, float length)
	{
		AudioSource source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		return source;
	}

	// A prefab is kept out of the scene; Instantiate puts copies of it in.
	static GameObject Prefab(string name, Type part)
	{
		GameObject prefab = new GameObject(name, part);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	public static void Act(string line)
	{
		// At most two parts, so an argument such as "Mouse X 0.5" keeps its spaces.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// Find sees only active objects; shown also finds inactive ones.
		GameObject target = GameObject.Find(arg);
		GameObject shown = Engine.objects.FirstOrDefault(o => o.name == arg);
		Collider trigger = target ? target.GetComponent<Collider>() : null;
		// The last space splits an axis name from its value: "Mouse X 0.5" gives "Mouse X" and
		// 0.5.
		int space = arg.LastIndexOf(' ');
		float number;
		switch (words[0])
		{
			case "":
				return;
			// Whole frames of 0.02 seconds: "wait 1" runs 50 frames, "wait 0.005" none.
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				for (int i = (int) Math.Round(number / Time.deltaTime); i > 0; i--) Frame();
				return;
			// Down and up fall in separate frames, so scripts see the press in one and the release
			// in the next.
			case "press" when IsKey(arg):
				Key(arg, true);
				Key(arg, false);
				return;
			case "hold" when IsKey(arg):
				Key(arg, true);
				return;
			case "release" when IsKey(arg):
				Key(arg, false);
				return;
			case "axis" when space > 0 && axes.Contains(arg.Substring(0, space)) && float.TryParse(arg.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				Input.SetAxis(arg.Substring(0, space), number);
				return;
			case "enter" when trigger:
				// A disabled trigger is not recorded, so a later exit on it is refused.
				if (!trigger.enabled) return;
				inside.Add(trigger);
				target.SendMessage("OnTriggerEnter", player);
				return;
			// A trigger disabled since its enter is left without OnTriggerExit.
			case "exit" when inside.Remove(trigger):
				if (trigger.enabled) target.SendMessage("OnTriggerExit", player);
				return;
			case "click" when target:
				target.SendMessage("OnMouseUp");
				return;
			case "collide" when target:
				target.SendMessage("OnCollisionEnter");
				return;
			case "separate" when target:
				target.SendMessage("OnCollisionExit");
				return;
			case "show" when shown:
				Show(shown);
				return;
		}
		// A failed guard also lands here; lines beginning with # are silent comments.
		if (!words[0].StartsWith("#")) Engine.output.WriteLine("can't do: " + line);
	}

	static bool IsKey(string name)
	{
		// Fire3 is a button, not a KeyCode; IsDefined is case-sensitive, so "L" is a key but "l"
		// is not.
		return name == "Fire3" || Enum.IsDefined(typeof(KeyCode), name);
	}

	static void Key(string name, bool pressed)
	{
		// Each change takes a frame, so Update sees every key state.
		Input.SetKey(name, pressed);
		Frame();
	}

	// One frame; the player stays in each trigger it entered, while that trigger is on.
	static void Frame()
	{
		foreach (Collider trigger in inside)
		{
			// Skips destroyed triggers; disabled ones stay listed but get no stay.
			if (trigger && trigger.enabled) trigger.gameObject.SendMessage("OnTriggerStay", player);
		}
		Engine.Frame();
	}

	static void Show(GameObject o)
	{
		string state = o.name + ": " + (o.activeSelf ? "active" : "inactive") + ", at " + o.transform.position;
		if (o.rigidbody) state += ", velocity " + o.rigidbody.velocity;
		if (o.renderer) state += ", renderer " + (o.renderer.enabled ? "on" : "off") + " alpha " + o.renderer.material.color.a.ToString("0.00");
		if (o.guiText) state += ", text \"" + o.guiText.text + "\" alpha " + o.guiText.color.a.ToString("0.00");
		TextMesh mesh = o.GetComponent<TextMesh>();
		if (mesh) state += ", text \"" + mesh.text + "\" alpha " + mesh.color.a.ToString("0.00");
		foreach (AudioSource sound in o.GetComponents(typeof(AudioSource)))
		{
			state += ", audio " + (sound.isPlaying ? "playing" : "silent") + " volume " + sound.volume.ToString("0.00");
		}
		Engine.output.WriteLine(state);
		foreach (MonoBehaviour script in o.GetComponents(typeof(MonoBehaviour)))
		{
			// DeclaredOnly lists only the script class's own fields, not inherited ones.
			FieldInfo[] fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
			Engine.output.WriteLine("  " + script.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + f.GetValue(script))));
		}
	}
}
