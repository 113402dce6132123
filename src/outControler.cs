/*
 * Ends a run when this object's trigger meets a collider tagged out. It swaps the forward object
 * for the loseball object at the same spot, tilts and layers it, freezes time, saves a new best
 * score, reports the score when signed in, shows the game-over panel and plays the out sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class outControler : MonoBehaviour
{
    [SerializeField]
    GameObject forward;
    [SerializeField]
    Text score;
    [SerializeField]
    GameObject gameOverPanel;
    [SerializeField]
    GameObject puseButton;
    [SerializeField]
    GameObject outText;
    SpriteRenderer spriteR;
    int order;
    float orderY;
    float rot = 15;
    // Use this for initialization
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D item)
    {
       
        if(item.tag== "out")
        {
            forward.gameObject.SetActive(false);
            GameObject go = GameObject.FindGameObjectWithTag("loseball");
            go.transform.position=forward.transform.position;
            if (go.transform.position.x>0.0f)
            {
                // On the right half (x > 0) rot becomes -15, so the applied angle -rot is 15
                // instead of -15.
                rot *=-1;
            }
            go.transform.eulerAngles = new Vector3(0, 0, -rot);
            spriteR= go.GetComponent<SpriteRenderer>();
            // Same rule as renderSortingByYValue: y 1.234 gives 123.4, truncated to 123, so
            // sortingOrder is -123.
            orderY = forward.transform.position.y ;
            orderY *= 100;
            order = (int)orderY;
            spriteR.sortingOrder = -order;
            puseButton.gameObject.SetActive(false);
            outText.gameObject.SetActive(true);
            // Timescale 0 stops FixedUpdate, which halts the rowh movement until a controller sets
            // it back to 1.
            Time.timeScale=0;
            if (PlayerPrefs.GetInt("best") < scoreCounter.instance.getscore())
            {
                PlayerPrefs.SetInt("best", scoreCounter.instance.getscore());


            }
            if (Social.localUser.authenticated)
            {
                GoogleplayGS.instance.reportScore(scoreCounter.instance.getscore());
            }
            score.text = "" + scoreCounter.instance.getscore();
            gameOverPanel.gameObject.SetActive(true);
            gameplayController.instance.outsoundeffect();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
