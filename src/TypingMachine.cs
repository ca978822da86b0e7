/*
 * Reveals textToType in TexteZone a few characters at a time while source plays, then optionally
 * activates BtnToActivate. Type starts AnimType, which waits speed seconds before the first reveal
 * and between reveals. Pressing Return shows the whole text at once.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TypingMachine : MonoBehaviour
{
    public TextMeshProUGUI TexteZone;
    public string textToType;
    public IEnumerator coroutine;
    public float speed;
    public AudioSource source;
    public bool ActivateButtonAfter;
    public GameObject BtnToActivate;


    public TextMeshProUGUI DisplayFullTextTip;

    void Start()
    {
        // A zero speed is replaced by a default of 1.33 seconds per step.
        if (speed == 0)
        {
            speed = 1.33f;
        }
        
        if(DisplayFullTextTip != null)
        {
            DisplayFullTextTip.text = I18n.DisplayText("DisplayFullTextTip");
        }
    }

    public void Type()
    {
        coroutine = AnimType(speed);
        StartCoroutine(coroutine);
    }
    public IEnumerator AnimType(float waitTime)
    {
        
        yield return new WaitForSeconds(waitTime);
        int longueurtexte = textToType.Length;
        int longeurActuelle = 1;

        source.Play();
        TexteZone.text = "";
        // The counter starts at 1 and grows before each Substring, so "Hello" shows "He", "Hel",
        // "Hell", "Hello". After Return fills the text, this check fails and the loop ends.
        while(TexteZone.text.Length < longueurtexte)
        {
            longeurActuelle = longeurActuelle + 1;
            TexteZone.text = textToType.Substring(0, longeurActuelle);
            yield return new WaitForSeconds(waitTime);
        }
        
        source.Stop();
        if(ActivateButtonAfter)
        {
            BtnToActivate.SetActive(true);
        }

    }


    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            TexteZone.text = textToType;
        }
    }
}
