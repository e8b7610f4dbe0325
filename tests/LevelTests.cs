// Plays the example's level through the stand-in: one test a job, then the branches that the jobs rest on.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for every test, so this constructor runs before each one and each
/// test starts right after a call to Level.Build; state left by one Play carries into the next Play
/// within the same test.
/// </summary>
public class LevelTests
{
	public LevelTests()
	{
		// Output is discarded while the level is built, so nothing printed by Build shows up in
		// the first Play's log.
		Engine.output = TextWriter.Null;
		Level.Build();
	}

	// Plays the actions and returns what they printed.
	static string Play(params string[] actions)
	{
		// Each call installs a new StringWriter, so the returned text holds only what these
		// actions printed, not earlier ones; actions run in the order given.
		StringWriter log = new StringWriter();
		Engine.output = log;
		foreach (string action in actions) Level.Act(action);
		return log.ToString();
	}

	/// <summary>
	/// Finds the object by name and returns its component of type T; tests use it to read results
	/// and to set script fields directly instead of driving the level to that state.
	/// </summary>
	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void DrawerOpensAndClosesOnCtrlOnlyWhileThePlayerIsNear()
	{
		Assert.Contains("drawer: animation opendrawer plays", Play("enter drawer", "press LeftControl"));
		// The player is still near the drawer from the previous Play, so Fire3 alone closes it;
		// after the exit, Ctrl prints no drawer line at all.
		Assert.Contains("drawer: animation closedrawer plays", Play("press Fire3"));
		Assert.DoesNotContain("drawer:", Play("exit drawer", "press LeftControl"));
	}

	[Fact]
	public void PianoPlaysTheNoteUntilCtrlIsLetGo()
	{
		// "hold" keeps the key down, unlike a one-off "press", so the note sounds until the
		// matching "release".
		Assert.Contains("Piano: plays note", Play("enter Piano", "hold LeftControl"));
		Assert.Contains("Piano: stops", Play("release LeftControl"));
		Assert.False(Get<AudioSource>("Piano").isPlaying);
		Assert.DoesNotContain("Piano:", Play("exit Piano", "press LeftControl"));
	}

	[Fact]
	public void LaunchSoundBurstsAndTickerTapeFollowTheirTimersOnce()
	{
		// Setting the flag directly starts the launch without tuning the radio; the asserts bound
		// the sound between 18.9 and 19.1 s, and the rocket must still have zero vertical velocity
		// when it plays.
		Get<PlayLaunchSFX>("rocketone").launchsequence = true;
		Assert.DoesNotContain("rocketone: plays launch", Play("wait 18.9"));
		string sound = Play("wait 0.2");
		Assert.Contains("rocketone: plays launch", sound);
		Assert.DoesNotContain("particles burst", sound);
		Assert.Equal(0, Get<Rigidbody>("rocketone").velocity.y);
		string launch = Play("wait 1.5");
		// Assert.Single on the matches checks each burst fires exactly once in the 1.5 s window,
		// not every frame.
		Assert.Single(Regex.Matches(launch, "dustburst: particles burst"));
		Assert.Single(Regex.Matches(launch, "flameburst: particles burst"));
		Assert.DoesNotContain("rocketone: plays launch", launch);
		Assert.True(Get<Rigidbody>("rocketone").velocity.y > 0);
		Assert.DoesNotContain("emits", launch);
		// The ticker tape and sparks only start in the next 1.5 s window, after the bursts.
		string ticker = Play("wait 1.5");
		Assert.Contains("tickertape: emits", ticker);
		Assert.Contains("sparks: emits", ticker);
	}

	[Fact]
	public void RocketRisesOnlyAfterItsWaitingTimeUnlessLIsHeld()
	{
		Get<Rememberlaunch>("rocket1").launchsequence = true;
		// rocket1 must rise between 19.9 and 20.1 s, while rocket2 stays still until L is held.
		Play("wait 19.9");
		Assert.Equal(0, Get<Rigidbody>("rocket1").velocity.y);
		Play("wait 0.2");
		Assert.True(Get<Rigidbody>("rocket1").velocity.y > 0);
		Assert.Equal(0, Get<Rigidbody>("rocket2").velocity.y);
		Play("hold L");
		Assert.True(Get<Rigidbody>("rocket2").velocity.y > 0);
	}

	[Fact]
	public void ChairWordsShowOnEnteringAndGoAboutThreeSecondsLater()
	{
		// The words must still be there at 3 s and gone by 4 s.
		Play("enter chair", "wait 3");
		Assert.Equal("Have a seat", GameObject.Find("ProximityText(Clone)").guiText.text);
		Play("wait 1");
		Assert.Null(GameObject.Find("ProximityText(Clone)"));
	}

	[Fact]
	public void SignWordsHangUnderTheSignAndGoAboutThreeSecondsLater()
	{
		Play("enter sign", "wait 3");
		// The path "sign/HelpText(Clone)" finds the words only as a child of sign, and their
		// position must equal the sign's.
		GameObject words = GameObject.Find("sign/HelpText(Clone)");
		Assert.Equal("Tune the radio", words.GetComponent<TextMesh>().text);
		Assert.Equal(GameObject.Find("sign").transform.position, words.transform.position);
		Play("wait 1");
		Assert.Null(GameObject.Find("sign/HelpText(Clone)"));
	}

	[Theory]
	[InlineData("chair", "ProximityText(Clone)")]
	[InlineData("sign", "HelpText(Clone)")]
	public void WordsDoNotStackAndGoSoonerOnKOrLeaving(string trigger, string words)
	{
		// Entering, leaving and entering again must leave a single copy, and leaving cuts its life
		// so it is gone after only 0.5 s.
		Play("enter " + trigger, "exit " + trigger, "enter " + trigger);
		Assert.Single(Engine.objects, o => o.name == words);
		Play("wait 0.5");
		Assert.DoesNotContain(Engine.objects, o => o.name == words);
		// After 0.5 s of a fresh copy, K must remove it within a further 0.4 s, well before three
		// seconds.
		Play("exit " + trigger, "enter " + trigger, "wait 0.5", "press K", "wait 0.4");
		Assert.DoesNotContain(Engine.objects, o => o.name == words);
	}

	[Fact]
	public void DoorButtonRefusesUntilTheLockIsGreenThenOpensTheDoor()
	{
		// The one-second wait gives the button and door time to react before the log is read.
		string refused = Play("enter pressbutton", "press LeftControl", "wait 1");
		Assert.Contains("pressbutton: plays uhuh", refused);
		Assert.DoesNotContain("door: animation", refused);
		Get<ChangeColor>("doorlock").green = true;
		string opened = Play("press LeftControl", "wait 1");
		Assert.Contains("pressbutton: plays click", opened);
		Assert.Contains("door: animation remeberopendoor plays", opened);
		// The lock's green flag is cleared after opening, so the next press is refused again.
		Assert.False(Get<ChangeColor>("doorlock").green);
	}

	[Fact]
	public void TuningTheRadioStartsEverythingOnce()
	{
		string tuned = Play("enter radio", "press LeftControl");
		Assert.Contains("radio: plays music", tuned);
		Assert.Contains("radio: stops", tuned);
		Assert.Contains("dial: animation plays", tuned);
		// With the radio's collider disabled, the second Ctrl press prints nothing from the radio,
		// so tuning happens once.
		Assert.False(Get<SphereCollider>("radio").enabled);
		Assert.True(Get<Rememberlaunch>("rocket1").launchsequence);
		Assert.True(Get<PlayLaunchSFX>("rocketone").launchsequence);
		Assert.True(Get<ChangeColor>("doorlock").green);
		Assert.Equal(Color.green, Get<Renderer>("doorlock").material.color);
		string again = Play("press LeftControl", "wait 4.9");
		Assert.DoesNotContain("radio:", again);
		// The comets appear between 4.9 and 5.4 s after tuning, three of them, when the text reads
		// "15" and the cage is gone; the dial stops by 9.4 s and the cage is back by 10.4 s.
		Assert.DoesNotContain(Engine.objects, o => o.name == "comet(Clone)");
		Play("wait 0.5");
		Assert.Equal("15", Get<TextMesh>("text").text);
		Assert.Equal(3, Engine.objects.Count(o => o.name == "comet(Clone)"));
		Assert.Null(GameObject.Find("cage"));
		Assert.Contains("dial: animation stops", Play("wait 4"));
		Play("wait 1");
		Assert.NotNull(GameObject.Find("cage"));
	}

	[Fact]
	public void GameConditionTurnsToPlayingAfterThreeSeconds()
	{
		// The flag is static and outlives the previous test, so it is reset and the level built
		// again here, making the three-second timer count from this build.
		SetGameConditionToPlaying.gameconditionplaying = false;
		Level.Build();
		Play("wait 2.9");
		Assert.False(SetGameConditionToPlaying.gameconditionplaying);
		Play("wait 0.2");
		Assert.True(SetGameConditionToPlaying.gameconditionplaying);
	}

	[Fact]
	public void ShimmerSoundsAndFadesToFaint()
	{
		Assert.Contains("shimmer: plays electrical", Play("enter shimmer", "wait 1"));
		// The third argument compares the alpha to three decimal places.
		Assert.Equal(0.01f, Get<Renderer>("shimmer").material.color.a, 3);
	}

	[Fact]
	public void WestHillGoesDarkComesBackLitAndFlickersAgainOnL()
	{
		// westhill is dark by 0.1 s, lit again by 2.1 s, and holding L darkens it again.
		Play("wait 0.1");
		Assert.False(Get<Renderer>("westhill").enabled);
		Play("wait 2");
		Assert.True(Get<Renderer>("westhill").enabled);
		Play("hold L");
		Assert.False(Get<Renderer>("westhill").enabled);
	}

	[Fact]
	public void LiftButtonStartsTheLiftAndGoes()
	{
		Assert.Contains("button: plays click", Play("click button"));
		Assert.False(Get<Renderer>("blue").enabled);
		Assert.NotNull(GameObject.Find("greenbutton"));
		Assert.Null(GameObject.Find("glow"));
		// The mouse axes turn the player's view, checked below as a forward vector with positive x
		// and y.
		string started = Play("axis Mouse X 1", "axis Mouse Y 1", "wait 0.5");
		Assert.Contains("Cubedoor: plays liftdoor", started);
		Assert.Contains("liftnoises: stops", started);
		Assert.Contains("liftnoises: plays liftmoving", started);
		Assert.Equal(1, Get<AudioSource>("Piano").volume);
		Vector3 look = GameObject.Find("player").transform.forward;
		Assert.True(look.x > 0 && look.y > 0);
		Assert.True(Get<Rigidbody>("Cube4").velocity.y < 0 && Get<Rigidbody>("Cube5").velocity.y < 0);
		Assert.True(Get<AudioSource>("blue").isPlaying);
		// The blue sound must stop between 0.5 and 1.1 s after the click, by which time the button
		// object is gone.
		Play("wait 0.6");
		Assert.False(Get<AudioSource>("blue").isPlaying);
		Assert.Null(GameObject.Find("button"));
	}

	[Fact]
	public void CursorIsLockedAndHiddenUntilTab()
	{
		string start = Play("wait 0.02");
		Assert.Contains("cursor: locked", start);
		Assert.Contains("cursor: hidden", start);
		string tab = Play("press Tab");
		Assert.Contains("cursor: free", tab);
		Assert.Contains("cursor: shown", tab);
	}

	[Fact]
	public void DoorsPushByTheNetForceAfterTheirTimers()
	{
		Play("click button", "wait 0.9");
		// Nothing moves at 0.9 s after the click; by 1.1 s one step of push has acted.
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Cube1").velocity);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("player").velocity);
		Play("wait 0.2");
		// door: up 5 and down 3 give 2 up, for one step of 0.02 s.
		Assert.Equal(0.04f, Get<Rigidbody>("Cube1").velocity.y, 4);
		Assert.True(GameObject.Find("Cube1").transform.position.y > 0);
		Assert.Equal(0.04f, Get<Rigidbody>("player").velocity.y, 4);
		Play("wait 1");
		// 0.08 is two steps' worth of the 0.04 seen a second earlier; the gate only starts between
		// 2.1 and 3.1 s.
		Assert.Equal(0.08f, Get<Rigidbody>("player").velocity.y, 4);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("gate").velocity);
		Play("wait 1");
		Assert.Equal(0.04f, Get<Rigidbody>("gate").velocity.y, 4);
	}

	[Fact]
	public void FighterFliesFallsOnCollisionAndBoostsUp()
	{
		Transform craft = GameObject.Find("fighter").transform;
		fightercontroller control = Get<fightercontroller>("fighter");
		Play("wait 1");
		// The test expects z to read 10 after one second, and Equals to raise forwardSpeed to 11.
		Assert.Equal(10, craft.position.z, 3);
		Play("press Equals");
		Assert.Equal(11, control.forwardSpeed);
		Play("collide fighter", "wait 0.5");
		Assert.True(Get<Rigidbody>("fighter").velocity.y < 0);
		Play("separate fighter", "wait 1.4");
		// Control must come back between 1.4 and 1.6 s after separating.
		Assert.False(control.inControl);
		Play("wait 0.2");
		Assert.True(control.inControl);
		float height = craft.position.y;
		Assert.Contains("fighter: plays boost", Play("press B"));
		// B lifts the fighter by exactly one unit, to three decimal places.
		Assert.Equal(height + 1, craft.position.y, 3);
	}

	[Fact]
	public void SPlaysTheFirePuff()
	{
		Assert.Contains("firepuff: particles burst", Play("press S"));
	}

	[Fact]
	public void TriggersAnswerOnlyThePlayer()
	{
		// The stranger has a Collider but is not the player; every trigger object gets all three
		// trigger messages from it.
		Collider stranger = new GameObject("stranger", typeof(Collider)).GetComponent<Collider>();
		Play("enter drawer", "wait 0.02");
		foreach (string name in new[] { "drawer", "Piano", "chair", "sign", "shimmer", "radio", "pressbutton" })
		{
			GameObject.Find(name).SendMessage("OnTriggerEnter", stranger);
			GameObject.Find(name).SendMessage("OnTriggerStay", stranger);
			GameObject.Find(name).SendMessage("OnTriggerExit", stranger);
		}
		string[] log = Play("press LeftControl", "wait 1").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		// Only the player's drawer entry counts, so the log holds just these two lines once the
		// first five characters of each are dropped.
		Assert.Equal(new[] { "log: ungh", "drawer: animation opendrawer plays" }, log.Select(line => line.Substring(5)));
	}
}
