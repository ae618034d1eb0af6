// Each test starts the game as the README does (Game.Start, then typed commands) and reads what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	/// <summary>
	/// The real console writer, kept so Dispose can put it back for whatever runs next.
	/// </summary>
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// Holds everything written to Console.Out during the test; Do empties it before each batch, so
	/// start-up output is readable only until the first Do.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Redirecting before Game.Start captures the start-up frames' output too, and Game.Start
	/// resets Engine, so each test begins on a new device with no saved preferences and MainMenu
	/// loaded after two frames.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(output);
		Game.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// Runs the commands; returns what they printed.
	string Do(params string[] commands)
	{
		// Clearing the builder keeps the same writer Console.Out points at; a new StringWriter
		// would not be the one receiving output.
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Game.Run(command);
		return output.ToString();
	}

	/// <summary>
	/// Looks only among objects in the current scene and takes the first of that name; List.Find
	/// returns null when none match, so a missing name throws here.
	/// </summary>
	static T Script<T>(string name) where T : Component
	{
		return Engine.objects.Find(o => o.name == name).GetComponent<T>();
	}

	/// <summary>
	/// Straight-line distance between current positions, used to check that an animal has closed in
	/// on the player.
	/// </summary>
	static float DistanceToPlayer(string name)
	{
		return (Script<Transform>(name).position - Script<Transform>("Player").position).magnitude;
	}

	/// <summary>
	/// The tests below show one hit kills the panther and bears die on their second hit, so this
	/// sequence kills all three animals that Game.Level sets BearCounter.totalbears to.
	/// </summary>
	static readonly string[] killAll = { "fire", "hit Panther", "hit BearIdle", "hit BearIdle", "hit BearWalk", "wait 0.5", "hit BearWalk" };

	/// <summary>
	/// Menu, then level select, then Level1, then the start button, which is what sets
	/// Time.timeScale back to 1 (see TimeStandsStillUntilStart).
	/// </summary>
	string StartLevel1()
	{
		return Do("click play", "click level1", "click startstyle");
	}

	// -------------------------------- main menu --------------------------------

	[Fact]
	public void PlayOpensTheLevelSelectWithTheButtonSound()
	{
		// A click lands during the next frame's OnGUI; LoadLevel only queues the scene, which
		// Engine.Frame loads at that frame's end, so the load appears within this one command's
		// two frames.
		string said = Do("click play");
		Assert.Contains("Menu: sound btnsound", said);
		Assert.Contains("scene Levels loaded", said);
	}

	[Fact]
	public void MoreFacebookAndRateOpenTheirAddresses()
	{
		string said = Do("click more", "click fb", "click rate");
		Assert.Contains("open URL market://search?q=EvreNor", said);
		Assert.Contains("open URL https://www.facebook.com/EvreNor-000000000000000/", said);
		Assert.Contains("open URL market://details?id=com.EvreNor.JungleHunting2016", said);
	}

	[Fact]
	public void SoundIsOnAtFirstStartAndTheSettingSilencesEveryButton()
	{
		// Read before any command, so the value of 1 comes from start-up alone.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		string said = Do("click soundon", "look", "click more", "key Escape", "click NObtn", "click play", "click level1",
			"click startstyle", "fire", "hit BearWalk", "click pausestyle", "click homestyle");
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Assert.Contains("button soundoff", said);
		Assert.Contains("BearWalk: animation 4LegsGetHit", said);
		// No script may print a sound line anywhere in the tour above while the setting is 2.
		Assert.DoesNotContain(": sound ", said);
		Assert.Contains("Menu: sound btnsound", Do("click soundoff"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogueNoClosesItAndYesQuits()
	{
		// Engine.Press holds Escape for one frame only, because Frame clears the pressed set after
		// OnGUI.
		string said = Do("key Escape", "look");
		Assert.Contains("banner ad shown", said);
		Assert.Contains("texture ExitDialogue", said);
		said = Do("click NObtn", "look");
		Assert.Contains("banner ad hidden", said);
		Assert.Contains("button play", said);
		Assert.DoesNotContain("ExitDialogue", said);
		Assert.Contains("quit", Do("key Escape", "click YESbtn"));
		// Engine.quit also stops Game.Frames early and ends the read loop in Game.Main.
		Assert.True(Engine.quit);
	}

	// -------------------------------- ads --------------------------------

	[Fact]
	public void TheBannerHandlersRunWhenItLoadsAndPausingShowsTheInterstitial()
	{
		// Still the constructor's start-up output, since no Do has cleared it yet.
		string said = output.ToString();
		Assert.Contains("HandleAdLoaded event received.", said);
		Assert.Contains("banner ad hidden", said);
		Assert.Contains("Heyzap started", StartLevel1());
		Assert.Contains("interstitial ad shown", Do("click pausestyle"));
	}

	// -------------------------------- level select --------------------------------

	[Fact]
	public void LevelSelectOpensLevel1AndLocksTheRestUntilPlayed()
	{
		string said = Do("click play", "look", "click lock2", "click backbtn", "click play", "click level1");
		Assert.Contains("button level1, button lock2", said);
		Assert.Contains("scene MainMenu loaded", said);
		// Split yields one more part than there are matches, so this checks Level1 loaded exactly
		// once: clicking lock2 loaded nothing.
		Assert.Equal(1, said.Split("scene Level1 loaded").Length - 1);
		Assert.Equal(2, PlayerPrefs.GetInt("PlayedLevels"));
	}

	// -------------------------------- a level --------------------------------

	[Fact]
	public void TimeStandsStillUntilStart()
	{
		// wait 3 runs ceil(3 / (1/30) - 0.001) = 90 frames, but with timeScale 0 each frame's
		// deltaTime is 0, so nothing moves.
		Do("click play", "click level1", "wait 3");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0f, Script<BearWAlk>("BearWalk").number);
		Assert.Equal(80f, Script<Transform>("Panther").position.z);
		Do("click startstyle", "wait 1");
		Assert.Equal(1, Time.timeScale);
		// The panther starts at z = 80 and its first waypoint is at z = 60, so any progress lowers
		// z.
		Assert.True(Script<Transform>("Panther").position.z < 80f);
	}

	[Fact]
	public void PauseStopsTimeAndMusicThenResumeHomeAndRestart()
	{
		StartLevel1();
		Assert.Contains("GUI_Controller: audio stopped", Do("click pausestyle"));
		Assert.Equal(0, Time.timeScale);
		Do("click resumestyle");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene Level1 loaded", Do("click pausestyle", "click restartstyle"));
		Assert.Contains("scene MainMenu loaded", Do("click startstyle", "click pausestyle", "click homestyle"));
	}

	[Fact]
	public void FiringAlertsTheIdleBearWhichRoarsThenCharges()
	{
		StartLevel1();
		// One second is 30 frames at the default frameTime.
		Assert.DoesNotContain("BearIdle: animation 2LegsRoar", Do("wait 1"));
		string said = Do("fire", "wait 1");
		Assert.Contains("BearIdle: animation 2LegsRoar", said);
		Assert.DoesNotContain("BearIdle: animation run", said);
		Assert.Contains("BearIdle: animation run", Do("wait 2"));
		Assert.True(DistanceToPlayer("BearIdle") < 35);
	}

	[Fact]
	public void OneHitKillsThePanther()
	{
		StartLevel1();
		Assert.Contains("Panther: animation Death", Do("fire", "hit Panther"));
		Assert.Equal(1, BearCounter.killedBear);
		Assert.False(GUI_Controller.missioncomplete);
	}

	[Fact]
	public void BearsDieOnTheirSecondHitAndTheWalkingBearTurnsOnThePlayerAfterItsFirst()
	{
		StartLevel1();
		Assert.DoesNotContain("Death", Do("fire", "hit BearIdle", "wait 1"));
		Assert.Contains("BearIdle: animation 4LegsDeath", Do("hit BearIdle"));
		string said = Do("hit BearWalk");
		Assert.DoesNotContain("Death", said);
		Assert.DoesNotContain("BearIdle", said);
		float before = DistanceToPlayer("BearWalk");
		Assert.Contains("BearWalk: animation run", Do("wait 1"));
		Assert.True(DistanceToPlayer("BearWalk") < before - 5);
		Assert.Contains("BearWalk: animation 4LegsDeath", Do("hit BearWalk"));
		Assert.Equal(2, BearCounter.killedBear);
	}

	[Fact]
	public void TheWalkingBearAndThePantherGoRoundTheirWaypoints()
	{
		StartLevel1();
		// Each list starts at 0, the number before moving, and records only changes, so it lists
		// waypoints in the order reached.
		List<float> walk = new List<float> { 0 }, panther = new List<float> { 0 };
		for (int i = 0; i < 60; i++) {
			Do("wait 1");
			float number = Script<BearWAlk>("BearWalk").number;
			if (walk[walk.Count - 1] != number) walk.Add(number);
			number = Script<PantherController1>("Panther").number;
			if (panther[panther.Count - 1] != number) panther.Add(number);
		}
		// After waypoint 4 the count returns to 1: the square is walked again, not stopped at its
		// end.
		Assert.Equal(new float[] { 0, 1, 2, 3, 4, 1 }, walk.GetRange(0, 6));
		Assert.Equal(new float[] { 0, 1, 2, 3, 4, 1 }, panther.GetRange(0, 6));
	}

	[Fact]
	public void TheWalkingBearLeavesAWaypointForGoodWhenTheNextIsClose()
	{
		StartLevel1();
		// Moves target4 from (40, 0, 100) to 6 units from target3 at (80, 0, 100).
		Script<BearWAlk>("BearWalk").target4.position = new Vector3(74, 0, 100);
		List<float> walk = new List<float> { 0 };
		for (int i = 0; i < 1800; i++) {
			// wait 0.03 is ceil(0.9 - 0.001) = 1 frame, so 1800 steps cover 60 seconds one frame
			// at a time.
			Do("wait 0.03");
			float number = Script<BearWAlk>("BearWalk").number;
			if (walk[walk.Count - 1] != number) walk.Add(number);
		}
		Assert.Equal(new float[] { 0, 1, 2, 3, 4, 1 }, walk.GetRange(0, 6));
	}

	[Fact]
	public void KillingEveryAnimalCompletesTheMissionAndNextOpensTheNextLevel()
	{
		StartLevel1();
		string said = Do(killAll) + Do("look");
		Assert.Contains("texture missioncompletetexture", said);
		Assert.Contains("interstitial ad shown", said);
		Assert.Contains("scene Level2 loaded", Do("click nextstyle"));
		said = Do("click startstyle", "click pausestyle", "click homestyle", "click play", "look");
		Assert.Contains("button level2, button lock3", said);
	}

	[Fact]
	public void NextOnTheLastLevelGoesBackToTheLevelSelect()
	{
		// With this stored before the first click, the test can click level12 straight from the
		// level select.
		PlayerPrefs.SetInt("PlayedLevels", 13);
		Do("click play", "click level12", "click startstyle");
		Do(killAll);
		Assert.Contains("scene Levels loaded", Do("click nextstyle"));
	}

	[Fact]
	public void ABearThatReachesThePlayerFailsTheMissionAndRestartReplays()
	{
		StartLevel1();
		// Six seconds is 180 frames, enough for the alerted idle bear to reach the player.
		string said = Do("fire", "wait 6", "look");
		Assert.Contains("BearIdle: sound playersound", said);
		Assert.Contains("BearIdle: animation 2LegsBiteAttack", said);
		Assert.Contains("texture bloodtext", said);
		Assert.DoesNotContain("missionfailedtexture", said);
		said = Do("wait 2", "look");
		Assert.Contains("texture missionfailedtexture", said);
		Assert.Contains("interstitial ad shown", said);
		Assert.Contains("scene Level1 loaded", Do("click restartstyle"));
	}

	[Fact]
	public void ABulletIntoAnAnimalsTriggerFailsTheMissionAndHomeLeaves()
	{
		StartLevel1();
		// Together with the next line this places the failure screen between 0.5 and 1.1 seconds
		// after the trigger.
		Assert.DoesNotContain("missionfailedtexture", Do("enter Panther", "wait 0.5", "look"));
		Assert.Contains("texture missionfailedtexture", Do("wait 0.6", "look"));
		Assert.Contains("scene MainMenu loaded", Do("click homestyle"));
	}

	[Fact]
	public void UnknownCommandsStylesAndNamesAreSaidSo()
	{
		// Each of these is answered in Game.Run before any frame runs, so game state is untouched.
		string said = Do("jump", "click nothing", "hit nobody", "key Space");
		Assert.Contains("unknown command jump", said);
		Assert.Contains("no button nothing in the last frame", said);
		Assert.Contains("no object nobody", said);
		Assert.Contains("unknown key Space", said);
	}
}
