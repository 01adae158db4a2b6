/*
 * Loads the effects scene through Play and checks, after set waits of game time, the showcase
 * label and its clones, the texture, timer, spin, rotate, move and expiry helpers, and the
 * orbiting camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : Play {
	static string Label { get { return Get<GUIText>("label").text; } }

	[Fact]
	public void KeysStepThroughEffectsRemovingTheOneOnShow() {
		Start("effects", "wait 0.1");
		Assert.Equal("1:BlueBall", Label);
		Assert.Equal(Vector3.zero, Obj("BlueBall(Clone)").transform.position);
		Do("key x", "wait 0.1");
		Assert.Equal("2:DeadBall", Label);
		// Obj gives null when no object has the name, and the implicit bool treats null and
		// destroyed alike, so either satisfies False.
		Assert.False(Obj("BlueBall(Clone)"));
		Do("key c", "wait 0.1");
		Assert.Single(Host.sceneObjects, g => g.name == "DeadBall(Clone)");
		Do("key z", "wait 0.1");
		Assert.Equal("1:BlueBall", Label);
		Assert.False(Obj("DeadBall(Clone)"));
		Assert.True(Obj("BlueBall(Clone)"));
	}

	[Fact]
	public void ShowcaseWrapsBothWays() {
		Start("effects", "wait 0.1", "key z", "wait 0.1");
		// Pressing z on entry 1 wraps round to the last entry, number 52.
		Assert.Equal("52:Swamp", Label);
		Assert.True(Obj("Swamp(Clone)"));
		Do("key x", "wait 0.1");
		Assert.Equal("1:BlueBall", Label);
	}

	[Fact]
	public void HelpersScrollCycleSpinRotateMoveAndExpire() {
		Start("effects", "wait 1");
		float t = Time.time;
		Near(-0.25f * t, Obj("scroll").renderer.material.mainTextureOffset.y);
		var sheet = Obj("sheet").renderer.material;
		// 24 cells a second over 8 frames, 4 across and 2 down: cell 5 gives offset (0.25, 0), the
		// second column of the row at y 0.
		int cell = (int)(t * 24) % 8;
		Assert.Equal(new Vector2(0.25f * (cell % 4), 0.5f - 0.5f * (cell / 4)), sheet.offsets["_MainTex"]);
		Assert.Equal(new Vector2(0.25f, 0.5f), sheet.scales["_MainTex"]);
		var env = Get<SetScrollSpeed>("env");
		float timer = env.renderer.material.floats["_EnvTimer"];
		Near(1, timer, 0.05f);
		Assert.True(Obj("spin").animation.IsPlaying("spin"));
		float turned = Obj("rotate").transform.eulerAngles.y, moved = Obj("move").transform.position.z;
		env.flipDirection = true;
		Do("wait 0.5");
		Near(timer - 0.5f, env.renderer.material.floats["_EnvTimer"]);
		// Adding 360 before the remainder keeps a wrap past 0 degrees right: from 350 to 35 gives
		// (35 - 350 + 360) % 360 = 45.
		Near(45, (Obj("rotate").transform.eulerAngles.y - turned + 360) % 360, 0.1f);
		Near(moved - 3, Obj("move").transform.position.z);
		Assert.True(Obj("dead"));
		Do("wait 0.6");
		Assert.False(Obj("dead"));
	}

	[Fact]
	public void CameraOrbitsTargetEasesHeightAndLooksAtGroundUnderIt() {
		Start("effects", "wait 2");
		var orbit = Get<CarCamAround>("Camera");
		var camera = orbit.transform;
		Near(2, orbit.rot, 0.02f);
		// Turning forward by -105 degrees about y gives about (-0.97, 0, -0.26); times 5 and taken
		// from (0, 1, 0), that puts the camera near (4.83, 1, 1.29).
		var wanted = new Vector3(0, 1, 0) - Quaternion.Euler(0, -105, 0) * Vector3.forward * 5;
		Near(wanted.x, camera.position.x, 0.5f);
		Near(wanted.z, camera.position.z, 0.5f);
		Assert.InRange(camera.position.y, 1.25f, 2.5f);
		var look = Quaternion.LookRotation(Vector3.zero - camera.position).eulerAngles;
		Near(look.x, camera.eulerAngles.x, 0.1f);
		Near(look.y, camera.eulerAngles.y, 0.1f);
		orbit.target = null;
		var still = camera.position;
		Do("wait 0.5");
		Assert.Equal(still, camera.position);
	}
}
