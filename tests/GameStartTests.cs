/*
 * Tests starting a new game, continuing a saved one and saving at terminals and signs through
 * StartGame, DeployBehaviour, LoadSavedGane, SaveGameBehavior and SaveGame. The checks cover
 * PlayerPrefs, HeroVariables and where the Player lands. Menu builds the title scene's StartGame,
 * and OnLoad registers DeployRoom to build the target room when its scene loads, so a test that
 * switches scenes registers it before calling StartNewGame or ContinueGame. Play time accrues into
 * the PlayerPrefs "minutes" and "hours" keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>Jobs 1 to 3: new game, continue, save at a terminal.</summary>
public class GameStartTests : System.IDisposable
{
    public void Dispose() => Assert.Empty(Host.errors);

    public GameStartTests() => Reset("scene_enter");

    static StartGame Menu()
    {
        // A hero and the scene_enter level are built before StartGame, whose firstScene is
        // scene_1.
        Hero();
        Level("scene_enter");
        return Make("Manager").Add<StartGame>(s => s.firstScene = "scene_1");
    }

    /// <summary>A room as its scene file would build it, with its deploy points and the Player.</summary>
    static void DeployRoom(string scene, int number)
    {
        Room(scene, number);
        // Three numbered deploy points and the saved point at (200, 56); the Player starts at
        // (-100, 100) so a test can tell which point it was moved to.
        Make("Deploy_0", 40, 24);
        Make("Deploy_1", 300, 24);
        Make("Deploy_2", 600, 24);
        Make("Deploy_saved", 200, 56);
        Player(-100, 100).AddComponent<DeployBehaviour>();
    }

    [Fact]
    public void NewGameClearsProgressLoadsTheFirstRoomAndCountsPlayTime()
    {
        // Progress left by an earlier game, which a new game must clear along with the in-memory
        // flags set below.
        PlayerPrefs.SetInt("foundKnife", 1);
        PlayerPrefs.SetInt("deathCount", 4);
        PlayerPrefs.SetString("scene", "scene_9");
        StartGame start = Menu();
        Variables.knifeShoot = true;
        Variables.lives = 3;
        OnLoad("scene_1", () => DeployRoom("scene_1", 0));
        Host.Step();

        start.StartNewGame();
        Host.Step(2);

        Assert.Equal("scene_1", Scene);
        Assert.Equal(new Vector3(40, 24, 0), GameObject.Find("Player").transform.position);
        Assert.Equal(0, PlayerPrefs.GetInt("foundKnife"));
        Assert.Equal(0, PlayerPrefs.GetInt("deathCount"));
        Assert.Equal("", PlayerPrefs.GetString("scene"));
        Assert.False(Variables.knifeShoot);
        Assert.Equal(1, Variables.lives);
        // One minute of play writes minutes = 1 to PlayerPrefs.
        Host.Run(60);
        Assert.Equal(1, PlayerPrefs.GetInt("minutes"));
    }

    [Fact]
    public void ANewGameAfterAPlayedGameKeepsNoneOfItsFlags()
    {
        // Continuing loads these keys into Variables, where foundMapThree appears as gameMapThree;
        // cutscene14 is set by hand, and the new game must clear every one of them.
        foreach (string key in new[] { "foundMapThree", "cutscene05", "eighth_secret_found", "first_trigger_active", "oceanView", "savedGame" })
        {
            PlayerPrefs.SetInt(key, 1);
        }
        StartGame start = Menu();
        Host.Step();
        Variables.ContinueGame();
        Variables.cutscene14 = true;
        start.StartNewGame();
        HeroVariables hero = Variables;
        Assert.False(hero.gameMapThree || hero.cutscene05 || hero.cutscene14 || hero.eighth_secret_found || hero.first_trigger_active || hero.oceanView || hero.savedGame);
    }

    [Fact]
    public void PlayTimeCountsOnceAfterARestart()
    {
        StartGame start = Menu();
        OnLoad("scene_1", () => DeployRoom("scene_1", 0));
        Host.Step();
        start.StartNewGame();
        Host.Run(30);
        // After a death, the restart scene's LoadSavedGane continues the game.
        Make("Loader").AddComponent<LoadSavedGane>().manager = Make("Manager").Add<StartGame>(s => s.firstScene = "scene_1").gameObject;
        Host.Step(2);
        Host.Run(60);
        Assert.Equal(1, PlayerPrefs.GetInt("minutes"));
    }

    [Fact]
    public void AnHourOfPlayTurnsTheHourAfterFiftyNineMinutes()
    {
        StartGame start = Menu();
        Host.Step();
        Variables.StartNewGame();
        // 58 plus one minute gives 59; the next minute rolls over to 0 minutes and 1 hour in
        // PlayerPrefs.
        Variables.minutes = 58;
        Host.Run(60);
        Assert.Equal(59, Variables.minutes);
        Host.Run(60);
        Assert.Equal(0, PlayerPrefs.GetInt("minutes"));
        Assert.Equal(1, PlayerPrefs.GetInt("hours"));
    }

    [Fact]
    public void ContinueInALaterRunRestoresTheSaveAndDeploysAtTheSavePoint()
    {
        PlayerPrefs.SetString("scene", "scene_7");
        PlayerPrefs.SetInt("savedGame", 1);
        PlayerPrefs.SetInt("firstExtraLive", 1);
        PlayerPrefs.SetInt("secondExtraLive", 1);
        PlayerPrefs.SetInt("doubleJump", 1);
        // Host.Reset comes after the prefs are written, standing for a later run with the save on
        // disk.
        Host.Reset("scene_enter");
        StartGame start = Menu();
        OnLoad("scene_7", () => DeployRoom("scene_7", 7));
        Host.Step();

        start.ContinueGame();
        Host.Step(2);

        Assert.Equal("scene_7", Scene);
        // The player lands on Deploy_saved and hears "deploy", with 1 + 2 extra lives = 3,
        // doubleJump restored, and savedGame false afterwards.
        Assert.Equal(new Vector3(200, 56, 0), GameObject.Find("Player").transform.position);
        Assert.Equal("deploy", Variables.audio.clip.name);
        Assert.Equal(3, Variables.lives);
        Assert.True(Variables.doubleJump);
        Assert.False(Variables.savedGame);
    }

    [Fact]
    public void ContinueWithNothingSavedStartsInTheFirstRoomAtDeployZero()
    {
        StartGame start = Menu();
        OnLoad("scene_1", () => DeployRoom("scene_1", 0));
        Host.Step();
        start.ContinueGame();
        Host.Step(2);
        Assert.Equal("scene_1", Scene);
        Assert.Equal(new Vector3(40, 24, 0), GameObject.Find("Player").transform.position);
        // With no save, continuing behaves like a new game: scene_1, Deploy_0 and 1 life.
        Assert.Equal(1, Variables.lives);
    }

    [Fact]
    public void DeploySavedIsUsedOnlyInTheSavedScene()
    {
        PlayerPrefs.SetString("scene", "scene_7");
        Hero().savedGame = true;
        PlayerPrefs.SetInt("roomID", 7);
        // The save names scene_7, room 7, but scene_8 room 8 is built, so Deploy_0 is used and
        // savedGame stays true.
        DeployRoom("scene_8", 8);
        Host.Step();
        Assert.Equal(new Vector3(40, 24, 0), GameObject.Find("Player").transform.position);
        Assert.True(Variables.savedGame);
    }

    static GameObject Terminal(GameObject player)
    {
        GameObject terminal = Make("SaveTerminal", 50, 24);
        GameObject info = Make("Info");
        // The info object carries Desapear with a hidden SaveBar that the save shows and later
        // hides.
        info.AddComponent<Desapear>().savebar = Hidden("SaveBar");
        terminal.Add<SaveGameBehavior>(s => { s.Arrow = Hidden("Arrow"); s.saveBeam = Hidden("Beam"); s.sceneName = "scene_3"; s.player = player; s.info = info; });
        return terminal;
    }

    [Fact]
    public void UpAtASaveTerminalSavesRefillsHoldsAndShowsTheNotice()
    {
        GameObject player = PlayerInRoom();
        GameObject terminal = Terminal(player);
        Variables.max_lives = 2;
        Variables.doubleJump = true;
        Host.Step();

        // Touching the terminal and pressing Up saves the scene and doubleJump, refills lives to
        // max_lives 2, holds Walk and turns the beam on.
        Touch(terminal, player);
        Tap(KeyCode.UpArrow);

        Assert.Equal("scene_3", PlayerPrefs.GetString("scene"));
        Assert.Equal(1, PlayerPrefs.GetInt("doubleJump"));
        Assert.Equal(2, Variables.lives);
        Assert.True(player.GetComponent<Walk>().holdOn);
        Assert.True(GameObject.Find("Beam"));
        // After 1 s the jump hold is released, the beam is off and the save bar shows; 3 s later
        // the bar is gone.
        Host.Run(1);
        Assert.False(player.GetComponent<Jump>().holdOn);
        Assert.False(GameObject.Find("Beam"));
        Assert.True(GameObject.Find("SaveBar"));
        Host.Run(3);
        Assert.False(GameObject.Find("SaveBar"));
    }

    [Fact]
    public void UpOutsideTheTerminalOrAfterLeavingSavesNothing()
    {
        GameObject player = PlayerInRoom();
        GameObject terminal = Terminal(player);
        Host.Step();
        // Up before touching the terminal, and Up again after leaving it, must save nothing and
        // set no hold.
        Tap(KeyCode.UpArrow);
        Touch(terminal, player);
        Leave(terminal, player);
        Tap(KeyCode.UpArrow);
        Assert.Equal(0, PlayerPrefs.GetInt("savedGame"));
        Assert.False(player.GetComponent<Walk>().holdOn);
    }

    [Fact]
    public void UpAtASaveSignSavesAndShowsTheSavedSprite()
    {
        GameObject player = PlayerInRoom();
        GameObject sign = Make("SaveSign", 50, 24);
        SpriteRenderer look = sign.AddComponent<SpriteRenderer>();
        sign.Add<SignScript>(s => { s.Arrow = Hidden("Arrow"); s.Sign = Hidden("Text"); });
        Sprite[] sprites = { new Sprite { name = "unsaved" }, new Sprite { name = "saved" } };
        sign.Add<SaveGame>(s => { s.sprites = sprites; s.resourceName = ""; s.sceneName = "scene_3"; });
        // Starting from 0 lives shows that saving at the sign refills lives to 1.
        Variables.lives = 0;
        Host.Step();

        Touch(sign, player);
        Tap(KeyCode.UpArrow);

        Assert.Equal("scene_3", PlayerPrefs.GetString("scene"));
        Assert.Equal(1, Variables.lives);
        // sprites[1] is the look expected after saving, and the sign's text is shown.
        Assert.Same(sprites[1], look.sprite);
        Assert.True(GameObject.Find("Text"));
    }
}
