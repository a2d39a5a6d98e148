/*
 * The World class is test scaffolding: it builds by hand the objects a scene would hold, drives
 * them with trigger contacts and key taps, and reads state back. A test calls Reset first. It then
 * composes builders such as Hero, Room, Solid and Player, or PlayerInRoom, which calls all four.
 * Touch, Hit and Tap act on the game, and RunUntil steps frames until a check passes. The assembly
 * attribute runs tests one at a time, because they share one prefs file and Unity's global scene
 * state.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: builds what a scene file holds, delivers contacts and keys, and
/// reads the result back.
/// </summary>
static class World
{
    /// <summary>
    /// One fixed path in the temp directory, reused by every test.
    /// </summary>
    public static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests.playerprefs");

    public static void Reset(string scene)
    {
        // The path is set before the reset, and DeleteAll runs after it, so each test starts with
        // empty prefs in the temp file.
        PlayerPrefs.path = prefsFile;
        Host.Reset(scene);
        PlayerPrefs.DeleteAll();
    }

    public static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Unity's implicit bool on the parent leaves the object at the root when no parent is
        // given.
        if (parent) go.transform.parent = parent.transform;
        // Position is set after parenting and is in world space, so the Crosshair made at x + 8
        // sits 8 units right of the player in the world.
        go.transform.position = new Vector3(x, y, 0);
        // On an inactive object, components added later do not get Awake until the object is
        // activated; Hero relies on this.
        go.SetActive(active);
        return go;
    }

    public static GameObject Hidden(string name, GameObject parent = null) => Make(name, 0, 0, parent, false);

    public static T Add<T>(this GameObject go, Action<T> set) where T : Component
    {
        // On an active object, Awake and OnEnable have already run when set is called; only Start
        // comes after it.
        T component = go.AddComponent<T>();
        set(component);
        return component;
    }

    /// <summary>A clip named after each empty AudioClip field, so a test can tell which one played.</summary>
    public static T Clips<T>(T component)
    {
        // Only public fields declared on T itself are seen, not those of a runtime subtype; fields
        // already holding a clip are kept.
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(AudioClip) && f.GetValue(component) == null) f.SetValue(component, new AudioClip { name = f.Name });
        }
        return component;
    }

    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Host.Prefab(name);
        prefab.tag = tag;
        // The collider lets Touch reuse it instead of adding one.
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    /// <summary>HeroVariables as the menu scene holds it; its music is set before it wakes.</summary>
    public static HeroVariables Hero()
    {
        // The object stays hidden until its sources and explosion are assigned, so HeroVariables
        // wakes with them in place.
        GameObject go = Hidden("HeroVariables");
        HeroVariables hero = Clips(go.AddComponent<HeroVariables>());
        hero.audio = go.AddComponent<AudioSource>();
        hero.backgroundMusic = go.AddComponent<AudioSource>();
        hero.explosion = Prefab("Explosion");
        go.SetActive(true);
        return hero;
    }

    public static LevelDetails Level(string scene, int number = 0) =>
        Make("LevelDetails").Add<LevelDetails>(l => { l.currentSceneName = scene; l.currentLevelNum = number; });

    /// <summary>What every room holds beside the Player: its details, the touch GUI and the cutscene manager.</summary>
    public static void Room(string scene, int number = 0)
    {
        LevelDetails level = Level(scene, number);
        Make("MobileGUI").AddComponent<MobileInput>();
        // The cutscene and dialog objects start hidden, and level points back at the LevelDetails
        // object.
        Make("CutManager").Add<CutsceneManager>(c => { c.level = level.gameObject; c.cutscene = Hidden("Cutscene"); c.dialogGUI = Hidden("DialogGUI"); });
    }

    public static GameObject Solid(string name, float x, float y, float width, float height, string layer = "Solid")
    {
        GameObject go = Make(name, x, y);
        go.layer = LayerMask.NameToLayer(layer);
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>The Player with its real components, as the room scenes hold it.</summary>
    public static GameObject Player(float x = 0, float y = 24)
    {
        GameObject player = Make("Player", x, y);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(12, 16);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        InputState state = player.AddComponent<InputState>();
        player.Add<InputManager>(m =>
        {
            m.inputState = state;
            // Horizontal above zero maps to Right and below zero to Left; Fire3 and Fire1 map to
            // Run and Fire.
            m.inputs = new[]
            {
                new InputAxisState { axisName = "Horizontal", condition = Condition.GreaterThan, button = Buttons.Right },
                new InputAxisState { axisName = "Horizontal", condition = Condition.LessThan, button = Buttons.Left },
                new InputAxisState { axisName = "Fire3", condition = Condition.GreaterThan, button = Buttons.Run },
                new InputAxisState { axisName = "Fire1", condition = Condition.GreaterThan, button = Buttons.Fire },
            };
        });
        player.Add<CollisionState>(c => { c.collisionLayer = LayerMask.GetMask("Solid"); c.blockLayer = LayerMask.GetMask("Block"); });
        player.AddComponent<HeroAbilityes>();
        // PlayerSounds gets named clips and a second AudioSource for audio2.
        Clips(player.AddComponent<PlayerSounds>()).audio2 = player.AddComponent<AudioSource>();
        GameObject parts = Prefab("BodyPart");
        parts.AddComponent<SpriteRenderer>();
        parts.AddComponent<Rigidbody2D>();
        // The body-part prefab carries its own renderer and rigidbody, and PlayerExplode is given
        // its BodyParts.
        player.AddComponent<PlayerExplode>().playerParts = parts.AddComponent<BodyParts>();
        player.AddComponent<FaceDirection>().inputButtons = new[] { Buttons.Right, Buttons.Left };
        player.AddComponent<Walk>().inputButtons = new[] { Buttons.Right, Buttons.Left, Buttons.Run };
        player.AddComponent<Jump>();
        player.AddComponent<WallJump>().disableScripts = new MonoBehaviour[0];
        GameObject knife = Prefab("Knife", "Weapon");
        knife.AddComponent<KnifeBehaviour>();
        player.Add<FireProjectile>(f => { f.inputButtons = new[] { Buttons.Fire }; f.croschair = Make("Crosshair", x + 8, y, player).transform; f.projectilePrefab = knife; });
        return player;
    }

    /// <summary>A room with HeroVariables and the Player standing on a floor.</summary>
    public static GameObject PlayerInRoom(string scene = "scene_3", int number = 3)
    {
        Hero();
        Room(scene, number);
        // The floor spans y 0 to 16. The default player at y 24 has a collider 16 high, so its
        // bottom edge rests exactly at y 16.
        Solid("Floor", 0, 8, 800, 16);
        return Player();
    }

    /// <summary>
    /// Found by the name Hero gives it; GameObject.Find only sees active objects.
    /// </summary>
    public static HeroVariables Variables => GameObject.Find("HeroVariables").GetComponent<HeroVariables>();

    /// <summary>A trigger contact, delivered as Unity's physics would.</summary>
    public static void Touch(GameObject target, GameObject other) =>
        target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());

    public static void Leave(GameObject target, GameObject other) =>
        target.SendMessage("OnTriggerExit2D", other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());

    /// <summary>A hit by a thrown knife.</summary>
    public static void Hit(GameObject target)
    {
        // Only the Weapon tag and a collider are supplied, so handlers that check that tag take it
        // as a knife hit.
        GameObject weapon = Make("Weapon", target.transform.position.x, target.transform.position.y);
        weapon.tag = "Weapon";
        Touch(target, weapon);
    }

    public static void Tap(KeyCode key)
    {
        // Press and release land on separate frames.
        Host.Press(key);
        Host.Step();
        Host.Release(key);
        Host.Step();
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds of game time.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        // The limit is in game time: with Time.time at 2 and seconds 3, it gives up on the first
        // failed check after time passes 5. The condition is checked before every step.
        float end = Time.time + seconds;
        while (!condition())
        {
            if (Time.time > end) return false;
            Host.Step();
        }
        return true;
    }

    /// <summary>
    /// The handler is never removed, so build runs again on each later load of that scene name.
    /// </summary>
    public static void OnLoad(string scene, Action build) => SceneManager.sceneLoaded += (s, mode) => { if (s.name == scene) build(); };

    public static string Scene => SceneManager.GetActiveScene().name;
}
