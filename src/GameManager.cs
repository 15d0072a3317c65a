/*
 * Drives the in-game HUD and pause menus from one MonoBehaviour. Each frame, Update calls
 * loadStatus to copy the Player component's stats into private fields, then writes them to sliders
 * and texts. It also runs the boss prompt and navigation marker, the three settings carousels,
 * auto-save timing, the death countdown and which pause sub-panels are shown. UI buttons call
 * small public methods that only flip flags or step indices, and Update applies them on its next
 * pass, so those booleans and ints are the state the methods share. Skill upgrades spend soul on
 * the Player and refresh the skill detail texts through skillStatus. That call also records the
 * selected skill in skillSlots1–3, which the quick-toggle and slot-placement methods then read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
   public static GameManager Instance;
    /// <summary>
    /// Filled only from the Player copy in loadStatus, so these fields are display state and are
    /// never written back to the Player.
    /// </summary>
    [Header("Health")]
    public Slider healthBar;
    public Text healthText;
    /// <summary>
    /// Cast to int only for the label, so a health of 37.8 displays as 37.
    /// </summary>
    float health;
    float maxHealth;
    [Header("Mana")]
    public Slider manaBar;
    public Text manaText;
    float mana;
    float maxMana;
    [Header("Exp")]
    public Slider experienceBar;
    public Text experienceText;
    public Text levelText;
    float experience;
    int level;
    /// <summary>
    /// Used as the experience slider's maxValue, so the bar reads experience as a fraction of this
    /// value.
    /// </summary>
    float experienceRequired;
    [Header("Attack & Deffend")]
    public Text attackText;
    public Text defendText;
    public Text criticalText;
    float attack;
    float defend;
    float critical;
    //DMG Skill
    float amountDamage1, amountDamage2, amountDamage3;
    //Skill
    [Header("Skill")]
    public int levelSkill1; //lightning Strike  
    /// <summary>
    /// Each skill level is capped at maxLevelSkill once its isMaxSkill flag is set, and loadStatus
    /// writes all three to PlayerPrefs on every call.
    /// </summary>
    public int levelSkill2; //Fire Hell
    public int levelSkill3; //Scratch Of Void

    /// <summary>
    /// Shows "Lv." followed by a tab and "level / max", while the LevelSkill*Txt fields below show
    /// only "level / max".
    /// </summary>
    public Text levelSkill1Text;
    public Text levelSkill2Text;
    public Text levelSkill3Text;

     public Text LevelSkill1Txt;
    public Text LevelSkill2Txt;
    public Text LevelSkill3Txt;
    //RequiredSoul
    public int value1;
    public int value2;
    public int value3;
    /// <summary>
    /// Added to the matching value1–3 after each purchase, so the price rises by a fixed step each
    /// time; value1 = 100 with addValue1 = 50 charges 100, then 150, then 200.
    /// </summary>
    public int addValue1;
    public int addValue2;
    public int addValue3;
    /// <summary>
    /// Shared cap for all three skills, checked with == in addSkillLevel and with &gt; in
    /// skillStatus.
    /// </summary>
    public int maxLevelSkill = 10;
    /// <summary>
    /// Once true, upgrades of that skill are refused and its level is clamped back to maxLevelSkill
    /// whenever its detail view is refreshed.
    /// </summary>
    public bool isMaxSkill1;
    public bool isMaxSkill2;
    public bool isMaxSkill3;

    /// <summary>
    /// loadStatus reassigns these from the Player every frame, as it does the manaCost fields,
    /// whereas Cd1–3 are changed only by addSkillLevel.
    /// </summary>
    public float damageSkill1;
    public float damageSkill2;
    public float damageSkill3;
    //Cooldown
    public float Cd1;
    public float Cd2;
    public float Cd3;

    /// <summary>
    /// Added to Cd1–3 on each upgrade and shown in the "next" cooldown text.
    /// </summary>
    public float amountCd1;
    public float amountCd2;
    public float amountCd3;
    //ManaCost    
    public float manaCost1;
    public float manaCost2;
    public float manaCost3;
    /// <summary>
    /// Per-upgrade mana cost steps; loadStatus sets them to 6, 14 and 120 on every call.
    /// </summary>
    float amountManaCost1;
    float amountManaCost2;
    float amountManaCost3;
    [Header("Soul")]
    public Text soulText;
    public Text panelSoulText;
    /// <summary>
    /// Copy of player.Soul taken in loadStatus; spending goes to player.Soul directly and reaches
    /// this field on the next Update.
    /// </summary>
    int soul;
    [Header("QuickOnOff")]
    public Text quickOnOff;
    /// <summary>
    /// While a flag is false, Update hides the matching GoSkill object every frame, and quick()
    /// labels that skill "QUICK OFF" when its flag is true. The quickToogle methods flip these
    /// flags, and slotsSkill clears the flag of any skill whose object it covers.
    /// </summary>
    public bool isQuickOff1, isQuickOff2, isQuickOff3;
    public GameObject GoSkill1, GoSkill2, GoSkill3;
    /// <summary>
    /// Number of the skill shown in the detail panel (1, 2 or 3), set to the same value in all
    /// three by skillStatus. While one is 0, Update makes the matching slot button interactable.
    /// </summary>
    int skillSlots1, skillSlots2, skillSlots3;
     [Header("Upgrade")]
    public Text upgradeCost;

    /// <summary>
    /// Update reads these flags every frame to decide which pause children are active. Child 1 is
    /// status, 2 is settings, 3 is save and 4 is load; child 0 is shown only when children 1–4 are
    /// all inactive.
    /// </summary>
    [Header("Pause")]
    public bool inGame;
    public bool inMainMenu;
    public bool pause;
    public bool setting;
    public bool status;
    public bool saveBool , loadBool;
    public bool inStatsMenu, inSkillMenu;
    public bool inSaveGame ,inLoadGame;

    [Header("PanelPause")]
    public GameObject panelPause;
    public GameObject pauseBtn;

    [Header("PanelStat")]
    public GameObject panelStats;
    public GameObject pStat1Go;
    public GameObject pStat2Go;
    public GameObject pStat3Go;
    public Image statImg;
    public Text statTxt;
    public ScrollRect pLayout;

    [Header("ChangeName")]
    public Text playerName;
    public Text panelPlayerName;
    public InputField inputNameField;
     /// <summary>
     /// Ends each Update holding inputNameField.text, which changeNames validates and stores.
     /// </summary>
     public string inputNameString;
    public Text maxsimalTxt;
    public Text costNameTxt;
    public Text placeholder;
    public bool inPanelChangeNames;
    public GameObject panelChangeName;
    /// <summary>
    /// True while soul is at least 2500; it is recomputed only while the change-name panel is open.
    /// </summary>
    public bool canChangeName;
    
   
  
    
    [Header("PanelSkill")]
   
    public GameObject panelSkills;
    public GameObject slotsPosition1;
    public GameObject slotsPosition2;
    public GameObject slotsPosition3;
    public Button slots1Btn;
    public Button slots2Btn;
    public Button slots3Btn;
    public GameObject skillBtn;
    public GameObject pSkill1Go;
    public GameObject pSkill2Go;
    public GameObject pSkill3Go;
    public Image skillImg;
    public Text skillTxt;
    public Text c1t, c2t, c3t;
    public Text n1t, n2t, n3t;
    /// <summary>
    /// Popup shown when an upgrade or name change is refused for lack of soul; closeSoulInfo hides
    /// it.
    /// </summary>
    public GameObject enoughSoul;
    public Text maxTxt;

    [Header("PanelSettings")]
    public GameObject controller1GO;
    public GameObject controller2GO;
    public Text desControlTxt;
    public Text desGraphicTxt;
    public Text desAutoSaveTxt;
    /// <summary>
    /// Carousel indices stepped by the L_/R_ methods and wrapped in Update: control and auto-save
    /// run 0–1, graphics runs 0–3.
    /// </summary>
    int controlInt;
    int graphicInt;
    int autoSaveInt;

    [Header("ActiveSKill")]
    public GameObject pActiveSkill;
    public Text statusSkillTxt;

     [Header("SkillPlayer")]
    public Image skillPlayerImg;

    [Header("PanelShorcut")]
    public GameObject pShortCutSkill;
    /// <summary>
    /// Last group name passed to quick. Update re-calls quick with it every frame so the ON/OFF
    /// label follows the flags.
    /// </summary>
    public string groupSkill;

     [Header("NonDialog")]
    public GameObject panelNonDialogGO;
    
     [Header("PanelDead")]
    public GameObject panelDead;
    public Slider sliderDead;
    public Image fillImg;
    /// <summary>
    /// While true, Update freezes time, shows the dead panel and counts sliderDead down toward a
    /// return to the main menu.
    /// </summary>
    public bool inPanelDead;
    public Text continueTxt;
    /// <summary>
    /// Set in Update whenever soul is at least 500, the same amount continueGames deducts.
    /// </summary>
    public bool canContinues;

      [Header("Boss")]
    public GameObject bossGO;
    public GameObject navigationGO;
    public GameObject panelCheckBoss;
    /// <summary>
    /// Forced true at level 45 or above unless onNavigation is set, and it decides which of
    /// panelCheckBoss and panelNonDialogGO is visible.
    /// </summary>
    public bool checkBoss;
    public bool fightBoss;
    /// <summary>
    /// Set by goToBoss and cleared by noToBoss; while true, Update places navigationGO on screen
    /// toward bossGO.
    /// </summary>
    public bool onNavigation;
    
    [Header("PanelSavedLoaded")]
    public GameObject savedLoadedGO;
    public Text sLtxt;
    
    /// <summary>
    /// Found by object name in Start, while loadStatus looks the Player up by tag on every call.
    /// </summary>
    Player player;

    /// <summary>
    /// Whole minutes and seconds since lastAutoSave, recomputed each frame only while auto-save is
    /// on.
    /// </summary>
    public float minute;
    public float second;
    public bool isAutoSave;
    /// <summary>
    /// Time.timeSinceLevelLoad at the last auto-save. It starts at 0, so the first auto-save comes
    /// three minutes after the level loads.
    /// </summary>
    float lastAutoSave;
 
    /// <summary>
    /// Refreshes every cached stat from the Player tagged "Player" and rewrites the skill level
    /// labels. Update calls it every frame before drawing the HUD, so any value set on these fields
    /// between frames is replaced by the Player's copy.
    /// </summary>
    void loadStatus()
    {
        Player p = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

        health = p.health;
        maxHealth = p.maxHealth;
        mana = p.mana;
        maxMana = p.maxMana;
        experience = p.experience;
        experienceRequired = p.experienceRequired;
        level = p.level;
        soul = p.Soul;
        attack = p.damage;
        defend = p.defend;
        critical = p.critical;
        
        damageSkill1 = p.damageSkill1;
        damageSkill2 = p.damageSkill2;
        damageSkill3 = p.damageSkill3;

        manaCost1 = p.skill1ManaCost;
        manaCost2 = p.skill2ManaCost;
        manaCost3 = p.skill3ManaCost;
        // Runs on every call, so PlayerPrefs always holds the current skill levels.
        PlayerPrefs.SetInt("LevelSkill1", levelSkill1);
        PlayerPrefs.SetInt("LevelSkill2", levelSkill2);
        PlayerPrefs.SetInt("LevelSkill3", levelSkill3);

        levelSkill1Text.text = "Lv.\t" + levelSkill1 + " / " + maxLevelSkill;
        levelSkill2Text.text = "Lv.\t" + levelSkill2 + " / " + maxLevelSkill;
        levelSkill3Text.text = "Lv.\t" + levelSkill3 + " / " + maxLevelSkill;

        LevelSkill1Txt.text = levelSkill1 + " / " + maxLevelSkill;
        LevelSkill2Txt.text = levelSkill2 + " / " + maxLevelSkill;
        LevelSkill3Txt.text = levelSkill3 + " / " + maxLevelSkill;
        // Fixed per-upgrade steps that addSkillLevel adds and the "next" texts display; they are
        // set here because their fields have no initialiser.
        amountDamage1 = 40;
        amountDamage2 = 85;
        amountDamage3 = 300;

        amountManaCost1 = 6;
        amountManaCost2 = 14;
        amountManaCost3 = 120;
    }

    /// <summary>
    /// Caches the Player, starts the auto-save carousel at index 0 ("NO") and hides every tier
    /// label, the active-skill panel and the skill fill before the first Update.
    /// </summary>
    private void Start()
    {
        //Skill
        autoSaveInt = 0;
        player = GameObject.Find("Player").GetComponent<Player>();
        inGame = true;
        pStat1Go.SetActive(false);
        pStat2Go.SetActive(false);
        pStat3Go.SetActive(false);

        pSkill1Go.SetActive(false);
        pSkill2Go.SetActive(false);
        pSkill3Go.SetActive(false);

        pActiveSkill.SetActive(false);
        skillPlayerImg.fillAmount = 0;
    
    }

    private void Update() {
        // Hides these panels at the start of any frame in which the cached health is zero or
        // below.
        if(health <= 0)
        {
       panelNonDialogGO.gameObject.SetActive(false);
       panelCheckBoss.gameObject.SetActive(false);
       panelChangeName.gameObject.SetActive(false);
       panelPause.gameObject.SetActive(false); 
        }
      
     
        
        if(isAutoSave)
        {
         // Computed from the time since the last auto-save; 200 s gives minute = 3 and second =
         // 20, which triggers a save.
         minute = (int)((Time.timeSinceLevelLoad - lastAutoSave) / 60f);
        second = (int)((Time.timeSinceLevelLoad - lastAutoSave) % 60f);
         
        // Shows the saved banner, asks the first SaveLoadManager in the scene to AutoSave, then
        // restarts the three-minute count from now.
        if(minute >= 3)
        {
            
            saveds();
             FindObjectOfType<SaveLoadManager>().AutoSave();
            minute = 0;
            lastAutoSave = Time.timeSinceLevelLoad;
        }
        
        }

      
       
        // If groupSkill matches none of the three group names, quick only stores it and the label
        // keeps its previous text.
        quick(groupSkill);
    // Must run before the HUD writes below so this frame shows the Player's current values.
    loadStatus();

        //Boss           
        if(level >= 45)
        {
            // Level 45 and above raises the boss prompt and lower levels clear it; onNavigation
            // then overrides it. At level 50 the check panel shows until goToBoss is pressed,
            // after which the marker shows instead.
            checkBoss = true;
        }else if(level <= 45)
        {
            checkBoss = false;
        }
        if(onNavigation)
        {
            checkBoss = false;
     // Projects the boss position to viewport space, clamps x and y into 0.1–0.9 and projects
     // back, which keeps the marker inside a 10 % screen margin. The viewport z is kept, so the
     // marker stays at the boss's depth from the camera.
     navigationGO.gameObject.SetActive(true);
      Camera mainCamera = Camera.main;
      Vector3 viewportPoint;
      var bossPosition = bossGO.transform.position;
      navigationGO.transform.position = bossPosition;
      viewportPoint = mainCamera.WorldToViewportPoint(bossPosition);
      viewportPoint.x = Mathf.Clamp(viewportPoint.x, 0.1f , 0.9f);
      viewportPoint.y = Mathf.Clamp(viewportPoint.y, 0.1f , 0.9f);
      navigationGO.transform.position = mainCamera.ViewportToWorldPoint(viewportPoint);

        }else{
            // Without navigation the marker is hidden and the non-dialog panel restored, before
            // the checkBoss block below picks the final panel.
            panelCheckBoss.gameObject.SetActive(false);
            panelNonDialogGO.gameObject.SetActive(true);
            navigationGO.gameObject.SetActive(false);
        }
        if(checkBoss)
        {
         // Exactly one of the two panels ends the frame active.
         panelNonDialogGO.gameObject.SetActive(false); 
            panelCheckBoss.gameObject.SetActive(true);

        }else{
            panelCheckBoss.gameObject.SetActive(false);
            panelNonDialogGO.gameObject.SetActive(true);
        }

        //stats
        healthBar.value = health;
        // The health slider's value is set here, but its maxValue is not set in this method.
        healthText.text = (int)health + "/" + (int)maxHealth;

        manaBar.maxValue = maxMana;
        manaBar.value = mana;
        manaText.text = (int)mana + "/" + (int)maxMana;

        experienceBar.maxValue = experienceRequired;
        experienceBar.value = experience;
        // Experience is not cast, so fractional values appear as they are.
        experienceText.text = experience + "/" + experienceRequired;
        levelText.text = "Lv.\t" + level;
        soulText.text = soul.ToString();
        panelSoulText.text = soulText.text;
       

        //BaseStats
        attackText.text = "Attack\t\t:  " + attack;
        defendText.text = "Defend\t\t:  " + defend;
        criticalText.text = "Critical\t:  " + critical;
       
        //Name
        inputNameString = playerName.text;
        // The panel name and placeholder take the name shown at the start of this frame, so a
        // newly saved name reaches them one frame after playerName reloads it from PlayerPrefs.
        panelPlayerName.text = playerName.text;
        playerName.text = PlayerPrefs.GetString("InputNames");
        placeholder.text = inputNameString;
        
        // Overwrites the value taken above, leaving the typed text for changeNames to use.
        inputNameString = inputNameField.text;

        //control
        if (controlInt < 0)
        {
            // Wraps the index, since the buttons step it by one: −1 becomes 1 and 2 becomes 0.
            controlInt = 1;
        }
        else if (controlInt > 1)
        {
            controlInt = 0;
        }


        // Index 0 shows the first controller layout and index 1 the second.
        if (controlInt == 0)
        {
          
            desControlTxt.text = "DEFAULT";
            controller2GO.SetActive(false);
            controller1GO.SetActive(true);
         
        }else if (controlInt == 1)
        {
        
            desControlTxt.text = "INVERT X AXIS";
            controller1GO.SetActive(false);
            controller2GO.SetActive(true);
        }

        //graphic
        if (graphicInt < 0)
        {
            // −1 wraps to 3 and 4 wraps to 0.
            graphicInt = 3;
        }
        else if (graphicInt > 3)
        {
            graphicInt = 0;
        }


        // Maps the carousel position to a quality level: 0→0, 1→2, 2→3 and 3→5. SetGraphic applies
        // it every frame.
        if (graphicInt == 0)
        {
            desGraphicTxt.text = "LOW";
            SetGraphic(0);
        }
        else if (graphicInt == 1)
        {

            desGraphicTxt.text = "MEDIUM";
            SetGraphic(2);
        }
        else if (graphicInt == 2)
        {
            desGraphicTxt.text = "HIGH";
            SetGraphic(3);
        }
        else if (graphicInt == 3)
        {
            desGraphicTxt.text = "ULTRA";
            SetGraphic(5);
        }


        //AutoSave
         if (autoSaveInt < 0)
        {
            // −1 wraps to 1 and 2 wraps to 0.
            autoSaveInt = 1;
        }
        else if (autoSaveInt > 1)
        {
            autoSaveInt = 0;
        }


        // isAutoSave is changed after this frame's auto-save check, so switching it takes effect
        // on the next Update.
        if (autoSaveInt == 0)
        {
          
            desAutoSaveTxt.text = "NO";
            isAutoSave = false;
        }else if (autoSaveInt == 1)
        {
        
            desAutoSaveTxt.text = "YES";
            isAutoSave = true;
        }

        //InPanelDead
        if(inPanelDead)
        {
         // Each frame subtracts Time.deltaTime from sliderDead, which starts at 10 from the else
         // branch below. At 2 or below the flash coroutine is started on every such frame, and at
         // 0 the slider is pinned there and mainMenu is called.
         Time.timeScale = 0;
         panelDead.gameObject.SetActive(true);
         sliderDead.value -= 1 * Time.deltaTime;
         
         if(sliderDead.value <= 2)
         {

         StartCoroutine(randomEndColor());
         

         if(sliderDead.value <= 0)
         {
             sliderDead.value = 0;
             mainMenu();
         }
         }
        }else{
          // Leaving the dead state restores normal time and resets the countdown to 10 with a
          // white fill.
          Time.timeScale = 1;
         panelDead.gameObject.SetActive(false); 
         fillImg.color = Color.white;
         sliderDead.value = 10; 
        }
        if(soul >= 500)
        {
            // Continuing costs 500 soul, so the label is green exactly when continueGames can pay
            // it.
            canContinues = true;

        }else{
              canContinues = false;
        }
        //Color Continue
        if(canContinues)
        {
          continueTxt.color = Color.green;
        }else{
            continueTxt.color = Color.red;
        }
      

        if (panelPause == null)
        {
            Debug.Log("You in mainmenu");
        }

        if (inMainMenu)
        {
            // Only active while inMainMenu is set; Application.Quit has no effect in the editor,
            // where only the log appears.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit ();
                Debug.Log("Exit Game");
              }
        }else if (inGame)
        {
            //SkillPlayer
            if(level >= 5)
            {
             // From level 5, the skill image refills at one unit per second of scaled time and
             // stops at 1.
             skillPlayerImg.fillAmount += 1 * Time.deltaTime; 
              if(skillPlayerImg.fillAmount >= 1)
              {
                  skillPlayerImg.fillAmount = 1;
              }
            }

             
            //in Battle UI
            if (pause)
            {
          
                // pause shows the panel and its button; clearing it hides the panel, and every
                // child under it then reports inactive in the hierarchy.
                panelPause.SetActive(true);
                pauseBtn.SetActive(true);
         
            }
            else
            {
             
                panelPause.SetActive(false);
                          
            }

              // Checks the child states left by the previous frame, because the status, settings,
              // save and load branches below set this frame's states afterwards.
              if (panelPause.transform.GetChild(1).gameObject.activeInHierarchy ||
                panelPause.transform.GetChild(2).gameObject.activeInHierarchy ||
                panelPause.transform.GetChild(3).gameObject.activeInHierarchy ||
                panelPause.transform.GetChild(4).gameObject.activeInHierarchy) 
            {
           panelPause.transform.GetChild(0).gameObject.SetActive(false);   
            }else{
            panelPause.transform.GetChild(0).gameObject.SetActive(true);    
            }
            // The status view hides the pause button, and the skill UI is unlocked only from level
            // 5.
            if (status)
            {
                pauseBtn.SetActive(false);
                //pActiveSkill
                if(level < 5)
                {
                    pActiveSkill.SetActive(false);
                    skillBtn.SetActive(false);
                   pLayout.enabled = false;
                }else if(level >= 5)
                {
                    pActiveSkill.SetActive(true);
                    skillBtn.SetActive(true);
                   pLayout.enabled = true;
                }


                //labelTxt
                if(level < 5)
                {
                  // Hides the labels of the tier just above the current level: below 5 hides tier
                  // 1, 5–14 hides tier 2 and 15–44 hides tier 3. The stats and skill branches then
                  // show the reached tier's label, so level 20 ends with pStat2Go shown and tier 3
                  // hidden.
                  pSkill1Go.SetActive(false); 
                  pStat1Go.SetActive(false);
                }else if(level >= 5 && level < 15)
                {
                pSkill2Go.SetActive(false); 
                pStat2Go.SetActive(false);
                }else if(level >= 15 && level < 45)
                {
                    pSkill3Go.SetActive(false); 
                    pStat3Go.SetActive(false);
                }
               

           // Child 1 is the status panel, kept active for as long as status is true.
           panelPause.transform.GetChild(1).gameObject.SetActive(true); 
            // Stats tab: shows the stats panel and dims the skill tab to black with 25,25,25 text,
            // then hides the skills panel and highlights the stat tab white.
            if (inStatsMenu)
                {
                    
                    panelStats.SetActive(true);
                   skillImg.color = Color.black;
                   skillTxt.color = new Color32(25, 25, 25, 255);
                    if(panelStats.gameObject.activeInHierarchy)
                    {
                     panelSkills.SetActive(false);
                     statImg.color = Color.white;
                     statTxt.color = Color.white; 
                    }


                      if(level >= 5 && level < 15)
                    {
                      pStat1Go.SetActive(true);   
                    }else if(level >= 15 && level < 45)
                    {
                     pStat2Go.SetActive(true);
                    }else if(level >= 45)
                    {
                       pStat3Go.SetActive(true); 
                    }

                    //change Names
                    if(inPanelChangeNames)
                    {
                        panelChangeName.SetActive(true);

                        // The two conditions are complementary, so exactly one colour applies. A
                        // 5-character name shows red and 6 to 15 characters show white, the same
                        // range changeNames accepts.
                        if(inputNameField.text.Length < 6 || inputNameField.text.Length > 15)
                        {
                         
                         maxsimalTxt.text = "<color=red>6 ~ 15 characters</color>";
                        }else if(inputNameField.text.Length >= 6 && inputNameField.text.Length <= 15)
                        {
                      
                         maxsimalTxt.text = "<color=white>6 ~ 15 characters</color>";
                        }

                        //Cost
                        if(soul >= 2500)
                        {
                            // The 2500 soul check is only recomputed while this panel is open.
                            canChangeName = true;
                         costNameTxt.color = Color.green;
                        }else{
                         canChangeName = false;
                         costNameTxt.color = Color.red;
                        }

                    }else if(!inPanelChangeNames)
                    {
                       panelChangeName.SetActive(false); 
                    }

                }

                // Skills tab, mirroring the stats tab. If both tab flags are true, this branch
                // runs last and its panel wins.
                if (inSkillMenu)
                {
                    
                 panelSkills.SetActive(true);
                 statImg.color = Color.black;
                 statTxt.color = new Color32(25, 25, 25, 255);

                 if(panelSkills.gameObject.activeInHierarchy)
                 {
                     panelStats.SetActive(false);
                     skillImg.color = Color.white;
                     skillTxt.color = Color.white;

                 }

                   

                    if(level >= 5 && level < 15)
                    {

                    // Runs every frame while the level is 5–14, so the detail panel stays on skill
                    // 1 and skillSlots stays at 1 at those levels.
                    skillStatus("Status1");
                   
                 
                pSkill1Go.SetActive(true);
                    
                    }else if(level >= 15 && level < 45)
                    {
                         
                pSkill2Go.SetActive(true);
                    
                    }else if(level >= 45)
                    {
                         
                pSkill3Go.SetActive(true);
                    
                    }

                  


                }

               
               
            }
            else
            {
                // Closing status resets the tab to stats, so the next open starts there.
                panelPause.transform.GetChild(1).gameObject.SetActive(false);
                inStatsMenu = true;
              
                
            }

            // Settings, save and load each drive one pause child and hide the pause button while
            // open.
            if (setting)
            {
                panelPause.transform.GetChild(2).gameObject.SetActive(true);
                pauseBtn.SetActive(false);
               
            }
            else
            {
                
                panelPause.transform.GetChild(2).gameObject.SetActive(false);
            }

            if(inSaveGame)
            {
                panelPause.transform.GetChild(3).gameObject.SetActive(true);
                pauseBtn.SetActive(false);
               
            }else{
                panelPause.transform.GetChild(3).gameObject.SetActive(false);
            }

             if(inLoadGame)
            {
                panelPause.transform.GetChild(4).gameObject.SetActive(true);
                pauseBtn.SetActive(false);
               
            }else{
                panelPause.transform.GetChild(4).gameObject.SetActive(false);
            }
        
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("Pause");
                // pause is set first, then only the first open layer is closed, in this order:
                // base pause panel, status, settings, name change, save, load. When the pause
                // panel is closed all its children report inactive, so no branch fires and the
                // panel opens on the next frame.
                pause = true;

                if (panelPause.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    pause = false;
                }
                else if (panelPause.transform.GetChild(1).gameObject.activeInHierarchy)
                {
                    status = false;
                }
                else if (panelPause.transform.GetChild(2).gameObject.activeInHierarchy)
                {
                    setting = false;
                }
                else if (panelChangeName.gameObject.activeInHierarchy)
                {
                    inPanelChangeNames = false;
                }else if (panelPause.transform.GetChild(3).gameObject.activeInHierarchy)
                {
                    inSaveGame = false;
                }else if (panelPause.transform.GetChild(4).gameObject.activeInHierarchy)
                {
                    inLoadGame = false;
                }
    
               
            }

            // Uses the panel state after this frame's changes: any open pause panel freezes scaled
            // time.
            if (panelPause.activeInHierarchy)
            {
                Time.timeScale = 0;
                
            }
            else
            {
                Time.timeScale = 1;
              
            }
        }



        // Only a 0 value makes the button interactable. Once skillStatus sets 1–3, these checks no
        // longer apply and the buttons keep their current state.
        if(skillSlots1 == 0)
        {
            slots1Btn.interactable = true;
        }
       if(skillSlots2 == 0)
        {
            slots2Btn.interactable = true;
        }
       if(skillSlots3 == 0)
        {
            slots3Btn.interactable = true;
        }
     

       // A skill shortcut stays visible only while its isQuickOff flag is true; any object
       // slotsSkill shows with a false flag is hidden again here.
       if(!isQuickOff1)
       {
          GoSkill1.SetActive(false);
       }
       if(!isQuickOff2)
       {
          GoSkill2.SetActive(false);
       }
       if(!isQuickOff3)
       {
          GoSkill3.SetActive(false);
       }
       
    }

 

    //SetQuality
        void SetGraphic(int graphicIndex)
        {
        // graphicIndex is an index into the project's quality settings list; Update calls this on
        // every frame.
        QualitySettings.SetQualityLevel(graphicIndex);
        }
   
    
  
    //Save or Load
    public void saveds()
    {
        // Only shows the timed "SAVED..." banner; the auto-save path calls
        // SaveLoadManager.AutoSave separately.
        StartCoroutine(waitingsaveds());
    }
    /// <summary>
    /// Only shows the timed "LOADED..." banner.
    /// </summary>
    public void loadeds()
    {
        StartCoroutine(waitingloadeds());
    }
   
   

    //Func
    public void L_Control()
    {
         // The L_/R_ methods step their index by one and Update wraps it on the next frame;
         // controlInt 0 stepped left becomes −1, then 1.
         controlInt --;
                  
    }
    public void R_Control()
    {
       controlInt ++;    
    }
 public void L_GraphicMode()
    {
         graphicInt --;
                  
    }
    public void R_GraphicMode()
    {
       graphicInt ++;    
    }
     public void L_AutoSave()
    {
         autoSaveInt --;
                  
    }
    public void R_AutoSave()
    {
       autoSaveInt ++;    
    }
    /// <summary>
    /// Buys one level of the named skill when the cached soul covers its price and the skill is not
    /// capped. skillStatus runs first to select the skill and draw its pre-upgrade texts, then the
    /// level, price and stats rise and the texts are redrawn. Names other than "Skill1" to "Skill3"
    /// do nothing.
    /// </summary>
    public void addSkillLevel(string skillName)
    {
           if(skillName == "Skill1")            
        {
           
           // soul is the copy from the last loadStatus, so two calls in one frame both test the
           // same balance.
           if(soul >= value1)
           {
            if(!isMaxSkill1)
            {
             // With soul 300, value1 100 and addValue1 50 at level 2, this leaves level 3,
             // player.Soul 200, value1 150 and damageSkill1 40 higher.
             skillStatus("Status1");
             levelSkill1 ++;
             player.Soul = player.Soul - value1;
             value1 += addValue1;

             damageSkill1 += amountDamage1;
             Cd1 += amountCd1;
             manaCost1 += amountManaCost1;

             n1t.enabled = true;
             n2t.enabled = true;
             n3t.enabled = true;
             upgradeCost.enabled = true;

             maxTxt.enabled = false;
              enoughSoul.SetActive(false);



             //con
               c1t.text = "Damage\t: " + damageSkill1;
               c2t.text = "Cooldown\t: " + Cd1;
               c3t.text = "Mana Cost\t: " + manaCost1;
               //next
               n1t.text = "Damage\t: " + damageSkill1 + "<color=green> +" + amountDamage1 + "</color>";
               n2t.text = "Cooldown\t: " + Cd1 + "s" + "<color=green> +" + amountCd1 + "s</color>";
               n3t.text = "Mana Cost\t: " + manaCost1 + "<color=green> +" + amountManaCost1 + "</color>";

            //Cost
            upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value1 + "</color>";

           

             // Reaching the cap exactly sets the flag, and the block below then hides the "next"
             // texts.
             if(levelSkill1 == maxLevelSkill)
            {
                isMaxSkill1 = true;
            }
            }
             // Checked outside the upgrade block, so clicking a capped skill with enough soul
             // still clamps its level and shows the max text.
             if(isMaxSkill1)
            {
               levelSkill1 = maxLevelSkill;
               n1t.enabled = false;
               n2t.enabled = false;
               n3t.enabled = false;
               upgradeCost.enabled = false;

               maxTxt.enabled = true;
            }
           

           }else if(soul < value1)
           {
               // Shows the price in red and opens the not-enough-soul popup; the level and balance
               // stay unchanged.
               upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value1 + "</color>";
               enoughSoul.SetActive(true);
           }

           

       }else if(skillName == "Skill2")
       {
            // Same steps as Skill1, using value2, addValue2 and the skill 2 increments.
            if(soul >= value2)
           {
               if(!isMaxSkill2)
            {
             skillStatus("Status2");
             levelSkill2 ++;
              player.Soul = player.Soul - value2;
             value2 += addValue2;

             damageSkill2 += amountDamage2;
             Cd2 += amountCd2;
             manaCost2 += amountManaCost2;


             n1t.enabled = true;
             n2t.enabled = true;
             n3t.enabled = true;
             upgradeCost.enabled = true;

             maxTxt.enabled = false;
              enoughSoul.SetActive(false);
             //con
               c1t.text = "Damage\t: " + damageSkill2;
               c2t.text = "Cooldown\t: " + Cd2;
               c3t.text = "Mana Cost\t: " + manaCost2;
               //next
               n1t.text = "Damage\t: " + damageSkill2 + "<color=green> +" + amountDamage2 + "</color>";
               n2t.text = "Cooldown\t: " + Cd2 + "s" + "<color=green> +" + amountCd2 + "s</color>";
               n3t.text = "Mana Cost\t: " + manaCost2 + "<color=green> +" + amountManaCost2 + "</color>";
            //Cost
            upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value2 + "</color>";

         

             if(levelSkill2 == maxLevelSkill)
            {
                isMaxSkill2 = true;
            }

            }
             if(isMaxSkill2)
            {
               levelSkill2 = maxLevelSkill;
               n1t.enabled = false;
               n2t.enabled = false;
               n3t.enabled = false;
               upgradeCost.enabled = false;

               maxTxt.enabled = true;
            }
           

           }else if(soul < value2)
           {
                upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value2 + "</color>";

                enoughSoul.SetActive(true);
           }

           

       }else if(skillName == "Skill3")
       {
            // Same steps as Skill1, using value3, addValue3 and the skill 3 increments.
            if(soul >= value3)
           {
               if(!isMaxSkill3)
            {
             skillStatus("Status3");
             levelSkill3 ++;
              player.Soul = player.Soul - value3;
             value3 += addValue3;

             damageSkill3 += amountDamage3;
             Cd3 += amountCd3;
             manaCost3 += amountManaCost3;


             n1t.enabled = true;
             n2t.enabled = true;
             n3t.enabled = true;
             upgradeCost.enabled = true;

             maxTxt.enabled = false;
              enoughSoul.SetActive(false);
             //con
               c1t.text = "Damage\t: " + damageSkill3;
               c2t.text = "Cooldown\t: " + Cd3;
               c3t.text = "Mana Cost\t: " + manaCost3;
               //next
               n1t.text = "Damage\t: " + damageSkill3 + "<color=green> +" + amountDamage3 + "</color>";
               n2t.text = "Cooldown\t: " + Cd3 + "s" + "<color=green> +" + amountCd3 + "s</color>";
               n3t.text = "Mana Cost\t: " + manaCost3 + "<color=green> +" + amountManaCost3 + "</color>";
            //Cost
            upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value3 + "</color>";

         

             if(levelSkill3 == maxLevelSkill)
            {
                isMaxSkill3 = true;
            }

            }
             if(isMaxSkill3)
            {
               levelSkill3 = maxLevelSkill;
               n1t.enabled = false;
               n2t.enabled = false;
               n3t.enabled = false;
               upgradeCost.enabled = false;

               maxTxt.enabled = true;
            }
           

           }else if(soul < value3)
           {
                upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value3 + "</color>";

                enoughSoul.SetActive(true);
           }

           

       }
    }

     /// <summary>
     /// Selects skill 1, 2 or 3 for the detail panel from "Status1" to "Status3". It stores the
     /// number in all three skillSlots, colours the price against soul and points the quick label
     /// at the skill's group. It then writes the name with current and next values and hides the
     /// upgrade texts when capped. Other names change nothing.
     /// </summary>
     public void skillStatus(string statusName)
    {
        if(statusName == "Status1")
        {
          // All three slot numbers are set alike, so every slot button and quick toggle then acts
          // on skill 1.
          skillSlots1 = 1;
          skillSlots2 = 1;
          skillSlots3 = 1;
          //Upgrade Cost
           if(soul >= value1)
           {
               // The price shows green when the cached soul covers value1 and red otherwise.
               upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value1 + "</color>";

           }else if(soul < value1)
           {
               upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value1 + "</color>";

           }

        // Also stores "Quick1" in groupSkill, so Update keeps the label tied to this skill.
        quick("Quick1");

         n1t.enabled = true;
         n2t.enabled = true;
         n3t.enabled = true;
         upgradeCost.enabled = true;

         maxTxt.enabled = false;
           //SkillName
         statusSkillTxt.text = "Lightning Strike";
         //con
         c1t.text = "Damage\t: " + damageSkill1;
         c2t.text = "Cooldown\t: " + Cd1;
         c3t.text = "Mana Cost\t: " + manaCost1;
         //next
         n1t.text = "Damage\t: " + damageSkill1 + "<color=green> +" + amountDamage1 + "</color>";
         n2t.text = "Cooldown\t: " + Cd1 + "s" + "<color=green> +" + amountCd1 + "s</color>";
         n3t.text = "Mana Cost\t: " + manaCost1 + "<color=green> +" + amountManaCost1 + "</color>";


         // Here only a level above the cap sets the flag; a level equal to it is flagged by
         // addSkillLevel.
         if(levelSkill1 > maxLevelSkill)
        {
            isMaxSkill1 = true;
        }
         if(isMaxSkill1)
        {
           levelSkill1 = maxLevelSkill;
           n1t.enabled = false;
           n2t.enabled = false;
           n3t.enabled = false;
          upgradeCost.enabled = false;

           maxTxt.enabled = true;
        }
        }else if(statusName == "Status2")
        {
          // Same steps as Status1 for skill 2.
          skillSlots1 = 2;
          skillSlots2 = 2;
          skillSlots3 = 2;
          //Upgrade Cost
           if(soul >= value2)
           {
               upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value2 + "</color>";

           }else if(soul < value2)
           {
               upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value2 + "</color>";
                      
           }
         quick("Quick2");

        
         n1t.enabled = true;
         n2t.enabled = true;
         n3t.enabled = true;
         upgradeCost.enabled = true;

         maxTxt.enabled = false;

            //SkillName
         statusSkillTxt.text = "Hellfire";
         //con
         c1t.text = "Damage\t: " + damageSkill2;
         c2t.text = "Cooldown\t: " + Cd2;
         c3t.text = "Mana Cost\t: " + manaCost2;
         //next
         n1t.text = "Damage\t: " + damageSkill2 + "<color=green> +" + amountDamage2 + "</color>";
         n2t.text = "Cooldown\t: " + Cd2 + "s" + "<color=green> +" + amountCd2 + "s</color>";
         n3t.text = "Mana Cost\t: " + manaCost2 + "<color=green> +" + amountManaCost2 + "</color>";


         if(levelSkill2 > maxLevelSkill)
        {
            isMaxSkill2 = true;
        }

        if(isMaxSkill2)
        {
           levelSkill2 = maxLevelSkill;
           n1t.enabled = false;
           n2t.enabled = false;
           n3t.enabled = false;
          upgradeCost.enabled = false;

           maxTxt.enabled = true;
        }

        }else if(statusName == "Status3")
        {
          // Same steps as Status1 for skill 3.
          skillSlots1 = 3;
          skillSlots2 = 3;
          skillSlots3 = 3;
          //Upgrade Cost
           if(soul >= value3)
           {
               upgradeCost.text = "Upgrade Cost  : " + "<color=green>" + value3 + "</color>";

           }else if(soul < value3)
           {
               upgradeCost.text = "Upgrade Cost  : " + "<color=red>" + value3 + "</color>";

           }

          quick("Quick3");


         n1t.enabled = true;
         n2t.enabled = true;
         n3t.enabled = true;
         upgradeCost.enabled = true;

         maxTxt.enabled = false;
         //SkillName
         statusSkillTxt.text = "Scratch of Void";
         //con
         c1t.text = "Damage\t: " + damageSkill3;
         c2t.text = "Cooldown\t: " + Cd3;
         c3t.text = "Mana Cost\t: " + manaCost3;
         //next
         n1t.text = "Damage\t: " + damageSkill3 + "<color=green> +" + amountDamage3 + "</color>";
         n2t.text = "Cooldown\t: " + Cd3 + "s" + "<color=green> +" + amountCd3 + "s</color>";
         n3t.text = "Mana Cost\t: " + manaCost3 + "<color=green> +" + amountManaCost3 + "</color>";


         if(levelSkill3 > maxLevelSkill)
        {
            isMaxSkill3 = true;
        }

        if(isMaxSkill3)
        {
           levelSkill3 = maxLevelSkill;
           n1t.enabled = false;
           n2t.enabled = false;
           n3t.enabled = false;
          upgradeCost.enabled = false;

           maxTxt.enabled = true;
        }
       
          
        }

    }
    public void closeSoulInfo()
    {
         enoughSoul.SetActive(false);
    }
    /// <summary>
    /// These toggles only flip flags; Update opens or closes the panels on its next pass.
    /// </summary>
    public void Pause()
    {
        pause = !pause;
    }

    public void statusMenu()
    {
        status = !status;
    }

    public void settingMenu()
    {
        setting = !setting;
    }

    /// <summary>
    /// The two tab methods keep the tabs mutually exclusive by setting one flag and clearing the
    /// other.
    /// </summary>
    public void inStatMenu()
    {
        inStatsMenu = true;
        inSkillMenu = false;
    }
 
     public void inSkillMenus()
    {
            inSkillMenu = true;
        inStatsMenu = false;
    }
    

    public void pSaveGame()
    {
        inSaveGame = !inSaveGame;
    }
     public void pLoadGame()
    {
        inLoadGame = !inLoadGame;
    }
   

    /// <summary>
    /// Spends 500 soul on the Player when canContinues, which reflects soul of at least 500 as of
    /// the last Update, and greens the label; otherwise only the label turns red.
    /// </summary>
    public void continueGames()
    {
        if(canContinues)
        {
         player.Soul -= 500;
         continueTxt.color = Color.green;
        }else{
         continueTxt.color = Color.red;
        }
       
    }
    /// <summary>
    /// Asks the first LevelLoader in the scene to load level index 0. The dead countdown calls this
    /// on every frame once the slider reaches 0.
    /// </summary>
    public void mainMenu()
    {
           FindObjectOfType<LevelLoader>().LoadLevel(0);
    }

    public void changeMenus()
    {
         inPanelChangeNames = !inPanelChangeNames;
    }

    /// <summary>
    /// Needs canContinues-style state from Update: canChangeName (soul of at least 2500) and a
    /// typed name of 6 to 15 characters. On success it takes 2500 soul, stores the name under
    /// "InputNames", which Update shows next frame, and closes the panel. If soul suffices but the
    /// length does not, nothing happens beyond the red hint already shown.
    /// </summary>
    public void changeNames()
    {
         
         if(canChangeName && inputNameString.Length >= 6 && inputNameString.Length <= 15)
         {
            player.Soul -= 2500;
            PlayerPrefs.SetString("InputNames", inputNameString);
            placeholder.text = inputNameString;
            inPanelChangeNames = false;
            enoughSoul.gameObject.SetActive(false);
         }else if(!canChangeName){
            enoughSoul.gameObject.SetActive(true);
         }
      
    }

    /// <summary>
    /// Stores the group and rewrites the shared label from that skill's flag: true shows a red
    /// "OFF" and false a green "ON". Unknown names only update groupSkill.
    /// </summary>
    public void quick(string quickName)
    {
        groupSkill = quickName;
        if(quickName == "Quick1")
        {
            if(isQuickOff1)
            {
                quickOnOff.text = "QUICK<color=red> OFF</color>";
            }else if(!isQuickOff1)
            {
                quickOnOff.text = "QUICK<color=green> ON</color>";
            }
            
        }else if(quickName == "Quick2")
        {
           if(isQuickOff2)
            {
                quickOnOff.text = "QUICK<color=red> OFF</color>";
            }else if(!isQuickOff2)
            {
                quickOnOff.text = "QUICK<color=green> ON</color>";
            }
        }
        else if(quickName == "Quick3")
        {
        if(isQuickOff3)
            {
                quickOnOff.text = "QUICK<color=red> OFF</color>";
            }else if(!isQuickOff3)
            {
                quickOnOff.text = "QUICK<color=green> ON</color>";
            }
        }
        
        
    }

    /// <summary>
    /// Flips isQuickOff1 only when skillSlots1 equals the argument. After skillStatus("Status1"),
    /// quickToogle1(1) flips it and quickToogle1(2) does nothing; when the flag becomes true, the
    /// slot picker opens.
    /// </summary>
    public void quickToogle1(int slots)
    {
     if(skillSlots1 == slots)
      {
        
        isQuickOff1 = !isQuickOff1;
       
        if(isQuickOff1)
        {
            pShortCutSkill.SetActive(true);
        }
        
     
       }
     
    }
     /// <summary>
     /// Same gate and toggle for isQuickOff2.
     /// </summary>
     public void quickToggle2(int slots)
    {
     if(skillSlots2 == slots)
      {
        
        isQuickOff2 = !isQuickOff2;
        if(isQuickOff2)
        {
            pShortCutSkill.SetActive(true);
        }
        
       }
     
    }
     /// <summary>
     /// Same gate and toggle for isQuickOff3.
     /// </summary>
     public void quickToogle3(int slots)
    {
     if(skillSlots3 == slots)
      {
        
        isQuickOff3 = !isQuickOff3;
       
        if(isQuickOff3)
        {
            pShortCutSkill.SetActive(true);
        }
        
       }
     
    }
    /// <summary>
    /// Places the selected skill's shortcut at slot position 1, 2 or 3 and then closes the picker.
    /// If another skill's object already sits at that exact position, that skill's flag is cleared
    /// so Update hides it. With skill 1 selected, slotsSkill(2) moves GoSkill1 to slotsPosition2
    /// and hides GoSkill3 if it was there. A slot other than 1–3, or no selected skill, only closes
    /// the picker.
    /// </summary>
    public void slotsSkill(int slots)
    {
    if(slots == 1) //Slots1
       {
        //Skill1
        
           if(skillSlots1 == 1)
            {
              
              GoSkill1.SetActive(true);
              GoSkill1.transform.position = slotsPosition1.transform.position;
              // Unity's Vector3 == compares within a small tolerance, so objects placed on the
              // same slot transform count as equal.
              if(GoSkill1.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
              if(GoSkill1.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots1 == 2)
            {
        
               GoSkill2.SetActive(true);
               GoSkill2.transform.position = slotsPosition1.transform.position;
               if(GoSkill2.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill2.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots1 == 3)
            {
        
                 GoSkill3.SetActive(true);
                 GoSkill3.transform.position = slotsPosition1.transform.position;
                  if(GoSkill3.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill3.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
            }
       }

    //Slots2
    if(slots == 2)
       {
        //Skill1
        
           if(skillSlots2 == 1)
            {
              
              GoSkill1.SetActive(true);
              GoSkill1.transform.position = slotsPosition2.transform.position;
              if(GoSkill1.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
              if(GoSkill1.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots2 == 2)
            {
        
               GoSkill2.SetActive(true);
               GoSkill2.transform.position = slotsPosition2.transform.position;
               if(GoSkill2.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill2.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots2 == 3)
            {
        
                 GoSkill3.SetActive(true);
                 GoSkill3.transform.position = slotsPosition2.transform.position;
                  if(GoSkill3.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill3.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
            }
       }

    //Slots3
     if(slots == 3)
       {
        //Skill1
        
           if(skillSlots3 == 1)
            {
              
              GoSkill1.SetActive(true);
              GoSkill1.transform.position = slotsPosition3.transform.position;
              if(GoSkill1.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
              if(GoSkill1.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots3 == 2)
            {
        
               GoSkill2.SetActive(true);
               GoSkill2.transform.position = slotsPosition3.transform.position;
               if(GoSkill2.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill2.transform.position == GoSkill3.transform.position)
              {
                  isQuickOff3 = false;
              }
            }else if(skillSlots3 == 3)
            {
        
                 GoSkill3.SetActive(true);
                 GoSkill3.transform.position = slotsPosition3.transform.position;
                  if(GoSkill3.transform.position == GoSkill1.transform.position)
              {
                  isQuickOff1 = false;
              }
              if(GoSkill3.transform.position == GoSkill2.transform.position)
              {
                  isQuickOff2 = false;
              }
            }
       }



        pShortCutSkill.SetActive(false);


        

       
    }

    public void goToBoss()
    {
        // Starts boss navigation; Update then suppresses the boss prompt and moves the marker each
        // frame.
        onNavigation = true;
    }
     public void noToBoss()
    {
        onNavigation = false;
    }

      


    //Coroutine
     IEnumerator randomEndColor()
    {
        // Flashes the death slider fill red and white, ending on red after 18 waits of 0.025 s of
        // scaled time, about 0.45 s in all.
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.white;
        yield return new WaitForSeconds(0.025f);
        fillImg.color = Color.red;
        
      
 
       
        
        


      
     

       
    }    


     /// <summary>
     /// Uses real time, so the banner still closes while a pause has time frozen; it stays up for a
     /// random 0.5 to 1.75 s.
     /// </summary>
     IEnumerator waitingsaveds()
    {
        savedLoadedGO.gameObject.SetActive(true);
        sLtxt.text = "SAVED...";
        yield return new WaitForSecondsRealtime(Random.Range(0.5f, 1.75f));
        savedLoadedGO.gameObject.SetActive(false);
      

    }
   /// <summary>
   /// Same banner for loading, shown for a random 0.75 to 2.25 s of real time.
   /// </summary>
   IEnumerator waitingloadeds()
    {
        savedLoadedGO.gameObject.SetActive(true);
        sLtxt.text = "LOADED...";
       yield return new WaitForSecondsRealtime(Random.Range(0.75f, 2.25f));
        savedLoadedGO.gameObject.SetActive(false);
      

    }
}
