/*
 * Runs one turn of decisions for a union-organiser character in Shanghai: Resolve takes the acting
 * character and reads the global turn number plus that character's energy, influence, partisans
 * and money. From these it fires a sequence of ActionsManager actions against the tracked
 * factories, the SGT association and other fixed associations. Strike and union counts are
 * gathered first and reused by the strike and factory branches. Fixed turns trigger scripted
 * uprisings, through Photon RPCs to all clients when online and by direct calls offline. The
 * one-shot flags and the uprising counter live on the component between calls, so one instance
 * must handle the character across turns.
 */
using Michsky.UI.ModernUIPack;
using Photon.Pun;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class CCP_Unionist_ShanghaiAI : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Factories scanned each turn for strikes and union control, and the pool from which one
    /// target factory is picked.
    /// </summary>
    public List<AssociationManager> ListeUsines = new List<AssociationManager>();
    public List<AssociationManager> ListeQuartiers = new List<AssociationManager>();
    /// <summary>
    /// Concession factories; one is picked as a second target, but only on turns with no strike in
    /// the main factory list.
    /// </summary>
    public List<AssociationManager> ListeUsinesConcessions = new List<AssociationManager>();
	[Space(10)]
    public List<AssociationManager> ListeSangDePoulet = new List<AssociationManager>();

	public List<AssociationManager> ClubsOuvriers = new List<AssociationManager>();

	[Space(10)]

	public AssociationManager JiangsuCommity;
    /// <summary>
    /// A relation of 100 with SGT or JiangsuCommity is enough to launch the uprising on turns 827
    /// and 829.
    /// </summary>
    public AssociationManager SGT;
    public AssociationManager GouvernementMunicipalProvisoirShanghai;
    /// <summary>
    /// While its vitality is below 100, the character can speed it up on turns 830 and 831.
    /// </summary>
    public AssociationManager BaiChongxiHQ;

	[Space(10)]
	public bool ClaimedDone;
	/// <summary>
	/// Same one-shot rule for the general strike on SGT.
	/// </summary>
	public bool GreveGeneraleDone;
	[Space(10)]

	public List<UniteCombattante> listeArmees = new List<UniteCombattante>();
	[Space(5)]

	public int nbreInsurrections;

	void Start()
	{
	}

	public void Resolve(PnjManager perso)
	{
		if (GameSetUp.setup.Turn >= 830 && GameSetUp.setup.Turn <= 831)
		{
			// The same check is made three times in a row, so up to three speed-ups can happen in
			// one call; each block re-reads vitality, energy and influence, so later blocks are
			// skipped once one falls short.
			if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
			{
				ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
			}

			if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
			{
				ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
			}

			if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
			{
				ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
			}
		}

		// on compte les usines avec des grèves et les usines gérées par le syndicat
		int CPPcontroled = 0;
		int grevesEnCours = 0;
		// Unity's integer Random.Range excludes the upper bound, so this is 1 to 19; later
		// thresholds set the odds, e.g. <= 9 gives 9 chances in 19 and >= 18 gives 2 in 19.
		int FacteurSurprise = Random.Range(1, 20);
		foreach (AssociationManager usine in ListeUsines)
		{
			if (usine.enGreve)
			{
				grevesEnCours += 1;
			}
			if (usine.CPPunion)
			{
				CPPcontroled += 1;
			}
		}

		if (GameSetUp.setup.Turn == 827 && perso.Energie >= 1)
		{
			if (SGT.RelationsInfluenceurs[perso] >= 100 || JiangsuCommity.RelationsInfluenceurs[perso] >= 100)
			{
				// Launches only while the international concession zone's x scale is zero or
				// below.
				if (SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x <= 0)
				{
					nbreInsurrections += 1;

					if (PhotonNetwork.IsConnected)
					{
						// Online the faction is sent by name from perso, while
						// offline perso.faction is set directly.
						UprisingManager.manager.photonView.RPC("SetShanghaiUprisingFaction", RpcTarget.All, perso.faction.nom);
						ActionsManager.manager.photonView.RPC("LaunchShanghaiUprising", RpcTarget.All);
					}
					else
					{
						UprisingManager.manager.ShanghaiUprisingFaction = perso.faction;
						ActionsManager.manager.LaunchShanghaiUprising();
					}
				}
			}
		}

		if (GameSetUp.setup.Turn == 829 && perso.Energie >= 1)
		{
			if (SGT.RelationsInfluenceurs[perso] >= 100 || JiangsuCommity.RelationsInfluenceurs[perso] >= 100)
			{
				// The extra nbreInsurrections check makes this a fallback that fires only if turn
				// 827 launched nothing.
				if (SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x <= 0 && nbreInsurrections == 0)
				{

					nbreInsurrections += 1;

					if (PhotonNetwork.IsConnected)
					{
						UprisingManager.manager.photonView.RPC("SetShanghaiUprisingFaction", RpcTarget.All, perso.faction.nom);
						ActionsManager.manager.photonView.RPC("LaunchShanghaiUprising", RpcTarget.All);
					}
					else
					{
						UprisingManager.manager.ShanghaiUprisingFaction = perso.faction;
						ActionsManager.manager.LaunchShanghaiUprising();
					}
				}
			}
		}

		if (GameSetUp.setup.Turn == 831 && perso.Energie >= 1)
		{
			// Turn 831 needs no union relations and does not bump nbreInsurrections; it fires
			// while Shanghai is still owned by the warlord faction and the concession scale
			// condition holds.
			if (SetUpAssociations.setup.Shanghai.owner == SetUpAssociations.setup.WarlordSunChuanfang && SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x <= 0)
			{
				if (PhotonNetwork.IsConnected)
				{
					UprisingManager.manager.photonView.RPC("SetShanghaiUprisingFaction", RpcTarget.All, perso.faction.nom);
					ActionsManager.manager.photonView.RPC("LaunchShanghaiUprising", RpcTarget.All);
				}
				else
				{
					UprisingManager.manager.ShanghaiUprisingFaction = perso.faction;
					ActionsManager.manager.LaunchShanghaiUprising();
				}
			}


		}

		listeArmees = new List<UniteCombattante>();
		// on recrute des milices
		foreach (UniteCombattante ar in ListManager.manager.GetListArmees())
		{
			// Keeps only units this character controls in its current province with 1 to 574 men.
			if (ar.province == perso.Localisation && ar.Controller != null && ar.Controller == perso && ar.manpower > 0 && ar.manpower < 575)
			{
				listeArmees.Add(ar);
			}
		}
		// Sorting by manpower ascending makes orderedlist[0] the weakest unit; e.g. units of 400
		// and 120 men send the 120 one to recruitment.
		if (listeArmees.Count > 0 && FacteurSurprise <= 9)
		{
			var orderedlist = listeArmees.OrderBy(op => op.manpower).ToList();
			ActionsManager.manager.RecruitUprisingMilitia(perso, orderedlist[0], false);
		}

		// on claime l'union du district du port
		if (SGT.RelationsInfluenceurs[perso] >= 25 && !this.ClaimedDone && perso.Energie >= 1 && perso.Influence >= 15 && !SGT.InShamble)
		{
			// The flag is set regardless of what DefineClaims does, so the claim is never retried.
			ActionsManager.manager.DefineClaims(perso, this.SGT, false);
			this.ClaimedDone = true;
		}

		// on lance une grève si les conditions sont optimales
		if (grevesEnCours >= 1)
		{
			// Needs a strike already running (outer check), three or more union-run factories and
			// a full 100 relation with SGT.
			if (perso.Energie >= 2 && perso.Influence >= 50 && CPPcontroled >= 3 && !this.GreveGeneraleDone && this.SGT.RelationsInfluenceurs[perso] >= 100 && !this.SGT.InShamble)
			{
				ActionsManager.manager.GreveGenerale(perso, this.SGT, false);
				this.GreveGeneraleDone = true;
			}
			// action assez aléatoire de levée en masse par UT
			if (perso.Energie >= 1 && perso.Influence < 10)
			{
				// Targets each striking factory in turn, re-checking energy and influence per
				// factory so the loop stops acting once energy runs out or influence reaches 10.
				foreach (AssociationManager orga in ListeUsines)
				{
					if (perso.Energie >= 1 && orga.enGreve && perso.Influence < 10)
					{
						if (!orga.InShamble)
						{
							ActionsManager.manager.GiantStrikeMeeting(perso, orga, false);
						}
					}
				}
			}
			// sinon on essaye de récolter des fonds
			if (grevesEnCours >= 2 && perso.Energie >= 1 && perso.Influence >= 10 && perso.Partisans >= 5)
			{
				// Fund raising needs two or more concurrent strikes, e.g. 2 striking factories
				// plus 10 influence and 5 partisans.
				if (!SGT.InShamble)
				{
					ActionsManager.manager.RaiseStrikesFunds(perso, this.SGT, false);
				}
			}

			foreach (AssociationManager orga in ListeUsines)
			{
				// Strike funds go only to striking factories whose vitality is strictly between 25
				// and 75, and only while the character has at least 10 money.
				if (perso.Energie >= 1 && orga.enGreve && perso.Argent >= 10 && orga.vitalite > 25 && orga.vitalite < 75)
				{
					if (!orga.InShamble)
					{
						ActionsManager.manager.SpendStrikeFunds(perso, orga, false);
					}
				}
			}
		}


		// test une purge du syndicat
		if (FacteurSurprise >= 18)
		{
			// Reached on 2 turns in 19, and only when the Green Gang faction holds at least 25
			// influence in SGT.
			if (AIManager.manager.GetMaxInfluenceFaction(SGT, "factionBandeVerte") >= 25)
			{
				// Purges when close to SGT and the Green Gang relation is at least 50, unless
				// WangShouhua holds the named job; otherwise falls back to militer while the
				// relation is under 100.
				if (perso.Energie >= 1 && perso.Influence >= 10 && SGT.RelationsInfluenceurs[perso] >= 75 && SGT.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 50 && !SetUpAssociations.setup.WangShouhua.TestSiJob("DuYueshangDisciple"))
				{
					ActionsManager.manager.PurgeSyndicat(perso, SGT, false);
				}
				else if (perso.Energie >= 2 && SGT.RelationsInfluenceurs[perso] < 100)
				{
					ActionsManager.manager.militer(perso, SGT, false);
				}
			}


		}

		// A 4-in-19 roll gates a small partisan recruitment in SGT when the character has 10 or
		// fewer partisans.
		if (FacteurSurprise <= 4 && SGT.RelationsInfluenceurs[perso] >= 25 && perso.Energie >= 1 && perso.Influence >= 5 && perso.Partisans <= 10 && SGT.vitalite >= 50)
		{
			ActionsManager.manager.recruterpartisanspeu(perso, SGT, false);
		}

		// The result is null-checked below, so when no factory is picked the whole factory block
		// is skipped.
		AssociationManager UsineAiSelected = AIManager.manager.PickOrgaInList(ListeUsines);

		if (GameSetUp.setup.Turn == 816 || GameSetUp.setup.Turn == 817) // setup
		{
			// On turns 816 and 817 the random pick is replaced by one fixed factory from
			// SetUpAssociations.
			UsineAiSelected = SetUpAssociations.setup.BritishAmericanTobacco;
		}


		// on prend des actions spécifiques 
		if (UsineAiSelected != null)
		{
			if (!UsineAiSelected.InShamble)
			{
				// action en faveur du syndicat
				if (perso.Energie >= 1 && perso.Influence >= 5 && UsineAiSelected.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 75 && !UsineAiSelected.CCPswornBrothers)
				{
					ActionsManager.manager.DrinkRosterBlood(perso, UsineAiSelected, false);
				}
				// action de sensibilisation générale
				if (perso.Energie >= 3 && UsineAiSelected.RelationsInfluenceurs[perso] > 0 && UsineAiSelected.RelationsInfluenceurs[perso] < 100 && FacteurSurprise >= 15)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineAiSelected, false);
				}
				if (perso.Energie >= 3 && UsineAiSelected.RelationsInfluenceurs[perso] > 0 && UsineAiSelected.RelationsInfluenceurs[perso] < 75)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineAiSelected, false);
				}


				// Striking needs relation 75+, vitality over 50, three union-run factories and a
				// union already in this factory; otherwise a character with no relation at all
				// starts with militer.
				if (UsineAiSelected.RelationsInfluenceurs[perso] >= 75 && UsineAiSelected.vitalite > 50 && CPPcontroled >= 3 && perso.Energie >= 3 && perso.Partisans >= 50 && perso.Influence >= 15 && UsineAiSelected.CPPunion)
				{
					ActionsManager.manager.organiserGreve(perso, UsineAiSelected, false);
				}
				else if (UsineAiSelected.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 2)
				{
					ActionsManager.manager.militer(perso, UsineAiSelected, false);
				}

				// Only the first matching branch runs, so e.g. a striking factory on a roll of 10
				// or less gets a rally and none of the awareness, union, militia or recruitment
				// steps.
				if (perso.Energie >= 1 && UsineAiSelected.enGreve && FacteurSurprise <= 10)
				{
					ActionsManager.manager.GiantStrikeMeeting(perso, UsineAiSelected, false);
				}
				else if (perso.Energie >= 3 && UsineAiSelected.RelationsInfluenceurs[perso] <= 25)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineAiSelected, false);
				}
				else if (!UsineAiSelected.CPPunion && perso.Energie >= 3 && perso.Influence >= 10 && perso.Partisans >= 5 && UsineAiSelected.RelationsInfluenceurs[perso] >= 25)
				{
					ActionsManager.manager.CreateUnions(perso, UsineAiSelected, false);
				}
				else if (UsineAiSelected.unitRecrut1 != null && UsineAiSelected.unitRecrut1.Controller == null && perso.Partisans >= 25 && perso.Energie >= 1)
				{
					ActionsManager.manager.formermiliceouvriere(perso, UsineAiSelected, false);
				}
				else if (perso.Energie >= 1 && UsineAiSelected.RelationsInfluenceurs[perso] >= 25 && UsineAiSelected.vitalite >= 30 && perso.Influence >= 5 && perso.Partisans <= 50)
				{
					ActionsManager.manager.recruterpartisanspeu(perso, UsineAiSelected, false);
				}

				// greve de solidarité
				if (UsineAiSelected.vitalite <= 20 && perso.Energie >= 2 && perso.Influence >= 2 && perso.Partisans >= 2)
				{
					ActionsManager.manager.PartyCell(perso, UsineAiSelected, false);
				}
			}
		}


		AssociationManager UsineConcession = AIManager.manager.PickOrgaInList(ListeUsinesConcessions);

		if (GameSetUp.setup.Turn == 816 || GameSetUp.setup.Turn == 817) // setup
		{
			UsineConcession = SetUpAssociations.setup.BritishAmericanTobacco;
		}

		// Concession factories are worked only on strike-free turns with a roll of 14 to 19, i.e.
		// 6 chances in 19.
		if (UsineConcession != null && grevesEnCours == 0 && FacteurSurprise >= 14)
		{
			if (!UsineConcession.InShamble)
			{
				// action de sensibilisation
				if (perso.Energie >= 3 && UsineConcession.RelationsInfluenceurs[perso] > 0 && UsineConcession.RelationsInfluenceurs[perso] < 100 && FacteurSurprise >= 15)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineConcession, false);
				}
				if (perso.Energie >= 3 && UsineConcession.RelationsInfluenceurs[perso] > 0 && UsineConcession.RelationsInfluenceurs[perso] < 75)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineConcession, false);
				}

				// action en faveur du syndicat à la con
				if (perso.Energie >= 1 && perso.Influence >= 5 && UsineConcession.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 75 && !UsineConcession.CCPswornBrothers)
				{
					ActionsManager.manager.DrinkRosterBlood(perso, UsineConcession, false);
				}

				if (UsineConcession.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 2)
				{
					ActionsManager.manager.militer(perso, UsineConcession, false);
				}
				else if (perso.Energie >= 3 && UsineConcession.RelationsInfluenceurs[perso] <= 50)
				{
					ActionsManager.manager.SensibilisationPolitique(perso, UsineConcession, false);
				}
				else if (!UsineConcession.CPPunion && perso.Energie >= 3 && perso.Influence >= 10 && perso.Partisans >= 5 && UsineConcession.RelationsInfluenceurs[perso] >= 25)
				{
					ActionsManager.manager.CreateUnions(perso, UsineConcession, false);
				}
				else if (perso.Energie >= 1 && UsineConcession.RelationsInfluenceurs[perso] >= 25 && perso.Influence >= 5 && perso.Partisans <= 50)
				{
					ActionsManager.manager.recruterpartisanspeu(perso, UsineConcession, false);
				}

				// greve de solidarité
				if (UsineConcession.vitalite <= 30 && perso.Energie >= 2 && perso.Influence >= 2 && perso.Partisans >= 2)
				{
					// Unlike the main branch, a concession factory already on strike gets no
					// PartyCell, and the threshold is 30 vitality.
					if (!UsineConcession.enGreve)
					{
						ActionsManager.manager.PartyCell(perso, UsineConcession, false);
					}
				}
			}
		}

		AIManager.manager.PickOrgaInList(ListeQuartiers);
	}
}
