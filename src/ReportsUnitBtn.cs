/*
 * One row in the units tab of the reports panel, bound to an army by SetUpAssociationListButton.
 * Hovering lists the army's reports, one per line, in the panel's shared text area, leaving
 * restores the hint, and clicking loads the army into the panel's army view.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ReportsUnitBtn : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public UniteCombattante unit;
    public TextMeshProUGUI UnitName;
    public Image UnitImage;
    public Image CommanderImage;
    public TextMeshProUGUI TxtNbreEvents;
    public Button UnitBtn;
    // Use this for initialization
    void Start()
    {
        UnitBtn.onClick.AddListener(OpenArmyDetails);
    }

    public void SetUpAssociationListButton(UniteCombattante army)

    {
        unit = army;
        // The province is appended, as in "unit / province", only when the unit stands on a spot
        // that belongs to a province; otherwise the unit name shows alone.
        if (unit.provinceSpots != null && unit.provinceSpots.province != null)
        {
            UnitName.text = I18n.DisplayText(unit.nom) + " / " + I18n.DisplayText(unit.provinceSpots.province.nom);
        }
        else
        {
            UnitName.text = I18n.DisplayText(unit.nom);
        }
        
        UnitImage.sprite = unit.logounite;

        if(unit.Controller !=null)
        {
            CommanderImage.sprite = unit.Controller.miniPortrait;
        }
        else
        {
            // Armies without a controller show no commander portrait.
            CommanderImage.gameObject.SetActive(false);
        }
            


        // This counter is the same report count the panel sorted the rows by, so higher counts
        // appear nearer the top.
        TxtNbreEvents.text = unit.ListeRapports.Count.ToString();
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        var text = "";
        if (unit.ListeRapports.Count > 0)
        {
            foreach (var item in unit.ListeRapports)
            {
                text +=item +"\n";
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

    private void OpenArmyDetails()
    {
        ReportsPanelManager.reportsPanelManager.armypanel.RefreshDetails(unit);
    }
}
