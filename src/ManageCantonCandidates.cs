/*
 * Drives a picker that fills one government post from the characters affiliated with Cantongov,
 * sorted into four columns: leftist, centrist, rightist and Communists-faction. Each column shows
 * a five-slot window that arrow buttons scroll. Setup resets every window and shows the candidate
 * panel. Each Fill_* method rebuilds its column's list, clamps its index and fills the slots, and
 * ResoleveMaxPosts locks any slot whose character already holds three or more posts. Clicking a
 * slot gives that character PostToFill, then MajAffichageBalance refreshes the government,
 * switches to the balance panel through UpdateBalance and, when online, replays the change on
 * other clients over Photon RPCs.
 */
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// UI references and both factions are assigned in the Inspector. Start dereferences every button
/// reference directly, so an unassigned one stops listener registration at that point.
/// </summary>
public class ManageCantonCandidates : MonoBehaviour
{
    /// <summary>
    /// Only UpdateBalance reads its pj. When pj is null, the autocrat check is skipped.
    /// </summary>
    public GovPostManagement President;
    /// <summary>
    /// GetListAffiliatedCharacters is read again on every fill, so the lists always match the
    /// current affiliations. UpdateBalance compares its Communists, Left, Center and Right counters
    /// and its Controller against fixed thresholds.
    /// </summary>
    public GovernmentManager Cantongov;
    /// <summary>
    /// The job given to whichever character is clicked. It is read at click time and is also the
    /// value sent to other clients through the AddJob RPC.
    /// </summary>
    public string PostToFill = "";
    /// <summary>
    /// When this equals PostToFill at click time, the picked character also gets generalissimo set
    /// to true. The handlers here only ever set that flag, never clear it.
    /// </summary>
    public string GvtGeneralissimoPost = "";
    /// <summary>
    /// Compared by reference with each character's faction. Members fill the communist column, are
    /// kept out of the centrist fallback, and take part in the controller and alliance checks of
    /// UpdateBalance.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// Used only in UpdateBalance, both as a possible controller and as the other side of
    /// Communists.CheckAlliance.
    /// </summary>
    public FactionManager GMD;
    [Space(10)]
    public GameObject Balance;
    public GameObject Candidats;

    /// <summary>
    /// Receives the final text assembled by UpdateBalance.
    /// </summary>
    public TextMeshProUGUI Balancedetail;

    /// <summary>
    /// Infobulle is hidden by UpdateBalance when the balance panel opens.
    /// </summary>
    [Space(10)]
    public GameObject Infobulle;

    /// <summary>
    /// Every column has five parallel slots: a root object, portrait, flag, the character shown,
    /// its button and its name label. Slot N shows the list entry at the column's index plus N
    /// minus 1.
    /// </summary>
    [Header("Leftist Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteLeftististCandidates;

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
    /// Each holds the character its slot currently shows and is rewritten by Fill_Leftist_Slots.
    /// The PickLeft handlers read these, so a click acts on whoever the last fill placed in that
    /// slot.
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
    /// Scroll buttons, shown only when the list holds more than five characters.
    /// </summary>
    public GameObject ArrowLeftCandidateLeft;
    public GameObject ArrowRightCandidateLeft;

    /// <summary>
    /// Rebuilt on every fill from the affiliated characters whose Left flag is true.
    /// </summary>
    public List<PnjManager> ListLeftists = new List<PnjManager>();
    /// <summary>
    /// Index of the first shown character. The fill keeps it in 0..Count-1, not 0..Count-5, so
    /// scrolling forward can leave fewer than five slots filled. Example: with 7 characters and
    /// index 6, only slot 1 shows.
    /// </summary>
    public int IndexLeftists;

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

    /// <summary>
    /// Tints set per slot. ColorCentrist marks characters whose Center flag is true, and
    /// ColorNeutral marks those that only reach the centrist list as unaligned.
    /// </summary>
    public Image ColorCandidateCenter1;
    public Image ColorCandidateCenter2;
    public Image ColorCandidateCenter3;
    public Image ColorCandidateCenter4;
    public Image ColorCandidateCenter5;
    public Color ColorCentrist;
    public Color ColorNeutral;

    public GameObject ArrowLeftCandidateCenter;
    public GameObject ArrowRightCandidateCenter;

    /// <summary>
    /// Holds Center-flagged characters plus the unaligned fallback built in Fill_Centrist_Slots.
    /// </summary>
    public List<PnjManager> ListCenter = new List<PnjManager>();
    public int IndexCenter;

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

    public GameObject ArrowLeftCandidateRight;
    public GameObject ArrowRightCandidateRight;

    /// <summary>
    /// Rebuilt on every fill from the affiliated characters whose Right flag is true.
    /// </summary>
    public List<PnjManager> ListRight = new List<PnjManager>();
    public int IndexRight;

    [Header("COmmunists Candidates")]
    [Space(10)]
    public TextMeshProUGUI TexteCommunistCandidates;

    public GameObject CandidateCoco1;
    public GameObject CandidateCoco2;
    public GameObject CandidateCoco3;
    public GameObject CandidateCoco4;
    public GameObject CandidateCoco5;

    public Image CandidateCoco1Img;
    public Image CandidateCoco2Img;
    public Image CandidateCoco3Img;
    public Image CandidateCoco4Img;
    public Image CandidateCoco5Img;

    public Image CandidateCoco1Flag;
    public Image CandidateCoco2Flag;
    public Image CandidateCoco3Flag;
    public Image CandidateCoco4Flag;
    public Image CandidateCoco5Flag;

    public PnjManager CandidateCoco1PJ;
    public PnjManager CandidateCoco2PJ;
    public PnjManager CandidateCoco3PJ;
    public PnjManager CandidateCoco4PJ;
    public PnjManager CandidateCoco5PJ;

    public Button CandidateCoco1Btn;
    public Button CandidateCoco2Btn;
    public Button CandidateCoco3Btn;
    public Button CandidateCoco4Btn;
    public Button CandidateCoco5Btn;

    public TextMeshProUGUI CandidateCoco1name;
    public TextMeshProUGUI CandidateCoco2name;
    public TextMeshProUGUI CandidateCoco3name;
    public TextMeshProUGUI CandidateCoco4name;
    public TextMeshProUGUI CandidateCoco5name;

    public GameObject ArrowLeftCandidateCoco;
    public GameObject ArrowRightCandidateCoco;

    /// <summary>
    /// Holds Communists-faction characters whose sovietniki flag is false. Their Left, Center and
    /// Right flags are not checked, so the same character can also appear in another column.
    /// </summary>
    public List<PnjManager> ListCoco = new List<PnjManager>();
    public int IndexCoco;


    /// <summary>
    /// Registers every click handler. The arrow objects must carry a Button component, because the
    /// result of GetComponent&lt;Button&gt;() is used without a null check.
    /// </summary>
    void Start()
    {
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

        CandidateCoco1Btn.onClick.AddListener(PickCoco1);
        CandidateCoco2Btn.onClick.AddListener(PickCoco2);
        CandidateCoco3Btn.onClick.AddListener(PickCoco3);
        CandidateCoco4Btn.onClick.AddListener(PickCoco4);
        CandidateCoco5Btn.onClick.AddListener(PickCoco5);

        ArrowLeftCandidateLeft.GetComponent<Button>().onClick.AddListener(Left_Arrow_Previous);
        ArrowRightCandidateLeft.GetComponent<Button>().onClick.AddListener(Left_Arrow_Next);

        ArrowLeftCandidateCenter.GetComponent<Button>().onClick.AddListener(Center_Arrow_Previous);
        ArrowRightCandidateCenter.GetComponent<Button>().onClick.AddListener(Center_Arrow_Next);

        ArrowLeftCandidateRight.GetComponent<Button>().onClick.AddListener(Right_Arrow_Previous);
        ArrowRightCandidateRight.GetComponent<Button>().onClick.AddListener(Right_Arrow_Next);

        ArrowLeftCandidateCoco.GetComponent<Button>().onClick.AddListener(Coco_Arrow_Previous);
        ArrowRightCandidateCoco.GetComponent<Button>().onClick.AddListener(Coco_Arrow_Next);
    }
    /// <summary>
    /// Resets every index to 0 before filling, so each column opens on list entries 0 to 4. The
    /// fills read Cantongov again, so calling Setup after the government changes shows the new
    /// affiliations.
    /// </summary>
    public void Setup()
    {
        IndexLeftists = 0;
        IndexCenter = 0;
        IndexRight = 0;
        IndexCoco = 0;

        Fill_Leftist_Slots();
        Fill_Centrist_Slots();
        Fill_Rightists_Slots();
        Fill_Cocos_Slots();

        Balance.SetActive(false);
        Candidats.SetActive(true);

    }
    /// <summary>
    /// Rebuilds ListLeftists, hides all five slots, clamps IndexLeftists, then reveals one slot per
    /// character from the index onward, up to five. Hiding everything first means a shorter list or
    /// a later window leaves no stale slot visible. Example with 7 characters and IndexLeftists 3:
    /// b is 6, so slots 1 to 4 show entries 3 to 6 and slot 5 stays hidden.
    /// </summary>
    public void Fill_Leftist_Slots()
    {
        // A fresh list rather than Clear(), so any reference to the previous list keeps its old
        // contents.
        ListLeftists = new List<PnjManager>();
        // Create lists of candidates
        foreach (PnjManager pj in Cantongov.GetListAffiliatedCharacters())
        {
            if (pj.Left == true)
            {
                ListLeftists.Add(pj);
            }
        }


        // Initiate all candidates icon
        CandidateLeft1.SetActive(false);
        CandidateLeft2.SetActive(false);
        CandidateLeft3.SetActive(false);
        CandidateLeft4.SetActive(false);
        CandidateLeft5.SetActive(false);
        // The clamp runs upper bound first. With an empty list the index becomes -1 and the next
        // test lifts it back to 0, and the Count > 0 guard then skips filling. Next at the last
        // index and Previous at 0 both clamp back, so they redraw the same window.
        if (IndexLeftists > ListLeftists.Count - 1)
        {
            IndexLeftists = ListLeftists.Count - 1;
        }
        if (IndexLeftists < 0)
        {
            IndexLeftists = 0;
        }

        // a is the first list index to show and b the last valid one. Slot k, from 1 to 5, is
        // shown only if a + k - 1 <= b.
        int a = IndexLeftists;
        int b = ListLeftists.Count - 1;
        if (ListLeftists.Count > 0)
        {

            if (a <= b)
            {
                CandidateLeft1.SetActive(true);
                CandidateLeft1PJ = ListLeftists[a];
                CandidateLeft1Img.sprite = CandidateLeft1PJ.miniPortrait;
                CandidateLeft1Flag.sprite = CandidateLeft1PJ.faction.Drapeau;
                CandidateLeft1name.text = I18n.DisplayText(CandidateLeft1PJ.nom);
                // Runs after the slot is filled, so its button state and tooltip key match this
                // character's current post count.
                ResoleveMaxPosts(CandidateLeft1PJ, CandidateLeft1);
            }
            if (a + 1 <= b)
            {

                CandidateLeft2.SetActive(true);
                CandidateLeft2PJ = ListLeftists[a + 1];
                CandidateLeft2Img.sprite = CandidateLeft2PJ.miniPortrait;
                CandidateLeft2Flag.sprite = CandidateLeft2PJ.faction.Drapeau;
                CandidateLeft2name.text = I18n.DisplayText(CandidateLeft2PJ.nom);
                ResoleveMaxPosts(CandidateLeft2PJ, CandidateLeft2);
            }
            if (a + 2 <= b)
            {
                CandidateLeft3.SetActive(true);
                CandidateLeft3PJ = ListLeftists[a + 2];
                CandidateLeft3Img.sprite = CandidateLeft3PJ.miniPortrait;
                CandidateLeft3Flag.sprite = CandidateLeft3PJ.faction.Drapeau;
                CandidateLeft3name.text = I18n.DisplayText(CandidateLeft3PJ.nom);
                ResoleveMaxPosts(CandidateLeft3PJ, CandidateLeft3);
            }
            if (a + 3 <= b)
            {
                CandidateLeft4.SetActive(true);
                CandidateLeft4PJ = ListLeftists[a + 3];
                CandidateLeft4Img.sprite = CandidateLeft4PJ.miniPortrait;
                CandidateLeft4Flag.sprite = CandidateLeft4PJ.faction.Drapeau;
                CandidateLeft4name.text = I18n.DisplayText(CandidateLeft4PJ.nom);
                ResoleveMaxPosts(CandidateLeft4PJ, CandidateLeft4);
            }
            if (a + 4 <= b)
            {
                CandidateLeft5.SetActive(true);
                CandidateLeft5PJ = ListLeftists[a + 4];
                CandidateLeft5Img.sprite = CandidateLeft5PJ.miniPortrait;
                CandidateLeft5Flag.sprite = CandidateLeft5PJ.faction.Drapeau;
                CandidateLeft5name.text = I18n.DisplayText(CandidateLeft5PJ.nom);
                ResoleveMaxPosts(CandidateLeft5PJ, CandidateLeft5);
            }

        }

        // The arrows depend only on list size, not on the index, so both stay visible even at
        // either end of the list.
        if (ListLeftists.Count > 5)
        {
            ArrowLeftCandidateLeft.SetActive(true);
            ArrowRightCandidateLeft.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateLeft.SetActive(false);
            ArrowRightCandidateLeft.SetActive(false);
        }

    }
    /// <summary>
    /// Uses the same windowing and clamping as Fill_Leftist_Slots, with two differences. The list
    /// also takes characters with no Left, Right or Center flag who are neither sovietniki nor in
    /// the Communists faction. Each slot's tint tells the two kinds apart.
    /// </summary>
    public void Fill_Centrist_Slots()
    {
        ListCenter = new List<PnjManager>();

        // Create list of candidates
        foreach (PnjManager pj in Cantongov.GetListAffiliatedCharacters())
        {
            // A Center-flagged character is added with no other test, so it can also sit in the
            // leftist, rightist or communist column.
            if (pj.Center == true)
            {
                ListCenter.Add(pj);
            }
            else
            if (!pj.sovietniki && !pj.Left && !pj.Right && pj.faction != Communists)
            {
                // Reached only when Center is false, for an unaligned, non-sovietniki character
                // outside the Communists faction. The if/else means no character is added twice in
                // this loop.
                ListCenter.Add(pj);
            }
        }


        // Initiate all candidates icon
        CandidateCenter1.SetActive(false);
        CandidateCenter2.SetActive(false);
        CandidateCenter3.SetActive(false);
        CandidateCenter4.SetActive(false);
        CandidateCenter5.SetActive(false);
        if (IndexCenter > ListCenter.Count-1)
        {
            IndexCenter = ListCenter.Count - 1;
        }
        if (IndexCenter < 0)
        {
            IndexCenter = 0;
        }

        int a = IndexCenter;
        int b = ListCenter.Count - 1;
        if (ListCenter.Count > 0)
        {
            if (a <= b)
            {
                CandidateCenter1.SetActive(true);
                CandidateCenter1PJ = ListCenter[a];
                CandidateCenter1Img.sprite = CandidateCenter1PJ.miniPortrait;
                CandidateCenter1Flag.sprite = CandidateCenter1PJ.faction.Drapeau;
                CandidateCenter1name.text = I18n.DisplayText(CandidateCenter1PJ.nom);
                // The Center flag alone decides the tint, so fallback entries get ColorNeutral.
                if (CandidateCenter1PJ.Center == true)
                {
                    ColorCandidateCenter1.color = ColorCentrist;
                }
                else
                {
                    ColorCandidateCenter1.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCenter1PJ, CandidateCenter1);
            }
            if (a + 1 <= b)
            {

                CandidateCenter2.SetActive(true);
                CandidateCenter2PJ = ListCenter[a + 1];
                CandidateCenter2Img.sprite = CandidateCenter2PJ.miniPortrait;
                CandidateCenter2Flag.sprite = CandidateCenter2PJ.faction.Drapeau;
                CandidateCenter2name.text = I18n.DisplayText(CandidateCenter2PJ.nom);
                if (CandidateCenter2PJ.Center == true)
                {
                    ColorCandidateCenter2.color = ColorCentrist;
                }
                else
                {
                    ColorCandidateCenter2.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCenter2PJ, CandidateCenter2);
            }
            if (a + 2 <= b)
            {
                CandidateCenter3.SetActive(true);
                CandidateCenter3PJ = ListCenter[a + 2];
                CandidateCenter3Img.sprite = CandidateCenter3PJ.miniPortrait;
                CandidateCenter3Flag.sprite = CandidateCenter3PJ.faction.Drapeau;
                CandidateCenter3name.text = I18n.DisplayText(CandidateCenter3PJ.nom);
                if (CandidateCenter3PJ.Center == true)
                {
                    ColorCandidateCenter3.color = ColorCentrist;
                }
                else
                {
                    ColorCandidateCenter3.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCenter3PJ, CandidateCenter3);
            }
            if (a + 3 <= b)
            {
                CandidateCenter4.SetActive(true);
                CandidateCenter4PJ = ListCenter[a + 3];
                CandidateCenter4Img.sprite = CandidateCenter4PJ.miniPortrait;
                CandidateCenter4Flag.sprite = CandidateCenter4PJ.faction.Drapeau;
                CandidateCenter4name.text = I18n.DisplayText(CandidateCenter4PJ.nom);
                if (CandidateCenter4PJ.Center == true)
                {
                    ColorCandidateCenter4.color = ColorCentrist;
                }
                else
                {
                    ColorCandidateCenter4.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCenter4PJ, CandidateCenter4);
            }
            if (a + 4 <= b)
            {
                CandidateCenter5.SetActive(true);
                CandidateCenter5PJ = ListCenter[a + 4];
                CandidateCenter5Img.sprite = CandidateCenter5PJ.miniPortrait;
                CandidateCenter5Flag.sprite = CandidateCenter5PJ.faction.Drapeau;
                CandidateCenter5name.text = I18n.DisplayText(CandidateCenter5PJ.nom);
                if (CandidateCenter5PJ.Center == true)
                {
                    ColorCandidateCenter5.color = ColorCentrist;
                }
                else
                {
                    ColorCandidateCenter5.color = ColorNeutral;
                }
                ResoleveMaxPosts(CandidateCenter5PJ, CandidateCenter5);
            }

        }

        if (ListCenter.Count > 5)
        {
            ArrowLeftCandidateCenter.SetActive(true);
            ArrowRightCandidateCenter.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateCenter.SetActive(false);
            ArrowRightCandidateCenter.SetActive(false);
        }

    }
    /// <summary>
    /// Uses the same windowing, clamping and arrow rule as the leftist column, over characters
    /// whose Right flag is true, with IndexRight as the window start.
    /// </summary>
    public void Fill_Rightists_Slots()
    {
        ListRight = new List<PnjManager>();
        // Create lists of candidates
        foreach (PnjManager pj in Cantongov.GetListAffiliatedCharacters())
        {
            if (pj.Right == true)
            {
                ListRight.Add(pj);
            }
        }


        // Initiate all candidates icon
        CandidateRight1.SetActive(false);
        CandidateRight2.SetActive(false);
        CandidateRight3.SetActive(false);
        CandidateRight4.SetActive(false);
        CandidateRight5.SetActive(false);
        if (IndexRight > ListRight.Count-1)
        {
            IndexRight = ListRight.Count - 1;
        }
        if (IndexRight < 0)
        {
            IndexRight = 0;
        }
        int a = IndexRight;
        int b = ListRight.Count - 1;

        if (ListRight.Count > 0)
        {

            if (a <= b)
            {
                CandidateRight1.SetActive(true);
                CandidateRight1PJ = ListRight[a];
                CandidateRight1Img.sprite = CandidateRight1PJ.miniPortrait;
                CandidateRight1Flag.sprite = CandidateRight1PJ.faction.Drapeau;
                CandidateRight1name.text = I18n.DisplayText(CandidateRight1PJ.nom);
                ResoleveMaxPosts(CandidateRight1PJ, CandidateRight1);
            }
            if (a + 1 <= b)
            {

                CandidateRight2.SetActive(true);
                CandidateRight2PJ = ListRight[a + 1];
                CandidateRight2Img.sprite = CandidateRight2PJ.miniPortrait;
                CandidateRight2Flag.sprite = CandidateRight2PJ.faction.Drapeau;
                CandidateRight2name.text = I18n.DisplayText(CandidateRight2PJ.nom);
                ResoleveMaxPosts(CandidateRight2PJ, CandidateRight2);
            }
            if (a + 2 <= b)
            {
                CandidateRight3.SetActive(true);
                CandidateRight3PJ = ListRight[a + 2];
                CandidateRight3Img.sprite = CandidateRight3PJ.miniPortrait;
                CandidateRight3Flag.sprite = CandidateRight3PJ.faction.Drapeau;
                CandidateRight3name.text = I18n.DisplayText(CandidateRight3PJ.nom);
                ResoleveMaxPosts(CandidateRight3PJ, CandidateRight3);
            }
            if (a + 3 <= b)
            {
                CandidateRight4.SetActive(true);
                CandidateRight4PJ = ListRight[a + 3];
                CandidateRight4Img.sprite = CandidateRight4PJ.miniPortrait;
                CandidateRight4Flag.sprite = CandidateRight4PJ.faction.Drapeau;
                CandidateRight4name.text = I18n.DisplayText(CandidateRight4PJ.nom);
                ResoleveMaxPosts(CandidateRight4PJ, CandidateRight4);
            }
            if (a + 4 <= b)
            {
                CandidateRight5.SetActive(true);
                CandidateRight5PJ = ListRight[a + 4];
                CandidateRight5Img.sprite = CandidateRight5PJ.miniPortrait;
                CandidateRight5Flag.sprite = CandidateRight5PJ.faction.Drapeau;
                CandidateRight5name.text = I18n.DisplayText(CandidateRight5PJ.nom);
                ResoleveMaxPosts(CandidateRight5PJ, CandidateRight5);
            }

        }

        if (ListRight.Count > 5)
        {
            ArrowLeftCandidateRight.SetActive(true);
            ArrowRightCandidateRight.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateRight.SetActive(false);
            ArrowRightCandidateRight.SetActive(false);
        }

    }

    /// <summary>
    /// Uses the same windowing over Communists-faction characters that are not sovietniki. The
    /// faction test compares references, so only characters whose faction is the exact
    /// FactionManager assigned to Communists qualify.
    /// </summary>
    public void Fill_Cocos_Slots()
    {
        ListCoco = new List<PnjManager>();
        // Create lists of candidates
        foreach (PnjManager pj in Cantongov.GetListAffiliatedCharacters())
        {
            if (pj.faction == Communists && !pj.sovietniki)
            {
                ListCoco.Add(pj);
            }
        }


        // Initiate all candidates icon
        CandidateCoco1.SetActive(false);
        CandidateCoco2.SetActive(false);
        CandidateCoco3.SetActive(false);
        CandidateCoco4.SetActive(false);
        CandidateCoco5.SetActive(false);
        if (IndexCoco > ListCoco.Count - 1)
        {
            IndexCoco = ListCoco.Count - 1;
        }
        if (IndexCoco < 0)
        {
            IndexCoco = 0;
        }
        int a = IndexCoco;
        int b = ListCoco.Count - 1;

        if (ListCoco.Count > 0)
        {

            if (a <= b)
            {
                CandidateCoco1.SetActive(true);
                CandidateCoco1PJ = ListCoco[a];
                CandidateCoco1Img.sprite = CandidateCoco1PJ.miniPortrait;
                CandidateCoco1Flag.sprite = CandidateCoco1PJ.faction.Drapeau;
                CandidateCoco1name.text = I18n.DisplayText(CandidateCoco1PJ.nom);
                ResoleveMaxPosts(CandidateCoco1PJ, CandidateCoco1);
            }
            if (a + 1 <= b)
            {

                CandidateCoco2.SetActive(true);
                CandidateCoco2PJ = ListCoco[a + 1];
                CandidateCoco2Img.sprite = CandidateCoco2PJ.miniPortrait;
                CandidateCoco2Flag.sprite = CandidateCoco2PJ.faction.Drapeau;
                CandidateCoco2name.text = I18n.DisplayText(CandidateCoco2PJ.nom);
                ResoleveMaxPosts(CandidateCoco2PJ, CandidateCoco2);
            }
            if (a + 2 <= b)
            {
                CandidateCoco3.SetActive(true);
                CandidateCoco3PJ = ListCoco[a + 2];
                CandidateCoco3Img.sprite = CandidateCoco3PJ.miniPortrait;
                CandidateCoco3Flag.sprite = CandidateCoco3PJ.faction.Drapeau;
                CandidateCoco3name.text = I18n.DisplayText(CandidateCoco3PJ.nom);
                ResoleveMaxPosts(CandidateCoco3PJ, CandidateCoco3);
            }
            if (a + 3 <= b)
            {
                CandidateCoco4.SetActive(true);
                CandidateCoco4PJ = ListCoco[a + 3];
                CandidateCoco4Img.sprite = CandidateCoco4PJ.miniPortrait;
                CandidateCoco4Flag.sprite = CandidateCoco4PJ.faction.Drapeau;
                CandidateCoco4name.text = I18n.DisplayText(CandidateCoco4PJ.nom);
                ResoleveMaxPosts(CandidateCoco4PJ, CandidateCoco4);
            }
            if (a + 4 <= b)
            {
                CandidateCoco5.SetActive(true);
                CandidateCoco5PJ = ListCoco[a + 4];
                CandidateCoco5Img.sprite = CandidateCoco5PJ.miniPortrait;
                CandidateCoco5Flag.sprite = CandidateCoco5PJ.faction.Drapeau;
                CandidateCoco5name.text = I18n.DisplayText(CandidateCoco5PJ.nom);
                ResoleveMaxPosts(CandidateCoco5PJ, CandidateCoco5);
            }

        }

        if (ListCoco.Count > 5)
        {
            ArrowLeftCandidateCoco.SetActive(true);
            ArrowRightCandidateCoco.SetActive(true);
        }
        else
        {
            ArrowLeftCandidateCoco.SetActive(false);
            ArrowRightCandidateCoco.SetActive(false);
        }

    }
    /// <summary>
    /// Locks the slot when the character already holds three or more posts and sets the slot's
    /// UI_Infobulle key to match. Both branches write both values because slots are reused across
    /// windows and characters. Example: a character with 2 posts gets an interactable slot, one
    /// with 3 gets a locked one. The Button and UI_Infobulle are fetched from the slot root object,
    /// so both must exist there.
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
    /// Switches to the balance panel and builds its text from Cantongov's counters, Communists'
    /// recognition of and alliance with GMD, the controller and the president. Most checks append
    /// their message, so several can appear together, but two checks assign instead. Example:
    /// Communists 4, Left 9, Right 3, controller GMD, recognized and allied. The sum 13 passes both
    /// the 9 and 12 tests, Right 3 fails its 12 test, and Communists &gt;= 3 passes, giving three
    /// messages.
    /// </summary>
    public void UpdateBalance()
    {
        Candidats.SetActive(false);
        Infobulle.SetActive(false);
        Balance.SetActive(true);
        // Stays empty only if no check fires, which is what the fallback further down tests.
        string str1 = "";
      
        //Check for Communist risk of hegemony
        if (Cantongov.Communists < 3 && Communists.recognizedGovernment == Cantongov && Communists.CheckAlliance(GMD))
            if (Cantongov.Controller == Communists || Cantongov.Controller == GMD)
                str1 = str1 + I18n.DisplayText("Kominterlikemorecocos");

        //Check for a cantons repercutions of the Wuhan GMD
        if (Cantongov.Communists + Cantongov.Left <= 10 && Cantongov.Right <= 10)
            if (Cantongov.Controller == Communists || Cantongov.Controller == GMD)
                str1 = str1 + I18n.DisplayText("GMDEquilibrium");
        // Unlike the two checks above, this test and the CPC hegemony test apply whatever the
        // controller is.
        if (Cantongov.Communists + Cantongov.Left >= 9)
            str1 = str1 + I18n.DisplayText("GMDrightisWorrying");
        // Requires the same recognition and alliance state as the Communists-count checks, plus
        // Right at 12 or more.
        if (Cantongov.Right >= 12 && Communists.recognizedGovernment == Cantongov && Communists.CheckAlliance(GMD))
            str1 = str1 + I18n.DisplayText("GMDtensionsariseWithCPC");
        if (Cantongov.Communists + Cantongov.Left >= 12)
            str1 = str1 + I18n.DisplayText("GMDCPCHegemony");
        // This is an assignment, not an append. Under a Communists or GMD controller with Left,
        // Center and Right all at 5 or less, every message added so far is dropped. The next check
        // can still append after it.
        if (Cantongov.Left <= 5 && Cantongov.Center <= 5 && Cantongov.Right <= 5)
        {
            if (Cantongov.Controller == Communists || Cantongov.Controller == GMD)
                str1 = I18n.DisplayText("GMDTooManyForeigners");
        }
               
        // With the Communists < 3 test at the top, the two Communists-count messages cannot both
        // appear, since a count is either below 3 or at least 3.
        if (Cantongov.Communists >= 3 && Communists.recognizedGovernment == Cantongov && Communists.CheckAlliance(GMD))
            str1 = str1 + I18n.DisplayText("Komintertoomuchcocos");
        // Applies only when no check fired, and the autocrat check below can still replace it.
        if ((str1 == ""))
        {
            str1 = I18n.DisplayText("GMDHealthyParty");
        }

        //Check for autocracy
        if ((Cantongov.Controller != Communists && Cantongov.Controller != GMD) && President.pj != null)
        {
            // Replaces the whole text, including the fallback, when the controller is neither
            // Communists nor GMD and the president is a warlord or a bandit.
            if (President.pj.warlord || President.pj.bandit)
			{
                str1 = I18n.DisplayText("GuangzhouGovAutocrat");
            }
        }
        
        
        Balancedetail.text = str1;

    }

    /// <summary>
    /// Called after a local pick. RefreshCamembos runs before UpdateBalance, so the counters the
    /// balance reads already include the new job. When connected, the character's generalissimo
    /// flag and PostToFill go to the other clients only. The Pick handler has already applied the
    /// change locally, so sending to Others keeps it from being applied twice here.
    /// </summary>
    void MajAffichageBalance(PnjManager perso)
    {
        Cantongov.RefreshCamembos();
        UpdateBalance();
        if (PhotonNetwork.IsConnected)
        {
            // Sends the flag's current value, true or false, so clients receive it even when this
            // post is not the generalissimo one.
            perso.photonView.RPC("SetGeneralissimo", RpcTarget.Others, perso.generalissimo);
            perso.photonView.RPC("AddJob", RpcTarget.Others, PostToFill);            
        }
    }

    /// <summary>
    /// Every Pick handler follows the same steps for its slot's character: AddJob locally, set
    /// generalissimo when PostToFill matches the generalissimo post, then refresh and replicate
    /// through MajAffichageBalance. Nothing here checks the three-post limit; only the slot button
    /// being non-interactable blocks that pick.
    /// </summary>
    void PickLeft1()
    {
        PnjManager pj = CandidateLeft1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);

    }
    void PickLeft2()
    {
        PnjManager pj = CandidateLeft2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickLeft3()
    {
        PnjManager pj = CandidateLeft3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickLeft4()
    {
        PnjManager pj = CandidateLeft4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickLeft5()
    {
        PnjManager pj = CandidateLeft5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }

    // Centers
    void PickCenter1()
    {
        // Same steps as PickLeft1 for the centrist slots. The character may be either
        // Center-flagged or an unaligned fallback entry.
        PnjManager pj = CandidateCenter1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCenter2()
    {
        PnjManager pj = CandidateCenter2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCenter3()
    {
        PnjManager pj = CandidateCenter3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCenter4()
    {
        PnjManager pj = CandidateCenter4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCenter5()
    {
        PnjManager pj = CandidateCenter5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }

    // Right
    void PickRight1()
    {
        // Same steps as PickLeft1 for the rightist slots.
        PnjManager pj = CandidateRight1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickRight2()
    {
        PnjManager pj = CandidateRight2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickRight3()
    {
        PnjManager pj = CandidateRight3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickRight4()
    {
        PnjManager pj = CandidateRight4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickRight5()
    {
        PnjManager pj = CandidateRight5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }

    // Coco
    void PickCoco1()
    {
        // Same steps as PickLeft1 for the communist slots.
        PnjManager pj = CandidateCoco1PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCoco2()
    {
        PnjManager pj = CandidateCoco2PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCoco3()
    {
        PnjManager pj = CandidateCoco3PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCoco4()
    {
        PnjManager pj = CandidateCoco4PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }
    void PickCoco5()
    {
        PnjManager pj = CandidateCoco5PJ;
        pj.AddJob(PostToFill);
        if (GvtGeneralissimoPost == PostToFill)
            pj.generalissimo = true;
        MajAffichageBalance(pj);
    }

    /// <summary>
    /// Arrow handlers only shift the index by one and redraw. The fill clamps the index, so going
    /// past either end redraws the same window instead of wrapping.
    /// </summary>
    void Left_Arrow_Next()
    {
        IndexLeftists += 1;
        Fill_Leftist_Slots();
    }
    void Left_Arrow_Previous()
    {
        IndexLeftists -= 1;
        Fill_Leftist_Slots();
    }
    /// <summary>
    /// Centrist arrows move IndexCenter by one and rebuild ListCenter, including the unaligned
    /// fallback entries.
    /// </summary>
    void Center_Arrow_Next()
    {
        IndexCenter += 1;
        Fill_Centrist_Slots();
    }
    void Center_Arrow_Previous()
    {
        IndexCenter -= 1;
        Fill_Centrist_Slots();
    }
    /// <summary>
    /// Rightist arrows move IndexRight by one and redraw that column only.
    /// </summary>
    void Right_Arrow_Next()
    {
        IndexRight += 1;
        Fill_Rightists_Slots();
    }
    void Right_Arrow_Previous()
    {
        IndexRight -= 1;
        Fill_Rightists_Slots();
    }
    /// <summary>
    /// Communist arrows move IndexCoco by one and redraw that column only, leaving the other
    /// windows where they were.
    /// </summary>
    void Coco_Arrow_Next()
    {
        IndexCoco += 1;
        Fill_Cocos_Slots();
    }
    void Coco_Arrow_Previous()
    {
        IndexCoco -= 1;
        Fill_Cocos_Slots();
    }

    private void Update()
    {
    }
}
