using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene of the example with the player's commands, from fresh PlayerPrefs. An exception
// in a script, which the engine logs and goes on, fails the test.
public abstract class Play : IDisposable {
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.quit = false;
		Scenes.Register();
	}

	public void Dispose() {
		Assert.DoesNotContain("Exception", Output);
	}

	protected void Start(string scene, params string[] commands) {
		Host.Load(scene);
		Do(commands);
	}

	protected void Do(params string[] commands) {
		foreach (var command in commands) Program.Command(command);
	}

	protected string Output { get { return output.ToString(); } }

	// A scene object by name, shown or hidden.
	protected static GameObject Obj(string name) {
		return Host.sceneObjects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
	}

	protected static bool Shown(string name) { return Obj(name) && Obj(name).activeInHierarchy; }

	protected static T Get<T>(string name) where T : Component { return (T)Obj(name).GetComponent(typeof(T)); }

	protected static void Near(float expected, float actual, float within = 0.01f) {
		Assert.InRange(actual, expected - within, expected + within);
	}
}
