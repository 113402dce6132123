/*
 * Lets the player toggle music and sound effects, storing each as 0 or 1 in preferences and
 * showing a sign while an option is off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class settingsmenu : MonoBehaviour
{
    [SerializeField]
    GameObject notplaysign;
    [SerializeField]
    GameObject noSoundEffectsSign;

    // Use this for initialization
    void Start()
    {
        // Any value other than 0 counts as on here, while the toggles below act only on exactly 0
        // or 1.
        if(PlayerPrefs.GetInt("music")==0)
        {
            notplaysign.gameObject.SetActive(true);
        }
        else
        {
            notplaysign.gameObject.SetActive(false);
        }
        if(PlayerPrefs.GetInt("soundeffect") == 0)
        {
            noSoundEffectsSign.gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("soundeffect") == 1)
        {
            noSoundEffectsSign.gameObject.SetActive(false);
        }
    }

    public void music()
    {
        if (PlayerPrefs.GetInt("music") == 1)
        {

            // Stops the persistent musiccontroller player at once, besides saving the choice for
            // later scenes.
            musiccontroller.instance.notplaymusic();
            notplaysign.gameObject.SetActive(true);
            PlayerPrefs.SetInt("music", 0);


        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            musiccontroller.instance.playmusic();
            notplaysign.gameObject.SetActive(false);
            PlayerPrefs.SetInt("music", 1);
        }


    }
    public void soundEffects()
    {
        if (PlayerPrefs.GetInt("soundeffect") == 1)
        {

            // Only the preference changes; gameplayController reads it each time it would play an
            // effect.
            PlayerPrefs.SetInt("soundeffect", 0);
            noSoundEffectsSign.gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("soundeffect") == 0)
        {
           
            PlayerPrefs.SetInt("soundeffect", 1);
            noSoundEffectsSign.gameObject.SetActive(false);
        }


    }
    public void backtomain()
    {
         SceneManager.LoadScene("mainMenu");
    }
}
