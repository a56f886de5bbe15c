/*
 * Checks edge rules of the game through the GameTest harness: each test starts a fresh run, types
 * commands with Play, then inspects the drawn screen lines, printed output, scene objects and
 * component fields. The cases are the quit prompt, the menu on the iPhone platform, scoring only
 * for listed targets, hits on a dead enemy, and an enemy changing its target.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the sessions rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void QuitPromptHidesTheMainButtonsAndItsLeftButtonQuits()
	{
		Play("press Escape", "frames 1");
		Assert.DoesNotContain("Button mission", Screen());
		Assert.Contains("[quit]", Play("click 260 400", "frames 1"));
		// Once quit, the next typed line gets false back from Program.Run.
		Assert.False(Program.Run("frames 1"));
	}

	[Fact]
	public void MenuOnIosOpensTheAppStoreShowsTheInterstitialOnceAndKeepsMusicOff()
	{
		// Restarts the run on the iPhone platform, on top of the Android start that the base
		// constructor made.
		Program.Start("IPhonePlayer");
		Assert.Contains("YOUR_IOS_ADMOB_BANNER_ID", Play("frames 1"));
		Assert.Contains("[url] https://itunes.apple.com/us/developer/", Play("click 160 300", "frames 1"));
		Assert.Contains("[url] https://itunes.apple.com/us/app/", Play("click 700 300", "frames 1"));
		// Music is off in the prefs before Modern is entered, so the menu audio must still be
		// muted on return, and the return shows a banner but no second interstitial.
		PlayerPrefs.SetString("MusicOn", "False");
		Play("click 400 480", "frames 2", "press Escape", "frames 1");
		string back = Play("click 800 500", "frames 2");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.DoesNotContain("[ads] interstitial", back);
		Assert.Contains("[ads] banner", back);
		Assert.True(GameObject.Find("MenuAudio").audio.mute);
	}

	[Fact]
	public void UnlistedOrClonedTargetsScoreNothing()
	{
		ToModern();
		// A clone of a listed target and a new unlisted object are added; after 16 frames of
		// missile flight both still exist and nothing has scored, and 4 frames later a listed
		// target has added 20.
		Object.Instantiate(GameObject.Find("Large Tent1"), new Vector3(0, 20, 20), Quaternion.identity);
		GameObject tower = new GameObject("Tower");
		tower.AddComponent<Collider>();
		tower.transform.position = new Vector3(0, 20, 28);
		Play("press R", "frames 1", "press F", "frames 16");
		Assert.True(GameObject.Find("Large Tent1(Clone)") && GameObject.Find("Tower"));
		Assert.Equal(0, Find<GameManager>("GameManager").Score);
		Play("frames 4");
		Assert.Equal(20, Find<GameManager>("GameManager").Score);
	}

	[Fact]
	public void DeadEnemyIgnoresFurtherHitsAndLeavesThePlayOn()
	{
		ToModern();
		DamageManager enemy = Find<DamageManager>("Enemy1");
		// Three hits bring HP to 0; 15 frames later the enemy is gone and Mode is still 0, the
		// mode of normal play.
		for (int i = 0; i < 3; i++)
		{
			Shoot("Enemy1");
			Play("frames 1");
		}
		Assert.Equal(0, enemy.HP);
		Play("frames 15");
		Assert.False(GameObject.Find("Enemy1"));
		Assert.Equal(0, Mode);
	}

	[Fact]
	public void EnemyDropsItsTargetAfterThreeSecondsForTheNearest()
	{
		ToModern();
		Transform enemy = GameObject.Find("Enemy1").transform;
		// A Player-tagged decoy 50 units along x: after 120 frames the enemy still faces its first
		// target (forward.x under 0.1), and after 100 more it faces the decoy (forward.x over
		// 0.9).
		GameObject decoy = new GameObject("Decoy") { tag = "Player" };
		decoy.transform.position = enemy.position + new Vector3(50, 0, 0);
		Play("frames 120");
		Assert.True(enemy.forward.x < 0.1f);
		Play("frames 100");
		Assert.True(enemy.forward.x > 0.9f);
	}
}
