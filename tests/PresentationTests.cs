/*
 * Checks the presentation scripts: music choice and fades, sound and effect options, the
 * statistics screen, camera following and sizing, scenery motion, random sprites, explosions and
 * the link opened on click. Every test begins from scene_3, and tests that need another scene
 * reset again. Each then builds objects with the World helpers and advances the Host by frames or
 * by seconds. It asserts on positions, volumes, label texts, PlayerPrefs and active states, and
 * Dispose fails any test during which the host logged an error.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>Jobs 25 to 29: music, sounds and options, statistics, the camera, scenery effects and the more-games link.</summary>
public class PresentationTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance per test, so this reset gives every test its own scene_3.
    /// </summary>
    public PresentationTests() => Reset("scene_3");

    public void Dispose() => Assert.Empty(Host.errors);

    /// <summary>
    /// Each row's scene picks its own clip. The volume is forced down to 0.5 and must reach 0.7 to
    /// 0.8 after half a second, a rise of roughly 0.2 to 0.3, which shows the music fades in rather
    /// than jumping.
    /// </summary>
    [Theory]
    [InlineData("scene_9", "bgChurch")]
    [InlineData("scene_intro_1", "bgIntro")]
    [InlineData("scene_boss_spider", "bossBattle01")]
    public void MusicIsPickedByTheSceneAndFadesIn(string scene, string clip)
    {
        Reset(scene);
        PlayerInRoom(scene);
        Variables.backgroundMusic.volume = 0.5f;
        Host.Run(0.5f);
        Assert.Equal(clip, Variables.backgroundMusic.clip.name);
        Assert.True(Variables.backgroundMusic.isPlaying);
        Assert.InRange(Variables.backgroundMusic.volume, 0.7f, 0.8f);
    }

    [Fact]
    public void MusicFadesOutInQuietRoomsAndWhileSoundIsOff()
    {
        // scene_1 holds the music near half volume after one second.
        Reset("scene_1");
        PlayerInRoom("scene_1");
        Host.Run(1);
        Assert.InRange(Variables.backgroundMusic.volume, 0.45f, 0.55f);
        // Turning sound off and renaming the scene to scene_9, which would otherwise pick
        // bgChurch, brings the volume to 0 within 1.1 seconds. The clip stays bgMain, so fading
        // out does not swap the clip.
        Variables.soundActive = false;
        GameObject.Find("LevelDetails").GetComponent<LevelDetails>().currentSceneName = "scene_9";
        Host.Run(1.1f);
        Assert.Equal(0, Variables.backgroundMusic.volume);
        Assert.Equal("bgMain", Variables.backgroundMusic.clip.name);
    }

    [Fact]
    public void OptionsToggleSoundAndEffectsWithTheirLabelsAndHide()
    {
        GameObject player = PlayerInRoom();
        GameObject panel = Make("OptionsPanel");
        Text sound = Make("SoundLabel").AddComponent<Text>(), fx = Make("FxLabel").AddComponent<Text>();
        OptionsBehavior options = panel.Add<OptionsBehavior>(o => { o.optionsPannel = panel; o.soundBtnText = sound.gameObject; o.fxBtnText = fx.gameObject; });
        // Each ToggleSound call flips soundActive and writes OFF or ON into its label, and
        // ToggleFx does the same for effects.
        options.ToggleSound();
        Assert.False(Variables.soundActive);
        Assert.Equal("OFF", sound.text);
        options.ToggleSound();
        Assert.True(Variables.soundActive);
        Assert.Equal("ON", sound.text);
        options.ToggleFx();
        Assert.Equal("OFF", fx.text);
        options.HideOptions();
        Assert.False(panel.activeSelf);

        // With effects now off, the Space tap, the dagger sound and bossDefeated must all leave
        // their AudioSource clips null. bossDefeated must still warp to warpScene after about a
        // second.
        GameObject camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        GameSounds bossSounds = Clips(camera.AddComponent<GameSounds>());
        bossSounds.warpScene = "scene_4";
        Host.Step();
        Tap(KeyCode.Space);
        player.GetComponent<PlayerSounds>().soundDagger();
        bossSounds.bossDefeated();
        Assert.Null(Variables.audio.clip);
        Assert.Null(player.GetComponent<PlayerSounds>().audio.clip);
        Assert.Null(bossSounds.audio.clip);
        Host.Run(1.1f);
        Assert.Equal("scene_4", Scene);
    }

    [Fact]
    public void TheStatisticsScreenShowsKillsDeathsSecretsAndTimeThenTheCast()
    {
        // These prefs feed the screen: three of the *_secret_found keys are 1, giving "3 of 8".
        // Hours 1 and minutes 5 give "1:5" with no zero padding.
        PlayerPrefs.SetInt("killCount", 10);
        PlayerPrefs.SetInt("deathCount", 2);
        PlayerPrefs.SetInt("first_secret_found", 1);
        PlayerPrefs.SetInt("fifth_secret_found", 1);
        PlayerPrefs.SetInt("eighth_secret_found", 1);
        PlayerPrefs.SetInt("hours", 1);
        PlayerPrefs.SetInt("minutes", 5);
        Hero();
        Text[] values = Array.ConvertAll(new[] { "Kills", "Deaths", "Secrets", "Time" }, n => Make(n).AddComponent<Text>());
        Make("Stats").Add<CountExplored>(c => { c.killsVal = values[0].gameObject; c.deathVal = values[1].gameObject; c.secretsVal = values[2].gameObject; c.timeVal = values[3].gameObject; });
        GameObject cast = Hidden("Cast");
        Make("Proceed").AddComponent<ProceedToMain>().cast = cast;
        Host.Step(2);
        Assert.Equal(new[] { "13", "2", "3 of 8", "1:5" }, Array.ConvertAll(values, v => v.text));
        Assert.False(cast.activeSelf);
        // The cast stays hidden until cutscene_fin is set and appears on the next step.
        Variables.cutscene_fin = true;
        Host.Step();
        Assert.True(cast.activeSelf);
    }

    [Fact]
    public void TheCameraSnapsToThePlayerInANewSceneAndFollowsPastItsBand()
    {
        GameObject player = PlayerInRoom();
        // The first step snaps the camera to the rounded player position: 100.4 becomes 100 and
        // 50.6 becomes 51.
        player.transform.position = new Vector3(100.4f, 50.6f, 0);
        GameObject camera = Make("Main Camera", 0, 0);
        camera.AddComponent<CameraFollow>();
        Host.Step();
        Assert.Equal(100, camera.transform.position.x);
        Assert.Equal(51, camera.transform.position.y);
        // A rise of 29 units leaves the camera at 51, so the player is still inside the band.
        player.transform.position = new Vector3(100, 80, 0);
        Host.Run(0.5f);
        Assert.Equal(51, camera.transform.position.y);
        // A jump to y 200 starts the follow. The camera is near 100 after half a second and at 160
        // to 162 after two more seconds, so it eases toward the player and does not reach it.
        player.transform.position = new Vector3(100, 200, 0);
        Host.Run(0.5f);
        Assert.InRange(camera.transform.position.y, 95, 105);
        Host.Run(2);
        Assert.InRange(camera.transform.position.y, 160, 162);
    }

    [Fact]
    public void SceneRullerClampsAndRepositionPinsTheCamera()
    {
        GameObject target = Make("Target", 300, 20);
        GameObject follower = Make("Follower", 0, 0);
        // The follower copies the target position clamped to the box: a target at (300, 20) gives
        // (100, 20), and one at (-300, -50) gives (-100, 0).
        follower.Add<SceneRuller>(s => { s.target = target; s.minX = -100; s.maxX = 100; s.minY = 0; s.maxY = 50; s.botchXY = true; });
        GameObject camera = Make("Main Camera", 40, 40);
        Make("Pin").AddComponent<CameraReposition>();
        Host.Step();
        Assert.Equal(new Vector3(100, 20, 0), follower.transform.position);
        // CameraReposition moves the Main Camera from (40, 40) to (0, 0, -10).
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
        target.transform.position = new Vector3(-300, -50, 0);
        Host.Step();
        Assert.Equal(new Vector3(-100, 0, 0), follower.transform.position);
    }

    [Fact]
    public void APixelPerfectCameraSizesFromTheScreenHeightOnEveryWakeAndOtherCamerasTakeTheSize()
    {
        // With a 720-pixel screen, the orthographic size comes out at 72, one tenth of the height.
        Screen.height = 720;
        GameObject size = Make("CameraSize");
        size.AddComponent<CameraSize>();
        // The menu's camera wakes again on each visit in one run.
        for (int visit = 0; visit < 2; visit++)
        {
            // Each pass activates a new hidden camera, so the size must be set on every
            // activation, not once per run.
            GameObject camera = Hidden("Main Camera");
            camera.AddComponent<Camera>().orthographic = true;
            camera.AddComponent<PixelPerfectCamera>().cameraSize = size;
            camera.SetActive(true);
            Assert.Equal(72, camera.GetComponent<Camera>().orthographicSize);
        }
        Camera other = Make("Other Camera").AddComponent<Camera>();
        other.orthographic = true;
        // GetCameraSize copies the already computed size to another camera on the next step.
        other.gameObject.AddComponent<GetCameraSize>();
        Host.Step();
        Assert.Equal(72, other.orthographicSize);
    }

    [Fact]
    public void StarfieldsScrollUntilTheLandscapeArrives()
    {
        GameObject[] fields = { Make("Stars1"), Make("Stars2") };
        foreach (GameObject f in fields) f.AddComponent<SpriteRenderer>().gameObject.AddComponent<AnimStarfield>().speed = new Vector2(0.1f, 0);
        GameObject land = Make("Landscape", 0, 0);
        land.Add<LandscapeMover>(l => { l.target = Make("End", 150, 0).transform; l.background_1 = fields[0]; l.background_2 = fields[1]; });
        // A speed of 0.1 moves the texture offset by about 0.1 in one second. The landscape is at
        // x 100 after one second, compared to zero decimal places, so it moves about 100 units per
        // second.
        Host.Run(1);
        Assert.InRange(fields[0].GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 0.09f, 0.11f);
        Assert.Equal(100, land.transform.position.x, 0);
        Host.Run(1);
        // By then it has stopped at End's x of 150, and the starfield speed has been set to zero.
        Assert.Equal(150, land.transform.position.x);
        Assert.Equal(Vector2.zero, fields[1].GetComponent<AnimStarfield>().speed);
    }

    [Fact]
    public void FloatingFlashingAndWinkingKeepTheirRhythm()
    {
        GameObject floating = Make("Floating", 0, 10);
        floating.AddComponent<FloatingBehavior>();
        GameObject bobbing = Make("Bobbing", 0, 10);
        bobbing.AddComponent<FloatEffect>();
        GameObject flash = Hidden("Flash");
        Make("Flasher").AddComponent<FlashBehavior>().flashed = flash;
        Animator eye = Make("Eye").AddComponent<Animator>();
        EyeWinkBehavior wink = eye.gameObject.AddComponent<EyeWinkBehavior>();
        float low = 10, high = 10, bobLow = 10, bobHigh = 10;
        bool[] flashes = new bool[200];
        // Records the lowest and highest y over 200 single steps and whether the flash is on at
        // each step.
        for (int i = 0; i < 200; i++)
        {
            Host.Step();
            low = Math.Min(low, floating.transform.position.y);
            high = Math.Max(high, floating.transform.position.y);
            bobLow = Math.Min(bobLow, bobbing.transform.position.y);
            bobHigh = Math.Max(bobHigh, bobbing.transform.position.y);
            flashes[i] = flash.activeSelf;
        }
        // Both objects start at y 10: FloatingBehavior swings from about 4 to about 16, and
        // FloatEffect from about 8.35 to about 11.65.
        Assert.InRange(low, 3.7f, 4.1f);
        Assert.InRange(high, 15.9f, 16.3f);
        Assert.InRange(bobLow, 8.3f, 8.4f);
        Assert.InRange(bobHigh, 11.6f, 11.7f);
        // Sampled steps show the flash off at 120, on at 130, off at 150, on at 167 and off at
        // 199.
        Assert.Equal(new[] { false, true, false, true, false }, new[] { flashes[120], flashes[130], flashes[150], flashes[167], flashes[199] });
        Host.Run(0.1f);
        // The eye is winking 0.1 seconds in; resetAnimation returns it to 0, and within five
        // seconds it winks again.
        Assert.Equal(1, eye.GetInteger("AnimState"));
        wink.resetAnimation();
        Assert.Equal(0, eye.GetInteger("AnimState"));
        Host.Run(5);
        Assert.Equal(1, eye.GetInteger("AnimState"));
    }

    [Fact]
    public void RandomSpritesComeFromTheirResourcesFolder()
    {
        // Resources.folder points the resource loader at a temp directory that holds three empty
        // png files under props.
        Resources.folder = Path.Combine(Path.GetTempPath(), "game-tests-resources");
        Directory.CreateDirectory(Path.Combine(Resources.folder, "props"));
        foreach (string n in new[] { "crate", "lamp", "pipe" }) File.WriteAllText(Path.Combine(Resources.folder, "props", n + ".png"), "");
        SpriteRenderer random = Make("Prop").AddComponent<SpriteRenderer>();
        random.gameObject.AddComponent<RandomSprite>().resourceName = "props";
        SpriteRenderer clamped = Make("Prop2").AddComponent<SpriteRenderer>();
        // A currentSprite of 7 is beyond the three files, and it lands on pipe, the last of them.
        clamped.gameObject.Add<RandomSprite>(r => { r.resourceName = "props"; r.currentSprite = 7; });
        Host.Step();
        Assert.Contains(random.sprite.name, new[] { "crate", "lamp", "pipe" });
        Assert.Equal("pipe", clamped.sprite.name);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheBackgroundTrickShowsTheOceanViewUntilItIsSeen(bool seen)
    {
        // Until oceanView is set, the special background shows; once it is seen, the regular
        // background, enemies and spikes stay active instead.
        Hero().oceanView = seen;
        GameObject special = Hidden("Special"), regular = Make("Regular"), enemies = Make("Enemies");
        Make("Trick").Add<BackgroundTrick>(b =>
        {
            b.specialBG = special; b.regularBG = regular; b.enemies = enemies;
            b.lamps = Make("Lamps"); b.screens = Make("Screens"); b.lights = Make("Lights"); b.spikes = Make("Spikes");
        });
        Host.Step();
        Assert.Equal(!seen, special.activeSelf);
        Assert.Equal(seen, regular.activeSelf && enemies.activeSelf && GameObject.Find("Spikes"));
    }

    [Fact]
    public void ExplosionsAndDustRemoveThemselvesPartsFlyAndKeptObjectsSurviveALoad()
    {
        GameObject parts = Prefab("Part");
        parts.AddComponent<SpriteRenderer>();
        parts.AddComponent<Rigidbody2D>();
        GameObject barrel = Make("Barrel");
        barrel.AddComponent<Explode>().bodyParts = parts.AddComponent<BodyParts>();
        GameObject explosion = Make("Explosion");
        explosion.AddComponent<Explosion>();
        GameObject dust = Make("Dust");
        dust.AddComponent<DustEffect>();
        GameObject debris = Make("Debris");
        debris.AddComponent<Destroy>();
        GameObject kept = Make("Kept");
        kept.AddComponent<DontDestroy>();
        Host.Step();
        // OnExplode is sent as a message, so it reaches the method without a typed reference.
        barrel.SendMessage("OnExplode");
        explosion.SendMessage("OnExplode");
        UnityEngine.Object.Destroy(dust.GetComponent<DustEffect>());
        UnityEngine.Object.Destroy(debris.GetComponent<Destroy>());
        Host.Step();
        // Barrel and explosion remove themselves after exploding, and dust and debris are gone one
        // step after their components are destroyed.
        Assert.False(barrel || explosion || dust || debris);
        // The barrel spawns eight clones of the Part prefab, each with an upward velocity.
        Assert.Equal(8, Host.FindAll("Part(Clone)").Count);
        Assert.True(Host.FindAll("Part(Clone)").TrueForAll(p => p.GetComponent<Rigidbody2D>().velocity.y > 0));
        // Loading scene_4 keeps the DontDestroy object and clears the spawned parts.
        Application.LoadLevel("scene_4");
        Host.Step();
        Assert.True(kept);
        Assert.Empty(Host.FindAll("Part(Clone)"));
    }

    [Fact]
    public void ALeftClickOpensTheMoreGamesLink()
    {
        Make("MoreGames").AddComponent<ArmorGames>();
        Host.Step();
        // Nothing opens before the click, and a single Mouse0 tap opens exactly one link.
        Assert.Empty(Host.openedURLs);
        Tap(KeyCode.Mouse0);
        Assert.Equal(new[] { "http://armor.ag/MoreGames" }, Host.openedURLs);
    }
}
