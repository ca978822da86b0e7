/*
 * Drives one post slot on a government screen. SetUp finds the character holding the post and
 * fills in the name, portrait, flag and a faction-colour bar. It also decides whether the hire and
 * fire buttons show and whether firing is allowed. FirePerso charges the player character's
 * Energie and Influence, strips the post locally (and over Photon when connected), then calls
 * SetUp again and asks the GovernmentManager to refresh. HirePerso hands the post name to the
 * diplomacy screen that matches the government. Pointer enter and exit show and hide a tooltip
 * keyed on the post.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class GovPostManagement : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// Compared by reference against the governments held by SetUpAssociations to choose the colour
    /// rules and the hiring screen; its Controller decides whether the player may act on the post
    /// at all.
    /// </summary>
    public GovernmentManager gov;
    [Space(20)]
    public TextMeshProUGUI TexteNameMan;
    public TextMeshProUGUI TextePost;
    [Space(2)]
    public TextMeshProUGUI TexteCostToFire;
    [Space(20)]
    public string post;
    /// <summary>
    /// Shorter display key; when it is null or empty, SetUp shows post instead.
    /// </summary>
    public string shortername;
    public PnjManager pj;
    public Image portrait;
    public Sprite vacancyImage;
    public string vacancytext;
    public GameObject BtnHire;
    public GameObject BtnFire;
    [Space(20)]
    public Button Fire;
    /// <summary>
    /// Subtracted from the player character's Energie when firing; SetUp disables Fire while
    /// Energie is below it.
    /// </summary>
    public int EnergieCostToFire;
    /// <summary>
    /// Charged against the player character's Influence when firing; there is no separate face
    /// stat.
    /// </summary>
    public int FaceCostToFire;
    public UI_Infobulle FireInfobulle;
    [Space(20)]
    public Button Hire;
    [Space(20)]
    public Color colorCCP;
    public Color colorLeft;
    public Color colorCenter;
    public Color colorRight;
    public Color colorOthers;
    [Space(5)]
    public Color colorFederalist;
    public Color colorGMDloyals;
    public Color colorOfficials;
    [Space(5)]
    public Color colorMajorFactions;
    public Color colorOfficialsBeijing;
    [Space(5)]
    public Color colorGuangxi;
    [Space(5)]
    public Image FactionWeight;
    public int postweight;
    [Space(5)]
    public Image flag;
    [Space(5)]
    public GameObject PostInfobulle;
    public TextMeshProUGUI PostInfobulletxt;
    private void Start()
    {
        // Hire may be left unassigned, so its listener is added only when present; Fire must
        // always be assigned.
        Fire.onClick.AddListener(FirePerso);
        if (Hire != null)
            Hire.onClick.AddListener(HirePerso);
    }

    public void SetUp()
    {
        // Both null and empty shortername fall back to post.
        if (shortername != null && shortername != "")
            TextePost.text = I18n.DisplayText(shortername);
        else
            TextePost.text = I18n.DisplayText(post);


        // Reset to the neutral colour first, so a vacancy or a holder matching none of the
        // government rules shows colorOthers.
        FactionWeight.color = colorOthers;
        // Cleared before the search so a previous holder never survives a refresh; when several
        // characters match, the last one in the list wins.
        pj = null;
        foreach (PnjManager perso in ListManager.manager.GetListPersos())
            if (perso.TestSiJob(post) && !perso.Exiled && !perso.isDead && !perso.Arrested)
            {
                if (perso.Available || !perso.HorsJeu)//if its the pj or an already assigned perso we put the pj
                {
                    pj = perso;
                }
            }
        // Vacant post: offer hiring, hide firing and the flag, and show the vacancy text and
        // image.
        if (pj == null)
        {
            if (BtnHire != null)
                BtnHire.SetActive(true);
            BtnFire.SetActive(false);
            TexteNameMan.text = I18n.DisplayText(vacancytext);
            portrait.sprite = vacancyImage;
            if (flag != null)
                flag.gameObject.SetActive(false);
        }

        else
        {
            if (BtnHire != null)
                BtnHire.SetActive(false);
            BtnFire.SetActive(true);
            TexteNameMan.text = I18n.DisplayText(pj.nom);
            portrait.sprite = pj.miniPortrait;
            if (flag != null)
            {
                flag.gameObject.SetActive(true);
                flag.sprite = pj.faction.Drapeau;
            }

            // Colour rules differ per government; a government matching no branch keeps
            // colorOthers.
            if (gov == SetUpAssociations.setup.CantonGovernment || gov == SetUpAssociations.setup.WuhanGovernment)
            {
                // The communist faction outranks the Left, Right and Center flags, which are
                // tested in that order.
                if (pj.faction.nom == "factionCommuniste")
                    FactionWeight.color = colorCCP;
                else if (pj.Left)
                    FactionWeight.color = colorLeft;
                else if (pj.Right)
                    FactionWeight.color = colorRight;
                else if (pj.Center)
                    FactionWeight.color = colorCenter;

            }
            else if (gov == SetUpAssociations.setup.CantonGovernment1920)
            {
                if (pj.Federalist)
                    FactionWeight.color = colorFederalist;
                else if (pj.GMD_loyalist)
                    FactionWeight.color = colorGMDloyals;
                else if (pj.LegitimateOfficials)
                    FactionWeight.color = colorOfficials;
            }

            else if (gov == SetUpAssociations.setup.PekinGovernment)
            {
                // A holder from the player's own subfaction shows that faction's colour with alpha
                // forced to 1, so the bar is opaque whatever alpha the faction colour carries.
                if(pj.subfaction == GameSetUp.setup.PJ.subfaction)
                {
                    Color c = pj.faction.factionColor;
                    c.a = 1;
                    FactionWeight.color = c;
                }
                else if (pj.faction == SetUpAssociations.setup.factionCliqueAnhui || pj.faction == SetUpAssociations.setup.FactionCliqueZhili || pj.faction == SetUpAssociations.setup.FactionFengtien)
                {
                    // Within the three major cliques, only members of a clique other than the
                    // player's get colorMajorFactions; the player's own clique members fall
                    // through to the officials or neutral colours.
                    if(pj.faction != GameSetUp.setup.PJ.faction)
                        FactionWeight.color = colorMajorFactions;
                    else if(pj.LegitimateOfficials)
                        FactionWeight.color = colorOfficialsBeijing;
                    else
                        FactionWeight.color = colorOthers;
                }
                else if(pj.LegitimateOfficials)
                    FactionWeight.color = colorOfficialsBeijing;
                else
                    FactionWeight.color = colorOthers;
            }
            else if (gov == SetUpAssociations.setup.AnguoGovernment)
            {
                // Order matters: Anguojun members first, then its allies as neutral, then
                // legitimate officials or faction-less characters in the Beijing officials colour.
                if (pj.faction == SetUpAssociations.setup.FactionAnguojun)
                    FactionWeight.color = colorMajorFactions;
                else if (pj.faction.CheckAlliance(SetUpAssociations.setup.FactionAnguojun))
                    FactionWeight.color = colorOthers;
                else if(pj.LegitimateOfficials || pj.faction == SetUpAssociations.setup.FactionNone)
                    FactionWeight.color = colorOfficialsBeijing;
                else
                    FactionWeight.color = colorOthers;
            }
            else if (gov == SetUpAssociations.setup.NanjingGovernment)
            {
                // Province outranks faction here, so a Guangxi native in the Guominjun still shows
                // colorGuangxi.
                if (pj.province == SetUpAssociations.setup.Guangxi)
                    FactionWeight.color = colorGuangxi;
                else if (pj.faction == SetUpAssociations.setup.FactionGuominjun)
                    FactionWeight.color = SetUpAssociations.setup.FactionGuominjun.factionColor;
                else if (pj.faction == SetUpAssociations.setup.FactionShanxiClique)
                    FactionWeight.color = SetUpAssociations.setup.FactionShanxiClique.factionColor;
                else if (pj.Left)
                    FactionWeight.color = colorLeft;
                else if (pj.Right)
                    FactionWeight.color = colorRight;
                else if (pj.Center)
                    FactionWeight.color = colorCenter;
                else
                    FactionWeight.color = colorOthers;
            }


            // The player character cannot dismiss itself, so the button is disabled with its own
            // tooltip key.
            if (GameSetUp.setup.PJ == pj)
            {
                Fire.interactable = false;
                FireInfobulle.InfobulleValue = "cantfireyourself";
            }

            else if (GameSetUp.setup.PJ.Energie >= EnergieCostToFire && GameSetUp.setup.PJ.Influence >= FaceCostToFire)
            {
                Fire.interactable = true;
                FireInfobulle.InfobulleValue = "firethatcharacter";
            }
            else
            {
                Fire.interactable = false;
                FireInfobulle.InfobulleValue = "notenoughresourcestofire";
            }

        }
        // Runs after both branches and overrides them: when another faction controls the
        // government, both buttons are hidden whether or not the post is vacant.
        if (gov.Controller != GameSetUp.setup.PJ.faction)
        {
            if (BtnHire != null)
                BtnHire.SetActive(false);
            BtnFire.SetActive(false);
        }
    }

    public void FirePerso()
    {
        // A click on a vacant slot does nothing, since SetUp left pj null.
        if (pj != null)
        {
            pj.RemoveJob(post);
            GameSetUp.setup.PJ.Energie = GameSetUp.setup.PJ.Energie - EnergieCostToFire;
            GameSetUp.setup.PJ.Influence = GameSetUp.setup.PJ.Influence - FaceCostToFire;
            // When connected, the job removal and the new Influence value are broadcast to all
            // clients; Energie is only changed locally here.
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("RemoveJob", RpcTarget.All, post);
                GameSetUp.setup.PJ.photonView.RPC("SetInfluencePJ", RpcTarget.All, GameSetUp.setup.PJ.Influence);
            }

            // Rebuilds the slot from the new state, so the slot turns vacant unless another
            // character also matches the post.
            SetUp();
            gov.RefreshCamembos();
        }
    }
    public void HirePerso()
    {
        Debug.Log("yo A");
        // Each known government opens its own diplomacy manager, runs its Setup and then gives it
        // the post to fill; an unknown government only logs.
        if (gov == SetUpAssociations.setup.CantonGovernment)
        {
            Debug.Log("yo B");
            DiplomacyManager.diplomacy.CantonManager.Setup();
            DiplomacyManager.diplomacy.CantonManager.PostToFill = post;
        }
        else if (gov == SetUpAssociations.setup.CantonGovernment1920)
        {
            Debug.Log("yo C");
            DiplomacyManager.diplomacy.CantonManager1920.Setup();
            DiplomacyManager.diplomacy.CantonManager1920.PostToFill = post;
        }
        else if (gov == SetUpAssociations.setup.PekinGovernment)
        {
            Debug.Log("yo D");
            DiplomacyManager.diplomacy.PekinManager.Setup();
            DiplomacyManager.diplomacy.PekinManager.PostToFill = post;
        }
        else if (gov == SetUpAssociations.setup.AnguoGovernment)
        {
            Debug.Log("yo E");
            DiplomacyManager.diplomacy.AnguoManager.Setup();
            DiplomacyManager.diplomacy.AnguoManager.PostToFill = post;
        }
        else if (gov == SetUpAssociations.setup.NanjingGovernment)
        {
            Debug.Log("yo E");
            DiplomacyManager.diplomacy.NanjingManager.Setup();
            DiplomacyManager.diplomacy.NanjingManager.PostToFill = post;
        }
        else
            Debug.Log("yo F");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (PostInfobulle != null)
        {
            // Tooltip key is post plus "bonus"; for example, post "war" looks up "warbonus".
            PostInfobulletxt.text = I18n.DisplayText(post + "bonus");
            PostInfobulle.SetActive(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (PostInfobulle != null)
        {
            PostInfobulle.SetActive(false);
        }
    }


    void Update()
    {

    }
}
