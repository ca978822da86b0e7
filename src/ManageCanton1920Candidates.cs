/*
 * Lets the user choose which character of the Cantongov government receives the post named in
 * PostToFill, then shows a balance summary. Setup sets the four group headings from
 * I18n.DisplayText, resets the scroll positions and fills four groups of five slots from
 * Cantongov's affiliated characters: Federalist, GMD loyalist, legitimate officials, and everyone
 * with none of those flags. The arrow buttons move one group's start index by one and refill only
 * that group. Clicking a slot gives that character the post, may set its generalissimo flag, and
 * swaps the candidate view for the Balance view, whose text is built from Cantongov's tallies.
 * When Photon is connected, the same flag and job are sent to the other clients.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Each group repeats the same code: a filtered list, a start index, five slot GameObjects with
/// portrait, flag, name, button and PnjManager fields, and two arrows. Start wires the buttons
/// once, and each Fill and Pick method reads these fields by position. Adding a slot to a group
/// therefore needs matching fields, a branch in its Fill method, a Pick method and a listener in
/// Start.
/// </summary>
public class ManageCanton1920Candidates : MonoBehaviour
{
    /// <summary>
    /// Post key passed to AddJob on the picked character and, when online, sent in the AddJob RPC.
    /// The Pick methods read it at click time, so it must hold the intended post before the user
    /// clicks a slot.
    /// </summary>
    public string PostToFill = "";
    /// <summary>
    /// Compared with PostToFill at pick time; when the two strings are equal, the picked character
    /// also gets generalissimo set to true. No Pick method ever sets that flag back to false.
    /// </summary>
    public string GvtGeneralissimoPost = "";

    public GovPostManagement President;
    public GovernmentManager Cantongov;    

    [Space(10)]
    public GameObject Balance;
    /// <summary>
    /// Candidats and Balance are the two views this component swaps. Setup shows Candidats and
    /// hides Balance, and UpdateBalance does the reverse while also hiding Infobulle.
    /// </summary>
    public GameObject Candidats;
    /// <summary>
    /// Receives the string that UpdateBalance builds from the Cantongov tallies; it is overwritten,
    /// not appended to, on each call.
    /// </summary>
    public TextMeshProUGUI Balancedetail;
    [Space(10)]
    public GameObject Infobulle;
      

    /// <summary>
    /// Federalist group: five slot positions filled from ListFederalistists, starting at
    /// IndexFederalistists.
    /// </summary>
    [Header("Federalisteralist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteFederalistististCandidates;
    /// <summary>
    /// Slot roots, shown or hidden by Fill_Federalist_Slots; ResoleveMaxPosts also sets the Button
    /// and UI_Infobulle components on each of these GameObjects.
    /// </summary>
    public GameObject CandidateFederalist1;
    public GameObject CandidateFederalist2;
    public GameObject CandidateFederalist3;
    public GameObject CandidateFederalist4;
    public GameObject CandidateFederalist5;

    public Image CandidateFederalist1Img;
    public Image CandidateFederalist2Img;
    public Image CandidateFederalist3Img;
    public Image CandidateFederalist4Img;
    public Image CandidateFederalist5Img;
    
    public Image CandidateFederalist1Flag;
    public Image CandidateFederalist2Flag;
    public Image CandidateFederalist3Flag;
    public Image CandidateFederalist4Flag;
    public Image CandidateFederalist5Flag;

    /// <summary>
    /// Character currently placed in each slot, written by Fill_Federalist_Slots and read by the
    /// matching PickFederalist method when that slot is clicked.
    /// </summary>
    public PnjManager CandidateFederalist1PJ;
    public PnjManager CandidateFederalist2PJ;
    public PnjManager CandidateFederalist3PJ;
    public PnjManager CandidateFederalist4PJ;
    public PnjManager CandidateFederalist5PJ;

    /// <summary>
    /// Their click listeners are added once in Start, each calling the Pick method with the same
    /// position.
    /// </summary>
    public Button CandidateFederalist1Btn;
    public Button CandidateFederalist2Btn;
    public Button CandidateFederalist3Btn;
    public Button CandidateFederalist4Btn;
    public Button CandidateFederalist5Btn;

    public TextMeshProUGUI CandidateFederalist1name;
    public TextMeshProUGUI CandidateFederalist2name;
    public TextMeshProUGUI CandidateFederalist3name;
    public TextMeshProUGUI CandidateFederalist4name;
    public TextMeshProUGUI CandidateFederalist5name;

    /// <summary>
    /// Wired in Start to Federalist_Arrow_Previous; Fill_Federalist_Slots shows this arrow only
    /// when the list holds more than five characters.
    /// </summary>
    public GameObject ArrowFederalistCandidateFederalist;
    /// <summary>
    /// Wired in Start to Federalist_Arrow_Next, with the same visibility rule as the
    /// previous-arrow.
    /// </summary>
    public GameObject ArrowLegitimateOfficialsCandidateFederalist;
    

    /// <summary>
    /// Replaced by a new list on every Fill_Federalist_Slots call, so a reference to the old list
    /// held elsewhere will not see later changes.
    /// </summary>
    public List<PnjManager> ListFederalistists = new List<PnjManager>();

    /// <summary>
    /// List position shown in slot 1. Fill_Federalist_Slots keeps it between 0 and Count - 1, and
    /// Setup resets it to 0.
    /// </summary>
    public int IndexFederalistists = 0;
    

    /// <summary>
    /// GMD loyalist group, laid out like the Federalist group and filled from ListGMDloyalists,
    /// starting at IndexGMDloyalists.
    /// </summary>
    [Header("GMD loyalist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteGMDLoyalistsCandidates;
    public GameObject CandidateGMDloyalists1;
    public GameObject CandidateGMDloyalists2;
    public GameObject CandidateGMDloyalists3;
    public GameObject CandidateGMDloyalists4;
    public GameObject CandidateGMDloyalists5;

    public Image CandidateGMDloyalists1Img;
    public Image CandidateGMDloyalists2Img;
    public Image CandidateGMDloyalists3Img;
    public Image CandidateGMDloyalists4Img;
    public Image CandidateGMDloyalists5Img;
    
    public Image CandidateGMDloyalists1Flag;
    public Image CandidateGMDloyalists2Flag;
    public Image CandidateGMDloyalists3Flag;
    public Image CandidateGMDloyalists4Flag;
    public Image CandidateGMDloyalists5Flag;

    /// <summary>
    /// Read by the PickGMDloyalists methods at click time, so they always hold the characters
    /// placed by the latest Fill_GMD_Slots call.
    /// </summary>
    public PnjManager CandidateGMDloyalists1PJ;
    public PnjManager CandidateGMDloyalists2PJ;
    public PnjManager CandidateGMDloyalists3PJ;
    public PnjManager CandidateGMDloyalists4PJ;
    public PnjManager CandidateGMDloyalists5PJ;

    public Button CandidateGMDloyalists1Btn;
    public Button CandidateGMDloyalists2Btn;
    public Button CandidateGMDloyalists3Btn;
    public Button CandidateGMDloyalists4Btn;
    public Button CandidateGMDloyalists5Btn;

    public TextMeshProUGUI CandidateGMDloyalists1name;
    public TextMeshProUGUI CandidateGMDloyalists2name;
    public TextMeshProUGUI CandidateGMDloyalists3name;
    public TextMeshProUGUI CandidateGMDloyalists4name;
    public TextMeshProUGUI CandidateGMDloyalists5name;

    /// <summary>
    /// Wired in Start to GMDloyalists_Arrow_Previous; the next field is wired to
    /// GMDloyalists_Arrow_Next.
    /// </summary>
    public GameObject ArrowFederalistCandidateGMDloyalists;
    public GameObject ArrowLegitimateOfficialsCandidateGMDloyalists;
    

    /// <summary>
    /// Rebuilt on each Fill_GMD_Slots call from characters whose GMD_loyalist flag is set.
    /// </summary>
    public List<PnjManager> ListGMDloyalists = new List<PnjManager>();

    /// <summary>
    /// Clamped by Fill_GMD_Slots to the range 0 to Count - 1.
    /// </summary>
    public int IndexGMDloyalists = 0;


    /// <summary>
    /// Legitimate officials group, same layout, filled from ListLegitimateOfficials starting at
    /// IndexLegitimateOfficials.
    /// </summary>
    [Header("Official Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteLegitimateOfficialsistCandidates;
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

    /// <summary>
    /// Read by the PickLegitimateOfficials methods when a slot is clicked.
    /// </summary>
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
    /// Wired in Start to LegitimateOfficials_Arrow_Previous; the next field is wired to
    /// LegitimateOfficials_Arrow_Next.
    /// </summary>
    public GameObject ArrowFederalistCandidateLegitimateOfficials;
    public GameObject ArrowLegitimateOfficialsCandidateLegitimateOfficials;
    

    public List<PnjManager> ListLegitimateOfficials = new List<PnjManager>();

    /// <summary>
    /// Clamped by Fill_LegitimateOfficials_Slots to the range 0 to Count - 1.
    /// </summary>
    public int IndexLegitimateOfficials = 0;


    /// <summary>
    /// Group for affiliated characters with none of the three flags. The layout is the same, but
    /// Fill_Others_Slots assigns no sprite to these slots' Flag images.
    /// </summary>
    [Header("Other Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteOtherCandidates;
    public GameObject CandidateOther1;
    public GameObject CandidateOther2;
    public GameObject CandidateOther3;
    public GameObject CandidateOther4;
    public GameObject CandidateOther5;

    public Image CandidateOther1Img;
    public Image CandidateOther2Img;
    public Image CandidateOther3Img;
    public Image CandidateOther4Img;
    public Image CandidateOther5Img;
    
    public Image CandidateOther1Flag;
    public Image CandidateOther2Flag;
    public Image CandidateOther3Flag;
    public Image CandidateOther4Flag;
    public Image CandidateOther5Flag;

    /// <summary>
    /// Read by the PickOther methods when a slot is clicked.
    /// </summary>
    public PnjManager CandidateOther1PJ;
    public PnjManager CandidateOther2PJ;
    public PnjManager CandidateOther3PJ;
    public PnjManager CandidateOther4PJ;
    public PnjManager CandidateOther5PJ;

    public Button CandidateOther1Btn;
    public Button CandidateOther2Btn;
    public Button CandidateOther3Btn;
    public Button CandidateOther4Btn;
    public Button CandidateOther5Btn;

    public TextMeshProUGUI CandidateOther1name;
    public TextMeshProUGUI CandidateOther2name;
    public TextMeshProUGUI CandidateOther3name;
    public TextMeshProUGUI CandidateOther4name;
    public TextMeshProUGUI CandidateOther5name;

    /// <summary>
    /// Wired in Start to Other_Arrow_Previous; the next field is wired to Other_Arrow_Next.
    /// </summary>
    public GameObject ArrowFederalistCandidateOther;
    public GameObject ArrowLegitimateOfficialsCandidateOther;
    

    public List<PnjManager> ListOther = new List<PnjManager>();

    /// <summary>
    /// Clamped by Fill_Others_Slots to the range 0 to Count - 1.
    /// </summary>
    public int IndexOther = 0;








    // Start is called before the first frame update
    void Start()
    {
        //Button boutton commun

        CandidateFederalist1Btn.onClick.AddListener (() => PickFederalist1());
        // Every slot button calls the Pick method for its own group and position. Listeners are
        // added only here, and scrolling changes only which character a slot's PJ field points to,
        // so no listener needs rewiring after a Fill call.
        CandidateFederalist2Btn.onClick.AddListener (() => PickFederalist2());
        CandidateFederalist3Btn.onClick.AddListener (() => PickFederalist3());
        CandidateFederalist4Btn.onClick.AddListener (() => PickFederalist4());
        CandidateFederalist5Btn.onClick.AddListener (() => PickFederalist5());

        
        CandidateGMDloyalists1Btn.onClick.AddListener (() => PickGMDloyalists1());
        CandidateGMDloyalists2Btn.onClick.AddListener (() => PickGMDloyalists2());
        CandidateGMDloyalists3Btn.onClick.AddListener (() => PickGMDloyalists3());
        CandidateGMDloyalists4Btn.onClick.AddListener (() => PickGMDloyalists4());
        CandidateGMDloyalists5Btn.onClick.AddListener (() => PickGMDloyalists5());


        CandidateLegitimateOfficials1Btn.onClick.AddListener (() => PickLegitimateOfficials1());
        CandidateLegitimateOfficials2Btn.onClick.AddListener (() => PickLegitimateOfficials2());
        CandidateLegitimateOfficials3Btn.onClick.AddListener (() => PickLegitimateOfficials3());
        CandidateLegitimateOfficials4Btn.onClick.AddListener (() => PickLegitimateOfficials4());
        CandidateLegitimateOfficials5Btn.onClick.AddListener (() => PickLegitimateOfficials5());

        CandidateOther1Btn.onClick.AddListener (() => PickOther1());
        CandidateOther2Btn.onClick.AddListener (() => PickOther2());
        CandidateOther3Btn.onClick.AddListener (() => PickOther3());
        CandidateOther4Btn.onClick.AddListener (() => PickOther4());
        CandidateOther5Btn.onClick.AddListener (() => PickOther5());

        // Arrows are wired through a Button component fetched from each arrow GameObject, so each
        // arrow object needs one. In every group, the ArrowFederalist arrow goes back and the
        // ArrowLegitimateOfficials arrow goes forward.
        ArrowFederalistCandidateFederalist.GetComponent<Button>().onClick.AddListener (() => Federalist_Arrow_Previous());
        ArrowLegitimateOfficialsCandidateFederalist.GetComponent<Button>().onClick.AddListener (() => Federalist_Arrow_Next());

        ArrowFederalistCandidateGMDloyalists.GetComponent<Button>().onClick.AddListener (() => GMDloyalists_Arrow_Previous());
        ArrowLegitimateOfficialsCandidateGMDloyalists.GetComponent<Button>().onClick.AddListener (() => GMDloyalists_Arrow_Next());

        ArrowFederalistCandidateLegitimateOfficials.GetComponent<Button>().onClick.AddListener (() => LegitimateOfficials_Arrow_Previous());
        ArrowLegitimateOfficialsCandidateLegitimateOfficials.GetComponent<Button>().onClick.AddListener (() => LegitimateOfficials_Arrow_Next());

        ArrowFederalistCandidateOther.GetComponent<Button>().onClick.AddListener (() => Other_Arrow_Previous());
        ArrowLegitimateOfficialsCandidateOther.GetComponent<Button>().onClick.AddListener (() => Other_Arrow_Next());

    }



    /// <summary>
    /// Call this to open the candidate view. Cantongov must be assigned, because each Fill method
    /// reads its affiliated characters. Afterwards, the Candidats view shows each group from its
    /// first character, and the Balance view is hidden.
    /// </summary>
    public void Setup()
    {
        // Heading texts are refreshed through I18n.DisplayText on every Setup call, not just once.
        TexteFederalistististCandidates.text = I18n.DisplayText("federalists");
        TexteGMDLoyalistsCandidates.text = I18n.DisplayText("gmdloyalists");
        TexteLegitimateOfficialsistCandidates.text = I18n.DisplayText("legitimateofficials");
        TexteOtherCandidates.text = I18n.DisplayText("othercandidates");

        // Indexes are reset before filling; without this, the previous scroll position would carry
        // over, clamped only to the new list sizes.
        IndexFederalistists = 0;
        IndexGMDloyalists = 0;
        IndexLegitimateOfficials = 0;
        IndexOther = 0;

        // The four Fill calls do not depend on each other, and each one asks Cantongov for its
        // affiliated characters separately.
        Fill_Federalist_Slots();
        Fill_GMD_Slots();
        Fill_LegitimateOfficials_Slots();
        Fill_Others_Slots();


        // Undoes the swap made by UpdateBalance, so the panel can be reopened after a pick.
        Balance.SetActive(false);
        Candidats.SetActive(true);

    }


    /// <summary>
    /// Rebuilds ListFederalistists, hides all five slots, clamps the start index, then shows up to
    /// five consecutive characters from that index and sets the arrows. For example, with 7
    /// characters and index 3, slots 1 to 4 show list positions 3 to 6 and slot 5 stays hidden.
    /// </summary>
    public void Fill_Federalist_Slots()
    {
        // A new list each call means characters whose Federalist flag changed since the last fill
        // are picked up or dropped.
        ListFederalistists = new List<PnjManager>();
        int start;
        int max;


        //_____________________________________________________________________________________________________________________________
        //On Remplit la liste avec les pnjs de ce gouvernement.
        foreach (PnjManager character in Cantongov.GetListAffiliatedCharacters())
        {
            // The three group filters are checked independently, so a character with several flags
            // set appears in each matching group's list.
            if (character.Federalist)
            {
                ListFederalistists.Add(character);
            }
            

        }

        //__________________________________________________________________________________________________________
        //On desactive tout les candidatsWho est

        CandidateFederalist1.SetActive(false);
        // Every slot is hidden before the branches below re-show the occupied ones, so a slot past
        // the end of a shorter list does not stay visible.
        CandidateFederalist2.SetActive(false);
        CandidateFederalist3.SetActive(false);
        CandidateFederalist4.SetActive(false);
        CandidateFederalist5.SetActive(false);

        //___________________________________________________________________________________________________

        //On regle la position de l'index.
        if(IndexFederalistists > ListFederalistists.Count - 1)
        {
            // For example, with 7 characters and index 7 (one Next past the end), this gives 6.
            // With an empty list it gives -1, which the next check turns into 0.
            IndexFederalistists = ListFederalistists.Count -1;
        }
        // Catches Previous pressed at index 0 and the -1 left by an empty list, so start is never
        // negative below.
        if(IndexFederalistists < 0)
        {
            IndexFederalistists = 0;
        }

        // max is the last valid list position; slot k (k from 0 to 4) is shown only when start + k
        // <= max, which keeps every list access in range.
        start = IndexFederalistists;
        max = ListFederalistists.Count - 1;

        // With an empty list, start is 0 and max is -1, so every slot stays hidden and the list is
        // never indexed.
        if(ListFederalistists.Count > 0)
        {
            //CandidateFederalist1
            if(start <= max)
            {                
                CandidateFederalist1.SetActive(true);                
                // The chosen character is stored in the slot's PJ field, which is what
                // PickFederalist1 will act on.
                CandidateFederalist1PJ = ListFederalistists[start];
                CandidateFederalist1Img.sprite = CandidateFederalist1PJ.miniPortrait;
                // Reads faction.Drapeau, so every Federalist-flagged character shown here needs
                // its faction set.
                CandidateFederalist1Flag.sprite = CandidateFederalist1PJ.faction.Drapeau;
                // The character's nom is passed through I18n.DisplayText rather than shown as
                // stored.
                CandidateFederalist1name.text = I18n.DisplayText(CandidateFederalist1PJ.nom);
                // Runs for each shown slot, so its clickability reflects the character's post
                // count at the moment of filling.
                ResoleveMaxPosts(CandidateFederalist1PJ, CandidateFederalist1);

            }

            //CandidateFederalist2
            if(start + 1 <= max)
            {               
                CandidateFederalist2.SetActive(true);                
                CandidateFederalist2PJ = ListFederalistists[start+1];
                CandidateFederalist2Img.sprite = CandidateFederalist2PJ.miniPortrait;
                CandidateFederalist2Flag.sprite = CandidateFederalist2PJ.faction.Drapeau;
                CandidateFederalist2name.text = I18n.DisplayText(CandidateFederalist2PJ.nom);
                ResoleveMaxPosts(CandidateFederalist2PJ, CandidateFederalist2);

            }

            //Candidat3
            if(start + 2 <= max)
            {
                
                CandidateFederalist3.SetActive(true);                
                CandidateFederalist3PJ = ListFederalistists[start+2];
                CandidateFederalist3Img.sprite = CandidateFederalist3PJ.miniPortrait;
                CandidateFederalist3Flag.sprite = CandidateFederalist3PJ.faction.Drapeau;
                CandidateFederalist3name.text = I18n.DisplayText(CandidateFederalist3PJ.nom);
                ResoleveMaxPosts(CandidateFederalist3PJ, CandidateFederalist3);

            }

            //Candidat4
            if(start + 3 <= max)
            {
                
                CandidateFederalist4.SetActive(true);                
                CandidateFederalist4PJ = ListFederalistists[start+3];
                CandidateFederalist4Img.sprite = CandidateFederalist4PJ.miniPortrait;
                CandidateFederalist4Flag.sprite = CandidateFederalist4PJ.faction.Drapeau;
                CandidateFederalist4name.text = I18n.DisplayText(CandidateFederalist4PJ.nom);
                ResoleveMaxPosts(CandidateFederalist4PJ, CandidateFederalist4);

            }

            //Candidat5
            if(start + 4 <= max)
            {
                
                CandidateFederalist5.SetActive(true);                
                CandidateFederalist5PJ = ListFederalistists[start+4];
                CandidateFederalist5Img.sprite = CandidateFederalist5PJ.miniPortrait;
                
                CandidateFederalist5Flag.sprite = CandidateFederalist5PJ.faction.Drapeau;
                CandidateFederalist5name.text = I18n.DisplayText(CandidateFederalist5PJ.nom);
                ResoleveMaxPosts(CandidateFederalist5PJ, CandidateFederalist5);

            }


        }

        //gestion des fleches
        if(ListFederalistists.Count <= 5)
        {
            // Five or fewer characters fit in the slots, so both arrows are hidden. With six or
            // more, both arrows show even at either end; the clamping above then makes a click
            // past the end do nothing.
            ArrowFederalistCandidateFederalist.SetActive(false);
            ArrowLegitimateOfficialsCandidateFederalist.SetActive(false);
        }
        else
        {
            ArrowFederalistCandidateFederalist.SetActive(true);
            ArrowLegitimateOfficialsCandidateFederalist.SetActive(true);
        }

    }

    /// <summary>
    /// Same steps as Fill_Federalist_Slots, filtered on GMD_loyalist and driven by
    /// IndexGMDloyalists.
    /// </summary>
    public void Fill_GMD_Slots()
    {
        ListGMDloyalists = new List<PnjManager>();
        int start;
        int max;


        //_____________________________________________________________________________________________________________________________
        //On Remplit la liste avec les pnjs de ce gouvernement.
        foreach (PnjManager character in Cantongov.GetListAffiliatedCharacters())
        {
            // Only the GMD_loyalist flag is tested; a character that is also Federalist appears in
            // both groups.
            if (character.GMD_loyalist)
            {
                ListGMDloyalists.Add(character);
            }
            

        }

        //__________________________________________________________________________________________________________
        //On desactive tout les candidatsWho est

        CandidateGMDloyalists1.SetActive(false);
        CandidateGMDloyalists2.SetActive(false);
        CandidateGMDloyalists3.SetActive(false);
        CandidateGMDloyalists4.SetActive(false);
        CandidateGMDloyalists5.SetActive(false);

        //___________________________________________________________________________________________________

        //On regle la position de l'index.
        if(IndexGMDloyalists > ListGMDloyalists.Count - 1)
        {
            // With 7 characters and index 7, this gives 6; with an empty list it gives -1, reset
            // to 0 just below.
            IndexGMDloyalists = ListGMDloyalists.Count -1;
        }
        if(IndexGMDloyalists < 0)
        {
            IndexGMDloyalists = 0;
        }

        start = IndexGMDloyalists;
        // Each slot k from 0 to 4 is shown only when start + k <= max.
        max = ListGMDloyalists.Count - 1;

        if(ListGMDloyalists.Count > 0)
        {
            //CandidateGMDloyalists1
            if(start <= max)
            {                
                CandidateGMDloyalists1.SetActive(true);                
                CandidateGMDloyalists1PJ = ListGMDloyalists[start];
                CandidateGMDloyalists1Img.sprite = CandidateGMDloyalists1PJ.miniPortrait;
                // Needs the character's faction set, since its Drapeau sprite is read.
                CandidateGMDloyalists1Flag.sprite = CandidateGMDloyalists1PJ.faction.Drapeau;
                CandidateGMDloyalists1name.text = I18n.DisplayText(CandidateGMDloyalists1PJ.nom);
                // Enables or disables this slot by the character's post count at fill time.
                ResoleveMaxPosts(CandidateGMDloyalists1PJ, CandidateGMDloyalists1);

            }

            //CandidateGMDloyalists2
            if(start + 1 <= max)
            {               
                CandidateGMDloyalists2.SetActive(true);                
                CandidateGMDloyalists2PJ = ListGMDloyalists[start+1];
                CandidateGMDloyalists2Img.sprite = CandidateGMDloyalists2PJ.miniPortrait;
                CandidateGMDloyalists2Flag.sprite = CandidateGMDloyalists2PJ.faction.Drapeau;
                CandidateGMDloyalists2name.text = I18n.DisplayText(CandidateGMDloyalists2PJ.nom);
                ResoleveMaxPosts(CandidateGMDloyalists2PJ, CandidateGMDloyalists2);

            }

            //Candidat3
            if(start + 2 <= max)
            {
                
                CandidateGMDloyalists3.SetActive(true);                
                CandidateGMDloyalists3PJ = ListGMDloyalists[start+2];
                CandidateGMDloyalists3Img.sprite = CandidateGMDloyalists3PJ.miniPortrait;
                CandidateGMDloyalists3Flag.sprite = CandidateGMDloyalists3PJ.faction.Drapeau;
                CandidateGMDloyalists3name.text = I18n.DisplayText(CandidateGMDloyalists3PJ.nom);
                ResoleveMaxPosts(CandidateGMDloyalists3PJ, CandidateGMDloyalists3);

            }

            //Candidat4
            if(start + 3 <= max)
            {
                
                CandidateGMDloyalists4.SetActive(true);                
                CandidateGMDloyalists4PJ = ListGMDloyalists[start+3];
                CandidateGMDloyalists4Img.sprite = CandidateGMDloyalists4PJ.miniPortrait;
                CandidateGMDloyalists4Flag.sprite = CandidateGMDloyalists4PJ.faction.Drapeau;
                CandidateGMDloyalists4name.text = I18n.DisplayText(CandidateGMDloyalists4PJ.nom);
                ResoleveMaxPosts(CandidateGMDloyalists4PJ, CandidateGMDloyalists4);

            }

            //Candidat5
            if(start + 4 <= max)
            {
                
                CandidateGMDloyalists5.SetActive(true);                
                CandidateGMDloyalists5PJ = ListGMDloyalists[start+4];
                CandidateGMDloyalists5Img.sprite = CandidateGMDloyalists5PJ.miniPortrait;
                
                CandidateGMDloyalists5Flag.sprite = CandidateGMDloyalists5PJ.faction.Drapeau;
                CandidateGMDloyalists5name.text = I18n.DisplayText(CandidateGMDloyalists5PJ.nom);
                ResoleveMaxPosts(CandidateGMDloyalists5PJ, CandidateGMDloyalists5);

            }


        }

        //gestion des fleches
        if(ListGMDloyalists.Count <= 5)
        {
            // With five or fewer loyalists, both arrows are hidden because all of them already fit
            // in the slots.
            ArrowFederalistCandidateGMDloyalists.SetActive(false);
            ArrowLegitimateOfficialsCandidateGMDloyalists.SetActive(false);
        }
        else
        {
            ArrowFederalistCandidateGMDloyalists.SetActive(true);
            ArrowLegitimateOfficialsCandidateGMDloyalists.SetActive(true);
        }

    }

    /// <summary>
    /// Same steps as Fill_Federalist_Slots, filtered on LegitimateOfficials and driven by
    /// IndexLegitimateOfficials.
    /// </summary>
    public void Fill_LegitimateOfficials_Slots()
    {
        ListLegitimateOfficials = new List<PnjManager>();
        int start;
        int max;


        //_____________________________________________________________________________________________________________________________
        //On Remplit la liste avec les pnjs de ce gouvernement.
        foreach (PnjManager character in Cantongov.GetListAffiliatedCharacters())
        {
            // Tests only the LegitimateOfficials flag on each affiliated character.
            if (character.LegitimateOfficials)
            {
                ListLegitimateOfficials.Add(character);
            }
            

        }

        //__________________________________________________________________________________________________________
        //On desactive tout les candidatsWho est

        CandidateLegitimateOfficials1.SetActive(false);
        CandidateLegitimateOfficials2.SetActive(false);
        CandidateLegitimateOfficials3.SetActive(false);
        CandidateLegitimateOfficials4.SetActive(false);
        CandidateLegitimateOfficials5.SetActive(false);

        //___________________________________________________________________________________________________

        //On regle la position de l'index.
        if(IndexLegitimateOfficials > ListLegitimateOfficials.Count - 1)
        {
            // An empty list gives -1 here, which the following check turns into 0.
            IndexLegitimateOfficials = ListLegitimateOfficials.Count -1;
        }
        if(IndexLegitimateOfficials < 0)
        {
            IndexLegitimateOfficials = 0;
        }

        start = IndexLegitimateOfficials;
        // With 3 characters and start 0, max is 2, so slots 1 to 3 are filled and slots 4 and 5
        // stay hidden.
        max = ListLegitimateOfficials.Count - 1;

        if(ListLegitimateOfficials.Count > 0)
        {
            //CandidateLegitimateOfficials1
            if(start <= max)
            {                
                CandidateLegitimateOfficials1.SetActive(true);                
                CandidateLegitimateOfficials1PJ = ListLegitimateOfficials[start];
                CandidateLegitimateOfficials1Img.sprite = CandidateLegitimateOfficials1PJ.miniPortrait;
                // Needs the character's faction set, since its Drapeau sprite is read.
                CandidateLegitimateOfficials1Flag.sprite = CandidateLegitimateOfficials1PJ.faction.Drapeau;
                CandidateLegitimateOfficials1name.text = I18n.DisplayText(CandidateLegitimateOfficials1PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials1PJ, CandidateLegitimateOfficials1);

            }

            //CandidateLegitimateOfficials2
            if(start + 1 <= max)
            {               
                CandidateLegitimateOfficials2.SetActive(true);                
                CandidateLegitimateOfficials2PJ = ListLegitimateOfficials[start+1];
                CandidateLegitimateOfficials2Img.sprite = CandidateLegitimateOfficials2PJ.miniPortrait;
                CandidateLegitimateOfficials2Flag.sprite = CandidateLegitimateOfficials2PJ.faction.Drapeau;
                CandidateLegitimateOfficials2name.text = I18n.DisplayText(CandidateLegitimateOfficials2PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials2PJ, CandidateLegitimateOfficials2);

            }

            //Candidat3
            if(start + 2 <= max)
            {
                
                CandidateLegitimateOfficials3.SetActive(true);                
                CandidateLegitimateOfficials3PJ = ListLegitimateOfficials[start+2];
                CandidateLegitimateOfficials3Img.sprite = CandidateLegitimateOfficials3PJ.miniPortrait;
                CandidateLegitimateOfficials3Flag.sprite = CandidateLegitimateOfficials3PJ.faction.Drapeau;
                CandidateLegitimateOfficials3name.text = I18n.DisplayText(CandidateLegitimateOfficials3PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials3PJ, CandidateLegitimateOfficials3);

            }

            //Candidat4
            if(start + 3 <= max)
            {
                
                CandidateLegitimateOfficials4.SetActive(true);                
                CandidateLegitimateOfficials4PJ = ListLegitimateOfficials[start+3];
                CandidateLegitimateOfficials4Img.sprite = CandidateLegitimateOfficials4PJ.miniPortrait;
                CandidateLegitimateOfficials4Flag.sprite = CandidateLegitimateOfficials4PJ.faction.Drapeau;
                CandidateLegitimateOfficials4name.text = I18n.DisplayText(CandidateLegitimateOfficials4PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials4PJ, CandidateLegitimateOfficials4);

            }

            //Candidat5
            if(start + 4 <= max)
            {
                
                CandidateLegitimateOfficials5.SetActive(true);                
                CandidateLegitimateOfficials5PJ = ListLegitimateOfficials[start+4];
                CandidateLegitimateOfficials5Img.sprite = CandidateLegitimateOfficials5PJ.miniPortrait;
                
                CandidateLegitimateOfficials5Flag.sprite = CandidateLegitimateOfficials5PJ.faction.Drapeau;
                CandidateLegitimateOfficials5name.text = I18n.DisplayText(CandidateLegitimateOfficials5PJ.nom);
                ResoleveMaxPosts(CandidateLegitimateOfficials5PJ, CandidateLegitimateOfficials5);

            }


        }

        //gestion des fleches
        if(ListLegitimateOfficials.Count <= 5)
        {
            // With five or fewer characters, both arrows are hidden.
            ArrowFederalistCandidateLegitimateOfficials.SetActive(false);
            ArrowLegitimateOfficialsCandidateLegitimateOfficials.SetActive(false);
        }
        else
        {
            ArrowFederalistCandidateLegitimateOfficials.SetActive(true);
            ArrowLegitimateOfficialsCandidateLegitimateOfficials.SetActive(true);
        }

    }

    

    /// <summary>
    /// Same steps as the other Fill methods, for characters with none of the three flags. Together
    /// with those filters, this places every affiliated character in at least one of the four
    /// lists.
    /// </summary>
    public void Fill_Others_Slots()
    {
        ListOther = new List<PnjManager>();
        int start;
        int max;


        //_____________________________________________________________________________________________________________________________
        //On Remplit la liste avec les pnjs de ce gouvernement.
        foreach (PnjManager character in Cantongov.GetListAffiliatedCharacters())
        {
            // True only when Federalist, GMD_loyalist and LegitimateOfficials are all false.
            if (character.Federalist == false && character.GMD_loyalist == false && character.LegitimateOfficials == false)
            {
                ListOther.Add(character);
            }
            

        }

        //__________________________________________________________________________________________________________
        //On desactive tout les candidatsWho est

        CandidateOther1.SetActive(false);
        CandidateOther2.SetActive(false);
        CandidateOther3.SetActive(false);
        CandidateOther4.SetActive(false);
        CandidateOther5.SetActive(false);

        //___________________________________________________________________________________________________

        //On regle la position de l'index.
        if(IndexOther > ListOther.Count - 1)
        {
            // Same clamping as the other groups: an empty list gives -1, reset to 0 just below.
            IndexOther = ListOther.Count -1;
        }
        if(IndexOther < 0)
        {
            IndexOther = 0;
        }

        start = IndexOther;
        max = ListOther.Count - 1;

        if(ListOther.Count > 0)
        {
            //CandidateOther1
            if(start <= max)
            {                
                CandidateOther1.SetActive(true);                
                CandidateOther1PJ = ListOther[start];
                // Unlike the other groups, no flag sprite is assigned here, so this branch never
                // reads the character's faction.
                CandidateOther1Img.sprite = CandidateOther1PJ.miniPortrait;
                CandidateOther1name.text = I18n.DisplayText(CandidateOther1PJ.nom);
                // Enables or disables this slot by the character's post count at fill time.
                ResoleveMaxPosts(CandidateOther1PJ, CandidateOther1);

            }

            //CandidateOther2
            if(start + 1 <= max)
            {               
                CandidateOther2.SetActive(true);                
                CandidateOther2PJ = ListOther[start+1];
                CandidateOther2Img.sprite = CandidateOther2PJ.miniPortrait;
                CandidateOther2name.text = I18n.DisplayText(CandidateOther2PJ.nom);
                ResoleveMaxPosts(CandidateOther2PJ, CandidateOther2);

            }

            //Candidat3
            if(start + 2 <= max)
            {
                
                CandidateOther3.SetActive(true);                
                CandidateOther3PJ = ListOther[start+2];
                CandidateOther3Img.sprite = CandidateOther3PJ.miniPortrait;
                CandidateOther3name.text = I18n.DisplayText(CandidateOther3PJ.nom);
                ResoleveMaxPosts(CandidateOther3PJ, CandidateOther3);

            }

            //Candidat4
            if(start + 3 <= max)
            {
                
                CandidateOther4.SetActive(true);                
                CandidateOther4PJ = ListOther[start+3];
                CandidateOther4Img.sprite = CandidateOther4PJ.miniPortrait;
                CandidateOther4name.text = I18n.DisplayText(CandidateOther4PJ.nom);
                ResoleveMaxPosts(CandidateOther4PJ, CandidateOther4);

            }

            //Candidat5
            if(start + 4 <= max)
            {
                
                CandidateOther5.SetActive(true);                
                CandidateOther5PJ = ListOther[start+4];
                CandidateOther5Img.sprite = CandidateOther5PJ.miniPortrait;
                CandidateOther5name.text = I18n.DisplayText(CandidateOther5PJ.nom);
                ResoleveMaxPosts(CandidateOther5PJ, CandidateOther5);

            }


        }

        //gestion des fleches
        if(ListOther.Count <= 5)
        {
            // With five or fewer characters, both arrows are hidden.
            ArrowFederalistCandidateOther.SetActive(false);
            ArrowLegitimateOfficialsCandidateOther.SetActive(false);
        }
        else
        {
            ArrowFederalistCandidateOther.SetActive(true);
            ArrowLegitimateOfficialsCandidateOther.SetActive(true);
        }

    }


    /// <summary>
    /// With three or more posts, the slot's button is disabled and its UI_Infobulle InfobulleValue
    /// is set to "cantoccupymorejobs"; below three, the slot is enabled with "clicktopromote".
    /// Example: 2 posts keeps the slot clickable, 3 disables it. Both branches set both values
    /// because slots are reused for different characters as the user scrolls. The slot GameObject
    /// must carry both components.
    /// </summary>
    void ResoleveMaxPosts(PnjManager pj, GameObject Candidatslot)
    {
        // The count is read when slots are filled; a pick that adds a post does not re-run this
        // check until the next Fill call.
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
    /// Replaces the candidate view with the Balance view and builds its text from Cantongov's
    /// LegitimateOfficials, Federalist and GMDloyalists tallies. Each check appends an
    /// I18n.DisplayText string, so several texts can be shown at once.
    /// </summary>
    public void UpdateBalance()
    {
        Candidats.SetActive(false);
        Infobulle.SetActive(false);
        Balance.SetActive(true);

        // Accumulator for the appended texts; they are joined with no separator, so any spacing
        // between them has to come from the returned strings.
        string GMDloyalistsOver = "";
        
        
        
        // The first two checks form one if/else chain, so at most one of OfficialRecognition and
        // NoOfficialRecognition is added. The later checks are independent of each other.
        if(Cantongov.LegitimateOfficials >= 10)
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("OfficialRecognition");
        }
        else if (Cantongov.LegitimateOfficials + Cantongov.Federalist <= 8 || Cantongov.GMDloyalists >= 10)
        {
            // Reached when LegitimateOfficials is below 10 and either LegitimateOfficials +
            // Federalist is 8 or less, or GMDloyalists is 10 or more. Example: LegitimateOfficials
            // 9, Federalist 2, GMDloyalists 12 gives a sum of 11, which is above 8, but 12 >= 10,
            // so this text is added.
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("NoOfficialRecognition");
        }

        // These two GMD thresholds leave a gap: 15 or more adds SunYatSenToy, below 11 adds
        // LoyaltynotRewarded, and 11 to 14 adds neither.
        if(Cantongov.GMDloyalists >= 15)
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("SunYatSenToy");
        }

        if(Cantongov.GMDloyalists < 11)
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("LoyaltynotRewarded");
        }


        // All three tallies must be under their limits. Example: LegitimateOfficials 7,
        // GMDloyalists 9, Federalist 7 adds LoyaltynotRewarded and then GMDEquilibrium, and
        // nothing from the first chain, since 14 > 8 and 9 < 10.
        if(Cantongov.LegitimateOfficials < 8 && Cantongov.GMDloyalists < 10 && Cantongov.Federalist < 8)
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("GMDEquilibrium");
        }

        // The test is strictly above 8, so a Federalist tally of exactly 8 adds neither this text
        // nor GMDEquilibrium, which needs Federalist below 8.
        if(Cantongov.Federalist > 8)
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("FederalistParty");
        }

        //si vide;on est idéal
        if(GMDloyalistsOver == "")
        {
            GMDloyalistsOver = GMDloyalistsOver + I18n.DisplayText("PerfectEquilibrium");
        }






        // Assigned once at the end, replacing any earlier balance text.
        Balancedetail.text = GMDloyalistsOver;

    }

    /// <summary>
    /// Called by every Pick method after the character's job and flag have been changed locally.
    /// Cantongov.RefreshCamembos runs before UpdateBalance reads the Cantongov tallies. When
    /// online, the two RPCs target RpcTarget.Others, which excludes the local client, so this
    /// machine does not apply the change a second time.
    /// </summary>
    void MajAffichageBalance(PnjManager perso)
    {
        Cantongov.RefreshCamembos();        
        UpdateBalance();        
        // Offline play skips both RPCs; the local changes already made by the Pick method stand
        // alone.
        if(Photon.Pun.PhotonNetwork.IsConnected == true)
        {
            // Sends the flag's current value, which can be true from an earlier pick even when
            // this pick did not set it.
            perso.photonView.RPC("SetGeneralissimo", Photon.Pun.RpcTarget.Others, perso.generalissimo);
            // Remote clients receive the same post key that the Pick method already passed to the
            // local AddJob.
            perso.photonView.RPC("AddJob", Photon.Pun.RpcTarget.Others, PostToFill);
        }
  
    }


    
    /// <summary>
    /// Promotes the character held in Federalist slot 1: adds PostToFill as a job, sets
    /// generalissimo when that post is GvtGeneralissimoPost, then refreshes and, when online, syncs
    /// through MajAffichageBalance. The other nineteen Pick methods follow these same steps for
    /// their own slot's PJ field.
    /// </summary>
    void PickFederalist1()
    {
        PnjManager personnagechanger = CandidateFederalist1PJ;
        personnagechanger.AddJob(PostToFill);
        // String equality on the two post keys decides whether this pick also makes the character
        // generalissimo.
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        // Runs after both local changes, so the balance text and the RPCs see the updated
        // character.
        MajAffichageBalance(personnagechanger);
        
    }
    /// <summary>
    /// Same steps, for the character in Federalist slot 2.
    /// </summary>
    void PickFederalist2()
    {
        PnjManager personnagechanger = CandidateFederalist2PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Federalist slot 3.
    /// </summary>
    void PickFederalist3()
    {
        PnjManager personnagechanger = CandidateFederalist3PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Federalist slot 4.
    /// </summary>
    void PickFederalist4()
    {
        PnjManager personnagechanger = CandidateFederalist4PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Federalist slot 5, which holds a character only when the list has at least
    /// start + 5 entries.
    /// </summary>
    void PickFederalist5()
    {
        PnjManager personnagechanger = CandidateFederalist5PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }

    /// <summary>
    /// Same steps as PickFederalist1, for the character in GMD loyalist slot 1.
    /// </summary>
    void PickGMDloyalists1()
    {
        PnjManager personnagechanger = CandidateGMDloyalists1PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);     

    }
    /// <summary>
    /// Same steps, for GMD loyalist slot 2.
    /// </summary>
    void PickGMDloyalists2()
    {
        PnjManager personnagechanger = CandidateGMDloyalists2PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for GMD loyalist slot 3.
    /// </summary>
    void PickGMDloyalists3()
    {
        PnjManager personnagechanger = CandidateGMDloyalists3PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for GMD loyalist slot 4.
    /// </summary>
    void PickGMDloyalists4()
    {
        PnjManager personnagechanger = CandidateGMDloyalists4PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for GMD loyalist slot 5.
    /// </summary>
    void PickGMDloyalists5()
    {
        PnjManager personnagechanger = CandidateGMDloyalists5PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }

    /// <summary>
    /// Same steps as PickFederalist1, for the character in legitimate officials slot 1.
    /// </summary>
    void PickLegitimateOfficials1()
    {
        PnjManager personnagechanger = CandidateLegitimateOfficials1PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for legitimate officials slot 2.
    /// </summary>
    void PickLegitimateOfficials2()
    {
        PnjManager personnagechanger = CandidateLegitimateOfficials2PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for legitimate officials slot 3.
    /// </summary>
    void PickLegitimateOfficials3()
    {
        PnjManager personnagechanger = CandidateLegitimateOfficials3PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for legitimate officials slot 4.
    /// </summary>
    void PickLegitimateOfficials4()
    {
        PnjManager personnagechanger = CandidateLegitimateOfficials4PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for legitimate officials slot 5.
    /// </summary>
    void PickLegitimateOfficials5()
    {
        PnjManager personnagechanger = CandidateLegitimateOfficials5PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }

    /// <summary>
    /// Same steps as PickFederalist1, for the character in Other slot 1.
    /// </summary>
    void PickOther1()
    {
        PnjManager personnagechanger = CandidateOther1PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Other slot 2.
    /// </summary>
    void PickOther2()
    {
        PnjManager personnagechanger = CandidateOther2PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Other slot 3.
    /// </summary>
    void PickOther3()
    {
        PnjManager personnagechanger = CandidateOther3PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Other slot 4.
    /// </summary>
    void PickOther4()
    {
        PnjManager personnagechanger = CandidateOther4PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }
    /// <summary>
    /// Same steps, for Other slot 5.
    /// </summary>
    void PickOther5()
    {
        PnjManager personnagechanger = CandidateOther5PJ;
        personnagechanger.AddJob(PostToFill);
        if(GvtGeneralissimoPost == PostToFill)
        { 
            personnagechanger.generalissimo = true;
        }

        MajAffichageBalance(personnagechanger);
    }




      

    





    /// <summary>
    /// Moves the Federalist window forward by one character and refills. With 7 characters,
    /// repeated clicks stop at index 6, where only slot 1 is shown, because Fill_Federalist_Slots
    /// clamps anything higher back to 6.
    /// </summary>
    void Federalist_Arrow_Next()
    {
        IndexFederalistists = IndexFederalistists + 1;
        Fill_Federalist_Slots();
    }

    /// <summary>
    /// Moves back by one; from 0 the index becomes -1, which Fill_Federalist_Slots resets to 0.
    /// </summary>
    void Federalist_Arrow_Previous()
    {
        IndexFederalistists = IndexFederalistists - 1;
        Fill_Federalist_Slots();
    }


    /// <summary>
    /// Moves the GMD loyalist window forward by one; Fill_GMD_Slots clamps the index to Count - 1.
    /// </summary>
    void GMDloyalists_Arrow_Next()
    {
        IndexGMDloyalists = IndexGMDloyalists + 1;
        Fill_GMD_Slots();
    }

    /// <summary>
    /// Moves back by one; Fill_GMD_Slots turns -1 back into 0.
    /// </summary>
    void GMDloyalists_Arrow_Previous()
    {
        IndexGMDloyalists = IndexGMDloyalists - 1;
        Fill_GMD_Slots();
    }


    /// <summary>
    /// Moves the legitimate officials window forward by one; the Fill call clamps it to Count - 1.
    /// </summary>
    void LegitimateOfficials_Arrow_Next()
    {
        IndexLegitimateOfficials = IndexLegitimateOfficials + 1;
        Fill_LegitimateOfficials_Slots();
    }

    /// <summary>
    /// Moves back by one; the Fill call turns -1 back into 0.
    /// </summary>
    void LegitimateOfficials_Arrow_Previous()
    {
        IndexLegitimateOfficials = IndexLegitimateOfficials - 1;
        Fill_LegitimateOfficials_Slots();
    }



    /// <summary>
    /// Moves the Other window forward by one; Fill_Others_Slots clamps it to Count - 1.
    /// </summary>
    void Other_Arrow_Next()
    {
        IndexOther = IndexOther + 1;
        Fill_Others_Slots();
    }

    /// <summary>
    /// Moves back by one; Fill_Others_Slots turns -1 back into 0.
    /// </summary>
    void Other_Arrow_Previous()
    {
        IndexOther = IndexOther - 1;
        Fill_Others_Slots();
    }
     

    // Update is called once per frame
    void Update()
    {

    }
}
