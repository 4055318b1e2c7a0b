// Plays the host's part: registers three scenes in build order, with blank placeholders for art and
// sound, then feeds input frame by frame until the game quits.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

var blank = new Sprite { name = "blank" };
var musicMixer = new AudioMixer();
var cursorMixer = new AudioMixer();
// Every snapshot here is tied to a mixer, because TransitionTo writes audioMixer.currentSnapshot
// and would throw on a snapshot with none.
AudioMixerSnapshot Snapshot(AudioMixer mixer, string name) => new AudioMixerSnapshot { name = name, audioMixer = mixer };
// Objects made through Make inside a scene builder join that scene, since the GameObject
// constructor adds itself to the host's list only while a scene is building.
T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// Sound objects are made outside any builder, so no scene load removes them. They can serve as
// prefabs that Object.Instantiate copies into the current scene.
GameObject Sound(string name)
{
	var sound = Make<oneShot>(name).gameObject;
	sound.AddComponent<AudioSource>().clip = new AudioClip { name = name, length = 1f };
	return sound;
}
var success = Sound("success");
var absorb = Sound("absorb");

// Scenes are added in build order, so logo is index 0, level is 1 and fin is 2.
Host.scenes.Add(("logo", () =>
{
	Make<devLogo>("devLogo");
	var manager = Make<levelManager>("levelManager");
	manager.gameObject.AddComponent<GUITexture>().color = Color.white;
	manager.gameObject.AddComponent<AudioSource>();
	manager.music = new AudioClip[7];
	for (int i = 0; i < 7; i++)
		manager.music[i] = new AudioClip { name = "chapter" + (i + 1), length = 120f };
	manager.musicFull = Snapshot(musicMixer, "musicFull");
	manager.musicOff = Snapshot(musicMixer, "musicOff");
}));
Host.scenes.Add(("level", () =>
{
	var camera = Make<Camera>("Main Camera");
	// Host.Mouse finds the camera by this tag and sends no mouse messages without it. With the
	// camera at x and y zero, the screen centre maps to the world origin.
	camera.gameObject.tag = "MainCamera";
	camera.transform.position = new Vector3(0f, 0f, -10f);
	var cursor = Make<playerControl>("cursor");
	cursor.gameObject.tag = "Player";
	var look = Make<cursorAnim>("cursorSprite");
	look.transform.parent = cursor.transform;
	look.gameObject.AddComponent<Rigidbody>();
	look.gameObject.AddComponent<SpriteRenderer>().sprite = blank;
	(look.baseRate, look.pushRate, look.maxRate, look.colorRate) = (1f, 10f, 10f, 5f);
	(look.off, look.pull, look.push) = (Snapshot(cursorMixer, "off"), Snapshot(cursorMixer, "pull"), Snapshot(cursorMixer, "push"));
	var goal = new GameObject("goalSphere") { tag = "goal", layer = 8 };
	goal.AddComponent<Rigidbody>();
	goal.AddComponent<SphereCollider>();
	var zone = Make<scoreZone>("scoreZone");
	zone.transform.position = new Vector3(3f, 0f, 0f);
	zone.gameObject.AddComponent<SphereCollider>();
	(zone.success, zone.absorb) = (success, absorb);
}));
Host.scenes.Add(("fin", () => Make<sceneName>("label").gameObject.AddComponent<Text>()));

Host.Start();
// shown starts at -1 so that the first pass reports scene 0. told lets each scene's message print
// once, and in logo and fin it then turns on the key that scene waits for.
int shown = -1;
bool told = false;
float? start = null;
float goalX = 0f;
while (!Host.quit)
{
	// A requested load happens at the end of Host.Frame, so the change is noticed at the top of
	// the next pass.
	if (Application.loadedLevel != shown)
	{
		shown = Application.loadedLevel;
		told = false;
		start = GameObject.Find("goalSphere")?.transform.position.x;
		Console.WriteLine($"{Time.time:0.00} s: scene {shown} \"{Application.loadedLevelName}\" loaded");
	}
	var manager = levelManager.Instance;
	// Held keys are rebuilt on every pass. Input.Frame counts a key as down only in the first
	// frame it is held, so keeping Space held gives one press.
	Input.held.Clear();
	switch (Application.loadedLevelName)
	{
		case "logo":
			if (!manager.texturecomp.enabled && !told)
			{
				Console.WriteLine($"{Time.time:0.00} s: the white overlay has faded (alpha {manager.texturecomp.color.a:0.00}), music \"{manager.mus.clip.name}\"; any key");
				told = true;
			}
			if (told)
				Input.held.Add(KeyCode.Space);
			break;
		case "level":
			var goal = GameObject.Find("goalSphere");
			if (goal)
			{
				// With a 1024 by 768 screen and an orthographicSize of 5, one world unit is 76.8
				// pixels. A goal at x 0.5 puts the mouse at 512 - 38.4 = 473.6, which maps back to
				// world x -0.5.
				goalX = goal.transform.position.x;
				// The mouse stays one unit beside the goal, on the side away from the zone.
				Input.mousePosition = new Vector3(Screen.width / 2f + (goalX - 1f) * Screen.height / 10f, Screen.height / 2f, 0f);
				Input.held.Add(KeyCode.Mouse1);
			}
			else if (!told)
			{
				var zoneX = GameObject.Find("scoreZone").transform.position.x;
				Console.WriteLine($"{Time.time:0.00} s: the goal was pushed from x {start:0.00} to {goalX:0.00} and absorbed by the zone at x {zoneX:0.00}; the overlay fades to white (alpha {manager.texturecomp.color.a:0.00})");
				told = true;
			}
			break;
		case "fin":
			var label = GameObject.Find("label").GetComponent<Text>();
			if (told)
				Input.held.Add(KeyCode.Escape);
			else if (label.text != null)
			{
				Console.WriteLine($"{Time.time:0.00} s: the label reads \"{label.text}\"; Escape");
				told = true;
			}
			break;
	}
	Host.Frame();
}
Console.WriteLine($"{Time.time:0.00} s: Application.Quit was called");
