/*
 * Drives the player's exchange screen: fixed resource exchanges through ExchangeRessources
 * buttons, and transfers of influence, money and partisans to up to six other members of the
 * player's sub-faction. RefreshPanel is the single redraw path. It re-evaluates every exchange
 * button, resets the subtitle and rebuilds the character slots, and it runs again after each
 * exchange or transfer. Pending transfer amounts live in InterCharacterTrade objects. The slot
 * rebuild clears them and binds them to characters. InterCharacterTransfer applies them and, when
 * connected through Photon, pushes the new totals to the other clients.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class ExchangePanel : MonoBehaviour
{
    public GameObject panel;
    public TextMeshProUGUI maintitle;
    public TextMeshProUGUI subtitle;
    public string maintitletxt;
    public string subtitletxt;
    public string doneSubtitletxt;

    [Space(5)]
    public characterPanel charactersheet;

    [Space(5)]
    [Header("Exchange Face")]
    [Space(5)]
    public Button TradeFace1;
    public Button TradeFace2;
    public Button TradeFace3;
    [Header("Exchange Money")]
    [Space(5)]
    public Button TradeMoney1;
    public Button TradeMoney2;
    public Button TradeMoney3;
    [Header("Exchange Partisans")]
    [Space(5)]
    public Button TradePartisans1;
    public Button TradePartisans2;
    public Button TradePartisans3;
    public Button TradePartisans4;
    /// <summary>
    /// Built in Start from the ten exchange buttons; RefreshPanel walks it to update each button's
    /// state.
    /// </summary>
    public List<Button> listeBtns;

    public characterPanel panelPerso;

    [Header("Advanced Exchanges")]
    [Space(5)]
    public UI_Infobulle infobulle;
    /// <summary>
    /// Slot roots for the other characters: slot n shows the n-th member left after the player is
    /// removed from the faction list, and it is hidden when there are fewer members.
    /// </summary>
    public GameObject exchangesCharacter1;
    public GameObject exchangesCharacter2;
    public GameObject exchangesCharacter3;
    public GameObject exchangesCharacter4;
    public GameObject exchangesCharacter5;
    public GameObject exchangesCharacter6;

    public Image SelectedCharacterImage;

    public Image Character1Image;
    public Image Character2Image;
    public Image Character3Image;
    public Image Character4Image;
    public Image Character5Image;
    public Image Character6Image;
    [Space(5)]
    public TextMeshProUGUI NameCharacter1;
    public TextMeshProUGUI NameCharacter2;
    public TextMeshProUGUI NameCharacter3;
    public TextMeshProUGUI NameCharacter4;
    public TextMeshProUGUI NameCharacter5;
    public TextMeshProUGUI NameCharacter6;
    [Space(5)]
    public TextMeshProUGUI FaceSelectedCharacter;
    public TextMeshProUGUI MoneySelectedCharacter;
    public TextMeshProUGUI SupportersSelectedCharacter;

    public TextMeshProUGUI FaceCharacter1;
    public TextMeshProUGUI MoneyCharacter1;
    public TextMeshProUGUI SupportersCharacter1;

    public TextMeshProUGUI FaceCharacter2;
    public TextMeshProUGUI MoneyCharacter2;
    public TextMeshProUGUI SupportersCharacter2;

    public TextMeshProUGUI FaceCharacter3;
    public TextMeshProUGUI MoneyCharacter3;
    public TextMeshProUGUI SupportersCharacter3;

    public TextMeshProUGUI FaceCharacter4;
    public TextMeshProUGUI MoneyCharacter4;
    public TextMeshProUGUI SupportersCharacter4;

    public TextMeshProUGUI FaceCharacter5;
    public TextMeshProUGUI MoneyCharacter5;
    public TextMeshProUGUI SupportersCharacter5;

    public TextMeshProUGUI FaceCharacter6;
    public TextMeshProUGUI MoneyCharacter6;
    public TextMeshProUGUI SupportersCharacter6;

    /// <summary>
    /// Per-slot transfer state; a trade whose perso is null is skipped when transferring.
    /// </summary>
    public InterCharacterTrade trade1;
    public InterCharacterTrade trade2;
    public InterCharacterTrade trade3;
    public InterCharacterTrade trade4;
    public InterCharacterTrade trade5;
    public InterCharacterTrade trade6;

    /// <summary>
    /// Every total and every transfer goes through this list, so a slot's trade must be in it to
    /// count.
    /// </summary>
    public List<InterCharacterTrade> ListeCharacterTrade;


    [Space(5)]
    public Button IntercharacterTransfer;

    public Button close;

    public SwitchPJ_Hub switchhub;

    // Start is called before the first frame update
    void Start()
    {
        // The button list has to exist before RefreshPanel, which iterates it and would throw on a
        // null list.
        populateBtnList();
        RefreshPanel();
        SetTexts();

        IntercharacterTransfer.onClick.AddListener(InterCharacterTransfer);
        close.onClick.AddListener(Close);
    }
    void populateBtnList()
    {
        listeBtns = new List<Button>();
        listeBtns.Add(TradeFace1);
        listeBtns.Add(TradeFace2);
        listeBtns.Add(TradeFace3);

        listeBtns.Add(TradeMoney1);
        listeBtns.Add(TradeMoney2);
        listeBtns.Add(TradeMoney3);

        listeBtns.Add(TradePartisans1);
        listeBtns.Add(TradePartisans2);
        listeBtns.Add(TradePartisans3);
        listeBtns.Add(TradePartisans4);
    }
    void SetTexts()
    {
        maintitle.text = I18n.DisplayText(maintitletxt);
        // The subtitle switches once the player has used a fixed exchange, which is why it is
        // re-read on every refresh.
        if(GameSetUp.setup.PJ.ExchangeDone)
        {
            subtitle.text = I18n.DisplayText(doneSubtitletxt);
        }
        else
        {
            subtitle.text = I18n.DisplayText(subtitletxt);
        }
    }

    public void RefreshPanel()
    {
        foreach (Button btn in listeBtns)
        {
            // Only buttons carrying an ExchangeRessources component are re-evaluated; that
            // component decides from current resources whether the button stays shown.
            if (btn.gameObject.GetComponent<ExchangeRessources>())
            {
                btn.gameObject.GetComponent<ExchangeRessources>().SetInteractable();
            }
        }
        SetTexts();
        panelPerso.SetPanelJoueur();
        SetExchangesBetweenCharaters();
    }

    public void SetExchangesBetweenCharaters()
    {
        //on crée la ligne la liste des facetions amies du pj
        List<PnjManager> ListePj = GameSetUp.setup.PJ.faction.GetListSelectedPlayerSubFactionMembers();

        // A transfer costs one energy, so the confirm button is only enabled while the player has
        // some, and the tooltip key changes to match.
        if (GameSetUp.setup.PJ.Energie > 0)
        {
            infobulle.InfobulleValue = "validateRessoureTransfer";
            IntercharacterTransfer.interactable = true;
        }
        else
        {
            infobulle.InfobulleValue = "DontvalidateRessoureTransfer";
            IntercharacterTransfer.interactable = false;
        }

        // Clearing every trade first means an unfilled slot keeps no old target, and any amounts
        // entered before a refresh are dropped, including right after a transfer.
        foreach (InterCharacterTrade trade in ListeCharacterTrade)
        {
            trade.perso = null;
            trade.FaceToTransfer = 0;
            trade.MoneyToTransfer = 0;
            trade.PartisansToTransfer = 0;
        }

        // With an empty list nothing below runs, so the slots keep whatever they showed before.
        if (ListePj.Count > 0)
        {
            // The player is removed so the slots list only other members. Example: a list of four
            // including the player gives countPJ 3, so slots 1 to 3 are filled and 4 to 6 stay
            // hidden.
            ListePj.Remove(GameSetUp.setup.PJ);
            int countPJ = ListePj.Count;
            //on affiche l'image et les stats du pj
            SelectedCharacterImage.sprite = GameSetUp.setup.PJ.miniPortrait;
            FaceSelectedCharacter.text = GameSetUp.setup.PJ.Influence.ToString();
            MoneySelectedCharacter.text = GameSetUp.setup.PJ.Argent.ToString();
            SupportersSelectedCharacter.text = GameSetUp.setup.PJ.Partisans.ToString();


            // on commence par tout désactiver
            exchangesCharacter1.SetActive(false);
            exchangesCharacter2.SetActive(false);
            exchangesCharacter3.SetActive(false);
            exchangesCharacter4.SetActive(false);
            exchangesCharacter5.SetActive(false);
            exchangesCharacter6.SetActive(false);

            // These tests are independent rather than else-if, so every slot up to countPJ gets
            // filled; members beyond the sixth are not shown.
            if (countPJ >= 6)
            {
                exchangesCharacter6.SetActive(true);
                Character6Image.sprite = ListePj[5].miniPortrait;
                NameCharacter6.text = I18n.DisplayText(ListePj[5].nom);
                FaceCharacter6.text = ListePj[5].Influence.ToString();
                MoneyCharacter6.text = ListePj[5].Argent.ToString();
                SupportersCharacter6.text = ListePj[5].Partisans.ToString();
                trade6.perso = ListePj[5];
            }
            if (countPJ >= 5)
            {
                exchangesCharacter5.SetActive(true);
                Character5Image.sprite = ListePj[4].miniPortrait;
                NameCharacter5.text = I18n.DisplayText(ListePj[4].nom);
                FaceCharacter5.text = ListePj[4].Influence.ToString();
                MoneyCharacter5.text = ListePj[4].Argent.ToString();
                SupportersCharacter5.text = ListePj[4].Partisans.ToString();
                trade5.perso = ListePj[4];
            }
            if (countPJ >= 4)
            {
                exchangesCharacter4.SetActive(true);
                Character4Image.sprite = ListePj[3].miniPortrait;
                NameCharacter4.text = I18n.DisplayText(ListePj[3].nom);
                FaceCharacter4.text = ListePj[3].Influence.ToString();
                MoneyCharacter4.text = ListePj[3].Argent.ToString();
                SupportersCharacter4.text = ListePj[3].Partisans.ToString();
                trade4.perso = ListePj[3];
            }
            if (countPJ >= 3)
            {
                exchangesCharacter3.SetActive(true);
                Character3Image.sprite = ListePj[2].miniPortrait;
                NameCharacter3.text = I18n.DisplayText(ListePj[2].nom);
                FaceCharacter3.text = ListePj[2].Influence.ToString();
                MoneyCharacter3.text = ListePj[2].Argent.ToString();
                SupportersCharacter3.text = ListePj[2].Partisans.ToString();
                trade3.perso = ListePj[2];
            }
            if (countPJ >= 2)
            {
                exchangesCharacter2.SetActive(true);
                Character2Image.sprite = ListePj[1].miniPortrait;
                NameCharacter2.text = I18n.DisplayText(ListePj[1].nom);
                FaceCharacter2.text = ListePj[1].Influence.ToString();
                MoneyCharacter2.text = ListePj[1].Argent.ToString();
                SupportersCharacter2.text = ListePj[1].Partisans.ToString();
                trade2.perso = ListePj[1];
            }
            if (countPJ >= 1)
            {
                exchangesCharacter1.SetActive(true);
                Character1Image.sprite = ListePj[0].miniPortrait;
                NameCharacter1.text = I18n.DisplayText(ListePj[0].nom);
                FaceCharacter1.text = ListePj[0].Influence.ToString();
                MoneyCharacter1.text = ListePj[0].Argent.ToString();
                SupportersCharacter1.text = ListePj[0].Partisans.ToString();
                trade1.perso = ListePj[0];
            }
        }      
    }

    public int GetTotalFaceToTransfer()
    {
        // Sums pending influence over every trade, including unbound ones, whose amounts are zero
        // after a slot rebuild.
        int Total = 0;
        foreach (InterCharacterTrade trade in ListeCharacterTrade)
        {
            Total += trade.FaceToTransfer;
        }
        return Total;
    }

    public int GetTotalMoneyToTransfer()
    {
        int Total = 0;
        foreach (InterCharacterTrade trade in ListeCharacterTrade)
        {
            Total += trade.MoneyToTransfer;
        }
        return Total;
    }

    public int GetTotalPartisansToTransfer()
    {
        int Total = 0;
        foreach (InterCharacterTrade trade in ListeCharacterTrade)
        {
            Total += trade.PartisansToTransfer;
        }
        return Total;
    }

    void InterCharacterTransfer()
    {
        SoundManager.manager.MakePaySound();
        // One energy is charged per confirmation, however many trades carry amounts.
        GameSetUp.setup.PJ.Energie--;
        foreach (InterCharacterTrade trade in ListeCharacterTrade)
        {
            // Each bound trade moves its amounts from the player to its character and then zeroes
            // them, so a second confirmation with no new input moves nothing.
            if (trade.perso != null)
            {
                trade.perso.Influence += trade.FaceToTransfer;
                trade.perso.Argent += trade.MoneyToTransfer;
                trade.perso.Partisans += trade.PartisansToTransfer;
                GameSetUp.setup.PJ.Influence -= trade.FaceToTransfer;
                GameSetUp.setup.PJ.Argent -= trade.MoneyToTransfer;
                GameSetUp.setup.PJ.Partisans -= trade.PartisansToTransfer;
                trade.FaceToTransfer = 0;
                trade.MoneyToTransfer = 0;
                trade.PartisansToTransfer = 0;
            }
            // Absolute totals are sent rather than deltas, so the other clients overwrite their
            // copies with this client's values.
            if(PhotonNetwork.IsConnected && trade.perso != null)
            {
                trade.perso.photonView.RPC("SetInfluencePJ", RpcTarget.Others, trade.perso.Influence);
                trade.perso.photonView.RPC("SetArgentPJ", RpcTarget.Others, trade.perso.Argent);
                trade.perso.photonView.RPC("SetPartisansPJ", RpcTarget.Others, trade.perso.Partisans);
            }
            
        }
        // The player's own totals are sent once after the loop, after all trades have been
        // subtracted.
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetInfluencePJ", RpcTarget.Others, GameSetUp.setup.PJ.Influence);
            GameSetUp.setup.PJ.photonView.RPC("SetArgentPJ", RpcTarget.Others, GameSetUp.setup.PJ.Argent);
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ", RpcTarget.Others, GameSetUp.setup.PJ.Partisans);
        }
        // Redraws the buttons and slots against the new totals and energy.
        RefreshPanel();
    }

    public void Close()
    {
        SoundManager.manager.MakeClicSound();
        // The hub panels are refreshed before hiding, so they reflect any exchange made here.
        switchhub.RefreshPanels();
        panel.SetActive(false);
        // The hover flag is only cleared when no other panel is still open; otherwise it stays
        // set.
        if (NavigationManager.manager.CheckIfPanelOpen() == false)
        {
            NavigationManager.manager.is_UI_Hover = false;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
