using UnityEngine;

public class camera : MonoBehaviour
{
    [SerializeField] //so it can be edited in unity (we'll connet our play here in unity - look to top right corner)
    private GameObject forward;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Awake() {
        
    }
    // Update is called once per frame
    void FixedUpdate()
    {
       
        // Only y follows the rider; x and z keep their values, so the view never scrolls sideways.
        Vector2 playerPos = forward.transform.localPosition; //forward is game object that we share its position
        Vector3 camerapos = transform.localPosition;
        camerapos.y=playerPos.y +2; //camera is allways 2 above forward
        transform.localPosition= camerapos;

    }
}
