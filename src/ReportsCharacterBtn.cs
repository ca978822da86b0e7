/*
 * One row in the characters tab of the reports panel. The panel creates it and calls
 * SetUpAssociationListButton with a character. Hovering writes that character's reports into the
 * panel's shared text area, leaving resets it to a hint, and a click opens the character screen
 * for that character.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ReportsCharacterBtn : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public PnjManager pj;
    public TextMeshProUGUI CharName;
    public Image CharImage;
    public TextMeshProUGUI TxtNbreEvents;
    public Button CharacterBtn;
    // Use this for initialization
    void Start()
    {
        CharacterBtn.onClick.AddListener(OpenPersoDetails);
    }

    public void SetUpAssociationListButton(PnjManager character)
    {
        pj = character;
        CharName.text = I18n.DisplayText(pj.nom);
        CharImage.sprite = pj.miniPortrait;
        TxtNbreEvents.text = pj.RapportsAleasPersonnalites.Count.ToString();
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        var text = "";
        if (pj.RapportsAleasPersonnalites.Count > 0)
        {
            foreach (var item in pj.RapportsAleasPersonnalites)
            {
                // Entries are appended with no separator between them, unlike the unit and
                // district rows, which put each report on its own line.
                text += item;
            }
            ReportsPanelManager.reportsPanelManager.TextRapports.text = text;
        }
        else
        {
            ReportsPanelManager.reportsPanelManager.TextRapports.text = I18n.DisplayText("NoRepports");
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        ReportsPanelManager.reportsPanelManager.TextRapports.text =I18n.DisplayText("HoverToGetReports");
    }

    private void OpenPersoDetails()
    {
        // The hub is pointed at this character and its list refreshed before the character panel
        // is filled and shown.
        ReportsPanelManager.reportsPanelManager.switchpjhub.SetNewPJ(pj);
        ReportsPanelManager.reportsPanelManager.switchpjhub.RefreshList();
        ReportsPanelManager.reportsPanelManager.character.SetPanelJoueur();
        ReportsPanelManager.reportsPanelManager.characterscreen.SetActive(true);
    }

}
