/*
 * Holds three arrow sprites and exposes this instance through a static field that is set in Start,
 * so reads made before Start see null.
 */
using UnityEngine;

public class OperationManager : MonoBehaviour
{
    public static OperationManager manager;

    public Sprite blueArrow;
    public Sprite redArrow;
    public Sprite darkArrow;

    void Start()
    {
        manager = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
