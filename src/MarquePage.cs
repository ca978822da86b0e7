/*
 * Slides a UI element leftward once triggered, moving the RectTransform of BtnToPush each frame
 * until its x position reaches MaxHorizontalPosition. Start caches the transform and can arm the
 * slide immediately. ResetMarquePage snaps the element back to StartingPosition. Nothing here
 * clears isComing, so after a reset the element slides in again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class MarquePage : MonoBehaviour
{

    public GameObject BtnToPush;
    public float MaxHorizontalPosition;
    public float HorizontalSpeed = 1f;
    RectTransform rectTransform;
    public bool triggerAtStart;
    public bool isComing;
    public Vector2 StartingPosition;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = BtnToPush.GetComponent<RectTransform>();

        if(triggerAtStart){
            isComing = true;
        }
    }
    public void ResetMarquePage(){
        rectTransform.anchoredPosition = StartingPosition;
    }
    public void TriggerMarquePage(){
        isComing = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(isComing){
            Vector2 tempPosition = rectTransform.anchoredPosition;

            if(tempPosition.x > MaxHorizontalPosition){
                // The step is HorizontalSpeed times 100 units per second; at 1 and 60 fps, that is
                // about 1.67 per frame. The final step can overshoot the limit.
                tempPosition.x -= HorizontalSpeed * Time.deltaTime *100;
            
                rectTransform.anchoredPosition = tempPosition;
            }
        }
    }
}
