/*
 * Behaves like the plain close button (click sound, hiding ObjectToClose, clearing the UI-hover
 * flag, optional new-dialogue check). It then moves the main camera back to x 0, y 0, keeping its
 * z, so the view recenters on the origin.
 */
using UnityEngine;
using UnityEngine.UI;
public class CloseAndCenter : MonoBehaviour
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

        Camera.main.transform.position = new Vector3(0f, 0f, Camera.main.transform.position.z);
    }
}
