using UnityEngine;

public class renderSortingByYValue : MonoBehaviour
{
    SpriteRenderer x;
    int a;
    float b;
    // Use this for initialization
    void Start()
    {
        x = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Runs every physics step. Higher y gives a lower order, so those sprites draw behind. The
    /// resolution is 0.01 units.
    /// </summary>
    void FixedUpdate()
    {
        b = transform.position.y;
        b *= 100;
        a = (int)b;
        x.sortingOrder = -a;
        
    }
}
