/*
 * Counts frames while the pointer is held on this UI element, capping TimeSincePressed at 1000.
 * Release or disabling resets it to 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class Ui_ContinuousPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int TimeSincePressed;
    public bool isPressed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
        TimeSincePressed = 0;
    }

    void OnDisable()
    {
        isPressed = false;
        TimeSincePressed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds, so the pace follows the frame rate.
        if (isPressed && TimeSincePressed < 1000)
        {
            TimeSincePressed += 1;
        }
    }
}
