/*
 * Exercises the switch scripts: one test lets a goal sphere trigger a switchScript, and the rest
 * call handlers directly with BroadcastMessage, running Host.Frame where an asserted object must
 * first be destroyed. Play.Hidden objects start with sprite and collider off, so Play.Shown
 * turning true proves that a handler enabled both. Several handlers act differently depending on
 * their object's name or tag, so the tests build the same script under different names.
 */
using UnityEngine;
using Xunit;

public class SwitchTests
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GoalEnteringASwitchHidesItAndSendsItsMessageToItselfOrToSwitchParent(bool multiTrigger)
	{
		var open = Play.Fx("open");
		switchScript button = null;
		switch73 own = null, far = null;
		Play.Start(() =>
		{
			button = Play.Zone<switchScript>("switch");
			button.gameObject.AddComponent<SpriteRenderer>();
			(button.triggerMessage, button.multiTrigger, button.open) = ("Reveal", multiTrigger, open);
			button.GetComponent<Collider>().isTrigger = true;
			own = Play.Hidden<switch73>("own");
			own.transform.parent = button.transform;
			var parent = new GameObject("parent");
			far = Play.Hidden<switch73>("far");
			far.transform.parent = parent.transform;
			if (multiTrigger)
				button.switchParent = parent;
			// The switch and the goal both sit at the origin, so the first frame puts the goal
			// inside the trigger.
			Play.Sphere("goal", "goal", 0f);
		});
		Host.Frame();
		Assert.False(button.GetComponent<Collider>().enabled);
		Assert.False(button.GetComponent<Renderer>().enabled);
		// Without multiTrigger, the message reaches the switch73 child of the switch and one open
		// copy spawns; with it, only the child of switchParent is shown and no copy spawns.
		Assert.Equal(multiTrigger ? 0 : 1, Play.Count("open"));
		Assert.Equal(!multiTrigger, Play.Shown(own.gameObject));
		Assert.Equal(multiTrigger, Play.Shown(far.gameObject));
	}

	[Fact]
	public void RevealHandlersShowTheirZoneOrRemoveTheNamedOnes()
	{
		switch54 shown54 = null, neutral54 = null;
		switch55 shown55 = null;
		switch61 neutral61 = null, particle61 = null;
		switch51 moved = null;
		Play.Start(() =>
		{
			Play.Manager();
			Play.Player();
			(shown54, neutral54, shown55) = (Play.Hidden<switch54>("zone"), Play.Hidden<switch54>("NeutralZone"), Play.Hidden<switch55>("zone"));
			(neutral61, particle61) = (Play.Hidden<switch61>("NeutralZone2"), Play.Hidden<switch61>("destructiveParticle1"));
			// destructiveParticle1 gets a dangerSphere and the danger tag so that Reveal can be
			// seen turning it neutral: the tag changes, the dangerSphere is removed and the sprite
			// turns black.
			particle61.gameObject.AddComponent<dangerSphere>();
			particle61.gameObject.tag = "danger";
			moved = Play.Make<switch51>("moved");
		});
		foreach (var handler in new Component[] { shown54, neutral54, shown55, neutral61, particle61 })
			handler.BroadcastMessage("Reveal");
		moved.BroadcastMessage("Move");
		// The frame lets the destroys take effect: NeutralZone under switch54, NeutralZone2 under
		// switch61 and the switch51 object on Move are removed, while zone is shown by both
		// switch54 and switch55.
		Host.Frame();
		Assert.True(Play.Shown(shown54.gameObject) && Play.Shown(shown55.gameObject));
		Assert.False(neutral54 || neutral61 || moved);
		Assert.Equal("neutral", particle61.tag);
		Assert.Null(particle61.GetComponent<dangerSphere>());
		Assert.Equal(Color.black, particle61.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void LetteredHandlersShowAndRemoveTheirObjects()
	{
		switch66 a66 = null, b66 = null, destructive66 = null, c66 = null;
		switch72 stages = null;
		switch74 remover = null;
		Play.Start(() =>
		{
			(a66, b66, destructive66, c66) = (Play.Hidden<switch66>("a"), Play.Hidden<switch66>("b"), Play.Hidden<switch66>("destructiveZone"), Play.Hidden<switch66>("c"));
			stages = Play.Make<switch72>("stages");
			(stages.NZ1, stages.NZ2, stages.T2, stages.DZ1) = (Play.Hidden("NZ1"), Play.Hidden("NZ2"), Play.Hidden("T2"), Play.Hidden("DZ1"));
			(stages.NP1, stages.T3, stages.DZ2, stages.SZ) = (Play.Hidden("NP1"), Play.Hidden("T3"), Play.Hidden("DZ2"), Play.Hidden("SZ"));
			remover = Play.Make<switch74>("remover");
			(remover.DZ1, remover.DZ2, remover.DZ3, remover.DZ4) = (Play.Hidden("1"), Play.Hidden("2"), Play.Hidden("3"), Play.Hidden("4"));
		});
		// switch66 acts by name: a is shown on A, b survives B, destructiveZone is removed on B
		// and c is removed on C.
		a66.BroadcastMessage("A");
		b66.BroadcastMessage("B");
		destructive66.BroadcastMessage("B");
		c66.BroadcastMessage("C");
		// The remover's fields are copied before the letters arrive; after A, B and C the first
		// three are gone, and D removes the fourth.
		var (dz1, dz2, dz3, dz4) = (remover.DZ1, remover.DZ2, remover.DZ3, remover.DZ4);
		foreach (var letter in new[] { "A", "B", "C" })
		{
			stages.BroadcastMessage(letter);
			remover.BroadcastMessage(letter);
		}
		Host.Frame();
		Assert.True(Play.Shown(a66.gameObject));
		Assert.True(b66);
		Assert.False(destructive66 || c66);
		// After A, B and C in turn, stages has shown NZ1, T2, NP1, T3 and SZ and removed NZ2, DZ1
		// and DZ2.
		Assert.True(Play.Shown(stages.NZ1) && Play.Shown(stages.T2) && Play.Shown(stages.NP1) && Play.Shown(stages.T3) && Play.Shown(stages.SZ));
		Assert.False(stages.NZ2 || stages.DZ1 || stages.DZ2 || dz1 || dz2 || dz3);
		Assert.True(dz4);
		remover.BroadcastMessage("D");
		Host.Frame();
		Assert.False(dz4);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CoroutineHandlersWaitAndADestructiveZoneWaitsTwoSecondsWithoutAShield(bool shield)
	{
		playerControl player = null;
		switch57 destructive57 = null, end57 = null;
		switch71 noGrav71 = null, other71 = null, destructive71 = null, end71 = null;
		Play.Start(() =>
		{
			player = Play.Player();
			player.shieldOn = shield;
			(destructive57, end57) = (Play.Hidden<switch57>("destructiveZone"), Play.Hidden<switch57>("endZoneCube"));
			(noGrav71, other71) = (Play.Hidden<switch71>("NoGravZone"), Play.Hidden<switch71>("zone"));
			(destructive71, end71) = (Play.Hidden<switch71>("destructiveZone"), Play.Hidden<switch71>("endZoneCube"));
			// Layer 2 is set so that the change to 8 after the switch71 delay can be seen.
			other71.gameObject.layer = 2;
		});
		destructive57.BroadcastMessage("Reveal");
		end57.BroadcastMessage("Reveal");
		noGrav71.BroadcastMessage("A");
		other71.BroadcastMessage("A");
		destructive71.BroadcastMessage("B");
		end71.BroadcastMessage("B");
		Host.Frame();
		// With a shield, the destructiveZone is removed on the first frame and the shield is used
		// up; without one it waits two seconds, surviving at 1.8 and gone by 2.2.
		Assert.Equal(!shield, (bool)destructive57);
		// switch71 removes NoGravZone and destructiveZone and shows endZoneCube at once, while
		// switch57 shows its endZoneCube only by 0.2 seconds.
		Assert.False(noGrav71 || destructive71);
		Assert.True(Play.Shown(end71.gameObject));
		Assert.Equal(2, other71.gameObject.layer);
		Assert.False(Play.Shown(end57.gameObject));
		Play.Seconds(0.2f);
		Assert.Equal(8, other71.gameObject.layer);
		Assert.True(Play.Shown(end57.gameObject));
		Play.Seconds(1.6f);
		Assert.Equal(!shield, (bool)destructive57);
		Play.Seconds(0.4f);
		Assert.False(destructive57);
		Assert.False(player.shieldOn);
	}

	[Fact]
	public void Switch62aConvertsTheGoalAndBackAndSwitch63KeepsDangerOnLayer8()
	{
		var (original, destructive) = (new Sprite(), new Sprite());
		switch62a converter = null;
		GameObject goal = null, switchb = null;
		switch63 danger = null, other = null;
		Play.Start(() =>
		{
			goal = Play.Sphere("goal", "goal", 10f);
			goal.AddComponent<SpriteRenderer>().sprite = original;
			switchb = Play.Hidden("switchb");
			converter = Play.Make<switch62a>("converter");
			converter.destructive = destructive;
			(danger, other) = (Play.Make<switch63>("danger"), Play.Make<switch63>("other"));
			danger.gameObject.tag = "danger";
			danger.gameObject.layer = 2;
		});
		Host.Frame();
		// Convert turns the goal into danger with the destructive sprite and shows switchb;
		// ConvertBack restores the goal tag and the sprite it started with.
		converter.BroadcastMessage("Convert");
		Assert.Equal("danger", goal.tag);
		Assert.Same(destructive, goal.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Play.Shown(switchb));
		converter.BroadcastMessage("ConvertBack");
		Assert.Equal("goal", goal.tag);
		Assert.Same(original, goal.GetComponent<SpriteRenderer>().sprite);

		// Hide keeps the danger-tagged object and moves it from layer 2 to layer 8, but destroys
		// the untagged one.
		danger.BroadcastMessage("Hide");
		other.BroadcastMessage("Hide");
		Host.Frame();
		Assert.Equal(8, danger.gameObject.layer);
		Assert.False(other);
	}

	[Fact]
	public void Switch64SwitchesAZoneBetweenMassNoClickAndDanger()
	{
		var sprites = (mass: new Sprite(), noClick: new Sprite(), danger: new Sprite());
		// Each mode object starts hidden, with all three sprites set and a noClickZone and
		// dangerZone for the modes to toggle.
		switch64 Modes(string name)
		{
			var modes = Play.Hidden<switch64>(name);
			(modes.massSprite, modes.noClickSprite, modes.dangerSprite) = sprites;
			modes.gameObject.AddComponent<noClickZone>();
			modes.gameObject.AddComponent<dangerZone>();
			return modes;
		}
		switch64 zone = null, neutral = null;
		Play.Start(() =>
		{
			Play.Manager();
			Play.Player();
			(zone, neutral) = (Modes("zone"), Modes("neutralZone2"));
		});
		Host.Frame();
		// Each row is a message plus the expected trigger flag, noClickZone and dangerZone states
		// and sprite; each mode turns the other two off.
		var expected = new[] { ("A", true, false, false, sprites.mass), ("B", false, true, false, sprites.noClick), ("C", false, false, true, sprites.danger) };
		foreach (var (mode, trigger, noClick, danger, sprite) in expected)
		{
			zone.BroadcastMessage(mode);
			Assert.Equal((trigger, noClick, danger), (zone.GetComponent<Collider>().isTrigger, zone.GetComponent<noClickZone>().enabled, zone.GetComponent<dangerZone>().enabled));
			Assert.Same(sprite, zone.GetComponent<SpriteRenderer>().sprite);
		}
		// C removes an object named neutralZone2 instead of switching it, while zone survives.
		neutral.BroadcastMessage("C");
		Host.Frame();
		Assert.False(neutral);
		Assert.True(zone);
	}

	[Fact]
	public void Switch53RevealsOneZonePerMessageAndSwitch52FadesItsZoneAway()
	{
		switch53 revealer = null;
		switch52 fader = null;
		playerControl player = null;
		Play.Start(() =>
		{
			player = Play.Player();
			revealer = Play.Make<switch53>("revealer");
			(revealer.zone1, revealer.zone2, revealer.zone3) = (new GameObject("1"), new GameObject("2"), new GameObject("3"));
			foreach (var zone in new[] { revealer.zone1, revealer.zone2, revealer.zone3 })
				zone.SetActive(false);
			fader = Play.Make<switch52>("fader");
			fader.gameObject.AddComponent<MeshRenderer>();
			fader.gameObject.AddComponent<noClickZone>();
			fader.fadeRate = 5f;
		});
		// Each Reveal activates the next zone in order, so two messages leave the third zone
		// inactive.
		revealer.BroadcastMessage("Reveal");
		revealer.BroadcastMessage("Reveal");
		Assert.Equal((true, true, false), (revealer.zone1.activeSelf, revealer.zone2.activeSelf, revealer.zone3.activeSelf));

		Host.Frame();
		// The player's flags are cleared first so that Fade turning them back on within 0.5
		// seconds can be seen.
		player.clickOn = player.pushOn = player.pullOn = false;
		fader.BroadcastMessage("Fade");
		Assert.False(fader.GetComponent<noClickZone>().enabled);
		Play.Seconds(0.5f);
		Assert.Equal((true, true, true), (player.clickOn, player.pushOn, player.pullOn));
		// With fadeRate 5, the material alpha is between 0.001 and 0.5 half a second in, and the
		// fader is destroyed once it has faded.
		Assert.InRange(fader.GetComponent<Renderer>().material.color.a, 0.001f, 0.5f);
		Play.Until(() => !fader);
	}
}
