/*
 * Pause menu and in-game panel checks: each test clicks GameManager and Player handlers by name,
 * presses keys or types text, then reads panel visibility, setting labels, Time.timeScale, quality
 * level, souls and saved prefs. Souls and level are set directly to put the player on either side
 * of a cost or gate.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameManagerTests
{
    [Fact]
    public void PausePanelsOpenAndCloseAndSettingsCycle()
    {
        using var play = new Play(2);
        var manager = Find<GameManager>();
        var player = Find<Player>();
        // Children 0, 1 and 2 of the pause panel are the pause, status and settings pages that
        // Pause, statusMenu and settingMenu show.
        Transform pause = manager.panelPause.transform;
        play.Run("click GameManager.Pause");
        Assert.True(pause.GetChild(0).gameObject.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        play.Run("click GameManager.statusMenu", "click GameManager.inSkillMenus");
        Assert.True(pause.GetChild(1).gameObject.activeSelf && manager.panelSkills.activeSelf);
        Assert.False(pause.GetChild(0).gameObject.activeSelf || manager.panelStats.activeSelf);
        play.Run("click GameManager.inStatMenu");
        Assert.True(manager.panelStats.activeSelf);
        // Escape plus a short wait backs out one page at a time; at the end two presses close
        // settings, then pause, and time scale returns to 1.
        play.Run("key Escape", "wait 0.02");
        Assert.False(pause.GetChild(1).gameObject.activeSelf);

        play.Run("click GameManager.settingMenu");
        Assert.True(pause.GetChild(2).gameObject.activeSelf);
        Assert.Equal("DEFAULT", manager.desControlTxt.text);
        play.Run("click GameManager.R_Control");
        Assert.Equal("INVERT X AXIS", manager.desControlTxt.text);
        Assert.True(manager.controller2GO.activeSelf && !manager.controller1GO.activeSelf);

        Assert.Equal("LOW", manager.desGraphicTxt.text);
        // Right steps LOW 0, MEDIUM 2, HIGH 3, ULTRA 5 and wraps to LOW; left from LOW wraps back
        // to ULTRA.
        foreach ((string text, int quality) in new[] { ("MEDIUM", 2), ("HIGH", 3), ("ULTRA", 5), ("LOW", 0) })
        {
            play.Run("click GameManager.R_GraphicMode");
            Assert.Equal((text, quality), (manager.desGraphicTxt.text, QualitySettings.GetQualityLevel()));
        }
        play.Run("click GameManager.L_GraphicMode");
        Assert.Equal(("ULTRA", 5), (manager.desGraphicTxt.text, QualitySettings.GetQualityLevel()));

        play.Run("click GameManager.R_AutoSave");
        Assert.Equal("YES", manager.desAutoSaveTxt.text);
        play.Run("click GameManager.L_AutoSave");
        Assert.Equal("NO", manager.desAutoSaveTxt.text);

        // Six presses each way stop at 5 and 0, as the slider clamps its value to its range.
        for (int i = 0; i < 6; i++) play.Run("click Player.R_SFX");
        Assert.Equal(5, player.sfxSlider.value);
        for (int i = 0; i < 6; i++) play.Run("click Player.L_SFX");
        Assert.Equal(0, player.sfxSlider.value);

        play.Run("key Escape", "wait 0.02", "key Escape", "wait 0.02");
        Assert.False(manager.panelPause.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SkillUpgradesSpendSoulsUpToLevelTenAndQuickSlotsPlaceButtons()
    {
        using var play = new Play(2);
        var manager = Find<GameManager>();
        var player = Find<Player>();
        // Starting souls fall short of Skill2's 200 cost, so the warning opens, the cost shows red
        // and the level stays 1.
        play.Run("click GameManager.addSkillLevel Skill2");
        Assert.True(manager.enoughSoul.activeSelf);
        Assert.Equal("Upgrade Cost  : <color=red>200</color>", manager.upgradeCost.text);
        Assert.Equal(1, manager.levelSkill2);

        player.Soul = 10000;
        play.Run("click GameManager.closeSoulInfo", "click GameManager.addSkillLevel Skill1");
        // Level 1 to 2 costs 100 and the next cost, 200, shows green once affordable; nine
        // upgrades to level 10 spend 100 + 200 + … + 900 = 4500, and the click past 10 spends
        // nothing.
        Assert.Equal((2, 9900), (manager.levelSkill1, player.Soul));
        Assert.Equal("Upgrade Cost  : <color=green>200</color>", manager.upgradeCost.text);
        for (int i = 0; i < 10; i++) play.Run("click GameManager.addSkillLevel Skill1");
        Assert.Equal((10, 10000 - 4500), (manager.levelSkill1, player.Soul));
        Assert.True(manager.maxTxt.enabled);
        Assert.False(manager.upgradeCost.enabled);

        // Setting up skill 1's quick slot and choosing slot 2 moves its button onto slot 2 and
        // closes the picker.
        play.Run("click GameManager.skillStatus Status1", "click GameManager.quickToogle1 1");
        Assert.True(manager.pShortCutSkill.activeSelf);
        play.Run("click GameManager.slotsSkill 2");
        Assert.True(manager.GoSkill1.activeSelf);
        Assert.Equal(manager.slotsPosition2.transform.position, manager.GoSkill1.transform.position);
        Assert.False(manager.pShortCutSkill.activeSelf);
    }

    [Fact]
    public void ChangingTheNameCostsSouls()
    {
        using var play = new Play(2);
        var manager = Find<GameManager>();
        var player = Find<Player>();
        PlayerPrefs.SetString("InputNames", "OldHero1");
        play.Run("click GameManager.Pause", "click GameManager.statusMenu", "click GameManager.changeMenus", "type NewHero1", "click GameManager.changeNames");
        Assert.True(manager.enoughSoul.activeSelf);
        Assert.Equal(Color.red, manager.costNameTxt.color);
        Assert.Equal("OldHero1", PlayerPrefs.GetString("InputNames"));

        player.Soul = 3000;
        // With 3000 souls a five-character name is refused at no cost; an eight-character one is
        // accepted for 2500, leaving 500.
        play.Run("type Hero5", "click GameManager.changeNames");
        Assert.Equal(("OldHero1", 3000), (PlayerPrefs.GetString("InputNames"), player.Soul));
        play.Run("type NewHero1", "click GameManager.changeNames");
        Assert.Equal("NewHero1", PlayerPrefs.GetString("InputNames"));
        Assert.Equal(500, player.Soul);
        Assert.False(manager.panelChangeName.activeSelf);
    }

    [Fact]
    public void BossPanelNavigationAndGateNeedLevel45()
    {
        using var play = new Play(2);
        var manager = Find<GameManager>();
        var player = Find<Player>();
        player.level = 44;
        // At level 44 neither x 100 nor x 0 reacts; at 45, x 0 opens the boss panel in place of
        // the non-dialog panel, and x 100 opens the gate.
        MovePlayer(100);
        play.Run("wait 0.1");
        Assert.False(manager.panelCheckBoss.activeSelf);
        Assert.False(player.gatebossAnim.GetBool("gateOpen"));

        MovePlayer(0);
        player.level = 45;
        play.Run("wait 0.1");
        Assert.True(manager.panelCheckBoss.activeSelf);
        Assert.False(manager.panelNonDialogGO.activeSelf);
        play.Run("click GameManager.goToBoss");
        Assert.True(manager.navigationGO.activeSelf && manager.panelNonDialogGO.activeSelf);
        // goToBoss puts the navigation marker at x 6.4, compared to two decimal places.
        Assert.Equal(6.4f, manager.navigationGO.transform.position.x, 2);
        play.Run("click GameManager.noToBoss");
        Assert.False(manager.navigationGO.activeSelf);

        MovePlayer(100);
        play.Run("wait 0.1");
        Assert.True(player.gatebossAnim.GetBool("gateOpen"));
    }
}
