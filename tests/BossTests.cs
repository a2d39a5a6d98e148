/*
 * Builds each boss arena by hand and plays the fight through the World helpers and Host, checking
 * positions, active flags, clip names, clone counts and Variables flags along the way. xUnit makes
 * a new instance for every test, so the constructor's Reset and the Boom prefab are fresh each
 * time. Every test calls Arena first, then wires the boss's fields to new points, prefabs and
 * doors before it first advances the host with Step, Run or RunUntil. Dispose then fails the test
 * if anything reached Debug.LogException, whose stub collects exceptions into Host.errors. Several
 * tests read walk.holdOn to check whether the player is held.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>Jobs 14 to 20: the seven boss fights, each from its start to its defeat.</summary>
public class BossTests : IDisposable
{
    /// <summary>
    /// Both player and walk are set by Arena, which every test calls before anything else; walk is
    /// the Walk component taken from that player.
    /// </summary>
    GameObject player;
    Walk walk;
    /// <summary>
    /// Made once per test instance and handed to every boss (and to the mutant's spike and cell) as
    /// the explosion prefab.
    /// </summary>
    readonly GameObject boom;

    /// <summary>
    /// Runs before each test, because xUnit builds a new instance for every test; Arena later
    /// resets again to the test's own scene.
    /// </summary>
    public BossTests()
    {
        Reset("scene_boss");
        boom = Prefab("Boom");
    }

    /// <summary>
    /// xUnit calls Dispose after each test, so an exception logged through Debug.LogException fails
    /// the test even when all of its asserts passed.
    /// </summary>
    public void Dispose() => Assert.Empty(Host.errors);

    /// <summary>
    /// Resets to the given scene, places the player through PlayerInRoom with 50 as its second
    /// argument, and caches the player's Walk.
    /// </summary>
    void Arena(string scene)
    {
        Reset(scene);
        player = PlayerInRoom(scene, 50);
        walk = player.GetComponent<Walk>();
    }

    /// <summary>
    /// A named Point at (x, y), returned as its Transform so that it can fill the bosses' position
    /// fields directly.
    /// </summary>
    static Transform P(float x, float y) => Make("Point", x, y).transform;

    /// <summary>
    /// Each element is a separate Point at the origin; the int array's values are ignored and only
    /// set the count, so Points(3) yields three distinct transforms.
    /// </summary>
    static Transform[] Points(int count) => Array.ConvertAll(new int[count], i => P(0, 0));

    /// <summary>
    /// The camera is looked up later by this exact name through GameObject.Find, which in the stub
    /// returns only active scene objects; warp is the scene that the spider, frog and dragon tests
    /// expect Scene to become at the end.
    /// </summary>
    static void MainCamera(string warp)
    {
        GameObject camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        Clips(camera.AddComponent<GameSounds>()).warpScene = warp;
    }

    /// <summary>
    /// Gives the canvas a Panel child with a CanvasGroup and hands that panel to Fading; the knife
    /// test later expects GameObject.Find("Panel") to succeed, which the stub allows only for
    /// active scene objects.
    /// </summary>
    static void FadeCanvas()
    {
        GameObject canvas = Make("FadeCanvas");
        GameObject panel = Make("Panel", 0, 0, canvas);
        panel.AddComponent<CanvasGroup>();
        canvas.AddComponent<Fading>().panel = panel;
    }

    /// <summary>
    /// Each Hit is followed by a Host.Run of apart, so the default 0.2 spreads 16 hits over 3.2 of
    /// run time, and 0.1 spreads 10 hits over 1.0.
    /// </summary>
    static void Hits(GameObject target, int count, float apart = 0.2f)
    {
        for (int i = 0; i < count; i++)
        {
            Hit(target);
            Host.Run(apart);
        }
    }

    [Fact]
    public void TheSpiderFightsFromTheDialogsLastLineToItsDefeat()
    {
        Arena("scene_boss_spider");
        MainCamera("scene_38");
        GameObject gui = Make("DialogGUI");
        GameObject text = Make("TextBox", 0, 0, gui);
        gui.Add<introAnimationBehavior>(i => { i.txtBox = text; i.invButton = Make("Button", 0, 0, gui); i.dialogBox = Make("Box", 0, 0, gui); });
        text.AddComponent<AudioSource>();
        // The dialog has a single line, and the two Space taps below are expected to leave its
        // text box inactive.
        text.Add<CutsceneDialog>(d => { d.gui = gui; d.textarea = text.AddComponent<Text>(); d.arrow = Hidden("Arrow"); d.strings = new[] { "Who comes?" }; });
        // The spider starts at y 200 and its idle point is at y 120, so the later check for y 120
        // shows that it has moved.
        GameObject spider = Make("BossSpider", 0, 200);
        spider.AddComponent<Animator>();
        GameObject door = Make("Door"), locked = Hidden("LockedDoor");
        BossSpiderBehavior boss = Clips(spider.AddComponent<BossSpiderBehavior>());
        boss.player = player; boss.door1 = door; boss.door2 = Make("Door2"); boss.lockedDoor1 = locked; boss.lockedDoor2 = Hidden("Locked2");
        boss.idlePosition = P(0, 120); boss.minX = P(-100, 120); boss.maxX = P(100, 120); boss.attackPos = P(0, 40); boss.hiddenPos = P(150, 250);
        boss.audio = spider.AddComponent<AudioSource>(); boss.randEnemy = Prefab("Minion"); boss.enemyPosArray = Points(3);
        boss.explosion = boom; boss.explosionArray = Points(2);

        // After 4.2 of run time the player is expected to be held while the dialog waits for the
        // taps.
        Host.Run(4.2f);
        Assert.True(walk.holdOn);
        Tap(KeyCode.Space);
        Tap(KeyCode.Space);
        Assert.False(text.activeSelf);
        Host.Run(2.1f);
        // Once the dialog ends, the locked door is expected to replace the open one, and the
        // boss's audio to hold the close clip.
        Assert.True(locked.activeSelf && !door.activeSelf);
        Assert.Equal("close", boss.audio.clip.name);
        Assert.True(RunUntil(() => !walk.holdOn, 6));
        Assert.Equal(120, spider.transform.position.y);
        Assert.True(RunUntil(() => spider.transform.position.y <= 40, 10));
        Assert.True(RunUntil(() => spider.transform.position.y >= 250, 6));
        // At least four minion clones are expected, which is more than the three enemy points.
        Assert.True(RunUntil(() => Host.FindAll("Minion(Clone)").Count >= 4, 6));

        // Sixteen hits 0.2 apart must destroy the spider within 8 more; !spider uses the stub's
        // bool conversion, which is false for a destroyed object.
        Hits(spider, 16);
        Assert.True(RunUntil(() => !spider, 8));
        Assert.Equal(13, Host.FindAll("Boom(Clone)").Count);
        Assert.True(Variables.firstBossDefeated);
        Assert.True(door.activeSelf && !locked.activeSelf);
        // The death clip is read from the camera's GameSounds, which is found again by name rather
        // than through a kept reference.
        Assert.Equal("death", GameObject.Find("Main Camera").GetComponent<GameSounds>().audio.clip.name);
        // warpScene was set to scene_38 in MainCamera, and the scene is expected to have switched
        // after 1.1 more.
        Host.Run(1.1f);
        Assert.Equal("scene_38", Scene);
    }

    /// <summary>
    /// Builds the droid at the origin with an Animator, SpriteRenderer and BossVariables, ties a
    /// BossTrigger named Droid to it, and wires its points with currentX starting at minX.
    /// </summary>
    BossDroidBehavior Droid(GameObject trigger)
    {
        GameObject droid = Make("BossDroid", 0, 0);
        droid.AddComponent<Animator>();
        droid.AddComponent<SpriteRenderer>();
        droid.AddComponent<BossVariables>();
        trigger.Add<BossTrigger>(t => { t.bossname = "Droid"; t.boss = droid; });
        return droid.Add<BossDroidBehavior>(d =>
        {
            d.player = player; d.initPos = P(0, 100); d.minX = P(-100, 100); d.maxX = P(100, 100); d.currentX = d.minX; d.attackPos = P(0, 30);
            d.explosion = boom; d.explosionArray = Points(2);
        });
    }

    [Fact]
    public void TheDroidRisesPatrolsDivesAndFallsToEightHits()
    {
        Arena("scene_30");
        GameObject trigger = Make("BossTrigger");
        BossDroidBehavior droid = Droid(trigger);
        Animator animator = droid.GetComponent<Animator>();
        Host.Step();
        Touch(trigger, player);
        Assert.True(walk.holdOn);
        // Touching the trigger alone is expected to hold the player and set hideInterface on the
        // droid's BossVariables.
        Assert.True(droid.GetComponent<BossVariables>().hideInterface);
        Host.Run(3.1f);
        Assert.Equal("bossBattle01", Variables.backgroundMusic.clip.name);
        Assert.True(RunUntil(() => !walk.holdOn, 5));
        // The droid is made at y 0 but is expected at its init point, y 100, once the player is
        // released, and then at or below the attack point, y 30.
        Assert.Equal(100, droid.transform.position.y);
        Assert.True(RunUntil(() => droid.transform.position.y <= 30, 8));

        // Eight hits set dead; a ninth hit then expects AnimState back at 0 and the player held
        // while the droid dies.
        Hits(droid.gameObject, 8);
        Assert.True(droid.dead);
        Hit(droid.gameObject);
        Assert.Equal(0, animator.GetInteger("AnimState"));
        Assert.True(walk.holdOn);
        Assert.True(RunUntil(() => !droid, 8));
        // Thirteen Boom clones are expected here, as in the spider fight; both bosses have a
        // two-point explosionArray.
        Assert.Equal(13, Host.FindAll("Boom(Clone)").Count);
        Assert.True(Variables.firstBossDefeated);
        Assert.False(walk.holdOn);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheDroidRoomIsLaidOutByTheFirstBossDefeat(bool defeated)
    {
        Arena("scene_30");
        // Set before the first Step: true expects the fake wall, droid and trigger inactive and
        // TrueRoutes active, and false expects the reverse.
        Variables.firstBossDefeated = defeated;
        GameObject trigger = Make("BossTrigger");
        GameObject droid = Droid(trigger).gameObject;
        GameObject wall = Make("FakeWall"), routes = Hidden("TrueRoutes");
        Make("Rules").Add<droidSceneRules>(r => { r.fakeWall_1 = wall; r.trueRoutes = routes; r.boss = droid; r.bossTrigger = trigger; });
        Host.Step();
        Assert.Equal(!defeated, wall.activeSelf);
        Assert.Equal(!defeated, droid.activeSelf);
        Assert.Equal(!defeated, trigger.activeSelf);
        Assert.Equal(defeated, routes.activeSelf);
    }

    [Fact]
    public void TheBeeRisesHidesSlidesSummonsAndFallsToSixteenHits()
    {
        Arena("scene_19");
        GameObject bee = Make("BossBee", 0, 0);
        bee.AddComponent<Animator>();
        bee.AddComponent<BossVariables>();
        BossBeeBehavior boss = bee.Add<BossBeeBehavior>(b =>
        {
            b.player = player; b.initPos = P(0, 100); b.hidePos = P(0, 20); b.attackPosArray = new[] { P(60, 0) };
            b.randEnemy = Prefab("Minion"); b.enemyPosArray = Points(2); b.explosion = boom; b.explosionArray = Points(2);
        });
        GameObject door = Hidden("Door");
        // DoorClose gets the door made by Hidden, and touching the trigger is expected to make
        // that door active.
        Make("Doors").AddComponent<DoorClose>().doorArray = new[] { door };
        GameObject trigger = Make("BossTrigger");
        trigger.Add<BossTrigger>(t => { t.bossname = "Bee"; t.boss = bee; });
        Make("Rules").Add<beeSceneRule>(r => { r.boss = bee; r.bossTrigger = trigger; });
        Host.Step();
        Touch(trigger, player);
        Assert.True(door.activeSelf);
        Assert.True(RunUntil(() => !walk.holdOn, 6));
        Assert.Equal(100, bee.transform.position.y);
        // y 20 is hidePos and x 60 is the single attack point; these exact float comparisons pass
        // only if the bee lands on those values exactly.
        Assert.True(RunUntil(() => bee.transform.position.y == 20, 4));
        Assert.True(RunUntil(() => bee.transform.position.x == 60, 4));
        // There are two enemy points, and at least two minion clones are expected within 2.
        Assert.True(RunUntil(() => Host.FindAll("Minion(Clone)").Count >= 2, 2));

        Hits(bee, 16);
        Assert.True(RunUntil(() => !bee, 8));
        // Defeat is expected to set both secondBossDefeated and door02 and to leave the trigger
        // inactive.
        Assert.True(Variables.secondBossDefeated && Variables.door02);
        Assert.False(trigger.activeSelf);
    }

    /// <summary>
    /// The head is a separate object supplied by the caller, and its FrogHeadBehavior points back
    /// at the frog; the frog starts at y 50, the same row as its three enemy points at x -50, 0 and
    /// 50.
    /// </summary>
    BossFrogBehavior Frog(GameObject head)
    {
        GameObject frog = Make("BossFrog", 0, 50);
        frog.AddComponent<Animator>();
        head.AddComponent<Animator>();
        head.AddComponent<FrogHeadBehavior>().boss = frog;
        BossFrogBehavior boss = Clips(frog.AddComponent<BossFrogBehavior>());
        boss.player = player; boss.bossHead = head; boss.audio = frog.AddComponent<AudioSource>();
        boss.door1 = Make("Door"); boss.door2 = Make("Door2"); boss.lockedDoor1 = Hidden("LockedDoor"); boss.lockedDoor2 = Hidden("Locked2");
        boss.enemyPosArray = new[] { P(-50, 50), P(0, 50), P(50, 50) };
        boss.enemyCell = Prefab("Cell"); boss.enemyFrog = Prefab("Frog"); boss.enemyRock = Prefab("Rock");
        boss.cellPosArray = Points(2); boss.frogPosArray = Points(3); boss.rockPosArray = Points(2);
        boss.explosion = boom; boss.explosionArray = Points(2);
        return boss;
    }

    [Fact]
    public void TheFrogLocksTheDoorsRevealsRoarsAndFallsToTwentyTwoHitsOnItsHead()
    {
        Arena("scene_boss_frog");
        MainCamera("scene_65");
        GameObject head = Hidden("FrogHead");
        BossFrogBehavior frog = Frog(head);
        // No trigger is touched in this fight: 4.1 of run time alone is expected to hold the
        // player, swap the doors and play the close clip.
        Host.Run(4.1f);
        Assert.True(walk.holdOn);
        Assert.True(frog.lockedDoor1.activeSelf && !frog.door1.activeSelf);
        Assert.Equal("close", frog.audio.clip.name);
        Assert.True(RunUntil(() => head.activeSelf, 8));
        Host.Step();
        // Ten hits 0.1 apart for the first showing of the head and twelve after it returns, 22 in
        // all, with a Step once the head is active before each volley.
        Hits(head, 10, 0.1f);
        Assert.True(RunUntil(() => !walk.holdOn, 5));
        Assert.True(RunUntil(() => head.activeSelf, 14));
        Host.Step();
        Hits(head, 12, 0.1f);
        // The head is expected to be inactive right after the last of the 22 hits, before the frog
        // itself is destroyed.
        Assert.False(head.activeSelf);
        Assert.True(RunUntil(() => !frog, 8));
        Assert.True(Variables.secondBossDefeated);
        Assert.True(frog.door1.activeSelf && !frog.lockedDoor1.activeSelf);
        Host.Run(1.1f);
        Assert.Equal("scene_65", Scene);
    }

    [Fact]
    public void TheFrogsWavesComeAsRocksThenFrogsThenCellsWhileItMoves()
    {
        Arena("scene_boss_frog");
        BossFrogBehavior frog = Frog(Hidden("FrogHead"));
        // The expected counts match the arrays: four rocks is twice the two rock points, three
        // frogs matches the three frog points, and two cells matches the two cell points; each
        // wave also expects none of the next kind yet.
        Assert.True(RunUntil(() => Host.FindAll("Rock(Clone)").Count == 4, 18));
        Assert.Empty(Host.FindAll("Frog(Clone)"));
        // An exact float check against the x values of enemyPosArray.
        Assert.Contains(frog.transform.position.x, new float[] { -50, 0, 50 });
        Assert.True(RunUntil(() => Host.FindAll("Frog(Clone)").Count == 3, 14));
        Assert.Empty(Host.FindAll("Cell(Clone)"));
        Assert.True(RunUntil(() => Host.FindAll("Cell(Clone)").Count == 2, 14));
    }

    [Fact]
    public void TheMutantHoldsThePlayerRunsItsAttacksAndTakesItsMinionsDownWithIt()
    {
        Arena("scene_boss_final");
        FadeCanvas();
        GameObject mutant = Make("Boss", 0, -60);
        mutant.AddComponent<Animator>();
        mutant.AddComponent<BossVariables>();
        GameObject spike = Make("BossSpike");
        spike.AddComponent<BossSpike>().explosion = boom;
        // The cell sits at (300, 300) and the spike at the origin; both are expected to be
        // destroyed one Step after the mutant dies.
        GameObject cell = Make("BossCell", 300, 300);
        cell.AddComponent<Animator>();
        cell.AddComponent<BossCellBehavior>().explosion = boom;
        BossMutantBehavior boss = mutant.Add<BossMutantBehavior>(b =>
        {
            // attack_1, attack_2 and attack_4 all have x -80, so the x checks below cannot tell
            // them apart; the asserted order is y 60, x -80, y 20, x 80, y -60, then x -80 again.
            b.player = player; b.initPos = P(0, 60); b.attack_1 = P(-80, 60); b.attack_2 = P(-80, 20); b.attack_3 = P(80, 20);
            b.hide_pos = P(80, -60); b.attack_4 = P(-80, 20); b.randEnemy = Prefab("Minion"); b.enemyPosArray = Points(2);
            b.explosion = boom; b.explosionArray = Points(2);
        });
        Make("Rules").Add<FinalBossRule>(r => { r.player = player; r.boss = mutant; });
        Host.Step();
        Assert.True(walk.holdOn);
        Assert.True(mutant.GetComponent<BossVariables>().hideInterface);
        Assert.True(RunUntil(() => !walk.holdOn, 6));
        Assert.Equal(60, mutant.transform.position.y);
        Assert.True(RunUntil(() => mutant.transform.position.x == -80, 5));
        Assert.True(RunUntil(() => mutant.transform.position.y == 20, 5));
        Assert.True(RunUntil(() => mutant.transform.position.x == 80, 5));
        Assert.True(RunUntil(() => mutant.transform.position.y == -60, 3));
        Assert.True(RunUntil(() => Host.FindAll("Minion(Clone)").Count >= 1, 1));
        Assert.True(RunUntil(() => mutant.transform.position.x == -80, 10));

        // Twenty-two hits 0.2 apart are expected to set dead; after one Step the spike and cell
        // are checked through the stub's bool conversion, which is false once an object is
        // destroyed.
        Hits(mutant, 22);
        Assert.True(boss.dead);
        Host.Step();
        Assert.False(spike);
        Assert.False(cell);
        Assert.True(RunUntil(() => !mutant, 8));
        Assert.True(Variables.thirdBossDefeated);
        // Once the mutant is gone, the scene is expected to become scene_fin within 2.
        Assert.True(RunUntil(() => Scene == "scene_fin", 2));
    }

    [Fact]
    public void TheDragonHeadRevealsAttacksWithRoachCellAndFirewallsAndFallsToTwentySixHits()
    {
        Arena("scene_boss_dragon");
        MainCamera("scene_end");
        GameObject rules = Make("SceneRules");
        GameObject head = Make("DragonHead", 200, 50);
        head.AddComponent<Animator>();
        GameObject firewall = Prefab("Firewall");
        // endPoint is a child of the firewall prefab itself, not a separate scene object.
        firewall.AddComponent<FirewallProjectileBehavior>().endPoint = Make("End", 0, 0, firewall).transform;
        head.Add<BossDragonHeadBehavior>(b =>
        {
            b.sceneRules = rules; b.idlePositionRight = P(120, 50); b.idlePositionLeft = P(-120, 50); b.hideRight = P(200, 50); b.hideLeft = P(-200, 50);
            b.enemyCell = Prefab("Cell"); b.enemyRoach = Prefab("Roach"); b.enemyFirewall = firewall;
            b.cellPosArray = Points(2); b.roachPosArray = Points(3); b.explosion = boom; b.explosionArray = Points(2);
        });
        GameObject body = Make("DragonBody");
        rules.Add<FinalBossBehavior>(f => { f.player = player; f.bossHead = head; f.bossBody = body; });
        GameObject blood = Make("BloodCell", 500, 500);
        blood.AddComponent<Animator>();
        blood.AddComponent<BloodCellBehavior>();
        Host.Run(3.9f);
        Assert.True(walk.holdOn);
        // The head is made at hideRight (200, 50) and is expected to reach the idlePositionRight x
        // of 120 within 2.
        Assert.Equal(200, head.transform.position.x);
        Assert.True(RunUntil(() => head.transform.position.x == 120, 2));
        Assert.True(RunUntil(() => !walk.holdOn, 8));
        // GameObject.Find converts to true once an active scene object named enemy exists;
        // Host.FindAll then expects exactly two.
        Assert.True(RunUntil(() => GameObject.Find("enemy"), 10));
        Assert.True(RunUntil(() => Host.FindAll("enemy").Count == 2, 15));
        Assert.True(RunUntil(() => Host.FindAll("Firewall(Clone)").Count == 5, 15));

        // Twenty-six hits are expected to set dead and hold the player; one Step later the
        // BloodCell made at (500, 500) is expected to be destroyed.
        Hits(head, 26);
        Assert.True(head.GetComponent<BossDragonHeadBehavior>().dead);
        Assert.True(walk.holdOn);
        Host.Step();
        Assert.False(blood);
        Assert.True(RunUntil(() => !head.activeSelf, 14));
        Assert.False(body.activeSelf);
        // Twenty-five Boom clones are expected by the time the head and body are both inactive.
        Assert.Equal(25, Host.FindAll("Boom(Clone)").Count);
        Assert.True(RunUntil(() => Scene == "scene_end", 1.2f));
    }

    [Fact]
    public void TheKnifeBossCyclesAndCountsOneHitInEachThreeSecondsUntilEightThenFades()
    {
        Arena("scene_boss_knife");
        FadeCanvas();
        GameObject input = Hidden("Input");
        GameObject knifeBoss = Make("KnifeBoss", 0, 100);
        SpriteRenderer look = knifeBoss.AddComponent<SpriteRenderer>();
        // Idle (0, 50), attack (-100, 20), resp (-100, 80) and counter (100, 20); the boss itself
        // starts at (0, 100).
        Transform idle = P(0, 50), attack = P(-100, 20), resp = P(-100, 80), counter = P(100, 20);
        knifeBoss.Add<BossBehavior>(b =>
        {
            b.input = input; b.idlePosition = idle; b.attack_1 = attack; b.resp_1 = resp; b.attack_2 = counter;
            b.Explosion = boom; b.explosionArray = Points(2); b.Player = player;
        });
        // These checks use the stub's Vector3 ==, which accepts a squared distance under 1e-10, so
        // a small float error still matches.
        Assert.True(RunUntil(() => knifeBoss.transform.position == new Vector3(0, 50, 0), 1));
        Assert.True(RunUntil(() => input.activeSelf, 3.2f));
        Assert.True(RunUntil(() => knifeBoss.transform.position == attack.position, 2));
        Assert.True(RunUntil(() => knifeBoss.transform.position == resp.position, 1));
        Assert.True(RunUntil(() => knifeBoss.transform.position == counter.position, 4.6f));
        Assert.True(RunUntil(() => knifeBoss.transform.position == idle.position, 1.2f));

        // Seven rounds: a Weapon-tagged knife touching the boss is expected to be destroyed by the
        // next Step, with the renderer's alpha at 0.5; then a Hit, and after 3.1 the alpha is
        // expected back at 1.
        for (int i = 0; i < 7; i++)
        {
            GameObject weapon = Make("Knife", 0, 0);
            weapon.tag = "Weapon";
            Touch(knifeBoss, weapon);
            Host.Step();
            Assert.False(weapon);
            Assert.Equal(0.5f, look.material.color.a);
            Hit(knifeBoss);
            Host.Run(3.1f);
            Assert.Equal(1f, look.material.color.a);
        }
        // After seven counted hits the boss must still exist; the eighth Hit below is expected to
        // destroy it within 7.
        Assert.True(knifeBoss);
        Hit(knifeBoss);
        Assert.True(RunUntil(() => !knifeBoss, 7));
        // Afterwards the Input object is expected to be inactive and the fade Panel active, and
        // then the scene becomes Scene_credits within 2.
        Assert.False(input.activeSelf);
        Assert.True(GameObject.Find("Panel"));
        Assert.True(RunUntil(() => Scene == "Scene_credits", 2));
    }
}
