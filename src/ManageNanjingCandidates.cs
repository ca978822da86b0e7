/*
 * Shows the characters affiliated with the Nanjing government in four paged columns of five slots
 * each, lets the player give one of them the post named by PostToFill, and then switches to a text
 * summary of the government's balance. Setup resets the four page positions and fills every
 * column; each fill rebuilds its list from the government, shows up to five consecutive entries,
 * and stores the character of each visible slot in that slot's PJ field. A slot's click handler
 * reads its PJ field, so a fill must have run before any slot can give a post. A pick adds the job
 * locally, may mark the character as generalissimo, refreshes the government, opens the balance
 * view and, when Photon is connected, repeats the change on the other clients by RPC. The arrow
 * buttons shift a column's index by one entry and refill only that column.
 */
using System.Collections;using System.Collections.Generic;using Photon.Pun;using UnityEngine;using UnityEngine.UI;using TMPro;
using UnityEngine.Events;

/// <summary>
/// Scene references and per-slot widgets are all assigned in the Inspector; Start and the fill
/// methods dereference them without null checks, so every slot, button, image, text and arrow field
/// below must be set.
/// </summary>
public class ManageNanjingCandidates : MonoBehaviour
{
    /// <summary>
    /// Job identifier handed to AddJob on the chosen character, both locally and in the AddJob RPC.
    /// Handlers read it at click time, so it must hold the intended post before the candidate view
    /// is used.
    /// </summary>
    public string PostToFill = "";
    /// <summary>
    /// When this string equals PostToFill at pick time, the chosen character is also flagged as
    /// generalissimo.
    /// </summary>
    public string GvtGeneralissimoPost = "";
    public GovPostManagement President;
    /// <summary>
    /// Source of every candidate list (GetListAffiliatedCharacters) and of the Shanxi, Guominjun,
    /// Guangxi, Right and Controller values read by UpdateBalance.
    /// </summary>
    public GovernmentManager Nanjinggov;
    public FactionManager Communists;
    /// <summary>
    /// Faction that splits the columns: members of it outside Guangxi go to the leftist, centrist
    /// or rightist column, everyone else to the cliques column. UpdateBalance also counts cities
    /// owned by it.
    /// </summary>
    public FactionManager GMD;
    /// <summary>
    /// Province excluded from the three GMD columns; a GMD character based here is listed under the
    /// cliques column instead.
    /// </summary>
    public Province Guangxi;

    // Data //
    // Management
    [Space(10)]
    public GameObject Balance;
    /// <summary>
    /// Candidate panel; Setup shows it and UpdateBalance hides it, so only one of it and Balance is
    /// visible after either call.
    /// </summary>
    public GameObject Candidats;
    /// <summary>
    /// Receives the concatenated localized balance messages built by UpdateBalance.
    /// </summary>
    public TextMeshProUGUI Balancedetail;

    /// <summary>
    /// Infobulle, declared below, is hidden whenever the balance view opens.
    /// </summary>
    [Space(10)]
    public GameObject Infobulle;

    // Leftists Zone
    [Header("Leftist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteLeftististCandidates;
    /// <summary>
    /// Slot k of this column (1 to 5) shows list entry Index + k - 1. Each slot has an object,
    /// portrait, flag, stored character, button and name label.
    /// </summary>
    public GameObject CandidateLeft1;
    public GameObject CandidateLeft2;
    public GameObject CandidateLeft3;
    public GameObject CandidateLeft4;
    public GameObject CandidateLeft5;
    public Image CandidateLeft1Img;
    public Image CandidateLeft2Img;
    public Image CandidateLeft3Img;
    public Image CandidateLeft4Img;
    public Image CandidateLeft5Img;
    public Image CandidateLeft1Flag;
    public Image CandidateLeft2Flag;
    public Image CandidateLeft3Flag;
    public Image CandidateLeft4Flag;
    public Image CandidateLeft5Flag;
    /// <summary>
    /// Character shown in each slot, written by Fill_Leftist_Slots and read by the matching
    /// PickLeft handler. A slot hidden by a refill keeps its previous character in this field.
    /// </summary>
    public PnjManager CandidateLeft1PJ;
    public PnjManager CandidateLeft2PJ;
    public PnjManager CandidateLeft3PJ;
    public PnjManager CandidateLeft4PJ;
    public PnjManager CandidateLeft5PJ;
    public Button CandidateLeft1Btn;
    public Button CandidateLeft2Btn;
    public Button CandidateLeft3Btn;
    public Button CandidateLeft4Btn;
    public Button CandidateLeft5Btn;
    public TextMeshProUGUI CandidateLeft1name;
    public TextMeshProUGUI CandidateLeft2name;
    public TextMeshProUGUI CandidateLeft3name;
    public TextMeshProUGUI CandidateLeft4name;
    public TextMeshProUGUI CandidateLeft5name;
    /// <summary>
    /// Rebuilt from scratch on every fill, so it always reflects the government's current
    /// affiliations rather than what it held when Setup ran.
    /// </summary>
    public List<PnjManager> ListLeftists = new List<PnjManager>();
    public GameObject ArrowLeftCandidateLeft;
    public GameObject ArrowRightCandidateLeft;
    /// <summary>
    /// List position shown in the first leftist slot; kept within 0 to Count - 1 by each fill, so
    /// one step past the end is undone on the next refill.
    /// </summary>
    public int IndexLeftists;

    // Centrist Zone
    [Header("Centrist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteCentristCandidates;
    public GameObject CandidateCenter1;
    public GameObject CandidateCenter2;
    public GameObject CandidateCenter3;
    public GameObject CandidateCenter4;
    public GameObject CandidateCenter5;
    public Image CandidateCenter1Img;
    public Image CandidateCenter2Img;
    public Image CandidateCenter3Img;
    public Image CandidateCenter4Img;
    public Image CandidateCenter5Img;
    public Image CandidateCenter1Flag;
    public Image CandidateCenter2Flag;
    public Image CandidateCenter3Flag;
    public Image CandidateCenter4Flag;
    public Image CandidateCenter5Flag;
    public PnjManager CandidateCenter1PJ;
    public PnjManager CandidateCenter2PJ;
    public PnjManager CandidateCenter3PJ;
    public PnjManager CandidateCenter4PJ;
    public PnjManager CandidateCenter5PJ;
    public Button CandidateCenter1Btn;
    public Button CandidateCenter2Btn;
    public Button CandidateCenter3Btn;
    public Button CandidateCenter4Btn;
    public Button CandidateCenter5Btn;
    public TextMeshProUGUI CandidateCenter1name;
    public TextMeshProUGUI CandidateCenter2name;
    public TextMeshProUGUI CandidateCenter3name;
    public TextMeshProUGUI CandidateCenter4name;
    public TextMeshProUGUI CandidateCenter5name;
    public Image ColorCandidateCenter1;
    public Image ColorCandidateCenter2;
    public Image ColorCandidateCenter3;
    public Image ColorCandidateCenter4;
    public Image ColorCandidateCenter5;
    public Color ColorCentrist;
    /// <summary>
    /// Tint for a cliques slot whose character is neither based in Guangxi nor in the Shanxi clique
    /// or Guominjun faction.
    /// </summary>
    public Color ColorNeutral;
    /// <summary>
    /// Tint for cliques slots whose character is based in Guangxi; this check wins over any faction
    /// colour.
    /// </summary>
    public Color ColorGuangxi;
    /// <summary>
    /// Same role as ListLeftists for GMD characters flagged Center.
    /// </summary>
    public List<PnjManager> ListCenter = new List<PnjManager>();
    public GameObject ArrowLeftCandidateCenter;
    public GameObject ArrowRightCandidateCenter;
    /// <summary>
    /// First shown position in the centrist column, clamped the same way as IndexLeftists.
    /// </summary>
    public int IndexCenter;

    // Rightist Zone
    [Header("Rightist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteRightistCandidates;
    public GameObject CandidateRight1;
    public GameObject CandidateRight2;
    public GameObject CandidateRight3;
    public GameObject CandidateRight4;
    public GameObject CandidateRight5;
    public Image CandidateRight1Img;
    public Image CandidateRight2Img;
    public Image CandidateRight3Img;
    public Image CandidateRight4Img;
    public Image CandidateRight5Img;
    public Image CandidateRight1Flag;
    public Image CandidateRight2Flag;
    public Image CandidateRight3Flag;
    public Image CandidateRight4Flag;
    public Image CandidateRight5Flag;
    public PnjManager CandidateRight1PJ;
    public PnjManager CandidateRight2PJ;
    public PnjManager CandidateRight3PJ;
    public PnjManager CandidateRight4PJ;
    public PnjManager CandidateRight5PJ;
    public Button CandidateRight1Btn;
    public Button CandidateRight2Btn;
    public Button CandidateRight3Btn;
    public Button CandidateRight4Btn;
    public Button CandidateRight5Btn;
    public TextMeshProUGUI CandidateRight1name;
    public TextMeshProUGUI CandidateRight2name;
    public TextMeshProUGUI CandidateRight3name;
    public TextMeshProUGUI CandidateRight4name;
    public TextMeshProUGUI CandidateRight5name;
    /// <summary>
    /// Same role as ListLeftists for GMD characters flagged Right.
    /// </summary>
    public List<PnjManager> ListRight = new List<PnjManager>();
    public GameObject ArrowLeftCandidateRight;
    public GameObject ArrowRightCandidateRight;
    /// <summary>
    /// First shown position in the rightist column, clamped on each fill.
    /// </summary>
    public int IndexRight;

    // Provincial Leaders
    [Header("Provincial Leaders")]
    [Space(10)]
    public TextMeshProUGUI TexteCommunistCandidates;
    /// <summary>
    /// Slots of the fourth column, which lists every affiliated character outside GMD or based in
    /// Guangxi, whatever their Left, Center or Right flags.
    /// </summary>
    public GameObject CandidateCliques1;
    public GameObject CandidateCliques2;
    public GameObject CandidateCliques3;
    public GameObject CandidateCliques4;
    public GameObject CandidateCliques5;
    public Image CandidateCliques1Img;
    public Image CandidateCliques2Img;
    public Image CandidateCliques3Img;
    public Image CandidateCliques4Img;
    public Image CandidateCliques5Img;
    public Image CandidateCliques1Flag;
    public Image CandidateCliques2Flag;
    public Image CandidateCliques3Flag;
    public Image CandidateCliques4Flag;
    public Image CandidateCliques5Flag;
    public PnjManager CandidateCliques1PJ;
    public PnjManager CandidateCliques2PJ;
    public PnjManager CandidateCliques3PJ;
    public PnjManager CandidateCliques4PJ;
    public PnjManager CandidateCliques5PJ;
    public Button CandidateCliques1Btn;
    public Button CandidateCliques2Btn;
    public Button CandidateCliques3Btn;
    public Button CandidateCliques4Btn;
    public Button CandidateCliques5Btn;
    public TextMeshProUGUI CandidateCliques1name;
    public TextMeshProUGUI CandidateCliques2name;
    public TextMeshProUGUI CandidateCliques3name;
    public TextMeshProUGUI CandidateCliques4name;
    public TextMeshProUGUI CandidateCliques5name;
    /// <summary>
    /// Background images tinted per character by Fill_Cliques_Slots to mark Guangxi, Shanxi clique,
    /// Guominjun or neutral.
    /// </summary>
    public Image ColorCandidateCliques1;
    public Image ColorCandidateCliques2;
    public Image ColorCandidateCliques3;
    public Image ColorCandidateCliques4;
    public Image ColorCandidateCliques5;
    /// <summary>
    /// Rebuilt on each Fill_Cliques_Slots call from the non-GMD and Guangxi characters.
    /// </summary>
    public List<PnjManager> ListCliques = new List<PnjManager>();
    public GameObject ArrowLeftCandidateCliques;
    public GameObject ArrowRightCandidateCliques;
    /// <summary>
    /// First shown position in the cliques column, clamped on each fill.
    /// </summary>
    public int IndexCliques;


    // Start //
	private void Start()
    {
        // Listeners are attached here, and Unity calls Start once per component, so a click never
        // runs its handler twice. Each button is bound to a fixed slot number; the character it
        // acts on is whatever that slot's PJ field holds when clicked.
        CandidateLeft1Btn.onClick.AddListener(PickLeft1);
        CandidateLeft2Btn.onClick.AddListener(PickLeft2);
        CandidateLeft3Btn.onClick.AddListener(PickLeft3);
        CandidateLeft4Btn.onClick.AddListener(PickLeft4);
        CandidateLeft5Btn.onClick.AddListener(PickLeft5);
        CandidateCenter1Btn.onClick.AddListener(PickCenter1);
        CandidateCenter2Btn.onClick.AddListener(PickCenter2);
        CandidateCenter3Btn.onClick.AddListener(PickCenter3);
        CandidateCenter4Btn.onClick.AddListener(PickCenter4);
        CandidateCenter5Btn.onClick.AddListener(PickCenter5);
        CandidateRight1Btn.onClick.AddListener(PickRight1);
        CandidateRight2Btn.onClick.AddListener(PickRight2);
        CandidateRight3Btn.onClick.AddListener(PickRight3);
        CandidateRight4Btn.onClick.AddListener(PickRight4);
        CandidateRight5Btn.onClick.AddListener(PickRight5);
        CandidateCliques1Btn.onClick.AddListener(PickCliques1);
        CandidateCliques2Btn.onClick.AddListener(PickCliques2);
        CandidateCliques3Btn.onClick.AddListener(PickCliques3);
        CandidateCliques4Btn.onClick.AddListener(PickCliques4);
        CandidateCliques5Btn.onClick.AddListener(PickCliques5);
        // Arrow objects are looked up for a Button component, so each arrow GameObject must carry
        // one or this throws at start.
        ArrowLeftCandidateLeft.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Left_Arrow_Previous));
        ArrowRightCandidateLeft.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Left_Arrow_Next));
        ArrowLeftCandidateCenter.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Center_Arrow_Previous));
        ArrowRightCandidateCenter.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Center_Arrow_Next));
        ArrowLeftCandidateRight.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Right_Arrow_Previous));
        ArrowRightCandidateRight.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Right_Arrow_Next));
        ArrowLeftCandidateCliques.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Cliques_Arrow_Previous));
        ArrowRightCandidateCliques.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityAction(Cliques_Arrow_Next));
    }


    // Setup Function //
    public void Setup()
    {
        // Index Setup
        IndexLeftists = 0;
        // Every page restarts at the first character whenever the panel is set up again.
        IndexCenter = 0;
        IndexRight = 0;
        IndexCliques = 0;

        // Fill slots
        Fill_Leftist_Slots();
        // Each fill reads the index set just above, so the resets must come first; the four
        // columns are independent and may be filled in any order.
        Fill_Centrist_Slots();
        Fill_Rightists_Slots();
        Fill_Cliques_Slots();

        // Display
        Balance.SetActive(false);
        // Setup always opens on the candidate view, even if a previous pick left the balance view
        // showing.
        Candidats.SetActive(true);

    }


    // Fill Slots //
    // Leftists
    public void Fill_Leftist_Slots()
    {

        // List Setup
        ListLeftists = new List<PnjManager>() { };
        // Candidates are taken only from the Nanjing government's affiliated characters; anyone
        // not in that list never appears in any column.
        foreach(var PNJ in Nanjinggov.GetListAffiliatedCharacters())
        {
            // A leftist candidate needs the Left flag, GMD membership and a province other than
            // Guangxi. A character with several of the Left, Center and Right flags appears in
            // each matching column.
            if (PNJ.Left == true && PNJ.province != Guangxi && PNJ.faction == GMD)
                ListLeftists.Add(PNJ);
        }

        // Reset Slots
        CandidateLeft1.SetActive(false);
        // All five slots are hidden first, so slots past the end of the list stay hidden after a
        // refill.
        CandidateLeft2.SetActive(false);
        CandidateLeft3.SetActive(false);
        CandidateLeft4.SetActive(false);
        CandidateLeft5.SetActive(false);

        // Keep Index within the list bounds
        if (IndexLeftists > ListLeftists.Count - 1)
            IndexLeftists = ListLeftists.Count - 1;
        // For an empty list the clamp above sets the index to -1, and this check brings it back to
        // 0.
        if (IndexLeftists < 0)
            IndexLeftists = 0;

        // Fill Slots
        var Index = IndexLeftists;
        // Last valid list position. Example: 7 leftists and index 3 give x_1 = 6, so slots 1 to 4
        // show entries 3, 4, 5 and 6 and slot 5 (entry 7) stays hidden.
        var x_1 = ListLeftists.Count - 1;
        // Skips all slots when nobody qualifies, leaving the column empty.
        if (ListLeftists.Count > 0)
        {
            
            // Always true once the index is clamped and the list is non-empty; the check keeps the
            // five slot blocks uniform.
            if (Index <= x_1)
            {
                // PJ activation
                CandidateLeft1.SetActive(true);
                // Stored so PickLeft1 assigns the post to the character displayed here.
                CandidateLeft1PJ = ListLeftists[Index];
                CandidateLeft1Img.sprite = CandidateLeft1PJ.miniPortrait;
                CandidateLeft1Flag.sprite = CandidateLeft1PJ.faction.Drapeau;
                // The character's name field is passed through I18n.DisplayText, so the label
                // shows its localized text.
                CandidateLeft1name.text = I18n.DisplayText(CandidateLeft1PJ.nom);
                // Disables this slot's own Button and swaps its tooltip key when the character
                // already holds three or more posts.
                ResoleveMaxPosts(CandidateLeft1PJ, CandidateLeft1);
            }
            // Each later slot is shown only when its offset still falls inside the list.
            if (Index + 1 <= x_1)
            {
                // PJ activation
                CandidateLeft2.SetActive(true);
                CandidateLeft2PJ = ListLeftists[Index + 1];
                CandidateLeft2Img.sprite = CandidateLeft2PJ.miniPortrait;
                CandidateLeft2Flag.sprite = CandidateLeft2PJ.faction.Drapeau;
                CandidateLeft2name.text = I18n.DisplayText(CandidateLeft2PJ.nom);
                ResoleveMaxPosts(CandidateLeft2PJ, CandidateLeft2);
            }
            if (Index + 2 <= x_1)
            {
                // PJ activation
                CandidateLeft3.SetActive(true);
                CandidateLeft3PJ = ListLeftists[Index + 2];
                CandidateLeft3Img.sprite = CandidateLeft3PJ.miniPortrait;
                CandidateLeft3Flag.sprite = CandidateLeft3PJ.faction.Drapeau;
                CandidateLeft3name.text = I18n.DisplayText(CandidateLeft3PJ.nom);
                ResoleveMaxPosts(CandidateLeft3PJ, CandidateLeft3);
            }
            if (Index + 3 <= x_1)
            {
                // PJ activation
                CandidateLeft4.SetActive(true);
                CandidateLeft4PJ = ListLeftists[Index + 3];
                CandidateLeft4Img.sprite = CandidateLeft4PJ.miniPortrait;
                CandidateLeft4Flag.sprite = CandidateLeft4PJ.faction.Drapeau;
                CandidateLeft4name.text = I18n.DisplayText(CandidateLeft4PJ.nom);
                ResoleveMaxPosts(CandidateLeft4PJ, CandidateLeft4);
            }
            if (Index + 4 <= x_1)
            {
                // PJ activation
                CandidateLeft5.SetActive(true);
                CandidateLeft5PJ = ListLeftists[Index + 4];
                CandidateLeft5Img.sprite = CandidateLeft5PJ.miniPortrait;
                CandidateLeft5Flag.sprite = CandidateLeft5PJ.faction.Drapeau;
                CandidateLeft5name.text = I18n.DisplayText(CandidateLeft5PJ.nom);
                ResoleveMaxPosts(CandidateLeft5PJ, CandidateLeft5);
            }
        }

        // Activation or not of the arrows to move through the list
        if (ListLeftists.Count > 5)
        {
            // Arrows appear only when more than five candidates exist. They are not hidden at
            // either end; an extra click past an end is undone by the clamp on refill.
            ArrowLeftCandidateLeft.SetActive(true);
            ArrowRightCandidateLeft.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateLeft.SetActive(false);
            ArrowRightCandidateLeft.SetActive(false);
        }

    }

    // Center
    public void Fill_Centrist_Slots()
    {

        // List Setup
        ListCenter = new List<PnjManager>() { };
        // Same source list as the leftist column, filtered on the Center flag.
        foreach (var PNJ in Nanjinggov.GetListAffiliatedCharacters())
        {
            // Only GMD centrists outside Guangxi; Guangxi-based GMD characters go to the cliques
            // column.
            if (PNJ.Center == true && PNJ.province != Guangxi && PNJ.faction == GMD)
                ListCenter.Add(PNJ);
        }

        // Reset Slots
        CandidateCenter1.SetActive(false);
        CandidateCenter2.SetActive(false);
        CandidateCenter3.SetActive(false);
        CandidateCenter4.SetActive(false);
        CandidateCenter5.SetActive(false);

        // Keep Index within the list bounds
        if (IndexCenter > ListCenter.Count - 1)
            IndexCenter = ListCenter.Count - 1;
        // Brings an empty list's index back from -1 to 0, as in the leftist column.
        if (IndexCenter < 0)
            IndexCenter = 0;

        // Fill Slots
        var Index = IndexCenter;
        // Example: 4 centrists and index 0 give x_1 = 3, so slots 1 to 4 are filled and slot 5
        // stays hidden.
        var x_1 = ListCenter.Count - 1;
        if (ListCenter.Count > 0)
        {

            if (Index <= x_1)
            {
                // PJ activation
                CandidateCenter1.SetActive(true);
                // Read later by PickCenter1.
                CandidateCenter1PJ = ListCenter[Index];
                CandidateCenter1Img.sprite = CandidateCenter1PJ.miniPortrait;
                CandidateCenter1Flag.sprite = CandidateCenter1PJ.faction.Drapeau;
                CandidateCenter1name.text = I18n.DisplayText(CandidateCenter1PJ.nom);
                // Interactable and tooltip state depend on the character's current number of
                // government posts.
                ResoleveMaxPosts(CandidateCenter1PJ, CandidateCenter1);
            }
            if (Index + 1 <= x_1)
            {
                // PJ activation
                CandidateCenter2.SetActive(true);
                CandidateCenter2PJ = ListCenter[Index + 1];
                CandidateCenter2Img.sprite = CandidateCenter2PJ.miniPortrait;
                CandidateCenter2Flag.sprite = CandidateCenter2PJ.faction.Drapeau;
                CandidateCenter2name.text = I18n.DisplayText(CandidateCenter2PJ.nom);
                ResoleveMaxPosts(CandidateCenter2PJ, CandidateCenter2);
            }
            if (Index + 2 <= x_1)
            {
                // PJ activation
                CandidateCenter3.SetActive(true);
                CandidateCenter3PJ = ListCenter[Index + 2];
                CandidateCenter3Img.sprite = CandidateCenter3PJ.miniPortrait;
                CandidateCenter3Flag.sprite = CandidateCenter3PJ.faction.Drapeau;
                CandidateCenter3name.text = I18n.DisplayText(CandidateCenter3PJ.nom);
                ResoleveMaxPosts(CandidateCenter3PJ, CandidateCenter3);
            }
            if (Index + 3 <= x_1)
            {
                // PJ activation
                CandidateCenter4.SetActive(true);
                CandidateCenter4PJ = ListCenter[Index + 3];
                CandidateCenter4Img.sprite = CandidateCenter4PJ.miniPortrait;
                CandidateCenter4Flag.sprite = CandidateCenter4PJ.faction.Drapeau;
                CandidateCenter4name.text = I18n.DisplayText(CandidateCenter4PJ.nom);
                ResoleveMaxPosts(CandidateCenter4PJ, CandidateCenter4);
            }
            if (Index + 4 <= x_1)
            {
                // PJ activation
                CandidateCenter5.SetActive(true);
                CandidateCenter5PJ = ListCenter[Index + 4];
                CandidateCenter5Img.sprite = CandidateCenter5PJ.miniPortrait;
                CandidateCenter5Flag.sprite = CandidateCenter5PJ.faction.Drapeau;
                CandidateCenter5name.text = I18n.DisplayText(CandidateCenter5PJ.nom);
                ResoleveMaxPosts(CandidateCenter5PJ, CandidateCenter5);
            }
        }

        // Activation or not of the arrows to move through the list
        if (ListCenter.Count > 5)
        {
            // Shown only with more than five centrists; otherwise every candidate fits on one
            // page.
            ArrowLeftCandidateCenter.SetActive(true);
            ArrowRightCandidateCenter.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateCenter.SetActive(false);
            ArrowRightCandidateCenter.SetActive(false);
        }

    }

    // Right
    public void Fill_Rightists_Slots()
    {

        // List Setup
        ListRight = new List<PnjManager>() { };
        // Same source list, filtered on the Right flag.
        foreach (var PNJ in Nanjinggov.GetListAffiliatedCharacters())
        {
            // Only GMD rightists outside Guangxi.
            if (PNJ.Right == true && PNJ.province != Guangxi && PNJ.faction == GMD)
                ListRight.Add(PNJ);
        }

        // Reset Slots
        CandidateRight1.SetActive(false);
        CandidateRight2.SetActive(false);
        CandidateRight3.SetActive(false);
        CandidateRight4.SetActive(false);
        CandidateRight5.SetActive(false);

        // Keep Index within the list bounds
        if (IndexRight > ListRight.Count - 1)
            IndexRight = ListRight.Count - 1;
        // Negative indices from Previous clicks, or from an empty list, are reset to 0.
        if (IndexRight < 0)
            IndexRight = 0;

        // Fill Slots
        var Index = IndexRight;
        // Example: 6 rightists and index 1 give x_1 = 5, so all five slots are filled with entries
        // 1 to 5 and entry 0 is off the page.
        var x_1 = ListRight.Count - 1;
        if (ListRight.Count > 0)
        {

            if (Index <= x_1)
            {
                // PJ activation
                CandidateRight1.SetActive(true);
                // Read later by PickRight1.
                CandidateRight1PJ = ListRight[Index];
                CandidateRight1Img.sprite = CandidateRight1PJ.miniPortrait;
                CandidateRight1Flag.sprite = CandidateRight1PJ.faction.Drapeau;
                CandidateRight1name.text = I18n.DisplayText(CandidateRight1PJ.nom);
                ResoleveMaxPosts(CandidateRight1PJ, CandidateRight1);
            }
            if (Index + 1 <= x_1)
            {
                // PJ activation
                CandidateRight2.SetActive(true);
                CandidateRight2PJ = ListRight[Index + 1];
                CandidateRight2Img.sprite = CandidateRight2PJ.miniPortrait;
                CandidateRight2Flag.sprite = CandidateRight2PJ.faction.Drapeau; 
                CandidateRight2name.text = I18n.DisplayText(CandidateRight2PJ.nom);
                ResoleveMaxPosts(CandidateRight2PJ, CandidateRight2);
            }
            if (Index + 2 <= x_1)
            {
                // PJ activation
                CandidateRight3.SetActive(true);
                CandidateRight3PJ = ListRight[Index + 2];
                CandidateRight3Img.sprite = CandidateRight3PJ.miniPortrait;
                CandidateRight3Flag.sprite = CandidateRight3PJ.faction.Drapeau;
                CandidateRight3name.text = I18n.DisplayText(CandidateRight3PJ.nom);
                ResoleveMaxPosts(CandidateRight3PJ, CandidateRight3);
            }
            if (Index + 3 <= x_1)
            {
                // PJ activation
                CandidateRight4.SetActive(true);
                CandidateRight4PJ = ListRight[Index + 3];
                CandidateRight4Img.sprite = CandidateRight4PJ.miniPortrait;
                CandidateRight4Flag.sprite = CandidateRight4PJ.faction.Drapeau;
                CandidateRight4name.text = I18n.DisplayText(CandidateRight4PJ.nom);
                ResoleveMaxPosts(CandidateRight4PJ, CandidateRight4);
            }
            if (Index + 4 <= x_1)
            {
                // PJ activation
                CandidateRight5.SetActive(true);
                CandidateRight5PJ = ListRight[Index + 4];
                CandidateRight5Img.sprite = CandidateRight5PJ.miniPortrait;
                CandidateRight5Flag.sprite = CandidateRight5PJ.faction.Drapeau;
                CandidateRight5name.text = I18n.DisplayText(CandidateRight5PJ.nom);
                ResoleveMaxPosts(CandidateRight5PJ, CandidateRight5);
            }
        }

        // Activation or not of the arrows to move through the list
        if (ListRight.Count > 5)
        {
            // Arrows appear only once the rightist list no longer fits five slots.
            ArrowLeftCandidateRight.SetActive(true);
            ArrowRightCandidateRight.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateRight.SetActive(false);
            ArrowRightCandidateRight.SetActive(false);
        }

    }

    // Provincial Leaders
    public void Fill_Cliques_Slots()
    {

        // List Setup
        ListCliques = new List<PnjManager>() { };
        // Add all people not in the GMD faction or being in Guangxi
        foreach (var PNJ in Nanjinggov.GetListAffiliatedCharacters())
        {
            // No Left, Center or Right test here, so a Guangxi-based GMD member appears here
            // whatever their flags, and every non-GMD affiliate is listed.
            if (PNJ.faction != GMD || PNJ.province == Guangxi)
                ListCliques.Add(PNJ);
        }

        // Reset Slots
        CandidateCliques1.SetActive(false);
        CandidateCliques2.SetActive(false);
        CandidateCliques3.SetActive(false);
        CandidateCliques4.SetActive(false);
        CandidateCliques5.SetActive(false);

        // Keep Index within the list bounds
        if (IndexCliques > ListCliques.Count - 1)
            IndexCliques = ListCliques.Count - 1;
        // Brings an empty list's index back from -1 to 0.
        if (IndexCliques < 0)
            IndexCliques = 0;

        // Fill Slots
        var Index = IndexCliques;
        // Example: 5 entries and index 2 give x_1 = 4, so only slots 1 to 3 are shown (entries 2
        // to 4).
        var x_1 = ListCliques.Count - 1;
        if (ListCliques.Count > 0)
        {
 
            if (Index <= x_1)
            {
                // PJ activation
                CandidateCliques1.SetActive(true);
                // Read later by PickCliques1.
                CandidateCliques1PJ = ListCliques[Index];
                CandidateCliques1Img.sprite = CandidateCliques1PJ.miniPortrait;
                CandidateCliques1Flag.sprite = CandidateCliques1PJ.faction.Drapeau;
                CandidateCliques1name.text = I18n.DisplayText(CandidateCliques1PJ.nom);
                // Tint priority: the province check against the setup's Guangxi comes first, then
                // Shanxi clique membership, then Guominjun membership, else neutral. A
                // Guangxi-based Shanxi member therefore gets the Guangxi tint.
                if (CandidateCliques1PJ.province == SetUpAssociations.setup.Guangxi)
                {
                    ColorCandidateCliques1.color = ColorGuangxi;
                }
                else if (CandidateCliques1PJ.faction == SetUpAssociations.setup.FactionShanxiClique)
                {
                    // Uses the faction's own colour, so the tint follows any change to that
                    // faction's factionColor.
                    ColorCandidateCliques1.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                }
                else if (CandidateCliques1PJ.faction == SetUpAssociations.setup.FactionGuominjun)
                {
                    ColorCandidateCliques1.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                }
                else
                {
                    // Any other faction, or a GMD member not matched as Guangxi by the setup
                    // reference, gets the neutral tint.
                    ColorCandidateCliques1.color = ColorNeutral;
                }
                // Post-count check runs after tinting, so a full character is still coloured but
                // cannot be clicked.
                ResoleveMaxPosts(CandidateCliques1PJ, CandidateCliques1);
            }
            if (Index + 1 <= x_1)
            {
                // PJ activation
                CandidateCliques2.SetActive(true);
                CandidateCliques2PJ = ListCliques[Index + 1];
                CandidateCliques2Img.sprite = CandidateCliques2PJ.miniPortrait;
                CandidateCliques2Flag.sprite = CandidateCliques2PJ.faction.Drapeau;
                CandidateCliques2name.text = I18n.DisplayText(CandidateCliques2PJ.nom);
                // Same priority as slot 1: Guangxi province before the two faction checks.
                if (CandidateCliques2PJ.province == SetUpAssociations.setup.Guangxi)
                {
                    ColorCandidateCliques2.color = ColorGuangxi;
                }
                else if (CandidateCliques2PJ.faction == SetUpAssociations.setup.FactionShanxiClique)
                {
                    ColorCandidateCliques2.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                }
                else if (CandidateCliques2PJ.faction == SetUpAssociations.setup.FactionGuominjun)
                {
                    ColorCandidateCliques2.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                }
                else
                {
                    ColorCandidateCliques2.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCliques2PJ, CandidateCliques2);
            }
            if (Index + 2 <= x_1)
            {
                // PJ activation
                CandidateCliques3.SetActive(true);
                CandidateCliques3PJ = ListCliques[Index + 2];
                CandidateCliques3Img.sprite = CandidateCliques3PJ.miniPortrait;
                CandidateCliques3Flag.sprite = CandidateCliques3PJ.faction.Drapeau; 
                CandidateCliques3name.text = I18n.DisplayText(CandidateCliques3PJ.nom);
                if (CandidateCliques3PJ.province == SetUpAssociations.setup.Guangxi)
                {
                    ColorCandidateCliques3.color = ColorGuangxi;
                }
                else if (CandidateCliques3PJ.faction == SetUpAssociations.setup.FactionShanxiClique)
                {
                    ColorCandidateCliques3.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                }
                else if (CandidateCliques3PJ.faction == SetUpAssociations.setup.FactionGuominjun)
                {
                    ColorCandidateCliques3.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                }
                else
                {
                    ColorCandidateCliques3.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCliques3PJ, CandidateCliques3);
            }
            if (Index + 3 <= x_1)
            {
                // PJ activation
                CandidateCliques4.SetActive(true);
                CandidateCliques4PJ = ListCliques[Index + 3];
                CandidateCliques4Img.sprite = CandidateCliques4PJ.miniPortrait;
                CandidateCliques4Flag.sprite = CandidateCliques4PJ.faction.Drapeau;
                CandidateCliques4name.text = I18n.DisplayText(CandidateCliques4PJ.nom);
                if (CandidateCliques4PJ.province == SetUpAssociations.setup.Guangxi)
                {
                    ColorCandidateCliques4.color = ColorGuangxi;
                }
                else if (CandidateCliques4PJ.faction == SetUpAssociations.setup.FactionShanxiClique)
                {
                    ColorCandidateCliques4.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                }
                else if (CandidateCliques4PJ.faction == SetUpAssociations.setup.FactionGuominjun)
                {
                    ColorCandidateCliques4.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                }
                else
                {
                    ColorCandidateCliques4.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCliques4PJ, CandidateCliques4);
            }
            if (Index + 4 <= x_1)
            {
                // PJ activation
                CandidateCliques5.SetActive(true);
                // Fifth slot covers list entry Index + 4, the last one a page can show.
                CandidateCliques5PJ = ListCliques[Index + 4];
                CandidateCliques5Img.sprite = CandidateCliques5PJ.miniPortrait;
                CandidateCliques5Flag.sprite = CandidateCliques5PJ.faction.Drapeau;
                CandidateCliques5name.text = I18n.DisplayText(CandidateCliques5PJ.nom);
                if (CandidateCliques5PJ.province == SetUpAssociations.setup.Guangxi)
                {
                    ColorCandidateCliques5.color = ColorGuangxi;
                }
                else if (CandidateCliques5PJ.faction == SetUpAssociations.setup.FactionShanxiClique)
                {
                    ColorCandidateCliques5.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                }
                else if (CandidateCliques5PJ.faction == SetUpAssociations.setup.FactionGuominjun)
                {
                    ColorCandidateCliques5.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                }
                else
                {
                    ColorCandidateCliques5.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCliques5PJ, CandidateCliques5);
            }
        }

        // Activation or not of the arrows to move through the list
        if (ListCliques.Count > 5)
        {
            // Arrows shown only with more than five cliques entries.
            ArrowLeftCandidateCliques.SetActive(true);
            ArrowRightCandidateCliques.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateCliques.SetActive(false);
            ArrowRightCandidateCliques.SetActive(false);
        }

    }

    /// <summary>
    /// Gates a slot on how many posts its character holds: three or more makes the slot's Button
    /// non-interactable and sets the tooltip key to cantoccupymorejobs; fewer makes it clickable
    /// with clicktopromote. The slot object must carry both a Button and a UI_Infobulle component.
    /// </summary>
    private void ResoleveMaxPosts(PnjManager pj, GameObject Candidatslot)
    {
        // Example: a character with 2 posts stays clickable; after a third post the next refill
        // disables the slot.
        if (pj.CountGovernmentPosts() >= 3)
        {
            Candidatslot.GetComponent<Button>().interactable = false;
            Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "cantoccupymorejobs";
        }
        else
        {
            // Re-enabling here matters because slots are reused across pages, and a slot disabled
            // for one character must work for the next.
            Candidatslot.GetComponent<Button>().interactable = true;
            Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "clicktopromote";
        }
    }


    // Date Management Function //
    public void UpdateBalance()
    {
        // Swaps from the candidate view to the balance view and hides the Infobulle object before
        // the text is rebuilt.
        Candidats.SetActive(false);
        Infobulle.SetActive(false);
        Balance.SetActive(true);
        // Messages are appended in a fixed order (Shanxi, Guominjun, Guangxi, then the Jiang
        // Jieshi or reconciliation message), and the result may stay empty.
        string DisplayText = "";
        // The Shanxi message is skipped entirely when the Shanxi clique controls the government.
        if (Nanjinggov.Controller != SetUpAssociations.setup.FactionShanxiClique) // If Shanxi not in the government
        {
            float Allegiance = 0;
            Allegiance += Nanjinggov.Shanxi;
            // Adds the Shanxi message only when the government's Shanxi value is zero or below and
            // the Shanxi clique's CheckAlliance with the current controller returns true.
            if (Allegiance <= 0 && SetUpAssociations.setup.FactionShanxiClique.CheckAlliance(Nanjinggov.Controller)) // Updates shanxi relations
            {
                DisplayText += I18n.DisplayText("BalanceShanxiOlvidado");
            }
        }
        if (Nanjinggov.Controller != SetUpAssociations.setup.FactionGuominjun) // If Guominjun not in the government
        {
            float Allegiance = 0;
            // Same test as Shanxi, using the government's Guominjun value and the Guominjun
            // faction's alliance check.
            Allegiance += Nanjinggov.Guominjun;
            if (Allegiance <= 0 && SetUpAssociations.setup.FactionGuominjun.CheckAlliance(Nanjinggov.Controller)) // Updates Guominjun relations
            {
                DisplayText += I18n.DisplayText("BalanceGuominjunOlvidado"); ;
            }
        }
        if (Nanjinggov.Controller != SetUpAssociations.setup.NewGuangxiClique) // If Guangxi not in the government
        {
            // The Guangxi test uses the NewGuangxiClique's inGame flag being false instead of an
            // alliance check.
            if (Nanjinggov.Guangxi <= 0 && SetUpAssociations.setup.NewGuangxiClique.inGame == false) // Updates Guangxi relations
            {
                DisplayText += I18n.DisplayText("BalanceGuangxiOlvidado");
            }
        }
        // Counts how many of five cities (Shanghai, Nanjing, Xuzhou, Guangzhou, Hankow) GMD owns,
        // giving 0 to 5.
        int CountGCC = 0;
        if (SetUpAssociations.setup.ShanghaiVille.owner == GMD)
        {
            CountGCC += 1;
        }
        if (SetUpAssociations.setup.Nanjing.owner == GMD)
        {
            CountGCC += 1;
        }
        if (SetUpAssociations.setup.Xuzhou.owner == GMD)
        {
            CountGCC += 1;
        }
        if (SetUpAssociations.setup.Guangzhou.owner == GMD)
        {
            CountGCC += 1;
        }
        if (SetUpAssociations.setup.Hankow.owner == GMD)
        {
            CountGCC += 1;
        }
        // With Jiang Jieshi holding at least one post and GMD owning 0 to 2 of the cities, only
        // the criticism message is added.
        if (SetUpAssociations.setup.JiangJieshi.CountGovernmentPosts() > 0 && CountGCC < 3) // If Chiang Kai Shek in the government
        {
            DisplayText += I18n.DisplayText("BalanceJiangJieshiCritisized");
        }
        else if(SetUpAssociations.setup.JiangJieshi.CountGovernmentPosts() <= 0 || CountGCC >= 4)
        {
            // Reached when Jiang Jieshi holds no post, or when GMD owns 4 or 5 cities. A
            // government Right value below 10 adds the reconciliation message, otherwise the
            // difficulty message.
            if (Nanjinggov.Right < 10) // Updates left-center-right relations
            {
                DisplayText += I18n.DisplayText("BalanceCenterAndLeftReconciliation");
            }
            else
            {
                DisplayText += I18n.DisplayText("BalanceReconciliationDifficult");
            }
        }
        else if(Nanjinggov.Right >= 10)
        {
            // Remaining case: Jiang Jieshi holds a post and GMD owns exactly 3 cities. Only a
            // Right value of 10 or more adds a message; below 10 nothing is appended.
            DisplayText += I18n.DisplayText("BalanceReconciliationDifficult");
        }
        // Replaces, rather than appends to, the previous balance text.
        Balancedetail.text = DisplayText;
    }



    // Candidats Choice Function //
    private void MajAffichageBalance(PnjManager perso)
    {
        // Government figures are refreshed before UpdateBalance builds its text.
        Nanjinggov.RefreshCamembos();

        // Updates graph
        UpdateBalance();
        // Updates network
        if(PhotonNetwork.IsConnected == true)
        {
            // Sends the character's current generalissimo flag to other clients, including false
            // when this pick did not set it.
            perso.photonView.RPC("SetGeneralissimo", RpcTarget.Others, new object[] { perso.generalissimo });
            // Replays the same AddJob on other clients with the PostToFill value held at click
            // time; the local AddJob has already run in the pick handler.
            perso.photonView.RPC("AddJob", RpcTarget.Others, new object[] { PostToFill });
        }
    }
    // Leftists choices
    private void PickLeft1()
    {
        // Uses the character stored by the last Fill_Leftist_Slots for slot 1, so a page change
        // since then changes who is picked.
        PnjManager perso = CandidateLeft1PJ;
        perso.AddJob(PostToFill);
        // The flag is only ever set to true here, never cleared, so a character keeps an earlier
        // generalissimo flag when given another post.
        if(GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        // Opens the balance view. The candidate lists are not refilled here, so the new post count
        // is reflected only after the next fill.
        MajAffichageBalance(perso);
    }
    private void PickLeft2()
    {
        PnjManager perso = CandidateLeft2PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickLeft3()
    {
        PnjManager perso = CandidateLeft3PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickLeft4()
    {
        PnjManager perso = CandidateLeft4PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickLeft5()
    {
        PnjManager perso = CandidateLeft5PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }

    // Centrist choices
    private void PickCenter1()
    {
        // Same flow as the leftist picks, using the centrist slot 1 character.
        PnjManager perso = CandidateCenter1PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCenter2()
    {
        PnjManager perso = CandidateCenter2PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    } 
    private void PickCenter3()
    {
        PnjManager perso = CandidateCenter3PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCenter4()
    {
        PnjManager perso = CandidateCenter4PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCenter5()
    {
        PnjManager perso = CandidateCenter5PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }

    // Rightist choices
    private void PickRight1()
    {
        // Same flow, using the rightist slot 1 character.
        PnjManager perso = CandidateRight1PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickRight2()
    {
        PnjManager perso = CandidateRight2PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickRight3()
    {
        PnjManager perso = CandidateRight3PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickRight4()
    {
        PnjManager perso = CandidateRight4PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickRight5()
    {
        PnjManager perso = CandidateRight5PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }

    // Cliques choices
    private void PickCliques1()
    {
        // Same flow, using the cliques slot 1 character, who may be outside GMD.
        PnjManager perso = CandidateCliques1PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCliques2()
    {
        PnjManager perso = CandidateCliques2PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCliques3()
    {
        PnjManager perso = CandidateCliques3PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCliques4()
    {
        PnjManager perso = CandidateCliques4PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }
    private void PickCliques5()
    {
        PnjManager perso = CandidateCliques5PJ;
        perso.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            perso.generalissimo = true;
        MajAffichageBalance(perso);
    }


    // Arrows click function //
    // Leftists Arrows
    private void Left_Arrow_Next()
    {
        // Moves the leftist page one entry forward, not a full page; the refill clamps it to the
        // last entry.
        IndexLeftists += 1;
        Fill_Leftist_Slots();
    }
    private void Left_Arrow_Previous()
    {
        // Moves back one entry; at 0 it becomes -1 and the refill resets it to 0.
        IndexLeftists -= 1;
        Fill_Leftist_Slots();
    }

    // Centrist Arrows
    private void Center_Arrow_Next()
    {
        // One-entry step forward for the centrist column, clamped by the refill.
        IndexCenter += 1;
        Fill_Centrist_Slots();
    }
    private void Center_Arrow_Previous()
    {
        // One-entry step back; a negative result is reset to 0 by the refill.
        IndexCenter -= 1;
        Fill_Centrist_Slots();
    }

    // Rightist Arrows
    private void Right_Arrow_Next()
    {
        // One-entry step forward for the rightist column, clamped by the refill.
        IndexRight += 1;
        Fill_Rightists_Slots();
    }
    private void Right_Arrow_Previous()
    {
        // One-entry step back; a negative result is reset to 0 by the refill.
        IndexRight -= 1;
        Fill_Rightists_Slots();
    }

    // Cliques Arrows
    private void Cliques_Arrow_Next()
    {
        // One-entry step forward for the cliques column; only this column is rebuilt.
        IndexCliques += 1;
        Fill_Cliques_Slots();
    }
    private void Cliques_Arrow_Previous()
    {
        // One-entry step back for the cliques column; the refill resets a negative index to 0.
        IndexCliques -= 1;
        Fill_Cliques_Slots();
    }

}
