/*
 * Keeps one background-music player alive across scene loads, starts it when the music preference
 * is 1, and removes it once the main scene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class musiccontroller : MonoBehaviour
{

   
    public static musiccontroller instance;
    public AudioSource audiosorce;
    public AudioClip music;
   public static bool play;


    void Awake()
    {
        play = true;

        makeSingleton();
        audiosorce = GetComponent<AudioSource>();
        audiosorce.clip = music;
        if (PlayerPrefs.GetInt("music") == 1)
        {
            audiosorce.Play();
        }

    }
    void makeSingleton()
    {
        // A duplicate is destroyed, but Destroy is deferred to the end of the frame, so the rest
        // of its Awake still runs.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    public void playmusic()
    {
        audiosorce.Play();
    }
    public void notplaymusic()
    {
        audiosorce.Stop();
    }

    void Update()
    {


        // Checked every frame, so the player is removed as soon as the main scene is active.
        if (SceneManager.GetActiveScene().name == "main")
        {
            Destroy(gameObject);
        }



    }

}
