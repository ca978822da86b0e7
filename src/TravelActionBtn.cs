/*
 * A button that starts a town-bound action dialogue: a click stores its town as the active town
 * and then opens its configured dialogue. Its label is the localized action name followed by the
 * localized town name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TravelActionBtn : MonoBehaviour
{
    public Button BtnAction;
    public string dialogue;
    public string town;

    public TextMeshProUGUI nomBtn;

    public string nomaction;

    public int coutEnergie;
    public int coutArgent;
    public int coutInfluence;
    public int coutPartisans;
    public int coutArmes;

    void Awake()
    {
        // The label is built in Awake, before the first frame. setUp is public and can be called
        // again to rebuild it after nomaction or town changes.
        if (nomaction != null)
        {
            setUp();
        }
    }

    void Start()
    {
        BtnAction.onClick.AddListener(DoAction);

    }


    private void DoAction()
    {
        // The town is stored before the dialogue is opened, not after.
        DialoguesActions.conv.ActiveTown = town;
        DialoguesManager.manager.OpenNewDialogueAction(dialogue);

    }

    public void setUp()
    {
        if (nomBtn != null && nomaction != null)
        {
            nomBtn.text = I18n.DisplayText(nomaction, true)+" "+I18n.DisplayText(town, true);
        }
    }
}
