/*
 * Drives the game through Program.Open and Program.Run as a console player would, then checks
 * which objects are shown or gone, component fields, the loaded scene, time scale, saved prefs and
 * the captured log. Engine, Input, Time and Application keep their state in static fields, so each
 * test's constructor resets what it needs and parallel runs are turned off for the assembly. Each
 * command given to Do is followed by one frame, so every check sees the scripts after that frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Debug.Log lines for ads, links and shares land here too, since the constructor redirects
	/// Console.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		// A fresh prefs file per test, so levelsCleared starts at its default of 0 unless a test
		// sets it.
		string prefs = Path.Combine (Path.GetTempPath (), "farm-test-prefs.txt");
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
		File.Delete (prefs);
		// A pause or crash in an earlier test would leave the static time scale lowered.
		Time.timeScale = 1;
		Input.touch = null;
		Console.SetOut (log);
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) Program.Run (command);
	}
	static T Get<T> (string name) { return Program.Named (name).GetComponent<T> (); }
	static bool Shown (string name) { return Program.Named (name).activeSelf; }
	/// <summary>
	/// Destroyed objects drop out of Engine.objects at the end of the frame in which they were
	/// destroyed.
	/// </summary>
	static bool Gone (string name) { return Engine.objects.All (o => o.name != name); }
	static (float, float) RearWheel () {
		WheelCollider wheel = Get<WheelCollider> ("WheelRL");
		return (wheel.motorTorque, wheel.brakeTorque);
	}

	[Fact]
	public void MainMenuDialogsLinksAndPlay () {
		Program.Open ("Main Menu");
		Assert.Contains ("ad: ShowBannerAtTop", log.ToString ());
		Do ("key escape");
		Assert.True (Shown ("QuitDialogue"));
		Assert.Contains ("ad: ShowUnityAdd", log.ToString ());
		Do ("key escape");
		Assert.False (Shown ("QuitDialogue"));
		Do ("key escape", "click MainMenu onNO");
		Assert.False (Shown ("QuitDialogue"));
		Do ("click MainMenu more", "click MainMenu rateus", "click MainMenu share", "touch 5 5");
		Assert.Contains ("url: https://play.google.com/store/apps/dev?id=", log.ToString ());
		Assert.Contains ("url: https://play.google.com/store/apps/details?id=", log.ToString ());
		Assert.Contains ("share: Real Tractor", log.ToString ());
		Assert.False (Shown ("HelpBox"));
		// Only Main looks at Application.quitting, so Run keeps working after onYes.
		Do ("click MainMenu onYes");
		Assert.True (Application.quitting);
		Do ("click MainMenu play");
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionLocksAndOpensUpToOnePastTheLevelsCleared () {
		Program.Open ("levelselection");
		Assert.True (new[] { 2, 3, 4, 5 }.All (i => Shown ("Lock" + i)));
		Do ("click LevelSelection levelSelectBtn 2");
		Assert.Equal ("levelselection", Application.loadedLevelName);
		// Two levels cleared hide the locks on levels 2 and 3, so 3 opens and 4 still does not.
		PlayerPrefs.SetInt ("levelsCleared", 2);
		Program.Open ("levelselection");
		Assert.Equal (new[] { false, false, true, true }, new[] { 2, 3, 4, 5 }.Select (i => Shown ("Lock" + i)));
		Do ("click LevelSelection levelSelectBtn 4");
		Assert.Equal ("levelselection", Application.loadedLevelName);
		Do ("click LevelSelection levelSelectBtn 3");
		Assert.Equal ("Level 3", Application.loadedLevelName);
		Program.Open ("levelselection");
		Do ("click LevelSelection closeBtn");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void HarvesterPedalsSteeringAndSpeedLimits () {
		Program.Open ("Level 1");
		Do ("click Harvester onRace");
		Assert.Equal ((20f, 0f), RearWheel ());
		Do ("click Harvester onLeave");
		Assert.Equal ((0f, 15f), RearWheel ());
		Do ("click Harvester onBreak");
		Assert.Equal ((-20f, 0f), RearWheel ());
		// The test expects the torque cut at rpm 400 and at -140, and the reverse torque back at
		// 100 with the brake pedal still held.
		Do ("set WheelRL WheelCollider.rpm 400");
		Assert.Equal ((0f, 0f), RearWheel ());
		Do ("set WheelRL WheelCollider.rpm -140");
		Assert.Equal ((0f, 0f), RearWheel ());
		Do ("set WheelRL WheelCollider.rpm 100");
		Assert.Equal ((-20f, 0f), RearWheel ());
		Assert.NotEqual (0f, Get<Transform> ("WheelRL").localEulerAngles.x);
		// The touch is 80 px right of the wheel at (150,150), inside its 100 px radius. The drag
		// moves the finger angle from 0 to -90, a quarter turn clockwise, so the wheel sits at 90
		// of 200 degrees, 0.45, and the front wheels at 4.5 degrees.
		Do ("touch 230 150", "drag 150 70", "wait 0.02");
		Assert.Equal (4.5f, Get<WheelCollider> ("WheelFL").steerAngle, 3);
		// The same 0.45 gives 2.475 at a speed of 25, so steering narrows as speed rises.
		Do ("set Harvester Rigidbody.velocity 0 0 25");
		Assert.Equal (2.475f, Get<WheelCollider> ("WheelFR").steerAngle, 3);
	}

	[Fact]
	public void TractorSoundPedalsAndTestButton () {
		Program.Open ("Level 3");
		Assert.True (Get<AudioSource> ("Player_Tractor").isPlaying);
		Do ("click Player_Tractor onRace");
		Assert.Equal ((-20f, 0f), RearWheel ());
		Do ("click Player_Tractor onLeave");
		Assert.Equal ((0f, 20f), RearWheel ());
		Do ("click Player_Tractor onBreak");
		Assert.Equal ((20f, 0f), RearWheel ());
		Do ("set WheelRL WheelCollider.rpm 400");
		Assert.Equal ((0f, 0f), RearWheel ());
		Program.Open ("trolly");
		Do ("click Player_Tractor onTest");
		Assert.Equal ("Level 3", Application.loadedLevelName);
	}

	[Fact]
	public void SteeringWheelTurnsOnlyForAFingerThatStartsOnItAndReturns () {
		Program.Open ("Level 1");
		SteeringScriptCS wheel = Get<SteeringScriptCS> ("Steer");
		// Four quarter turns add 360 degrees, clamped to 200, so the value is 1 and the front
		// wheels reach 10 degrees.
		Do ("touch 230 150", "drag 150 70", "drag 70 150", "drag 150 230", "drag 230 150", "wait 0.02");
		Assert.Equal (1f, wheel.GetClampedValue ());
		Assert.Equal (10f, Get<WheelCollider> ("WheelFL").steerAngle);
		// Once released, the wheel goes back 300 degrees a second, 6 per frame, so 200 degrees
		// need 34 frames; lift and wait 1 give 51.
		Do ("lift", "wait 1");
		Assert.Equal (0f, wheel.GetClampedValue ());
		// 600 150 is 450 px from the wheel, outside its radius, so the drag is ignored.
		Do ("touch 600 150", "drag 600 50");
		Assert.Equal (0f, wheel.GetClampedValue ());
	}

	[Fact]
	public void PauseResumesAndRestartReloadsTheLevel () {
		Program.Open ("Level 4");
		Do ("key escape");
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.True (AudioListener.pause && Shown ("PauseImage") && !Shown ("Interactive"));
		Assert.Contains ("ad: ShowUnityAdd", log.ToString ());
		Do ("key escape");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause || Shown ("PauseImage") || !Shown ("Interactive"));
		// Restart rebuilds the scene, so Cube1 is there again whatever the hit did to it.
		Do ("hit Player_Tractor Cube1", "click Controls Restart");
		Assert.Equal ("Level 4", Application.loadedLevelName);
		Assert.False (Gone ("Cube1"));
		Do ("click Controls menu");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CrashEndsTheRunOnlyOnACrashTag () {
		Program.Open ("Level 1");
		// Crop1 is tagged fasal and Rock is tagged crash; only the crash tag ends the run.
		Do ("hit Harvester Crop1");
		Assert.False (Shown ("GameOver"));
		Do ("hit Harvester Rock");
		Assert.True (Shown ("GameOver") && !Shown ("Interactive") && AudioListener.pause);
		Assert.Equal (0.001f, Time.timeScale);
	}

	[Fact]
	public void HarvestSucceedsAt99Percent () {
		Program.Open ("Level 1");
		// 88 of 176 crops is 50%. 173 is 98.3% and falls short, while 174 is 98.9%, which the test
		// expects to count as 99 and succeed.
		for (int i = 1; i <= 88; i++) Do ("hit Harvester Crop" + i);
		Assert.Equal ("50% Done !", Get<Text> ("Progress").text);
		Assert.True (Gone ("Crop88"));
		for (int i = 89; i <= 173; i++) Do ("hit Harvester Crop" + i);
		Assert.False (Shown ("Success"));
		Do ("hit Harvester Crop174", "wait 0.1");
		Assert.True (Shown ("Success"));
		Assert.Single (log.ToString ().Split ('\n').Where (l => l == "ad: ShowInterstitial"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelsCleared", 0));
		Do ("click Harvester onClick");
		Assert.Equal ("trolly", Application.loadedLevelName);
		// With 4 already saved, clearing level 1 leaves 4 rather than lowering it to 1.
		PlayerPrefs.SetInt ("levelsCleared", 4);
		Program.Open ("Level 1");
		for (int i = 1; i <= 174; i++) Do ("hit Harvester Crop" + i);
		Assert.Equal (4, PlayerPrefs.GetInt ("levelsCleared", 0));
	}

	[Fact]
	public void BalesSucceedAt85Percent () {
		Program.Open ("Level 4");
		// 148 of 176 bales is 84.1%, shown as 84. 149 is 84.7%, which the test expects to reach 85
		// and succeed.
		for (int i = 1; i <= 148; i++) Do ("hit Player_Tractor Cube" + i);
		Assert.Equal ("84 % Done !", Get<Text> ("Progress").text);
		Assert.False (Shown ("Success"));
		Do ("hit Player_Tractor Cube149", "wait 0.1");
		Assert.True (Shown ("Success"));
		Assert.Single (log.ToString ().Split ('\n').Where (l => l == "ad: ShowInterstitial"));
		Assert.Equal (4, PlayerPrefs.GetInt ("levelsCleared", 0));
		Do ("click Player_Tractor onClick");
		Assert.Equal ("Spary", Application.loadedLevelName);
		PlayerPrefs.SetInt ("levelsCleared", 5);
		Program.Open ("Level 4");
		for (int i = 1; i <= 149; i++) Do ("hit Player_Tractor Cube" + i);
		Assert.Equal (5, PlayerPrefs.GetInt ("levelsCleared", 0));
	}

	[Fact]
	public void ReachingTheHallSucceeds () {
		Program.Open ("Level 3");
		Do ("hit Player_Tractor Hall");
		Assert.True (Shown ("Success"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levelsCleared", 0));
		PlayerPrefs.SetInt ("levelsCleared", 4);
		Do ("hit Player_Tractor Hall");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelsCleared", 0));
		Do ("click Player_Tractor onClick");
		Assert.Equal ("Level 1", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingHoldsTheTractorThenFreesItLoaded () {
		Program.Open ("trolly");
		ParticleSystem stream = Get<ParticleSystem> ("Daany");
		Rigidbody tractor = Get<Rigidbody> ("Player_Tractor");
		Assert.False (stream.enableEmission || Shown ("GrainHeap"));
		// TrolleyFront carries the tag trally. After this hit, the stream is on and the spout is
		// gone.
		Do ("hit Spout TrolleyFront");
		Assert.True (stream.enableEmission && Gone ("Spout"));
		// One grain hit holds the tractor still and brings the stream's size from its default of 1
		// down to 0.9.
		Do ("hit Daany Trolly", "wait 0.1");
		Assert.True (tractor.isKinematic);
		Assert.Equal (0.9f, stream.startSize, 3);
		// Eight hits in all finish the load: the heap shows, the stream object goes and the
		// tractor is freed.
		for (int i = 0; i < 7; i++) Do ("hit Daany Trolly");
		Do ("wait 0.2");
		Assert.True (Shown ("GrainHeap") && Gone ("Daany") && Particlecollision.isloaded);
		Assert.False (tractor.isKinematic);
	}

	[Fact]
	public void DeliveryCountsOnlyWhenLoadedAndKeepsTheHighestLevel () {
		PlayerPrefs.SetInt ("levelsCleared", 3);
		Program.Open ("trolly");
		// Reaching the light before loading does not succeed.
		Do ("hit Player_Tractor Light");
		Assert.False (Shown ("Success"));
		Do ("hit Spout TrolleyFront");
		for (int i = 0; i < 8; i++) Do ("hit Daany Trolly");
		Do ("hit Player_Tractor Light");
		Assert.True (Shown ("Success"));
		// With 3 saved, the delivery from the trolly scene leaves it at 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("levelsCleared", 0));
		Do ("click Light onClick");
		Assert.Equal ("Level 1", Application.loadedLevelName);
	}

	[Fact]
	public void HeadlightsSwitchOnAndOffAndDimTheSun () {
		Program.Open ("trolly");
		Do ("click Lights Switch");
		Assert.True (Get<Light> ("HeadlightL").enabled && Get<Light> ("HeadlightR").enabled);
		// Turning the headlights on puts the sun out, and turning them off brings it back to 0.6.
		Assert.Equal (0f, Get<Light> ("Sun").intensity);
		Do ("click Lights Switch");
		Assert.False (Get<Light> ("HeadlightL").enabled || Get<Light> ("HeadlightR").enabled);
		Assert.Equal (0.6f, Get<Light> ("Sun").intensity);
	}

	[Fact]
	public void LevelMessageShowsUntilClicked () {
		Program.Open ("Level 1");
		Assert.True (Shown ("MessagePanel"));
		Do ("click Message click");
		Assert.False (Shown ("MessagePanel"));
	}

	[Fact]
	public void DriverAnimatesWhileTheTractorMoves () {
		Program.Open ("trolly");
		Do ("set Player_Tractor Rigidbody.velocity 0 0 2");
		Assert.True (Get<Animation> ("Driver").isPlaying);
		Do ("set Player_Tractor Rigidbody.velocity 0 0 1");
		Assert.False (Get<Animation> ("Driver").isPlaying);
	}
}
