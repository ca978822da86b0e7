/*
 * Closes a panel from a button: plays the click sound, hides ObjectToClose, clears the navigation
 * manager's UI-hover flag if a manager exists, and, when checkNewDialogueOnClosing is set, asks
 * the dialogue manager to look for a new dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
public class Close : MonoBehaviour
{
    public GameObject ObjectToClose;
    public Button BtnClose;
    public bool checkNewDialogueOnClosing;
    // Start is called before the first frame update
    void Start()
    {
        BtnClose.onClick.AddListener(DoClose);
    }

    public void DoClose()
    {
        SoundManager.manager.MakeClicSound();
        ObjectToClose.SetActive(false);

        if (NavigationManager.manager)
        {
            NavigationManager.manager.is_UI_Hover = false;
        }

        if (checkNewDialogueOnClosing && DialoguesManager.manager)
            DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
}
