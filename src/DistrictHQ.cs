/*
 * Drives one district tile in the headquarters panel by mirroring a ProvinceSpots district's flag,
 * name, income, policy counts, disasters, bandits and up to two army tokens into UI widgets. SetUp
 * must be called after district is assigned. It also caches the policy progress text that the
 * hover handler later displays. Start wires the tile's three buttons to open the district panel,
 * or the army panel for either token. Entering the tile shows the policy and report panels and the
 * selection marker; leaving it, or clicking a button, hides them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

#pragma warning disable 0108

public class DistrictHQ : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler {

    #region Properties
    [Header("City"), Space(10)]
    public ProvinceSpots district;
    [Space(10)]
    public Button Districtbtn;
    public Image SpotImage, Flag;
    public TextMeshProUGUI DistrictNameTxt, IncomeTxt;

    public GameObject selected;

    [Header("Reports and Policies"), Space(10)]
    public ProvinceDistrictManager districtManager;
    public SetUpAssociations setupassoc;
    /// <summary>
    /// Cached by SetUp and only read on hover, so the hover panel shows the text from the last
    /// SetUp rather than live progress.
    /// </summary>
    public string PolicyReports;
    public TextMeshProUGUI PolicyTxt;
    [Space(10)]
    public GameObject PanelPolicyReport;
    public GameObject PanelReports; 
    public TextMeshProUGUI PanelPolicyReportTxt, PanelReportsTxt;

    [Header("Disasters"), Space(10)]
    public GameObject drought;
    public GameObject plague, earthquake, flood;
    [Space(2)]
    public TextMeshProUGUI BanditNumberTxt;

    [Header("Armees"), Space(10)]
    public ArmyPanel armypanel;
    [Space(10)]
    public GameObject ArmeeA;
    public Button ArmeeAbtn;
    public Image ArmeeAImg;
    public GameObject ArmeeACoolies, ArmeeASupply;
    public TextMeshProUGUI ArmeeAManpowerTxt;
    [Space(5)]
    public GameObject ArmeeB;
    public Button ArmeeBbtn;
    public Image ArmeeBImg;
    public GameObject ArmeeBCoolies, ArmeeBSupply;
    public TextMeshProUGUI ArmeeBManpowerTxt;
    #endregion

    void Start () {
        // Listeners are added once here, so SetUp can run many times without stacking handlers.
        Districtbtn.onClick.AddListener(OpenDistrict);
        ArmeeAbtn.onClick.AddListener(OpenArmeeA);
        ArmeeBbtn.onClick.AddListener(OpenArmeeB);
    }
	
    public void SetUp()
    {
        // Asks the spot to refresh its map display before its sprite and data are copied.
        district.RefreshMapDisplay();
        //on met a jour la tooltip d'image de province
        SpotImage.sprite = this.district.gameObject.GetComponent<SpriteRenderer>().sprite;
        
        Flag.sprite = district.owner.Drapeau;
        //le nom du district
        DistrictNameTxt.text = I18n.DisplayText(district.nom);
        // For the ZH language setting, auto sizing is turned off and a fixed size of 26 is used.
        if(PlayerPrefs.GetString("langue")=="ZH")
        {
            DistrictNameTxt.enableAutoSizing = false;
            DistrictNameTxt.fontSize = 26;
        }

        // Each refresh starts with the hover marker off.
        selected.SetActive(false);
        
        //on met a jour les revenus 
        IncomeTxt.text = district.TotalRevenues.ToString();

        //on met a jour les politiques
        PolicyReports=districtManager.DisplayPoliciesProgress(district, true);
        // The tile shows only the ongoing and completed counts; the fuller text from
        // DisplayPoliciesProgress waits in PolicyReports for hover.
        PolicyTxt.text = I18n.DisplayText("ongoingpolicies") + ": " + district.OngoingPolicies.ToString() +"\n" + I18n.DisplayText("completedpolicies") + ": " + district.CompletedPolicies.ToString();
        
        // Each disaster icon mirrors one flag on the district, so a district with both drought and
        // flood shows both icons.
        if (district.drough) {
            drought.SetActive(true);
        }
        else {
            drought.SetActive(false);
        }
        if (district.plague) {
            plague.SetActive(true);
        }
        else {
            plague.SetActive(false);
        }

        //disasters
        if (district.hearthquake) {
            earthquake.SetActive(true);
        }
        else {
            earthquake.SetActive(false);
        }

        if (district.flood) {
            flood.SetActive(true);
        }
        else {
            flood.SetActive(false);
        }

        // A zero or negative count shows the translated no-bandits text instead of a number.
        if (district.Bandits <= 0)
        {
            BanditNumberTxt.text = I18n.DisplayText("BanditNone");
        }
        else
        {
            BanditNumberTxt.text = district.Bandits.ToString();
        }

        // An army slot with no unit hides its whole block; otherwise its logo, supply markers and
        // manpower are copied from the token.
        if(district.Armee1Token.unit == null)
        {
            ArmeeA.SetActive(false);
        }
        else
        {
            ArmeeA.SetActive(true);
            ArmeeAImg.sprite = this.district.Armee1Token.unit.logounite;
            // RefreshIcons runs before the token's coolies and noodles objects are read, so the
            // tile copies their refreshed visibility.
            district.Armee1Token.RefreshIcons();
            if (district.Armee1Token.coolies.activeInHierarchy)
            {
                ArmeeACoolies.SetActive(true);
            }
            else
            {
                ArmeeACoolies.SetActive(false);
            }

            if (district.Armee1Token.noodles.activeInHierarchy)
            {
                ArmeeASupply.SetActive(true);
            }
            else
            {
                ArmeeASupply.SetActive(false);
            }

            ArmeeAManpowerTxt.text = district.Armee1Token.GetTextEffectifs();
        }

        // The second slot repeats the same steps with Armee2Token.
        if (district.Armee2Token.unit == null)
        {
            ArmeeB.SetActive(false);
        }
        else
        {
            ArmeeB.SetActive(true);
            ArmeeBImg.sprite = this.district.Armee2Token.unit.logounite;
            district.Armee2Token.RefreshIcons();
            if (district.Armee2Token.coolies.activeInHierarchy)
            {
                ArmeeBCoolies.SetActive(true);
            }
            else
            {
                ArmeeBCoolies.SetActive(false);
            }

            if (district.Armee2Token.noodles.activeInHierarchy)
            {
                ArmeeBSupply.SetActive(true);
            }
            else
            {
                ArmeeBSupply.SetActive(false);
            }

            ArmeeBManpowerTxt.text = district.Armee2Token.GetTextEffectifs();
        }
    }

    private void OpenDistrict()
    {

        // activeDistrict is set before manager.SetUp, which receives the same district.
        district.manager.activeDistrict = district;
        district.manager.SetUp(district);
        district.PanelDistrict.SetActive(true);
        // Whenever a panel is opened from the tile, the hover panels and marker are hidden.
        PanelPolicyReport.SetActive(false);
        PanelReports.SetActive(false);
        selected.SetActive(false); 

    }
    private void OpenArmeeA()
    {
        // With no unit in the slot, the army panel is not refreshed, but the hover panels still
        // close.
        if (district.Armee1Token.unit != null) {
            armypanel.RefreshDetails(district.Armee1Token.unit);
        }
        PanelPolicyReport.SetActive(false);
        PanelReports.SetActive(false);
        selected.SetActive(false);
    }
    private void OpenArmeeB()
    {
        if (district.Armee2Token.unit != null) {
            armypanel.RefreshDetails(district.Armee2Token.unit);
        }
        PanelPolicyReport.SetActive(false);
        PanelReports.SetActive(false);
        selected.SetActive(false);

    }

    //hover
    public void OnPointerEnter(PointerEventData eventData) {
        // PolicyReports comes from the last SetUp and is not recomputed here.
        PanelPolicyReportTxt.text = PolicyReports;
        PanelPolicyReport.SetActive(true);
        selected.SetActive(true);

        //panel de hover
        string TxtRegion = "";
        if(district.ListeRapports.Count>0)
        {
            foreach (string item in district.ListeRapports)
            {
                // Every report ends with a newline, so reports a and b give "a\nb\n".
                TxtRegion += item + "\n";
            }
            PanelReportsTxt.text = TxtRegion;
        }
        else
        {
            // An empty report list shows the translated fallback instead of blank text.
            PanelReportsTxt.text = I18n.DisplayText("NoRepports");
        }
        PanelReports.SetActive(true);

    }

    /// <summary>
    /// Leaving the tile hides exactly what entering showed.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData) {
        PanelPolicyReport.SetActive(false);
        PanelReports.SetActive(false);
        selected.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
