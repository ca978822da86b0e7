/*
 * Opens the faction chart from a button. It shows the chart panel, marks the player's faction with
 * a star, hides the title and the top menu bar, and closes the maps through the navigation
 * manager. The star is chosen by comparing the player's faction name with fixed internal names.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenOrganigramme : MonoBehaviour
{
    public Button Organigramm;
    public GameObject PanelOrganigramm;
    public GameObject CarteCanton;
    public GameObject CarteShanghai;
    public GameObject MainTitleText;
    public GameObject BarreMenuTop;
    public DisplayFaction Faction_Independant;
    public DisplayFaction Faction_Revolutionnaire;
    public DisplayFaction Faction_PartiPrince;
    public DisplayFaction Faction_Militaires;
    public DisplayFaction Faction_Regionalistes;
    public DisplayFaction Faction_CliqueYunnan;
    public DisplayFaction Faction_Parlementaires;



    // Start is called before the first frame update
    void Start()
    {
        Organigramm.onClick.AddListener(DisplayOrganigramm);
    }

    /// <summary>
    /// The panel is activated before the stars are reset because FindGameObjectsWithTag returns
    /// only active objects, so stars under an inactive panel would be missed.
    /// </summary>
    void DisplayOrganigramm()
    {
        PanelOrganigramm.SetActive(true);
        IndicatePlayersFaction();
        MainTitleText.SetActive(false);
        BarreMenuTop.SetActive(false);
        NavigationManager.manager.CloseMaps();
    }

    /// <summary>
    /// Hides every active object tagged Playerstar, then turns on the star of the faction whose
    /// internal name equals the player's faction nom. A name matching none of the seven leaves
    /// every star hidden.
    /// </summary>
    void IndicatePlayersFaction()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("Playerstar"))
        {
            i.SetActive(false);
        }
        if (CharacterManager.manager.faction.nom == "factionIndependants")
        {
            Faction_Independant.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionParlementaire")
        {
            Faction_Parlementaires.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionRegionaliste")
        {
            Faction_Regionalistes.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionCliqueYunnan")
        {
            Faction_CliqueYunnan.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionMilitaristesBureaucrates")
        {
            Faction_Militaires.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionRevolutionnaires")
        {
            Faction_Revolutionnaire.iconPlayerStar.SetActive(true);
        }
        if (CharacterManager.manager.faction.nom == "factionCliquePrince")
        {
            Faction_PartiPrince.iconPlayerStar.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
