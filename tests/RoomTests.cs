/*
 * Tests travel between rooms and the room fixtures: level changers with their fade, deploy points
 * chosen by the room left, progress reporting, faders, switch terminals, doors, levers with their
 * gate scene, the elevator and secret walls. OnLoad gives the objects to build when a named scene
 * loads, which lets a test cross into the next room and keep asserting there. The player field is
 * set only by tests that need it, directly or through the Switch helper. Dispose fails any test
 * whose run logged an error.
 */
using System;
using UnityEngine;
using Xunit;
using static World;

/// <summary>Jobs 23 and 24: travel between rooms; doors, switches, levers, gates, the elevator and secret walls.</summary>
public class RoomTests : IDisposable
{
    GameObject player;

    public RoomTests() => Reset("scene_5");

    public void Dispose() => Assert.Empty(Host.errors);

    /// <summary>
    /// Builds a room as it looks after a load, with deploy points at x 40, 300 and 600. It adds a
    /// distant player carrying DeployBehaviour and a progress reporter. The reporter takes
    /// LevelDetails by name, so Room must run before it.
    /// </summary>
    static void NextRoom(string scene, int number)
    {
        Room(scene, number);
        Make("Deploy_0", 40, 24);
        Make("Deploy_1", 300, 24);
        Make("Deploy_2", 600, 24);
        Player(-100, 100).AddComponent<DeployBehaviour>();
        Make("Progress").AddComponent<SendProgressToKongregate>().details = GameObject.Find("LevelDetails");
    }

    [Fact]
    public void ALevelChangerFadesStoresTheRoomAndLoadsTheNextWhichDeploysAndReportsProgress()
    {
        player = PlayerInRoom("scene_5", 5);
        GameObject canvas = Make("LocalFadeCanvas");
        CanvasGroup panel = Make("Panel", 0, 0, canvas).AddComponent<CanvasGroup>();
        canvas.AddComponent<LocalFadeEffect>().panel = panel.gameObject;
        GameObject exit = Make("Exit");
        exit.Add<LevelChanger>(l => { l.input = player; l.currentLevelNum = 5; l.levelName = "scene_6"; });
        OnLoad("scene_6", () => NextRoom("scene_6", 6));
        // 1.1 seconds lets the local fade finish and hide its panel before the exit is touched.
        Host.Run(1.1f);
        Assert.False(panel.gameObject.activeSelf);

        // Touching the exit hides the player, stores 5 as roomID and fades the panel back in.
        // Alpha is near one half after 0.5 seconds, and the load has happened by 1.02 seconds.
        Touch(exit, player);
        Host.Run(0.5f);
        Assert.False(player.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("roomID"));
        Assert.InRange(panel.alpha, 0.4f, 0.6f);
        Host.Run(0.52f);
        Assert.Equal("scene_6", Scene);
        Host.Step();
        // In scene_6 the player stands on Deploy_0, and progress is reported as 12 for room 6.
        Assert.Equal(new Vector3(40, 24, 0), GameObject.Find("Player").transform.position);
        Assert.Equal(12, KongregateAPI.stats["progress"]);
    }

    /// <summary>
    /// The stored roomID chooses the deploy point: 0 and 3 lead to Deploy_0, 6 to Deploy_1 and 8 to
    /// Deploy_2. Progress is reported only when the current room is above the one left, so the rows
    /// 0 to 0, 6 to 5 and 8 to 5 report nothing.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "Deploy_0")]
    [InlineData(0, 1, "Deploy_0")]
    [InlineData(3, 5, "Deploy_0")]
    [InlineData(6, 5, "Deploy_1")]
    [InlineData(8, 5, "Deploy_2")]
    public void TheNextRoomDeploysByTheRoomLeftAndReportsOnlyAHigherRoom(int from, int current, string point)
    {
        Hero();
        PlayerPrefs.SetInt("roomID", from);
        NextRoom("scene_" + current, current);
        Host.Step();
        Assert.Equal(GameObject.Find(point).transform.position, GameObject.Find("Player").transform.position);
        Assert.Equal(current > from, KongregateAPI.stats.ContainsKey("progress"));
    }

    /// <summary>
    /// Builds a canvas with a Fading script and returns its child panel, so tests can watch the
    /// panel's alpha and active state.
    /// </summary>
    static CanvasGroup FadeCanvas()
    {
        GameObject canvas = Make("FadeCanvas");
        CanvasGroup panel = Make("Panel", 0, 0, canvas).AddComponent<CanvasGroup>();
        canvas.AddComponent<Fading>().panel = panel.gameObject;
        return panel;
    }

    [Theory]
    [InlineData(typeof(Fading))]
    [InlineData(typeof(FadeIn))]
    [InlineData(typeof(FadeOut))]
    public void FadersFadeTheirPanelOut(Type fader)
    {
        CanvasGroup panel = FadeCanvas();
        // Fading starts on its own. For the other faders, the test first waits out Fading, then
        // turns the panel back on at full alpha and adds the fader under test.
        if (fader != typeof(Fading))
        {
            Host.Run(1.1f);
            panel.gameObject.SetActive(true);
            panel.alpha = 1;
            Make("Fader").AddComponent(fader);
        }
        // In every case, alpha is near half after 0.5 seconds and reaches 0 with the panel hidden
        // by 1.1 seconds, so a fade lasts about one second.
        Host.Run(0.5f);
        Assert.InRange(panel.alpha, 0.4f, 0.6f);
        Host.Run(0.6f);
        Assert.Equal(0, panel.alpha);
        Assert.False(panel.gameObject.activeSelf);
    }

    /// <summary>
    /// Places the player in room 15 of the scene and builds a terminal with hidden arrow and button
    /// and an info object whose InfoBar is hidden. As a side effect, it sets the player field.
    /// </summary>
    switchBehavior Switch(string scene)
    {
        player = PlayerInRoom(scene, 15);
        GameObject info = Make("Info");
        info.AddComponent<Desapear>().infobar = Hidden("InfoBar");
        return Make("SwitchTerminal").Add<switchBehavior>(s => { s.Arrow = Hidden("Arrow"); s.switchButton = Hidden("SwitchButton"); s.info = info; });
    }

    [Fact]
    public void TheSwitchInScene15OpensTheDoorOnce()
    {
        switchBehavior terminal = Switch("scene_15");
        Variables.cutscene05 = true;
        GameObject door = Make("Door");
        Animator animator = door.AddComponent<Animator>();
        door.AddComponent<DoorBehavior>();
        Host.Step();
        // With cutscene05 already set, a touch shows the arrow and button and sets cantShoot.
        Touch(terminal.gameObject, player);
        Assert.True(terminal.cantShoot);
        Assert.True(GameObject.Find("Arrow") && GameObject.Find("SwitchButton"));
        // Up sets door01, opens the door to AnimState 1 and shows the InfoBar, then clears
        // cantShoot and towardSign. A second touch leaves towardSign false, so the switch works
        // only once.
        Tap(KeyCode.UpArrow);
        Assert.True(Variables.door01);
        Assert.Equal(1, animator.GetInteger("AnimState"));
        Assert.True(GameObject.Find("InfoBar"));
        Assert.False(terminal.cantShoot || terminal.towardSign);
        Touch(terminal.gameObject, player);
        Assert.False(terminal.towardSign);
    }

    [Theory]
    [InlineData("scene_46")]
    [InlineData("scene_47")]
    public void TheSwitchInTheElevatorRoomsHidesTheBossInterfaceAndMovesTheElevator(string scene)
    {
        switchBehavior terminal = Switch(scene);
        BossVariables boss = Make("Boss").AddComponent<BossVariables>();
        GameObject elevator = Make("Elevator", 0, 0);
        elevator.AddComponent<ElevatorBehavior>().target = Make("Top", 0, 90).transform;
        Host.Step();
        // A touch by an object named Roach shows nothing, so only the player triggers the
        // terminal.
        Touch(terminal.gameObject, Make("Roach"));
        Assert.False(terminal.towardSign || GameObject.Find("Arrow"));
        Touch(terminal.gameObject, player);
        // Up sets hideInterface on the boss and sends the elevator toward Top at y 90: it is near
        // 30 after one second and at 90 after four.
        Tap(KeyCode.UpArrow);
        Assert.True(boss.hideInterface);
        Host.Run(1);
        Assert.InRange(elevator.transform.position.y, 25, 35);
        Host.Run(3);
        Assert.Equal(90, elevator.transform.position.y);
        Leave(terminal.gameObject, player);
        Assert.False(GameObject.Find("Arrow"));
    }

    [Fact]
    public void DoorsOpenByTheirFlagOrTouchAndChangersSwapThem()
    {
        Hero();
        LevelDetails level = Level("scene_19");
        Animator door = Make("Door").AddComponent<Animator>();
        door.gameObject.AddComponent<DoorBehavior>();
        GameObject closed = Hidden("Closed");
        GameObject open = Make("Open");
        open.AddComponent<DoorChanger>().closedDoor = closed;
        Host.Step();
        Assert.Equal(0, door.GetInteger("AnimState"));
        // In scene_19, the door follows door02 on the next step.
        Variables.door02 = true;
        Host.Step();
        Assert.Equal(1, door.GetInteger("AnimState"));

        level.currentSceneName = "scene_15";
        Animator touched = Make("TouchDoor").AddComponent<Animator>();
        DoorBehavior touchDoor = touched.gameObject.AddComponent<DoorBehavior>();
        Host.Step();
        // After the scene name changes to scene_15, mobileTrigger sets door01 and opens this door
        // without any touch.
        touchDoor.mobileTrigger();
        Assert.True(Variables.door01);
        Assert.Equal(1, touched.GetInteger("AnimState"));
        // DeployAndDestroy shows the closed door and hides the open one.
        open.GetComponent<DoorChanger>().DeployAndDestroy();
        Assert.True(closed.activeSelf && !open.activeSelf);
    }

    [Fact]
    public void TheFirstLeverSetsItsTriggerChangesSpriteAndWarpsThenTheGateOpensAndReturns()
    {
        player = PlayerInRoom("scene_20", 20);
        Sprite[] sprites = { new Sprite(), new Sprite() };
        GameObject lever = Make("Lever");
        SpriteRenderer look = lever.AddComponent<SpriteRenderer>();
        lever.Add<LeverBehavior>(l => { l.arrow = Hidden("Arrow"); l.button = Hidden("Button"); l.leverName = "trigger_1"; l.warp_scene_name = "scene_trigger_1"; l.sprites = sprites; });
        OnLoad("scene_trigger_1", () =>
        {
            Level("scene_trigger_1", 21);
            Make("Gate", 0, 0).Add<GateBlockBehavior>(g => { g.prev_scene = "scene_20"; g.currentLevelNum = 21; g.target = Make("GateOpen", 0, 80).transform; });
        });
        Host.Step();
        // The lever shows its first sprite at start. Up sets first_trigger_active both in memory
        // and in PlayerPrefs, switches to the second sprite and warps within a second.
        Assert.Same(sprites[0], look.sprite);
        Touch(lever, player);
        Tap(KeyCode.UpArrow);
        Assert.True(Variables.first_trigger_active);
        Assert.Equal(1, PlayerPrefs.GetInt("first_trigger_active"));
        Assert.Same(sprites[1], look.sprite);
        Host.Run(1);
        Assert.Equal("scene_trigger_1", Scene);

        GameObject gate = GameObject.Find("Gate");
        // In the trigger scene the gate rises toward GateOpen and sits between y 4 and 12 after
        // 1.5 seconds. The host returns to scene_20 within five seconds, with 21 stored as roomID.
        Host.Run(1.5f);
        Assert.InRange(gate.transform.position.y, 4, 12);
        Assert.True(RunUntil(() => Scene == "scene_20", 5));
        Assert.Equal(21, PlayerPrefs.GetInt("roomID"));
    }

    [Fact]
    public void ASecretWallIsSeeThroughWhileThePlayerIsInsideAndForGoodOnceOpened()
    {
        player = PlayerInRoom();
        GameObject wall = Make("SecretWall");
        Material look = wall.AddComponent<SpriteRenderer>().material;
        SecretWallBehavior secret = wall.AddComponent<SecretWallBehavior>();
        Host.Step();
        // Inside the wall's trigger the alpha is 0, and leaving restores it to 1.
        Touch(wall, player);
        Assert.Equal(0, look.color.a);
        Leave(wall, player);
        Assert.Equal(1, look.color.a);
        // After makeInvisible, leaving keeps the alpha at 0.
        secret.makeInvisible();
        Touch(wall, player);
        Leave(wall, player);
        Assert.Equal(0, look.color.a);
    }
}
