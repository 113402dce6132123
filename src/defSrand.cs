using System;
using UnityEngine;

public class defSrand : MonoBehaviour
{
    public static defSrand instance;
    [SerializeField]
    private float xDis= 14;    //dis between srand and player
    [SerializeField]
    private float minYDis = 14;    //dis between srand and player
    [SerializeField]
    private float maxYDis = 14;
    [SerializeField]
    private GameObject forward; //connect player to calcte the dis
    [SerializeField]
    private float speed; //speed to advance to the player
    [SerializeField]
    private float YminRange=-5;   //to ramdom positions
    [SerializeField]
    private float YmaxRange=7;
    [SerializeField]
    private float XminRange=-5;
    [SerializeField]
    private float XmaxRange=7;
    private bool isClose,canAdvance;   //isClose wheter it close to the forward  canAdvance wheter is ok to advance to the forward
    private Vector2 forpos; //keap position
    private Animator anim;
    private float yDis;
    
    void Awake(){
        // Used directly as the MoveTowards step, so it is world units per physics step. A missing
        // key gives 0, and the defender never moves.
        speed = PlayerPrefs.GetFloat("defspeed");
        isClose=false;
        canAdvance=false;
        anim = GetComponent<Animator>();
    }
    void Start(){
        // Chosen once per defender; with the default 14 and 14 it is always 14.
        yDis=UnityEngine.Random.Range(minYDis,maxYDis);
    }
    void caldis(float x,float y){           //to calculte the dis of forward
        Vector2 pos=transform.localPosition;
        Vector2 playerPos=forward.transform.localPosition;
        float dx=Mathf.Abs(pos.x-playerPos.x);
        float dy=Mathf.Abs(pos.y-playerPos.y);
        // Triggers only when the rider is within range and not above the defender. isClose then latches,
        // so the target stays fixed until it is reached.
        if(dx <= x && dy<= y && playerPos.y <= pos.y){
        isClose=true;
        canAdvance=true;     //becouse we want to clamp the forward position take it out of loop
        forpos=playerPos;
        float rand = UnityEngine.Random.Range(YminRange,YmaxRange);
        forpos.y+= rand;        //add ramdom positions
        //xboundary
        if(forward.transform.position.x < -1.875 || forward.transform.position.x > 1.875){
        rand = UnityEngine.Random.Range(XminRange,XmaxRange);
        if(forward.transform.position.x<transform.position.x)//if in left positions change path for port
            rand*=-1;
                                                        }
        else {rand=0.275f; if(forward.transform.position.x<transform.position.x)//if in left positions change path for port
            rand*=-1;}
        forpos.x+=rand;
        }
        else{
            canAdvance=false;
        }
    }
    void FixedUpdate(){
        // Read again each step, so the stored value overrides the inspector value.
        speed = PlayerPrefs.GetFloat("defspeed");//update
        if(isClose==false){
        caldis(xDis,yDis);//calculte
        }
        if(canAdvance){
            anim.SetBool("run",true);
            transform.position = Vector2.MoveTowards(transform.position,forpos,speed);
            // Stops once the remaining distance is under one step, so a fresh target can be
            // picked. With speed 0 this is never true.
            if(Vector2.Distance(transform.position,forpos) < speed){ //when touch face exit from moving position
                isClose=false;
                canAdvance=false;
                anim.SetBool("run",false);
                
            }
        }
    
    }
}
