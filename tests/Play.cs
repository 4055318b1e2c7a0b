using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// The stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes on the stand-in host and runs frames, as the host does.</summary>
static class Play
{
	/// <summary>Registers the scenes in build order, named scene0, scene1, ..., puts the mouse over the
	/// world origin and loads the first scene.</summary>
	public static void Start(params Action[] scenes)
	{
		Host.scenes.Clear();
		for (int i = 0; i < scenes.Length; i++)
			Host.scenes.Add(("scene" + i, scenes[i]));
		Mouse(0f, 0f);
		Host.Start();
	}

	public static void Seconds(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
			Host.Frame();
	}

	/// <summary>Runs frames until done holds, failing after five seconds of game time.</summary>
	public static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 250, "timed out");
			Host.Frame();
		}
	}

	/// <summary>Holds the key or button for one frame.</summary>
	public static void Press(KeyCode key)
	{
		Input.held.Add(key);
		Host.Frame();
		Input.held.Remove(key);
	}

	/// <summary>Puts the mouse over the world point (x, y) of the camera that Player makes.</summary>
	public static void Mouse(float x, float y) =>
		Input.mousePosition = new Vector3(Screen.width / 2f + x * Screen.height / 10f, Screen.height / 2f + y * Screen.height / 10f, 0f);

	public static T Make<T>(string name, float x = 0f) where T : Component, new()
	{
		var component = new GameObject(name).AddComponent<T>();
		component.transform.position = new Vector3(x, 0f, 0f);
		return component;
	}

	/// <summary>A behaviour on an object with a sphere collider.</summary>
	public static T Zone<T>(string name, float x = 0f) where T : Component, new()
	{
		var component = Make<T>(name, x);
		component.gameObject.AddComponent<SphereCollider>();
		return component;
	}

	/// <summary>A prefab, made outside every scene; its copies carry its name as their tag.</summary>
	public static GameObject Fx(string name) => new GameObject(name) { tag = name };

	public static int Count(string fx) => GameObject.FindGameObjectsWithTag(fx).Length;

	/// <summary>A layer-8 sphere with a Rigidbody.</summary>
	public static GameObject Sphere(string name, string tag, float x)
	{
		var sphere = Make<SphereCollider>(name, x).gameObject;
		sphere.tag = tag;
		sphere.layer = 8;
		sphere.AddComponent<Rigidbody>();
		return sphere;
	}

	/// <summary>An object whose sprite and collider are off.</summary>
	public static GameObject Hidden(string name)
	{
		var hidden = new GameObject(name);
		hidden.AddComponent<SpriteRenderer>().enabled = false;
		hidden.AddComponent<SphereCollider>().enabled = false;
		return hidden;
	}

	public static T Hidden<T>(string name) where T : Component, new() => Hidden(name).AddComponent<T>();

	public static bool Shown(GameObject g) => g.GetComponent<Renderer>().enabled && g.GetComponent<Collider>().enabled;

	/// <summary>The main camera at z -10 (orthographic, size 5) and the Player-tagged cursor.</summary>
	public static playerControl Player()
	{
		var camera = Make<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		var player = Make<playerControl>("cursor");
		player.gameObject.tag = "Player";
		return player;
	}

	/// <summary>The object named "levelManager" with its overlay, music source, seven clips and snapshots.</summary>
	public static levelManager Manager()
	{
		var manager = Make<levelManager>("levelManager");
		manager.gameObject.AddComponent<GUITexture>().color = Color.white;
		manager.gameObject.AddComponent<AudioSource>();
		manager.music = Enumerable.Range(1, 7).Select(i => new AudioClip { name = "chapter" + i }).ToArray();
		var mixer = new AudioMixer();
		manager.musicFull = new AudioMixerSnapshot { audioMixer = mixer };
		manager.musicOff = new AudioMixerSnapshot { audioMixer = mixer };
		return manager;
	}
}
