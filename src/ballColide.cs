/*
 * Ends a run when a collider tagged "def" enters this trigger. It places the lb sprite at the hit
 * point, facing the forward object, and layers lb and lb1 by that object's height. It then freezes
 * time, saves a new best score and reports it to Google Play when signed in. Last, it shows the
 * game-over panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class ballColide : MonoBehaviour
{
    [SerializeField]
    private GameObject lb ;
    [SerializeField]//pool car
    private GameObject lb1;
    private GameObject def;
    
    [SerializeField]
    private Text score;
    [SerializeField]
    private GameObject gameOverPanel;
    [SerializeField]
    private GameObject puseButton;
    private GameObject forward;
     private Vector3 newScale;
     private SpriteRenderer spriteR;
     private int order;
     private float orderY;
     void Start(){
         
     }
    
    void OnTriggerEnter2D(Collider2D item) {
        if(item.tag == "def"){                      //to make pool card above the horse   
            forward= GameObject.FindGameObjectWithTag("forward");
            spriteR = lb.GetComponent<SpriteRenderer>();
            // Sorting order is the forward object's y times 100, negated, so higher objects draw
            // behind. At y = 2.5, lb gets -250 and lb1 gets -251, which puts lb1 just under lb.
            orderY=forward.transform.position.y*100;
            order=(Int32)orderY;
            spriteR.sortingOrder=-order;
            spriteR = lb1.GetComponent<SpriteRenderer>();
            spriteR.sortingOrder=-order-1;
            item.gameObject.SetActive(false);
            forward.gameObject.SetActive(false);
            
            if(item.transform.position.x < forward.transform.position.x){
               
                newScale= new Vector3(lb.transform.localScale.x * -1,lb.transform.localScale.y,0);
                
            }
            else{
                
                newScale= new Vector3(lb.transform.localScale.x,lb.transform.localScale.y,0);
            }
            lb.transform.localScale = newScale;
            lb.transform.position = item.transform.position;
            puseButton.gameObject.SetActive(false);
            // With timeScale at 0, FixedUpdate stops running, so PlayerMovement and defSrand halt.
            Time.timeScale=0;
        
         if(PlayerPrefs.GetInt("best")< scoreCounter.instance.getscore()){            //if it was best score in the game
                PlayerPrefs.SetInt("best",scoreCounter.instance.getscore());
          }
         if(Social.localUser.authenticated){
             GoogleplayGS.instance.reportScore(scoreCounter.instance.getscore());
         }
        score.text = string.Empty+ scoreCounter.instance.getscore();
        gameOverPanel.gameObject.SetActive(true);//active the GamePanel
        gameplayController.instance.missballsoundeffect();
        }
    }
    void Update()
    {
        
    }
}
