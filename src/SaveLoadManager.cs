/*
 * Drives the three-slot save and load screens. Every frame, Update checks
 * Application.persistentDataPath for Soul1, Soul2 and Soul3 .lancer files and shows or hides each
 * slot's panels. For each file it finds, it calls the matching LoadPlayer method, which reads the
 * JSON through SaveSystem into that slot's cached fields. Update then copies those cached fields
 * into two matching sets of widgets: S-prefixed ones on the save screen and L-prefixed ones on the
 * load screen. It also unlocks potion and skill panels by level. The chosen slot passes between
 * scenes through the PlayerPrefs key loadSave: loadGame writes it, Start reads it into saveSlots,
 * and AutoSave saves to it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadManager : MonoBehaviour
    {

    /// <summary>
    /// Cached values for slots 1 to 3, filled only by LoadPlayer1, LoadPlayer2 and LoadPlayer3.
    /// When a slot file disappears, these keep their last values while that slot's panels are
    /// hidden.
    /// </summary>
    public string name1;
    public string name2;
    public string name3;

    /// <summary>
    /// Name labels. The S prefix marks save-screen widgets and the L prefix marks load-screen
    /// copies; both are fed from the same cached fields every frame.
    /// </summary>
    public Text SnameTxt1;
    public Text SnameTxt2;
    public Text SnameTxt3;

    public Text LnameTxt1;
    public Text LnameTxt2;
    public Text LnameTxt3;

    /// <summary>
    /// Current and maximum health per slot. Each pair sets a Slider's value and maxValue and a text
    /// such as 75/100.
    /// </summary>
    [Header("Health")]
    public float health1, health2, health3;
    public float maxHealth1;
    public float maxHealth2;
    public float maxHealth3;

    public Slider ShealthBar1;
    public Slider ShealthBar2;
    public Slider ShealthBar3;

    public Text ShealthValue1;
    public Text ShealthValue2;
    public Text ShealthValue3;

    public Slider LhealthBar1;
    public Slider LhealthBar2;
    public Slider LhealthBar3;

    public Text LhealthValue1;
    public Text LhealthValue2;
    public Text LhealthValue3;

    /// <summary>
    /// Current and maximum mana per slot, shown the same way as health.
    /// </summary>
    [Header("Mana")]
    public float mana1, mana2, mana3;
    public float maxMana1;
    public float maxMana2;
    public float maxMana3;

    public Slider SmanaBar1;
    public Slider SmanaBar2;
    public Slider SmanaBar3;

    public Text SmanaValue1;
    public Text SmanaValue2;
    public Text SmanaValue3;

    public Slider LmanaBar1;
    public Slider LmanaBar2;
    public Slider LmanaBar3;

    public Text LmanaValue1;
    public Text LmanaValue2;
    public Text LmanaValue3;


    [Header("Level")]
    public int level1, level2, level3;
    /// <summary>
    /// Experience per slot and the amount needed for the next level, shown as bar fill and as text
    /// such as 40/120.
    /// </summary>
    public float experience1;
    public float experience2;
    public float experience3;
    public float experienceRequired1;
    public float experienceRequired2;
    public float experienceRequired3;

    public Slider sExperienceBar1;
    public Slider sExperienceBar2;
    public Slider sExperienceBar3;

    public Text sExpText1;
    public Text sExpText2;
    public Text sExpText3;

    public Slider lExperienceBar1;
    public Slider lExperienceBar2;
    public Slider lExperienceBar3;

    public Text lExpText1;
    public Text lExpText2;
    public Text lExpText3;

    /// <summary>
    /// Level labels, written as Lvl. followed by the number.
    /// </summary>
    public Text sLevelText1;
    public Text sLevelText2;
    public Text sLevelText3;

    public Text lLevelText1;
    public Text lLevelText2;
    public Text lLevelText3;

    /// <summary>
    /// Save-screen (pS) and load-screen (pL) skill icons per slot. Update shows skills 1, 2 and 3
    /// from the slot's level 5, 15 and 45.
    /// </summary>
    public GameObject pS1skill1;
    public GameObject pS1skill2;
    public GameObject pS1skill3;

    public GameObject pS2skill1;
    public GameObject pS2skill2;
    public GameObject pS2skill3;

    public GameObject pS3skill1;
    public GameObject pS3skill2;
    public GameObject pS3skill3;

    public GameObject pL1skill1;
    public GameObject pL1skill2;
    public GameObject pL1skill3;

    public GameObject pL2skill1;
    public GameObject pL2skill2;
    public GameObject pL2skill3;

    public GameObject pL3skill1;
    public GameObject pL3skill2;
    public GameObject pL3skill3;

    /// <summary>
    /// Soul currency per slot, shown as plain numbers on both screens.
    /// </summary>
    public int soul1;
    public int soul2;
    public int soul3;

    public Text PsSoulText1;
    public Text PsSoulText2;
    public Text PsSoulText3;

    public Text PlSoulText1;
    public Text PlSoulText2;
    public Text PlSoulText3;

    /// <summary>
    /// The live player that AutoSave and SavePlayer write out; it must be assigned before either
    /// one runs.
    /// </summary>
    public Player player;

    /// <summary>
    /// Load-screen entries and save-screen panels per slot, active only while that slot's file
    /// exists.
    /// </summary>
    public GameObject LoadSlot1;
    public GameObject LoadSlot2;
    public GameObject LoadSlot3;

    public GameObject savePanel1;
    public GameObject savePanel2;
    public GameObject savePanel3;

    /// <summary>
    /// The slot AutoSave writes to, restored in Start from loadSave. GetInt returns 0 when the key
    /// was never set, and SaveSystem writes nothing for slot 0.
    /// </summary>
    public int saveSlots;
    private void Start()
        {
        saveSlots = PlayerPrefs.GetInt("loadSave");
        }

    /// <summary>
    /// Potion panels per slot on both screens: hidden at level 1 and shown from level 2.
    /// </summary>
    public GameObject SpPanelPotion1;
    public GameObject SpPanelPotion2;
    public GameObject SpPanelPotion3;

    public GameObject LpPanelPotion1;
    public GameObject LpPanelPotion2;
    public GameObject LpPanelPotion3;

    /// <summary>
    /// Copies of the save file's SHPValue, SMPValue, BHPValue and BMPValue per slot, shown as text
    /// in the potion panels.
    /// </summary>
    public float SHPValue1;
    public float SMPValue1;
    public float BHPValue1;
    public float BMPValue1;

    public float SHPValue2;
    public float SMPValue2;
    public float BHPValue2;
    public float BMPValue2;

    public float SHPValue3;
    public float SMPValue3;
    public float BHPValue3;
    public float BMPValue3;

    /// <summary>
    /// Save-screen labels for those values, one per value per slot.
    /// </summary>
    public Text SpSHP1;
    public Text SpSMP1;
    public Text SpBHP1;
    public Text SpBMP1;

    public Text SpSHP2;
    public Text SpSMP2;
    public Text SpBHP2;
    public Text SpBMP2;

    public Text SpSHP3;
    public Text SpSMP3;
    public Text SpBHP3;
    public Text SpBMP3;


    /// <summary>
    /// Load-screen copies of the same labels.
    /// </summary>
    public Text LpSHP1;
    public Text LpSMP1;
    public Text LpBHP1;
    public Text LpBMP1;

    public Text LpSHP2;
    public Text LpSMP2;
    public Text LpBHP2;
    public Text LpBMP2;

    public Text LpSHP3;
    public Text LpSMP3;
    public Text LpBHP3;
    public Text LpBMP3;

    // Update is called once per frame
    void Update()
        {
        //save1 [kita gunakan ceritanya 3 save game]
        string path1 = Application.persistentDataPath + "/Soul1.lancer";
        // File.Exists is checked every frame, so a save written or deleted elsewhere shows up on
        // the next frame with no refresh call.
        if (File.Exists(path1))
            { //jika di temukan game maka kita menggunakan seperti ini
            savePanel1.SetActive(true);
            LoadSlot1.SetActive(true);
            // Reads and parses the file again each frame while it exists. The call sits after the
            // existence check because SaveSystem returns null for a missing file, and the field
            // reads in LoadPlayer1 would then throw.
            LoadPlayer1(); //dan dia akan melakukan pemanggilan method load player slot 1
            }
        else
            {//jika game tidak ada dan player tidak / belum save di slot 1, maka fitur resume
             //dan load akan di matikan
            LoadSlot1.SetActive(false);
            // Only the panels are hidden; the cached slot-1 values stay as they were.
            savePanel1.SetActive(false);
            }

        //save2 [kita gunakan ceritanya 3 save game]
        string path2 = Application.persistentDataPath + "/Soul2.lancer";
        if (File.Exists(path2))
            {//jika di temukan game maka kita menggunakan seperti ini
             //dan dia akan melakukan pemanggilan method load player slot 2
            savePanel2.SetActive(true);
            LoadSlot2.SetActive(true);
            LoadPlayer2();
            }
        else
            {//jika game tidak ada dan player tidak / belum save di slot 2, maka fitur resume
             //dan load akan di matikan
            savePanel2.SetActive(false);
            LoadSlot2.SetActive(false);
            }

        //save3 [kita gunakan ceritanya 3 save game]
        string path3 = Application.persistentDataPath + "/Soul3.lancer";
        if (File.Exists(path3))
            {//jika di temukan game maka kita menggunakan seperti ini       
            savePanel3.SetActive(true);
            LoadSlot3.SetActive(true);
            LoadPlayer3();
            }
        else
            {//jika game tidak ada dan player tidak / belum save di slot 3, maka fitur resume
             //dan load akan di matikan
            savePanel3.SetActive(false);
            LoadSlot3.SetActive(false);
            }

        //--------------------------------------------------------------------------

        //Player Health--------------------------------------
        SnameTxt1.text = name1;
        // The save screen for slot 1 shows whatever LoadPlayer1 last read.
        ShealthBar1.value = health1;
        ShealthBar1.maxValue = maxHealth1;
        // Float-to-string concatenation: health1 75 and maxHealth1 100 give 75/100.
        ShealthValue1.text = health1+"/"+maxHealth1;

        SmanaBar1.value = mana1;
        SmanaBar1.maxValue = maxMana1;
        SmanaValue1.text = mana1 + "/" + maxMana1;

       
        sExperienceBar1.value = experience1;
        sExperienceBar1.maxValue = experienceRequired1;
        sExpText1.text = experience1 + "/" + experienceRequired1;
        // For example, level1 = 7 shows Lvl. 7.
        sLevelText1.text = "Lvl. " + level1;

        PsSoulText1.text = soul1.ToString();

        SpSHP1.text = SHPValue1.ToString();
        SpSMP1.text = SMPValue1.ToString();
        SpBHP1.text = BHPValue1.ToString();
        SpBMP1.text = BMPValue1.ToString();


        //Player Health--------------------------------------
        SnameTxt2.text = name2;
        ShealthBar2.value = health2;
        ShealthBar2.maxValue = maxHealth2;
        ShealthValue2.text = health2 + "/" + maxHealth2;

        SmanaBar2.value = mana2;
        SmanaBar2.maxValue = maxMana2;
        SmanaValue2.text = mana2 + "/" + maxMana2;


        sExperienceBar2.value = experience2;
        sExperienceBar2.maxValue = experienceRequired2;
        sExpText2.text = experience2 + "/" + experienceRequired2;
        sLevelText2.text = "Lvl. " + level2;

        PsSoulText2.text = soul2.ToString();

        SpSHP2.text = SHPValue2.ToString();
        SpSMP2.text = SMPValue2.ToString();
        SpBHP2.text = BHPValue2.ToString();
        SpBMP2.text = BMPValue2.ToString();


        //Player Health--------------------------------------
        SnameTxt3.text = name3;
        ShealthBar3.value = health3;
        ShealthBar3.maxValue = maxHealth3;
        ShealthValue3.text = health3 + "/" + maxHealth3;

        SmanaBar3.value = mana3;
        SmanaBar3.maxValue = maxMana3;
        SmanaValue3.text = mana3 + "/" + maxMana3;

        sExperienceBar3.value = experience3;
        sExperienceBar3.maxValue = experienceRequired3;
        sExpText3.text = experience3 + "/" + experienceRequired3;
        sLevelText3.text = "Lvl. " + level3;

        PsSoulText3.text = soul3.ToString();

        SpSHP3.text = SHPValue3.ToString();
        SpSMP3.text = SMPValue3.ToString();
        SpBHP3.text = BHPValue3.ToString();
        SpBMP3.text = BMPValue3.ToString();

        //--------------------------------------------------------------------------

        //Player Health--------------------------------------
        LnameTxt1.text = name1;
        // The load screen gets the same values as the save screen, so the two screens always
        // agree.
        LhealthBar1.value = health1;
        LhealthBar1.maxValue = maxHealth1;
        LhealthValue1.text = health1 + "/" + maxHealth1;

        LmanaBar1.value = mana1;
        LmanaBar1.maxValue = maxMana1;
        LmanaValue1.text = mana1 + "/" + maxMana1;


        lExperienceBar1.value = experience1;
        lExperienceBar1.maxValue = experienceRequired1;
        lExpText1.text = experience1 + "/" + experienceRequired1;
        lLevelText1.text = "Lvl. " + level1;

        PlSoulText1.text = soul1.ToString();

        LpSHP1.text = SHPValue1.ToString();
        LpSMP1.text = SMPValue1.ToString();
        LpBHP1.text = BHPValue1.ToString();
        LpBMP1.text = BMPValue1.ToString();


        //Player Health--------------------------------------
        LnameTxt2.text = name2;
        LhealthBar2.value = health2;
        LhealthBar2.maxValue = maxHealth2;
        LhealthValue2.text = health2 + "/" + maxHealth2;

        LmanaBar2.value = mana2;
        LmanaBar2.maxValue = maxMana2;
        LmanaValue2.text = mana2 + "/" + maxMana2;

        lExperienceBar2.value = experience2;
        lExperienceBar2.maxValue = experienceRequired2;
        lExpText2.text = experience2 + "/" + experienceRequired2;
        lLevelText2.text = "Lvl. " + level2;

        PlSoulText2.text = soul2.ToString();

        LpSHP2.text = SHPValue2.ToString();
        LpSMP2.text = SMPValue2.ToString();
        LpBHP2.text = BHPValue2.ToString();
        LpBMP2.text = BMPValue2.ToString();


        //Player Health--------------------------------------
        LnameTxt3.text = name3;
        LhealthBar3.value = health3;
        LhealthBar3.maxValue = maxHealth3;
        LhealthValue3.text = health3 + "/" + maxHealth3;

        LmanaBar3.value = mana3;
        LmanaBar3.maxValue = maxMana3;
        LmanaValue3.text = mana3 + "/" + maxMana3;

        lExperienceBar3.value = experience3;
        lExperienceBar3.maxValue = experienceRequired3;
        lExpText3.text = experience3 + "/" + experienceRequired3;
        lLevelText3.text = "Lvl. " + level3;

        PlSoulText3.text = soul3.ToString();

        LpSHP3.text = SHPValue3.ToString();
        LpSMP3.text = SMPValue3.ToString();
        LpBHP3.text = BHPValue3.ToString();
        LpBMP3.text = BMPValue3.ToString();
      

        //Skill-----------------------------
        // Each slot's potion panels show from level 2 and its skill icons on both screens from
        // levels 5, 15 and 45; below those levels they are hidden.
        //Slot SAVE 1
        SpPanelPotion1.SetActive(level1 >= 2);
        LpPanelPotion1.SetActive(level1 >= 2);
        pS1skill1.SetActive(level1 >= 5);
        pL1skill1.SetActive(level1 >= 5);
        pS1skill2.SetActive(level1 >= 15);
        pL1skill2.SetActive(level1 >= 15);
        pS1skill3.SetActive(level1 >= 45);
        pL1skill3.SetActive(level1 >= 45);

        //Slot SAVE 2
        SpPanelPotion2.SetActive(level2 >= 2);
        LpPanelPotion2.SetActive(level2 >= 2);
        pS2skill1.SetActive(level2 >= 5);
        pL2skill1.SetActive(level2 >= 5);
        pS2skill2.SetActive(level2 >= 15);
        pL2skill2.SetActive(level2 >= 15);
        pS2skill3.SetActive(level2 >= 45);
        pL2skill3.SetActive(level2 >= 45);

        //Slot SAVE 3
        SpPanelPotion3.SetActive(level3 >= 2);
        LpPanelPotion3.SetActive(level3 >= 2);
        pS3skill1.SetActive(level3 >= 5);
        pL3skill1.SetActive(level3 >= 5);
        pS3skill2.SetActive(level3 >= 15);
        pL3skill2.SetActive(level3 >= 15);
        pS3skill3.SetActive(level3 >= 45);
        pL3skill3.SetActive(level3 >= 45);


        }

    //method deleteSaveGame (save/delete)
    public void deleteSave(int slotSave)
        {
        // Takes a zero-based index: 0 deletes Soul1, 1 deletes Soul2 and 2 deletes Soul3. Any
        // other value deletes nothing. File.Delete does not throw when the file is absent, and the
        // next Update hides the slot's panels.
        if (slotSave == 0)
            {
            string path = Application.persistentDataPath + "/Soul1.lancer";
            File.Delete(path);
            }
        else if (slotSave == 1)
            {
            string path2 = Application.persistentDataPath + "/Soul2.lancer";
            File.Delete(path2);

            }
        else if (slotSave == 2)
            {
            string path3 = Application.persistentDataPath + "/Soul3.lancer";
            File.Delete(path3);

            }
        }

    /// <summary>
    /// Saves the live player to the slot restored in Start or last chosen through loadGame.
    /// </summary>
    public void AutoSave()
        {
        SaveSystem.SavePlayer(player, saveSlots);
        Debug.Log("AutoSave"+saveSlots);
        }

    //method SavePlayer
    public void SavePlayer(int _saveSlots)
        {
        // Writes the file first, then reloads the same slot so the cached fields hold the new save
        // and the next Update shows it. Slots here are numbered 1 to 3; any other value neither
        // writes nor reloads.
        SaveSystem.SavePlayer(player, _saveSlots);
        if (_saveSlots == 1)
            {
            LoadPlayer1();
            }
        else if (_saveSlots == 2)
            {
            LoadPlayer2();
            }
        else if (_saveSlots == 3)
            {
            LoadPlayer3();
            }
        }

    //meotd LoadPlayer (slot 1,[ceritanya kita menggunakan 3 save])

    //Data yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave pertama
    public void LoadPlayer1() //slotSave 1
        {
        // Copies only the fields shown on the slot screens; position is not copied. Throws if
        // Soul1 is missing, because SaveSystem then returns null.
        PlayerData data = SaveSystem.LoadPlayer1();
        name1 = data.name;
        health1 = data.Health;
        maxHealth1 = data.maxHealth;
        mana1 = data.Mana;
        maxMana1 = data.MaxMana;
        level1 = data.level;
        experience1 = data.experience;
        experienceRequired1 = data.experienceRequired;
        
        soul1 = data.soul;

        SHPValue1 = data.SHPValue;
        SMPValue1 = data.SMPValue;
        BHPValue1 = data.BHPValue;
        BMPValue1 = data.BMPValue;

        }

    //Data yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave kedua
    public void LoadPlayer2() //slotSave 2
        {
        // Same as LoadPlayer1, for Soul2.
        PlayerData data = SaveSystem.LoadPlayer2();
        name2 = data.name;
        health2 = data.Health;
        maxHealth2 = data.maxHealth;
        mana2 = data.Mana;
        maxMana2 = data.MaxMana;
        level2 = data.level;
        experience2 = data.experience;
        experienceRequired2 = data.experienceRequired;

        soul2 = data.soul;

        SHPValue2 = data.SHPValue;
        SMPValue2 = data.SMPValue;
        BHPValue2 = data.BHPValue;
        BMPValue2 = data.BMPValue;


        }
    //Data yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave ketiga
    public void LoadPlayer3() //slotSave 3
        {
        // Same as LoadPlayer1, for Soul3.
        PlayerData data = SaveSystem.LoadPlayer3();
        name3 = data.name;
        health3 = data.Health;
        maxHealth3 = data.maxHealth;
        mana3 = data.Mana;
        maxMana3 = data.MaxMana;
        level3 = data.level;
        experience3 = data.experience;
        experienceRequired3 = data.experienceRequired;
        
        soul3 = data.soul;

        SHPValue3 = data.SHPValue;
        SMPValue3 = data.SMPValue;
        BHPValue3 = data.BHPValue;
        BMPValue3 = data.BMPValue;

        }
    //-------------------------------


    //method loadGame
    //Data yang ini berguna pada saat mau melakukan resume (PlayerResume)
    public void loadGame(int _saveSlot)
        {
        // Values 0 to 3 are stored as given. Any other value leaves saveSlots unchanged; for
        // example, loadGame(5) with saveSlots 2 stores 2.
        if (_saveSlot == 0) //slotSave 0
            {
            saveSlots = 0;
            }
        else if (_saveSlot == 1)//slotSave 1
            {
            saveSlots = 1;
            }
        else if (_saveSlot == 2)//slotSave 2
            {
            saveSlots = 2;
            }
        else if (_saveSlot == 3)//slotSave 3
            {
            saveSlots = 3;
            }

        // Saves the choice under loadSave so a later Start reads it back into saveSlots.
        PlayerPrefs.SetInt("loadSave", saveSlots);
        }
    }
