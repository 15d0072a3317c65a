/*
 * Shows a loading panel and loads a scene by build index in the background. A coroutine updates a
 * slider and a percentage text each frame until the load is done, then hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public GameObject loadingGO;
    public Slider loadingSlider;
    public Text loadingTxt;

    void Start()
    {
        loadingSlider.value = 90;
    }

    public void LoadLevel(int sceneIndex)
    {
        loadingGO.gameObject.SetActive(true);
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while(!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before the scene activates, so dividing
            // by 0.9 maps that to 0–1. For example, 0.45 becomes 0.5 and is shown as 50%.
            float progress = Mathf.Clamp01(operation.progress / .9f);

            loadingSlider.value = (int)(progress * 100f);
            loadingTxt.text = (int)(progress * 100f) + "%";

            yield return null;
        }

        operation = null;
        loadingGO.gameObject.SetActive(false);
    }
}
