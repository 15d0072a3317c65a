/*
 * Each test starts the host on a fresh save folder with scene 2 loaded, finds live objects through
 * the static helpers of Play, and drives the game with text commands such as axis, button, key,
 * hold, click and wait. Assertions read player, enemy, UI and camera fields directly. Some tests
 * set fields by hand first to reach a state quickly, such as low health or a given Soul count. The
 * host's Output log is searched for scene changes and vibration messages.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void StickJumpDashLadderPlatformAndCameraMoveThePlayer()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        var body = player.GetComponent<Rigidbody2D>();
        // Full left stick should give velocity -5, turn the player 180 degrees about y to face
        // left, and move attackPos to x = -1.
        play.Run("axis Horizontal -1", "wait 0.1");
        Assert.Equal(-5, body.velocity.x);
        Assert.Equal(new Vector3(0, 180, 0), player.transform.eulerAngles);
        Assert.Equal(-1, player.attackPos.position.x);

        // Jump is pressed with the stick released, so only the vertical 10 is checked; the dash
        // that follows keeps the left facing at four times run speed, -20.
        play.Run("axis Horizontal 0", "button Jump");
        Assert.Equal(10, body.velocity.y);
        play.Run("button Dash", "wait 0.02");
        Assert.Equal(-20, body.velocity.x);
        Assert.InRange(player.mana, 94, 96);
        // The half-second wait separates the two dashes; the second, started with RightShift, is
        // expected to go right at 20.
        play.Run("wait 0.5", "key RightShift", "wait 0.04");
        Assert.Equal(20, body.velocity.x);

        // At x = -10 Climb is expected to grab a ladder, with gravity set to zero, Vertical 1
        // giving 5 upward, and the camera one unit up and ten back.
        MovePlayer(-10);
        play.Run("button Climb", "axis Vertical 1", "wait 0.1");
        Assert.True(player.isClimbing);
        Assert.Equal(5, body.velocity.y);
        Assert.Equal(0, body.gravityScale);
        Assert.Equal(new Vector3(0, 1, -10), Camera.main.transform.position - player.transform.position);
    }

    [Fact]
    public void HoldingDownFlipsThePlatformButShortTapsDoNotAddUp()
    {
        using var play = new Play(2);
        var effector = Find<PlatformEffector2D>();
        // Two 0.3-second holds split by a release must not count as one 0.6-second hold.
        play.Run("hold DownArrow 0.3", "wait 0.1", "hold DownArrow 0.3", "wait 0.1");
        Assert.Equal(0, effector.rotationalOffset);
        play.Run("hold DownArrow 0.6");
        Assert.Equal(180, effector.rotationalOffset);
        play.Run("key UpArrow");
        Assert.Equal(0, effector.rotationalOffset);
    }

    [Fact]
    public void ExperienceLevelsUpAndTheHudFollows()
    {
        using var play = new Play(2);
        Named("Skeleton").SetActive(false);
        var player = Find<Player>();
        // One E press and 1.5 seconds are expected to reach level 2, refilling health and mana to
        // the new maxima and updating the HUD texts.
        play.Run("key E", "wait 1.5");
        Assert.Equal(2, player.level);
        Assert.Equal((240f, 120f, 150f), (player.maxHealth, player.maxMana, player.experienceRequired));
        Assert.Equal((240f, 120f), (player.health, player.mana));
        Assert.Equal("Lv. 2", player.levelText.text);
        Assert.Equal("240", player.healthValue.text);
        Assert.Equal("120", player.manaValue.text);

        // From level 2 to 3 the maxima rise by 40 health, 20 mana and 100 required experience; the
        // 50 left over shows as getExp and as the bar value.
        play.Run("key E", "key E", "wait 2.5");
        Assert.Equal((3, 280f, 140f, 250f, 50f), (player.level, player.maxHealth, player.maxMana, player.experienceRequired, player.getExp));
        Assert.Equal(50, player.experienceBar.value);

        (player.health, player.mana, player.Soul) = (100, 10, 7);
        play.Run("wait 1");
        Assert.True(player.health > 100 && player.mana > 10);
        Assert.Equal("7", player.coinText.text);
    }

    [Fact]
    public void PickupsAndPotionsFillAndHealWithCooldowns()
    {
        using var play = new Play(2);
        Named("Skeleton").SetActive(false);
        var player = Find<Player>();
        // Walking from x = -4 to -8 one unit at a time, 0.1 s per stop, should collect one Soul
        // and bring each potion count to 2.
        for (int x = -4; x >= -8; x--)
        {
            MovePlayer(x);
            play.Run("wait 0.1");
        }
        Assert.Equal((1, 2f, 2f, 2f, 2f), (player.Soul, player.SHPValue, player.SMPValue, player.BHPValue, player.BMPValue));

        play.Run("key P", "wait 0.02");
        Assert.True(player.PanelPotionGO.activeSelf);
        play.Run("click Player.OpenedPotion");
        Assert.False(player.PanelPotionGO.activeSelf);

        (player.health, player.mana) = (20, 20);
        // From 20, each potion restores 50, so about 70; the used button's fill drops near zero
        // and is about half refilled after one second.
        play.Run("click Player.SmallHitPoint", "click Player.BigManaPoint");
        Assert.InRange(player.health, 70, 70.5f);
        Assert.InRange(player.mana, 70, 70.5f);
        Assert.True(player.bigMPimg.fillAmount < 0.1f);
        play.Run("wait 1");
        Assert.InRange(player.bigMPimg.fillAmount, 0.4f, 0.6f);
        // Below full, a button waits out its cooldown.
        Assert.False(player.bigMpBtn.interactable || player.smallHpBtn.interactable);
        // After 2.1 seconds in total the fill is back to 1 and the button works again.
        play.Run("wait 1.1");
        Assert.Equal(1, player.bigMPimg.fillAmount);
        Assert.True(player.bigMpBtn.interactable);

        // This second small health potion empties the count of 2, which hides its icon and fill
        // image and disables its button.
        play.Run("click Player.SmallHitPoint");
        Assert.Equal(0, player.SHPValue);
        Assert.False(player.SHP.enabled || player.smallHPimg.enabled || player.smallHpBtn.interactable);
    }

    [Fact]
    public void DropsNearThePlayerDriftToItAndArePickedUp()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        // A drop spawned three units right of the player should drift left within 0.2 s and be
        // destroyed within 1.7 s, which Unity's bool conversion reports as false.
        GameObject drop = Object.Instantiate(Find<EnemyAI>().DropPotion[0], new Vector3(3, 0, 0), Quaternion.identity);
        play.Run("wait 0.2");
        Assert.True(drop.transform.position.x < 3);
        play.Run("wait 1.5");
        Assert.False(drop);
        Assert.Equal(2, player.SHPValue);
    }

    [Fact]
    public void DamageLessDefenceLowersHealthAndDeathOpensThePanel()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        var manager = Find<GameManager>();
        play.Run("wait 1.2");
        Assert.Equal(185, player.health);

        // At 1 health the Skeleton's next hit kills, firing the Animator's isDie trigger and
        // opening the dead panel.
        player.health = 1;
        play.Run("wait 3");
        Assert.True(player.GetComponent<Animator>().WasTriggered("isDie"));
        Assert.True(manager.inPanelDead && manager.panelDead.activeSelf);

        // With 0 Soul the continue text turns red and nothing is spent; 600 leaves 100, so a
        // continue costs 500.
        play.Run("click GameManager.continueGames");
        Assert.Equal(0, player.Soul);
        Assert.Equal(Color.red, manager.continueTxt.color);
        player.Soul = 600;
        play.Run("wait 0.02", "click GameManager.continueGames");
        Assert.Equal(100, player.Soul);

        // Only the log after the first scene 2 entry is searched, so scene 0 must load afterwards.
        play.Run("wait 10");
        Assert.Contains("scene 0", play.Output.ToString().Split("scene 2")[1]);
        Assert.NotNull(Find<MainManager>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TutorialRunsOnFirstPlayOnly()
    {
        // The first block leaves the played-before mark unset; disposing it deletes its folder
        // before the second block starts on a new one.
        using (var play = new Play(2, playedBefore: false))
        {
            var player = Find<Player>();
            play.Run("wait 1.5");
            Assert.Equal("Use the control button to move the character", player.tutorTxt.text);
            Assert.Equal(3, player.sfxSlider.value);
            Assert.False(player.statusBarGO.activeSelf || player.pauseBtn.activeSelf);
            play.Run("axis Horizontal -1", "axis Horizontal 1", "axis Horizontal 0");
            Assert.StartsWith("Jump button", player.tutorTxt.text);
            play.Run("button Jump", "wait 0.3", "button Dash", "wait 0.3");
            Assert.Equal("Attack button to attack the enemy", player.tutorTxt.text);
            Assert.False(player.enemyTutor.activeSelf);
            play.Run("button Attack", "wait 0.6");
            Assert.True(player.enemyTutor.activeSelf);

            play.Run("button Skill1", "wait 0.5");
            Assert.Equal("Now you are ready to finish off the enemies. Good luck.", player.tutorTxt.text);
            // The dead dummy leaves the health bar of the next enemy hit alone.
            Named("BossKnight").transform.position = new Vector3(1, 0, 0);
            play.Run("wait 0.2", "button Attack", "wait 0.1");
            Assert.True(Named("Canvas").transform.Find("PanelNonDialog/EnemyHealth").gameObject.activeSelf);
            // When the tutorial ends the status bar and pause button return, and the destroyed
            // dummy tests false.
            play.Run("wait 3");
            Assert.True(player.statusBarGO.activeSelf && player.pauseBtn.activeSelf);
            Assert.False(player.enemyTutor);
        }
        using (var play = new Play(2))
        {
            play.Run("wait 1.5");
            Assert.Equal("", Find<Player>().tutorTxt.text);
            Assert.True(Find<Player>().statusBarGO.activeSelf);
        }
    }

    [Fact]
    public void VibrationFollowsTheSetting()
    {
        // The Skeleton's hits vibrate the device: cancelled while NO, 250 ms once YES.
        using var play = new Play(2);
        // The log is checked instead of a device, before and after R_Vibration switches the
        // setting text to YES.
        play.Run("wait 1");
        Assert.Contains("Vibration cancelled", play.Output.ToString());
        Assert.DoesNotContain("Vibrate 250 ms", play.Output.ToString());
        play.Run("click Player.R_Vibration", "wait 2");
        Assert.Equal("YES", Find<Player>().desVibrationTxt.text);
        Assert.Contains("Vibrate 250 ms", play.Output.ToString());
    }
}
