/*
 * Exercises the item scripts (chests, ability chests, touch pickups and the map screen) in a
 * freshly reset scene_3 with a player already placed in a room. Each test builds its objects with
 * the World helpers and steps the host once before any input. It then drives input through Touch
 * and Tap and checks the HeroVariables flags, the saved PlayerPrefs and which objects are active.
 * Dispose runs after every test and fails it if the host logged any error, so a script that throws
 * still fails even when the assertions pass.
 */
using System;
using UnityEngine;
using Xunit;
using static World;

/// <summary>Jobs 9 and 10: chests, pickups and the map.</summary>
public class ItemTests : System.IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after each fact and each theory row, so this check covers every case,
    /// not just the last one.
    /// </summary>
    public void Dispose() => Assert.Empty(Host.errors);

    /// <summary>
    /// Set in the constructor; xUnit makes a new instance per test, so every test gets its own
    /// player in its own reset scene.
    /// </summary>
    readonly GameObject player;

    public ItemTests()
    {
        // The reset must come first so that the player is placed into the fresh scene rather than
        // into whatever an earlier test left behind.
        Reset("scene_3");
        player = PlayerInRoom();
    }

    /// <summary>
    /// Reads a HeroVariables field by name through reflection, so theory rows can give their flag
    /// as a string. A misspelt or non-public name makes GetField return null and the call then
    /// throws, and a non-bool field makes the cast throw.
    /// </summary>
    static bool Flag(string name) => (bool)typeof(HeroVariables).GetField(name).GetValue(Variables);

    /// <summary>
    /// Builds a ChestBehavior whose arrow, button and info start hidden and whose locked look
    /// starts visible. The wall is set only for a chest tied to a secret wall, as chest2 is below.
    /// </summary>
    static ChestBehavior Chest(string name, GameObject wall = null) =>
        Make("Chest").Add<ChestBehavior>(c =>
        {
            c.chestName = name; c.arrow = Hidden("Arrow"); c.button = Hidden("Button"); c.info = Hidden("Info");
            c.chestLocked = Make("Locked"); c.secretWall = wall;
        });

    /// <summary>
    /// The weapon chest opens on Up while it is touched, map3 opens through openFromMobile without
    /// any touch, and chest2 opens on Up and clears its wall. After all three, the map and its
    /// third piece are owned but the second piece is not, and three seconds later the weapon
    /// chest's notice is hidden again.
    /// </summary>
    [Fact]
    public void ChestsGrantTheirRewardByUpOrTouchAndShowTheNotice()
    {
        ChestBehavior weapon = Chest("weapon");
        GameObject wall = Make("SecretWall");
        wall.AddComponent<SpriteRenderer>();
        wall.AddComponent<SecretWallBehavior>();
        ChestBehavior secret = Chest("chest2", wall);
        ChestBehavior map = Chest("map3");
        Host.Step();

        Touch(weapon.gameObject, player);
        Tap(KeyCode.UpArrow);
        Assert.True(Variables.knifeShoot);
        Assert.True(player.GetComponent<HeroAbilityes>().knifeShoot);
        Assert.True(weapon.info.activeSelf);
        Assert.Equal("powerup", Variables.audio.clip.name);
        map.openFromMobile();
        Touch(secret.gameObject, player);
        Tap(KeyCode.UpArrow);
        Assert.True(Variables.gameMap && Variables.gameMapThree && !Variables.gameMapTwo);
        Assert.Equal(1, PlayerPrefs.GetInt("second_secret_found"));
        // Alpha 0 shows the secret wall was made see-through as part of opening chest2.
        Assert.Equal(0, wall.GetComponent<SpriteRenderer>().material.color.a);
        Assert.False(secret.chestLocked.activeSelf);
        Host.Run(3);
        Assert.False(weapon.info.activeSelf);
    }

    [Fact]
    public void AChestWhoseRewardIsOwnedStaysTaken()
    {
        // The reward is granted before the chest exists, so the chest starts out already opened
        // with its lock hidden. A later Up must not grant the life again, which is why max_lives
        // stays at 2.
        Variables.extraLifeFound();
        ChestBehavior chest = Chest("firstextralife");
        Host.Step();
        Assert.True(chest.opened);
        Assert.False(chest.chestLocked.activeSelf);
        Touch(chest.gameObject, player);
        Tap(KeyCode.UpArrow);
        Assert.Equal(2, Variables.max_lives);
        Assert.False(chest.arrow.activeSelf);
    }

    [Fact]
    public void AChestStartedBeforeHeroVariablesExistsOpensOnceItDoes()
    {
        // HeroVariables is inactive when the chest is created and is switched on only by
        // ShowOnStart during the first step. The grant on Up proves the chest still reached the
        // hero after its own start.
        GameObject hero = Variables.gameObject;
        hero.SetActive(false);
        ChestBehavior chest = Chest("weapon");
        Make("LaterScript").AddComponent<ShowOnStart>().target = hero;
        Host.Step();
        Touch(chest.gameObject, player);
        Tap(KeyCode.UpArrow);
        Assert.True(Variables.knifeShoot);
    }

    /// <summary>
    /// Pairs each ability chest type with the HeroVariables field that Flag reads after that chest
    /// is opened.
    /// </summary>
    public static TheoryData<Type, string> Chests => new TheoryData<Type, string>
    {
        { typeof(FoundKnife), "knifeShoot" }, { typeof(FoundMap), "gameMap" }, { typeof(FoundDoubleJump), "doubleJump" },
        { typeof(FoundFirstExtraLive), "firstExtraLive" }, { typeof(FoundSecondExtraLive), "secondExtraLive" }, { typeof(FoundWallSlide), "wallSlide" },
    };

    [Theory]
    [MemberData(nameof(Chests))]
    public void AbilityChestsGrantByUpAndShowTheirSignForFourSeconds(Type type, string flag)
    {
        GameObject go = Make("AbilityChest");
        // dynamic binds chest, Arrow and Sign at run time for whichever type the row gives; a type
        // without one of these fields throws a RuntimeBinderException.
        dynamic chest = go.AddComponent(type);
        chest.chest = Make("ChestLook");
        chest.Arrow = Hidden("Arrow");
        chest.Sign = Hidden("Sign");
        Host.Step();
        // This Up is tapped before any touch and must grant nothing.
        Tap(KeyCode.UpArrow);
        Assert.False(Flag(flag));

        Touch(go, player);
        Tap(KeyCode.UpArrow);
        Assert.True(Flag(flag));
        // GameObject.Find returns only active objects, so these two checks show that Sign was
        // shown and that ChestLook was hidden or removed.
        Assert.True(GameObject.Find("Sign"));
        Assert.False(GameObject.Find("ChestLook"));
        Assert.Equal("ability", player.GetComponent<PlayerSounds>().audio.clip.name);
        // 4.1 seconds passes the four-second sign time with a small margin.
        Host.Run(4.1f);
        Assert.False(GameObject.Find("Sign"));
    }

    /// <summary>
    /// Each touch pickup type, the flag it sets and the bar it shows: both extra-life stations use
    /// MedkitBar, the other four use InfoBar.
    /// </summary>
    public static TheoryData<Type, string, string> Stations => new TheoryData<Type, string, string>
    {
        { typeof(FoundWeapon), "knifeShoot", "InfoBar" }, { typeof(FoundMapStation), "gameMap", "InfoBar" },
        { typeof(FoundDoublwJumpStation), "doubleJump", "InfoBar" }, { typeof(FoundFirstExtraLifeStation), "firstExtraLive", "MedkitBar" },
        { typeof(FoundSecondExtraLifeStation), "secondExtraLive", "MedkitBar" }, { typeof(FoundWallStickStation), "wallSlide", "InfoBar" },
    };

    [Theory]
    [MemberData(nameof(Stations))]
    public void PickupsGrantOnTouchShowTheirNoticeAndGoThenStayGone(Type type, string flag, string bar)
    {
        GameObject info = Make("Info");
        // All three bars start hidden, so the test can see which one the station turns on.
        info.Add<Desapear>(d => { d.infobar = Hidden("InfoBar"); d.medkitbar = Hidden("MedkitBar"); d.savebar = Hidden("SaveBar"); });
        GameObject station = Make("Station");
        ((dynamic)station.AddComponent(type)).info = info;
        Host.Step();
        Touch(station, player);
        Host.Step();
        Assert.True(Flag(flag));
        // A destroyed UnityEngine.Object converts to false, so this checks that the station
        // removed itself one step after the touch.
        Assert.False(station);
        Assert.True(GameObject.Find(bar));
        Assert.Equal("powerup", player.GetComponent<PlayerSounds>().audio2.clip.name);
        Host.Run(3);
        Assert.False(GameObject.Find(bar));

        // A second station of the same type, made after the flag is owned, must deactivate itself
        // within two steps without being touched.
        GameObject again = Make("Station");
        again.AddComponent(type);
        Host.Step(2);
        Assert.False(again.activeSelf);
    }

    /// <summary>
    /// Builds the map screen with its panel and the second to fourth pieces all hidden, so each
    /// test sees only what the script turns on.
    /// </summary>
    static mapScriptBehavior Map() =>
        Make("mapGUI").Add<mapScriptBehavior>(m =>
        {
            m.showMap = Hidden("Map"); m.secondMapPiece = Hidden("Map2"); m.thirdMapPiece = Hidden("Map3"); m.fourthMapPiece = Hidden("Map4");
        });

    /// <summary>
    /// M does nothing until gameMap is set. With only the third piece owned, M shows the panel and
    /// that piece alone. While the map is open, holding Right for two steps leaves the player's x
    /// velocity at 0, and a second M hides everything and clears active.
    /// </summary>
    [Fact]
    public void MOpensTheMapWithTheOwnedPiecesOnceTheFirstIsOwnedAndClosesIt()
    {
        mapScriptBehavior map = Map();
        Host.Step();
        Tap(KeyCode.M);
        Assert.False(map.showMap.activeSelf);

        Variables.gameMap = true;
        Variables.gameMapThree = true;
        Tap(KeyCode.M);
        Assert.True(map.showMap.activeSelf && map.thirdMapPiece.activeSelf);
        Assert.False(map.secondMapPiece.activeSelf || map.fourthMapPiece.activeSelf);
        Host.Press(KeyCode.RightArrow);
        Host.Step(2);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);
        Tap(KeyCode.M);
        Assert.False(map.showMap.activeSelf || map.thirdMapPiece.activeSelf);
        Assert.False(map.active);
    }

    [Theory]
    [InlineData("SaveTerminal")]
    [InlineData("Boss")]
    public void TheMapStaysClosedBesideASaveTerminalOrWhileABossExists(string blocker)
    {
        mapScriptBehavior map = Map();
        // Either an object named Boss or a SaveGameBehavior with cantShoot set must keep the map
        // closed, even though gameMap is owned.
        if (blocker == "Boss") Make("Boss");
        else Make(blocker).AddComponent<SaveGameBehavior>().cantShoot = true;
        Variables.gameMap = true;
        Host.Step();
        Tap(KeyCode.M);
        Assert.False(map.showMap.activeSelf);
    }
}

/// <summary>A later script of the scene that brings HeroVariables in from its Start.</summary>
class ShowOnStart : MonoBehaviour
{
    /// <summary>
    /// The object to activate; it must be set before the first step, or Start dereferences null.
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Activates target when this script starts, which the chest test uses to bring HeroVariables
    /// in only after the chest was created.
    /// </summary>
    void Start() => target.SetActive(true);
}
