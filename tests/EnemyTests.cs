/*
 * Tests enemy behaviour: taking weapon hits and exploding, chasing, walking and turning, being
 * woken, spawning and deploying, plus hazards and platforms that move or toggle. The constructor
 * resets to scene_3 and places the player, who is the target for chasing and touches. Tests create
 * enemies at fixed positions, run simulated time, and assert positions, velocities, activity,
 * clones and the last audio clip. Walker builds the sight-line rig shared by the walker and roach
 * tests, and Dispose fails any test that logged errors.
 */
using System;
using UnityEngine;
using Xunit;
using static World;

/// <summary>Jobs 11 to 13: enemy health, movement and spawning, hazards and platforms.</summary>
public class EnemyTests : IDisposable
{
    readonly GameObject player;

    public EnemyTests()
    {
        Reset("scene_3");
        player = PlayerInRoom();
    }

    public void Dispose() => Assert.Empty(Host.errors);

    /// <summary>
    /// Each row gives the component type, the hits that destroy it and the killCount expected
    /// afterwards. For example, WormVariables takes 3 hits and leaves the count at 0, while
    /// PriestVariables takes 4 and counts 1 kill.
    /// </summary>
    [Theory]
    [InlineData(typeof(PriestVariables), 4, 1)]
    [InlineData(typeof(WormVariables), 3, 0)]
    [InlineData(typeof(SporeBehavior), 2, 1)]
    [InlineData(typeof(BloodCellBehavior), 3, 1)]
    [InlineData(typeof(BossCellBehavior), 4, 0)]
    public void WeaponHitsTintThenTakeALifeAndTheLastExplodesTheEnemy(Type type, int lives, int kills)
    {
        GameObject enemy = Make("Enemy", 400, 24);
        Animator animator = enemy.AddComponent<Animator>();
        ((dynamic)enemy.AddComponent(type)).explosion = Prefab("Boom");
        Host.Step();
        for (int i = 0; i < lives; i++)
        {
            Assert.True(enemy);
            Hit(enemy);
            // Each hit sets AnimState to 1, and 0.2 s passes between hits.
            Assert.Equal(1, animator.GetInteger("AnimState"));
            Host.Run(0.2f);
        }
        // After the last hit the enemy is gone, a Boom clone exists and the last clip played is
        // "death".
        Assert.False(enemy);
        Assert.True(GameObject.Find("Boom(Clone)"));
        Assert.Equal("death", Variables.audio.clip.name);
        Assert.Equal(kills, PlayerPrefs.GetInt("killCount"));
    }

    [Fact]
    public void ABloodCellChasesThePlayerOnlyWithin160()
    {
        GameObject near = Make("Near", 100, 24);
        GameObject far = Make("Far", -200, 24);
        near.AddComponent<Animator>();
        far.AddComponent<Animator>();
        near.AddComponent<BloodCellBehavior>();
        far.AddComponent<BloodCellBehavior>();
        Host.Run(1);
        // The near cell moves from x 100 to 84 in one second, 16 units toward the player, while
        // the far cell at -200 stays outside its 160 range and does not move.
        Assert.Equal(84, near.transform.position.x, 1);
        Assert.Equal(-200, far.transform.position.x);
    }

    static GameObject Walker(Type type, float speed = 20)
    {
        // The sight line runs from the walker's origin to 12 units ahead at the same height; both
        // ends are children, so they mirror when the walker flips. The roach test passes speed 0.
        GameObject walker = Make("Walker", 0, 24);
        walker.AddComponent<Rigidbody2D>();
        dynamic behaviour = walker.AddComponent(type);
        behaviour.sightStart = Make("SightStart", 0, 24, walker).transform;
        behaviour.sightEnd = Make("SightEnd", 12, 24, walker).transform;
        behaviour.speed = speed;
        return walker;
    }

    [Theory]
    [InlineData(typeof(WormBehavior))]
    [InlineData(typeof(PriestBehavior))]
    public void WalkersWalkAtTwentyAndTurnWhenTheirSightMeetsASolid(Type type)
    {
        GameObject walker = Walker(type);
        Rigidbody2D body = walker.GetComponent<Rigidbody2D>();
        Host.Step(2);
        Assert.Equal(20, body.velocity.x);
        // A wall at x 16 covers the sight end at x 12, so the walker flips to scale -1 and
        // reverses to -20. Once flipped, its sight points away from the wall, so it keeps -20.
        Solid("Wall", 16, 24, 8, 40);
        Host.Step(2);
        Assert.Equal(-1, walker.transform.localScale.x);
        Assert.Equal(-20, body.velocity.x);
        Host.Step(2);
        Assert.Equal(-20, body.velocity.x);
    }

    [Fact]
    public void TheEnemyColliderWakesARoachOnceWithItsSound()
    {
        // With speed 0 the roach stays still until the player touches its trigger; then it moves
        // at 90 and plays "roach".
        GameObject roach = Walker(typeof(RoachBehavior), 0);
        GameObject trigger = Make("RoachTrigger");
        trigger.AddComponent<EnemyCollider>().enemy = roach;
        Host.Step(2);
        Assert.Equal(0, roach.GetComponent<Rigidbody2D>().velocity.x);
        Touch(trigger, player);
        Host.Step();
        Assert.Equal(90, roach.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal("roach", Variables.audio.clip.name);
    }

    [Fact]
    public void SpawnersDeployTheirEnemiesOnTime()
    {
        GameObject enemy = Prefab("Spawned");
        GameObject spawner = Make("Spawner", 70, 30);
        spawner.AddComponent<DeployRandomEnemy>().enemyArray = new[] { enemy };
        GameObject first = Hidden("Priest1");
        GameObject second = Hidden("Priest2");
        Make("Deployer").AddComponent<PriestDeployer>().priestArray = new System.Collections.Generic.List<GameObject> { first, second };
        // The spawner is still alive at 1.9 s, is gone by 2.1 s, and leaves a Spawned clone at its
        // own position (70, 30).
        Host.Run(1.9f);
        Assert.True(spawner);
        Assert.False(first.activeSelf || second.activeSelf);
        Host.Run(0.2f);
        Assert.False(spawner);
        Assert.Equal(new Vector3(70, 30, 0), GameObject.Find("Spawned(Clone)").transform.position);
        Host.Run(3);
        // XOR: exactly one priest is active at 5.1 s, and both are active by 10.1 s.
        Assert.True(first.activeSelf ^ second.activeSelf);
        Host.Run(5);
        Assert.True(first.activeSelf && second.activeSelf);
    }

    [Fact]
    public void AFakePriestSlidesThenSwapsForTheEnemy()
    {
        GameObject fake = Make("FakePriest", 0, 0);
        // The fake slides toward End at y 100 and is between y 10 and 20 at 1.5 s. By 2.1 s it is
        // hidden, a Priest clone stands at End's position, and "zombie" has played.
        fake.Add<FakePriestBehavior>(f => { f.self = fake; f.enemy = Prefab("Priest"); f.end = Make("End", 0, 100).transform; });
        Host.Run(1.5f);
        Assert.InRange(fake.transform.position.y, 10, 20);
        Host.Run(0.6f);
        Assert.False(fake.activeSelf);
        Assert.Equal(new Vector3(0, 100, 0), GameObject.Find("Priest(Clone)").transform.position);
        Assert.Equal("zombie", Variables.audio.clip.name);
    }

    [Fact]
    public void AFakeSpiderMovesOnlyOnceThePlayerEnters()
    {
        GameObject spider = Make("FakeSpider", 0, 100);
        // The spider stays at y 100 until the player touches it, then descends at about 30 per
        // second: y 70 after 1 s and y 40 after 2 s more.
        spider.AddComponent<FakeSpider>().currentDest = Make("Dest", 0, 40).transform;
        Host.Run(1);
        Assert.Equal(100, spider.transform.position.y);
        Touch(spider, player);
        Host.Run(1);
        Assert.Equal(70, spider.transform.position.y, 1);
        Host.Run(2);
        Assert.Equal(40, spider.transform.position.y);
    }

    [Fact]
    public void ABlockSpikePatrolsAndFlipsAtItsTurningPoints()
    {
        GameObject spike = Make("Spike", 0, 0);
        // This spike patrols between a "turn" point at x 100 and a "patrol" point at the origin at
        // 50 units per second: x 50 after 1 s, flipped to -1 by 2.1 s, then heading back below
        // 100.
        spike.AddComponent<BlockSpikeBehavior>().patrolArray = new[] { Make("turn", 100, 0), Make("patrol", 0, 0) };
        GameObject turner = Make("Turner", 0, 0);
        GameObject back = Make("turn");
        back.transform.position = new Vector3(0, 0, 5);
        // The turner's last point sits at z 5, unlike the spike it follows.
        turner.AddComponent<BlockSpikeBehavior>().patrolArray = new[] { Make("turn", 100, 0), back };
        Host.Run(1);
        Assert.Equal(50, spike.transform.position.x, 1);
        Host.Run(1.1f);
        Assert.Equal(-1, spike.transform.localScale.x);
        Host.Run(1);
        Assert.True(spike.transform.position.x < 100);
        // The last point, at another depth, is reached and turns the spike back.
        Host.Run(1.1f);
        // The turner ends facing +1, just right of the origin.
        Assert.Equal(1, turner.transform.localScale.x);
        Assert.InRange(turner.transform.position.x, 1, 20);
    }

    [Fact]
    public void ALaserBeamComesOnAndGoesOff()
    {
        GameObject beam = Hidden("Beam");
        Make("Laser").AddComponent<LaserBehavior>().beam = beam;
        // Waits up to 9 s for the beam to come on and records that time as the first wait.
        Assert.True(RunUntil(() => beam.activeSelf, 9));
        float firstWait = Time.time;
        Assert.True(RunUntil(() => !beam.activeSelf, 4));
        float off = Time.time;
        Assert.True(RunUntil(() => beam.activeSelf, 12));
        // The next off-to-on wait must match the first wait to one decimal place.
        Assert.Equal(firstWait, Time.time - off, 1);
    }

    [Fact]
    public void AnArrowFliesLeftAndLeavesDustOnContact()
    {
        GameObject arrow = Make("Arrow", 100, 30);
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<ArrowRight>().dustPrefab = Prefab("Dust");
        Host.Step();
        // The arrow flies at -100 after one step; touching the player destroys it and leaves Dust
        // at (96, 30), 4 units left of its start at x 100.
        Assert.Equal(-100, arrow.GetComponent<Rigidbody2D>().velocity.x);
        Touch(arrow, player);
        Host.Step();
        Assert.False(arrow);
        Assert.Equal(new Vector3(96, 30, 0), GameObject.Find("Dust(Clone)").transform.position);
    }

    [Fact]
    public void ACloudPlatformIsSolidOnlyFromAbove()
    {
        GameObject cloud = Make("Cloud", 0, 0);
        GameObject solid = Make("Solid", 0, 0, cloud, false);
        cloud.AddComponent<CloudPlatform>();
        // Each step the cloud decides whether its solid child is active from where the player
        // stands; in the first step it is active.
        Host.Step();
        Assert.True(solid.activeSelf);
        // With the player below at y -10 the solid turns off, and it is still off one step after
        // the player is moved above to y 10.
        player.transform.position = new Vector3(0, -10, 0);
        Host.Step();
        Assert.False(solid.activeSelf);
        player.transform.position = new Vector3(0, 10, 0);
        Host.Step();
        Assert.False(solid.activeSelf);
    }

    [Fact]
    public void AFirewallFliesToItsEndAndGoesAfterThreeSeconds()
    {
        GameObject fire = Make("Firewall", 0, 0);
        fire.AddComponent<FirewallProjectileBehavior>().endPoint = Make("End", 60, 0).transform;
        // The firewall covers its 60 units in about half a second: x 25 to 35 at 0.25 s, exactly
        // 60 by 0.75 s, and destroyed by 3.05 s.
        Host.Run(0.25f);
        Assert.InRange(fire.transform.position.x, 25, 35);
        Host.Run(0.5f);
        Assert.Equal(60, fire.transform.position.x);
        Host.Run(2.3f);
        Assert.False(fire);
    }
}
