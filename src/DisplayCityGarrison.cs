/*
 * Handles clicks on a city. A province that is not playable opens the army list for its owner. A
 * playable one refreshes the city spot and then shows the garrison unit's details, or a head-on
 * message when there is no garrison.
 */
using UnityEngine;

public class DisplayCityGarrison : MonoBehaviour
{
    public ArmyPanel panel;
    public Province province;
    public GameObject panel1;
    public GameObject panellisteArmees;

    [Space(15)]
    public ArmyToken GarrisonToken;
    public ProvinceSpots CitySpot;
    public Province Wholeprovince;


    // Start is called before the first frame update
    void Start()
    {

    }

    void OnMouseDown()
    {
        Debug.Log("DisplayCityGarrison A");
        // The click counts only when no panel is open, the pointer is not over a UI button, and
        // the province's uprising-proof object exists with an X scale of zero or less; a missing
        // object blocks the click.
        if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn && province.UprisingProofObject != null && province.UprisingProofObject.transform.localScale.x<=0)
        {
            Debug.Log("DisplayCityGarrison B");
            // The gate above reads province, but this branch reads Wholeprovince; they are
            // separate inspector references.
            if (!Wholeprovince.playable)
            {
                Debug.Log("DisplayCityGarrison C");
                panellisteArmees.SetActive(true);
                panel1.SetActive(true);
                panel.SelectProvinceOwner();
            }
            else
            {
                Debug.Log("DisplayCityGarrison D");
                CitySpot.RefreshMapDisplay();
                if (GarrisonToken.unit != null)
                {
                    Debug.Log("DisplayCityGarrison E");
                    panel.RefreshDetails(GarrisonToken.unit);
                }
                else
                {
                    GameSetUp.setup.HeadOnPanel.SetActive(true);
                    GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("NoGarrisonheadontitle", true);
                    GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("NoGarrisonheadondescription", true);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
