/*
 * Runs a main menu. Next and Previous move a selection index through four entries, Update turns
 * that index into a label and a panel key each frame, and PanelController toggles the open flag
 * for that key. Each frame Update also shows or hides the New Game, Save, Load, About and Quit
 * panels from those flags, checks the typed name length, and lets Escape close one open panel.
 * StartGame either loads scene 1 or opens the save panel, depending on a play flag stored in
 * PlayerPrefs, and it saves the typed name. Background music starts in Start and then fades down.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
  
public class MainManager : MonoBehaviour
{
  /// <summary>
  /// Menu cursor from 1 to 4, wrapped in Update. Previous from 1 gives 0, which becomes 4, and Next
  /// from 4 gives 5, which becomes 1.
  /// </summary>
  private int selectPanel;
    /// <summary>
    /// Mirrors the PlayerPrefs key "PlayInt" and is reread every frame. With 0, StartGame loads
    /// scene 1; with 1, it opens the save panel.
    /// </summary>
    public int playInt;

    [Header("Audio")]

    public AudioSource myAS;
    public AudioClip bgmMusic;

    [Header("Description")]

    public Animator descAnim;
    public Text descText;

    [Header("PanelNewGame")]

    public GameObject panelNewGame;
    public InputField inputNameField;
    public string inputNameString;
    public Text maxsimalTxt;
    public bool inNewGame;
    public bool canStart;

    [Header("PanelSaveGame")]

    public GameObject panelSaveGame;
    public bool inSaveGame;
    public GameObject saved1GO;
    public GameObject saved2GO;
    public GameObject saved3GO;

    [Header("PanelLoadGame")]

    public GameObject panelLoadGame;
    public bool inLoadGame;
    public GameObject loaded1GO;
    public GameObject loaded2GO;
    public GameObject loaded3GO;

    [Header("PanelAbout")]

    public GameObject panelAbout;
    public bool inAbout;
    public Animator aboutAnim;

    [Header("PanelQuit")]

    public GameObject panelExit;
    public bool inQuit;
    /// <summary>
    /// Set from selectPanel each frame, or to "Saved" while the save panel is open. PanelController
    /// reads it to pick which flag to toggle.
    /// </summary>
    public string groupPanel;
   


    private void Awake()
    {
        // Time.deltaTime scales with timeScale, so at a timeScale of 0 the FadeSound loop would
        // never lower the volume.
        Time.timeScale = 1;
    }

    void Start()
    {
        selectPanel = 1;

        // PlayerPrefs.GetFloat returns 0 when "BGM" has never been stored.
        myAS.volume = PlayerPrefs.GetFloat("BGM");
        myAS = GetComponent<AudioSource>();
        PlayMusic();
    }

    private void PlayMusic()
    {
        myAS.clip = bgmMusic;
        myAS.Play();
        myAS.playOnAwake = true;
        myAS.loop = true;
        // Started by name, so StopCoroutine("FadeSound") can stop it.
        StartCoroutine("FadeSound");
    }

    void Update()
    {
        // After the key is deleted, the GetInt on the next line returns the default of 0.
        if(Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteKey("PlayInt");
        }

        playInt = PlayerPrefs.GetInt("PlayInt");

        // The first save and load slots are shown every frame; slots 2 and 3 are shown only by
        // addSlotted.
        saved1GO.gameObject.SetActive(true);
        loaded1GO.gameObject.SetActive(true);

        inputNameString = inputNameField.text;
        // The field accepts up to 21 characters, but only lengths 6 to 15 count as valid. For
        // example, a 5-character name sets canStart to false and turns the hint red.
        inputNameField.characterLimit = 21;

        if(inputNameField.text.Length < 6 || inputNameField.text.Length > 15)
        {
            canStart = false;
        }
        else if(inputNameField.text.Length >= 6 && inputNameField.text.Length <= 15 || Input.GetKey(KeyCode.KeypadEnter))
        {
            canStart = true;
        }

        if(canStart)
        {
            maxsimalTxt.text = "<color=white>6 ~ 15 characters</color>";
        }
        else
        {
            maxsimalTxt.text = "<color=red>6 ~ 15 characters</color>";
        }

        if (selectPanel < 1)
        {
            selectPanel = 4;
        }
        else if(selectPanel > 4)
        {
            selectPanel = 1;
        }

        if (selectPanel == 1)
        {
            descText.text = "NEW GAME";
            groupPanel = "NewGame";
        }
        if(selectPanel == 2)
        {
            descText.text = "LOAD GAME";
            groupPanel = "LoadGame";
        }
        if(selectPanel == 3)
        {
            descText.text = "ABOUT";
            groupPanel = "About";
        }
        if(selectPanel == 4)
        {
            descText.text = "QUIT";
            groupPanel = "Quit";
        }

        // The panel blocks run in this order, and each true flag shows its own panel and hides the
        // others. If several flags are true, the last one in this order wins.
        if(inNewGame)
        {
            panelLoadGame.gameObject.SetActive(false);
            panelAbout.gameObject.SetActive(false);
            panelExit.gameObject.SetActive(false);
            panelSaveGame.gameObject.SetActive(false);
            panelNewGame.gameObject.SetActive(true);
        }
        else
        {
            panelNewGame.gameObject.SetActive(false);
        }

        if (inSaveGame)
        {
            // Replaces the key chosen from selectPanel, so PanelController toggles inSaveGame
            // while this panel is open.
            groupPanel = "Saved";
            panelLoadGame.gameObject.SetActive(false);
            panelAbout.gameObject.SetActive(false);
            panelExit.gameObject.SetActive(false);
            panelNewGame.gameObject.SetActive(false);
            panelSaveGame.gameObject.SetActive(true);
        }
        else
        {
            panelSaveGame.gameObject.SetActive(false);
        }

        if(inLoadGame)
        {
            panelAbout.gameObject.SetActive(false);
            panelExit.gameObject.SetActive(false);
            panelNewGame.gameObject.SetActive(false);
            panelSaveGame.gameObject.SetActive(false);
            panelLoadGame.gameObject.SetActive(true);
        }
        else
        {
            panelLoadGame.gameObject.SetActive(false);
        }

        if(inAbout)
        {
            panelSaveGame.gameObject.SetActive(false);
            panelExit.gameObject.SetActive(false);
            panelNewGame.gameObject.SetActive(false);
            panelLoadGame.gameObject.SetActive(false);
            panelAbout.gameObject.SetActive(true);

            aboutAnim.Play("Credits");
           
        }
        else
        {
            panelAbout.gameObject.SetActive(false);

            aboutAnim.StopPlayback();
        }

        if(inQuit)
        {
            panelNewGame.gameObject.SetActive(false);
            panelSaveGame.gameObject.SetActive(false);
            panelLoadGame.gameObject.SetActive(false);
            panelAbout.gameObject.SetActive(false);
            panelExit.gameObject.SetActive(true);
        }
        else
        {
            panelExit.gameObject.SetActive(false);
           
        }

        // Each press closes only the first visible panel in this order, by clearing its flag. The
        // blocks above then hide it on the next frame.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (panelNewGame.gameObject.activeInHierarchy)
            {
                inNewGame = false;
            }
            else if (panelSaveGame.gameObject.activeInHierarchy)
            {
                inSaveGame = false;
            }
            else if (panelLoadGame.gameObject.activeInHierarchy)
            {
                inLoadGame = false;
            }
            else if (panelAbout.gameObject.activeInHierarchy)
            {
                inAbout = false;
            }
            else if (panelExit.gameObject.activeInHierarchy)
            {
                inQuit = false;
            }
        }
    }

    public void addSlotted()
    {
        saved2GO.gameObject.SetActive(true);
        saved3GO.gameObject.SetActive(true);
        loaded2GO.gameObject.SetActive(true);
        loaded3GO.gameObject.SetActive(true);
    }

    /// <summary>
    /// Checks the name length again on click. A name of 6 to 15 characters either loads scene 1
    /// (playInt 0) or swaps the New Game panel for the save panel (playInt 1). The name from the
    /// last Update is stored under "InputNames" in every case, even when it is too short or too
    /// long.
    /// </summary>
    public void StartGame()
    {
        
            if (inputNameField.text.Length < 6 || inputNameField.text.Length > 15)
            {
                canStart = false;
            }
            else if (inputNameField.text.Length >= 6 && inputNameField.text.Length <= 15)
            {
                if (playInt == 0)
                {
                    canStart = true;
                    SceneManager.LoadScene(1);
                    PlayerPrefs.SetInt("PlayInt", playInt);
                }
                else if (playInt == 1)
                {
                    PlayerPrefs.SetInt("PlayInt", playInt);
                    inSaveGame = true;
                    inNewGame = false;
                }
            }

        PlayerPrefs.SetString("InputNames", inputNameString);
    }

    public void PanelController()
    {
        // Each call flips the flag that matches groupPanel, so the same button both opens and
        // closes the selected panel.
        if (groupPanel == "NewGame")
        {
            inNewGame = !inNewGame;

        }
        else if (groupPanel == "Saved")
        {
            inSaveGame = !inSaveGame;
        }
        else if(groupPanel == "LoadGame")
        {
            inLoadGame = !inLoadGame;
        }
        else if(groupPanel == "About")
        {
            inAbout = !inAbout;
        }
        else if(groupPanel == "Quit")
        {
            inQuit = !inQuit;
        }

        
    }

    public void setPlayInt(int played)
    {
        // Only 0 and 1 are handled; any other value leaves playInt and the stored key unchanged.
        if(played == 0)
        {
            playInt = 0;
            PlayerPrefs.SetInt("PlayInt", playInt);
        }
        else if(played == 1)
        {
            playInt = 1;
            PlayerPrefs.SetInt("PlayInt", playInt);
        }
        
      
    }

    public void quitGame()
    {
        // Application.Quit is ignored inside the Unity Editor, but the log line still prints
        // there.
        Application.Quit();
        Debug.Log("SOULLANCER Game Is Quit");
    }

    public void Next()
    {
        selectPanel++;
        // The label text itself changes on the next Update, from the new selectPanel value.
        descAnim.SetTrigger("Change");
    }

    public void Previous()
    {
        selectPanel--;
        descAnim.SetTrigger("Change");
    }

    IEnumerator FadeSound()
    {
        // Lowers the volume by about 1 per second until it is at or below 0.1. A track at full
        // volume takes about 0.9 seconds to get there.
        while (myAS.volume > 0.1f)
        {
            myAS.volume -= Time.deltaTime / 1;
            yield return null;
        }
    }
}
