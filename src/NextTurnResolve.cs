using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fin de tour : le bouton tour suivant résout le tour (IA, districts, armées, gouvernements) puis
/// passe au tour suivant. En ligne, chaque joueur envoie SendTurnFinished ; le master résout quand
/// tous ont fini, ou à la fin du compte à rebours quand plus de la moitié ont fini.
/// </summary>
public class NextTurnResolve : MonoBehaviourPunCallbacks
{
    public static NextTurnResolve nextTurn;

    public Button btnNextTurn;
    public TextMeshProUGUI DateUI;
    public Transform PJList; // les personnages (PnjManager)
    public GameObject EcranFinal; // écran de fin de partie (textes de VictoryManager)
    public float CountDownSeconds = 60f;

    private bool countDownRunning;

    void Awake()
    {
        nextTurn = this;
    }

    void Start()
    {
        btnNextTurn.onClick.AddListener(NextTurn);
    }

    public void NextTurn()
    {
        // le bouton est verrouillé pendant les insurrections (ActionsManager.ShanghaiUprisingLaunch, .ShanghaiConcessionsReclaim, .CantonUprisingLaunch, UprisingManager)
        if (btnNextTurn.interactable == false)
        {
            return;
        }
        if (GameSetUp.setup.Turn >= GameSetUp.setup.EndTurn)
        {
            EndGame();
            return;
        }

        // les listes des rapports (CharacterArrested, CharacterDead, CharacterAI...) ont été lues
        // pendant le tour : elles repartent vides pour celui qui se résout, sauf celles dont un rapport
        // attend encore (panneau ouvert, AddDialogueTosubFaction) : le routeur les lit par la fin
        DialoguesManager dm = DialoguesManager.manager;
        List<string> enAttente = dm.ListDialogues.Skip(dm.numeroDialogue).ToList();
        foreach (FactionManager faction in ListManager.manager.GetListFactions())
        {
            faction.pjsArrestedThisTurn.Clear();
            faction.pjsAvoidedEnemyThisTurn.Clear();
            faction.pjsEscapedGunFightThisTurn.Clear();
            if (!enAttente.Contains("CharacterDead")) faction.pjsKilledThisTurn.Clear();
            if (!enAttente.Contains("CharacterAI")) faction.pjsAIThisTurn.Clear();
        }

        if (PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SendTurnFinished", RpcTarget.All, true);
        }
        else
        {
            ResolveTurn();
            ChangeTurn();
        }
    }

    /// <summary>
    /// Le travail du tour, fait une seule fois (par le master en ligne) : les hooks envoient
    /// eux-mêmes leurs résultats aux autres joueurs.
    /// </summary>
    void ResolveTurn()
    {
        // les personnages de l'IA jouent leur tour, comme le joueur a joué le sien
        AIManager.manager.ResolveAITurn();

        List<ProvinceSpots> districts = new List<ProvinceSpots>();
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            if (district.province != null && district.province.playable)
            {
                districts.Add(district);
            }
        }

        // les réformes finies changent les revenus (SetAllRevenuesBonus) avant qu'ils soient versés
        foreach (ProvinceSpots district in districts) { district.ResolvePolicies(); }
        // les revenus avant les soldes : ResolvePay paie sur l'argent du trésorier
        foreach (ProvinceSpots district in districts) { district.ResolveRevenus(); }
        // les déserteurs deviennent des bandits et l'agitation marque checkRevolte
        foreach (ProvinceSpots district in districts) { district.ResolveGarrisons(); }
        foreach (ProvinceSpots district in districts) { district.ResolveCatastrophe(); }
        // une catastrophe de ce tour bloque le gain de vitalité
        foreach (ProvinceSpots district in districts) { district.ResolveGainVitalite(); }
        // en ligne, les Spawn... de SpawnUnitsManager ne font rien apparaître (ils rendent null) et les hooks
        // s'en servent sans test : ce qui fait apparaître des unités (bandits, révoltes, Wuhan) ne se résout que hors ligne
        bool spawns = PhotonNetwork.IsConnected == false;
        if (spawns) foreach (ProvinceSpots district in districts) { district.ResolveBandits(); }
        // ResolveRadicals marque checkRevolte, que ResolveRebels lit
        foreach (ProvinceSpots district in districts) { district.ResolveRadicals(); }
        if (spawns) foreach (ProvinceSpots district in districts) { district.ResolveRebels(); }

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.provinceSpots != null && unit.manpower > 0)
            {
                unit.ResolveSpies();
            }
            else
            {
                // une armée dissoute ou hors carte n'est plus espionnée
                unit.ResetSpyLists();
                if (PhotonNetwork.IsConnected)
                {
                    unit.photonView.RPC("ResetSpyLists", RpcTarget.Others);
                }
            }
        }

        // les postes suivent les morts, arrestations et nominations du tour
        foreach (GovernmentManager gov in ListManager.manager.GetListGovernment())
        {
            gov.RefreshAllGovOffices();
        }
        // PickCandidate lit ListeCandidats[1] sans test
        ManageWuhanGovernment wuhan = DiplomacyManager.diplomacy.WuhanManager;
        if (spawns && wuhan != null && wuhan.Wuhangov != null && wuhan.Wuhangov.isActive && wuhan.ListeCandidats.Count >= 2)
        {
            wuhan.ManageBalanceEffects();
        }
    }

    /// <summary>
    /// Chez chaque joueur : le tour suivant commence.
    /// </summary>
    [PunRPC]
    void ChangeTurn()
    {
        countDownRunning = false;
        foreach (Transform pnj in PJList)
        {
            PnjManager perso = pnj.GetComponent<PnjManager>();
            if (perso)
            {
                perso.HasFinishedTurn = false;
                // un seul échange de ressources par tour (ExchangePanel)
                perso.ExchangeDone = false;
                // l'énergie revient chaque tour, à la valeur de création (CharacterManager) ; les
                // gains au-delà (grève étudiante, échange, triche) ne sont pas repris
                int energie = 3 + (perso.Education == "rue" ? 1 : 0) + (perso.endurant ? 1 : 0) - (perso.maladif ? 1 : 0);
                if (perso.isDead == false && perso.Exiled == false && perso.Energie < energie)
                {
                    perso.Energie = energie;
                }
            }
        }
        // une armée n'est bloquée (Pinned) que pour le tour
        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            unit.Pinned = false;
        }

        GameSetUp.setup.Turn = GameSetUp.setup.Turn + 1;
        DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
        GameSetUp.setup.DateUI.text = DateUI.text;

        if (PlayerPrefs.GetInt("Autosave", 0) == 1)
        {
            // MenuManager.AutoSave est privée
            GameSetUp.setup.menumanager.gameObject.SendMessage("AutoSave");
        }

        if (GameSetUp.setup.Turn >= GameSetUp.setup.EndTurn)
        {
            EndGame();
        }
        else if (DialoguesManager.manager.numeroDialogue < DialoguesManager.manager.ListDialogues.Count)
        {
            DialoguesManager.manager.verifierSiNouveauDialogue(true);
        }
    }

    /// <summary>
    /// VictoryManager met à jour l'écran final à chaque frame et montre ContinueBtn quand
    /// Turn == EndTurn ; Continue() repousse EndTurn et le bouton tour suivant reprend.
    /// </summary>
    void EndGame()
    {
        EcranFinal.SetActive(true);
    }

    List<PnjManager> GetListPlayers()
    {
        List<PnjManager> players = new List<PnjManager>();
        foreach (Transform pnj in PJList)
        {
            PnjManager pj = pnj.GetComponent<PnjManager>();
            if (pj && pj.isDead == false && (pj == GameSetUp.setup.PJ || pj.ActifAsOtherPlayer))
            {
                players.Add(pj);
            }
        }
        return players;
    }

    public bool CheckIfAllPlayersHaveFinishedTheirTurns()
    {
        foreach (PnjManager pj in GetListPlayers())
        {
            if (pj.HasFinishedTurn == false)
            {
                return false;
            }
        }
        return true;
    }

    public bool CheckIfMoreThanHalfOfPlayersHaveFinishedTheirTurns()
    {
        List<PnjManager> players = GetListPlayers();
        int finished = 0;
        foreach (PnjManager pj in players)
        {
            if (pj.HasFinishedTurn)
            {
                finished++;
            }
        }
        return finished * 2 > players.Count;
    }

    /// <summary>
    /// Master : résout le tour puis fait passer tous les joueurs au tour suivant.
    /// </summary>
    public void MultiplayerChangeTurn()
    {
        ResolveTurn();
        photonView.RPC("ChangeTurn", RpcTarget.All);
    }

    public void MasterStartsCountDown()
    {
        if (countDownRunning == false)
        {
            countDownRunning = true;
            StartCoroutine(CountDown(GameSetUp.setup.Turn));
        }
    }

    IEnumerator CountDown(int turn)
    {
        yield return new WaitForSeconds(CountDownSeconds);
        // le tour a pu changer entre-temps (tous ont fini)
        if (countDownRunning && turn == GameSetUp.setup.Turn && CheckIfMoreThanHalfOfPlayersHaveFinishedTheirTurns())
        {
            countDownRunning = false;
            MultiplayerChangeTurn();
        }
    }
}
