/*
 * Places a tooltip at a fixed offset from the mouse pointer and can hide its object 1.2 seconds
 * after a timeout starts; the most recently awakened instance is reachable through the static
 * field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PositionInfobulle : MonoBehaviour {
    
    public Transform posInfoBulle;
    public static PositionInfobulle info;

    public float ajustX = 55;
    public float ajustY = 30;

    [Space(5)]
    public IEnumerator coroutine;

    void Start () {
		
	}

    private void Awake()
    {
        info = this;
        // With the default offsets, a pointer at (100, 200) puts the tooltip at (155, 230).
        posInfoBulle.position = new Vector2(Input.mousePosition.x + ajustX, Input.mousePosition.y + ajustY);
    }

    public void SetTimeOut()
    {
        // Keeping the enumerator makes this particular countdown stoppable through StopCoroutine.
        coroutine = TimeOutCountDown();
        StartCoroutine(coroutine);
    }

    public void PositionOnmouse()
    {
        posInfoBulle.position = new Vector2(Input.mousePosition.x + ajustX, Input.mousePosition.y + ajustY);
    }

    IEnumerator TimeOutCountDown()
    {
        yield return new WaitForSeconds(1.2f);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
