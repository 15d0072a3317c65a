/*
 * The three scenes, built in code as the engine would load them: 0 main menu, 1 dialogue, 2 game.
 * Every reference field that a script reads gets an object (blank placeholders stand in for art
 * and sound), shared objects are one object, and numbers get plain playable values.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each public method builds one scene; Host registers them as scenes 0, 1 and 2.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These numbers serve both as GameObject layers and as mask bits through 1 &lt;&lt; layer. For
    /// example, PlayerLayer 10 gives the mask 1024 and EnemyLayer 11 gives 2048.
    /// </summary>
    public const int GroundLayer = 8, LadderLayer = 9, PlayerLayer = 10, EnemyLayer = 11, BossLayer = 12, DropLayer = 13, PatrolAreaLayer = 14;

    public static void MainMenu()
    {
        GameObject canvas = Make("Canvas");

        GameObject music = Make("BacksoundMusic");
        music.AddComponent<AudioSource>();
        Fill(music.AddComponent<BacksoundMusic>(), music);

        GameObject menu = Make("MainManager");
        var main = menu.AddComponent<MainManager>();
        // Assigned before Fill, so Fill keeps this object's own AudioSource instead of making a
        // placeholder object for the field.
        main.myAS = menu.AddComponent<AudioSource>();
        main.panelNewGame = Make("PanelNewGame", canvas, active: false);
        main.inputNameField = Make("InputName", main.panelNewGame).AddComponent<InputField>();
        main.maxsimalTxt = Make("maxsimalTxt", main.panelNewGame).AddComponent<Text>();
        main.panelSaveGame = Make("PanelSaveGame", canvas, active: false);
        main.panelLoadGame = Make("PanelLoadGame", canvas, active: false);
        main.panelAbout = Make("PanelAbout", canvas, active: false);
        main.panelExit = Make("PanelQuit", canvas, active: false);
        // Only slot 1 of each menu panel starts active, because allShown is false here.
        GameObject[] saved = SlotButtons("SaveSlot", main.panelSaveGame), loaded = SlotButtons("LoadSlot", main.panelLoadGame);
        (main.saved1GO, main.saved2GO, main.saved3GO) = (saved[0], saved[1], saved[2]);
        (main.loaded1GO, main.loaded2GO, main.loaded3GO) = (loaded[0], loaded[1], loaded[2]);
        // Fill runs after every field set by hand, so only the still-null reference fields get
        // placeholders under the canvas.
        Fill(main, canvas);

        GameObject audio = Make("AudioManager");
        audio.AddComponent<AudioSource>();
        var audioManager = audio.AddComponent<AudioManager>();
        audioManager.bgmSlider = Make("bgmSlider", canvas).AddComponent<Slider>();
        // The music slider runs from 0 to 5; the SFX slider in the game scene uses the same range.
        audioManager.bgmSlider.maxValue = 5;
        Fill(audioManager, audio);

        Fill(Make("GpgManager").AddComponent<GpgManager>(), canvas);
        // The save and load screens of the menu use the slot buttons just made for its panels.
        Slots(Make("SaveLoadManager").AddComponent<SaveLoadManager>(), saved, loaded);
        // Every scene builds its own LevelLoader, with a hidden loading panel under that scene's
        // canvas.
        Loader(canvas);
    }

    public static void Dialogue()
    {
        GameObject canvas = Make("Canvas");
        var dialogue = Make("DialogueManager").AddComponent<DialogueManager>();
        dialogue.dialog1 = new Dialogue
        {
            // Plain placeholders: the pictures switch by sentence number up to 16.
            sentences = Enumerable.Range(1, 16).Select(i => "Sentence " + i).ToArray(),
        };
        Fill(dialogue, canvas);
        Loader(canvas);
    }

    public static void Game()
    {
        Box("Ground", null, 50, -1, 200, 1, GroundLayer, false);
        // This strip lies under the Patrol enemy, which also stands at x -80.
        Box("PatrolGround", null, -80, -1, 10, 1, GroundLayer, false);
        // Thin markers where the skeletons turn: around the Skeleton's start and around the spawner.
        foreach (float x in new[] { 1f, 7f, 27f, 33f }) Box("PatrolMarker", null, x, -1, 0.1f, 1, PatrolAreaLayer, false);

        GameObject canvas = Make("Canvas");
        GameObject nonDialog = Make("PanelNonDialog", canvas);
        GameObject statusBar = Make("StatusBar", nonDialog), pauseBtn = Make("PauseButton", nonDialog);
        GameObject controller1 = Make("Controller1", nonDialog), controller2 = Make("Controller2", nonDialog, active: false);
        GameObject slider = Make("Slider", Make("EnemyHealth", nonDialog, active: false));
        slider.AddComponent<Slider>();
        Make("EnemyName", slider).AddComponent<Text>();
        Make("HealthValue", Make("Fill Area", slider)).AddComponent<Text>();
        GameObject pause = Make("PanelPause", nonDialog, active: false);
        Make("PauseMenu", pause);
        GameObject status = Make("Status", pause, active: false), setting = Make("Setting", pause, active: false);
        GameObject saveGame = Make("SaveGame", pause, active: false), loadGame = Make("LoadGame", pause, active: false);
        var sfx = Make("SFXSlider", Make("Panel", Make("PanelSFX", Make("AllSetting", Make("PanelSetting", setting))))).AddComponent<Slider>();
        sfx.maxValue = 5;

        // All four souls share the tag OrbCoin, the same tag the OrbCoin pickup gets further down.
        GameObject[] souls = { Drop("Soul3", "OrbCoin"), Drop("Soul4", "OrbCoin"), Drop("Soul5", "OrbCoin"), Drop("Soul6", "OrbCoin") };
        GameObject[] potions =
        {
            Drop("SmallHpPotion", "SmallPotionHealth"), Drop("SmallMpPotion", "SmallPotionMana"),
            Drop("BigHpPotion", "LargePotionHealth"), Drop("BigMpPotion", "LargePotionMana"),
        };
        // The damage effect is a prefab that all enemies share; it is never live itself.
        GameObject effect = Engine.MakePrefab(Make("DamageEffect"));
        // Bullet1 and Bullet3 are both of type Normal and differ only in name; Bullet2 is the
        // Special one.
        GameObject bullet1 = Bullet("Bullet1", "Normal"), bullet2 = Bullet("Bullet2", "Special"), bullet3 = Bullet("Bullet3", "Normal");

        // Enemies
        EnemyAI normal = Enemy("Skeleton", "Normal", 4, souls, potions, effect);
        // The dummy is hidden from the start and is later handed to the Player as its tutorial
        // enemy.
        EnemyAI dummy = Enemy("Dummy", "Dummy", 2, souls, potions, effect);
        // These overrides must come after Enemy returns, because Enemy sets every health value to
        // 150.
        dummy.enemyHealthValue = 50;
        dummy.gameObject.SetActive(false);
        EnemyAI knight = Enemy("BossKnight", "Boss", 120, souls, potions, effect);
        knight.enemyHealthValue = 1000;
        (knight.healthTrigger, knight.speed, knight.stoppingDistance, knight.retreatDistance) = (500, 1, 6, 3);
        (knight.RSpeed, knight.RStoppingDistance, knight.RRetreatDistance) = (2, 5, 2);
        (knight.startTimeShoot, knight.startCoolDownTime) = (1, 2);
        (knight.bullet1, knight.bullet2, knight.bullet3) = (bullet1, bullet2, bullet3);
        // This is the Animator that Enemy already added, so these events join its isAttack event.
        knight.bossAnim = knight.GetComponent<Animator>();
        // Setting shootDown sends shoot 0.1 s later. Each shot parameter sends its shootAnim
        // message at 0.2 s and ReloadAnim at 0.4 s.
        knight.bossAnim.AddEvent("shootDown", 0.1f, "shoot");
        foreach (string shot in new[] { "isShoot1", "isShoot2" })
        {
            knight.bossAnim.AddEvent(shot, 0.2f, shot == "isShoot1" ? "shootAnim1" : "shootAnim2");
            knight.bossAnim.AddEvent(shot, 0.4f, "ReloadAnim");
        }

        GameObject bossGO = Make("Boss", null, 150, 0, layer: BossLayer);
        bossGO.AddComponent<CapsuleCollider2D>().size = new Vector2(2, 3);
        // The engine splits an event's method at its first space, so this event sends the message
        // "shoot" with the string argument "Down".
        bossGO.AddComponent<Animator>().AddEvent("isShoot1", 0.3f, "shoot Down");
        var boss = bossGO.AddComponent<EnemyAIBoss>();
        (boss.maxHealth, boss.healthTrigger, boss.speed, boss.stoppingDistance, boss.retreatDistance) = (2000, 1000, 1, 8, 3);
        (boss.RSpeed, boss.RStoppingDistance, boss.RRetreatDistance) = (2, 6, 2);
        (boss.bullet1, boss.bullet2, boss.bullet3) = (bullet1, bullet2, bullet3);
        boss.popUpDamage = Make("PopUpDamage");
        boss.popUpDamageText = Make("PopUpDamageText", boss.popUpDamage);
        boss.popUpDamageText.AddComponent<TextMesh>();
        // MakePrefab also marks the PopUpDamageText child, so neither object is live.
        Engine.MakePrefab(boss.popUpDamage);
        Fill(boss, bossGO);

        var spawn = Make("Spawner", null, 30, 0).AddComponent<spawner>();
        // The template is built as a full enemy at x 0 and then taken out of play at once, so only
        // its copies ever act. Three of them come at a timer of 2.
        spawn.enemy = Engine.MakePrefab(Enemy("SpawnedSkeleton", "Normal", 0, souls, potions, effect).gameObject);
        (spawn.AmountEnemy, spawn.timer) = (3, 2);

        GameObject patrolGO = Make("Patrol", null, -80, 0);
        patrolGO.AddComponent<CapsuleCollider2D>();
        patrolGO.AddComponent<Animator>();
        var patrol = patrolGO.AddComponent<Patrol>();
        patrol.groundDetection = Make("GroundDetection", patrolGO, 0.6f, -0.4f).transform;
        patrol.damagePos = Make("DamagePos", patrolGO, 0.8f, 0).transform;
        (patrol.speed, patrol.speedChase, patrol.distance, patrol.enemyDistance) = (2, 4, 1, 4);
        (patrol.startTimeBtwDamage, patrol.damageRange, patrol.damage, patrol.whatIsPlayer) = (1, 1, 10, 1 << PlayerLayer);

        // The camera takes its offset in Start, before the Player's Start moves a loaded game's player.
        GameObject cam = Make("Main Camera");
        // The camera starts 1 unit above the player's start point and 10 units back.
        cam.transform.localPosition = new Vector3(0, 1, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<cameraFollow>();

        // Player
        GameObject playerGO = Make("Player", layer: PlayerLayer);
        playerGO.tag = "Player";
        playerGO.AddComponent<CapsuleCollider2D>();
        playerGO.AddComponent<Rigidbody2D>().gravityScale = 3;
        var animator = playerGO.AddComponent<Animator>();
        // Event delays are measured from the moment a parameter is set. isDie sends
        // panelDiedActive 1 s later. isHit sends playVibration with no delay, so it fires in the
        // same Step in which the hit is set.
        animator.AddEvent("isDie", 1, "panelDiedActive");
        animator.AddEvent("isHit", 0, "playVibration");
        // Each skill sends StartAnimation at 0 s, damageArea at 0.2 s and endAnimation at 0.6 s.
        // Setting the same skill again while its events are pending adds no second set.
        foreach (string skill in new[] { "Skill1", "Skill2", "Skill3" })
        {
            animator.AddEvent(skill, 0, "StartAnimation");
            animator.AddEvent(skill, 0.2f, "damageArea");
            animator.AddEvent(skill, 0.6f, "endAnimation");
        }
        playerGO.AddComponent<AudioSource>();
        var player = playerGO.AddComponent<Player>();
        player.groundCheck = Make("GroundCheck", playerGO, 0, -0.6f).transform;
        player.attackPos = Make("AttackPos", playerGO, 1, 0).transform;
        (player.health, player.maxHealth, player.healthRegen, player.mana, player.maxMana, player.manaRegen) = (200, 200, 2, 100, 100, 5);
        (player.speed, player.highJump, player.checkRadius, player.distance, player.dashSpeed, player.startDashTime) = (5, 10, 0.2f, 1.5f, 20, 0.2f);
        (player.whatIsGround, player.whatIsLadder, player.whatIsEnemiesFront, player.whatIsBoss, player.whatIsEnemyToDash) =
            (1 << GroundLayer, 1 << LadderLayer, 1 << EnemyLayer, 1 << BossLayer, 1 << EnemyLayer);
        (player.startTimeBtwAttack, player.attackRangeX, player.attackRangeY) = (0.6f, 2, 2);
        (player.Cd1, player.Cd2, player.Cd3, player.cP1, player.cP2, player.cP3, player.cP4) = (2, 4, 8, 0.5f, 0.5f, 0.5f, 0.5f);
        (player.SHPValue, player.SMPValue, player.BHPValue, player.BMPValue, player.maxPotionValue) = (1, 1, 1, 1, 99);
        (player.statusBarGO, player.pauseBtn, player.controller1, player.controller2, player.sfxSlider) = (statusBar, pauseBtn, controller1, controller2, sfx);
        (player.jumpGO1, player.climbGO1) = (Make("JumpButton", controller1), Make("ClimbButton", controller1, active: false));
        (player.jumpGO2, player.climbGO2) = (Make("JumpButton", controller2), Make("ClimbButton", controller2, active: false));
        player.tutorTxt = Make("tutorTxt", Make("TutorBox", canvas)).AddComponent<Text>();
        player.desVibrationTxt = Make("desVibrationTxt", setting).AddComponent<Text>();
        player.PanelPotionGO = Make("PanelPotion", statusBar);
        player.enemyTutor = dummy.gameObject;
        // The two tutorial walls at x -15 and x 15 are solid, on the default layer 0.
        player.tutorColl1 = Box("TutorWallLeft", null, -15, 0, 1, 5, 0, false);
        player.tutorColl2 = Box("TutorWallRight", null, 15, 0, 1, 5, 0, false);
        // The gate is only a trigger tagged gateBoss. The engine reports its overlaps with
        // OnTriggerEnter2D and never blocks movement with it.
        GameObject gate = Make("GateBoss", null, 100, 0);
        gate.tag = "gateBoss";
        gate.AddComponent<Collider2D>().isTrigger = true;
        player.gatebossAnim = gate.AddComponent<Animator>();
        // Fill puts the Player's remaining placeholders under the status bar.
        Fill(player, statusBar);

        // Game manager and its panels
        var gm = Make("GameManager").AddComponent<GameManager>();
        (gm.panelPause, gm.pauseBtn, gm.controller1GO, gm.controller2GO, gm.panelNonDialogGO) = (pause, pauseBtn, controller1, controller2, nonDialog);
        gm.desControlTxt = Make("desControlTxt", setting).AddComponent<Text>();
        gm.desGraphicTxt = Make("desGraphicTxt", setting).AddComponent<Text>();
        gm.desAutoSaveTxt = Make("desAutoSaveTxt", setting).AddComponent<Text>();
        gm.panelChangeName = Make("PanelChangeName", status, active: false);
        gm.inputNameField = Make("InputName", gm.panelChangeName).AddComponent<InputField>();
        gm.maxsimalTxt = Make("maxsimalTxt", gm.panelChangeName).AddComponent<Text>();
        gm.costNameTxt = Make("costNameTxt", gm.panelChangeName).AddComponent<Text>();
        gm.panelDead = Make("PanelDead", canvas, active: false);
        gm.sliderDead = Make("sliderDead", gm.panelDead).AddComponent<Slider>();
        // The death slider runs from 0 to 10.
        gm.sliderDead.maxValue = 10;
        gm.fillImg = Make("fillImg", gm.panelDead).AddComponent<Image>();
        gm.continueTxt = Make("continueTxt", gm.panelDead).AddComponent<Text>();
        // This text sits under the hidden death panel, so it is printed only once that panel is
        // shown.
        gm.continueTxt.text = "CONTINUE";
        gm.panelCheckBoss = Make("PanelCheckBoss", canvas, active: false);
        gm.savedLoadedGO = Make("SavedLoaded", canvas, active: false);
        gm.sLtxt = Make("sLtxt", gm.savedLoadedGO).AddComponent<Text>();
        gm.bossGO = bossGO;
        gm.navigationGO = Make("NavigationArrow", active: false);
        gm.pShortCutSkill = Make("PanelShortcut", status, active: false);
        gm.enoughSoul = Make("NotEnoughSouls", status, active: false);
        for (int i = 1; i <= 3; i++)
        {
            // Reflection fills the numbered fields GoSkill1 to 3 and slotsPosition1 to 3. Each
            // name must match a public field exactly. Skill buttons sit at x 5, 6 and 7 with y -3,
            // and their slots sit at the same x with y -2.
            typeof(GameManager).GetField("GoSkill" + i).SetValue(gm, Make("Skill" + i + "Button", controller1, 4 + i, -3));
            typeof(GameManager).GetField("slotsPosition" + i).SetValue(gm, Make("SkillSlot" + i, controller1, 4 + i, -2));
        }
        (gm.levelSkill1, gm.levelSkill2, gm.levelSkill3) = (1, 1, 1);
        (gm.value1, gm.value2, gm.value3, gm.addValue1, gm.addValue2, gm.addValue3) = (100, 200, 400, 100, 200, 400);
        (gm.Cd1, gm.Cd2, gm.Cd3, gm.amountCd1, gm.amountCd2, gm.amountCd3) = (2, 4, 8, -0.1f, -0.2f, -0.4f);
        Fill(gm, status);

        var saveLoad = Make("SaveLoadManager").AddComponent<SaveLoadManager>();
        saveLoad.player = player;
        // In the game scene, all three save slots and all three load slots start shown.
        Slots(saveLoad, SlotButtons("SaveSlot", saveGame, true), SlotButtons("LoadSlot", loadGame, true));
        Loader(canvas);

        // Pickups, the one-way platform and the ladder
        string[] pickups = { "OrbCoin", "SmallPotionHealth", "SmallPotionMana", "LargePotionHealth", "LargePotionMana" };
        // The five pickups sit at x -4 down to x -8, each tagged with its own name.
        for (int i = 0; i < pickups.Length; i++)
        {
            Collider2D pickup = Box(pickups[i], null, -4 - i, 0, 0.5f, 0.5f, DropLayer, true);
            pickup.tag = pickups[i];
        }
        Collider2D platform = Box("Platform", null, 3, 2, 3, 0.5f, GroundLayer, false);
        platform.gameObject.AddComponent<PlatformEffector2D>();
        // The one-way platform stands at x 3, 2 units up, with a wait time of 0.5 s.
        platform.gameObject.AddComponent<VertikalPlatform>().waitTime = 0.5f;
        // The ladder is the only object on the ladder layer, 4 units tall at x -10.
        Box("Ladder", null, -10, 3, 1, 4, LadderLayer, false);
    }

    /// <summary>
    /// The parent is set before the position, so x and y are relative to the parent. The object is
    /// activated or deactivated only after that.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, int layer = 0)
    {
        var go = new GameObject(name) { layer = layer };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static Collider2D Box(string name, GameObject parent, float x, float y, float width, float height, int layer, bool trigger)
    {
        // The collider's size is the given width and height, and trigger decides whether it is a
        // trigger.
        var box = Make(name, parent, x, y, layer: layer).AddComponent<Collider2D>();
        (box.size, box.isTrigger) = (new Vector2(width, height), trigger);
        return box;
    }

    // A prefab that drifts to the player and is picked up by its tag.
    static GameObject Drop(string name, string tag)
    {
        // Each drop sits on the drop layer as a 0.5 by 0.5 trigger and is turned into a prefab.
        // speedtoPlayer is 3 for every drop.
        Collider2D drop = Box(name, null, 0, 0, 0.5f, 0.5f, DropLayer, true);
        drop.tag = tag;
        drop.gameObject.AddComponent<Potion>().speedtoPlayer = 3;
        return Engine.MakePrefab(drop.gameObject);
    }

    static GameObject Bullet(string name, string type)
    {
        GameObject go = Make(name);
        var bullet = go.AddComponent<Bullet>();
        (bullet.typeOfBullet, bullet.speed, bullet.rb) = (type, 5, go.AddComponent<Rigidbody2D>());
        return Engine.MakePrefab(go);
    }

    /// <summary>
    /// Builds one enemy with shared default stats. Callers override any value after it returns,
    /// because Fill has already run by then.
    /// </summary>
    static EnemyAI Enemy(string name, string type, float x, GameObject[] souls, GameObject[] potions, GameObject effect)
    {
        GameObject go = Make(name, null, x, 0, layer: EnemyLayer);
        go.AddComponent<CapsuleCollider2D>();
        go.AddComponent<Rigidbody2D>();
        // An attack sends playerDamage 0.3 s after isAttack is set.
        go.AddComponent<Animator>().AddEvent("isAttack", 0.3f, "playerDamage");
        go.AddComponent<AudioSource>();
        var enemy = go.AddComponent<EnemyAI>();
        (enemy.enemyType, enemy.nameGameObejct, enemy.dropItem, enemy.DropPotion, enemy.damageEffect) = (type, name, souls, potions, effect);
        enemy.groundDetection = Make("GroundDetection", go, 0.5f, -0.5f).transform;
        enemy.damagePos = Make("DamagePos", go, 1, 0).transform;
        // The danger radar starts hidden and has only a SpriteRenderer.
        enemy.dangerRadar = Make("DangerRadar", go, 0, 1, active: false);
        enemy.dangerRadar.AddComponent<SpriteRenderer>();
        (enemy.enemyHealthValue, enemy.eachEnemyDamage, enemy.enemyExp, enemy.whatIsPlayer, enemy.whatIsPatrolArea) = (150, 20, 50, 1 << PlayerLayer, 1 << PatrolAreaLayer);
        (enemy.patrolSpeed, enemy.distance, enemy.distanceEnemy, enemy.startTimeBtwDamage, enemy.damageRange, enemy.startKnockTime) = (1, 1, 1.5f, 1.5f, 1, 0.2f);
        Fill(enemy, go);
        return enemy;
    }

    static GameObject[] SlotButtons(string name, GameObject panel, bool allShown = false)
    {
        var slots = new GameObject[3];
        // Slot names are 1-based: SaveSlot1, SaveSlot2 and SaveSlot3.
        for (int i = 0; i < 3; i++) slots[i] = Make(name + (i + 1), panel, active: allShown || i == 0);
        return slots;
    }

    // The slot screens: each slot's S- and L-prefixed widgets sit in that slot's panel.
    static void Slots(SaveLoadManager manager, GameObject[] save, GameObject[] load)
    {
        GameObject[] savePanels = new GameObject[3], loadPanels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The fields savePanel1 to 3 and LoadSlot1 to 3 each get a new panel under the
            // matching slot button.
            typeof(SaveLoadManager).GetField("savePanel" + (i + 1)).SetValue(manager, savePanels[i] = Make("SavePanel" + (i + 1), save[i]));
            typeof(SaveLoadManager).GetField("LoadSlot" + (i + 1)).SetValue(manager, loadPanels[i] = Make("LoadPanel" + (i + 1), load[i]));
        }
        Fill(manager, field =>
        {
            // Names starting with L or l, pL or Pl go to the load panels, and all others go to the
            // save panels. After a pS or pL prefix, the slot digit is the third character;
            // otherwise it is the last. For example, pL2Text goes to load panel 2 and LoadName1
            // goes to load panel 1.
            bool loads = char.ToUpper(field[0]) == 'L' || field.StartsWith("pL") || field.StartsWith("Pl");
            int slot = (field.StartsWith("pS") || field.StartsWith("pL") ? field[2] : field[field.Length - 1]) - '1';
            return (loads ? loadPanels : savePanels)[slot];
        });
    }

    static void Loader(GameObject canvas)
    {
        var loader = Make("LevelLoader").AddComponent<LevelLoader>();
        loader.loadingGO = Make("Loading", canvas, active: false);
        loader.loadingSlider = Make("loadingSlider", loader.loadingGO).AddComponent<Slider>();
        loader.loadingSlider.maxValue = 100;
        loader.loadingTxt = Make("loadingTxt", loader.loadingGO).AddComponent<Text>();
    }

    /// <summary>
    /// Puts every placeholder under one parent.
    /// </summary>
    static void Fill(MonoBehaviour script, GameObject parent) => Fill(script, _ => parent);

    // Gives each unassigned public reference field a blank placeholder of its type, named after it.
    static void Fill(MonoBehaviour script, Func<string, GameObject> parentFor)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            // Non-Object types, script references and fields that are already set are skipped.
            // Links from one script to another stay null unless they are set by hand.
            if (!typeof(Object).IsAssignableFrom(t) || typeof(MonoBehaviour).IsAssignableFrom(t) || f.GetValue(script) as Object != null) continue;
            Object made;
            // An AudioClip is not a component, so it gets no object of its own.
            if (t == typeof(AudioClip)) made = new AudioClip { name = f.Name };
            else
            {
                GameObject go = Make(f.Name, parentFor(f.Name));
                // A GameObject field gets the new object and a Transform field gets its transform.
                // Any other component type is added to the new object.
                made = t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : go.AddComponent(t);
            }
            f.SetValue(script, made);
        }
    }
}
