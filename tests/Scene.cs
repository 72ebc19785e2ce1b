using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new launch with an empty scene; the test does the host's part.
public abstract class Scene {
	protected StringWriter log = new StringWriter();

	protected Scene() {
		Host.SceneNames = new[] { "main menu", "SniperWarfare", "SniperCity" };
		Host.Reset();
		Host.Log = log;
	}

	// T on a new inactive object: set runs first, then the other references are filled.
	protected static T Make<T>(Action<T> set = null) where T : Component {
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		Host.Fill(c);
		return c;
	}

	// Activates the object and runs its first frame.
	protected static T Run<T>(T c) where T : Component {
		c.gameObject.SetActive(true);
		Host.Step();
		return c;
	}

	protected static GameObject Go(string name, string tag = "Untagged", float x = 0, float z = 0) {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	// Live copies of the prefab with this name.
	protected static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name + "(Clone)"); }

	protected static void Near(Vector3 expected, Vector3 actual, float within = 1e-3f) {
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", was " + actual);
	}
}
