/*
 * Shows a faction's details panel when clicked: its translated name, description and logo, a logo
 * marker on each of five political axes, and the top four members ranked by honour. SetCurseurs
 * and DisplayTopMembers both read the Faction field and run in that order on each click.
 * DisplayTopMembers gathers members from the children of ListePnj, ranks them, and inserts the
 * player through PlayerAsPnj when the player belongs to the faction. instantiateBtns and
 * AjustActionBtnsPos share the running posX and posY to stack action buttons in one column inside
 * PanelAction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[ExecuteAlways]
public class DisplayFaction : MonoBehaviour
{
    public GameObject PanelFactions;
    public TextMeshProUGUI TexteNomFaction;
    public TextMeshProUGUI TexteDescriptionFaction;
    public Image LogoFaction;
    public FactionManager Faction;
    public GameObject iconPlayerStar;

    [Header("Emplacements curseurs Politiques")]
    [Space(10)]
    public GameObject curseurNationalismeMoins2;
    public GameObject curseurNationalismeMoins1;
    public GameObject curseurNationalismeZero;
    public GameObject curseurNationalisme1;
    public GameObject curseurNationalisme2;

    [Space(5)]
    public GameObject curseurCentralismeMoins2;
    public GameObject curseurCentralismeMoins1;
    public GameObject curseurCentralismeZero;
    public GameObject curseurCentralisme1;
    public GameObject curseurCentralisme2;

    [Space(5)]
    public GameObject curseurRevolutionMoins2;
    public GameObject curseurRevolutionMoins1;
    public GameObject curseurRevolutionZero;
    public GameObject curseurRevolution1;
    public GameObject curseurRevolution2;

    [Space(5)]
    public GameObject curseurMilitarismeMoins2;
    public GameObject curseurMilitarismeMoins1;
    public GameObject curseurMilitarismeZero;
    public GameObject curseurMilitarisme1;
    public GameObject curseurMilitarisme2;
    [Space(5)]
    public GameObject curseurCommunismeMoins2;
    public GameObject curseurCommunismeMoins1;
    public GameObject curseurCommunismeZero;
    public GameObject curseurCommunisme1;
    public GameObject curseurCommunisme2;



    [Space(10)]
    [Header("Générer et gérer les listes de membres")]
    [Space(10)]
    public Dictionary<PnjManager, int> MembresParHonneur = new Dictionary<PnjManager, int>();
    /// <summary>
    /// The ranked result: index 0 fills the leader slot and indexes 1 to 3 fill the challenger
    /// slots.
    /// </summary>
    public List<PnjManager> ListFactionBosses = new List<PnjManager>();
     /// <summary>
     /// Each child must carry a PnjManager; a child without one makes DisplayTopMembers throw a
     /// NullReferenceException.
     /// </summary>
     public Transform ListePnj;

    [Header("Faction Leaders")]
    [Space(10)]
    public Image IconLeader;
    public Image IconChallenger1;
    public Image IconChallenger2;
    public Image IconChallenger3;
    /// <summary>
    /// Set by DisplayTopMembers only when the ranked list is long enough; otherwise these keep the
    /// value from an earlier call.
    /// </summary>
    public PnjManager Leader;
    public PnjManager Challenger1;
    public PnjManager Challenger2;
    public PnjManager Challenger3;
    public BtnPnJ InfosLeader;
    public BtnPnJ InfosChallenger1;
    public BtnPnJ InfosChallenger2;
    public BtnPnJ InfosChallenger3;
    public GameObject GOLeader;
    public GameObject GOChallenger1;
    public GameObject GOChallenger2;
    public GameObject GOChallenger3;

    [Header("Faux PnjManager pour inclure le joueur dans les listes")]
    [Space(10)]
    public PnjManager PlayerAsPnj;

    [Header("Actions")]
    [Space(10)]
    public TextMeshProUGUI TexteInfoPanelActions;
    public GameObject PanelAction;
    public List<GameObject> ListeActions;

    [Space(5)]
    public float posX;
    public float posY;
    [Space(5)]
    public GameObject BtnAction1;

    void Start()
    {

    }

    /// <summary>
    /// The text and logo are set first, then the axis markers and the member slots, so Faction must
    /// be assigned before the click.
    /// </summary>
    void OnMouseDown()
    {
        PanelFactions.SetActive(true);
        TexteNomFaction.text = I18n.DisplayText(Faction.nom, true);
        TexteDescriptionFaction.text = I18n.DisplayText(Faction.description, true);
        LogoFaction.sprite = Faction.logo;
        SetCurseurs();
        DisplayTopMembers();
        
    }

    void SetCurseurs()
    {
        // Hides every active object tagged CursorPol, which clears markers left by an earlier
        // click as long as the slot objects carry that tag.
        foreach (GameObject curseur in GameObject.FindGameObjectsWithTag("CursorPol"))
        {
            curseur.SetActive(false);
        }

     // Each axis is tested on its own and puts the faction logo on the slot that matches its
     // position; for example, PositionNationalisme 1 lights curseurNationalisme1. A value outside
     // -2 to 2 leaves that axis without a marker.
     if (Faction.PositionNationalisme == -2)
        {
            curseurNationalismeMoins2.SetActive(true);
            curseurNationalismeMoins2.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionNationalisme == -1)
        {
            curseurNationalismeMoins1.SetActive(true);
            curseurNationalismeMoins1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionNationalisme == 0)
        {
            curseurNationalismeZero.SetActive(true);
            curseurNationalismeZero.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionNationalisme == 1)
        {
            curseurNationalisme1.SetActive(true);
            curseurNationalisme1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionNationalisme == 2)
        {
            curseurNationalisme2.SetActive(true);
            curseurNationalisme2.GetComponent<Image>().sprite = Faction.logo;
        }
     if (Faction.PositionCentralisme == -2)
        {
            curseurCentralismeMoins2.SetActive(true);
            curseurCentralismeMoins2.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCentralisme == -1)
        {
            curseurCentralismeMoins1.SetActive(true);
            curseurCentralismeMoins1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCentralisme == 0)
        {
            curseurCentralismeZero.SetActive(true);
            curseurCentralismeZero.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCentralisme == 1)
        {
            curseurCentralisme1.SetActive(true);
            curseurCentralisme1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCentralisme == 2)
        {
            curseurCentralisme2.SetActive(true);
            curseurCentralisme2.GetComponent<Image>().sprite = Faction.logo;
        }
     if (Faction.PositionRevolution == -2)
        {
            curseurRevolutionMoins2.SetActive(true);
            curseurRevolutionMoins2.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionRevolution == -1)
        {
            curseurRevolutionMoins1.SetActive(true);
            curseurRevolutionMoins1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionRevolution == 0)
        {
            curseurRevolutionZero.SetActive(true);
            curseurRevolutionZero.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionRevolution == 1)
        {
            curseurRevolution1.SetActive(true);
            curseurRevolution1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionRevolution == 2)
        {
            curseurRevolution2.SetActive(true);
            curseurRevolution2.GetComponent<Image>().sprite = Faction.logo;
        }
     if (Faction.PositionMilitarisme == -2)
        {
            curseurMilitarismeMoins2.SetActive(true);
            curseurMilitarismeMoins2.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionMilitarisme == -1)
        {
            curseurMilitarismeMoins1.SetActive(true);
            curseurMilitarismeMoins1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionMilitarisme == 0)
        {
            curseurMilitarismeZero.SetActive(true);
            curseurMilitarismeZero.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionMilitarisme == 1)
        {
            curseurMilitarisme1.SetActive(true);
            curseurMilitarisme1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionMilitarisme == 2)
        {
            curseurMilitarisme2.SetActive(true);
            curseurMilitarisme2.GetComponent<Image>().sprite = Faction.logo;
        }
     if (Faction.PositionCommunisme == -2)
        {
            curseurCommunismeMoins2.SetActive(true);
            curseurCommunismeMoins2.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCommunisme == -1)
        {
            curseurCommunismeMoins1.SetActive(true);
            curseurCommunismeMoins1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCommunisme == 0)
        {
            curseurCommunismeZero.SetActive(true);
            curseurCommunismeZero.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCommunisme == 1)
        {
            curseurCommunisme1.SetActive(true);
            curseurCommunisme1.GetComponent<Image>().sprite = Faction.logo;
        }
        else if (Faction.PositionCommunisme == 2)
        {
            curseurCommunisme2.SetActive(true);
            curseurCommunisme2.GetComponent<Image>().sprite = Faction.logo;
        }
    }

    public void DisplayTopMembers()
    {
        // Collects only the children whose faction is this panel's Faction, each with its current
        // honour.
        MembresParHonneur = new Dictionary<PnjManager, int>();
        foreach (Transform child in ListePnj)
        {
            if (child.gameObject.GetComponent<PnjManager>().faction == Faction)
            {
                MembresParHonneur.Add(child.gameObject.GetComponent<PnjManager>(), child.gameObject.GetComponent<PnjManager>().Honneur);
            }
        }

        // Sorts by honour, highest first; the loops below take the members in the order this
        // produces.
        MembresParHonneur = MembresParHonneur.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

        ListFactionBosses = new List<PnjManager>();

        // When the player is in another faction, the ranking is simply the members in honour
        // order.
        if (CharacterManager.manager.faction!=Faction)
        {
            foreach (var pnj in MembresParHonneur)
            {
                Debug.Log(pnj.Key.nom + ": " + pnj.Key + " " + pnj.Value);
                ListFactionBosses.Add(pnj.Key);
            }
        }
     else if (CharacterManager.manager.faction==Faction)
        {
           // Example with member honours 50, 30 and 10 and player honour 30: the player is not
           // above 50 or 30 but is above 10. That gives the order 50, 30, player, 10, so the
           // player takes the second challenger slot.
           bool playerPassed = false;
                foreach (var pnj in MembresParHonneur)
                {
                    // The player goes in just before the first member with strictly less honour,
                    // so ties rank the member first; a player below every member goes last.
                    if (CharacterManager.manager.Honneur > pnj.Value && playerPassed==false)
                    {
                    playerPassed = true;
                    ListFactionBosses.Add(PlayerAsPnj);
                    PlayerAsPnj.icone = CharacterManager.manager.icone;
                    }                              
                    ListFactionBosses.Add(pnj.Key);
                }
                // Reached when the player's honour is not above any member's, including when the
                // faction has no members at all, so the player goes last.
                if (playerPassed == false)
                {
                    ListFactionBosses.Add(PlayerAsPnj);
                    PlayerAsPnj.icone = CharacterManager.manager.icone;
                }
        } 

        // All four slots are hidden first so that only filled ones show; a list of two entries
        // shows the leader and one challenger.
        GOLeader.SetActive(false);
        GOChallenger1.SetActive(false);
        GOChallenger2.SetActive(false);
        GOChallenger3.SetActive(false);

        // Each shown slot gets the icon and the tooltip name, and its BtnPnJ gets the PnjManager
        // reference.
        if (ListFactionBosses.Count > 0)
        {
            GOLeader.SetActive(true);
            Leader = ListFactionBosses[0];
            IconLeader.sprite = Leader.icone;
            InfosLeader.InfobulleValue = Leader.nom;
            InfosLeader.pnj = Leader;
        }
        
        if (ListFactionBosses.Count > 1)
        {
            GOChallenger1.SetActive(true);
            Challenger1 = ListFactionBosses[1];
            IconChallenger1.sprite = Challenger1.icone;
            InfosChallenger1.InfobulleValue = Challenger1.nom;
            InfosChallenger1.pnj = Challenger1;
        }
        if (ListFactionBosses.Count > 2)
        {
            GOChallenger2.SetActive(true);
            Challenger2 = ListFactionBosses[2];
            IconChallenger2.sprite = Challenger2.icone;
            InfosChallenger2.InfobulleValue = Challenger2.nom;
            InfosChallenger2.pnj = Challenger2;
        }
        if (ListFactionBosses.Count > 3)
        {
            GOChallenger3.SetActive(true);
            Challenger3 = ListFactionBosses[3];
            IconChallenger3.sprite = Challenger3.icone;
            InfosChallenger3.InfobulleValue = Challenger3.nom;
            InfosChallenger3.pnj = Challenger3;
        }
    }

void instantiateBtns (PnjManager pnj)
    {
        // Removes every active object tagged FileToClean before a new set is built.
        foreach (GameObject fileToClean in GameObject.FindGameObjectsWithTag("FileToClean"))
        {
            Destroy(fileToClean);
        }

        ListeActions = new List<GameObject>();

    // Column start for the first button; posX never changes here, so the buttons stack vertically.
    posX = -129.5f;
    posY = 335f;

        // With no energy left, the panel shows the translated textepluspointsaction message;
        // otherwise its text is cleared.
        if (CharacterManager.manager.Energie <= 0)
    {
        TexteInfoPanelActions.text = I18n.DisplayText ("textepluspointsaction", true);
    }
    else
    {
        TexteInfoPanelActions.text = "";
    }

    foreach(GameObject btn in ListeActions)
    {
        // Each clone spawns at the origin; AjustActionBtnsPos then places it.
        GameObject action =Instantiate(btn,new Vector3(0f,0f,0f), Quaternion.identity);
        AjustActionBtnsPos(action);
    }
}

    /// <summary>
    /// Activates the clone, parents it to PanelAction and places it at the running position. posY
    /// then drops by 112, so three buttons sit at Y = 335, 223 and 111.
    /// </summary>
    void AjustActionBtnsPos(GameObject btn)
    {

        btn.SetActive(true);
        btn.transform.SetParent(PanelAction.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        posY -= 112f;       

    }
    
    public void DisplayActionBtns()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
