using UnityEngine;

public class outYposition : MonoBehaviour
{
    [SerializeField]
    GameObject forward;
    Vector2 pos;
    // Use this for initialization
    void Awake()
    {
        pos= new Vector2(0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // x and z stay 0. Only the y of forward is followed.
        pos.y = forward.transform.position.y;
        this.gameObject.transform.position=pos;
    }
}
