/*
 * Counts score from trigger contacts with objects tagged def, exposes it through getscore and the
 * static instance, and tells gameplayController about a new record and level thresholds.
 */
using UnityEngine;
using UnityEngine.UI;
public class scoreCounter : MonoBehaviour
{
    public static scoreCounter instance;
    [SerializeField]
    Text score;
    int defTriggers;
    static int playerscore;
    bool newRecord;
    // Use this for initialization
    void Awake()
    {
        // Static but reset here, so each loaded scene starts the run at zero.
        playerscore = 0;
        makeinstance();
    }
    private void Start()
    {
        newRecord = false;
    }
    void makeinstance()
    {
        if(instance==null)
        {
            instance = this;

        }
    }
    void OnTriggerEnter2D(Collider2D item)
    {

        if (item.tag == "def")
        {
            defTriggers += 1;
            // Four "def" triggers make one point, using integer division: defTriggers=7 gives 1.
            playerscore = defTriggers/4;
            // Plays the record sound once per run; a score of 1 never triggers it.
            if(PlayerPrefs.GetInt("best")< playerscore && playerscore != 1 && !newRecord)
            {
                gameplayController.instance.extednoisSoundeffect();
                newRecord = true;
            }
            // These values match the lower bounds in levelController, so speed is written only
            // when a tier begins.
            if(playerscore == 15 || playerscore == 25 || playerscore == 45 || playerscore == 85 || playerscore == 125 || playerscore == 255)
            {
                gameplayController.instance.levelController(playerscore);
            }
            // The label changes only on each fourth trigger, when the score has just increased.
            if (defTriggers%4==0)
            {
                score.text = "" + playerscore;
            }
           
        }

    }
    public int getscore()
    {
        return playerscore;
    }
    void Update()
    {

    }
}
