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
        play.Run("click SaveLoadManager.SavePlayer 1");

        PlayerData data = SaveSystem.LoadPlayer1();
        Assert.Equal(7, data.level);
        Assert.Equal(150, data.Health);
        Assert.Equal(42, data.soul);
        Assert.Equal(new[] { 3f, 1f, 0f }, data.position);
    }
}
