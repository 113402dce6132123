/*
 * Serves the play scene: it sets the music object from preferences, plays effects when the
 * soundeffect preference is 1, pauses through Time.timeScale and switches scenes. Other scripts
 * reach it through the static instance set in Start. Speed tiers go to the defspeed preference,
 * and a static count of outs and missed balls raises timeToAd once it reaches ad_count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class gameplayController : MonoBehaviour
{
    public static gameplayController instance=null;
    [SerializeField]
    GameObject mainSceneMusic_gb;
    AudioSource audiosorce;
    [SerializeField]
    GameObject audiolistener;
    [SerializeField]
    AudioClip outsound;
    [SerializeField]
    AudioClip missballsound;
    [SerializeField]
    AudioClip extnoiseSound;
    [SerializeField]
    GameObject pusePanel;
    [SerializeField]
    float defDefaultSpeed = 0.075f;
    [SerializeField]
    float L1Speed = 0.0805f;
    [SerializeField]
    float L2Speed = 0.085f;
    [SerializeField]
    float L3Speed = 0.0905f;
    [SerializeField]
    float L4Speed = 0.095f;
    [SerializeField]
    float L5Speed = 0.105f;
    [SerializeField]
    float L6Speed = 0.115f;
    /// <summary>
    /// Static, so the count survives scene reloads and only setIzero puts it back to zero.
    /// </summary>
    static int i = 0;
    public bool timeToAd=false;
    [SerializeField]
    int ad_count=3;
    void Start()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            mainSceneMusic_gb.SetActive(false);
        }
        else
        {
            mainSceneMusic_gb.SetActive(true);

        }

        // Reset each time the scene starts, because preferences persist and would otherwise keep
        // the last run's raised speed.
        PlayerPrefs.SetFloat("defspeed", defDefaultSpeed);

        audiosorce = GetComponent<AudioSource>();
        // Only the first instance is stored; a later one leaves the static field unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }
    public void puseGame()
    {
        Time.timeScale = 0;
        pusePanel.gameObject.SetActive(true);
    }
    public void resumeGame()
    {
        Time.timeScale = 1;
        pusePanel.gameObject.SetActive(false);
    }
    public void gotoMainmenu()
    {
        // Time.timeScale is global and stays at 0 across a scene load, so it is restored before
        // leaving a paused game.
        Time.timeScale = 1;
        SceneManager.LoadScene("mainMenu");
    }
    public void startgame()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("main");
    }
    public void outsoundeffect()
    {
        i++;
        if (PlayerPrefs.GetInt("soundeffect") == 1)
        {
            audiosorce.clip = outsound;
            audiosorce.Play();
        }

        // With ad_count at 3, the third out or missed ball since the last setIzero sets timeToAd.
        ad(i);
    }
    public void missballsoundeffect()
    {
        i++;
        if (PlayerPrefs.GetInt("soundeffect") == 1)
        {
            audiosorce.clip = missballsound;
            audiosorce.Play();
        }
        ad(i);
    }
    public void extednoisSoundeffect()
    {
        
        if (PlayerPrefs.GetInt("soundeffect") == 1)
        {
            audiosorce.clip = extnoiseSound;
            audiosorce.Play();
        }
    }
    /// <summary>
    /// Ranges are half-open and contiguous; below 15 nothing is written, so the default from Start
    /// stays. Example: score 45 picks L3Speed, 44 picks L2Speed.
    /// </summary>
    public void levelController(int score)
    {
        if (score >= 15 && score<25)
        {
            PlayerPrefs.SetFloat("defspeed", L1Speed);
        }
        else if (score >= 25 && score < 45)
        {
            PlayerPrefs.SetFloat("defspeed", L2Speed);
        }
        else if (score >= 45 && score < 85)
        {
            PlayerPrefs.SetFloat("defspeed", L3Speed);
        }
        else if (score >= 85 && score < 125)
        {
            PlayerPrefs.SetFloat("defspeed", L4Speed);
        }
        else if (score >= 125 && score < 255)
        {
            PlayerPrefs.SetFloat("defspeed", L5Speed);
        }
        else if (score >= 255)
        {
            PlayerPrefs.SetFloat("defspeed", L6Speed);
        }

    }
    public void setIzero()
    {
        i = 0;
        timeToAd = false;
    }
    //call ad 
    void ad(int i)
    {
        if (i >= ad_count)
        {
            timeToAd = true;
        }
    }
}
