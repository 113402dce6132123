/*
 * Moves its object down by speed in local units every physics step, so the motion stops while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class rowh : MonoBehaviour
{
    Vector2 obPoss;
    [SerializeField]
    float speed = 0.5f;
    // Use this for initialization
    void Start()
    {
       
    }

    private void FixedUpdate()
    {
        

            obPoss = this.transform.localPosition;
            obPoss.y -= speed;
            this.transform.localPosition = obPoss;
        


    }
}
