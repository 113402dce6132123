using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public static PlayerMovement instance;
    [SerializeField] 
    private float xSpeed = 1f;          //player speed
    [SerializeField]
    private float Yspeed = .5f;
    [SerializeField]
    private float rotation = 3f;
    [SerializeField]
    private float runSpeed = 0.5f;      //runing speed
    private float mx,my,rot;
    /// <summary>
    /// Every physics step adds runSpeed plus ys to y, so the rider keeps moving up even when not
    /// steering. With the defaults, steering right adds 1 to x and 1.0 to y per step.
    /// </summary>
    void runing(float xs,float ys,float rs){
        Vector3 pos = transform.localPosition;
        pos.y += runSpeed+ys;
        pos.x += xs;
        transform.localPosition=pos;
        transform.localRotation = Quaternion.Euler(0f, 0f, rs);
    }
    //the player is keap on runing
    public void moveR(){               //the player will go to right side on raising horse
        // These values apply on every FixedUpdate until a notmove call resets them.
        mx = xSpeed;
        my = Yspeed;
        rot = rotation;
    }
    public void notmoveR(){            //set speed to zero
        mx = 0;
        my = 0;
         rot = 0;
    } 
    public void moveL(){              //the player will go to left side on raising horse
        mx = -xSpeed;
        my = Yspeed;
        rot = -rotation;
    }
    public void notmoveL(){           //set speed to zero
        mx = 0;
        my = 0;
        rot = 0;
    } 
    void Awake(){                     //on Awake
        // Only the first instance is stored in the static field.
        if(instance==null){            
        instance=this;
        mx=0;
        my=0;
        rot = 0;}
    }
    void Start(){
        // A missing key also reads as 0, so sound stays off until the key is set.
        if(PlayerPrefs.GetInt("soundeffect")==0)
            GetComponent<AudioSource>().Stop();
    }
    void FixedUpdate() {              //raising fun to play on all devices//
      runing(mx,my,rot);
    }
}
