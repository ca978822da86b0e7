/*
 * A button that asks the shared characters panel to show its resource-giving view, plus a tooltip
 * built from localized text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OpenGiveRessourcesPanel : MonoBehaviour
{
    public UnityEngine.UI.Button BtnAction;
    [Space(3)]
    public string nomaction;
    [Space(3)]
    public string shortdescription;

    public TextMeshProUGUI nomBtn;


    // Start is called before the first frame update
    void Start()
    {
        BtnAction.onClick.AddListener(DoAction);
    }

    public void DoAction()
    {
        AutresPersosPanel.panel.SetRessourcesPanel();
    }

    /// <summary>
    /// Expects a UI_Infobulle on the same GameObject. The tooltip shows the localized action name
    /// in bold yellow and a blank line. Then it shows the description, or the not-enough-Qi text
    /// when the player's Energie is 0 or less.
    /// </summary>
    public void SetBtn()
    {
        if (nomBtn != null && nomaction != null)
        {
            nomBtn.text = I18n.DisplayText(nomaction);
        }
        UI_Infobulle infobulle = base.gameObject.GetComponent<UI_Infobulle>();
        infobulle.infobulle = UIManager.manager.MediumInfobulle;
        infobulle.Description = UIManager.manager.MediumInfobulleTexte;
        infobulle.getTextFromDictionary = false;
        infobulle.InfobulleValue = "<b><color=yellow>" + I18n.DisplayText(nomaction) + "</color></b>\n\n";
        if (GameSetUp.setup.PJ.Energie > 0)
        {
            infobulle.InfobulleValue += I18n.DisplayText(shortdescription);
        }
        else
        {
            infobulle.InfobulleValue += I18n.DisplayText("notenoughQi");
        }

        infobulle.ajustInfobulleX = -350;
        infobulle.ajustInfobulleY = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
