/*
 * Controls a 2D player character in Unity: walking, dashing, ladder climbing, jumping, melee
 * combos, three skills that cost mana, health and mana regeneration, experience and levels, a
 * potion inventory, sound volume, vibration and a step-by-step tutorial. Update reads most input,
 * refreshes bars and texts, and resolves hits by box overlaps on the enemy and boss layers. It
 * also latches one-shot presses that FixedUpdate uses for physics and then clears. A skill runs in
 * order: Update spends mana and sets its flag, StartAnimation freezes walking and starts
 * cooldowns, damageArea makes Update hit the attack box each frame, and endAnimation stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class Player : MonoBehaviour
{
    [Header("Health")]
    public float health;
    public float maxHealth;
    public float healthRegen;
    public Slider healthBar;
    /// <summary>
    /// Game time after which health regeneration may run; it is set only in Start, so regeneration
    /// begins two seconds after the player starts.
    /// </summary>
    private float healthTimer;
    public Text healthValue;

    [Header("Mana")]
    public float mana;
    public float maxMana;
    public float manaRegen;
    public float skill1ManaCost;
    public float skill2ManaCost;
    public float skill3ManaCost;
    public Slider manaBar;
    /// <summary>
    /// Same role as healthTimer for mana, set one second after Start.
    /// </summary>
    private float manaTimer;
    public Text manaValue;

    [Header("Level")]
    public int level;
    public float experience;
    public float experienceRequired;
    public Slider experienceBar;
    public Text levelText;
    /// <summary>
    /// Holds the last amount passed to AddExp; it is added to getExp there.
    /// </summary>
    private float expGain;
    /// <summary>
    /// Target experience total. The shown experience value climbs toward it in Update, and LevelUp
    /// subtracts the requirement just met, so any surplus carries into the next level.
    /// </summary>
    public float getExp;
    /// <summary>
    /// Set in LevelUp to the requirement that was just met, which is the amount taken off getExp.
    /// </summary>
    private float experienceDecrease;
    /// <summary>
    /// Counts level-ups since the stats were last reset; each level adds 50 times this to the
    /// requirement.
    /// </summary>
    public float experienceMultiply;

    [Header("Controller")]
    private float inputHorizontal;
    private float inputVertical;
    // Presses seen in Update, kept for FixedUpdate, which does not run every frame.
    private bool potionPressed, dashPressed, leftShiftPressed, rightShiftPressed, climbPressed;

    private Rigidbody2D rb;
    private Animator playerAnim;

    /// <summary>
    /// True while a skill animation runs (set in StartAnimation, cleared in endAnimation);
    /// enemyDamage ignores hits while it is true.
    /// </summary>
    private bool vunerable;
    /// <summary>
    /// When false, FixedUpdate does not read the horizontal axis, so the player cannot walk during
    /// a skill animation.
    /// </summary>
    private bool isMove = true;

    public float defend;
    public float speed;
    /// <summary>
    /// Gravity scale read from the Rigidbody2D in Start, restored whenever the player stops
    /// climbing after gravity was set to zero.
    /// </summary>
    private float gravityScaler;
    public Image eyes;
    public string inputNameString;

    public float highJump;
    public GameObject jumpGO1;
    public GameObject jumpGO2;
    public Transform groundCheck;
    public float checkRadius;
    public LayerMask whatIsGround;

    private bool isGround;

    public LayerMask whatIsLadder;
    public float distance;
    public bool isClimbing;
    public GameObject climbGO1;
    public GameObject climbGO2;

    public float dashSpeed;
    /// <summary>
    /// Seconds left in the current dash, counted down in FixedUpdate and reset to startDashTime
    /// when the dash ends.
    /// </summary>
    private float dashTime;
    public float startDashTime;
    /// <summary>
    /// Dash state: 0 means no dash, 1 dashes left and 2 dashes right; FixedUpdate only starts a new
    /// dash while it is 0.
    /// </summary>
    private int direction;
    public Animator dashAnim1;
    public Animator dashAnim2;

    /// <summary>
    /// Countdown after a first attack. While it is above zero a new first attack cannot start, and
    /// presses inside its 0.1 to 0.5 second range play the second or third combo hit.
    /// </summary>
    private float timeBtwAttack;
    public float startTimeBtwAttack;

    public Transform attackPos;
    public LayerMask whatIsEnemiesFront;
    public LayerMask whatIsBoss;
    public LayerMask whatIsEnemyToDash;
    public float attackRangeX;
    public float attackRangeY;
    public float damage;
    /// <summary>
    /// Rolled in randomRate from 1 to 9; a 3 makes the current hit critical.
    /// </summary>
    private int criticalRate;
    /// <summary>
    /// Rolled in randomRate from 1 to 9; a 9 makes the current hit a miss unless the critical check
    /// wins.
    /// </summary>
    private int missRate;
    public float critical;
    public float jumpAttack;

    public Animator camAnim;

    public GameObject controller1;
    public GameObject controller2;

    [Header("Skill")]
    public GameObject skill1;
    public GameObject skill2;
    public GameObject skill3;

    /// <summary>
    /// Damage applied by the active skill each frame skillDamage is on; it keeps its old value if
    /// no skill flag is set.
    /// </summary>
    private float damageSkill;
    public float damageSkill1;
    public float damageSkill2;
    public float damageSkill3;
    /// <summary>
    /// Marks which skill was cast in Update; StartAnimation uses it to pick the cooldown and
    /// endAnimation clears it.
    /// </summary>
    private bool isSkill1;
    private bool isSkill2;
    private bool isSkill3;
    /// <summary>
    /// Turned on by damageArea and off by endAnimation; while on, Update deals skill damage to
    /// everything in the attack box every frame.
    /// </summary>
    public bool skillDamage;
    public int levelSkill1;
    public int levelSkill2;
    public int levelSkill3;
    public Image Skill1Img;
    public Image Skill2Img;
    public Image Skill3Img;

    public float Cd1;
    public float Cd2;
    public float Cd3;

    /// <summary>
    /// True while the matching skill image refills in FixedUpdate after the skill was used.
    /// </summary>
    private bool isCd1;
    private bool isCd2;
    private bool isCd3;

    [Header("Potion")]
    public GameObject PanelPotionGO;
    public Image PotionImg;
    /// <summary>
    /// Counts toggles of the potion panel; odd counts show it and even counts hide it.
    /// </summary>
    private int potionInt;
    public Image smallHPimg;
    public Image smallMPimg;
    public Image bigHPimg;
    public Image bigMPimg;
    public Button smallHpBtn;
    public Button smallMpBtn;
    public Button bigHpBtn;
    public Button bigMpBtn;
    public Text SHP;
    public Text SMP;
    public Text BHP;
    public Text BMP;
    /// <summary>
    /// Number of potions held of each kind; minPotionValue marks the empty count that hides the
    /// potion's button.
    /// </summary>
    public float SHPValue;
    public float SMPValue;
    public float BHPValue;
    public float BMPValue;
    public float minPotionValue;
    public float maxPotionValue;

    /// <summary>
    /// Refill rate per second of each potion's cooldown image; for example 0.25 gives a four-second
    /// cooldown.
    /// </summary>
    public float cP1;
    public float cP2;
    public float cP3;
    public float cP4;
    /// <summary>
    /// True while the matching potion's image refills after use; its button stays disabled until
    /// the fill reaches 1.
    /// </summary>
    private bool isCp1;
    private bool isCp2;
    private bool isCp3;
    private bool isCp4;


    [Header("Soul")]
    public int Soul;
    public Text coinText;
    
    [Header("SFX")]
    public Slider sfxSlider;
    /// <summary>
    /// Volume step from 0 to 5 changed by the arrow buttons; each step is a fifth of full volume.
    /// </summary>
    private int sfxInt;
    /// <summary>
    /// Chooses which control drives volume: false means the slider sets the step, true means the
    /// arrow buttons set the slider.
    /// </summary>
    private bool onSfx;

    [Header("Vibrate")]
    public Text desVibrationTxt;
    /// <summary>
    /// Vibration setting that cycles between 0 (NO) and 1 (YES); Update wraps values that go past
    /// either end.
    /// </summary>
    private int vibrationInt;

    [Header("SoundPlayer")]
    public AudioSource myAS;

    public AudioClip asLanding;
    public AudioClip asDash;
    public AudioClip asCollectSoul;
    public AudioClip asSword1;
    public AudioClip asSword2;
    public AudioClip asSword3;
    public AudioClip asLevelUp;
    public AudioClip asMiss;
    public AudioClip asTakingDamage;
    public AudioClip asSkill1;
    public AudioClip asSkill2;
    public AudioClip asSkill3;
    public AudioClip asWalk;
    [Header("Potion")]
    public AudioClip asPotionS;
    public AudioClip asPotionB;
    public AudioClip asDropPotion;

    public Animator gatebossAnim;
    
    private bool saveStat;
    private bool loadStat;
    /// <summary>
    /// Save slot from PlayerPrefs key loadSave; 1 to 3 pick LoadPlayer1 to LoadPlayer3 in Start,
    /// and any other value keeps the fresh stats.
    /// </summary>
    public int loadSave;
    /// <summary>
    /// 0 starts the tutorial, 1 skips it and opens the HUD at once.
    /// </summary>
    public int playInt;

    [Header("Tutorial")]
    public bool onTutorial;
    public Text tutorTxt;
    public Animator tutorBoxAnim;
    public Animator c1leftAnim;
    public Animator c1rightAnim;
    public Animator c1dashAnim;
    public Animator c1jumpAnim;
    public Animator c1attackAnim;

    public GameObject statusBarGO;
    public GameObject pauseBtn;

    /// <summary>
    /// Tutorial step flags; Update advances to the next step once the step's button counters reach
    /// one.
    /// </summary>
    public bool isTutor1;
    public bool isTutor2;
    public bool isTutor3;
    public bool isTutor4;

    public GameObject enemyTutor;

    /// <summary>
    /// Counters raised by the tutorial button methods; Update only checks that each is at least
    /// one.
    /// </summary>
    public int goLeft;
    public int goRight;
    public int goAttack;
    public int goDash;
    public int goJump;

    public Collider2D tutorColl1;
    public Collider2D tutorColl2;

    public Animator instrucAnim;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so a first run goes into the
        // tutorial.
        playInt = PlayerPrefs.GetInt("PlayInt");

        if (playInt == 0)
        {
            goLeft = 0;
            goRight = 0;
            goAttack = 0;
            goDash = 0;
            goJump = 0;
            // Only holds if no SFX value is saved, since the slider is loaded from PlayerPrefs
            // with this value as the default further down.
            sfxSlider.value = 3;
            StartCoroutine(waitingStartTutor());
        }
        else if (playInt == 1)
        {
            tutorBoxAnim.SetBool("isTutor", false);
            statusBarGO.gameObject.SetActive(true);
            pauseBtn.gameObject.SetActive(true);
          

            // Turning these tutorial colliders into triggers lets the player pass through them,
            // the same as at the end of the tutorial.
            tutorColl1.isTrigger = true;
            tutorColl2.isTrigger = true;

            isTutor1 = false;
            isTutor2 = false;
            isTutor3 = false;
            isTutor4 = false;
        }
        // Fresh level-one stats are set first so a load below can overwrite them. Without a load,
        // the player starts at 100 experience to the next level.
        level = 1;
        experience = 0;
        experienceRequired = 100;
        experienceMultiply = 0;

        // Save Load
        loadSave = PlayerPrefs.GetInt("loadSave");
        if (loadSave == 1)
        {
            LoadPlayer1();
        }
        else if (loadSave == 2)
        {
            LoadPlayer2();
        }
        else if (loadSave == 3)
        {
            LoadPlayer3();
        }


        // Uses the current slider value as the default, so the value saved in Update each frame
        // wins when it exists.
        sfxSlider.value = PlayerPrefs.GetFloat("SFX", sfxSlider.value);

        PanelPotionGO.SetActive(false);

        rb = GetComponent<Rigidbody2D>();
        playerAnim = GetComponent<Animator>();

        // Saved before any climbing changes gravityScale, so FixedUpdate can restore the original
        // value.
        gravityScaler = GetComponent<Rigidbody2D>().gravityScale;

        // Replaces any AudioSource assigned in the Inspector with the one on this object.
        myAS = GetComponent<AudioSource>();
        dashTime = startDashTime;

        healthTimer = Time.time + 2;
        manaTimer = Time.time + 1;

        PanelPotionGO.SetActive(false);
    }

    /// <summary>
    /// Runs the physics side of the player. Presses latched in Update are used here once and then
    /// cleared at the end, so a press between two physics steps is not lost or used twice.
    /// </summary>
    void FixedUpdate()
    {
        // The potion icon only shows after level 1. Inside FixedUpdate, Time.deltaTime returns the
        // fixed step, so the fill rises by one per second of game time.
        if (level > 1)
        {
            PotionImg.enabled = true;
            PotionImg.fillAmount += 1.0f * Time.deltaTime;

            if (PotionImg.fillAmount >= 1)
            {
                PotionImg.fillAmount = 1;
                PotionImg.color = Color.white;
            }
        }
        else
        {
            PotionImg.enabled = false;
            PotionImg.fillAmount = 0;
            PotionImg.color = new Color32(100, 100, 100, 100);
        }

        if (potionPressed)
        {
            OpenedPotion();
        }

        // Grounded when any collider on whatIsGround overlaps a circle of checkRadius at
        // groundCheck; jumping and skills depend on this flag.
        isGround = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);

        //Gerak
        if (isMove == true)
        {
            inputHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
            // Only the horizontal velocity is replaced here, so gravity and jump speed on y are
            // kept.
            rb.velocity = new Vector2(inputHorizontal * speed, rb.velocity.y);

            if (inputHorizontal < 0)
            {
                // Facing is stored as a y rotation of 180 for left and 0 for right; the dash code
                // below compares these exact angles.
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else if (inputHorizontal > 0)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
        

        // A dash button press costs mana that grows with level in integer math: level 1 costs 5,
        // level 2 costs 5*1*20/100+5 = 6, level 4 costs 8.
        if (transform.eulerAngles == new Vector3(0, 180, 0))
        {
            if (direction == 0 && mana >= 5 * (level - 1) * 20 / 100 + 5)
            {
                if (dashPressed)
                {
                    mana -= 5 * (level - 1) * 20 / 100 + 5;
                    direction = 1;
                    StartCoroutine(waitingDashAnim());
                    // Collision between layers 10 and 11 is switched off when a dash starts. It is
                    // switched back on only from the else branch, on a step with no dash, no press
                    // and enough mana for another dash.
                    Physics2D.IgnoreLayerCollision(10, 11);

                }
                else
                {
                    Physics2D.IgnoreLayerCollision(10, 11, false);
                }
            }
        }
        else if (transform.eulerAngles == new Vector3(0, 0, 0))
        {
            if (direction == 0 && mana >= 5 * (level - 1) * 20 / 100 + 5)
            {
                if (dashPressed)
                {
                    mana -= 5 * (level - 1) * 20 / 100 + 5;
                    direction = 2;
                    StartCoroutine(waitingDashAnim());
                    Physics2D.IgnoreLayerCollision(10, 11);

                }
                else
                {
                    Physics2D.IgnoreLayerCollision(10, 11, false);
                }
            }
        }

        // Shift keys start a dash in a fixed direction without mana cost and without changing
        // layer collisions.
        if (direction == 0)
        {
            if (leftShiftPressed)
            {
                direction = 1;
                StartCoroutine(waitingDashAnim());
            }
            else if (rightShiftPressed)
            {
                direction = 2;
                StartCoroutine(waitingDashAnim());
            }
        }
        else
        {
            if (dashTime <= 0)
            {
                direction = 0;
                dashTime = startDashTime;
                // Ending a dash zeroes both axes of velocity, so any vertical speed is dropped
                // too.
                rb.velocity = Vector2.zero;
                playerAnim.SetBool("isDash", false);
            }
            else
            {
                dashTime -= Time.deltaTime;
                playerAnim.SetBool("isDash", true);
                if (direction == 1)
                {
                    // This runs after the walking code, so the dash speed overrides input each
                    // step and also zeroes vertical velocity.
                    rb.velocity = Vector2.left * dashSpeed;
                }
                else if (direction == 2)
                {
                    rb.velocity = Vector2.right * dashSpeed;
                }
            }
        }


        if (isCd1)
        {
            // Refills over Cd1 seconds: the step is 1/Cd1 of a full fill per second, so with Cd1 =
            // 4 the image is full again after four seconds.
            Skill1Img.fillAmount += 1.0f / Cd1 * Time.deltaTime;
            playerAnim.SetBool("Skill1", false);

            if (Skill1Img.fillAmount >= 1)
            {
                Skill1Img.fillAmount = 1;
                isCd1 = false;
            }
        }
        if (isCd2)
        {
            Skill2Img.fillAmount += 1.0f / Cd2 * Time.deltaTime;
            playerAnim.SetBool("Skill2", false);

            if (Skill2Img.fillAmount >= 1)
            {
                Skill2Img.fillAmount = 1;
                isCd2 = false;
            }
        }
        if (isCd3)
        {
            Skill3Img.fillAmount += 1.0f / Cd3 * Time.deltaTime;
            playerAnim.SetBool("Skill3", false);
            if (Skill3Img.fillAmount >= 1)
            {
                Skill3Img.fillAmount = 1;
                isCd3 = false;
            }
        }

        //Animasi Gerak
        if (inputHorizontal == 0)
        {
            playerAnim.SetBool("isWalk", false);
        }
        else
        {
            playerAnim.SetBool("isWalk", true);
        }

        // A ladder counts as present when an upward ray of length distance hits the whatIsLadder
        // layer.
        if (Physics2D.Raycast(transform.position, Vector2.up, distance, whatIsLadder).collider != null)
        {
            if (climbPressed)
            {
                isClimbing = true;
            }

            // Swaps the jump buttons for climb buttons. After these steps climbGO2 is always set
            // active, and climbGO1 stays on only when climbGO2 is not active in the hierarchy.
            jumpGO1.SetActive(false);
            climbGO1.SetActive(true);
            if (climbGO1.gameObject.activeInHierarchy == true)
            {
                climbGO2.SetActive(false);
            }

            jumpGO2.SetActive(false);
            climbGO2.SetActive(true);
            if (climbGO2.gameObject.activeInHierarchy == true)
            {
                climbGO1.SetActive(false);
            }
            Debug.Log("Climb");
        }
        else
        {
            // Leaving the ladder always ends climbing, even if Climb was never released. The jump
            // buttons then follow the same rule as the climb buttons above, with jumpGO2
            // preferred.
            isClimbing = false;
            jumpGO1.SetActive(true);
            if (jumpGO1.gameObject.activeInHierarchy == true)
            {
                jumpGO2.SetActive(false);
            }

            jumpGO2.SetActive(true);
            if (jumpGO2.gameObject.activeInHierarchy == true)
            {
                jumpGO1.SetActive(false);
            }
            climbGO1.SetActive(false);
            climbGO2.SetActive(false);
        }

        // While climbing, gravity is zero and the vertical axis sets y speed directly, so the
        // player stays put when there is no input.
        if (isClimbing)
        {
            inputVertical = CrossPlatformInputManager.GetAxis("Vertical");
            rb.velocity = new Vector2(rb.velocity.x, inputVertical * speed);
            rb.gravityScale = 0;
        }
        else
        {
            rb.gravityScale = gravityScaler;
        }
        // Clears the latched presses so each press from Update triggers at most one physics step.
        potionPressed = dashPressed = leftShiftPressed = rightShiftPressed = climbPressed = false;
    }

    /// <summary>
    /// Runs the per-frame logic: latches presses for FixedUpdate, moves the tutorial along, applies
    /// settings and volume, jumps, updates health, mana and experience, resolves attacks and
    /// skills, and refreshes the potion UI.
    /// </summary>
    void Update()
    {
        // Uses |= so a press seen in any frame stays true until FixedUpdate clears it.
        potionPressed |= Input.GetKeyDown(KeyCode.P);
        dashPressed |= CrossPlatformInputManager.GetButtonDown("Dash");
        leftShiftPressed |= Input.GetKeyDown(KeyCode.LeftShift);
        rightShiftPressed |= Input.GetKeyDown(KeyCode.RightShift);
        climbPressed |= CrossPlatformInputManager.GetButtonDown("Climb");

        // Each tutorial step ends once its buttons were each pressed at least once; the flag is
        // cleared before the next step starts so the check does not repeat.
        if (isTutor1 == true && goLeft >= 1 && goRight >= 1)
        {
            c1leftAnim.SetBool("isLeftBtn", false);
            c1rightAnim.SetBool("isRightBtn", false);
            isTutor1 = false;

            Tutor2();
        }

        if (isTutor2 == true && goJump >= 1 && goDash >= 1)
        {
            c1jumpAnim.SetBool("isJump", false);
            c1dashAnim.SetBool("tutorDash", false);
            isTutor2 = false;
            Tutor3();
        }

        // isTutor3 is not cleared here, so spawnTutor3 runs each frame until waitingEndTutor4
        // clears the flag; it only activates the enemy object again.
        if (isTutor3 == true && goAttack >= 1)
        {
            c1attackAnim.SetBool("isAttack", false);
            
            spawnTutor3();
        }

        // waitingEndTutor4 clears isTutor4 before its first wait, so the coroutine starts only
        // once.
        if(isTutor4 == true)
        {
            StartCoroutine(waitingEndTutor4());
        }

        //InputNames
        inputNameString = PlayerPrefs.GetString("InputNames");

        //Vibration
        if (vibrationInt < 0)
        {
            vibrationInt = 1;
        }
        else if (vibrationInt > 1)
        {
            vibrationInt = 0;
        }

        if (vibrationInt == 0)
        {
            desVibrationTxt.text = "NO";
        }
        else if (vibrationInt == 1)
        {
            desVibrationTxt.text = "YES";
        }

        // Keeps one control layout active: if controller1 is active, controller2 and its dash
        // animator are turned off, otherwise the reverse.
        if (controller1.gameObject.activeInHierarchy == true)
        {
            controller2.SetActive(false);
            dashAnim2.enabled = false;

            controller1.SetActive(true);
            dashAnim1.enabled = true;
        }
        else if (controller2.gameObject.activeInHierarchy == true)
        {
            controller1.SetActive(false);
            dashAnim1.enabled = false;

            controller2.SetActive(true);
            dashAnim2.enabled = true;

        }

        // Clamps the arrow-button step to 0..5 before it is used to set the slider below.
        if (sfxInt < 0)
        {
            sfxInt = 0;
        }
        else if (sfxInt > 5)
        {
            sfxInt = 5;

        }

        // Overwritten below for whole-number slider values 0 to 5, which map to volume in fifths
        // (3 gives 0.6).
        myAS.volume = sfxSlider.value;

        if (!onSfx)
        {
            if (sfxSlider.value == 0)
            {
                myAS.volume = 0;
                sfxInt = 0;
            }
            else if (sfxSlider.value == 1)
            {
                myAS.volume = 0.2f;
                sfxInt = 1;
            }
            else if (sfxSlider.value == 2)
            {
                myAS.volume = 0.4f;
                sfxInt = 2;
            }
            else if (sfxSlider.value == 3)
            {
                myAS.volume = 0.6f;
                sfxInt = 3;
            }
            else if (sfxSlider.value == 4)
            {
                myAS.volume = 0.8f;
                sfxInt = 4;
            }
            else if (sfxSlider.value == 5)
            {
                myAS.volume = 1;
                sfxInt = 5;
            }
        }

        else if (onSfx)
        {
            if (sfxInt == 0)
            {
                myAS.volume = 0;
                sfxSlider.value = 0;
            }
            else if (sfxInt == 1)
            {
                myAS.volume = 0.2f;
                sfxSlider.value = 1;
            }
            else if (sfxInt == 2)
            {
                myAS.volume = 0.4f;
                sfxSlider.value = 2;
            }
            else if (sfxInt == 3)
            {
                myAS.volume = 0.6f;
                sfxSlider.value = 3;
            }
            else if (sfxInt == 4)
            {
                myAS.volume = 0.8f;
                sfxSlider.value = 4;
            }
            else if (sfxInt == 5)
            {
                myAS.volume = 1;
                sfxSlider.value = 5;
            }
        }


        //SFX
        if (myAS.clip == asWalk)
        {
            myAS.volume -= 0.1f;
        }

        if (myAS.clip == asCollectSoul)
        {
            myAS.volume -= 0.3f;
        }

        if (myAS.clip == asDropPotion)
        {
            myAS.volume = sfxSlider.value / 5;
        }
        // Saved each frame so Start can restore the slider on the next load.
        PlayerPrefs.SetFloat("SFX", sfxSlider.value);


        if (CrossPlatformInputManager.GetButtonDown("Jump") && isGround)
        {
            playerAnim.SetTrigger("Jump");
            // Sets velocity straight up, which also zeroes x until FixedUpdate applies walking
            // input again.
            rb.velocity = Vector2.up * highJump;
        }

        healthBar.value = health;
        healthBar.maxValue = maxHealth;
        healthValue.text = ((int)health).ToString();

        // Health is clamped at zero and the death trigger is set; what follows is left to the
        // animation.
        if (health <= 0)
        {
            health = 0;
            playerAnim.SetTrigger("isDie");        
        }
        

        if (health < maxHealth) //Health Aktif
        {
            if (healthTimer < Time.time)
            {
                // Regenerates healthRegen percent of maxHealth per second; with healthRegen 2 and
                // maxHealth 200 that is 4 health per second.
                health += healthRegen * maxHealth / 100 * Time.deltaTime;
            }
        }
        else
        {
            // Also clamps health after a potion pushes it above the maximum.
            health = maxHealth;
        }


        manaBar.value = mana;
        manaBar.maxValue = maxMana;
        manaValue.text = ((int)mana).ToString();

        if (mana < maxMana) //Mana Aktif
        {
            if (manaTimer < Time.time)
            {
                // Regenerates manaRegen percent of maxMana per second once manaTimer has passed,
                // and clamps mana to the maximum like health.
                mana += manaRegen * maxMana / 100 * Time.deltaTime;
            }
        }
        else
        {
            mana = maxMana;
        }

        //Exp
        Exp();

        experienceBar.value = experience;
        experienceBar.maxValue = experienceRequired;

        // E adds 100 target experience per press, and R adds 5000 for every frame it is held.
        if (Input.GetKeyDown(KeyCode.E))
        {
            getExp = getExp + 100;
        }

        if (Input.GetKey(KeyCode.R))
        {
            getExp = getExp + 5000;
        }

        levelText.text = "Lv. " + level;

        // Experience climbs at getExp per second, so it reaches the target in about one second and
        // is then pinned to it.
        if (experience < getExp)
        {
            experience = experience + getExp * Time.deltaTime;
        }
        else
        {
            experience = getExp;
        }

        //Damage Attack
        damage = 25 * (level - 1) * 30 / 100 + 25;
        critical = 25 * (level - 1) * 30 / 100 + 50;

        // Uses the skill 1 level from the previous frame, since it is read from PlayerPrefs
        // further down. Level 1 gives 5 and level 3 gives 5*2*40/100+5 = 9.
        defend = 5 * (levelSkill1 - 1) * 40 / 100 + 5;
        
        // First combo hit: only when the countdown has run out. It damages every enemy and boss in
        // the attack box and then starts the countdown that opens the later combo windows.
        if (timeBtwAttack <= 0)
        {
            if (CrossPlatformInputManager.GetButtonDown("Attack"))
            {
                myAS.clip = asSword1;
                myAS.Play();

                playerAnim.SetTrigger("attack");
                Collider2D[] damageNormalEnemy;
                damageNormalEnemy = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsEnemiesFront);
                for(int i = 0; i < damageNormalEnemy.Length; i++)
                {
                   
                    // randomRate may set damage to the critical value or to zero, and that value
                    // stays for the rest of the frame, so later targets in the same swing reuse it
                    // unless another roll changes it.
                    randomRate();
                    CamShake();
                    // Assumes every collider on the enemy layer has an EnemyAI and every one on
                    // the boss layer has an EnemyAIBoss.
                    damageNormalEnemy[i].GetComponent<EnemyAI>().damageTaken(damage);
                }
                
                Collider2D[] damageBoss;
                damageBoss = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsBoss);
                for (int i = 0; i < damageBoss.Length; i++)
                {
                   
                    randomRate();
                    CamShake();
                    damageBoss[i].GetComponent<EnemyAIBoss>().damageTaken(damage);
                }
                timeBtwAttack = startTimeBtwAttack;
            }
        }
        else
        {
            timeBtwAttack -= Time.deltaTime;
        }

        // Second combo hit when Attack is pressed with 0.1 to 0.3 seconds left. The countdown is
        // not reset, so both later hits fit inside one countdown.
        if (timeBtwAttack >= 0.1f && timeBtwAttack <= 0.3f && CrossPlatformInputManager.GetButtonDown("Attack"))
        {
            myAS.clip = asSword2;
            myAS.Play();

            playerAnim.SetTrigger("attack2");
            Collider2D[] damageNormalEnemy;
            damageNormalEnemy = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsEnemiesFront);
            for (int i = 0; i < damageNormalEnemy.Length; i++)
            {
                CamShake();
                randomRate();
                damageNormalEnemy[i].GetComponent<EnemyAI>().damageTaken(damage);
            }
            Collider2D[] damageBoss;
            damageBoss = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsBoss);
            for (int i = 0; i < damageBoss.Length; i++)
            {
                CamShake();
                randomRate();
                damageBoss[i].GetComponent<EnemyAIBoss>().damageTaken(damage);
            }

        }

        // Third combo hit with 0.3 to 0.5 seconds left. The countdown runs downward, so this
        // window comes earlier in time than the second-hit window; for example, with
        // startTimeBtwAttack 0.6, a press 0.2 seconds after the first hit plays this one.
        if (timeBtwAttack >= 0.3f && timeBtwAttack <= 0.5f && CrossPlatformInputManager.GetButtonDown("Attack"))
        {
            myAS.clip = asSword3;
            myAS.Play();

            playerAnim.SetTrigger("attack3");
            Collider2D[] damageNormalEnemy;
            damageNormalEnemy = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsEnemiesFront);
            for (int i = 0; i < damageNormalEnemy.Length; i++)
            {
                CamShake();
                randomRate();
                damageNormalEnemy[i].GetComponent<EnemyAI>().damageTaken(damage);
            }
            Collider2D[] damageBoss;
            damageBoss = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsBoss);
            for (int i = 0; i < damageBoss.Length; i++)
            {
                CamShake();
                randomRate();
                damageBoss[i].GetComponent<EnemyAIBoss>().damageTaken(damage);
            }
        }

        // The same Jump press that sets the jump velocity above also hits the attack box. The
        // damage grows with level: 10 at level 1 and 10+3 = 13 at level 2.
        if (CrossPlatformInputManager.GetButtonDown("Jump") && isGround)
        {
            jumpAttack = 10 * (level - 1) * 30 / 100 + 10;
            Collider2D[] jumpAttackNormal;
            jumpAttackNormal = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsEnemiesFront);
            for (int i = 0; i < jumpAttackNormal.Length; i++)
            {
                jumpAttackNormal[i].GetComponent<EnemyAI>().damageTaken(jumpAttack);
            }
            Collider2D[] jumpAttackBoss;
            jumpAttackBoss = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsBoss);
            for (int i = 0; i < jumpAttackBoss.Length; i++)
            {
                jumpAttackBoss[i].GetComponent<EnemyAIBoss>().damageTaken(jumpAttack);
            }

        }

        //SkillValue
        levelSkill1 = PlayerPrefs.GetInt("LevelSkill1");
        levelSkill2 = PlayerPrefs.GetInt("LevelSkill2");
        levelSkill3 = PlayerPrefs.GetInt("LevelSkill3");

        damageSkill1 = 200 * (levelSkill1 - 1) * 20 / 100 + 200;
        damageSkill2 = 425 * (levelSkill2 - 1) * 20 / 100 + 425;
        damageSkill3 = 1500 * (levelSkill3 - 1) * 20 / 100 + 1500;


        // Skill damage is applied again every frame while skillDamage is on, to every enemy in the
        // box. When more than one skill flag is set, skill 1 wins over 2 and 2 over 3.
        if (skillDamage == true)
        {


            Collider2D[] damageSkillNormal;
            damageSkillNormal = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsEnemiesFront);
            for (int i = 0; i < damageSkillNormal.Length; i++)
            {

                if (isSkill1 == true)
                {
                    damageSkill1 = 200 * (levelSkill1 - 1) * 20 / 100 + 200;
                    damageSkill = damageSkill1;
                }
                else if (isSkill2 == true)
                {
                    damageSkill2 = 425 * (levelSkill2 - 1) * 20 / 100 + 425;
                    damageSkill = damageSkill2;
                }
                else if (isSkill3 == true)
                {
                    damageSkill3 = 1500 * (levelSkill3 - 1) * 20 / 100 + 1500;
                    damageSkill = damageSkill3;
                }

                damageSkillNormal[i].GetComponent<EnemyAI>().damageTaken(damageSkill);
            }

            Collider2D[] damageSkillBoss;
            damageSkillBoss = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0, whatIsBoss);
            for (int i = 0; i < damageSkillBoss.Length; i++)
            {

                if (isSkill1 == true)
                {
                    damageSkill1 = 200 * (levelSkill1 - 1) * 20 / 100 + 200;
                    damageSkill = damageSkill1;
                }
                else if (isSkill2 == true)
                {
                    damageSkill2 = 425 * (levelSkill2 - 1) * 20 / 100 + 425;
                    damageSkill = damageSkill2;
                }
                else if (isSkill3 == true)
                {
                    damageSkill3 = 1500 * (levelSkill3 - 1) * 20 / 100 + 1500;
                    damageSkill = damageSkill3;
                }

                damageSkillBoss[i].GetComponent<EnemyAIBoss>().damageTaken(damageSkill);
            }
        }

        //Skill1
        skill1ManaCost = 30 * (levelSkill1 - 1) * 20 / 100 + 30;
        if (mana >= skill1ManaCost && isGround)
        {
            Skill1Img.enabled = true;
            if (Skill1Img.fillAmount == 1 && CrossPlatformInputManager.GetButtonDown("Skill1"))
            {
                playerAnim.SetTrigger("Skill1");
                skill1ManaCost = 30 * (levelSkill1 - 1) * 20 / 100 + 30;
                // Mana is spent here, but the cooldown only starts when StartAnimation is called
                // for the skill.
                mana -= skill1ManaCost;

                isSkill1 = true;
            }
        }
        else
        {
            Skill1Img.enabled = false;
        }

        //Skill2
        skill2ManaCost = 70 * (levelSkill2 - 1) * 20 / 100 + 70;
        if (mana >= skill2ManaCost && isGround)
        {
            Skill2Img.enabled = true;
            if (Skill2Img.fillAmount == 1 && CrossPlatformInputManager.GetButtonDown("Skill2"))
            {
                playerAnim.SetTrigger("Skill2");
                skill2ManaCost = 70 * (levelSkill2 - 1) * 20 / 100 + 70;
                mana -= skill2ManaCost;

                isSkill2 = true;
            }
        }
        else
        {
            Skill2Img.enabled = false;
        }

        //Skill3
        skill3ManaCost = 600 * (levelSkill3 - 1) * 20 / 100 + 600;
        if (mana >= skill3ManaCost && isGround)
        {
            Skill3Img.enabled = true;
            if (Skill3Img.fillAmount == 1 && CrossPlatformInputManager.GetButtonDown("Skill3"))
            {
                playerAnim.SetTrigger("Skill3");
                skill3ManaCost = 600 * (levelSkill3 - 1) * 20 / 100 + 600;
                mana -= skill3ManaCost;

                isSkill3 = true;
            }
        }
        else
        {
            Skill3Img.enabled = false;
        }

        SHP.text = " " + SHPValue;
        SMP.text = " " + SMPValue;
        BHP.text = " " + BHPValue;
        BMP.text = " " + BMPValue;

        // A count equal to minPotionValue hides the potion and disables its button; any higher
        // count shows it again.
        if (SHPValue == minPotionValue)
        {
            smallHPimg.enabled = false;
            smallHpBtn.interactable = false;
            SHP.enabled = false;
        }
        else if (SHPValue >= minPotionValue)
        {
            smallHPimg.enabled = true;
            smallHpBtn.interactable = true;
            SHP.enabled = true;
        }

        if (SMPValue == minPotionValue)
        {
            smallMPimg.enabled = false;
            smallMpBtn.interactable = false;
            SMP.enabled = false;
        }
        else if (SMPValue >= minPotionValue)
        {
            smallMPimg.enabled = true;
            smallMpBtn.interactable = true;
            SMP.enabled = true;
        }

        if (BHPValue == minPotionValue)
        {
            bigHPimg.enabled = false;
            bigHpBtn.interactable = false;
            BHP.enabled = false;
        }
        else if (BHPValue >= minPotionValue)
        {
            bigHPimg.enabled = true;
            bigHpBtn.interactable = true;
            BHP.enabled = true;
        }

        if (BMPValue == minPotionValue)
        {
            bigMPimg.enabled = false;
            bigMpBtn.interactable = false;
            BMP.enabled = false;
        }
        else if (BMPValue >= minPotionValue)
        {
            bigMPimg.enabled = true;
            bigMpBtn.interactable = true;
            BMP.enabled = true;
        }

        // Potion cooldown: the image is dimmed and refills at cP1 per second, and the button comes
        // back when it is full.
        if (isCp1)
        {
            smallHpBtn.interactable = false;
            smallHPimg.fillAmount += cP1 * Time.deltaTime;
            smallHPimg.color = new Color(1, 1, 1, 0.3f);
            if (smallHPimg.fillAmount >= 1)
            {
                smallHPimg.color = new Color(1, 1, 1, 1);
                smallHpBtn.interactable = true;
                smallHPimg.fillAmount = 1;
                isCp1 = false;

            }
        }

        if (isCp2)
        {
            smallMpBtn.interactable = false;
            smallMPimg.fillAmount += cP2 * Time.deltaTime;
            smallMPimg.color = new Color(1, 1, 1, 0.3f);


            if (smallMPimg.fillAmount >= 1)
            {
                smallMPimg.color = new Color(1, 1, 1, 1);
                smallMpBtn.interactable = true;
                smallMPimg.fillAmount = 1;
                isCp2 = false;
            }
        }

        if (isCp3)
        {
            bigHpBtn.interactable = false;
            bigHPimg.fillAmount += cP3 * Time.deltaTime;
            bigHPimg.color = new Color(1, 1, 1, 0.3f);

            if (bigHPimg.fillAmount >= 1)
            {
                bigHPimg.color = new Color(1, 1, 1, 1);
                bigHpBtn.interactable = true;
                bigHPimg.fillAmount = 1;
                isCp3 = false;
            }
        }

        if (isCp4)
        {
            bigMpBtn.interactable = false;
            bigMPimg.fillAmount += cP4 * Time.deltaTime;
            bigMPimg.color = new Color(1, 1, 1, 0.3f);

            if (bigMPimg.fillAmount >= 1)
            {
                bigMPimg.color = new Color(1, 1, 1, 1);
                bigMpBtn.interactable = true;
                bigMPimg.fillAmount = 1;
                isCp4 = false;
            }
        }

        // Runs last so it overrides the button states above: health potions are disabled at full
        // health, and otherwise enabled only with stock above the minimum and no cooldown running.
        if (health == maxHealth)
        {
            smallHpBtn.interactable = false;
            bigHpBtn.interactable = false;
        }
        else
        {
            smallHpBtn.interactable = SHPValue > minPotionValue && !isCp1;
            bigHpBtn.interactable = BHPValue > minPotionValue && !isCp3;
        }

        // Same rule for mana potions at full mana.
        if (mana == maxMana)
        {
            smallMpBtn.interactable = false;
            bigMpBtn.interactable = false;
        }
        else
        {
            smallMpBtn.interactable = SMPValue > minPotionValue && !isCp2;
            bigMpBtn.interactable = BMPValue > minPotionValue && !isCp4;
        }

        //Soul
        coinText.text = Soul.ToString();


    }

    /// <summary>
    /// Opens the instruction panel for a random five to seven and a half seconds.
    /// </summary>
    void Instrucks()
    {
        StartCoroutine(waitingInstruckMode());
    }

    /// <summary>
    /// First tutorial step: highlights the left and right buttons; Update moves on once both
    /// counters reach one.
    /// </summary>
    void Tutor1()
    {
        tutorTxt.text = "Use the control button to move the character";
        c1leftAnim.SetBool("isLeftBtn", true);
        c1rightAnim.SetBool("isRightBtn" , true);
        isTutor1 = true;
    }

    /// <summary>
    /// Second step: highlights jump and dash until both are pressed.
    /// </summary>
    void Tutor2()
    {
        tutorTxt.text = "Jump button to jump and air attack\nDash button to avoid and speed up";
        c1jumpAnim.SetBool("isJump", true);
        c1dashAnim.SetBool("tutorDash", true);
        isTutor2 = true;
    }
    /// <summary>
    /// Third step: highlights attack; the first attack press spawns the tutorial enemy.
    /// </summary>
    void Tutor3()
    {
        tutorTxt.text = "Attack button to attack the enemy";
        c1attackAnim.SetBool("isAttack", true);
        isTutor3 = true;
    }
    /// <summary>
    /// Shows the tutorial enemy if it still exists.
    /// </summary>
    void spawnTutor3()
    {
        if (enemyTutor != null)
        {
            enemyTutor.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Final tutorial message; setting isTutor4 makes Update start the end-of-tutorial coroutine.
    /// </summary>
    public void Tutor4()
    {
        tutorTxt.text = "Now you are ready to finish off the enemies. Good luck.";
        isTutor4 = true;
    }
    /// <summary>
    /// Plays one of three camera shake triggers at random, since Random.Range with int bounds
    /// excludes the upper one.
    /// </summary>
    void CamShake()
    {
        int rand = Random.Range(0, 3);

        if (rand == 0)
        {
            camAnim.SetTrigger("Shake");
        }
        else if (rand == 1)
        {
            camAnim.SetTrigger("Shake2");
        }
        else if (rand == 2)
        {
            camAnim.SetTrigger("Shake3");
        }

    }

    /// <summary>
    /// Raises the level, resets shown experience and raises the requirement by 50 times the new
    /// count. From 100 the first level-up gives 150 and takes 100 off getExp, and the next gives
    /// 250 and takes 150, so surplus experience carries over.
    /// </summary>
    void LevelUp()
    {

        myAS.clip = asLevelUp;
        myAS.PlayOneShot(asLevelUp);
        level++;
        experience = 0;
        experienceMultiply++;
        experienceRequired = experienceRequired + 50 * experienceMultiply;
        experienceDecrease = experienceRequired - 50 * experienceMultiply;
        getExp = getExp - experienceDecrease;

        // Maximum health and mana grow 20 percent of their base per level (240 and 120 at level
        // 2), and both are refilled.
        maxHealth = 200 * (level - 1) * 20 / 100 + 200;
        maxMana = 100 * (level - 1) * 20 / 100 + 100;
        health = maxHealth;
        mana = maxMana;

    }

    /// <summary>
    /// Levels up at most once per call; a larger surplus is handled one level per frame as the bar
    /// refills.
    /// </summary>
    void Exp()
    {
        if (experience >= experienceRequired)
        {
            LevelUp();
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The boss gate opens only for players at level 45 or higher, checked when they enter its
        // trigger.
        if (other.tag == "gateBoss")
        {
            if (level >= 45)
            {
                gatebossAnim.SetBool("gateOpen", true);
            }
            else
            {
                gatebossAnim.SetBool("gateOpen", false);
            }
        }

        // Pickups: each adds one to its counter and destroys the picked-up object so it is counted
        // once.
        if (other.tag == "OrbCoin")
        {
            myAS.clip = asCollectSoul;
            myAS.PlayOneShot(asCollectSoul);
            Soul++;
            Destroy(other.gameObject);
        }

        if (other.tag == "SmallPotionHealth")
        {
            myAS.clip = asDropPotion;
            myAS.Play();
            SHPValue++;
            Destroy(other.gameObject);
        }

        if (other.tag == "SmallPotionMana")
        {
            myAS.clip = asDropPotion;
            myAS.Play();
            SMPValue++;
            Destroy(other.gameObject);
        }

        if (other.tag == "LargePotionHealth")
        {
            myAS.clip = asDropPotion;
            myAS.Play();
            BHPValue++;
            Destroy(other.gameObject);
        }

        if (other.tag == "LargePotionMana")
        {
            myAS.clip = asDropPotion;
            myAS.Play();
            BMPValue++;
            Destroy(other.gameObject);
        }
    }

    //Critical
    void PlayerCritical()
    {
        critical = 25 * (level - 1) * 30 / 100 + 50;
        Debug.Log("CriticalHit");
        damage = critical;

    }

    /// <summary>
    /// Plays the miss sound and sets this frame's damage to zero.
    /// </summary>
    void playerMiss()
    {
        myAS.clip = asMiss;
        myAS.Play();
        damage = 0;
    }
    /// <summary>
    /// Rolls both rates from 1 to 9. When both match, the first pick may play a miss, but the check
    /// below still runs and the critical wins. Overall about 1 hit in 9 is critical and 8 in 81
    /// miss.
    /// </summary>
    void randomRate()
    {
        criticalRate = Random.Range(1, 10);
        missRate = Random.Range(1, 10);

        if (criticalRate == 3 && missRate == 9)
        {
            int random = Random.Range(1, 3);

            if (random == 1)
            {
                PlayerCritical();
            }
            else if (random == 2)
            {
                playerMiss();
            }
        }

        if (criticalRate == 3)
        {
            PlayerCritical();
        }
        else if (missRate == 9)
        {
            playerMiss();
        }
    }

    //Debug Attack
    void OnDrawGizmosSelected()
    {
        // Draws the attack box in the editor with the same size used by the overlap checks.
        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(attackPos.position, new Vector3(attackRangeX, attackRangeY, 1));
    }

    //DefaultStats

    public void defaultStat()
    {

        level = 1;
        experience = 0;
        experienceRequired = 100;
        experienceMultiply = 0;

        inputNameString = PlayerPrefs.GetString("InputNames");

        levelSkill1 = 1;
        levelSkill2 = 1;
        levelSkill3 = 1;


        Soul = 0;

        SHPValue = 1;
        BHPValue = 1;
        SMPValue = 1;
        BMPValue = 1;
    }


    // VibrateButtom
    public void L_Vibration()
    {
        // Update wraps the value, so pressing either side toggles between NO and YES.
        vibrationInt--;
    }

    public void R_Vibration()
    {
        vibrationInt++;
    }


    //SFX

    public void slider_SFX()
    {
        onSfx = false;

    }
    /// <summary>
    /// Steps the volume down one fifth; Update clamps it at 0 and moves the slider to match.
    /// </summary>
    public void L_SFX()
    {

        onSfx = true;
        sfxInt--;

    }

    /// <summary>
    /// Steps the volume up one fifth, clamped at 5.
    /// </summary>
    public void R_SFX()
    {
        onSfx = true;
        sfxInt++;

    }

    public void startWalk()
    {
        myAS.clip = asWalk;
        myAS.Play();
    }

    /// <summary>
    /// Clears the clip only if walking is still the current sound, so a newer sound is not cut off.
    /// </summary>
    public void stopWalk()
    {
        if (myAS.clip == asWalk)
        {
            myAS.clip = null;
        }
    }

    public void startDash()
    {
        myAS.clip = asDash;
        myAS.Play();
    }

    /// <summary>
    /// Plays one of the three sword sounds at random.
    /// </summary>
    public void startJumpAttack()
    {
        int att = UnityEngine.Random.Range(0, 3);

        if (att == 0)
        {
            myAS.clip = asSword1;
            myAS.Play();
        }
        else if (att == 1)
        {
            myAS.clip = asSword2;
            myAS.Play();
        }
        else if (att == 2)
        {
            myAS.clip = asSword3;
            myAS.Play();
        }
    }
    /// <summary>
    /// Plays the landing sound after a 0.6 second delay.
    /// </summary>
    public void startLanding()
    {
        StartCoroutine(waitingLandingSound());

    }

    public void startSkill1()
    {
        myAS.clip = asSkill1;
        myAS.Play();
    }

    public void startSkill2()
    {
        myAS.clip = asSkill2;
        myAS.Play();
    }

    public void startSkill3()
    {
        myAS.clip = asSkill3;
        myAS.Play();
    }

    //Save LoadSave1 Player
    public void LoadPlayer1()
    {
        PlayerData data = SaveSystem.LoadPlayer1();

        level = data.level;
        getExp = data.getExp;
        experienceRequired = data.experienceRequired;
        experienceMultiply = data.experiencedMultiply;
        health = data.Health;
        maxHealth = data.maxHealth;

        mana = data.Mana;
        maxMana = data.MaxMana;

        Soul = data.soul;

        SHPValue = data.SHPValue;
        SMPValue = data.SMPValue;
        BHPValue = data.BHPValue;
        BMPValue = data.BMPValue;

        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];
        transform.position = position;
    }

    //SaveLoad2 Player

    public void LoadPlayer2()
    {
        PlayerData data = SaveSystem.LoadPlayer2();

        level = data.level;
        getExp = data.getExp;
        experienceRequired = data.experienceRequired;
        experienceMultiply = data.experiencedMultiply;
        health = data.Health;
        maxHealth = data.maxHealth;

        mana = data.Mana;
        maxMana = data.MaxMana;

        Soul = data.soul;

        SHPValue = data.SHPValue;
        SMPValue = data.SMPValue;
        BHPValue = data.BHPValue;
        BMPValue = data.BMPValue;

        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];
        transform.position = position;
    }
    //SaveLoad3 Player

    public void LoadPlayer3()
    {
        PlayerData data = SaveSystem.LoadPlayer3();

        level = data.level;
        getExp = data.getExp;
        experienceRequired = data.experienceRequired;
        experienceMultiply = data.experiencedMultiply;
        health = data.Health;
        maxHealth = data.maxHealth;

        mana = data.Mana;
        maxMana = data.MaxMana;

        Soul = data.soul;

        SHPValue = data.SHPValue;
        SMPValue = data.SMPValue;
        BHPValue = data.BHPValue;
        BMPValue = data.BMPValue;

        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];
        transform.position = position;
    }

    /// <summary>
    /// Toggles the potion panel by counting calls: the first, third and later odd calls show it,
    /// even calls hide it.
    /// </summary>
    public void OpenedPotion()
    {
        potionInt++;

        if (potionInt % 2 == 1)
        {
            PanelPotionGO.gameObject.SetActive(true);
        }
        else
        {
            PanelPotionGO.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Uses one small health potion to restore 25 percent of maxHealth (60 at 240 max) and starts
    /// its cooldown. Any excess over the maximum is clamped in the next Update.
    /// </summary>
    public void SmallHitPoint()
    {
        myAS.clip = asPotionS;
        myAS.PlayOneShot(asPotionS);
        SHPValue--;
        health = health + 25 * maxHealth / 100;
        smallHPimg.fillAmount = 0;
        isCp1 = true;
    }

    /// <summary>
    /// Restores 25 percent of maxMana and starts the small mana cooldown.
    /// </summary>
    public void SmallManaPoint()
    {
        myAS.clip = asPotionS;
        myAS.PlayOneShot(asPotionS);
        SMPValue--;
        mana = mana + 25 * maxMana / 100;
        smallMPimg.fillAmount = 0;
        isCp2 = true;
    }

    /// <summary>
    /// Restores 50 percent of maxHealth and starts the big health cooldown.
    /// </summary>
    public void BigHitPoint()
    {
        myAS.clip = asPotionB;
        myAS.PlayOneShot(asPotionB);
        BHPValue--;
        health = health + 50 * maxHealth / 100;
        bigHPimg.fillAmount = 0;
        isCp3 = true;
    }

    /// <summary>
    /// Restores 50 percent of maxMana and starts the big mana cooldown.
    /// </summary>
    public void BigManaPoint()
    {
        myAS.clip = asPotionB;
        myAS.PlayOneShot(asPotionB);
        BMPValue--;
        mana = mana + 50 * maxMana / 100;
        bigMPimg.fillAmount = 0;
        isCp4 = true;
    }
    /// <summary>
    /// Adds enemy experience to the target total; the bar then climbs toward it in Update.
    /// </summary>
    public void AddExp(float enemyExp)
    {
        expGain = enemyExp;
        getExp += expGain;

    }

    //Skill
    public void damageArea()
    {
        skillDamage = true;
    }

    /// <summary>
    /// Starts a skill: walking stops, the eyes turn red and all three skill images are emptied so
    /// no other skill can start. The cast skill begins its cooldown and hits are ignored.
    /// </summary>
    public void StartAnimation()
    {
        isMove = false;
        eyes.color = Color.red;
        Skill1Img.fillAmount = 0;
        Skill2Img.fillAmount = 0;
        Skill3Img.fillAmount = 0;
        if (isSkill1 == true)
        {
            isCd1 = true;
            Skill1Img.fillAmount = 0;
            vunerable = true;
        }

        if (isSkill2 == true)
        {
            isCd2 = true;
            Skill2Img.fillAmount = 0;
            vunerable = true;
        }

        if (isSkill3 == true)
        {
            isCd3 = true;
            Skill3Img.fillAmount = 0;
            vunerable = true;
        }

    }

    /// <summary>
    /// Ends a skill: walking and damage to the player come back and skill damage stops. The other
    /// two skill images are set full again, so only the cast skill keeps waiting out its cooldown.
    /// </summary>
    public void endAnimation()
    {
        isMove = true;
        eyes.color = Color.white;
        vunerable = false;

        skillDamage = false;

        if (isSkill1 == true)
        {
            Skill2Img.fillAmount = 1;
            Skill3Img.fillAmount = 1;
            isSkill1 = false;
        }
        else if (isSkill2 == true)
        {
            Skill1Img.fillAmount = 1;
            Skill3Img.fillAmount = 1;
            isSkill2 = false;
        }
        else if (isSkill3 == true)
        {
            Skill1Img.fillAmount = 1;
            Skill2Img.fillAmount = 1;
            isSkill3 = false;
        }

    }

    /// <summary>
    /// Hits are ignored during a skill. Otherwise the damage is reduced by defend from the skill 1
    /// level, so a 20 damage hit at skill level 1 removes 15 health.
    /// </summary>
    public void enemyDamage(float damage)
    {
        if (!vunerable)
        {
            defend = 5 * (levelSkill1 - 1) * 40 / 100 + 5;
            health -= damage - defend;
            playerAnim.SetTrigger("isHit");

            myAS.clip = asTakingDamage;
            myAS.PlayOneShot(asTakingDamage);
        }
    }


    /// <summary>
    /// Vibrates only when the setting is YES, and cancels vibration when it is NO.
    /// </summary>
    public void playVibration()
    {
        if (vibrationInt == 0)
        {
            stopVibration();
        }
        else if (vibrationInt == 1)
        {
            Vibration.Vibrate(250);

        }
    }

    public void stopVibration()
    {
        Vibration.Cancel();

    }

    //Dead
    public void panelDiedActive()
    {
        FindObjectOfType<GameManager>().inPanelDead = true;
    }

    //Tutor

    public void leftButton()
    {
        goLeft++;
    }

    public void rightButton()
    {
        goRight++;
    }

    public void attackBtn()
    {
        goAttack++;
    }

    public void jumpBtn()
    {
        goJump++;
    }

    public void dashBtn()
    {
        goDash++;
    }

    /// <summary>
    /// Sets the time scale back to 1 after a one second wait.
    /// </summary>
    IEnumerator waitingPlayPlayer()
    {
        yield return new WaitForSeconds(1f);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Flashes the dash button of whichever control layout is active for 0.4 seconds, and makes
    /// sure only that layout and its dash animator are on.
    /// </summary>
    IEnumerator waitingDashAnim()
    {
        if (controller1.gameObject.activeInHierarchy == true)
        {
            controller2.SetActive(false);
            dashAnim2.enabled = false;

            controller1.SetActive(true);
            dashAnim1.enabled = true;
            dashAnim1.SetBool("LoadDash", true);
            yield return new WaitForSeconds(0.4f);
            dashAnim1.SetBool("LoadDash", false);
        }
        else if (controller2.gameObject.activeInHierarchy == true)
        {
            controller1.SetActive(false);
            dashAnim1.enabled = false;

            controller2.SetActive(true);
            dashAnim2.enabled = true;
            dashAnim2.SetBool("LoadDash", true);
            yield return new WaitForSeconds(0.4f);
            dashAnim2.SetBool("LoadDash", false);


        }


    }


    IEnumerator waitingLandingSound()
    {
        yield return new WaitForSeconds(0.6f);

        myAS.clip = asLanding;
        myAS.Play();

    }

    /// <summary>
    /// Hides the status bar and pause button, shows the tutorial box, then starts the first step
    /// after 1.25 seconds.
    /// </summary>
    IEnumerator waitingStartTutor()
    {
        tutorBoxAnim.SetBool("isTutor", true);
        statusBarGO.gameObject.SetActive(false);
        pauseBtn.gameObject.SetActive(false);
        
        c1jumpAnim.SetBool("isJump", false);
        c1attackAnim.SetBool("isAttack", false);

        yield return new WaitForSeconds(1.25f);
        Tutor1();
    }

    /// <summary>
    /// Clears every tutorial flag before its first wait, so Update starts it once and stops the
    /// tutorial checks. The colliders become triggers so the player can pass. After 2.5 seconds the
    /// HUD returns and the highlights are reset, then after another 2.5 seconds the instructions
    /// open.
    /// </summary>
    IEnumerator waitingEndTutor4()
    {

        tutorColl1.isTrigger = true;
        tutorColl2.isTrigger = true;
        isTutor1 = false;
        isTutor2 = false;
        isTutor3 = false;
        isTutor4 = false;
        tutorBoxAnim.SetBool("isTutor", false);
        yield return new WaitForSeconds(2.5f);
       

        statusBarGO.gameObject.SetActive(true);
        pauseBtn.gameObject.SetActive(true);

        c1attackAnim.SetBool("isAttack", false);
        c1dashAnim.SetBool("tutorDash", false);
        c1jumpAnim.SetBool("isJump", false);
        c1leftAnim.SetBool("isLeftBtn", false);
        c1rightAnim.SetBool("isRightBtn", false);

        yield return new WaitForSeconds(2.5f);

        Instrucks();
    }

    /// <summary>
    /// Opens the instruction panel and closes it after a random five to seven and a half seconds.
    /// </summary>
    IEnumerator waitingInstruckMode()
    {
        instrucAnim.SetBool("isOpen", true);
        yield return new WaitForSeconds(Random.Range(5f, 7.5f));
        instrucAnim.SetBool("isOpen", false);
    }
}
