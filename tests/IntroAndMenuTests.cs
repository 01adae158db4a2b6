/*
 * Plays the intro and menu scenes through Play's commands and checks what is shown, what the
 * scripts print to the captured console and what they keep in PlayerPrefs. The intro tests follow
 * the splash from its sound to the fade and the menu load; the menu tests cover the stored colour,
 * panel buttons, picker, store link, level locks, list dragging and level loading.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : Play {
	[Fact]
	public void SplashTurnsCameraOnFadesToBlackAndLoadsMenu() {
		Start("intro", "wait 2.1");
		Assert.Contains("PlayOneShot yeah", Output);
		Assert.Contains("LogScreen Intro", Output);
		Assert.True(Shown("Camera"));
		Assert.False(Shown("black"));
		// By 7.1 seconds the black cover is shown and only part way faded in, and the menu is
		// loaded within the next second.
		Do("wait 5");
		Assert.True(Shown("black"));
		Assert.InRange(Get<UISprite>("black").color.a, 0.1f, 0.99f);
		Assert.DoesNotContain("LoadLevel", Output);
		Do("wait 1");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutAnalyticsInstanceNothingIsLogged() {
		Host.Load("intro");
		// The instance is cleared after loading and before the wait, so the scripts that run in
		// that wait find it null.
		GoogleAnalytics.instance = null;
		Do("wait 0.1");
		Assert.DoesNotContain("LogScreen", Output);
	}
}

public class MenuTests : Play {
	static Color green = new Color(0, 1, 0);

	[Fact]
	public void FirstRunStoresRedAndLaterVisitKeepsSavedColour() {
		Start("menu", "wait 0.1");
		// PlayerPrefs start empty in every test, so this visit is a first run that stores the flag
		// value 7 and red as the colour.
		Assert.Equal(7, PlayerPrefs.GetInt("firsttime"));
		Assert.Equal(Color.red, PlayerPrefsX.GetColor("player_color"));
		Assert.Equal(Color.red, Obj("preview").renderer.material.color);
		PlayerPrefsX.SetColor("player_color", green);
		Start("menu", "wait 0.1");
		Assert.Equal(green, Obj("preview").renderer.material.color);
	}

	[Fact]
	public void ButtonsChangePanelsAfterTheirHoverFlash() {
		Start("menu", "click mainmenu_text", "wait 0.6");
		Assert.True(Shown("play"));
		Assert.False(Shown("play_bg"));
		Do("click play");
		Assert.True(Shown("playHover"));
		// The hover flash is gone within 0.35 seconds of the click, and the next panel appears
		// between 0.35 and 0.55 seconds.
		Do("wait 0.35");
		Assert.False(Shown("playHover"));
		Assert.False(Shown("play"));
		Assert.False(Shown("play_bg"));
		Do("wait 0.2");
		Assert.True(Shown("play_bg"));
		Assert.True(Shown("levels"));
		Do("click play_back", "wait 0.6", "click leveleditor", "wait 0.6");
		Assert.True(Shown("leveleditor_bg"));
		Do("click leveleditor_back", "wait 0.6", "click exit", "wait 0.6");
		Assert.True(Shown("exit_yes"));
		Assert.False(Shown("play"));
		Do("click exit_no", "wait 0.6");
		Assert.True(Shown("play"));
		Assert.False(Shown("exit_bg"));
		Do("click exit", "wait 0.6", "click exit_yes", "wait 0.6");
		Assert.Contains("Quit", Output);
	}

	[Fact]
	public void PickerPaintsPreviewApplyStoresItAndBackPutsItBack() {
		Start("menu", "click customize", "wait 0.6", "paint 0 0 1");
		Assert.True(Shown("colorpicker1"));
		Assert.Equal(new Color(0, 0, 1), Obj("preview").renderer.material.color);
		// Back without applying restores the saved colour, red from the first run.
		Do("click customize_back", "wait 0.6");
		Assert.Equal(Color.red, Obj("preview").renderer.material.color);
		Do("click customize", "wait 0.6", "paint 0 1 0", "click customize_apply", "wait 0.6");
		Assert.Equal(green, PlayerPrefsX.GetColor("player_color"));
		Assert.True(Shown("play"));
	}

	[Fact]
	public void StorePageOpensFromMenuAndLevel() {
		Start("menu", "click gplay");
		Start("level1", "click gplay");
		// Output accumulates across both Start calls within one test, so each click must add
		// exactly one line.
		Assert.Equal(2, Output.Split('\n').Count(line =>
			line.Trim() == "OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.examplegame&hl=en"));
	}

	[Fact]
	public void LevelOneAndLevelsUpToProgressAreOpen() {
		Start("menu", "click play", "wait 0.6");
		Assert.Equal("level1", Get<UISprite>("level1").spriteName);
		Assert.Equal("locked", Get<UISprite>("level2").spriteName);
		// A progress of 3 opens levels 1 to 3 and keeps later ones locked with their colliders
		// off.
		PlayerPrefs.SetInt("levelProgress", 3);
		Start("menu", "click play", "wait 0.6");
		Assert.Equal("level3", Get<UISprite>("level3").spriteName);
		Assert.True(Obj("level3").collider.enabled);
		Assert.Equal("locked", Get<UISprite>("level4").spriteName);
		Assert.False(Obj("level4").collider.enabled);
	}

	[Fact]
	public void ListIsPlacedFromScreenFollowsDragAndSpringsBack() {
		Start("menu", "click play", "wait 0.6");
		var list = Obj("levels").transform;
		Assert.Equal(new Vector3(2, 2, 1), list.localScale);
		Near(-180, list.localPosition.y);
		Do("drag level1 -1200", "wait 1");
		Near(-1201.08f, list.localPosition.x);
		// A further drag of -500 ends back at -1201.08, so the list rests there at its left end;
		// 2000 from it gives 798.92 at once, past the right end, and a second later it is back at
		// 0.
		Do("drag level15 -500", "wait 1");
		Near(-1201.08f, list.localPosition.x);
		Do("drag level15 2000");
		Near(798.92f, list.localPosition.x);
		Do("wait 1");
		Near(0, list.localPosition.x);
	}

	[Fact]
	public void TapOnOpenLevelShowsLoadingAndLoadsItASecondLater() {
		Start("menu", "click play", "wait 0.6", "click level1");
		Assert.True(Shown("loading"));
		Assert.DoesNotContain("LoadLevel", Output);
		Do("wait 1");
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void TapOnLockedLevelLoadsNothing() {
		Start("menu", "click play", "wait 0.6", "click level2", "wait 1.5");
		Assert.DoesNotContain("LoadLevel", Output);
		Assert.False(Shown("loading"));
		// The locked level's click finds no StartLevel handler, and GameObject.SendMessage logs
		// that error.
		Assert.Contains("Error: SendMessage StartLevel has no receiver!", Output);
	}
}
