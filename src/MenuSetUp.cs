/*
 * After a one-second wait, reveals the logo and the first menu button, with a stamp sound played
 * just before and just after they appear.
 */
using Photon.Pun;
using System.Collections;
using UnityEngine;

public class MenuSetUp : MonoBehaviour

{
    private IEnumerator coroutine;
    public GameObject Logo;
    public GameObject ButtonOne;

    // Use this for initialization
    void Start()
    {
        // The coroutine runs once per Start, and both Logo and ButtonOne must be assigned in the
        // inspector.
        coroutine = ShowItems(1f);
        StartCoroutine(coroutine);
    }

    private IEnumerator ShowItems(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        SoundManager.manager.MakeStampSound();

        Logo.SetActive(true);
        ButtonOne.SetActive(true);

        SoundManager.manager.MakeStampSound();
    }


    // Update is called once per frame
    void Update()
    {

    }
}
