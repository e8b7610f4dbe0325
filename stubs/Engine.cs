// A plain stand-in for the Unity engine, which no registry serves and which runs only inside its own
// player. Own code, written from the calls that src/ makes, plus the few that the example needs to play
// the engine's part (Engine, the GameObject constructor, AddComponent, Input.SetKey and SetAxis). It does
// that work plainly: objects and components, the frame loop with coroutines, input, physics without
// collisions, and one printed line, with the game time, for each sound, animation, particle burst or
// emission, cursor change and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		public static TextWriter output = Console.Out;

		public static void Print(string who, object what)
		{
			output.WriteLine(Time.time.ToString("0.00") + " " + who + ": " + what);
		}

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			Input.Reset();
			Time.time = 0;
		}

		// One frame of Time.deltaTime with one physics step: FixedUpdate, the step, Update, the coroutines.
		public static void Frame()
		{
			Time.time = (float) Math.Round(Time.time + Time.deltaTime, 4);
			Send("FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody>()) body.Step();
			Send("Update");
			foreach (Coroutine routine in routines.ToArray()) routine.Step();
			routines.RemoveAll(r => r.done);
			Input.NextFrame();
		}

		static List<T> Live<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		// A behaviour gets its Start once, before the first message it gets while enabled.
		static void Send(string message)
		{
			foreach (MonoBehaviour script in Live<MonoBehaviour>())
			{
				if (!script || !script.enabled) continue;
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
				script.Call(message);
			}
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public override string ToString() { return name; }

		/// <summary>
		/// Copies only the object's own components, not its children, unlike Unity, which copies
		/// the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject) original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.activeSelf = prefab.activeSelf;
			foreach (Component part in prefab.components.Skip(1)) copy.Add(part.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at once here; Unity destroys the object after the current frame's updates.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject gone)
			{
				Engine.objects.Remove(gone);
				foreach (Component part in gone.components) part.destroyed = true;
			}
			else ((Component) o).gameObject.components.Remove((Component) o);
		}

		// There are no scene loads here, so every object stays.
		public static void DontDestroyOnLoad(Object target) { }

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents(type)).ToArray();
			Object[] typed = (Object[]) Array.CreateInstance(type, found.Length);
			found.CopyTo(typed, 0);
			return typed;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			Add(new Transform());
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform => (Transform) components[0];
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public GUIText guiText => GetComponent<GUIText>();

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type) { return Add((Component) Activator.CreateInstance(type)); }

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		/// <summary>
		/// Calls Awake at once, even on an inactive object; Unity waits until the object is active.
		/// </summary>
		internal Component Add(Component part)
		{
			part.gameObject = this;
			part.name = name;
			components.Add(part);
			(part as MonoBehaviour)?.Call("Awake");
			return part;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		/// <summary>
		/// A message no script takes is dropped silently here; Unity by default logs an error.
		/// </summary>
		public void SendMessage(string message, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call(message, value);
		}

		// A path such as "radio/dial" names a child under its parents.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.Named(names, names.Length - 1));
		}

		bool Named(string[] names, int i)
		{
			return name == names[i] && (i == 0 || transform.parent && transform.parent.gameObject.Named(names, i - 1));
		}

		/// <summary>
		/// An undefined tag gives null or an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public GUIText guiText => gameObject.guiText;

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }

		internal Component Copy()
		{
			Component copy = (Component) MemberwiseClone();
			if (copy is MonoBehaviour script) script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		// A message that returns IEnumerator runs as a coroutine, as in the engine.
		internal void Call(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return;
			object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			if (result is IEnumerator routine) StartCoroutine(routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float stepped = -1;
		float wake;
		Coroutine inner;

		// Runs on to the next yield once a frame, when what it waits for is over; it ends with its object.
		internal void Step()
		{
			// A routine keeps running while its object is inactive here; Unity stops coroutines
			// when the object is deactivated.
			if (!owner) done = true;
			if (done || stepped == Time.time || Time.time < wake - 0.0001f || inner != null && !inner.done) return;
			stepped = Time.time;
			done = !routine.MoveNext();
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wake = wait == null ? 0 : Time.time + wait.seconds;
			inner = routine.Current as Coroutine;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 here, unlike Unity, where deltaTime is each frame's measured length.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	// Keys and buttons go by their lower-case names, so KeyCode.L and "l" are one key.
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string name) { return held.Contains(name.ToLower()); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
		public static bool GetKeyUp(string name) { return up.Contains(name.ToLower()); }
		public static bool GetButtonDown(string name) { return down.Contains(name.ToLower()); }
		public static bool GetButtonUp(string name) { return GetKeyUp(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0; }

		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static void SetKey(string name, bool pressed)
		{
			name = name.ToLower();
			if (pressed ? held.Add(name) : held.Remove(name)) (pressed ? down : up).Add(name);
		}

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			NextFrame();
			held.Clear();
			axes.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log", message); }
	}

	public static class Screen
	{
		public static bool lockCursor { set { Engine.Print("cursor", value ? "locked" : "free"); } }
		public static bool showCursor { set { Engine.Print("cursor", value ? "shown" : "hidden"); } }
	}

	// A child keeps its offset from its parent; the parent's rotation is not passed on.
	public class Transform : Component
	{
		Transform above;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return above ? above.position + localPosition : localPosition; }
			set { localPosition = above ? value - above.position : value; }
		}

		public Transform parent
		{
			get { return above; }
			set { Vector3 keep = position; above = value; position = keep; }
		}

		public Transform root => above ? above.root : this;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(float x, float y, float z) { rotation *= Quaternion.Euler(x, y, z); }
	}

	// A body of mass 1: a force or an acceleration changes its velocity alike, at the next physics step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		Vector3 push;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) push += force * Time.deltaTime;
		}

		public void AddRelativeTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity += rotation * torque * Time.deltaTime;
		}

		public void MoveRotation(Quaternion rot) { rotation = rot; }

		internal void Step()
		{
			if (isKinematic) return;
			if (useGravity) push += Vector3.down * 9.81f * Time.deltaTime;
			velocity += push;
			push = Vector3.zero;
			transform.position += velocity * Time.deltaTime;
			Vector3 turn = angularVelocity * (Time.deltaTime * 57.29578f);
			rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SphereCollider : Collider { }

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Plays for the clip's length; a disabled source is silent.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float end;

		public bool isPlaying => enabled && Time.time < end;

		public void Play() { PlayOneShot(clip); }

		public void PlayOneShot(AudioClip clip)
		{
			end = Math.Max(end, Time.time + clip.length);
			Engine.Print(name, "plays " + clip.name);
		}

		public void Stop()
		{
			end = 0;
			Engine.Print(name, "stops");
		}
	}

	public class Animation : Behaviour
	{
		public void Play() { Engine.Print(name, "animation plays"); }
		public void Play(string animation) { Engine.Print(name, "animation " + animation + " plays"); }
		public void Stop() { Engine.Print(name, "animation stops"); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print(name, "particles burst");
		}

		public bool enableEmission { set { Engine.Print(name, value ? "emits" : "stops emitting"); } }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}
}
