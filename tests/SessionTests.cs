/*
 * Plays whole sessions through the game's scenes: each test starts from the fresh Android run that
 * GameTest makes, and types clicks, key presses, touches, tilts and frame steps with Play. It then
 * checks the drawn screen lines, the printed ads, url and sound output, scene objects and
 * component fields. Click and touch coordinates address the GUI buttons and joysticks of the
 * Mainmenu and Modern scenes, and ToModern enters Modern from the menu. Steer and Kill repeat or
 * restart input and return what a test checks.
 */
using System.Linq;
using JTUtilities;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each of the README's typed sessions, played through the program's scenes.
/// </summary>
public class SessionTests : GameTest
{
	[Fact]
	public void MainMenuSetsUpAdsAndMusicAndItsButtonsWork()
	{
		// The first frame runs the menu's setup: the sound and music prefs read "True", ads are
		// initialized, then an interstitial and a banner are shown.
		string shown = Play("frames 1");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.False(GameObject.Find("MenuAudio").audio.mute);
		Assert.Contains("[ads] initialize YOUR_ANDROID_ADMOB_BANNER_ID", shown);
		Assert.Contains("[ads] interstitial\n[ads] banner", shown);
		Assert.Contains("[url] https://play.google.com/store/apps/developer", Play("click 160 300", "frames 1"));
		Assert.Contains("[url] https://play.google.com/store/apps/details", Play("click 700 300", "frames 1"));
		// The settings button opens the settings, whose buttons flip the prefs; the help button opens the help.
		Play("click 860 500", "frames 1", "click 400 300", "frames 1", "click 400 390", "frames 1");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(GameObject.Find("MenuAudio").audio.mute);
		Play("click 450 480", "frames 1", "click 60 500", "frames 2");
		Assert.Contains("DrawTexture helptex", Screen());
		// Escape closes the help, and one extra frame passes before the screen stops drawing it.
		Play("press Escape", "frames 1", "frames 1");
		Assert.DoesNotContain("DrawTexture helptex", Screen());
		// Escape now opens the quit prompt, and its button at 600 400 dismisses it, bringing back
		// the main buttons.
		Play("press Escape", "frames 1", "click 600 400", "frames 2");
		Assert.Contains("Button mission", Screen());
		Play("click 400 480", "frames 1");
		Assert.Equal("Modern", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsKillsTargetsScoreArmorAndWeapon()
	{
		ToModern();
		// At the start of Modern every counter is at its first value; 12 is the number of listed
		// targets.
		foreach (string part in new[] { "\"Killed 0\"", "\"Left Targets 0/12\"", "\"Score 0\"", "\"ARMOR 100\"", "DrawTexture GunIcon" })
			Assert.Contains(part, Screen());
	}

	[Fact]
	public void PauseStopsTimeUntilResumeOrMainMenu()
	{
		ToModern();
		// Escape pauses and shows exactly one interstitial, even across three more frames.
		Assert.Equal(1, Count(Play("press Escape", "frames 1", "frames 3"), "[ads] interstitial"));
		Transform player = GameObject.Find("Player").transform;
		Vector3 at = player.position;
		// Holding W while paused must neither move nor turn the player.
		Play("hold W", "frames 5", "release W");
		Assert.Contains("\"Paused\"", Screen());
		Assert.Equal(at, player.position);
		Assert.Equal(Vector3.zero, player.eulerAngles);
		// The button at 600 500 resumes: the time scale is back to 1 and the HUD is drawn again.
		Play("click 600 500", "frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("\"Score 0\"", Screen());
		// Pausing with the button at 900 80, then the pause menu's button at 800 500, loads
		// Mainmenu.
		Play("click 900 80", "frames 1", "click 800 500", "frames 1");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Restarts from a fresh run on each call so that results compare from the same start, then
	/// applies the input, lets 10 frames pass and returns the player's transform.
	/// </summary>
	Transform Steer(params string[] input)
	{
		Program.Start("Android");
		ToModern();
		Play(input);
		Play("frames 10");
		return GameObject.Find("Player").transform;
	}

	[Fact]
	public void KeysJoystickAndTurningSteerThePlayer()
	{
		// Holding W pitches the nose down (forward.y below -0.1), a touch at 280 150 rolls to a z
		// angle between 270 and 355, and holding A yaws left.
		Assert.True(Steer("hold W").forward.y < -0.1f);
		Assert.InRange(Steer("touch 280 150").eulerAngles.z, 270, 355);
		Assert.True(Steer("hold A").forward.x < -0.05f);
		// Keyboard and joystick in one frame both count.
		Assert.True(Steer("hold W", "touch 150 280").eulerAngles.x > Steer("hold W").eulerAngles.x + 3);
	}

	[Fact]
	public void WeaponsFireSwitchRunOutAndReload()
	{
		ToModern();
		WeaponLauncher gun = Find<WeaponController>("Player").WeaponLists[0], missiles = Find<WeaponController>("Player").WeaponLists[1];
		// F fires, and the touch at 870 100 keeps firing for 25 frames; 5 or 6 fast bullets result
		// while the gun's ammo stays 10.
		Play("press F", "frames 1", "touch 870 100", "frames 25", "untouch");
		Assert.InRange(GameObject.FindGameObjectsWithTag("Bullet").Count(b => b.rigidbody.velocity.z > 90), 5, 6);
		Assert.Equal(10, gun.Ammo);
		// No ammo count for infinite ammo.
		Assert.DoesNotContain("(900, 210, 250, 40)", Screen());
		// Turned off the line of targets, so that no missile ends the mission.
		Play("hold A", "frames 20", "release A", "press R", "frames 1");
		// R switched to missiles, whose ammo count is drawn in the box at (900, 210, 250, 40).
		Assert.Contains("DrawTexture MissileIcon", Screen());
		Assert.Contains("Label \"4\" (900, 210, 250, 40)", Screen());
		// A touch fires once when it begins; a second shot within the fire rate is refused.
		Play("touch 870 100", "frames 1", "press F", "frames 25", "untouch");
		// Only one of the two shots went, so ammo drops from 4 to 3.
		Assert.Equal(3, missiles.Ammo);
		// Presses 26 frames apart clear the fire rate, so each one fires: ammo reaches 0 and
		// reloading starts at 0%.
		Play("press F", "frames 26", "press F", "frames 26", "press F", "frames 1");
		Assert.Equal(0, missiles.Ammo);
		Assert.Contains("\"Reloading 0%\"", Screen());
		// Reloading is about halfway after 25 frames and finishes within 51, refilling to 4.
		Play("press F", "frames 25");
		Assert.Matches("\"Reloading (49|50)%\"", Screen());
		Play("frames 26");
		Assert.Equal(4, missiles.Ammo);
		Assert.Contains("Label \"4\" (900, 210, 250, 40)", Screen());
		// The button at 875 300 switches back to the gun.
		Play("click 875 300", "frames 2");
		Assert.Contains("DrawTexture GunIcon", Screen());
	}

	[Fact]
	public void MissileDestroysAListedTargetAndScores()
	{
		ToModern();
		// After 20 frames the first listed target is gone and the next one still stands, giving a
		// score of 20, one kill and one destroyed.
		Play("press R", "frames 1", "press F", "frames 20");
		Assert.False(GameObject.Find("Large Tent1"));
		Assert.True(GameObject.Find("Middle Tent1"));
		GameManager game = Find<GameManager>("GameManager");
		Assert.Equal((20, 1, 1), (game.Score, game.Killed, GameUI.totalDestroy));
		Assert.InRange(Find<Light>("Fire(Clone)").intensity, 3, 3.99f);
	}

	[Fact]
	public void TwelveTargetsCompleteTheMission()
	{
		ToModern();
		// Firing once and waiting 60 frames takes all 12 targets, so Mode is 3 with an
		// interstitial, then a banner, and the joysticks are removed.
		string shown = Play("press R", "frames 1", "press F", "frames 60", "press Escape", "frames 1");
		Assert.Equal(3, Mode);
		Assert.Contains("\"Mission Complete\"", Screen());
		Assert.Contains("[ads] interstitial\n[ads] banner", shown);
		Assert.False(GameObject.Find("JoystickBG") || GameObject.Find("RightJoystick"));
		// The button at 400 300 restarts with the counters reset; after a second completion, 560
		// 300 goes to the menu.
		Play("click 400 300", "frames 2");
		Assert.Contains("\"Left Targets 0/12\"", Screen());
		Play("press R", "frames 1", "press F", "frames 60", "click 560 300", "frames 1");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Drops one bullet on the target per frame, hits times, then waits 15 frames so the death
	/// plays out, and returns all the printed output.
	/// </summary>
	string Kill(string target, int hits)
	{
		string shown = "";
		for (int i = 0; i < hits; i++)
		{
			Shoot(target);
			shown += Play("frames 1");
		}
		return shown + Play("frames 15");
	}

	[Fact]
	public void PlayerDeathBringsGameOverThenRestartOrMainMenu()
	{
		ToModern();
		// Four hits kill the player, each one playing Hit; the explosion stays while the player
		// and both joysticks are removed.
		string shown = Kill("Player", 4);
		Assert.Equal(4, Count(shown, "[sound] Hit"));
		Assert.Contains("[ads] interstitial\n[ads] banner", shown);
		Assert.True(GameObject.Find("Explosion(Clone)"));
		Assert.False(GameObject.Find("Player") || GameObject.Find("JoystickBG") || GameObject.Find("RightJoystick"));
		Play("press Escape", "frames 1");
		Assert.Contains("\"Game Over\"", Screen());
		// The button at 400 280 restarts with full armor; after a second death, 560 280 returns to
		// the menu.
		Play("click 400 280", "frames 2");
		Assert.Contains("\"ARMOR 100\"", Screen());
		Kill("Player", 4);
		Play("click 560 280", "frames 1");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyTurnsToThePlayerAndFires()
	{
		ToModern();
		// After 100 frames the enemy faces the player within about 8 degrees (dot above 0.99) and
		// has fired bullets.
		Play("frames 100");
		Transform enemy = GameObject.Find("Enemy1").transform;
		Assert.True(Vector3.Dot(enemy.forward, (GameObject.Find("Player").transform.position - enemy.position).normalized) > 0.99f);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Bullet"));
	}

	[Fact]
	public void EnginePlaneThrottlesBrakesSteersAndSinksOffTheRunway()
	{
		ToModern();
		EngineScript plane = Find<EngineScript>("Plane2");
		Assert.True(plane.rigidbody.useGravity);
		// The button at 100 41, followed by 400 frames, brings speed to about 30; gravity is then
		// off and the plane has sunk below y 1.
		Play("click 100 41", "frames 400");
		Assert.InRange(plane.currentSpeed, 30, 30.1f);
		Assert.False(plane.rigidbody.useGravity);
		Assert.True(plane.transform.position.y < 1);
		// The buttons at 100 239 and 960 41 lower the speed to between 24 and 26 and tilt the top
		// airbrake back by between 1 and 60 degrees.
		Play("click 100 239", "frames 1", "click 960 41", "frames 50");
		Assert.InRange(plane.currentSpeed, 24, 26);
		Assert.InRange(GameObject.Find("TopAirbrake").transform.eulerAngles.x, 300, 359);
		// The button at 100 300 swaps the joystick for tilt steering, and a tilt of 0.5 turns the
		// heading to the right.
		Play("click 100 300", "frames 1", "tilt 0.5 0", "frames 20");
		Assert.False(GameObject.Find("JoystickBG"));
		Assert.InRange(plane.transform.eulerAngles.y, 1, 90);
		Play("click 100 420", "frames 1");
		Assert.Equal(0, JTUAccelerometer.x);
	}

	[Fact]
	public void CockpitShowsCrosshairEnemyAheadHorizonLadderAndSpeed()
	{
		ToModern();
		// Checks the cockpit on the first frames of Modern: the crosshair, a single nav marker,
		// the horizon ladder from step 0.20, and the label 20.
		Assert.Contains("DrawTexture Crosshair_in", Screen());
		// Enemy1 is ahead, Enemy2 behind.
		Assert.Single(Engine.Lines, line => line.StartsWith("DrawTexture NavEnemy"));
		Assert.Contains("DrawTexture HlineStepTexture from 0.20", Screen());
		Assert.Contains("Label \"20\"", Screen());
		// Holding D for 20 frames rolls the horizon line to an angle between 300 and 399.
		Play("hold D", "frames 20");
		Assert.Matches("DrawTexture HlineTexture .* rotated 3\\d\\d", Screen());
	}

	[Fact]
	public void LeavingThePlayAreaWarnsAndOkReturnsToPlay()
	{
		ToModern();
		// After 260 frames without input the player has left the area, giving Mode 4 and its
		// warning; OK at 480 400 gives Mode 0.
		Play("frames 260");
		Assert.Equal(4, Mode);
		Assert.Contains("You have crossed the", Screen());
		Play("click 480 400", "frames 1");
		Assert.Equal(0, Mode);
	}

	[Fact]
	public void BasicControllerMovesOneUnitAFrame()
	{
		ToModern();
		// The Box moves one unit a frame from (-500, 0, 0): x goes -3 then +5 to -498, and z goes
		// +2.
		Play("hold A", "frames 3", "release A", "hold D", "frames 5", "release D", "hold W", "frames 2");
		Assert.Equal(new Vector3(-498, 0, 2), GameObject.Find("Box").transform.position);
	}

	[Fact]
	public void WheelTurnsAndFlashLightFades()
	{
		ToModern();
		Play("press R", "frames 1", "press F", "frames 20");
		// Over 10 frames the wheel turns 72 degrees, 7.2 a frame, and the flash light loses 0.4,
		// 0.04 a frame.
		float angle = GameObject.Find("Propeller").transform.eulerAngles.z, intensity = Find<Light>("Fire(Clone)").intensity;
		Play("frames 10");
		Assert.Equal(angle + 72, GameObject.Find("Propeller").transform.eulerAngles.z, 2);
		Assert.Equal(intensity - 0.4f, Find<Light>("Fire(Clone)").intensity, 3);
	}

	[Fact]
	public void SoundOffOrPauseMutesAndTheBackgroundPausesAudio()
	{
		// Sending the app to the background pauses the audio listener, and bringing it back
		// resumes it.
		Play("frames 1", "background on");
		Assert.True(AudioListener.pause);
		Play("background off");
		Assert.False(AudioListener.pause);
		// With sound off, Modern starts with the listener paused, and a hit plays no sound yet
		// still takes 25 HP.
		PlayerPrefs.SetString("SoundOn", "False");
		ToModern();
		Assert.True(AudioListener.pause);
		Shoot("Player");
		Assert.DoesNotContain("[sound]", Play("frames 1"));
		Assert.Equal(75, Find<DamageManager>("Player").HP);
		// Turning sound back on resumes the listener within a frame, and pausing with Escape
		// pauses it again.
		PlayerPrefs.SetString("SoundOn", "True");
		Play("frames 1");
		Assert.False(AudioListener.pause);
		Play("press Escape", "frames 2");
		Assert.True(AudioListener.pause);
	}
}
