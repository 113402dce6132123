using UnityEngine;

public class bgCollector : MonoBehaviour
{
     // variables
    
    private GameObject  bg1;
    private GameObject  bg2;

    void Awake()
    {
        // Both tags must exist when Awake runs, or the lookups return null.
        bg1 = GameObject.FindGameObjectWithTag("bg1");
        bg2 = GameObject.FindGameObjectWithTag("bg2");
        
       
    }
    void moveAbove(GameObject cld,GameObject BG){     //when it colide with bg1 or bg2 it bulds empty  bg 1 or 2 above and it will jump whhen colide with one of form sp there is a conected bgs
            // Moves the tile that hit the trigger to 17.650602 above the other tile, so the two
            // tiles leapfrog; x is reset to 0.
            Vector2 pos = new Vector2(0,BG.transform.position.y+17.650602f);  
            cld.transform.position=pos;
    }   
    void OnTriggerEnter2D(Collider2D cld) {   //to find which one has pass
        if(cld.tag=="bg1"){
            moveAbove(cld.gameObject,bg2);
        }
        else if(cld.tag=="bg2"){
            moveAbove(cld.gameObject,bg1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
