// The scenes, built in code as the engine would load them: the objects, names, tags and field
// values that the scripts look up, and nothing more. Missing art is a blank placeholder.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders for the named scenes, registered in Host.scenes. The ui and slot fields are shared by
/// NGUI and UI, so a builder that places widgets must call NGUI first; that call also restarts the
/// widget grid at its first cell.
/// </summary>
public static class Scenes {
	static Transform ui;
	/// <summary>
	/// Counts the widgets placed since the last NGUI call, and so picks the grid cell of the next
	/// one.
	/// </summary>
	static int slot;

	public static void Register() {
		Host.scenes["intro"] = Intro;
		Host.scenes["menu"] = Menu;
		// The copy is needed because every lambda would otherwise share the one loop variable, and
		// each level scene would then be built as Level(21).
		for (int n = 1; n <= 20; n++) { int level = n; Host.scenes["level" + n] = () => Level(level); }
		Host.scenes["effects"] = Effects;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// The UI root, far above the level's world, and the camera that its clicks are raycast from.
	static Camera NGUI() {
		ui = Obj("UI Root", 0, 1000).transform;
		slot = 0;
		// The camera hangs 10 units in front of the root's plane, which holds the widgets and the
		// levels list.
		return Obj("NGUICam", 0, 0, -10, ui).AddComponent<Camera>();
	}

	// A widget in a place of its own on screen, with a box that clicks can hit.
	static GameObject UI(string name, bool shown = false) {
		// Cells form a grid of 15 columns, 80 apart from x -560, in rows 50 apart from y 300; slot
		// 16, for example, lands in column 1, row 1, at (-480, 250). Boxes are scaled 70 by 40, so
		// neighbours keep a 10-unit gap and a click aimed at one widget's centre cannot hit
		// another.
		var g = Obj(name, -560 + 80 * (slot % 15), 300 - 50 * (slot / 15), 0, ui);
		slot++;
		g.transform.localScale = new Vector3(70, 40, 1);
		g.AddComponent<Collider>();
		// A hidden widget is still built and assigned to its field; it only starts inactive.
		g.SetActive(shown);
		return g;
	}

	// A widget for each GameObject field named: "field" or "field=name", with + for a shown one.
	static void Widgets(MonoBehaviour script, string fields) {
		// Items are split on single spaces, so the list must have no doubled, leading or trailing
		// space: an empty item makes item[0] throw.
		foreach (var item in fields.Split(' ')) {
			var names = item.TrimStart('+').Split('=');
			// The field must be a public instance field of the script's type, or GetField gives
			// null. The + test reads the raw item. names.Last() is the part after =, so
			// "back=play_back" names the object play_back; with no = it is the whole name.
			script.GetType().GetField(names[0]).SetValue(script, UI(names.Last(), item[0] == '+'));
		}
	}

	static void Intro() {
		var camera = Obj("Camera");
		camera.AddComponent<Camera>();
		// The camera and the black object are built inactive, so Host.Load does not wake their
		// scripts and no frame runs them until they are activated.
		camera.SetActive(false);
		var black = Obj("black");
		black.AddComponent<UISprite>();
		black.AddComponent<fadein>();
		black.SetActive(false);
		var intro = Obj("intro");
		intro.AddComponent<AudioSource>();
		var splash = intro.AddComponent<daftScript>();
		splash.yeah = new AudioClip("yeah");
		splash.blackObject = black;
		intro.AddComponent<daftscript2>().cameraObj = camera;
		intro.AddComponent<checker>();
		Obj("analytics").AddComponent<GoogleAnalytics>();
	}

	static void Menu() {
		var cam = NGUI();
		Obj("timescale").AddComponent<timescale>();
		var preview = Obj("preview");
		preview.AddComponent<Renderer>();
		var menu = Obj("menu").AddComponent<buttonScript>();
		menu.NGUICam = cam;
		menu.colorObject = preview;
		// Because the grid restarts in NGUI, the six + widgets take slots 0 to 5 and the rest
		// follow in list order.
		Widgets(menu, "+play +customize +leveleditor +exit +mainmenu_text +menu_bg playHover customizeHover lehover exithover "
			+ "play_bg select_level back=play_back play_back_hover colorpicker1 colorpicker2 customize_bg customize_back "
			+ "customize_apply customize_play_hover customize_back_hover leveleditor_bg leveleditor_back "
			+ "leveleditor_back_hover exit_bg exit_no exit_yes exit_no_hover exit_yes_hover");
		// Every public buttonScript field whose name contains "hover", in any case, gets a sprite
		// and a hoverscript. Each such field must have been given a widget by the Widgets call
		// above, or g is null here.
		foreach (var hover in typeof(buttonScript).GetFields().Where(f => f.Name.ToLower().Contains("hover"))) {
			var g = (GameObject)hover.GetValue(menu);
			g.AddComponent<UISprite>();
			g.AddComponent<hoverscript>();
		}
		// The picker paints preview, the same object that buttonScript holds as colorObject.
		menu.colorpicker1.AddComponent<colorpicker>().pickerObject = preview;
		// gplay and loading are widgets with no field on the menu script; loading is handed to the
		// scroller and to every level button.
		UI("gplay", true);
		var loading = UI("loading");

		// The list is not a grid widget: it takes no slot and sits at the UI root's origin, which
		// WorldToScreenPoint maps to the screen centre (640, 360).
		var levels = Obj("levels", 0, 0, 0, ui);
		levels.tag = "levels";
		levels.SetActive(false);
		menu.levels = levels;
		var resizer = levels.AddComponent<resizeRelative>();
		resizer.widthModifier = 640;
		resizer.heightModifier = 360;
		resizer.yPosition = 0.8f;
		var scroll = levels.AddComponent<mouseScrollRelative>();
		scroll.NGUICam = cam;
		scroll.loading = loading;
		// The strip spans x -300 to 940 under levels, wide enough for all 20 buttons. It sits 1
		// unit behind them in z, so a ray from the camera meets an enabled button before the
		// strip.
		var strip = Obj("levels_bg", 320, 0, 1, levels.transform);
		strip.tag = "levels";
		strip.transform.localScale = new Vector3(1240, 50, 1);
		strip.AddComponent<Collider>();
		for (int n = 1; n <= 20; n++) {
			// Buttons are 60 apart from x -250: level1 is at -250 and level20 at 890.
			var button = Obj("level" + n, -250 + 60 * (n - 1), 0, 0, levels.transform);
			button.tag = "levels";
			button.transform.localScale = new Vector3(40, 40, 1);
			// Colliders start disabled, so raycasts pass through the buttons to the strip until a
			// button's collider is enabled.
			button.AddComponent<Collider>().enabled = false;
			button.AddComponent<Renderer>();
			button.AddComponent<UISprite>().spriteName = "locked";
			var level = button.AddComponent<levelScript>();
			level.thisLevelNumber = n;
			level.thisLevelButton = "level" + n;
			level.loading = loading;
			scroll.endObject = button; // the last one stays: the end of the list
		}
	}

	static void Level(int n) {
		var cam = NGUI();
		var follow = Obj("Main Camera", 10, 2).AddComponent<CamFollow>();
		follow.levelNumber = n;
		follow.magassag = -2;
		follow.tavolsag2 = -10;
		follow.sebesseg = 5;
		follow.NGUICam = cam;
		follow.letsRock = new AudioClip("letsRock");
		var spawn = Obj("Spawn", 0, 1);
		spawn.AddComponent<AudioSource>();
		follow.spawn = spawn.transform;
		Obj("finish_pivot", 0, 0, 60);
		// These are plain 1-unit boxes at the origin with no scripts; the hit and enter commands
		// find them by name.
		foreach (var name in new[] { "ground", "Finish", "spikes" }) Obj(name).AddComponent<Collider>();
		// The TIP widgets are shown from the start. As in Menu, the name after = is the object's
		// name, so rightJoy=right makes an object named right.
		Widgets(follow, "+TIP_bg +TIP_button +TIP_label +TIP_text rightJoy=right leftJoy=left pauseJoy=pause pauseMenu "
			+ "paused_label ExitFrame=EXIT_FRAME ExitLabel ResumeFrame=RESUME_FRAME ResumeLabel finished_menu "
			+ "finished_label finished_text nextB=next exitB=exit failed_menu failed_label tryagainB=tryagain "
			+ "tryagain_text finishedLevelObject=finishedlevelobj loading");
		// These are added after Widgets, because Widgets is what creates the pauseMenu object and
		// sets the field.
		follow.pauseMenu.AddComponent<UITexture>();
		follow.pauseMenu.AddComponent<fadeintexture>();
		UI("gplay", true).AddComponent<ingamebutton>().NGUICam = cam;
		// Both fields hold the one prefab. It is out of the scene, so nothing finds or runs it
		// until it is copied.
		follow.playerPrefab = follow.animatedChar = Player();
	}

	// The player prefab: Controller on the ball, its head and hips painted with the saved colour.
	static GameObject Player() {
		// The whole tree is built in the scene and then taken out by Host.Prefab on the last line.
		var player = Obj("Player");
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		var animation = player.AddComponent<Animation>();
		animation.AddClip("Jump", 1);
		animation.AddClip("Fall", 1);
		var head = Obj("head", 0, 0.5f, 0, player.transform);
		head.AddComponent<Collider>();
		// The head gets two material slots, and Show prints the colour of each.
		head.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
		head.AddComponent<colorSetterHead>();
		var hips = Obj("mixamorig:Hips", 0, 0, 0, player.transform);
		hips.AddComponent<Renderer>();
		hips.AddComponent<colorSetter>();
		// Debris, explosion and teleport are roots of their own, not children of the player. When
		// the player is copied, the controller's references to them still point at these prefabs,
		// while headObject and parentObj are redirected to the copy's head and root.
		var debris = Obj("beta_darabok");
		foreach (var name in new[] { "FEJ", "felsoresz", "ALSORESZ", "KAR" })
			Obj(name, 0, 0, 0, debris.transform).AddComponent<Rigidbody>();
		var controller = player.AddComponent<Controller>();
		controller.hit = new AudioClip("hit");
		controller.finishSound = new AudioClip("finish");
		controller.headObject = head;
		controller.parentObj = player;
		controller.betadarabokprefab = Host.Prefab(debris);
		controller.explosion = Host.Prefab(Obj("explosion"));
		controller.teleportPrefab = Host.Prefab(Obj("teleport"));
		return Host.Prefab(player);
	}

	static void Effects() {
		var show = Obj("ShowAllEffect").AddComponent<ShowAllEffect>();
		show.Text1 = Obj("label").AddComponent<GUIText>();
		// This builds one effect prefab per name in EffectName, in order. EffectName is read
		// before Host.Load wakes any script, so it must already hold its names.
		show.Effect = show.EffectName.Select(Effect).ToArray();
		var target = Obj("target", 0, 1);
		// The camera starts 5 units behind and 2 above the target.
		Obj("Camera", 0, 3, -5).AddComponent<CarCamAround>().target = target.transform;
	}

	// An effect prefab: DestroyEffect on the root and each animation helper on a child of its own.
	static Transform Effect(string name) {
		var root = Obj(name);
		root.AddComponent<DestroyEffect>();
		// Each part child gets its own Renderer and an Animation holding one clip, named like the
		// child, of length 1.
		Part<AnimationScrollTexture>(root, "scroll");
		Part<AnimationSpriteSheet>(root, "sheet");
		Part<SetScrollSpeed>(root, "env").speed = 1;
		Part<AnimationSpin>(root, "spin");
		Part<Rotate>(root, "rotate").speed = new Vector3(0, 90, 0);
		Part<ParticleMove>(root, "move");
		Part<DeadTime>(root, "dead").deadTime = 2;
		// The root and all its parts leave the scene, and only the returned transform refers to
		// them.
		return Host.Prefab(root).transform;
	}

	/// <summary>
	/// Returns the new component so a caller can set its field in the same expression.
	/// </summary>
	static T Part<T>(GameObject root, string name) where T : Component, new() {
		var g = Obj(name, 0, 0, 0, root.transform);
		g.AddComponent<Renderer>();
		g.AddComponent<Animation>().AddClip(name, 1);
		return g.AddComponent<T>();
	}
}
