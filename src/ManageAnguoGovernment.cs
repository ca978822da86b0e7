/*
 * Runs a candidate picker for filling one post in the government held in Pekingov, then shows the
 * balance that results. Characters from the in-game list are sorted into three pools: those whose
 * faction is Pekingov's Controller and recognizes Pekingov, legitimate officials in
 * Neutralfaction, and characters of other factions allied to the Controller. Each pool is rebuilt
 * every time its slots are filled and is shown five at a time, starting from a scroll index that
 * arrow buttons move. Setup resets the indices, fills all three pools and shows the candidate
 * panel. Clicking a slot gives that character PostToFill (and the generalissimo flag when
 * PostToFill matches GvtGeneralissimoPost), after which MajAffichageBalance refreshes Pekingov,
 * swaps to the balance panel and repeats the change on other Photon clients. Start must have run
 * for any click to reach these handlers, because it is where every button listener is added.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once, when the component first becomes active, so the button wiring happens a
/// single time even if Setup runs many times.
/// </summary>
public class ManageAnguoGovernment : MonoBehaviour {
    /// <summary>
    /// Only President.pj is read: UpdateBalance compares it with two characters from
    /// SetUpAssociations.setup to choose between two texts once MajorCliques reaches 20.
    /// </summary>
    [SerializeField]
    public GovPostManagement President;
    /// <summary>
    /// Its Controller faction sets the filters for the major-clique and allied pools. Its
    /// MajorCliques, Officials and Others counters decide the balance text, and RefreshCamembos is
    /// called on it after each pick, before those counters are read.
    /// </summary>
    public GovernmentManager Pekingov;
    /// <summary>
    /// Balance and Candidats are the two panels this class swaps between: Setup shows Candidats and
    /// hides Balance, and UpdateBalance does the reverse.
    /// </summary>
    [SerializeField] [Space(10)]
    public GameObject Balance;
    public GameObject Candidats;
    /// <summary>
    /// Receives the text that UpdateBalance builds, each time it runs.
    /// </summary>
    public TextMeshProUGUI Balancedetail;
    /// <summary>
    /// Hidden by UpdateBalance when the view switches to the balance panel; nothing here turns it
    /// back on.
    /// </summary>
    [SerializeField] [Space(10)]
    public GameObject Infobulle;

    /// <summary>
    /// Fill_Others_Slots leaves out characters of Anguojunfaction and Neutralfaction, and
    /// Fill_LegitimateOfficials_Slots keeps only characters whose faction is Neutralfaction.
    /// </summary>
    [SerializeField] [Space(20)]
    public FactionManager Anguojunfaction;
    public FactionManager Neutralfaction;
    public FactionManager GMD;
    public FactionManager CCP;


    /// <summary>
    /// Post identifier handed to AddJob, both on the local character and in the AddJob RPC; this
    /// class only reads it, so it must hold the right post before any slot is clicked.
    /// </summary>
    public string PostToFill = "";
    /// <summary>
    /// Compared with PostToFill by plain string equality in every Pick handler; when the two match,
    /// the picked character also gets generalissimo set to true.
    /// </summary>
    public string GvtGeneralissimoPost = "";
    
    /// <summary>
    /// Each pool has a header text, five slots with a root object, portrait, flag, character,
    /// button and name label, plus its list, two arrows and a scroll index.
    /// </summary>
    [Header("Player")]
    [SerializeField] [Space(10)]
    public TextMeshProUGUI TexteMajorCliquesCandidates;
    /// <summary>
    /// Every fill switches the five slot roots off, then switches one back on only when the list
    /// has a character for that position. ResoleveMaxPosts reads a Button and a UI_Infobulle
    /// directly from each root.
    /// </summary>
    public GameObject CandidateMajorCliques1;
    public GameObject CandidateMajorCliques2;
    public GameObject CandidateMajorCliques3;
    public GameObject CandidateMajorCliques4;
    public GameObject CandidateMajorCliques5;
    public Image CandidateMajorCliques1Img;
    public Image CandidateMajorCliques2Img;
    public Image CandidateMajorCliques3Img;
    public Image CandidateMajorCliques4Img;
    public Image CandidateMajorCliques5Img;
    public Image CandidateMajorCliques1Flag;
    public Image CandidateMajorCliques2Flag;
    public Image CandidateMajorCliques3Flag;
    public Image CandidateMajorCliques4Flag;
    public Image CandidateMajorCliques5Flag;
    /// <summary>
    /// Hold the character each slot currently shows; the Pick handlers read these, so a click acts
    /// on whoever the most recent fill put in that slot.
    /// </summary>
    public PnjManager CandidateMajorCliques1PJ;
    public PnjManager CandidateMajorCliques2PJ;
    public PnjManager CandidateMajorCliques3PJ;
    public PnjManager CandidateMajorCliques4PJ;
    public PnjManager CandidateMajorCliques5PJ;
    /// <summary>
    /// Each button gets its matching Pick handler once, in Start.
    /// </summary>
    public Button CandidateMajorCliques1Btn;
    public Button CandidateMajorCliques2Btn;
    public Button CandidateMajorCliques3Btn;
    public Button CandidateMajorCliques4Btn;
    public Button CandidateMajorCliques5Btn;
    public TextMeshProUGUI CandidateMajorCliques1name;
    public TextMeshProUGUI CandidateMajorCliques2name;
    public TextMeshProUGUI CandidateMajorCliques3name;
    public TextMeshProUGUI CandidateMajorCliques4name;
    public TextMeshProUGUI CandidateMajorCliques5name;
    /// <summary>
    /// Replaced by a fresh list on every fill, in the order GetListPersosInGame returns; slot 1
    /// shows the entry at IndexMajorCliques and slot 5 the one four places later.
    /// </summary>
    public List<PnjManager> ListMajorCliques = new List<PnjManager>();
    /// <summary>
    /// A scrolls forward and B scrolls back; both are shown only when the pool holds more than five
    /// characters.
    /// </summary>
    public GameObject ArrowMajorCliquesA;
    public GameObject ArrowMajorCliquesB;
    public Button BtnArrowMajorCliquesA;
    public Button BtnArrowMajorCliquesB;
    /// <summary>
    /// Position in ListMajorCliques of the character shown in slot 1. The arrows move it by one,
    /// and the fill clamps it to the range 0 to Count-1, or to 0 when the list is empty.
    /// </summary>
    public int IndexMajorCliques = 0;

    [SerializeField] [Space(10)]
    public GovPostManagement grandmarshall;
    public GovPostManagement premierMinistre;
    public GovPostManagement finance;

    [Header("Legitimate Officials")]

    [SerializeField] [Space(10)]
    public TextMeshProUGUI TexteLegitimateOfficialsCandidates;
    /// <summary>
    /// Same slot layout as the major cliques, filled by Fill_LegitimateOfficials_Slots from
    /// Neutralfaction characters flagged as legitimate officials.
    /// </summary>
    public GameObject CandidateLegitimateOfficials1;
    public GameObject CandidateLegitimateOfficials2;
    public GameObject CandidateLegitimateOfficials3;
    public GameObject CandidateLegitimateOfficials4;
    public GameObject CandidateLegitimateOfficials5;
    public Image CandidateLegitimateOfficials1Img;
    public Image CandidateLegitimateOfficials2Img;
    public Image CandidateLegitimateOfficials3Img;
    public Image CandidateLegitimateOfficials4Img;
    public Image CandidateLegitimateOfficials5Img;
    public Image CandidateLegitimateOfficials1Flag;
    public Image CandidateLegitimateOfficials2Flag;
    public Image CandidateLegitimateOfficials3Flag;
    public Image CandidateLegitimateOfficials4Flag;
    public Image CandidateLegitimateOfficials5Flag;
    public PnjManager CandidateLegitimateOfficials1PJ;
    public PnjManager CandidateLegitimateOfficials2PJ;
    public PnjManager CandidateLegitimateOfficials3PJ;
    public PnjManager CandidateLegitimateOfficials4PJ;
    public PnjManager CandidateLegitimateOfficials5PJ;
    public Button CandidateLegitimateOfficials1Btn;
    public Button CandidateLegitimateOfficials2Btn;
    public Button CandidateLegitimateOfficials3Btn;
    public Button CandidateLegitimateOfficials4Btn;
    public Button CandidateLegitimateOfficials5Btn;
    public TextMeshProUGUI CandidateLegitimateOfficials1name;
    public TextMeshProUGUI CandidateLegitimateOfficials2name;
    public TextMeshProUGUI CandidateLegitimateOfficials3name;
    public TextMeshProUGUI CandidateLegitimateOfficials4name;
    public TextMeshProUGUI CandidateLegitimateOfficials5name;
    /// <summary>
    /// Rebuilt on every Fill_LegitimateOfficials_Slots call; entries stay in the order of the
    /// in-game character list.
    /// </summary>
    public List<PnjManager> ListLegitimateOfficials = new List<PnjManager>();
    public GameObject ArrowLegitimateOfficialsA;
    public GameObject ArrowLegitimateOfficialsB;
    public Button BtnArrowLegitimateOfficialsA;
    public Button BtnArrowLegitimateOfficialsB;
    /// <summary>
    /// First shown index for the legitimate-official slots, clamped the same way as
    /// IndexMajorCliques.
    /// </summary>
    public int IndexLegitimateOfficials = 0;


    [Header("Allied Cliques candidates")]
    [SerializeField] [Space(10)]
    public TextMeshProUGUI TexteOthers;
    /// <summary>
    /// Same slot layout again, for characters of allied factions collected by Fill_Others_Slots.
    /// </summary>
    public GameObject CandidateOthers1;
    public GameObject CandidateOthers2;
    public GameObject CandidateOthers3;
    public GameObject CandidateOthers4;
    public GameObject CandidateOthers5;
    public Image CandidateOthers1Img;
    public Image CandidateOthers2Img;
    public Image CandidateOthers3Img;
    public Image CandidateOthers4Img;
    public Image CandidateOthers5Img;
    public Image CandidateOthers1Flag;
    public Image CandidateOthers2Flag;
    public Image CandidateOthers3Flag;
    public Image CandidateOthers4Flag;
    public Image CandidateOthers5Flag;
    public PnjManager CandidateOthers1PJ;
    public PnjManager CandidateOthers2PJ;
    public PnjManager CandidateOthers3PJ;
    public PnjManager CandidateOthers4PJ;
    public PnjManager CandidateOthers5PJ;
    public Button CandidateOthers1Btn;
    public Button CandidateOthers2Btn;
    public Button CandidateOthers3Btn;
    public Button CandidateOthers4Btn;
    public Button CandidateOthers5Btn;
    public TextMeshProUGUI CandidateOthers1name;
    public TextMeshProUGUI CandidateOthers2name;
    public TextMeshProUGUI CandidateOthers3name;
    public TextMeshProUGUI CandidateOthers4name;
    public TextMeshProUGUI CandidateOthers5name;
    /// <summary>
    /// Rebuilt on every Fill_Others_Slots call from characters outside Anguojunfaction and
    /// Neutralfaction whose faction is allied with Pekingov.Controller.
    /// </summary>
    public List<PnjManager> ListOthers = new List<PnjManager>();
    public GameObject ArrowOthersA;
    public GameObject ArrowOthersB;
    public Button BtnArrowOthersA;
    public Button BtnArrowOthersB;
    /// <summary>
    /// First shown index for the allied slots, clamped on each fill like the other two indices.
    /// </summary>
    public int IndexOthers = 0;


    /// <summary>
    /// AddListener stacks listeners rather than replacing them, so wiring here and not in Setup
    /// keeps exactly one handler per button however often the panel is reopened.
    /// </summary>
    void Start()
    {
        //-----------------------major cliques
        CandidateMajorCliques1Btn.onClick.AddListener(PickMajorCliques1);
        CandidateMajorCliques2Btn.onClick.AddListener(PickMajorCliques2);
        CandidateMajorCliques3Btn.onClick.AddListener(PickMajorCliques3);
        CandidateMajorCliques4Btn.onClick.AddListener(PickMajorCliques4);
        CandidateMajorCliques5Btn.onClick.AddListener(PickMajorCliques5);
        //-----------------------legitimate officials
        CandidateLegitimateOfficials1Btn.onClick.AddListener(PickLegitimateOfficials1);
        CandidateLegitimateOfficials2Btn.onClick.AddListener(PickLegitimateOfficials2);
        CandidateLegitimateOfficials3Btn.onClick.AddListener(PickLegitimateOfficials3);
        CandidateLegitimateOfficials4Btn.onClick.AddListener(PickLegitimateOfficials4);
        CandidateLegitimateOfficials5Btn.onClick.AddListener(PickLegitimateOfficials5);
        //-----------------------others
        CandidateOthers1Btn.onClick.AddListener(PickOthers1);
        CandidateOthers2Btn.onClick.AddListener(PickOthers2);
        CandidateOthers3Btn.onClick.AddListener(PickOthers3);
        CandidateOthers4Btn.onClick.AddListener(PickOthers4);
        CandidateOthers5Btn.onClick.AddListener(PickOthers5);
        //-----------------------arrow btn
        BtnArrowMajorCliquesA.onClick.AddListener(MajorCliques_Arrow_Next);
        BtnArrowMajorCliquesB.onClick.AddListener(MajorCliques_Arrow_Previous);

        BtnArrowLegitimateOfficialsA.onClick.AddListener(LegitimateOfficials_Arrow_Next);
        BtnArrowLegitimateOfficialsB.onClick.AddListener(LegitimateOfficials_Arrow_Previous);

        BtnArrowOthersA.onClick.AddListener(Others_Arrow_Next);
        BtnArrowOthersB.onClick.AddListener(Others_Arrow_Previous);
    }

    /// <summary>
    /// Resetting the three indices first means each opening starts at the top of every pool, no
    /// matter where the player scrolled last time. The slots are filled before the candidate panel
    /// is shown, and the balance panel from any earlier pick is hidden.
    /// </summary>
    public void Setup()
    {
        IndexMajorCliques = 0;
        IndexLegitimateOfficials = 0;
        IndexOthers = 0;
        Fill_MajorCliques_Slots();
        Fill_LegitimateOfficials_Slots();
        Fill_Others_Slots();
        Balance.SetActive(false);
        Candidats.SetActive(true);
    }

    /// <summary>
    /// Every Pick handler follows these steps: AddJob runs first so RefreshCamembos sees the new
    /// post, and the generalissimo flag is set before MajAffichageBalance, because that method
    /// sends the flag's current value to other clients.
    /// </summary>
    void PickMajorCliques1()
    {
        PnjManager pj = CandidateMajorCliques1PJ;
        pj.AddJob(PostToFill);
        // If the strings differ, the flag is left untouched rather than cleared, so a character
        // who already has it keeps it.
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    /// <summary>
    /// Same steps as PickMajorCliques1, applied to whoever the last fill put in slot 2.
    /// </summary>
    void PickMajorCliques2()
    {
        PnjManager pj = CandidateMajorCliques2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickMajorCliques3()
    {
        PnjManager pj = CandidateMajorCliques3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickMajorCliques4()
    {
        PnjManager pj = CandidateMajorCliques4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickMajorCliques5()
    {
        PnjManager pj = CandidateMajorCliques5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    /// <summary>
    /// The legitimate-official handlers repeat the major-clique steps, each on its own slot's
    /// character.
    /// </summary>
    void PickLegitimateOfficials1()
    {
        PnjManager pj = CandidateLegitimateOfficials1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickLegitimateOfficials2()
    {
        PnjManager pj = CandidateLegitimateOfficials2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickLegitimateOfficials3()
    {
        PnjManager pj = CandidateLegitimateOfficials3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickLegitimateOfficials4()
    {
        PnjManager pj = CandidateLegitimateOfficials4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickLegitimateOfficials5()
    {
        PnjManager pj = CandidateLegitimateOfficials5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    /// <summary>
    /// The allied-clique handlers repeat the same steps for the five Others slots.
    /// </summary>
    void PickOthers1()
    {
        PnjManager pj = CandidateOthers1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickOthers2()
    {
        PnjManager pj = CandidateOthers2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickOthers3()
    {
        PnjManager pj = CandidateOthers3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }   

    void PickOthers4()
    {
        PnjManager pj = CandidateOthers4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    void PickOthers5()
    {
        PnjManager pj = CandidateOthers5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
        {
            pj.generalissimo = true;
        }
        MajAffichageBalance(pj);
    }

    /// <summary>
    /// Scrolls by one character, not by a page of five. For example, with 7 candidates, pressing
    /// Next from 0 shows entries 1 to 5; pressing it until the index reaches 6 leaves only slot 1
    /// visible, and the fill clamps any higher value back to 6.
    /// </summary>
    void MajorCliques_Arrow_Next()
    {
        IndexMajorCliques++;
        Fill_MajorCliques_Slots();
    }

    /// <summary>
    /// A value below zero is not checked here; the fill that follows clamps it back to 0.
    /// </summary>
    void MajorCliques_Arrow_Previous()
    {
        IndexMajorCliques--;
        Fill_MajorCliques_Slots();
    }

    /// <summary>
    /// Moves the legitimate-official window forward by one; the refill clamps the result.
    /// </summary>
    void LegitimateOfficials_Arrow_Next()
    {
        IndexLegitimateOfficials++;
        Fill_LegitimateOfficials_Slots();
    }

    /// <summary>
    /// Moves the legitimate-official window back by one; the refill clamps the result.
    /// </summary>
    void LegitimateOfficials_Arrow_Previous()
    {
        IndexLegitimateOfficials--;
        Fill_LegitimateOfficials_Slots();
    }

    /// <summary>
    /// Moves the allied window forward by one; the refill clamps the result.
    /// </summary>
    void Others_Arrow_Next()
    {
        IndexOthers++;
        Fill_Others_Slots();
    }

    /// <summary>
    /// Moves the allied window back by one; the refill clamps the result.
    /// </summary>
    void Others_Arrow_Previous()
    {
        IndexOthers--;
        Fill_Others_Slots();
    }

    /// <summary>
    /// Rebuilds the pool from the full in-game character list, then shows up to five entries
    /// starting at IndexMajorCliques. A character is kept only if its faction is
    /// Pekingov.Controller and that faction's recognizedGovernment is Pekingov itself.
    /// </summary>
    public void Fill_MajorCliques_Slots()
    {   
        ListMajorCliques = new List<PnjManager>();
        foreach (PnjManager pj in ListManager.manager.GetListPersosInGame())
        {   
            if (pj.faction == Pekingov.Controller && pj.faction.recognizedGovernment == Pekingov)
            {   
                ListMajorCliques.Add(pj);
            }
        }
        // All slots are hidden first, so slots left over from a longer list or an earlier scroll
        // position do not keep stale characters on screen.
        CandidateMajorCliques1.SetActive(false);
        CandidateMajorCliques2.SetActive(false);
        CandidateMajorCliques3.SetActive(false);
        CandidateMajorCliques4.SetActive(false);
        CandidateMajorCliques5.SetActive(false);

        // An empty list sets the index to -1 here, and the next check lifts it to 0, so the index
        // never stays negative.
        if (IndexMajorCliques > ListMajorCliques.Count-1)
        {
            IndexMajorCliques = ListMajorCliques.Count-1;
        }
        if(IndexMajorCliques < 0)
        {
            IndexMajorCliques = 0;
        }

        // indcorrige2 is the last valid list index, and slot k is filled only when indcorrige1 + k
        // - 1 is within it. For example, with 3 candidates and index 0, slots 1 to 3 are shown and
        // slots 4 and 5 stay hidden.
        int indcorrige1 = IndexMajorCliques;
        int indcorrige2 = ListMajorCliques.Count -1;


        // Skips every slot when the pool is empty, leaving all five hidden.
        if (ListMajorCliques.Count > 0)
        {
            if(indcorrige1 <= indcorrige2)
            {
                CandidateMajorCliques1.SetActive(true);
                CandidateMajorCliques1PJ = ListMajorCliques[indcorrige1];
                CandidateMajorCliques1Img.sprite = CandidateMajorCliques1PJ.miniPortrait;
                CandidateMajorCliques1Flag.sprite = CandidateMajorCliques1PJ.faction.Drapeau;
                CandidateMajorCliques1name.text = I18n.DisplayText(CandidateMajorCliques1PJ.nom);
                // Runs after the slot's character is assigned, so the post limit is checked
                // against the character now shown. It also re-enables a slot that was disabled for
                // a previous occupant.
                ResoleveMaxPosts(CandidateMajorCliques1PJ, CandidateMajorCliques1);
            }  
            if (indcorrige1+1 <= indcorrige2)
            {
                CandidateMajorCliques2.SetActive(true);
                CandidateMajorCliques2PJ = ListMajorCliques[indcorrige1+1];
                CandidateMajorCliques2Img.sprite = CandidateMajorCliques2PJ.miniPortrait;
                CandidateMajorCliques2Flag.sprite = CandidateMajorCliques2PJ.faction.Drapeau;
                CandidateMajorCliques2name.text = I18n.DisplayText(CandidateMajorCliques2PJ.nom);
                ResoleveMaxPosts(CandidateMajorCliques2PJ, CandidateMajorCliques2);
            }
            if (indcorrige1+2 <= indcorrige2)
            {
                CandidateMajorCliques3.SetActive(true);
                CandidateMajorCliques3PJ = ListMajorCliques[indcorrige1 + 2];
                CandidateMajorCliques3Img.sprite = CandidateMajorCliques3PJ.miniPortrait;
                CandidateMajorCliques3Flag.sprite = CandidateMajorCliques3PJ.faction.Drapeau;
                CandidateMajorCliques3name.text = I18n.DisplayText(CandidateMajorCliques3PJ.nom);
                ResoleveMaxPosts(CandidateMajorCliques3PJ, CandidateMajorCliques3);
            }
            if (indcorrige1 + 3 <= indcorrige2)
            {
                CandidateMajorCliques4.SetActive(true);
                CandidateMajorCliques4PJ = ListMajorCliques[indcorrige1 + 3];
                CandidateMajorCliques4Img.sprite = CandidateMajorCliques4PJ.miniPortrait;
                CandidateMajorCliques4Flag.sprite = CandidateMajorCliques4PJ.faction.Drapeau;
                CandidateMajorCliques4name.text = I18n.DisplayText(CandidateMajorCliques4PJ.nom);
                ResoleveMaxPosts(CandidateMajorCliques4PJ, CandidateMajorCliques4);
            }
            if (indcorrige1 + 4 <= indcorrige2)
            {
                CandidateMajorCliques5.SetActive(true);
                CandidateMajorCliques5PJ = ListMajorCliques[indcorrige1 + 4];
                CandidateMajorCliques5Img.sprite = CandidateMajorCliques5PJ.miniPortrait;
                CandidateMajorCliques5Flag.sprite = CandidateMajorCliques5PJ.faction.Drapeau;
                CandidateMajorCliques5name.text = I18n.DisplayText(CandidateMajorCliques5PJ.nom);
                ResoleveMaxPosts(CandidateMajorCliques5PJ, CandidateMajorCliques5);
            }
        }
        // Arrows appear only above five candidates; with five or fewer, every candidate already
        // fits in the slots.
        if(ListMajorCliques.Count <=5)
        {
            ArrowMajorCliquesA.SetActive(false);
            ArrowMajorCliquesB.SetActive(false);
        }
        else
        {
            ArrowMajorCliquesA.SetActive(true);
            ArrowMajorCliquesB.SetActive(true);
        }
    }

    /// <summary>
    /// A character is kept only if both its LegitimateOfficials flag is true and its faction is
    /// Neutralfaction; windowing and clamping then work exactly as in Fill_MajorCliques_Slots.
    /// </summary>
    public void Fill_LegitimateOfficials_Slots()
    {
        ListLegitimateOfficials = new List<PnjManager>();
        foreach (PnjManager pj in ListManager.manager.GetListPersosInGame())
        {
            if (pj.LegitimateOfficials == true)
            {
                if (pj.faction == Neutralfaction)
                {   
                    ListLegitimateOfficials.Add(pj);
                }
            }
        }
        CandidateLegitimateOfficials1.SetActive(false);
        CandidateLegitimateOfficials2.SetActive(false);
        CandidateLegitimateOfficials3.SetActive(false);
        CandidateLegitimateOfficials4.SetActive(false);
        CandidateLegitimateOfficials5.SetActive(false);

        // Same clamp as for the major cliques: an empty list gives -1 here, which becomes 0 below.
        if (IndexLegitimateOfficials > ListLegitimateOfficials.Count - 1)
        {
            IndexLegitimateOfficials = ListLegitimateOfficials.Count - 1;
        }
        if (IndexLegitimateOfficials < 0)
        {
            IndexLegitimateOfficials = 0;
        }

        int indcorrige1 = IndexLegitimateOfficials;
        int indcorrige2 = ListLegitimateOfficials.Count - 1;

        // With no candidates, all five slots stay hidden after the reset above.
        if (ListLegitimateOfficials.Count > 0)
        {
            if (indcorrige1 <= indcorrige2)
            {
                CandidateLegitimateOfficials1.SetActive(true);
                CandidateLegitimateOfficials1PJ = ListLegitimateOfficials[indcorrige1];
                CandidateLegitimateOfficials1Img.sprite = CandidateLegitimateOfficials1PJ.miniPortrait;
                CandidateLegitimateOfficials1Flag.sprite = CandidateLegitimateOfficials1PJ.faction.Drapeau;
                CandidateLegitimateOfficials1name.text = I18n.DisplayText(CandidateLegitimateOfficials1PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials1PJ, CandidateLegitimateOfficials1);
            }
            if (indcorrige1 + 1 <= indcorrige2)
            {
                CandidateLegitimateOfficials2.SetActive(true);
                CandidateLegitimateOfficials2PJ = ListLegitimateOfficials[indcorrige1 + 1];
                CandidateLegitimateOfficials2Flag.sprite = CandidateLegitimateOfficials2PJ.faction.Drapeau;
                CandidateLegitimateOfficials2Img.sprite = CandidateLegitimateOfficials2PJ.miniPortrait;
                CandidateLegitimateOfficials2name.text = I18n.DisplayText(CandidateLegitimateOfficials2PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials2PJ, CandidateLegitimateOfficials2);
            }
            if (indcorrige1 + 2 <= indcorrige2)
            {
                CandidateLegitimateOfficials3.SetActive(true);
                CandidateLegitimateOfficials3PJ = ListLegitimateOfficials[indcorrige1 + 2];
                CandidateLegitimateOfficials3Img.sprite = CandidateLegitimateOfficials3PJ.miniPortrait;
                CandidateLegitimateOfficials3Flag.sprite = CandidateLegitimateOfficials3PJ.faction.Drapeau;
                CandidateLegitimateOfficials3name.text = I18n.DisplayText(CandidateLegitimateOfficials3PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials3PJ, CandidateLegitimateOfficials3);
            }
            if (indcorrige1 + 3 <= indcorrige2)
            {
                CandidateLegitimateOfficials4.SetActive(true);
                CandidateLegitimateOfficials4PJ = ListLegitimateOfficials[indcorrige1 + 3];
                CandidateLegitimateOfficials4Img.sprite = CandidateLegitimateOfficials4PJ.miniPortrait;
                CandidateLegitimateOfficials4Flag.sprite = CandidateLegitimateOfficials4PJ.faction.Drapeau;
                CandidateLegitimateOfficials4name.text = I18n.DisplayText(CandidateLegitimateOfficials4PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials4PJ, CandidateLegitimateOfficials4);
            }
            if (indcorrige1 + 4 <= indcorrige2)
            {
                CandidateLegitimateOfficials5.SetActive(true);
                CandidateLegitimateOfficials5PJ = ListLegitimateOfficials[indcorrige1 + 4];
                CandidateLegitimateOfficials5Img.sprite = CandidateLegitimateOfficials5PJ.miniPortrait;
                CandidateLegitimateOfficials5Flag.sprite = CandidateLegitimateOfficials5PJ.faction.Drapeau;
                CandidateLegitimateOfficials5name.text = I18n.DisplayText(CandidateLegitimateOfficials5PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials5PJ, CandidateLegitimateOfficials5);
            }
        }
        // The arrows are toggled by the same five-candidate threshold as the other pools.
        if (ListLegitimateOfficials.Count <= 5)
        {
            ArrowLegitimateOfficialsA.SetActive(false);
            ArrowLegitimateOfficialsB.SetActive(false);
        }
        else
        {
            ArrowLegitimateOfficialsA.SetActive(true);
            ArrowLegitimateOfficialsB.SetActive(true);
        }
    }

    /// <summary>
    /// Keeps characters whose faction is neither Anguojunfaction nor Neutralfaction and for which
    /// CheckAlliance with Pekingov.Controller returns true; the excluded factions are tested first,
    /// before any alliance check is made.
    /// </summary>
    public void Fill_Others_Slots()
    {   
        ListOthers = new List<PnjManager>();
        foreach (PnjManager pj in ListManager.manager.GetListPersosInGame())
        {
            if (pj.faction != Anguojunfaction && pj.faction != Neutralfaction)
            {
                if (pj.faction.CheckAlliance(Pekingov.Controller))
                {
                    ListOthers.Add(pj);
                }   
            }
        }
        CandidateOthers1.SetActive(false);
        CandidateOthers2.SetActive(false);
        CandidateOthers3.SetActive(false);
        CandidateOthers4.SetActive(false);
        CandidateOthers5.SetActive(false);

        // Same clamp into the range 0 to Count-1 as the other pools.
        if (IndexOthers > ListOthers.Count - 1)
        {
            IndexOthers = ListOthers.Count - 1;
        }
        if (IndexOthers < 0)
        {
            IndexOthers = 0;
        }

        int indcorrige1 = IndexOthers;
        int indcorrige2 = ListOthers.Count - 1;

        // Each slot below is filled only while its offset from IndexOthers still points inside
        // ListOthers.
        if (ListOthers.Count > 0)
        {
            if (indcorrige1 <= indcorrige2)
            {
                CandidateOthers1.SetActive(true);
                CandidateOthers1PJ = ListOthers[indcorrige1];
                CandidateOthers1Img.sprite = CandidateOthers1PJ.miniPortrait;
                CandidateOthers1Flag.sprite = CandidateOthers1PJ.faction.Drapeau;
                CandidateOthers1name.text = I18n.DisplayText(CandidateOthers1PJ.nom);
                ResoleveMaxPosts(CandidateOthers1PJ, CandidateOthers1);
            }
            if (indcorrige1 + 1 <= indcorrige2)
            {
                CandidateOthers2.SetActive(true);
                CandidateOthers2PJ = ListOthers[indcorrige1 + 1];
                CandidateOthers2Img.sprite = CandidateOthers2PJ.miniPortrait;
                CandidateOthers2Flag.sprite = CandidateOthers2PJ.faction.Drapeau;
                CandidateOthers2name.text = I18n.DisplayText(CandidateOthers2PJ.nom);
                ResoleveMaxPosts(CandidateOthers2PJ, CandidateOthers2);
            }
            if (indcorrige1 + 2 <= indcorrige2)
            {
                CandidateOthers3.SetActive(true);
                CandidateOthers3PJ = ListOthers[indcorrige1 + 2];
                CandidateOthers3Img.sprite = CandidateOthers3PJ.miniPortrait;
                CandidateOthers3Flag.sprite = CandidateOthers3PJ.faction.Drapeau;
                CandidateOthers3name.text = I18n.DisplayText(CandidateOthers3PJ.nom);
                ResoleveMaxPosts(CandidateOthers3PJ, CandidateOthers3);
            }
            if (indcorrige1 + 3 <= indcorrige2)
            {
                CandidateOthers4.SetActive(true);
                CandidateOthers4PJ = ListOthers[indcorrige1 + 3];
                CandidateOthers4Img.sprite = CandidateOthers4PJ.miniPortrait;
                CandidateOthers4Flag.sprite = CandidateOthers4PJ.faction.Drapeau;
                CandidateOthers4name.text = I18n.DisplayText(CandidateOthers4PJ.nom);
                ResoleveMaxPosts(CandidateOthers4PJ, CandidateOthers4);
            }
            if (indcorrige1 + 4 <= indcorrige2)
            {
                CandidateOthers5.SetActive(true);
                CandidateOthers5PJ = ListOthers[indcorrige1 + 4];
                CandidateOthers5Img.sprite = CandidateOthers5PJ.miniPortrait;
                CandidateOthers5Flag.sprite = CandidateOthers5PJ.faction.Drapeau;
                CandidateOthers5name.text = I18n.DisplayText(CandidateOthers5PJ.nom);
                ResoleveMaxPosts(CandidateOthers5PJ, CandidateOthers5);
            }
        }
        // Arrows stay hidden unless more than five allied characters exist.
        if (ListOthers.Count <= 5)
        {
            ArrowOthersA.SetActive(false);
            ArrowOthersB.SetActive(false);
        }
        else
        {
            ArrowOthersA.SetActive(true);
            ArrowOthersB.SetActive(true);
        }
    }

    /// <summary>
    /// Called after a pick. It refreshes Pekingov before UpdateBalance reads its counters, so the
    /// text reflects the new post, and the string UpdateBalance returns is not used. Only when
    /// Photon is connected does it send the flag and the post to every other client
    /// (RpcTarget.Others leaves out this one, which has already applied both), so offline play goes
    /// straight through.
    /// </summary>
    void MajAffichageBalance(PnjManager perso)
    {
        Pekingov.RefreshCamembos();
        UpdateBalance();
    
        if (Photon.Pun.PhotonNetwork.IsConnected)
        {
            // Sends the character's current generalissimo value, which can be true from an earlier
            // pick even when this pick did not set it.
            perso.photonView.RPC("SetGeneralissimo", Photon.Pun.RpcTarget.Others, perso.generalissimo);
            perso.photonView.RPC("AddJob", Photon.Pun.RpcTarget.Others, PostToFill);
        }
    }

    /// <summary>
    /// Decides whether a slot can be clicked: a character holding 3 or more government posts gets a
    /// disabled button and the "cantoccupymorejobs" tooltip key, and anyone else gets an enabled
    /// button and "clicktopromote". For example, 2 posts allows the pick and 3 blocks it. Both
    /// branches assign a value, because slot objects are reused across fills.
    /// </summary>
    void ResoleveMaxPosts(PnjManager pj, GameObject Candidatslot)
    {
        if (pj.CountGovernmentPosts() >= 3)
        {
            Candidatslot.GetComponent<Button>().interactable = false;
            Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "cantoccupymorejobs";
        }
        else
        {
            Candidatslot.GetComponent<Button>().interactable = true;
            Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "clicktopromote";
        }
    }

    /// <summary>
    /// Switches to the balance panel and builds its text from Pekingov's counters, checked against
    /// a threshold of 20. Only the first matching branch adds text, in this order: MajorCliques,
    /// Officials, Others. For example, MajorCliques 25 with Officials 30 still gives an Anguo text.
    /// It returns the same string it writes into Balancedetail.
    /// </summary>
    public string UpdateBalance()
    {
        Candidats.SetActive(false);
        Infobulle.SetActive(false);
        Balance.SetActive(true);
        string resultat = "";

        // When major cliques dominate, the text also depends on whether the president is one of
        // the two characters named in SetUpAssociations.setup.
        if (Pekingov.MajorCliques >= 20 && (President.pj == SetUpAssociations.setup.ZhangZuolin || President.pj == SetUpAssociations.setup.ZhangXueliang))
        {
            resultat += I18n.DisplayText("BalanceAnguoZhang");
        }
        else if (Pekingov.MajorCliques >= 20)
        {
            resultat += I18n.DisplayText("BalanceAnguoAnguojun");
        }
        else if (Pekingov.Officials >= 20)
        {
            resultat += I18n.DisplayText("BalanceAnguoPuppet");
        }
        else if (Pekingov.Others >= 20)
        {
            resultat += I18n.DisplayText("BalanceAnguoAlliance");
        }

        // resultat is still empty only when none of the four branches matched, that is, every
        // counter is below 20.
        if (resultat == "")
        {
            resultat += I18n.DisplayText("PerfectEquilibrium");
        }
        Balancedetail.text = resultat;
        return resultat;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
