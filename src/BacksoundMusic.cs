using UnityEngine;

//gameObject tidak di destroy ketika berpindah scene
//maka diperlukan script ini script harus di destroy ketika ada gameobject
//backsound berperan untuk mengafirmasi backsound yang berpindah list scene

//continue main menu
public class BacksoundMusic : MonoBehaviour
{
    private static BacksoundMusic Instance = null;
    public AudioSource myAS;
    public AudioClip bgmMusic;

    private void Awake ()
    {
        if (Instance != null) {
            Destroy(gameObject);
        } else {
            Instance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
    }
    
}
