/*
 * Keeps the top diplomacy bar in step with the player's faction. RefreshFlagDisplay rebuilds one
 * flag per ally and shows or hides the recognized-government badge. Update collapses the bar while
 * the faction has no allies and rebuilds the flags when it comes back. The OpenGov button opens
 * the diplomacy panel on the recognized government's page. Every call reads the faction from
 * GameSetUp.setup.PJ, so only the spawned flags are kept between calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DiplomacyTopMenu : MonoBehaviour
{
    public GameObject topDiplomacyBar;
    /// <summary>
    /// The scale that Update restores while allies exist; Start overwrites any inspector value with
    /// (1, 1, 1).
    /// </summary>
    public Vector3 BarStartingLocaleScale;

    [Space(15)]
    public GameObject prefabDrapeaux;
    public GameObject prefabParent;
    /// <summary>
    /// Flags from the last refresh, kept so the next refresh can destroy them first.
    /// </summary>
    List<GameObject> gestionDrapeaux = new List<GameObject>();

    [Space(15)]
    public GameObject Government;
    public string GovernmentInfobulle;
    public Image GovernmentLogo;

    [Space(15)]
    public Button OpenGov;
    public DiplomacyManager Diplo;

    // Start is called before the first frame update
    void Start()
    {
        BarStartingLocaleScale = new Vector3(1, 1, 1);
        RefreshFlagDisplay();
        OpenGov.onClick.AddListener(OpenGouvernement);

    }

    public void RefreshFlagDisplay()
    {
        foreach (GameObject Drapeaux in gestionDrapeaux)
        {
            Destroy(Drapeaux);
        }
        gestionDrapeaux = new List<GameObject>();


        float drapeauxLocauxX = -40;
        float drapeauxLocauxY = -2.5f;

        //Display if player's faction has a supporting government (check the toggle)
        if (GameSetUp.setup.PJ.faction.recognizedGovernment == null || (!GameSetUp.setup.PJ.faction.recognizedGovernment.isActive))
        {
            Government.SetActive(false);
        }
        else
        {
            // The tooltip text is a yellow translated heading, the government's translated name, a
            // blank line, then the click hint.
            GovernmentInfobulle = "<color=yellow>" + I18n.DisplayText("recognizedgovernment", true) + "</color>\n" + I18n.DisplayText(GameSetUp.setup.PJ.faction.recognizedGovernment.nom, true) + "\n\n" + I18n.DisplayText("clickfordetails", true);
            Government.GetComponent<UI_Infobulle>().InfobulleValue = GovernmentInfobulle;

            GovernmentLogo.sprite = GameSetUp.setup.PJ.faction.recognizedGovernment.Logo;

            Government.SetActive(true);
        }

        //Display allies flags
        foreach (FactionManager fac in GameSetUp.setup.PJ.faction.Allies)
        {
            GameObject draps = Instantiate(prefabDrapeaux, new Vector3(0f, 0f, 0f), Quaternion.identity);
            draps.tag = "Untagged";
            draps.transform.SetParent(prefabParent.transform);
            draps.GetComponent<RectTransform>().localPosition = new Vector3(drapeauxLocauxX, drapeauxLocauxY, 0);
            draps.GetComponent<FlagBtn>().SetUp(fac);

            gestionDrapeaux.Add(draps);

            // The step after each flag is 5 with more than 20 allies, 10 with 11 to 20, and 15.5
            // otherwise. Three allies sit at X = -40, -24.5 and -9; with 25 allies the last one is
            // at -40 + 24 × 5 = 80.
            if (GameSetUp.setup.PJ.faction.Allies.Count > 20)
            {
                drapeauxLocauxX += 5f;
            }
            else if (GameSetUp.setup.PJ.faction.Allies.Count > 10)
            {
                drapeauxLocauxX += 10f;
            }
            else drapeauxLocauxX += 15.5f;
        }
    }

    /// <summary>
    /// Shows the diplomacy panel, resets it to its default page, then opens the recognized
    /// government's page. Both Canton entries share one page, and a government that matches no
    /// entry does nothing.
    /// </summary>
    public void OpenGouvernement()
    {
        if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.CantonGovernment)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenCantonGvt();
        }
        else if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.CantonGovernment1920)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenCantonGvt();
        }
        else if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.PekinGovernment)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenPekinGvt();
        }
        else if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.WuhanGovernment)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenWuhanGvt();
        }
        else if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.AnguoGovernment)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenAnguoGvt();
        }
        else if (GameSetUp.setup.PJ.faction.recognizedGovernment == SetUpAssociations.setup.NanjingGovernment)
        {
            Diplo.Diplomacypanel.SetActive(true);
            Diplo.SetDefaultPanel();
            Diplo.OpenNanjingGvt();
        }
    }

    private void Update()
    {
        if (GameSetUp.setup.PJ.faction.Allies.Count <= 0)
        {
            topDiplomacyBar.transform.localScale = new Vector3(0, 0, 1);
        }
        else
        {
            // A zero X scale means the bar is collapsed, so the flags are rebuilt once as it
            // reappears. While the bar stays visible, ally changes show only after a direct
            // RefreshFlagDisplay call.
            if (topDiplomacyBar.transform.localScale.x <= 0)
            {
                RefreshFlagDisplay();
            }
            topDiplomacyBar.transform.localScale = BarStartingLocaleScale;


        }
    }
}
