/*
 * Draws sprites lower on screen in front by setting sortingOrder to minus 100 times y each physics
 * step, e.g. y -2.5 gives 250.
 */
using UnityEngine;

public class renderSortingByYValue : MonoBehaviour
{
    SpriteRenderer spriteR;
    int order;
    float orderY;
    // Use this for initialization
    void Start()
    {
        spriteR = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        orderY = transform.position.y;
        orderY *= 100;
        order = (int)orderY;
        spriteR.sortingOrder = -order;
        
    }
}
