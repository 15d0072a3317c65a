/*
 * Combat checks run in a fresh Play per test, driven by script lines of waits and button presses,
 * then read enemy, player and UI state directly. Each expectation depends on how many hits, moves
 * and spawns fit in the waited span.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class CombatTests
{
    /// <summary>
    /// Resolves a Text under the enemy health panel's slider by its path below the Canvas object.
    /// </summary>
    static Text EnemyHealthText(string path) => Named("Canvas").transform.Find("PanelNonDialog/EnemyHealth/Slider/" + path).GetComponent<Text>();

    [Fact]
    public void AttacksHitEnemiesAndTheBossInsideTheBox()
    {
        using var play = new Play(2);
        var skeleton = Named("Skeleton").GetComponent<EnemyAI>();
        play.Run("wait 1", "button Attack");
        // A tap lands one hit: normal (25), critical (50) or a miss (0).
        Assert.Single(play.Output.ToString().Split('\n'), line => line == "damage Taken");
        Assert.Contains(skeleton.health, new[] { 100f, 125f, 150f });
        Assert.Equal("Skeleton", EnemyHealthText("EnemyName").text);
        // The health label shows the health cut to a whole number, so 125.0 reads "125".
        Assert.Equal(((int)skeleton.health).ToString(), EnemyHealthText("Fill Area/HealthValue").text);

        // The skeleton is reset so the jump reads exactly: 100 minus 10 leaves 90, and the boss,
        // moved within reach at x 1.5, takes the same 10 in that one jump, reads 1990 and pops a
        // red "-10".
        skeleton.health = 100;
        var boss = Find<EnemyAIBoss>();
        boss.transform.position = new Vector3(1.5f, 0, 0);
        play.Run("wait 0.6", "button Jump");
        Assert.Equal(90, skeleton.health);
        Assert.Equal(1990, boss.health);
        Assert.True(Named("Canvas").transform.Find("PanelNonDialog/EnemyHealth").gameObject.activeSelf);
        Assert.Equal("<color=red>-10</color>", boss.popUpDamageText.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void SkillsSpendManaDamageEnemiesInRangeAndCoolDown()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        var skeleton = Named("Skeleton").GetComponent<EnemyAI>();
        Assert.False(player.Skill3Img.enabled);
        // Skill1 leaves the player at 70 mana, and within 0.4 s more it kills the skeleton in
        // range.
        play.Run("wait 1", "button Skill1");
        Assert.Equal(70, player.mana);
        play.Run("wait 0.4");
        Assert.True(skeleton.health <= 0);
        // The cooldown image refills from near empty: 0.4 s in it lies between 0.05 and 0.5, and
        // two seconds later it is back at 1.
        Assert.InRange(player.Skill1Img.fillAmount, 0.05f, 0.5f);
        play.Run("wait 2");
        Assert.Equal(1, player.Skill1Img.fillAmount);
    }

    [Fact]
    public void EnemiesPatrolSpotChaseAndHit()
    {
        using var play = new Play(2);
        Transform skeleton = Named("Skeleton").transform, patrol = Named("Patrol").transform;
        play.Run("wait 0.3");
        // Both enemies move within 0.3 s: the skeleton below x 4, the Patrol above x −80.
        Assert.True(skeleton.position.x < 4 && patrol.position.x > -80);
        play.Run("wait 0.3");
        Assert.True(skeleton.GetComponent<Animator>().WasTriggered("isAttack"));

        // With the player 3 units right of the Patrol, within 0.5 s it chases with scale x 1 and
        // the player's health reads 195.
        MovePlayer(patrol.position.x + 3);
        play.Run("wait 0.5");
        Assert.True(patrol.GetComponent<Patrol>().chase);
        Assert.Equal(1, patrol.localScale.x);
        Assert.Equal(195, Find<Player>().health);

        // A spawned skeleton far from the player turns at each patrol marker (33 and 27) and walks back.
        play.Run("wait 1");
        Transform spawned = Find<spawner>().transform.GetChild(0);
        play.Run("wait 4");
        // Rotation y 180 marks the turn at one marker and 0 the turn back; x stays between 27.5
        // and 32.5 either way.
        Assert.Equal(180, spawned.eulerAngles.y);
        Assert.InRange(spawned.position.x, 27.5f, 32.5f);
        play.Run("wait 5");
        Assert.Equal(0, spawned.eulerAngles.y);
        Assert.InRange(spawned.position.x, 27.5f, 32.5f);
    }

    [Fact]
    public void DeadEnemyDropsSoulsAndGivesExperience()
    {
        using var play = new Play(2);
        var player = Find<Player>();
        var skeleton = Named("Skeleton").GetComponent<EnemyAI>();
        play.Run("wait 1");
        // The knight moved to x 1 is what the attack hits, so the health panel names BossKnight;
        // the zero-health skeleton is gone a second later with 50 experience given, and the soul
        // count reaches 1 after one more.
        skeleton.health = 0;
        Named("BossKnight").transform.position = new Vector3(1, 0, 0);
        play.Run("wait 0.1", "button Attack", "wait 0.1");
        Assert.True(EnemyHealthText("EnemyName").gameObject.activeInHierarchy);
        Assert.Equal("BossKnight", EnemyHealthText("EnemyName").text);
        play.Run("wait 0.9");
        Assert.False(skeleton);
        Assert.Equal(50, player.getExp);
        play.Run("wait 1");
        Assert.Equal(1, player.Soul);
    }

    [Fact]
    public void SpawnerFillsUpToItsCap()
    {
        using var play = new Play(2);
        var spawn = Find<spawner>().transform;
        // One child at 2.5 s, three at 6.5 s and still three at 10.5 s show the spawner stops at
        // 3.
        play.Run("wait 2.5");
        Assert.Equal(1, spawn.childCount);
        play.Run("wait 4");
        Assert.Equal(3, spawn.childCount);
        play.Run("wait 4");
        Assert.Equal(3, spawn.childCount);
    }

    [Fact]
    public void BossesRageBelowTheirTriggerAndShootBulletsThatFly()
    {
        using var play = new Play(2);
        var boss = Find<EnemyAIBoss>();
        var knight = Named("BossKnight").GetComponent<EnemyAI>();
        Assert.True(boss.normal && !boss.rage);
        // Moved to x 5, the boss fires within 0.5 s; its bullet clone moves at (−5, 0) and is
        // already left of x 4.
        boss.transform.position = new Vector3(5, 0, 0);
        play.Run("wait 0.5");
        GameObject bullet = Engine.Live().First(go => go.name == "Bullet1(Clone)");
        Assert.Equal(new Vector2(-5, 0), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.True(bullet.transform.position.x < 4);

        (boss.health, knight.health) = (900, 400);
        play.Run("wait 0.1");
        Assert.True(boss.rage && !boss.normal && knight.rage && !knight.normal);
    }
}
