// The start: loads a scene in the engine stand-in at 1280 x 720 and plays it as a player would,
// one command a line from standard input (see README), stepping 60 frames a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "intro");
		Run(Console.In);
	}

	public static void Run(TextReader input) {
		string line;
		while (!Host.quit && (line = input.ReadLine()) != null) Command(line);
	}

	public static void Command(string line) {
		// A name with spaces is written in quotes: "Main Camera".
		var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (words.Length == 0) return;
		var args = words.Skip(1).ToArray();
		switch (words[0]) {
			case "wait": Frames(Seconds(args, 0)); break;
			case "click": Click(args[0], 0); break;
			case "drag": Click(args[0], float.Parse(args[1], CultureInfo.InvariantCulture)); break;
			case "key":
				Input.keys.Add(args[0]);
				Input.keysDown.Add(args[0]);
				Frames(Seconds(args, 1));
				Input.keys.Remove(args[0]);
				break;
			case "touch": Touch(args[0], Seconds(args, 1)); break;
			case "hit": case "enter": Contact(args[0], words[0] == "enter"); break;
			case "paint": Paint(args.Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray()); break;
			case "show":
				if (args.Length == 0) Console.WriteLine("scene " + Application.loadedLevelName + " time " + Time.time.ToString("F2") + " timeScale " + Time.timeScale);
				foreach (var name in args) Console.WriteLine(Show(name));
				break;
			case "prefs": foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	static float Seconds(string[] args, int i) {
		return args.Length > i ? float.Parse(args[i], CultureInfo.InvariantCulture) : 1 / 60f;
	}

	static int FrameCount(float seconds) { return Math.Max(1, (int)Math.Round(seconds * 60)); }

	static void Frames(float seconds) {
		for (int n = FrameCount(seconds); n > 0 && !Host.quit; n--) Host.Frame();
	}

	static GameObject Active(string name) {
		var g = GameObject.Find(name);
		if (!g) Console.WriteLine("No active object " + name);
		return g;
	}

	// Where the named object is on screen, through the UI camera.
	static Vector3? Aim(string name) {
		var g = Active(name);
		return g ? GameObject.Find("NGUICam").camera.WorldToScreenPoint(g.transform.position) : (Vector3?)null;
	}

	// Mouse down over the object, dx pixels along x in 10 frames, released in the frame of the last
	// step; with no movement, up at the same point the next frame.
	static void Click(string name, float dx) {
		var at = Aim(name);
		if (at == null) return;
		Input.mousePosition = at.Value;
		Input.mouse = true;
		Host.Frame();
		for (int step = 1; step <= (dx == 0 ? 1 : 10); step++) {
			Input.mousePosition.x += dx / 10;
			Input.mouse = step < (dx == 0 ? 1 : 10);
			Host.Frame();
		}
	}

	// A touch held for the time given, then ended; it also presses mouse button 0, as on a phone.
	static void Touch(string name, float seconds) {
		var at = Aim(name);
		if (at == null) return;
		var touch = new Touch { position = at.Value, phase = TouchPhase.Began };
		Input.mousePosition = at.Value;
		Input.mouse = true;
		for (int n = FrameCount(seconds); n > 0; n--) {
			Input.touches = new[] { touch };
			Host.Frame();
			touch.phase = TouchPhase.Stationary;
		}
		touch.phase = TouchPhase.Ended;
		Input.touches = new[] { touch };
		Input.mouse = false;
		Host.Frame();
		Input.touches = new Touch[0];
	}

	static void Contact(string name, bool trigger) {
		var other = Active(name);
		var player = Host.sceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent(typeof(Controller)));
		if (!player) Console.WriteLine("No player");
		else if (other) Host.Contact(player, other.collider, trigger);
	}

	// The colour picker's widget is not among the scripts: it paints the picker object directly.
	static void Paint(float[] rgb) {
		var picker = Host.sceneObjects.Where(g => g.activeInHierarchy).Select(g => (colorpicker)g.GetComponent(typeof(colorpicker))).FirstOrDefault(p => p);
		if (!picker) Console.WriteLine("No active colour picker");
		else picker.pickerObject.renderer.material.color = new Color(rgb[0], rgb[1], rgb[2]);
	}

	static string Show(string name) {
		var g = Host.sceneObjects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if (!g) return "No object " + name;
		var state = new List<string> { name, "active=" + g.activeInHierarchy, "position=" + g.transform.position, "euler=" + g.transform.eulerAngles };
		if (g.renderer) {
			var material = g.renderer.material;
			state.Add("color=" + string.Join(" ", g.renderer.materials.Select(m => m.color)));
			state.AddRange(material.offsets.Select(o => "offset" + o.Key + "=" + o.Value));
			state.AddRange(material.scales.Select(s => "scale" + s.Key + "=" + s.Value));
			state.AddRange(material.floats.Select(f => f.Key + "=" + f.Value.ToString("F2")));
		}
		if (g.GetComponent(typeof(UISprite)) is UISprite sprite) state.Add("sprite=" + sprite.spriteName + " color=" + sprite.color);
		if (g.GetComponent(typeof(UITexture)) is UITexture texture) state.Add("color=" + texture.color);
		if (g.GetComponent(typeof(GUIText)) is GUIText text) state.Add("text=" + text.text);
		if (g.rigidbody) state.Add("velocity=" + g.rigidbody.velocity);
		if (g.animation) foreach (AnimationState clip in g.animation) if (g.animation.IsPlaying(clip.name)) state.Add("clip=" + clip.name);
		return string.Join(" ", state);
	}
}
