/*
 * Tests save the player through the host's SaveLoadManager commands and check the result three
 * ways: read back through SaveSystem, shown on the slot screens, and restored into a newly loaded
 * scene. Save files are named per slot, such as Soul2.lancer, inside the test's save folder.
 * Autosave is timed with long waits in game seconds, and the last test opens a second Host on the
 * same folder to check what carries into a later run.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class SaveTests
{
    [Fact]
    public void SavedPlayerIsReadBackBySaveSystem()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        (player.level, player.health, player.Soul) = (7, 150, 42);
        MovePlayer(3, 1);
        // Slot 1 should store level, health, Soul and the x, y, z position exactly as set.
        play.Run("click SaveLoadManager.SavePlayer 1");

        PlayerData data = SaveSystem.LoadPlayer1();
        Assert.Equal(7, data.level);
        Assert.Equal(150, data.Health);
        Assert.Equal(42, data.soul);
        Assert.Equal(new[] { 3f, 1f, 0f }, data.position);
    }

    [Fact]
    public void SavedGameShowsOnSlotScreensAndLoadsBack()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        PlayerPrefs.SetString("InputNames", "Hero0001");
        // Slots 0 and 4 are expected to write no file.
        play.Run("click SaveLoadManager.SavePlayer 0", "click SaveLoadManager.SavePlayer 4");
        Assert.Empty(Directory.GetFiles(play.Dir, "*.lancer"));

        play.Run("key E", "wait 1.5");
        (player.Soul, player.SHPValue) = (33, 4);
        MovePlayer(-3);
        // Saving slot 2 writes its file and fills both the save and load screens for that slot.
        play.Run("click SaveLoadManager.SavePlayer 2", "wait 0.02");
        Assert.True(File.Exists(Path.Combine(play.Dir, "Soul2.lancer")));
        var slots = Find<SaveLoadManager>();
        Assert.Equal(("Hero0001", "Lvl. 2", "33"), (slots.SnameTxt2.text, slots.sLevelText2.text, slots.PsSoulText2.text));
        Assert.Equal(("Hero0001", "240/240", "4"), (slots.LnameTxt2.text, slots.LhealthValue2.text, slots.LpSHP2.text));

        // Reloading the scene creates a new Player, so it is looked up again; the camera is
        // expected to start at the saved x.
        play.Run("click SaveLoadManager.loadGame 2", "click LevelLoader.LoadLevel 2", "wait 0.2");
        player = Find<Player>();
        Assert.Equal((2, 150f, 240f, 33, 4f), (player.level, player.experienceRequired, player.maxHealth, player.Soul, player.SHPValue));
        Assert.Equal((-3f, -3f), (player.transform.position.x, Camera.main.transform.position.x));
    }

    [Fact]
    public void AutosaveWritesTheChosenSlotAtMinuteThree()
    {
        using var play = new Play(2);
        var manager = Find<GameManager>();
        string slot3 = Path.Combine(play.Dir, "Soul3.lancer");
        // The Skeleton would kill a player left alone before minute 3.
        Named("Skeleton").GetComponent<EnemyAI>().health = 0;
        // No file after 170 s but one after 181 s puts the first autosave at 180 s.
        play.Run("click SaveLoadManager.loadGame 3", "click GameManager.R_AutoSave", "wait 170");
        Assert.False(File.Exists(slot3));
        play.Run("wait 11");
        Assert.True(File.Exists(slot3));
        Assert.Equal("SAVED...", manager.sLtxt.text);

        // Once, then again three minutes later.
        File.Delete(slot3);
        // No save five seconds after the deleted one; the next appears by 366 s, three minutes
        // after the first.
        play.Run("wait 5");
        Assert.False(File.Exists(slot3));
        play.Run("wait 180");
        Assert.True(File.Exists(slot3));
    }

    [Fact]
    public void NameAndPlayedBeforeCarryOverToTheNextRun()
    {
        using var play = new Play();
        play.Run("type Hero0001", "click MainManager.StartGame", "click MainManager.quitGame");

        // A second Host on the same folder and output stands for the next run, where the typed
        // name and the played-before mark are expected to hold.
        new Host(play.Dir, play.Output);
        play.Run("click LevelLoader.LoadLevel 2", "wait 1.5");
        Assert.Equal("Hero0001", Find<GameManager>().playerName.text);
        Assert.Equal("", Find<Player>().tutorTxt.text);
    }
}
