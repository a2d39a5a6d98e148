/*
 * Tests the player: walking by keys and touch, jumping with an optional double jump, wall jump and
 * block hold, knife throwing, damage with a grace period, death, and the restart scene. The
 * constructor resets to scene_3, places the player and keeps its Rigidbody2D. Tests press keys
 * through Host or call MobileInput directly, step time, and assert velocity, facing through
 * localScale.x, enabled scripts, Variables fields and spawned clones. Dispose fails any test that
 * logged errors.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>Jobs 4 to 8: walk, jump, wall jump, the knife, damage and death.</summary>
public class HeroTests : System.IDisposable
{
    public void Dispose() => Assert.Empty(Host.errors);

    readonly GameObject player;
    readonly Rigidbody2D body;

    public HeroTests()
    {
        Reset("scene_3");
        player = PlayerInRoom();
        body = player.GetComponent<Rigidbody2D>();
    }

    [Fact]
    public void ArrowKeysWalkFaceAndRunOnceRunIsOwned()
    {
        Host.Press(KeyCode.RightArrow);
        Host.Step(2);
        // Walking speed is 60. Shift alone keeps 60 until Variables.run is set, which gives -120
        // to the left, and releasing the key stops at 0.
        Assert.Equal(60, body.velocity.x);
        Assert.Equal(1, player.transform.localScale.x);
        Host.Release(KeyCode.RightArrow);
        Host.Press(KeyCode.LeftArrow);
        Host.Press(KeyCode.LeftShift);
        Host.Step(2);
        Assert.Equal(-60, body.velocity.x);
        Assert.Equal(-1, player.transform.localScale.x);
        Variables.run = true;
        Host.Step(2);
        Assert.Equal(-120, body.velocity.x);
        Host.Release(KeyCode.LeftArrow);
        Host.Step();
        Assert.Equal(0, body.velocity.x);
    }

    [Theory]
    [InlineData("holdOn")]
    [InlineData("cutscene")]
    [InlineData("map")]
    public void AHeldKeyChangesNothingWhileHeldButNoKeyStillStops(string by)
    {
        // Each row blocks input a different way: Walk.holdOn, CutsceneManager.showCutscene, or an
        // active map.
        if (by == "holdOn") player.GetComponent<Walk>().holdOn = true;
        if (by == "cutscene") GameObject.Find("CutManager").GetComponent<CutsceneManager>().showCutscene = true;
        if (by == "map") Make("mapGUI").AddComponent<mapScriptBehavior>().active = true;
        Host.Step();
        // A velocity of 5 set by hand stays at 5 while RightArrow is held, yet releasing every key
        // still sets it to 0.
        body.velocity = new Vector2(5, 0);
        Host.Press(KeyCode.RightArrow);
        Host.Step(3);
        Assert.Equal(5, body.velocity.x);
        Host.Release(KeyCode.RightArrow);
        Host.Step();
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void TouchArrowsWalkAndFaceLikeTheKeys()
    {
        MobileInput touch = GameObject.Find("MobileGUI").GetComponent<MobileInput>();
        Host.Step();
        touch.LeftDown();
        Host.Step(2);
        Assert.Equal(-60, body.velocity.x);
        Assert.Equal(-1, player.transform.localScale.x);
        // LeftUp comes before RightDown so only one direction is held.
        touch.LeftUp();
        touch.RightDown();
        Host.Step(2);
        Assert.Equal(60, body.velocity.x);
        Assert.Equal(1, player.transform.localScale.x);
    }

    [Fact]
    public void JumpFromTheGroundAndOnceMoreInTheAirOnlyWithDoubleJump()
    {
        Host.Step();
        Tap(KeyCode.Space);
        // A ground jump sets vertical velocity to 200 and plays "jump".
        Assert.Equal(200, body.velocity.y);
        Assert.Equal("jump", Variables.audio.clip.name);

        // The player is moved into the air at y 200 at rest; without doubleJump, Space does
        // nothing.
        player.transform.position = new Vector3(0, 200, 0);
        body.velocity = Vector2.zero;
        Host.Step();
        Tap(KeyCode.Space);
        Assert.Equal(0, body.velocity.y);
        Variables.doubleJump = true;
        Host.Step();
        GameObject.Find("MobileGUI").GetComponent<MobileInput>().JumpDown();
        Host.Step();
        // With doubleJump the touch jump gives 200 once, and the next Space in the air gives 0, so
        // only one extra jump is allowed.
        Assert.Equal(200, body.velocity.y);
        body.velocity = Vector2.zero;
        Tap(KeyCode.Space);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void NoJumpWhileHeld()
    {
        player.GetComponent<Jump>().holdOn = true;
        Host.Step();
        Tap(KeyCode.Space);
        Assert.Equal(0, body.velocity.y);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WallJumpKicksAwayFromTheWallOnTheKeyOrTouchAndKeepsScriptsOffAMoment(bool touch)
    {
        Walk walk = player.GetComponent<Walk>();
        // Both StickWall and WallJump are given Walk to turn off; the wall at x 12 is to the
        // player's right, and wallSlide must be on.
        player.AddComponent<StickWall>().disableScripts = new MonoBehaviour[] { walk };
        player.GetComponent<WallJump>().disableScripts = new MonoBehaviour[] { walk };
        Solid("Wall", 12, 100, 8, 100);
        player.transform.position = new Vector3(0, 100, 0);
        Variables.wallSlide = true;
        Host.Step(2);
        Assert.False(walk.enabled);

        if (touch)
        {
            MobileInput mobile = GameObject.Find("MobileGUI").GetComponent<MobileInput>();
            mobile.JumpDown();
            Host.Step();
            mobile.JumpUp();
            Host.Step();
        }
        else Tap(KeyCode.Space);
        // The kick goes away from the wall at (-50, 200) and faces -1; Walk stays off and is back
        // on within 0.3 s.
        Assert.Equal(new Vector2(-50, 200), body.velocity);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.False(walk.enabled);
        Host.Run(0.3f);
        Assert.True(walk.enabled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ABlockHoldsARisingHeroOnlyWithWallSlideAndLetsGoWhenLeft(bool wallSlide)
    {
        Walk walk = player.GetComponent<Walk>();
        Jump jump = player.GetComponent<Jump>();
        player.AddComponent<StickWall>().disableScripts = new MonoBehaviour[] { walk };
        player.AddComponent<PushBehaviour>().disableScripts = new MonoBehaviour[] { jump };
        // The block is tagged "Block". A rising hero (vertical velocity 50) with wallSlide is held
        // with gravity 0 and drag 100, while without it gravity stays 1 and drag 0; in both cases
        // Walk and Jump turn off.
        Solid("Block", 12, 100, 8, 100, "Block");
        player.transform.position = new Vector3(0, 100, 0);
        body.velocity = new Vector2(0, 50);
        Variables.wallSlide = wallSlide;
        Host.Step(2);
        Assert.Equal(wallSlide ? 0 : 1, body.gravityScale);
        Assert.Equal(wallSlide ? 100 : 0, body.drag);
        Assert.False(walk.enabled);
        Assert.False(jump.enabled);

        // Moving away to x -100 restores gravity 1, drag 0 and both scripts.
        player.transform.position = new Vector3(-100, 100, 0);
        Host.Step(2);
        Assert.Equal(1, body.gravityScale);
        Assert.Equal(0, body.drag);
        Assert.True(walk.enabled);
        Assert.True(jump.enabled);
    }

    [Fact]
    public void FireThrowsKnivesTheWayTheHeroFacesAtMostEveryPointFourSeconds()
    {
        Variables.knifeShoot = true;
        Host.Run(0.5f);
        Host.Press(KeyCode.LeftControl);
        Host.Step();
        GameObject knife = GameObject.Find("Knife(Clone)");
        // The first knife appears at x 8, in front of the player, and "dagger" plays.
        Assert.Equal(8, knife.transform.position.x, 1);
        Assert.Equal("dagger", player.GetComponent<PlayerSounds>().audio.clip.name);
        Host.Run(1);
        Assert.True(knife.transform.position.x > 100);
        // Holding fire one second more gives 3 knives in all, at most one per 0.4 s.
        Assert.Equal(3, Host.FindAll("Knife(Clone)").Count);

        // Touching a wall destroys the knife within 0.5 s, and after turning left new knives get
        // negative speed.
        Touch(knife, Make("Wall"));
        Host.Release(KeyCode.LeftControl);
        Host.Press(KeyCode.LeftArrow);
        Host.Run(0.5f);
        Assert.False(knife);
        Host.Press(KeyCode.LeftControl);
        Host.Step(2);
        Assert.Contains(Host.FindAll("Knife(Clone)"), k => k.GetComponent<KnifeBehaviour>().speed < 0);
    }

    [Theory]
    [InlineData("not owned")]
    [InlineData("SaveTerminal")]
    [InlineData("SwitchTerminal")]
    public void NoKnifeWithoutItOrBesideATerminal(string why)
    {
        // Rows: knife not owned, or owned while a terminal's cantShoot is set.
        Variables.knifeShoot = why != "not owned";
        if (why == "SaveTerminal") Make(why).AddComponent<SaveGameBehavior>().cantShoot = true;
        if (why == "SwitchTerminal") Make(why).AddComponent<switchBehavior>().cantShoot = true;
        Host.Run(0.5f);
        Host.Press(KeyCode.LeftControl);
        Host.Step(2);
        Assert.Empty(Host.FindAll("Knife(Clone)"));
    }

    [Fact]
    public void TheGunShowsOnlyWhileTheKnifeIsOwned()
    {
        GameObject gun = Make("Gun");
        Make("GunActivator").AddComponent<GunActivator>().gun = gun;
        Host.Step(2);
        Assert.False(gun.activeSelf);
        Variables.knifeShoot = true;
        Host.Step();
        Assert.True(gun.activeSelf);
    }

    [Fact]
    public void DeadlyContactHurtsWithAGraceSecondAndTheLastLifeShowsRestart()
    {
        // Three meter sprites; with 2 lives, a hit that leaves 1 life should show meter[1].
        Sprite[] meter = { new Sprite(), new Sprite(), new Sprite() };
        Image image = Make("LiveMeter").AddComponent<Image>();
        image.gameObject.AddComponent<LiveMeter>().sprites = meter;
        Make("RestartGUI").AddComponent<RestartGame>().buttons = Hidden("RestartButtons");
        GameObject spikes = Make("Spikes");
        spikes.tag = "Deadly";
        Variables.max_lives = Variables.lives = 2;
        // The 1.1 s run comes before the first touch so the hit counts.
        Host.Run(1.1f);

        Touch(player, spikes);
        Host.Step();
        Assert.Equal(1, Variables.lives);
        Assert.Equal(200, body.velocity.y);
        Assert.Equal(0.5f, player.GetComponent<SpriteRenderer>().material.color.a);
        Assert.True(GameObject.Find("Explosion(Clone)"));
        Assert.Equal("damage", player.GetComponent<PlayerSounds>().audio2.clip.name);
        Assert.Same(meter[1], image.sprite);
        // A second touch inside the grace second takes no life, and after 1.1 s the alpha returns
        // from 0.5 to 1.
        Touch(player, spikes);
        Assert.Equal(1, Variables.lives);
        Host.Run(1.1f);
        Assert.Equal(1f, player.GetComponent<SpriteRenderer>().material.color.a);

        Touch(player, spikes);
        Host.Step();
        // As in Unity, the dying Player still updates once after MobileGUI is hidden, and FaceDirection logs that.
        Host.errors.Clear();
        // The last life destroys the player, counts a death, spawns 8 body parts, mutes the music,
        // shows the restart buttons and hides MobileGUI; R then loads Scene_enter_restart.
        Assert.False(player);
        Assert.Equal(1, PlayerPrefs.GetInt("deathCount"));
        Assert.Equal(8, Host.FindAll("BodyPart(Clone)").Count);
        Assert.Equal(0, Variables.backgroundMusic.volume);
        Assert.True(GameObject.Find("RestartButtons"));
        Assert.False(GameObject.Find("MobileGUI"));
        Tap(KeyCode.R);
        Assert.Equal("Scene_enter_restart", Scene);
    }

    [Fact]
    public void TheRestartSceneContinuesTheSavedGameAndQuitGoesToTheMenu()
    {
        PlayerPrefs.SetString("scene", "scene_7");
        // Builds the restart scene when it loads; its LoadSavedGane continues into the saved
        // scene_7 within three steps, and quitToMain goes to Scene_enter_double.
        OnLoad("Scene_enter_restart", () =>
        {
            Level("Scene_enter_restart");
            StartGame manager = Make("Manager").Add<StartGame>(s => s.firstScene = "scene_1");
            Make("Loader").AddComponent<LoadSavedGane>().manager = manager.gameObject;
        });
        RestartGame restart = Make("RestartGUI").Add<RestartGame>(r => r.buttons = Hidden("RestartButtons"));
        restart.restartGame();
        Host.Step(3);
        Assert.Equal("scene_7", Scene);
        restart.quitToMain();
        Host.Step();
        Assert.Equal("Scene_enter_double", Scene);
    }
}
