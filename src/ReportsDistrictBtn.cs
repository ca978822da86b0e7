/*
 * One row in the districts tab of the reports panel, bound to a district by
 * SetUpAssociationListButton. Hovering lists that district's reports in the panel's shared text
 * area, leaving restores the hint, and clicking opens the district panel through the district's
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ReportsDistrictBtn : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public ProvinceSpots spot;
    public TextMeshProUGUI SpotName;
    public Image SpotImage;
    public Image CommanderImage;
    public TextMeshProUGUI TxtNbreEvents;
    public Button DistrictBtn;
    // Use this for initialization
    void Start()
    {
        DistrictBtn.onClick.AddListener(OpenDistrict);
    }

    public void SetUpAssociationListButton(ProvinceSpots district)
    {
        spot = district;
        if (spot.province != null)
        {
            // Shows "district / province" when the district has a province, otherwise the district
            // name alone; both names are used as localization keys.
            SpotName.text = I18n.DisplayText(spot.nom) + " / " + I18n.DisplayText(spot.province.nom);
        }
        else
        {
            SpotName.text = I18n.DisplayText(spot.nom);
        }
        

        // Reuses the sprite from the district's own SpriteRenderer.
        SpotImage.sprite = spot.GetComponent<SpriteRenderer>().sprite;

        if(spot.TaxeCollector != null)
        {
            CommanderImage.sprite = spot.TaxeCollector.miniPortrait;
        }            
        else
        {
            // With no tax collector, the portrait slot is hidden instead of left blank.
            CommanderImage.gameObject.SetActive(false);
        }

        TxtNbreEvents.text = spot.ListeRapports.Count.ToString();
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        var text = "";
        if (spot.ListeRapports.Count > 0)
        {
            foreach (var item in spot.ListeRapports)
            {
                // Each report goes on its own line.
                text +=item +"\n";
            }

            ReportsPanelManager.reportsPanelManager.TextRapports.text = text;
        }
        else
        {
            ReportsPanelManager.reportsPanelManager.TextRapports.text =I18n.DisplayText("NoRepports");
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        ReportsPanelManager.reportsPanelManager.TextRapports.text =I18n.DisplayText("HoverToGetReports");
    }

    private void OpenDistrict()
    {
        // The manager receives the district both as activeDistrict and through SetUp before the
        // district panel is shown.
        spot.manager.activeDistrict = spot;
        spot.manager.SetUp(spot);
        spot.PanelDistrict.SetActive(true);
    }

}
