using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Button handler that opens the play action dialogue.
/// </summary>
public class Jouer : MonoBehaviour
{
    public Button BtnAction;

    // Start is called before the first frame update
    void Start()
    {
        // The listener is added once at start; adding it again would open the dialogue several
        // times per click.
        BtnAction.onClick.AddListener(DoAction);
    }

    void DoAction()
    {
        DialoguesManager.manager.OpenNewDialogueAction("dialogueActionJouer");
    }

    
    // Update is called once per frame
    void Update()
    {
        
    }
}
