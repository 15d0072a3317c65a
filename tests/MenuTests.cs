/*
 * Main menu checks, each on a fresh Play: title cycling, name entry, quitting, music volume,
 * sign-in and achievements, save-slot screens filled from files in the Play's directory, and the
 * loader's progress bar. Handlers are driven by click lines, and fields are read directly or by
 * reflection through Field.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    static string Title => Find<MainManager>().descText.text;

    [Fact]
    public void MenuTitleCyclesAndWrapsAndPanelsOpenAndClose()
    {
        using var play = new Play();
        Assert.Equal("NEW GAME", Title);
        // Previous from NEW GAME wraps to QUIT and Next from QUIT wraps back; the order seen is
        // NEW GAME, LOAD GAME, ABOUT, with QUIT just before NEW GAME.
        play.Run("click MainManager.Previous");
        Assert.Equal("QUIT", Title);
        // PanelController opens the panel of the current entry: exit for QUIT, about with the
        // Credits animation for ABOUT.
        play.Run("click MainManager.PanelController");
        Assert.True(Find<MainManager>().panelExit.activeSelf);
        play.Run("key Escape", "wait 0.1");
        Assert.False(Find<MainManager>().panelExit.activeSelf);

        play.Run("click MainManager.Next");
        Assert.Equal("NEW GAME", Title);
        play.Run("click MainManager.Next");
        Assert.Equal("LOAD GAME", Title);
        play.Run("click MainManager.Next", "click MainManager.PanelController");
        Assert.Equal("ABOUT", Title);
        Assert.True(Find<MainManager>().panelAbout.activeSelf);
        Assert.Equal("Credits", Find<MainManager>().aboutAnim.playing);
    }

    [Fact]
    public void FirstPlayNameStartsTheDialogue()
    {
        using var play = new Play(playedBefore: false);
        // An eight-character name passes; StartGame loads scene 1 with its DialogueManager and
        // stores the name under InputNames.
        play.Run("type Hero0001", "click MainManager.StartGame", "wait 0.1");
        Assert.Contains("scene 1", play.Output.ToString());
        Assert.NotNull(Find<DialogueManager>());
        Assert.Equal("Hero0001", PlayerPrefs.GetString("InputNames"));
    }

    [Fact]
    public void NameMustHoldSixToFifteenCharacters()
    {
        using var play = new Play();
        var main = Find<MainManager>();
        // Lengths 5 and 16 fail while 6 and 15 pass, so both ends are inclusive; inSaveGame is
        // cleared each round so every result stands alone.
        foreach ((string name, bool starts) in new[] { ("Hero5", false), ("Hero06", true), ("Hero15xxxxxxxxx", true), ("Hero16xxxxxxxxxx", false) })
        {
            main.inSaveGame = false;
            play.Run("type " + name, "click MainManager.StartGame");
            Assert.Equal(starts, main.inSaveGame);
            Assert.Equal(starts ? "<color=white>6 ~ 15 characters</color>" : "<color=red>6 ~ 15 characters</color>", main.maxsimalTxt.text);
        }
        Assert.Null(Find<DialogueManager>());

        play.Run("key Delete", "wait 0.1");
        Assert.Equal(0, main.playInt);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        using var play = new Play();
        play.Run("click MainManager.quitGame");
        Assert.True(play.Quit);
    }

    [Fact]
    public void MusicVolumeStepsAndOneMusicObjectLives()
    {
        using var play = new Play();
        var slider = Find<AudioManager>().bgmSlider;
        // A first launch keeps the default step 3.
        Assert.Equal(3, slider.value);
        // Seven presses stop at step 5, saved under BGM and giving a volume of 0.95 to 1; seven
        // back give 0 and silence.
        for (int i = 0; i < 7; i++) play.Run("click AudioManager.R_BGM");
        Assert.Equal(5, slider.value);
        Assert.Equal(5, PlayerPrefs.GetFloat("BGM"));
        Assert.InRange(Find<AudioManager>().GetComponent<AudioSource>().volume, 0.95f, 1f);
        for (int i = 0; i < 7; i++) play.Run("click AudioManager.L_BGM");
        Assert.Equal(0, slider.value);
        Assert.Equal(0, Find<AudioManager>().GetComponent<AudioSource>().volume);

        var music = Find<BacksoundMusic>();
        var menu = Find<MainManager>();
        // Reloading index 0 builds a new MainManager, but the music object survives the load and
        // no second copy stays alive.
        play.Run("click LevelLoader.LoadLevel 0", "wait 0.2");
        Assert.NotSame(menu, Find<MainManager>());
        Assert.Same(music, Find<BacksoundMusic>());
        Assert.Single(Engine.Live(), go => go.GetComponent<BacksoundMusic>() != null);
    }

    [Fact]
    public void SignInUnlocksTheWelcomeAchievementOnce()
    {
        using var play = new Play();
        var platform = Assert.IsType<PlayGamesPlatform>(Social.Active);
        var main = Find<MainManager>();
        Assert.False(main.saved2GO.activeSelf);

        play.Run("click GpgManager.LogIn");
        // Sign-in unlocks only the welcome achievement, sets popups to the top, shows the slot 2
        // and 3 objects and greys the button.
        Assert.Equal(new[] { GPGSIds.achievement_welcome_to_soullancer }, platform.unlocked);
        Assert.Equal("TOP", platform.popupGravity);
        Assert.True(main.saved2GO.activeSelf && main.saved3GO.activeSelf && main.loaded2GO.activeSelf && main.loaded3GO.activeSelf);
        Assert.Equal(Color.grey, Find<GpgManager>().loginImg.color);

        // With the button reset to white, a second sign-in leaves it white; the achievement list
        // goes to the output.
        Find<GpgManager>().loginImg.color = Color.white;
        play.Run("click GpgManager.LogIn", "click GpgManager.ShowAchievementAll");
        Assert.Equal(Color.white, Find<GpgManager>().loginImg.color);
        Assert.Contains("Achievements unlocked: " + GPGSIds.achievement_welcome_to_soullancer, play.Output.ToString());
    }

    [Fact]
    public void SlotScreensShowExistingSavesAndHideMissingOnes()
    {
        using var play = new Play();
        var slots = Find<SaveLoadManager>();
        // As a scene starts them, a lower level's icons hidden; a higher level's left from an earlier save.
        foreach (string shown in new[] { "pS1skill1", "pL1skill1", "SpPanelPotion1", "LpPanelPotion1" }) Field<GameObject>(slots, shown).SetActive(false);
        // The file fills save slot 1: Health over maxHealth shows as 180/240, and level 7 shows
        // the first skill icon only.
        File.WriteAllText(Path.Combine(play.Dir, "Soul1.lancer"),
            "{\"name\":\"Alice01\",\"level\":7,\"experience\":40,\"experienceRequired\":150,\"Health\":180,\"maxHealth\":240,"
            + "\"Mana\":90,\"MaxMana\":120,\"position\":[1,0,0],\"soul\":77,\"SHPValue\":3,\"SMPValue\":1,\"BHPValue\":0,\"BMPValue\":2}");
        play.Run("wait 0.1");
        // S and L prefix the save and load screens' fields, whose names use the prefix in
        // different cases.
        foreach (string screen in new[] { "S", "L" })
        {
            Assert.Equal("Alice01", Field<Text>(slots, screen + "nameTxt1").text);
            Assert.Equal("180/240", Field<Text>(slots, screen + "healthValue1").text);
            Assert.Equal("90/120", Field<Text>(slots, screen + "manaValue1").text);
            Assert.Equal("40/150", Field<Text>(slots, screen.ToLower() + "ExpText1").text);
            Assert.Equal("Lvl. 7", Field<Text>(slots, screen.ToLower() + "LevelText1").text);
            Assert.Equal("77", Field<Text>(slots, "P" + screen.ToLower() + "SoulText1").text);
            Assert.Equal("3", Field<Text>(slots, screen + "pSHP1").text);
            Assert.True(Field<GameObject>(slots, screen + "pPanelPotion1").activeSelf);
            Assert.True(Field<GameObject>(slots, "p" + screen + "1skill1").activeSelf);
            Assert.False(Field<GameObject>(slots, "p" + screen + "1skill2").activeSelf || Field<GameObject>(slots, "p" + screen + "1skill3").activeSelf);
        }
        Assert.True(slots.savePanel1.activeSelf && slots.LoadSlot1.activeSelf);
        Assert.False(slots.savePanel2.activeSelf || slots.LoadSlot2.activeSelf || slots.savePanel3.activeSelf);

        // deleteSave takes 0 for slot 1: the file is removed and both slot panels hide.
        play.Run("click SaveLoadManager.deleteSave 0");
        Assert.False(File.Exists(Path.Combine(play.Dir, "Soul1.lancer")));
        Assert.False(slots.savePanel1.activeSelf || slots.LoadSlot1.activeSelf);

        play.Run("click SaveLoadManager.loadGame 3");
        Assert.Equal(3, PlayerPrefs.GetInt("loadSave"));
    }

    /// <summary>
    /// Reads a public field by name through reflection; a wrong name gives a null field and an
    /// exception, failing the test.
    /// </summary>
    static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name).GetValue(owner);

    [Fact]
    public void LevelLoaderShowsRisingProgressThenLoads()
    {
        using var play = new Play(playedBefore: false);
        var loader = Find<LevelLoader>();
        play.Run("click LevelLoader.LoadLevel 1");
        Assert.True(loader.loadingGO.activeSelf);
        var shown = new System.Collections.Generic.List<string>();
        // Each entry is read before a step: SceneManager's async load raises progress by 0.3 each
        // frame end up to 0.9, shown as 0.3 / 0.9 = 33%, then 66% and 100%, and the fourth step
        // loads the scene.
        for (int i = 0; i < 4; i++)
        {
            shown.Add(loader.loadingTxt.text + " " + loader.loadingSlider.value);
            Engine.Step();
        }
        Assert.Equal(new[] { "0% 0", "33% 33", "66% 66", "100% 100" }, shown);
        Assert.NotNull(Find<DialogueManager>());
        Assert.False(Find<LevelLoader>().loadingGO.activeSelf);
    }
}
