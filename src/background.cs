using UnityEngine;

public class background : MonoBehaviour
{
    public bool Gheight;
    public bool Gwidth = true;
    
    void Awake() {
        SpriteRenderer spriteR = GetComponent<SpriteRenderer>();
        Vector3 newScale = transform.localScale;
        float bwidth = spriteR.sprite.bounds.size.x;
        float bheight = spriteR.sprite.bounds.size.y;
        float cameraHeight = Camera.main.orthographicSize; //will give half of camera height from down to up
        // Both values are half extents, so each is doubled to span the view. With size 5 on a
        // 1080x1920 screen, width is 5/1920*1080 = 2.8125.
        float cameraWidth = (cameraHeight/Screen.height) * Screen.width; //relative to screen

        
        if(Gwidth){
            newScale.x = 2*cameraWidth/bwidth; 
            
            }
        
       
        if(Gheight){
        newScale.y = 2*cameraHeight/bheight;
        
        }
        transform.localScale = newScale;

    }
 
    // Update is called once per frame
    void Update()
    {
        
    }
}
