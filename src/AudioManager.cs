/*
 * Drives background music volume from a UI slider or from left/right step buttons, using levels 0
 * to 5 that map to volumes 0 to 1 in steps of 0.2. Start restores the slider from the saved
 * "PlayInt" and "BGM" preferences and then starts the looping clip. On each frame, onBgm decides
 * which control leads: slider_BGM lets the slider set bgmInt, while L_BGM and R_BGM step bgmInt
 * and push the value back to the slider. The slider value is saved to "BGM" every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    private AudioSource myAS;
    public AudioClip bgmMusic;

    public Slider bgmSlider;
    private int bgmInt;
    private bool onBgm;

    public int playInt;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when the key is absent, so a first run sets the slider to 3 (volume
        // 0.6).
        playInt = PlayerPrefs.GetInt("PlayInt");
        if (playInt == 0) {
            bgmSlider.value = 3;
        }
        else if (playInt == 1) {
        }

        // A saved "BGM" value overrides the slider; with none saved, the value set just above
        // stays.
        bgmSlider.value = PlayerPrefs.GetFloat("BGM", bgmSlider.value);

        myAS = GetComponent<AudioSource>();
        PlayMusic();
    }

    // Update is called once per frame
    void Update()
    {
        // Clamping runs before the mapping, so pressing R_BGM at level 5 (giving 6) is pulled back
        // to 5 before it is applied.
        if (bgmInt < 0) {
            bgmInt = 0;
        } else if (bgmInt > 5) {
            bgmInt = 5;
        }

        // Stays as the raw slider value unless the slider sits exactly on a whole step from 0 to
        // 5.
        myAS.volume = bgmSlider.value;
        if (!onBgm){
            if (bgmSlider.value == 0)  {
                myAS.volume = 0;
                bgmInt = 0;
        }   else if (bgmSlider.value == 1) {
                myAS.volume = 0.2f;
                bgmInt = 1;
            }   else if (bgmSlider.value == 2) {
                myAS.volume = 0.4f;
                bgmInt = 2;
            }   else if (bgmSlider.value == 3) {
                myAS.volume = 0.6f;
                bgmInt = 3;
            }   else if (bgmSlider.value == 4) {
                myAS.volume = 0.8f;
                bgmInt = 4;
            }   else if (bgmSlider.value == 5) {
                myAS.volume = 1f;
                bgmInt = 5;
            }
        } else if (onBgm) {
            if (bgmInt == 0)  {
                myAS.volume = 0;
                bgmSlider.value = 0;
        }   else if (bgmInt == 1) {
                myAS.volume = 0.2f;
                bgmSlider.value = 1;
            }   else if (bgmInt == 2) {
                myAS.volume = 0.4f;
                bgmSlider.value = 2;
            }   else if (bgmInt == 3) {
                myAS.volume = 0.6f;
                bgmSlider.value = 3;
            }   else if (bgmInt == 4) {
                myAS.volume = 0.8f;
                bgmSlider.value = 4;
            }   else if (bgmInt == 5) {
                myAS.volume = 1f;
                bgmSlider.value = 5;
            }
        }

        PlayerPrefs.SetFloat("BGM", bgmSlider.value);
    }


    private void PlayMusic() {
        myAS.clip = bgmMusic;
        myAS.Play();
        myAS.playOnAwake = true;

        myAS.loop = true;
        StartCoroutine("FadeSound");
    }

    public void slider_BGM() {
        onBgm = false;
    }

    public void L_BGM() {
        onBgm = true;
        // Not bounded here; Update clamps the result to 0 to 5.
        bgmInt -= 1;
    }

    public void R_BGM() {
        onBgm = true;
        bgmInt += 1;
    }

    IEnumerator FadeSound() {
        // Lowers the volume by the frame time each frame, about one unit per second, until it
        // reaches 0.1 or less.
        while (myAS.volume > 0.1f) {
            myAS.volume -= Time.deltaTime / 1f;
            yield return null;
        }
    }
}
