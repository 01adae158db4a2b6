/*
 * Plays numbered level scenes through Play's commands and checks the player from spawn to its end:
 * painting, camera follow, controls, bounces, finishing, dying, respawning and pausing. Ready
 * loads a level and clicks the tip button, which the first test shows is what brings the player
 * in. Progress is read back from PlayerPrefs, which Play clears before each test.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	void Ready(string level) { Start(level, "wait 0.1", "click TIP_button"); }

	[Fact]
	public void TipSpawnsPaintedPlayerAndCameraFollowsHips() {
		var green = new Color(0, 1, 0);
		// The colour is saved before the level loads, so the spawned player must be painted from
		// PlayerPrefs.
		PlayerPrefsX.SetColor("player_color", green);
		Start("level1", "wait 0.1");
		Assert.False(Obj("Player(Clone)"));
		Ready("level1");
		Assert.False(Shown("TIP_bg"));
		Assert.True(Shown("right") && Shown("left") && Shown("pause"));
		Assert.Contains("PlayOneShot letsRock", Output);
		Assert.Equal(Obj("Spawn").transform.position, Obj("Player(Clone)").transform.position);
		Assert.All(Obj("head").renderer.materials, m => Assert.Equal(green, m.color));
		Assert.Equal(green, Obj("mixamorig:Hips").renderer.material.color);
		Do("wait 2");
		Vector3 hips = Obj("mixamorig:Hips").transform.position, camera = Obj("Main Camera").transform.position;
		// After two seconds the camera is expected at the hips plus (10, 2, 0).
		Near(hips.x + 10, camera.x);
		Near(hips.y + 2, camera.y);
		Near(hips.z, camera.z);
	}

	[Fact]
	public void KeysAndJoysticksPushAndSpinAndSpinDecaysWithoutInput() {
		Ready("level1");
		var body = Obj("Player(Clone)").rigidbody;
		Do("key right 1");
		Near(2, body.velocity.z, 0.05f);
		Near(20, body.angularVelocity.x, 0.5f);
		Do("wait 1");
		// With no input for a second, the spin of about 20 must fall to between 0 and 1.
		Assert.InRange(body.angularVelocity.x, 0, 1);
		Do("touch left 1");
		// The left joystick undoes the push the right key gave, bringing the forward velocity from
		// about 2 back to about 0.
		Near(0, body.velocity.z, 0.05f);
	}

	[Fact]
	public void CollisionBouncesOnceAndRearmsAfterATenth() {
		Ready("level1");
		var player = Obj("Player(Clone)");
		// Two hits in one frame give one bounce and one hit sound.
		Do("hit ground", "hit ground");
		Near(14, player.rigidbody.velocity.y);
		Assert.Single(Output.Split('\n'), line => line.Trim() == "PlayOneShot hit");
		Assert.True(player.animation.IsPlaying("Jump"));
		Assert.Equal(3, player.animation["Jump"].speed);
		Do("wait 0.1", "hit ground");
		// Once rearmed, a second hit raises the upward velocity from 14 to 28, so each bounce adds
		// 14 rather than setting it.
		Near(28, player.rigidbody.velocity.y);
		Do("wait 0.4");
		Assert.True(player.animation.IsPlaying("Fall"));
	}

	[Fact]
	public void FinishSavesProgressShowsMenuAndNextLoadsFollowingLevel() {
		Ready("level3");
		Do("enter Finish");
		Assert.Contains("PlayOneShot finish", Output);
		Assert.Equal(Obj("finish_pivot").transform.position, Obj("teleport(Clone)").transform.position);
		Do("wait 0.1");
		Assert.False(Obj("Player(Clone)"));
		// Finishing level 3 stores 4, the next level number.
		Assert.Equal(4, PlayerPrefs.GetInt("levelProgress"));
		Assert.False(Shown("finished_menu"));
		Do("wait 1.3");
		Assert.True(Shown("finished_menu") && Shown("next") && Shown("exit"));
		Do("click next");
		Assert.Equal("level4", Application.loadedLevelName);
	}

	[Fact]
	public void LastLevelShowsFinalObjectThatLeadsToMenu() {
		Ready("level20");
		Do("enter Finish", "wait 1.5");
		Assert.True(Shown("finishedlevelobj"));
		Assert.False(Shown("next"));
		Do("click finishedlevelobj");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressOnlyRises() {
		PlayerPrefs.SetInt("levelProgress", 9);
		Ready("level2");
		Do("enter Finish", "wait 0.1");
		// Finishing level 2 would store 3, below the saved 9, so 9 stays; level 9 then stores 10.
		Assert.Equal(9, PlayerPrefs.GetInt("levelProgress"));
		Ready("level9");
		Do("enter Finish", "wait 0.1");
		Assert.Equal(10, PlayerPrefs.GetInt("levelProgress"));
	}

	[Fact]
	public void DeadPlayerCannotFinish() {
		Ready("level1");
		Do("enter spikes", "enter Finish", "wait 2.1");
		Assert.DoesNotContain("PlayOneShot finish", Output);
		Assert.Equal(0, PlayerPrefs.GetInt("levelProgress"));
		Assert.True(Shown("failed_menu"));
	}

	[Fact]
	public void DeathExplodesFailMenuFollowsAndTryAgainRespawns() {
		Ready("level1");
		Do("key right 0.5", "enter spikes");
		// The object named FEJ is expected to carry on with the player's velocity at the moment of
		// death.
		Assert.Equal(Obj("Player(Clone)").rigidbody.velocity, Obj("FEJ").rigidbody.velocity);
		Assert.True(Obj("explosion(Clone)"));
		Do("wait 1");
		Assert.False(Obj("Player(Clone)"));
		var camera = Obj("Main Camera").transform;
		var look = Quaternion.LookRotation(Obj("felsoresz").transform.position - camera.position).eulerAngles;
		Near(look.x, camera.eulerAngles.x, 2);
		Near(look.y, camera.eulerAngles.y, 2);
		// The failed menu appears between 1 and 2.1 seconds after death.
		Assert.False(Shown("failed_menu"));
		Do("wait 1.1");
		Assert.True(Shown("failed_menu") && Shown("tryagain") && Shown("exit"));
		Assert.False(Shown("right"));
		Do("wait 0.9", "click tryagain", "wait 0.1");
		Assert.False(Obj("explosion(Clone)"));
		Assert.False(Obj("beta_darabok(Clone)"));
		Assert.False(Shown("failed_menu"));
		Assert.True(Shown("right"));
		Assert.Equal(Obj("Spawn").transform.position, Obj("Player(Clone)").transform.position);
		Do("enter spikes", "wait 2.1", "click exit");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsGameTimeUntilResumeAndExitLeadsToMenuAtFullSpeed() {
		Ready("level1");
		Do("key escape", "wait 0.1");
		Assert.True(Shown("pauseMenu") && Shown("RESUME_FRAME"));
		Assert.False(Shown("right"));
		Assert.Equal(0, Time.timeScale);
		// Time.time is expected not to advance at all while timeScale is 0.
		float paused = Time.time;
		Do("wait 1");
		Assert.Equal(paused, Time.time);
		Do("click RESUME_FRAME");
		Assert.False(Shown("pauseMenu"));
		Assert.True(Shown("right"));
		Assert.Equal(1, Time.timeScale);
		Do("touch pause");
		Assert.Equal(0, Time.timeScale);
		Do("click EXIT_FRAME");
		Assert.Equal("menu", Application.loadedLevelName);
		// Exit from the pause menu must put timeScale back to 1; Play's constructor also resets it
		// because Time is shared across tests.
		Assert.Equal(1, Time.timeScale);
	}
}
