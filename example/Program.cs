// The host's part, as Unity would play it: builds the menu and the first room as their scene files
// would, presses the new-game button and keys as a player would, runs frames and prints the result.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static GameObject Make(string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Each scene gets a LevelDetails object that carries its scene name and level number, as the
    /// scene files hold.
    /// </summary>
    static void Level(string scene, int number)
    {
        var details = Make("LevelDetails").AddComponent<LevelDetails>();
        details.currentSceneName = scene;
        details.currentLevelNum = number;
    }

    static void BuildMenu()
    {
        Level("scene_enter", 0);
        var variables = Make("HeroVariables");
        // While the object is inactive, AddComponent holds back Awake of the added HeroVariables
        // until SetActive(true) below, so Awake sees the audio sources, clips and explosion prefab
        // already set.
        variables.SetActive(false);
        var hero = variables.AddComponent<HeroVariables>();
        hero.audio = variables.AddComponent<AudioSource>();
        hero.backgroundMusic = variables.AddComponent<AudioSource>();
        hero.bgMain = new AudioClip { name = "main theme" };
        hero.jump = new AudioClip { name = "jump" };
        // The explosion is a prefab kept out of the scene, so only copies made from it take part
        // in frames.
        hero.explosion = Host.Prefab("Explosion");
        variables.SetActive(true);
        // This name must match the one the sceneLoaded handler in Main builds the first room for.
        Make("Manager").AddComponent<StartGame>().firstScene = "scene_1";
    }

    static void BuildFirstRoom()
    {
        Level("scene_1", 0);
        Make("Deploy_0", 40, 24);
        var floor = Make("Floor", 0, 8);
        // NameToLayer gives Solid a layer number, and the Player's CollisionState mask is made
        // from the same name, so its overlap checks find this floor.
        floor.layer = LayerMask.NameToLayer("Solid");
        // Around the position (0, 8) this box spans x from -200 to 200 and y from 0 to 16.
        floor.AddComponent<BoxCollider2D>().size = new Vector2(400, 16);
        Make("MobileGUI").AddComponent<MobileInput>();
        Make("CutManager").AddComponent<CutsceneManager>().level = GameObject.Find("LevelDetails");

        var player = Make("Player", -100, 100);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(12, 16);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        var state = player.AddComponent<InputState>();
        var inputs = player.AddComponent<InputManager>();
        inputs.inputState = state;
        inputs.inputs = new[]
        {
            new InputAxisState { axisName = "Horizontal", condition = Condition.GreaterThan, button = Buttons.Right },
            new InputAxisState { axisName = "Horizontal", condition = Condition.LessThan, button = Buttons.Left },
            new InputAxisState { axisName = "Fire3", condition = Condition.GreaterThan, button = Buttons.Run },
            new InputAxisState { axisName = "Fire1", condition = Condition.GreaterThan, button = Buttons.Fire },
        };
        player.AddComponent<CollisionState>().collisionLayer = LayerMask.GetMask("Solid");
        player.AddComponent<HeroAbilityes>();
        // The component gets a second AudioSource, so audio2 is not the one that
        // GetComponent<AudioSource> finds first.
        player.AddComponent<PlayerSounds>().audio2 = player.AddComponent<AudioSource>();
        player.AddComponent<PlayerExplode>();
        player.AddComponent<FaceDirection>().inputButtons = new[] { Buttons.Right, Buttons.Left };
        player.AddComponent<Walk>().inputButtons = new[] { Buttons.Right, Buttons.Left, Buttons.Run };
        player.AddComponent<Jump>();
        // The array is empty, not null, because ToggleScripts loops over disableScripts and would
        // throw on null.
        player.AddComponent<WallJump>().disableScripts = new MonoBehaviour[0];
        player.AddComponent<DeployBehaviour>();
    }

    static int Main()
    {
        Host.Reset("scene_enter");
        // The handler is registered before the menu is built and the button is pressed, so the
        // room is built when scene_1 loads.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "scene_1") BuildFirstRoom();
        };
        BuildMenu();
        // The first frame runs Start on the menu's behaviours.
        Host.Step();

        Console.WriteLine("Pressing New game");
        GameObject.Find("Manager").GetComponent<StartGame>().StartNewGame();
        // The load that StartNewGame asks for takes effect at the end of the first frame, and the
        // next four frames run the room's Start and physics steps.
        Host.Step(5);
        GameObject player = GameObject.Find("Player");
        Report("Entered the first room", player);

        Console.WriteLine("Holding the right arrow");
        Host.Press(KeyCode.RightArrow);
        // With the default 0.02 s frame, one second is 50 frames: the loop stops once the time
        // reaches the end time less half a frame.
        Host.Run(1);
        Report("Walking right", player);

        Console.WriteLine("Pressing jump");
        Host.Press(KeyCode.Space);
        // Only a single frame runs, because Jump acts on GetButtonDown, which is true only in the
        // frame of the press.
        Host.Step();
        Report("Jumping", player);

        Host.Release(KeyCode.Space);
        Host.Release(KeyCode.RightArrow);
        Host.Press(KeyCode.LeftArrow);
        Host.Run(0.5f);
        Report("Turned left", player);

        Console.WriteLine("Game log:");
        Host.log.ForEach(line => Console.WriteLine("  " + line));
        // The exit code is 1 when Host.errors holds any entry, otherwise 0.
        return Host.errors.Count == 0 ? 0 : 1;
    }

    static void Report(string title, GameObject player)
    {
        var body = player.GetComponent<Rigidbody2D>();
        Console.WriteLine($"{title}: scene {SceneManager.GetActiveScene().name}, Player at {player.transform.position}, " +
            $"velocity {body.velocity}, facing {(player.transform.localScale.x > 0 ? "right" : "left")}, " +
            $"lives {GameObject.Find("HeroVariables").GetComponent<HeroVariables>().lives}");
    }
}
