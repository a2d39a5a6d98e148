/*
 * Tests the cutscene flow against a simulated host: a level cutscene run by CutsceneManager and
 * CutsceneBehavior, and the manager's choice of what to load for each scene and hero flag. It also
 * covers the standalone cutscene scenes built by CutsceneScene and Dialog, the intro dialog with
 * its fade, and timer-driven scene switches. Each test builds its objects, advances time with
 * Host.Step and Host.Run, then checks text, flags, object activity and the current Scene. The gui
 * and actor fields are filled by CutsceneScene and read by Dialog, so a test must call
 * CutsceneScene before Dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>Jobs 21 and 22: cutscenes in the levels, the cutscene scenes and the intro.</summary>
public class CutsceneTests : IDisposable
{
    /// <summary>
    /// Every test starts in scene_2; the theory and CutsceneScene then reset again to their own
    /// scene.
    /// </summary>
    public CutsceneTests() => Reset("scene_2");

    /// <summary>
    /// Runs after each test, so an error logged during the run fails the test even when all its
    /// asserts passed.
    /// </summary>
    public void Dispose() => Assert.Empty(Host.errors);

    [Fact]
    public void ALevelCutsceneTypesItsLinesAdvancesOnKeysAndTouchThenIsMarkedSeen()
    {
        GameObject player = PlayerInRoom("scene_2", 2);
        CutsceneManager manager = GameObject.Find("CutManager").GetComponent<CutsceneManager>();
        manager.dialogGUI.AddComponent<AudioSource>();
        Text text = manager.dialogGUI.AddComponent<Text>();
        // The dialog object gets its AudioSource and Text before the behaviour is added, so both
        // exist by the time the behaviour first runs.
        CutsceneBehavior cutscene = manager.dialogGUI.Add<CutsceneBehavior>(c =>
        {
            // Each NEWLINE marker is expected to show as a real line break, so "Wake
            // upNEWLINEhero" must end up as "Wake up\nhero".
            c.textarea = text; c.arrow = Hidden("Arrow"); c.cutsceneManager = manager.gameObject; c.strings = new[] { "Wake upNEWLINEhero", "Go on now" };
        });
        Host.Step();
        Assert.True(manager.cutscene.activeSelf && manager.dialogGUI.activeSelf);
        // While the cutscene shows, three steps of holding RightArrow must leave the player's
        // horizontal velocity at 0.
        Host.Press(KeyCode.RightArrow);
        Host.Step(3);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);
        Host.Release(KeyCode.RightArrow);

        // After 1.2 s the first line is only partly typed: it begins with "Wak" but is not yet
        // complete.
        Host.Run(1.2f);
        Assert.StartsWith("Wak", text.text);
        Assert.NotEqual("Wake up\nhero", text.text);
        // A key while the line is typing completes it at once and shows the arrow; the next input
        // moves on to the next line.
        Tap(KeyCode.Space);
        Host.Run(0.1f);
        Assert.Equal("Wake up\nhero", text.text);
        Assert.True(cutscene.arrow.activeSelf);
        // A screen touch advances the dialog the same way as a key.
        cutscene.TouchedScreen();
        Host.Run(0.1f);
        Assert.StartsWith("G", text.text);
        Assert.NotEqual("Go on now", text.text);
        Tap(KeyCode.Z);
        Host.Run(0.1f);
        Assert.Equal("Go on now", text.text);
        // Z on the fully shown last line ends the cutscene: cutscene01 is set and both the
        // cutscene and dialog GUI are hidden.
        Tap(KeyCode.Z);
        Assert.True(Variables.cutscene01);
        Assert.False(manager.cutscene.activeSelf || manager.dialogGUI.activeSelf);
    }

    /// <summary>
    /// Each row gives the starting scene, a HeroVariables field set true beforehand ("" for none)
    /// and the scene expected after one step. For example, scene_38 loads scene_boss_spider unless
    /// firstBossDefeated is set, and scene_39 stays put unless doubleJump is set, in which case it
    /// goes to scene_42.
    /// </summary>
    [Theory]
    [InlineData("scene_2", "cutscene01", "scene_2")]
    [InlineData("scene_15", "", "scene_cutscene_1")]
    [InlineData("scene_38", "", "scene_boss_spider")]
    [InlineData("scene_38", "firstBossDefeated", "scene_38")]
    [InlineData("scene_39", "", "scene_39")]
    [InlineData("scene_39", "doubleJump", "scene_42")]
    [InlineData("scene_80", "", "scene_cutscene_4")]
    public void TheCutsceneManagerShowsOrLoadsOnlyWhatIsDue(string scene, string flag, string expected)
    {
        Reset(scene);
        HeroVariables hero = Hero();
        // Reflection sets the named public field, so each flag must match a HeroVariables field
        // name exactly.
        if (flag != "") typeof(HeroVariables).GetField(flag).SetValue(hero, true);
        Room(scene);
        Host.Step();
        Assert.Equal(expected, Scene);
        // In every row no Cutscene object may remain findable.
        Assert.False(GameObject.Find("Cutscene"));
    }

    /// <summary>
    /// Set by CutsceneScene and read by Dialog, so they always refer to the scene built last.
    /// </summary>
    GameObject gui;
    GameObject actor;

    /// <summary>A cutscene scene: the dialog GUI, its typed dialog and the dark hero.</summary>
    CutsceneDialog CutsceneScene(string scene)
    {
        Reset(scene);
        Hero();
        Level(scene);
        gui = Make("GUI");
        actor = Make("DarkHero", 0, 0);
        actor.AddComponent<Animator>();
        actor.AddComponent<SpriteRenderer>();
        // The dark hero runs toward a Target at x 60 and names scene_fin as the scene that
        // follows.
        actor.Add<DarkHero>(d => { d.target = Make("Target", 60, 0).transform; d.currentScene = scene; d.nextScene = "scene_fin"; });
        GameObject text = Make("Text", 0, 0, gui);
        gui.Add<introAnimationBehavior>(i => { i.txtBox = text; i.invButton = Make("Button", 0, 0, gui); i.dialogBox = Make("Dialog", 0, 0, gui); });
        // Returns the intro dialog with the single line "Run!"; a test can replace its strings
        // before typing begins.
        return Dialog(text, "Run!");
    }

    CutsceneDialog Dialog(GameObject text, string line)
    {
        // Attaches a one-line CutsceneDialog to the text object and wires in the shared gui and
        // actor, so CutsceneScene must have run first.
        text.AddComponent<AudioSource>();
        return text.Add<CutsceneDialog>(d => { d.gui = gui; d.actor = actor; d.textarea = text.AddComponent<Text>(); d.arrow = Hidden("Arrow"); d.strings = new[] { line }; });
    }

    static void FinishDialog()
    {
        // The first Space completes the typing line and the second dismisses it, as the level
        // cutscene test shows.
        Tap(KeyCode.Space);
        Tap(KeyCode.Space);
    }

    [Fact]
    public void TheThirdCutsceneGoesFromTheDialogToTheDevilsThenTheDarkHeroRuns()
    {
        CutsceneDialog first = CutsceneScene("scene_cutscene_3");
        GameObject devilText = Make("DevilText", 0, 0, gui);
        gui.Add<DevilAnimationBehavior>(d => { d.txtBox = devilText; d.invButton = Make("DevilButton", 0, 0, gui); d.dialogBox = Make("DevilDialog", 0, 0, gui); });
        Dialog(devilText, "Mine!");
        // The intro's dialog box appears by 3.1 s, while the devils' box does not; by 4.2 s "Run!"
        // has begun typing.
        Host.Run(3.1f);
        Assert.True(GameObject.Find("Dialog"));
        Assert.False(GameObject.Find("DevilDialog"));
        Host.Run(1.1f);
        Assert.StartsWith("R", first.textarea.text);

        // Closing the intro dialog hides it, the devils' dialog appears 0.2 s later, and closing
        // that one sets cutscene11 but not cutscene10.
        FinishDialog();
        Assert.False(GameObject.Find("Dialog"));
        Host.Run(0.2f);
        Assert.True(GameObject.Find("DevilDialog"));
        Assert.False(Variables.cutscene11);
        FinishDialog();
        Assert.False(GameObject.Find("DevilDialog"));
        Assert.True(Variables.cutscene11);
        Assert.False(Variables.cutscene10);
        // AnimState 1 marks the dark hero as running once the devils' dialog closes.
        Assert.Equal(1, actor.GetComponent<Animator>().GetInteger("AnimState"));
        Host.Run(0.5f);
        // Half a second of running puts the hero between x 20 and 40 on the way to its target at
        // 60.
        Assert.InRange(actor.transform.position.x, 20, 40);
    }

    [Fact]
    public void TheFirstCutsceneBreaksLaterLinesTooAndEndsWithTheDarkHeroRunning()
    {
        CutsceneDialog dialog = CutsceneScene("scene_cutscene_1");
        // Changing the strings before the dialog opens at 4 s adds a second line, which checks
        // that NEWLINE is also turned into a break after the first line.
        dialog.strings = new[] { "Run!", "NowNEWLINEgo" };
        Host.Run(4.1f);
        FinishDialog();
        Host.Run(0.5f);
        Assert.Equal("Now\ngo", dialog.textarea.text);
        FinishDialog();
        Assert.False(GameObject.Find("Dialog"));
        Assert.True(Variables.cutscene05);
        Host.Run(1.1f);
        // After 1.1 s more the hero stands exactly on the target at x 60, so it stops there and
        // does not overshoot.
        Assert.Equal(60, actor.transform.position.x);
    }

    [Fact]
    public void TheLastCutsceneFadesTheDarkHeroOutAndLoadsTheNextScene()
    {
        CutsceneScene("scene_cutscene_4");
        Host.Run(3.1f);
        FinishDialog();
        Assert.True(Variables.cutscene14);
        Host.Run(1);
        // One second into the fade the hero's alpha is about half while the scene is unchanged;
        // scene_fin must load within another 3.2 s.
        Assert.InRange(actor.GetComponent<Renderer>().material.color.a, 0.4f, 0.6f);
        Assert.Equal("scene_cutscene_4", Scene);
        Assert.True(RunUntil(() => Scene == "scene_fin", 3.2f));
    }

    static Fading FadeCanvas(string next = "")
    {
        // Builds a Fading whose panel has a CanvasGroup; next defaults to "", as in the intro
        // test, where NextSceneBehavior names the next scene instead.
        GameObject canvas = Make("FadeCanvas");
        GameObject panel = Make("Panel", 0, 0, canvas);
        panel.AddComponent<CanvasGroup>();
        return canvas.Add<Fading>(f => { f.panel = panel; f.nextLevelName = next; });
    }

    [Fact]
    public void TheIntroDialogBreaksLaterLinesTooAndFadesToTheNextScene()
    {
        Fading fading = FadeCanvas();
        // The intro's target, scene_1, comes from NextSceneBehavior.next_scene, since this
        // Fading's nextLevelName is left empty.
        Make("NextScene").AddComponent<NextSceneBehavior>().next_scene = "scene_1";
        GameObject text = Make("Text");
        text.AddComponent<AudioSource>();
        text.Add<IntroDialog>(d => { d.textarea = text.AddComponent<Text>(); d.arrow = Hidden("Arrow"); d.strings = new[] { "Long ago", "FarNEWLINEaway" }; });
        Host.Run(1.1f);
        FinishDialog();
        Host.Run(0.5f);
        Assert.Equal("Far\naway", text.GetComponent<Text>().text);
        // The fade panel stays off until the last line is dismissed; then it turns on, and scene_1
        // must load within 1.2 s.
        Assert.False(fading.panel.activeSelf);
        FinishDialog();
        Assert.True(fading.panel.activeSelf);
        Assert.Equal("scene_2", Scene);
        Assert.True(RunUntil(() => Scene == "scene_1", 1.2f));
    }

    /// <summary>
    /// Each behaviour must keep its dialog hidden until its delay (3, 4.8 or 2.4 s) and show it
    /// then; the check falls 0.1 s before and 0.1 s after.
    /// </summary>
    [Theory]
    [InlineData(typeof(introAnimationBehavior), 3f)]
    [InlineData(typeof(caveAnimBehavior), 4.8f)]
    [InlineData(typeof(endAnimBehaviod), 2.4f)]
    public void AnimatedScenesShowTheirDialogOnTime(Type type, float seconds)
    {
        GameObject water = Make("Water");
        // dynamic lets one test set the same-named fields on three unrelated component types; a
        // missing field fails only at run time.
        dynamic scene = Make("Scene").AddComponent(type);
        scene.txtBox = Make("Text");
        scene.invButton = Make("Button");
        scene.dialogBox = Make("Box");
        // Only caveAnimBehavior is given boilingWater, yet Water must be findable at the end in
        // every row.
        if (type == typeof(caveAnimBehavior)) scene.boilingWater = water;
        Host.Run(seconds - 0.1f);
        Assert.False(GameObject.Find("Box") || GameObject.Find("Text"));
        Host.Run(0.2f);
        Assert.True(GameObject.Find("Box") && GameObject.Find("Text") && GameObject.Find("Button") && GameObject.Find("Water"));
    }

    [Fact]
    public void TimersSwitchScenesAndTheLogoAnimates()
    {
        // switchAfter loads next_scene after about 3.5 s: the scene is still scene_2 at 3.4 s and
        // scene_intro_1 by 3.6 s.
        Make("NextScene").AddComponent<NextSceneBehavior>().next_scene = "scene_intro_1";
        Make("Switch").AddComponent<switchAfter>();
        Animator logo = Make("Logo").AddComponent<Animator>();
        logo.gameObject.AddComponent<LogoTransition>();
        Host.Run(2.1f);
        // By 2.1 s the logo's animState is 1, and the backToIdle message sets it straight back to
        // 0.
        Assert.Equal(1, logo.GetInteger("animState"));
        logo.SendMessage("backToIdle");
        Assert.Equal(0, logo.GetInteger("animState"));
        Host.Run(1.3f);
        Assert.Equal("scene_2", Scene);
        Host.Run(0.2f);
        Assert.Equal("scene_intro_1", Scene);

        // An Invoke timer with a Fading that names scene_enter leaves the scene unchanged at 4.9 s
        // and must load scene_enter within 1.2 s more.
        FadeCanvas("scene_enter");
        Make("Timer").AddComponent<Invoke>();
        Host.Run(4.9f);
        Assert.Equal("scene_intro_1", Scene);
        Assert.True(RunUntil(() => Scene == "scene_enter", 1.2f));
    }
}
