using UnityEngine;
using Xunit;

public class HazardTests
{
	[Theory]
	[InlineData(false, false)]
	[InlineData(false, true)]
	[InlineData(true, false)]
	[InlineData(true, true)]
	public void GoalHittingDangerFailsTheLevelUnlessTheShieldIsSpent(bool zone, bool shield)
	{
		var (failure, shieldLose) = (Play.Fx("failure"), Play.Fx("shieldLose"));
		playerControl player = null;
		GameObject danger = null, goal = null;
		Play.Start(() =>
		{
			Play.Manager();
			player = Play.Player();
			player.shieldOn = shield;
			if (zone)
			{
				var dangerZone = Play.Zone<dangerZone>("danger");
				(dangerZone.failure, dangerZone.shieldLose) = (failure, shieldLose);
				danger = dangerZone.gameObject;
			}
			else
			{
				var dangerSphere = Play.Zone<dangerSphere>("danger");
				(dangerSphere.failure, dangerSphere.shieldLose) = (failure, shieldLose);
				danger = dangerSphere.gameObject;
			}
			goal = Play.Sphere("goal", "goal", 5f);
		});
		// The opening fade ends before the goal moves in.
		Play.Seconds(1f);
		goal.transform.position = new Vector3();
		Host.Frame();
		Assert.False(player.shieldOn);
		// With a shield, the hit costs the shield and plays shieldLose once, giving (0, 1);
		// without one, failure plays once, giving (1, 0). Either way shieldOn ends false.
		Assert.Equal((shield ? 0 : 1, shield ? 1 : 0), (Play.Count("failure"), Play.Count("shieldLose")));
		Assert.Equal(shield, (bool)goal);
		// The danger object stays after the hit, except a danger sphere that spends a shield.
		// Without a shield it is expected to go some frames later, which Play.Until waits for.
		Assert.Equal(zone || !shield, (bool)danger);
		var hit = danger;
		if (!shield)
			Play.Until(() => !hit);
	}

	[Fact]
	public void DangerZoneAbsorbsDangerObjectsOnlyWhileAGoalIsLeft()
	{
		var absorb = Play.Fx("absorb");
		GameObject goal = null, first = null, second = null;
		Play.Start(() =>
		{
			Play.Manager();
			Play.Player();
			Play.Zone<dangerZone>("zone").absorb = absorb;
			goal = Play.Sphere("goal", "goal", 10f);
			first = Play.Sphere("first", "danger", 0f);
			second = Play.Sphere("second", "danger", 5f);
		});
		Host.Frame();
		Assert.False(first);
		// Destroy only queues the goal. The next frame removes it at its end, so the move below
		// happens with no goal left.
		Object.Destroy(goal);
		Host.Frame();
		second.transform.position = new Vector3();
		Host.Frame();
		// Only the first danger object was absorbed, so the second survives and absorb counts
		// once.
		Assert.True(second);
		Assert.Equal(1, Play.Count("absorb"));
	}

	[Fact]
	public void NeutralThingsBumpAGoalAndANeutralZoneAbsorbsNeutralObjects()
	{
		var (bump, absorb) = (Play.Fx("bump"), Play.Fx("absorb"));
		GameObject neutral = null;
		Play.Start(() =>
		{
			Play.Zone<neutralSphere>("sphere", 0f).bump = bump;
			Play.Zone<bearier>("barrier", 10f).bump = bump;
			var zone = Play.Zone<neutralZone>("zone", 20f);
			(zone.bump, zone.absorb) = (bump, absorb);
			foreach (float x in new[] { 0f, 10f, 20f })
				Play.Sphere("goal", "goal", x);
			neutral = Play.Sphere("neutral", "neutral", 20f);
		});
		Host.Frame();
		// Each of the three goals bumps one neutral thing. The neutral object at x 20 is absorbed
		// by the zone there, and every goal survives.
		Assert.Equal(3, Play.Count("bump"));
		Assert.Equal(1, Play.Count("absorb"));
		Assert.False(neutral);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("goal").Length);
	}

	[Fact]
	public void MassZoneSetsMassAndScaleAndAPickupIsUsedUp()
	{
		var grow = Play.Fx("grow");
		massZone grower = null, shrinker = null;
		GameObject big = null, small = null;
		Play.Start(() =>
		{
			grower = Play.Zone<massZone>("grower", 0f);
			(grower.targetMass, grower.grow) = (1.5f, grow);
			shrinker = Play.Zone<massZone>("shrinker", 10f);
			(shrinker.targetMass, shrinker.isZone) = (-0.05f, false);
			// As triggers, these pairs send OnTriggerEnter instead of OnCollisionEnter.
			grower.GetComponent<Collider>().isTrigger = shrinker.GetComponent<Collider>().isTrigger = true;
			big = Play.Sphere("big", "goal", 0f);
			small = Play.Sphere("small", "goal", 10f);
		});
		Host.Frame();
		Assert.Equal(2f, big.GetComponent<Rigidbody>().mass);
		Assert.Equal(1f, big.transform.localScale.y, 4);
		Assert.Equal(0.45f, small.GetComponent<Rigidbody>().mass, 4);
		Assert.Equal(-1f, small.transform.localScale.x, 4);
		Assert.Equal(1, Play.Count("grow"));
		Assert.True(grower);
		// The grower is expected to stay and to play grow once; the shrinker, with isZone false,
		// is used up.
		Assert.False(shrinker);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GoalSpherePicksUpTheShieldUnlessOneIsOnAndTheSpriteShowsIt(bool on)
	{
		var shieldGet = Play.Fx("shieldGet");
		playerControl player = null;
		shieldParticle pickup = null;
		SpriteRenderer sprite = null;
		Play.Start(() =>
		{
			player = Play.Player();
			player.shieldOn = on;
			sprite = Play.Make<shieldSprite>("shield").gameObject.AddComponent<SpriteRenderer>();
			pickup = Play.Zone<shieldParticle>("pickup");
			pickup.shieldGet = shieldGet;
			pickup.GetComponent<Collider>().isTrigger = true;
			Play.Sphere("goalSphere", "goal", 0f);
		});
		// Whether or not the shield was on, it is on after the frame; the pickup is spent only
		// when it gave the shield.
		Host.Frame();
		Assert.True(player.shieldOn);
		Assert.Equal(on, (bool)pickup);
		Assert.Equal(on ? 0 : 1, Play.Count("shieldGet"));
		Assert.True(sprite.enabled);
		player.shieldOn = false;
		// The sprite is expected to follow shieldOn within one frame.
		Host.Frame();
		Assert.False(sprite.enabled);
	}
}
