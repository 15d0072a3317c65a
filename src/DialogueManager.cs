/*
 * Plays an intro dialogue one sentence at a time and then loads level 2 through LevelLoader. Start
 * reads the saved "PlayInt": 0 runs dialog1 and 1 goes straight to the level. Each ClickNextDialog
 * triggers a splash animation, waits briefly and types the next sentence one character at a time.
 * When the queue is empty, the box closes and the level loads. intDialog counts the sentences
 * shown, and Update uses it to show one of four picture images or the default dialogue image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//data variable dialogue
[System.Serializable] 
public class Dialogue {
    /// <summary>
    /// Gives each sentence a multi-line inspector box between 3 and 10 lines tall.
    /// </summary>
    [TextArea(3, 10)]
    public string[] sentences;
}

//script mengatur text dialog
public class DialogueManager : MonoBehaviour
{
    public int playInt;

    public Dialogue dialog1;
    public Image dialogueImg;
    public Image intPick1;
    public Image intPick2;
    public Image intPick3;
    public Image intPick4;

    public int intDialog;

    public Animator splashDialogAnim;
    public Text dialogueText;
    public Animator dialogBoxAnim;

    private Queue<string> sentences;

    void Start () {
        // The queue must exist before StartDialogue1 fills it.
        sentences = new Queue<string>();

        playInt = PlayerPrefs.GetInt("PlayInt");
        if (playInt == 0)
        {
            StartDialogue1(dialog1);
        } else if (playInt == 1)
        {
            FindObjectOfType<LevelLoader>().LoadLevel(2);
        }

    }

    void Update()   {

         // Example: the 2nd sentence shows intPick1, sentences 4 to 9 show intPick2, 11 shows
         // intPick3 and 14 to 16 show intPick4; any other count shows dialogueImg.
         if (intDialog == 2)
        {
            intPick1.enabled = true;
            // The other images are hidden only while this image's object is active in the
            // hierarchy.
            if (intPick1.gameObject.activeInHierarchy)
            {
                intPick2.enabled = false;
                intPick3.enabled = false;
                intPick4.enabled = false;
                dialogueImg.enabled = false;
            }
        }
        else if (intDialog == 4 || intDialog == 5 || intDialog == 6 || intDialog == 7 || intDialog == 8 || intDialog == 9)
        {
            intPick2.enabled = true;
            if (intPick2.gameObject.activeInHierarchy)
            {
                intPick3.enabled = false;
                intPick4.enabled = false;
                intPick1.enabled = false;
                dialogueImg.enabled = false;
            }
        }
        else if (intDialog == 11)
        {
            intPick3.enabled = true;
            if (intPick3.gameObject.activeInHierarchy)
            {
                intPick4.enabled = false;
                intPick1.enabled = false;
                intPick2.enabled = false;
                dialogueImg.enabled = false;
            }
        }
        else if (intDialog == 14 || intDialog == 15 || intDialog == 16)
        {
            intPick4.enabled = true;
            if (intPick4.gameObject.activeInHierarchy)
            {
                intPick1.enabled = false;
                intPick2.enabled = false;
                intPick3.enabled = false;
                dialogueImg.enabled = false;
            }
        }
        else
        {
            dialogueImg.enabled = true;
            if (dialogueImg.gameObject.activeInHierarchy)
            {
                intPick1.enabled = false;
                intPick2.enabled = false;
                intPick3.enabled = false;
                intPick4.enabled = false;
            }
        }
    }

    //end start dialog1
    void EndDialogue() {
        StartCoroutine(waitingStartGames1());
    }
 
    void DisplayNextSentences() {

        // The click after the last sentence ends the dialogue instead of showing text.
        if (sentences.Count == 0) {
            EndDialogue();
            return;
        }

        // Incremented before dequeuing, so while the nth sentence shows, intDialog equals n.
        intDialog += 1;

        string sentence = sentences.Dequeue();
        // Stops the typing of the previous sentence so two typers never write into the text at
        // once.
        StopAllCoroutines();
        StartCoroutine(TypeSentece(sentence));

    }
    public void StartDialogue1 (Dialogue dialogue) {

        sentences.Clear();
        foreach (string sentence in dialogue.sentences) {
            sentences.Enqueue(sentence);
        }

        dialogBoxAnim.SetBool("isOpen", true);        
        DisplayNextSentences();

    }

    public void ClickNextDialog()   {
        StartCoroutine(waitingSplashDialog());
    }
    IEnumerator waitingSplashDialog() {

        splashDialogAnim.SetTrigger("isSplash");
        // A random pause of 0.05 to 0.15 s lets the splash animation play first.
        yield return new WaitForSeconds(Random.Range(0.05f, 0.15f));
        DisplayNextSentences();
    }
    IEnumerator waitingStartGames1() {
        dialogBoxAnim.SetBool("isOpen", false);
        // A wait of 1 to 1.5 s gives the box time to close before the level loads.
        yield return new WaitForSeconds(Random.Range(1f, 1.5f));
        FindObjectOfType<LevelLoader>().LoadLevel(2);
    }

    IEnumerator TypeSentece (string sentence) {
        dialogueText.text = string.Empty;
        foreach(char letter in sentence.ToCharArray()) {
            dialogueText.text += letter;
            // At 0.075 s per character, a 20-character sentence takes 1.5 s.
            yield return new WaitForSeconds(0.075f);
        }
    }

}
