/*
 * Builds each scene from a lambda passed to Play.Start, steps frames with Play.Seconds, Play.Until
 * and Play.Press, and asserts on what the lambdas captured. A lambda runs every time its scene
 * index loads, so a captured local refers to the latest load, and a copy kept from an earlier load
 * tells whether a reload happened. Assert.True or Assert.False on a Unity object tests whether
 * that object still exists.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Each entry is a no-op builder, so a test can register as many scene indices as its jumps
	/// need and replace only the ones that build something.
	/// </summary>
	static Action[] Empty(int count) => Enumerable.Repeat<Action>(() => { }, count).ToArray();

	[Fact]
	public void OverlayFadesAtStartAndAroundTheNextSceneAndALaterManagerDestroysItself()
	{
		// later is the manager built when scene 1 loads; it must be gone while the first manager
		// stays Instance.
		levelManager manager = null, later = null;
		Play.Start(() => manager = Play.Manager(), () => later = Play.Manager());
		var overlay = manager.texturecomp;
		// Half a second in, the opening fade is still running with alpha down to between 0.02 and
		// 0.5; a second in, the overlay is off.
		Play.Seconds(0.5f);
		Assert.True(overlay.enabled);
		Assert.InRange(overlay.color.a, 0.02f, 0.5f);
		Play.Seconds(0.5f);
		Assert.False(overlay.enabled);

		// Half a second into the fade-out the scene is unchanged but alpha has climbed past 0.5.
		manager.StartCoroutine(manager.LevelFadeOut());
		Play.Seconds(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(overlay.color.a > 0.5f);
		Play.Until(() => Application.loadedLevel == 1);
		Assert.False(later);
		Assert.Same(manager, levelManager.Instance);
		Assert.True(overlay.enabled);
		Play.Seconds(1.2f);
		Assert.False(overlay.enabled);
	}

	[Fact]
	public void ChapterTrackChangesAtABoundaryAfterTheMixerFade()
	{
		levelManager manager = null;
		var scenes = Empty(9);
		scenes[0] = () => manager = Play.Manager();
		Play.Start(scenes);
		Play.Seconds(1f);
		Assert.Same(manager.music[0], manager.mus.clip);
		// Alpha2 loads scene 8 and each LeftArrow steps back one, so two presses leave scene 6 and
		// the fade-out crosses into scene 7, where music[1] replaces music[0].
		Play.Press(KeyCode.Alpha2);
		Play.Press(KeyCode.LeftArrow);
		Host.Frame();
		Play.Press(KeyCode.LeftArrow);
		manager.StartCoroutine(manager.LevelFadeOut());
		Play.Until(() => Application.loadedLevel == 7);
		Host.Frame();
		Assert.Same(manager.music[1], manager.mus.clip);
		// Right after that load the mixer sits on musicOff, and 0.6 seconds later it is on
		// musicFull.
		Assert.Same(manager.musicOff, manager.musicOff.audioMixer.currentSnapshot);
		Play.Seconds(0.6f);
		Assert.Same(manager.musicFull, manager.musicOff.audioMixer.currentSnapshot);
	}

	[Fact]
	public void DevKeysJumpBetweenScenesAndEscapeQuits()
	{
		var scenes = Empty(41);
		scenes[0] = () => Play.Manager();
		Play.Start(scenes);
		// Each key is paired with the scene it must load; LeftArrow is pressed on scene 8, and the
		// 41 registered scenes let Alpha7 reach index 40.
		var keys = new[] { (KeyCode.RightArrow, 1), (KeyCode.Alpha2, 8), (KeyCode.LeftArrow, 7), (KeyCode.Alpha3, 15), (KeyCode.Alpha4, 20),
			(KeyCode.Alpha5, 27), (KeyCode.Alpha6, 35), (KeyCode.Alpha7, 40), (KeyCode.Alpha1, 0) };
		foreach (var (key, level) in keys)
		{
			Play.Press(key);
			Assert.Equal(level, Application.loadedLevel);
		}
		Assert.False(Host.quit);
		Play.Press(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	[Fact]
	public void RFadesToBlackAndReloadsASecondRReloadsAtOnceAndInFinRGoesToSceneZero()
	{
		levelManager manager = null;
		GameObject thing = null;
		// Scene 1 builds a new thing on every load, so first going false marks the reload.
		Play.Start(() => manager = Play.Manager(), () => thing = new GameObject("thing"), () => { });
		// Scene 2 is renamed fin, keeping its builder, because R behaves differently there.
		Host.scenes[2] = ("fin", Host.scenes[2].build);
		Play.Press(KeyCode.RightArrow);
		var first = thing;
		Play.Press(KeyCode.R);
		Play.Seconds(0.3f);
		Assert.True(first);
		// The overlay starts white, so a red channel of 0 shows that R fades to black.
		Assert.Equal(0f, manager.texturecomp.color.r);
		Assert.True(manager.texturecomp.color.a > 0.5f);
		Play.Until(() => !first);
		Assert.Equal(1, Application.loadedLevel);
		Play.Seconds(1.2f);
		Assert.False(manager.texturecomp.enabled);
		Assert.False(manager.cRRunning);

		first = thing;
		Play.Press(KeyCode.R);
		// A second R 0.1 seconds into that fade reloads within the same press, with the overlay
		// and cRRunning already off.
		Play.Seconds(0.1f);
		Play.Press(KeyCode.R);
		Assert.False(first);
		Assert.False(manager.texturecomp.enabled);
		Assert.False(manager.cRRunning);

		Play.Press(KeyCode.RightArrow);
		// fadeSpeed is lowered first so that its reset to 4 on reaching scene 0 can be seen.
		manager.fadeSpeed = 1.5f;
		Play.Press(KeyCode.R);
		Play.Until(() => Application.loadedLevel == 0);
		Assert.Equal(4f, manager.fadeSpeed);
	}

	[Fact]
	public void FirstGoalIsCountedDownAndTheLastEndsTheLevel()
	{
		var (success, absorb) = (Play.Fx("success"), Play.Fx("absorb"));
		playerControl player = null;
		GameObject first = null, last = null;
		Play.Start(() =>
		{
			Play.Manager();
			player = Play.Player();
			// The zone sits at x 5 and the goals start at -5 and -8, then are moved in one at a
			// time.
			var zone = Play.Zone<scoreZone>("zone", 5f);
			(zone.success, zone.absorb) = (success, absorb);
			first = Play.Sphere("first", "goal", -5f);
			last = Play.Sphere("last", "goal", -8f);
		}, () => { });
		// The opening fade ends before the goals move in.
		Play.Seconds(1f);
		first.transform.position = new Vector3(5f, 0f, 0f);
		Host.Frame();
		Assert.False(first);
		Assert.Equal(1, player.goals);
		// The first goal absorbed spawns no success copy; the last one spawns a success copy and
		// ends the level.
		Assert.Equal((0, 1), (Play.Count("success"), Play.Count("absorb")));
		last.transform.position = new Vector3(5f, 0f, 0f);
		Host.Frame();
		Assert.False(last);
		Assert.Equal((1, 2), (Play.Count("success"), Play.Count("absorb")));
		Play.Until(() => Application.loadedLevel == 1);
	}

	[Fact]
	public void GoalSphereHittingTheLastLevelLightsTheFuseAndFadesSlowlyToTheNextScene()
	{
		var fuse = Play.Fx("fuse");
		levelManager manager = null;
		LastLevel last = null;
		GameObject goal = null;
		Play.Start(() => manager = Play.Manager(), () =>
		{
			Play.Player();
			last = Play.Zone<LastLevel>("last");
			last.fuse = fuse;
			last.gameObject.AddComponent<SpriteRenderer>();
			// The goal starts on the LastLevel zone at the origin, so the first frame of scene 1
			// makes the hit.
			goal = Play.Sphere("goalSphere", "goal", 0f);
		}, () => { });
		// The opening fade ends before the last level loads.
		Play.Seconds(1f);
		Play.Press(KeyCode.RightArrow);
		Host.Frame();
		Assert.Equal(1.5f, manager.fadeSpeed);
		Assert.Equal(1, Play.Count("fuse"));
		Assert.False(goal);
		Assert.False(last.GetComponent<SpriteRenderer>().enabled);
		Play.Seconds(1.5f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Until(() => Application.loadedLevel == 2);
	}

	[Fact]
	public void AnyKeyOnTheLogoLoadsTheNextScene()
	{
		Play.Start(() => Play.Make<devLogo>("devLogo"), () => { });
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Play.Press(KeyCode.Space);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SceneLabelShowsTheLoadedScenesName()
	{
		UnityEngine.UI.Text label = null;
		Play.Start(() => label = Play.Make<sceneName>("label").gameObject.AddComponent<UnityEngine.UI.Text>());
		Host.Frame();
		Assert.Equal("scene0", label.text);
	}

	[Fact]
	public void OneShotSoundSurvivesASceneLoadAndGoesAfterItsClip()
	{
		var bump = Play.Fx("bump");
		bump.AddComponent<oneShot>();
		bump.AddComponent<AudioSource>().clip = new AudioClip { length = 1f };
		Play.Start(() =>
		{
			Play.Manager();
			Play.Zone<neutralSphere>("sphere").bump = bump;
			// The goal at the origin touches the neutral sphere on the first frame, which spawns a
			// bump copy that is found by its tag.
			Play.Sphere("goal", "goal", 0f);
		}, () => { });
		Host.Frame();
		var sound = GameObject.FindWithTag("bump");
		Play.Press(KeyCode.RightArrow);
		Assert.Equal(1, Application.loadedLevel);
		// The copy outlives the scene load and lasts past 0.9 seconds but not past 1.1, just after
		// its one-second clip ends.
		Play.Seconds(0.9f);
		Assert.True(sound);
		Play.Seconds(0.2f);
		Assert.False(sound);
	}

	[Fact]
	public void FirstLevelStagesAdvanceOnTheMatchingClicksUntilTheScoreZoneShows()
	{
		firstLevel intro = null;
		Play.Start(() =>
		{
			intro = Play.Make<firstLevel>("intro");
			(intro.logo, intro.ty, intro.i, intro.mouseIcon, intro.leftClick, intro.rightClick, intro.scoreZone) = Prompts();
		});
		// Each click is paired with the stage expected after it; the repeated Mouse1 at stage 2
		// and the repeated Mouse0 at stage 4 are wrong buttons and change nothing.
		var steps = new[] { (KeyCode.Mouse0, 1), (KeyCode.Mouse1, 2), (KeyCode.Mouse1, 2), (KeyCode.Mouse0, 3), (KeyCode.Mouse0, 4), (KeyCode.Mouse0, 4), (KeyCode.Mouse1, 5) };
		foreach (var (button, stage) in steps)
		{
			Play.Press(button);
			Play.Seconds(2f);
			Assert.Equal(stage, intro.stage);
		}
		Assert.False(intro.logo.GetComponent<Renderer>().enabled);
		Assert.False(Play.Shown(intro.scoreZone));
		Play.Press(KeyCode.Mouse0);
		Assert.True(Play.Shown(intro.scoreZone));
	}

	/// <summary>The intro's logo, ty, i and mouse icon, shown, then its left and right click prompts and
	/// score zone, hidden.</summary>
	static (GameObject, GameObject, GameObject, GameObject, GameObject, GameObject, GameObject) Prompts() =>
		(Seen("logo"), Seen("ty"), Seen("i"), Seen("mouseIcon"), Play.Hidden("leftClick"), Play.Hidden("rightClick"), Play.Hidden("scoreZone"));

	static GameObject Seen(string name) => Play.Make<SpriteRenderer>(name).gameObject;

	[Fact]
	public void FirstLevelNewRunsItsTimedSequenceFromTheFirstClick()
	{
		firstLevelNew intro = null;
		Play.Start(() =>
		{
			intro = Play.Make<firstLevelNew>("intro");
			(intro.logo, intro.ty, intro.i, intro.mouseIcon, intro.leftClick, intro.rightClick, intro.scoreZone) = Prompts();
		});
		Play.Seconds(1f);
		Play.Press(KeyCode.Mouse1);
		Play.Seconds(2.1f);
		Assert.False(intro.logo.GetComponent<Renderer>().enabled);
		Assert.True(Play.Shown(intro.rightClick));
		// The score zone is still hidden 10.6 seconds after the right click and is shown by 11.3
		// seconds.
		Play.Seconds(8.5f);
		Assert.False(Play.Shown(intro.scoreZone));
		Play.Seconds(0.7f);
		Assert.True(Play.Shown(intro.scoreZone));
	}
}
