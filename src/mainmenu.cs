/*
 * Shows the main menu and the best score, seeds default preferences on the first launch and
 * switches to the play or settings scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// Static, so it counts menu starts for the whole session; from the second one on the
    /// leaderboard button is hidden.
    /// </summary>
    static int menuLoads = 0;
    [SerializeField]
    GameObject leaderboardButton;
    [SerializeField]
    Text bestScore;


    // Use this for initialization
    void Start()
    {
        menuLoads++;
        if (menuLoads > 1)
        {
            leaderboardButton.gameObject.SetActive(false);
        }

        // The aaa key marks that defaults were written, so they are seeded only once.
        if (!PlayerPrefs.HasKey("aaa"))
        {
            PlayerPrefs.SetInt("best", 0);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("soundeffect", 1);
            PlayerPrefs.SetInt("aaa", 123);
        }
        bestScore.text = "" + PlayerPrefs.GetInt("best");
    }
    public void startgame()
    {
        SceneManager.LoadScene("main");
    }
    public void gotosettengs()
    {
        SceneManager.LoadScene("settingsScene");
    }
   public void quitgame()
    {
        Application.Quit();
    }
    

   
}
