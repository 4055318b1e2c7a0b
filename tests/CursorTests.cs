using System;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class CursorTests
{
	/// <summary>
	/// Velocity changes only in Physics.Step, by force times the step over mass, so a body that no
	/// script pushed reads exactly zero.
	/// </summary>
	static Vector3 Velocity(GameObject body) => body.GetComponent<Rigidbody>().velocity;

	[Fact]
	public void CursorFollowsTheMouseWakesOnClickAndPushesOnlyLayer8BodiesInReach()
	{
		playerControl player = null;
		GameObject near = null, far = null, other = null;
		Play.Start(() =>
		{
			player = Play.Player();
			near = Play.Sphere("near", "goal", 3f);
			far = Play.Sphere("far", "goal", 9f);
			other = Play.Sphere("other", "goal", -1f);
			other.layer = 0;
		});
		Play.Mouse(1f, 0f);
		Host.Frame();
		Assert.Equal(1f, player.transform.position.x, 3);
		Assert.False(player.awoken);

		Input.held.Add(KeyCode.Mouse1);
		Host.Frame();
		Assert.True(player.awoken);
		Assert.True(Velocity(near).x > 0f);
		// The bodies at x 9 and on layer 0 are expected to stay still: one is out of reach, and
		// the other is not on layer 8.
		Assert.Equal(0f, Velocity(far).magnitude);
		Assert.Equal(0f, Velocity(other).magnitude);
	}

	[Theory]
	[InlineData(KeyCode.Mouse0, "")]
	[InlineData(KeyCode.Mouse0, "pullOn")]
	[InlineData(KeyCode.Mouse0, "clickOn")]
	[InlineData(KeyCode.Mouse1, "pushOn")]
	[InlineData(KeyCode.Mouse1, "clickOn")]
	public void LeftButtonPullsInsidePullRadiusUnlessAFlagIsOff(KeyCode button, string off)
	{
		playerControl player = null;
		GameObject body = null;
		Play.Start(() =>
		{
			player = Play.Player();
			body = Play.Sphere("body", "goal", 2f);
		});
		// An empty name runs the button with every flag on; otherwise that public field is set to
		// false by reflection before the frame.
		if (off != "")
			typeof(playerControl).GetField(off).SetValue(player, false);
		Input.held.Add(button);
		Host.Frame();
		// Only the left button with no flag off is expected to move the body, toward negative x;
		// every other row leaves it at rest.
		Assert.Equal(off == "" ? -1f : 0f, Math.Sign(Velocity(body).x));
	}

	static cursorAnim Look(AudioMixer mixer, float pushRate, float maxRate)
	{
		cursorAnim look = null;
		Play.Start(() =>
		{
			Play.Player();
			look = Play.Make<cursorAnim>("cursorSprite");
			look.gameObject.AddComponent<Rigidbody>();
			look.gameObject.AddComponent<SpriteRenderer>();
			(look.baseRate, look.pushRate, look.maxRate, look.colorRate) = (1f, pushRate, maxRate, 5f);
			look.off = new AudioMixerSnapshot { audioMixer = mixer };
			look.pull = new AudioMixerSnapshot { audioMixer = mixer };
			look.push = new AudioMixerSnapshot { audioMixer = mixer };
		});
		return look;
	}

	[Fact]
	public void CursorSpinsAndShadesOneWayPerButtonWithItsSnapshot()
	{
		var mixer = new AudioMixer();
		var look = Look(mixer, 10f, 100f);
		var rb = look.GetComponent<Rigidbody>();
		var sprite = look.GetComponent<SpriteRenderer>();
		Input.held.Add(KeyCode.Mouse0);
		Play.Seconds(0.5f);
		Assert.True(rb.angularVelocity.z > 0f);
		// A sprite renderer starts white, so a red channel under 0.5 means the left button
		// darkened it.
		Assert.True(sprite.color.r < 0.5f);
		Assert.Same(look.pull, mixer.currentSnapshot);

		Input.held.Clear();
		Input.held.Add(KeyCode.Mouse1);
		Host.Frame();
		Assert.Same(look.push, mixer.currentSnapshot);
		float dark = sprite.color.r;
		Play.Seconds(1f);
		Assert.True(rb.angularVelocity.z < 0f);
		Assert.True(sprite.color.r > dark);

		Input.held.Clear();
		Host.Frame();
		Assert.Same(look.off, mixer.currentSnapshot);
	}

	[Fact]
	public void SpinIsCappedAtMaxRateInItsOwnDirection()
	{
		var look = Look(new AudioMixer(), 1000f, 3f);
		Input.held.Add(KeyCode.Mouse0);
		Play.Seconds(0.1f);
		var angular = look.GetComponent<Rigidbody>().angularVelocity;
		// The spin is expected on z alone, and the upper bound is 3 plus that one step's 20, with
		// 0.01 of slack for rounding.
		Assert.Equal(0f, angular.x);
		// FixedUpdate cuts the spin to 3; the physics step after it adds one step of torque, 20.
		Assert.InRange(angular.z, 3f, 23.01f);
	}

	[Fact]
	public void NoClickZoneTurnsOffWhatItIsSetToWhileTheMouseIsOver()
	{
		var err = Play.Fx("err");
		playerControl player = null;
		Play.Start(() =>
		{
			player = Play.Player();
			var click = Play.Zone<noClickZone>("noClick", 3f);
			(click.noClick, click.err) = (true, err);
			var pushPull = Play.Zone<noClickZone>("noPushPull", -3f);
			(pushPull.noPush, pushPull.noPull) = (true, true);
		});
		// Host.Mouse sends OnMouseEnter and OnMouseExit only when the set of colliders under the
		// mouse changes, and it sends exits before enters. So moving from one zone straight to the
		// other first restores what the first zone turned off.
		Play.Mouse(3f, 0f);
		Host.Frame();
		Assert.Equal((false, true, true), (player.clickOn, player.pushOn, player.pullOn));
		Assert.Equal(1, Play.Count("err"));
		Play.Mouse(-3f, 0f);
		Host.Frame();
		Assert.Equal((true, false, false), (player.clickOn, player.pushOn, player.pullOn));
		Play.Mouse(0f, 0f);
		Host.Frame();
		Assert.Equal((true, true, true), (player.clickOn, player.pushOn, player.pullOn));
	}

	[Fact]
	public void BodyInANoGravZoneIsOnLayer2AndNotPushedUntilItLeaves()
	{
		GameObject body = null;
		Play.Start(() =>
		{
			Play.Player();
			var zone = Play.Zone<noGrav>("noGrav", 3f).GetComponent<SphereCollider>();
			(zone.isTrigger, zone.radius) = (true, 1f);
			body = Play.Sphere("body", "goal", 3f);
		});
		Play.Seconds(0.1f);
		// After 0.1 s inside the trigger of radius 1, the body is expected on layer 2, which
		// Host.Mouse also leaves out.
		Assert.Equal(2, body.layer);
		Play.Mouse(1f, 0f);
		Input.held.Add(KeyCode.Mouse1);
		Host.Frame();
		Assert.Equal(0f, Velocity(body).magnitude);
		body.transform.position = new Vector3(20f, 0f, 0f);
		// At x 20 the pair no longer overlaps, so Physics.Step sends OnTriggerExit; after that the
		// body is expected back on layer 8.
		Host.Frame();
		Assert.Equal(8, body.layer);
	}

	[Fact]
	public void ForceFieldsPushAndPullLayer8BodiesOnceThePlayerIsAwake()
	{
		GameObject pushed = null, pulled = null;
		Play.Start(() =>
		{
			Play.Player();
			Play.Make<pushPullForce>("push", -3f).pushZone = true;
			Play.Make<pushPullForce>("pull", 20f).pullZone = true;
			pushed = Play.Sphere("pushed", "goal", -1f);
			pulled = Play.Sphere("pulled", "goal", 22f);
		});
		Play.Seconds(0.2f);
		Assert.Equal(0f, Velocity(pushed).magnitude + Velocity(pulled).magnitude);
		Play.Mouse(-4f, 4f);
		Play.Press(KeyCode.Mouse0);
		Play.Seconds(0.2f);
		Assert.True(Velocity(pushed).x > 0f);
		// The body at x -1 moves away from the push field at x -3, and the one at x 22 moves
		// toward the pull field at x 20.
		Assert.True(Velocity(pulled).x < 0f);
	}

	[Theory]
	[InlineData(false, false, true)]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	public void ForceFieldSetAsNeitherOrBothLogsAnError(bool push, bool pull, bool logged)
	{
		// Debug.LogError writes to Console.Error, so swapping the writer catches the log; the
		// finally block puts the old writer back even if the frame throws.
		var error = Console.Error;
		var log = new StringWriter();
		Console.SetError(log);
		try
		{
			Play.Start(() =>
			{
				Play.Player();
				var field = Play.Make<pushPullForce>("field");
				(field.pushZone, field.pullZone) = (push, pull);
			});
			Host.Frame();
		}
		finally
		{
			Console.SetError(error);
		}
		Assert.Equal(logged, log.ToString().Contains("field has not been configured correctly"));
	}
}
