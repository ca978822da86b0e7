/*
 * Runs a picker panel for naming a character to one post of the Peking government (`Pekingov`).
 * `Setup` localizes the headings, rewinds four paged candidate lists to their first entry and
 * fills them: the player's faction, the three major cliques, legitimate officials, and everyone
 * else who recognizes that government. Each list shows five slots at a time, and each visible slot
 * stores its character in a `CandidateXnPJ` field that the matching click handler reads back
 * later. A click gives `PostToFill` to that character and may flag it generalissimo. It then
 * resets the post's face cost to fire and swaps the candidate view for a balance summary of the
 * government. When Photon is connected, it replays the same job and flag changes on the other
 * clients. `PostToFill` and `GvtGeneralissimoPost` must hold the right keys before any candidate
 * is clicked, because every pick handler reads them.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The panel's data flows one way: the Fill methods write the slot and list fields, and the Pick
/// handlers and `UpdateBalance` read them. The four candidate lists never share a character,
/// because every filter shown excludes the player's faction outside the player list and splits the
/// rest by clique faction or by the `LegitimateOfficials` flag.
/// </summary>
public class ManageBeijing1920Government : MonoBehaviour
{
	/// <summary>
	/// Listeners are attached once here, not in `Setup`, so reopening the panel through `Setup`
	/// does not stack duplicate handlers. For every category, the A arrow pages forward and the B
	/// arrow pages back.
	/// </summary>
	private void Start()
	{
		this.CandidatePlayer1Btn.onClick.AddListener(new UnityAction(this.PickPlayerAndNeutral1));
		this.CandidatePlayer2Btn.onClick.AddListener(new UnityAction(this.PickPlayerAndNeutral2));
		this.CandidatePlayer3Btn.onClick.AddListener(new UnityAction(this.PickPlayerAndNeutral3));
		this.CandidatePlayer4Btn.onClick.AddListener(new UnityAction(this.PickPlayerAndNeutral4));
		this.CandidatePlayer5Btn.onClick.AddListener(new UnityAction(this.PickPlayerAndNeutral5));
		this.CandidateMajorCliques1Btn.onClick.AddListener(new UnityAction(this.PickMajorCliques1));
		this.CandidateMajorCliques2Btn.onClick.AddListener(new UnityAction(this.PickMajorCliques2));
		this.CandidateMajorCliques3Btn.onClick.AddListener(new UnityAction(this.PickMajorCliques3));
		this.CandidateMajorCliques4Btn.onClick.AddListener(new UnityAction(this.PickMajorCliques4));
		this.CandidateMajorCliques5Btn.onClick.AddListener(new UnityAction(this.PickMajorCliques5));
		this.CandidateLegitimateOfficials1Btn.onClick.AddListener(new UnityAction(this.PickLegitimateOfficials1));
		this.CandidateLegitimateOfficials2Btn.onClick.AddListener(new UnityAction(this.PickLegitimateOfficials2));
		this.CandidateLegitimateOfficials3Btn.onClick.AddListener(new UnityAction(this.PickLegitimateOfficials3));
		this.CandidateLegitimateOfficials4Btn.onClick.AddListener(new UnityAction(this.PickLegitimateOfficials4));
		this.CandidateLegitimateOfficials5Btn.onClick.AddListener(new UnityAction(this.PickLegitimateOfficials5));
		this.CandidateOthers1Btn.onClick.AddListener(new UnityAction(this.PickOthers1));
		this.CandidateOthers2Btn.onClick.AddListener(new UnityAction(this.PickOthers2));
		this.CandidateOthers3Btn.onClick.AddListener(new UnityAction(this.PickOthers3));
		this.CandidateOthers4Btn.onClick.AddListener(new UnityAction(this.PickOthers4));
		this.CandidateOthers5Btn.onClick.AddListener(new UnityAction(this.PickOthers5));
		this.BtnArrowPlayerA.onClick.AddListener(new UnityAction(this.Player_Arrow_Next));
		this.BtnArrowPlayerB.onClick.AddListener(new UnityAction(this.Player_Arrow_Previous));
		this.BtnArrowMajorCliquesA.onClick.AddListener(new UnityAction(this.MajorCliques_Arrow_Next));
		this.BtnArrowMajorCliquesB.onClick.AddListener(new UnityAction(this.MajorCliques_Arrow_Previous));
		this.BtnArrowLegitimateOfficialsA.onClick.AddListener(new UnityAction(this.LegitimateOfficials_Arrow_Next));
		this.BtnArrowLegitimateOfficialsB.onClick.AddListener(new UnityAction(this.LegitimateOfficials_Arrow_Previous));
		this.BtnArrowOthersA.onClick.AddListener(new UnityAction(this.Others_Arrow_Next));
		this.BtnArrowOthersB.onClick.AddListener(new UnityAction(this.Others_Arrow_Previous));
	}

	/// <summary>
	/// Public entry point that prepares the panel each time it is shown. The order matters: labels
	/// first, then index reset, then the four fills, then the view switch, so that the candidate
	/// view is visible and already populated when `Setup` returns.
	/// </summary>
	public void Setup()
	{
		this.TextePlayerAndNeutralCandidates.text = I18n.DisplayText("PjFaction", true);
		this.TexteMajorCliquesCandidates.text = I18n.DisplayText("MajorFactions", true);
		this.TexteLegitimateOfficialsCandidates.text = I18n.DisplayText("legitimateofficials", true);
		this.TexteOthers.text = I18n.DisplayText("othercandidates", true);
		this.TexteLegendPlayer.text = I18n.DisplayText("PjFaction", true);
		this.TexteLegendMajorCliques.text = I18n.DisplayText("MajorFactions", true);
		this.TexteLegendOfficials.text = I18n.DisplayText("legitimateofficials", true);
		this.TexteLegendOthers.text = I18n.DisplayText("othercandidates", true);
		// The indices are zeroed before filling so each opening starts at the top of every list;
		// the Fill methods would otherwise clamp whatever page was left from the last visit.
		this.IndexPlayer = 0;
		this.IndexMajorCliques = 0;
		this.IndexLegitimateOfficials = 0;
		this.IndexOthers = 0;
		this.Fill_Player_Slots();
		this.Fill_MajorCliques_Slots();
		this.Fill_LegitimateOfficials_Slots();
		this.Fill_Others_Slots();
		// `Balance` and `Candidats` are treated as alternate views; `UpdateBalance` flips them the
		// other way after a pick.
		this.Balance.SetActive(false);
		this.Candidats.SetActive(true);
		// The head-on tip appears at most once per component instance, and only when the global
		// tips option is on; `TipSHowed` stays true for the rest of the instance's life.
		if (GameSetUp.setup.headOnTips && !this.TipSHowed)
		{
			GameSetUp.setup.HeadOnPanel.SetActive(true);
			GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("BeijingGovernmentheadontitle", true);
			GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("BeijingGovernmentheadondescription", true);
			this.TipSHowed = true;
		}
	}

	/// <summary>
	/// Handles a click on the first player-faction slot, using whichever character the last
	/// `Fill_Player_Slots` placed there. The job is added locally first, so `MajAffichageBalance`
	/// can compute the balance from the updated state and then mirror the same change remotely.
	/// </summary>
	private void PickPlayerAndNeutral1()
	{
		PnjManager candidatePlayer1PJ = this.CandidatePlayer1PJ;
		candidatePlayer1PJ.AddJob(this.PostToFill);
		// The generalissimo flag is only ever set to true here, never cleared, so a character
		// keeps it after later picks for other posts.
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidatePlayer1PJ.generalissimo = true;
		}
		// The fire cost is reset before the balance is refreshed, so the cost label is already
		// current when the view switches.
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidatePlayer1PJ);
	}

	/// <summary>
	/// Same sequence as the first player slot, applied to the character shown in the second player
	/// slot.
	/// </summary>
	private void PickPlayerAndNeutral2()
	{
		PnjManager candidatePlayer2PJ = this.CandidatePlayer2PJ;
		candidatePlayer2PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidatePlayer2PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidatePlayer2PJ);
	}

	/// <summary>
	/// Same sequence for the third player slot; the slot's character depends on the current
	/// `IndexPlayer` offset, here list position `IndexPlayer` + 2.
	/// </summary>
	private void PickPlayerAndNeutral3()
	{
		PnjManager candidatePlayer3PJ = this.CandidatePlayer3PJ;
		candidatePlayer3PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidatePlayer3PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidatePlayer3PJ);
	}

	/// <summary>
	/// Same sequence for the fourth player slot (list position `IndexPlayer` + 3).
	/// </summary>
	private void PickPlayerAndNeutral4()
	{
		PnjManager candidatePlayer4PJ = this.CandidatePlayer4PJ;
		candidatePlayer4PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidatePlayer4PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidatePlayer4PJ);
	}

	/// <summary>
	/// Same sequence for the fifth player slot (list position `IndexPlayer` + 4).
	/// </summary>
	private void PickPlayerAndNeutral5()
	{
		PnjManager candidatePlayer5PJ = this.CandidatePlayer5PJ;
		candidatePlayer5PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidatePlayer5PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidatePlayer5PJ);
	}

	/// <summary>
	/// Picks the first visible major-clique candidate; the steps match the player-slot handlers,
	/// only the source field differs.
	/// </summary>
	private void PickMajorCliques1()
	{
		PnjManager candidateMajorCliques1PJ = this.CandidateMajorCliques1PJ;
		candidateMajorCliques1PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateMajorCliques1PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateMajorCliques1PJ);
	}

	/// <summary>
	/// Second major-clique slot, same pick sequence.
	/// </summary>
	private void PickMajorCliques2()
	{
		PnjManager candidateMajorCliques2PJ = this.CandidateMajorCliques2PJ;
		candidateMajorCliques2PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateMajorCliques2PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateMajorCliques2PJ);
	}

	/// <summary>
	/// Third major-clique slot, same pick sequence.
	/// </summary>
	private void PickMajorCliques3()
	{
		PnjManager candidateMajorCliques3PJ = this.CandidateMajorCliques3PJ;
		candidateMajorCliques3PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateMajorCliques3PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateMajorCliques3PJ);
	}

	/// <summary>
	/// Fourth major-clique slot, same pick sequence.
	/// </summary>
	private void PickMajorCliques4()
	{
		PnjManager candidateMajorCliques4PJ = this.CandidateMajorCliques4PJ;
		candidateMajorCliques4PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateMajorCliques4PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateMajorCliques4PJ);
	}

	/// <summary>
	/// Fifth major-clique slot, same pick sequence.
	/// </summary>
	private void PickMajorCliques5()
	{
		PnjManager candidateMajorCliques5PJ = this.CandidateMajorCliques5PJ;
		candidateMajorCliques5PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateMajorCliques5PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateMajorCliques5PJ);
	}

	/// <summary>
	/// Picks the first visible legitimate-official candidate with the shared sequence: add job,
	/// optional generalissimo flag, cost reset, balance refresh and network sync.
	/// </summary>
	private void PickLegitimateOfficials1()
	{
		PnjManager candidateLegitimateOfficials1PJ = this.CandidateLegitimateOfficials1PJ;
		candidateLegitimateOfficials1PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateLegitimateOfficials1PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateLegitimateOfficials1PJ);
	}

	/// <summary>
	/// Second legitimate-official slot, same pick sequence.
	/// </summary>
	private void PickLegitimateOfficials2()
	{
		PnjManager candidateLegitimateOfficials2PJ = this.CandidateLegitimateOfficials2PJ;
		candidateLegitimateOfficials2PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateLegitimateOfficials2PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateLegitimateOfficials2PJ);
	}

	/// <summary>
	/// Third legitimate-official slot, same pick sequence.
	/// </summary>
	private void PickLegitimateOfficials3()
	{
		PnjManager candidateLegitimateOfficials3PJ = this.CandidateLegitimateOfficials3PJ;
		candidateLegitimateOfficials3PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateLegitimateOfficials3PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateLegitimateOfficials3PJ);
	}

	/// <summary>
	/// Fourth legitimate-official slot, same pick sequence.
	/// </summary>
	private void PickLegitimateOfficials4()
	{
		PnjManager candidateLegitimateOfficials4PJ = this.CandidateLegitimateOfficials4PJ;
		candidateLegitimateOfficials4PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateLegitimateOfficials4PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateLegitimateOfficials4PJ);
	}

	/// <summary>
	/// Fifth legitimate-official slot, same pick sequence.
	/// </summary>
	private void PickLegitimateOfficials5()
	{
		PnjManager candidateLegitimateOfficials5PJ = this.CandidateLegitimateOfficials5PJ;
		candidateLegitimateOfficials5PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateLegitimateOfficials5PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateLegitimateOfficials5PJ);
	}

	/// <summary>
	/// Picks the first visible candidate from the "others" list with the shared pick sequence.
	/// </summary>
	private void PickOthers1()
	{
		PnjManager candidateOthers1PJ = this.CandidateOthers1PJ;
		candidateOthers1PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateOthers1PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateOthers1PJ);
	}

	/// <summary>
	/// Second "others" slot, same pick sequence.
	/// </summary>
	private void PickOthers2()
	{
		PnjManager candidateOthers2PJ = this.CandidateOthers2PJ;
		candidateOthers2PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateOthers2PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateOthers2PJ);
	}

	/// <summary>
	/// Third "others" slot, same pick sequence.
	/// </summary>
	private void PickOthers3()
	{
		PnjManager candidateOthers3PJ = this.CandidateOthers3PJ;
		candidateOthers3PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateOthers3PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateOthers3PJ);
	}

	/// <summary>
	/// Fourth "others" slot, same pick sequence.
	/// </summary>
	private void PickOthers4()
	{
		PnjManager candidateOthers4PJ = this.CandidateOthers4PJ;
		candidateOthers4PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateOthers4PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateOthers4PJ);
	}

	/// <summary>
	/// Fifth "others" slot, same pick sequence.
	/// </summary>
	private void PickOthers5()
	{
		PnjManager candidateOthers5PJ = this.CandidateOthers5PJ;
		candidateOthers5PJ.AddJob(this.PostToFill);
		if (this.GvtGeneralissimoPost == this.PostToFill)
		{
			candidateOthers5PJ.generalissimo = true;
		}
		this.ResetFaceToFire();
		this.MajAffichageBalance(candidateOthers5PJ);
	}

	/// <summary>
	/// Maps `PostToFill` to one of eight post records and copies that post's configured cost into
	/// the post's `FaceCostToFire`, also showing the number on its label. Each branch returns after
	/// its match, so at most one post changes. A `PostToFill` that matches none of the eight keys
	/// changes nothing. The comparisons are exact and case-sensitive, so callers must use these
	/// literals character for character.
	/// </summary>
	public void ResetFaceToFire()
	{
		if (this.PostToFill == "BeijingPresidentOfChina")
		{
			this.TxtCostToFirePresident.text = this.CostToFirePresident.ToString();
			this.postPresident.FaceCostToFire = this.CostToFirePresident;
			return;
		}
		if (this.PostToFill == "BeijingPrimeMinister")
		{
			this.TxtCostToFirePrimeMinister.text = this.CostToFirePrimeMinister.ToString();
			this.postPrimeMinister.FaceCostToFire = this.CostToFirePrimeMinister;
			return;
		}
		if (this.PostToFill == "BeijingForeignAffairs")
		{
			this.TxtCostToFireForeignAffairs.text = this.CostToFireForeignAffairs.ToString();
			this.postForeignAffairs.FaceCostToFire = this.CostToFireForeignAffairs;
			return;
		}
		if (this.PostToFill == "Beijingfinanceminister")
		{
			this.TxtCostToFireFinance.text = this.CostToFireFinance.ToString();
			this.postFinance.FaceCostToFire = this.CostToFireFinance;
			return;
		}
		if (this.PostToFill == "Beijingarmychief")
		{
			this.TxtCostToFireArmyChief.text = this.CostToFireArmyChief.ToString();
			this.postArmyChief.FaceCostToFire = this.CostToFireArmyChief;
			return;
		}
		if (this.PostToFill == "BeijingMinisterInterior")
		{
			this.TxtCostToFireInterior.text = this.CostToFireInterior.ToString();
			this.postInterior.FaceCostToFire = this.CostToFireInterior;
			return;
		}
		if (this.PostToFill == "BejingTrafficChief")
		{
			this.TxtCostToFireTransport.text = this.CostToFireTransport.ToString();
			this.postTransport.FaceCostToFire = this.CostToFireTransport;
			return;
		}
		if (this.PostToFill == "BeijingAttorneyGeneral")
		{
			this.TxtCostToFireAttorney.text = this.CostToFireAttorney.ToString();
			this.postAttorney.FaceCostToFire = this.CostToFireAttorney;
		}
	}

	/// <summary>
	/// The arrows move the window by one character, not by a page of five. For example, with 7
	/// candidates, pressing next from index 0 shows entries 1 to 5, and repeated presses stop at
	/// index 6, where only the first slot stays visible, because the Fill method clamps the index
	/// to `Count - 1`.
	/// </summary>
	private void Player_Arrow_Next()
	{
		this.IndexPlayer++;
		this.Fill_Player_Slots();
	}

	/// <summary>
	/// Moving back below zero is harmless: `Fill_Player_Slots` clamps a negative index up to 0.
	/// </summary>
	private void Player_Arrow_Previous()
	{
		this.IndexPlayer--;
		this.Fill_Player_Slots();
	}

	/// <summary>
	/// Same one-step paging for the major-clique list; the clamp in `Fill_MajorCliques_Slots`
	/// bounds the index.
	/// </summary>
	private void MajorCliques_Arrow_Next()
	{
		this.IndexMajorCliques++;
		this.Fill_MajorCliques_Slots();
	}

	/// <summary>
	/// One step back in the major-clique list, clamped at 0 by the fill.
	/// </summary>
	private void MajorCliques_Arrow_Previous()
	{
		this.IndexMajorCliques--;
		this.Fill_MajorCliques_Slots();
	}

	/// <summary>
	/// One step forward in the legitimate-official list.
	/// </summary>
	private void LegitimateOfficials_Arrow_Next()
	{
		this.IndexLegitimateOfficials++;
		this.Fill_LegitimateOfficials_Slots();
	}

	/// <summary>
	/// One step back in the legitimate-official list.
	/// </summary>
	private void LegitimateOfficials_Arrow_Previous()
	{
		this.IndexLegitimateOfficials--;
		this.Fill_LegitimateOfficials_Slots();
	}

	/// <summary>
	/// One step forward in the "others" list.
	/// </summary>
	private void Others_Arrow_Next()
	{
		this.IndexOthers++;
		this.Fill_Others_Slots();
	}

	/// <summary>
	/// One step back in the "others" list.
	/// </summary>
	private void Others_Arrow_Previous()
	{
		this.IndexOthers--;
		this.Fill_Others_Slots();
	}

	/// <summary>
	/// Rebuilds the player list from scratch on every call, from the characters affiliated to
	/// `Pekingov` whose faction is the player's. The list is rebuilt each time because posts and
	/// affiliations can change between clicks. All five slots are hidden first, and only the ones
	/// backed by a list entry are turned back on, so no slot keeps showing a character left over
	/// from the previous page.
	/// </summary>
	public void Fill_Player_Slots()
	{
		this.ListPlayer = new List<PnjManager>();
		foreach (PnjManager item in this.Pekingov.GetListAffiliatedCharacters())
		{
			if (item.faction == GameSetUp.setup.PJ.faction)
			{
				this.ListPlayer.Add(item);
			}
		}
		this.CandidatePlayer1.SetActive(false);
		this.CandidatePlayer2.SetActive(false);
		this.CandidatePlayer3.SetActive(false);
		this.CandidatePlayer4.SetActive(false);
		this.CandidatePlayer5.SetActive(false);
		Color factionColor = GameSetUp.setup.PJ.faction.factionColor;
		// The faction colour's alpha is forced to 1 so the slot colour bars are fully opaque even
		// when the faction colour itself is translucent.
		factionColor.a = 1f;
		this.ColorPlayer1.color = factionColor;
		this.ColorPlayer2.color = factionColor;
		this.ColorPlayer3.color = factionColor;
		this.ColorPlayer4.color = factionColor;
		this.ColorPlayer5.color = factionColor;
		// The upper bound is applied before the lower one, so an empty list (`Count - 1` = -1)
		// ends at index 0 rather than -1. The `Count > 0` guard below then keeps every slot
		// hidden.
		if (this.IndexPlayer > this.ListPlayer.Count - 1)
		{
			this.IndexPlayer = this.ListPlayer.Count - 1;
		}
		if (this.IndexPlayer < 0)
		{
			this.IndexPlayer = 0;
		}
		// `num` is the last valid list index. Slot k shows entry `index + k - 1` only when that is
		// at most `num`. For example, with 3 entries and index 0, slots 1 to 3 show entries 0 to
		// 2, and slots 4 and 5 stay hidden.
		int indexPlayer = this.IndexPlayer;
		int num = this.ListPlayer.Count - 1;
		if (this.ListPlayer.Count > 0)
		{
			if (indexPlayer <= num)
			{
				this.CandidatePlayer1.SetActive(true);
				this.CandidatePlayer1PJ = this.ListPlayer[indexPlayer];
				this.CandidatePlayer1Img.sprite = this.CandidatePlayer1PJ.miniPortrait;
				this.CandidatePlayer1Flag.sprite = this.CandidatePlayer1PJ.faction.Drapeau;
				this.CandidatePlayer1name.text = I18n.DisplayText(this.CandidatePlayer1PJ.nom, true);
				// This check runs on every refresh, because a slot GameObject is reused for
				// different characters as the page moves and must take on the new character's post
				// count.
				this.ResoleveMaxPosts(this.CandidatePlayer1PJ, this.CandidatePlayer1);
			}
			if (indexPlayer + 1 <= num)
			{
				this.CandidatePlayer2.SetActive(true);
				this.CandidatePlayer2PJ = this.ListPlayer[indexPlayer + 1];
				this.CandidatePlayer2Img.sprite = this.CandidatePlayer2PJ.miniPortrait;
				this.CandidatePlayer2Flag.sprite = this.CandidatePlayer2PJ.faction.Drapeau;
				this.CandidatePlayer2name.text = I18n.DisplayText(this.CandidatePlayer2PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidatePlayer2PJ, this.CandidatePlayer2);
			}
			if (indexPlayer + 2 <= num)
			{
				this.CandidatePlayer3.SetActive(true);
				this.CandidatePlayer3PJ = this.ListPlayer[indexPlayer + 2];
				this.CandidatePlayer3Img.sprite = this.CandidatePlayer3PJ.miniPortrait;
				this.CandidatePlayer3Flag.sprite = this.CandidatePlayer3PJ.faction.Drapeau;
				this.CandidatePlayer3name.text = I18n.DisplayText(this.CandidatePlayer3PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidatePlayer3PJ, this.CandidatePlayer3);
			}
			if (indexPlayer + 3 <= num)
			{
				this.CandidatePlayer4.SetActive(true);
				this.CandidatePlayer4PJ = this.ListPlayer[indexPlayer + 3];
				this.CandidatePlayer4Img.sprite = this.CandidatePlayer4PJ.miniPortrait;
				this.CandidatePlayer4Flag.sprite = this.CandidatePlayer4PJ.faction.Drapeau;
				this.CandidatePlayer4name.text = I18n.DisplayText(this.CandidatePlayer4PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidatePlayer4PJ, this.CandidatePlayer4);
			}
			if (indexPlayer + 4 <= num)
			{
				this.CandidatePlayer5.SetActive(true);
				this.CandidatePlayer5PJ = this.ListPlayer[indexPlayer + 4];
				this.CandidatePlayer5Img.sprite = this.CandidatePlayer5PJ.miniPortrait;
				this.CandidatePlayer5Flag.sprite = this.CandidatePlayer5PJ.faction.Drapeau;
				this.CandidatePlayer5name.text = I18n.DisplayText(this.CandidatePlayer5PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidatePlayer5PJ, this.CandidatePlayer5);
			}
		}
		// With five or fewer candidates, everything fits on one page, so both arrows are hidden;
		// otherwise both are shown, whatever the current index.
		if (this.ListPlayer.Count <= 5)
		{
			this.ArrowPlayerA.SetActive(false);
			this.ArrowPlayerB.SetActive(false);
			return;
		}
		this.ArrowPlayerA.SetActive(true);
		this.ArrowPlayerB.SetActive(true);
	}

	/// <summary>
	/// Major-clique candidates come from every character in the game, not only those affiliated to
	/// `Pekingov`. A character qualifies when its faction is one of the three clique factions set
	/// in the inspector, is not the player's faction, and recognizes `Pekingov`. Unlike the player
	/// list, no colour bars are painted here.
	/// </summary>
	public void Fill_MajorCliques_Slots()
	{
		this.ListMajorCliques = new List<PnjManager>();
		foreach (PnjManager pnjManager in ListManager.manager.GetListPersosInGame())
		{
			if ((pnjManager.faction == this.Anhuifaction || pnjManager.faction == this.Zhilifaction || pnjManager.faction == this.Fengtianfaction) && pnjManager.faction != GameSetUp.setup.PJ.faction && pnjManager.faction.recognizedGovernment == this.Pekingov)
			{
				this.ListMajorCliques.Add(pnjManager);
			}
		}
		this.CandidateMajorCliques1.SetActive(false);
		this.CandidateMajorCliques2.SetActive(false);
		this.CandidateMajorCliques3.SetActive(false);
		this.CandidateMajorCliques4.SetActive(false);
		this.CandidateMajorCliques5.SetActive(false);
		// Same clamp as the player list: an empty list ends at index 0, and an index past the end
		// is pulled back to the last entry.
		if (this.IndexMajorCliques > this.ListMajorCliques.Count - 1)
		{
			this.IndexMajorCliques = this.ListMajorCliques.Count - 1;
		}
		if (this.IndexMajorCliques < 0)
		{
			this.IndexMajorCliques = 0;
		}
		// Slot k shows entry `IndexMajorCliques + k - 1` when that is within the list, the same
		// window rule as the player slots.
		int indexMajorCliques = this.IndexMajorCliques;
		int num = this.ListMajorCliques.Count - 1;
		if (this.ListMajorCliques.Count > 0)
		{
			if (indexMajorCliques <= num)
			{
				this.CandidateMajorCliques1.SetActive(true);
				this.CandidateMajorCliques1PJ = this.ListMajorCliques[indexMajorCliques];
				this.CandidateMajorCliques1Img.sprite = this.CandidateMajorCliques1PJ.miniPortrait;
				this.CandidateMajorCliques1Flag.sprite = this.CandidateMajorCliques1PJ.faction.Drapeau;
				this.CandidateMajorCliques1name.text = I18n.DisplayText(this.CandidateMajorCliques1PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateMajorCliques1PJ, this.CandidateMajorCliques1);
			}
			if (indexMajorCliques + 1 <= num)
			{
				this.CandidateMajorCliques2.SetActive(true);
				this.CandidateMajorCliques2PJ = this.ListMajorCliques[indexMajorCliques + 1];
				this.CandidateMajorCliques2Img.sprite = this.CandidateMajorCliques2PJ.miniPortrait;
				this.CandidateMajorCliques2Flag.sprite = this.CandidateMajorCliques2PJ.faction.Drapeau;
				this.CandidateMajorCliques2name.text = I18n.DisplayText(this.CandidateMajorCliques2PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateMajorCliques2PJ, this.CandidateMajorCliques2);
			}
			if (indexMajorCliques + 2 <= num)
			{
				this.CandidateMajorCliques3.SetActive(true);
				this.CandidateMajorCliques3PJ = this.ListMajorCliques[indexMajorCliques + 2];
				this.CandidateMajorCliques3Img.sprite = this.CandidateMajorCliques3PJ.miniPortrait;
				this.CandidateMajorCliques3Flag.sprite = this.CandidateMajorCliques3PJ.faction.Drapeau;
				this.CandidateMajorCliques3name.text = I18n.DisplayText(this.CandidateMajorCliques3PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateMajorCliques3PJ, this.CandidateMajorCliques3);
			}
			if (indexMajorCliques + 3 <= num)
			{
				this.CandidateMajorCliques4.SetActive(true);
				this.CandidateMajorCliques4PJ = this.ListMajorCliques[indexMajorCliques + 3];
				this.CandidateMajorCliques4Img.sprite = this.CandidateMajorCliques4PJ.miniPortrait;
				this.CandidateMajorCliques4Flag.sprite = this.CandidateMajorCliques4PJ.faction.Drapeau;
				this.CandidateMajorCliques4name.text = I18n.DisplayText(this.CandidateMajorCliques4PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateMajorCliques4PJ, this.CandidateMajorCliques4);
			}
			if (indexMajorCliques + 4 <= num)
			{
				this.CandidateMajorCliques5.SetActive(true);
				this.CandidateMajorCliques5PJ = this.ListMajorCliques[indexMajorCliques + 4];
				this.CandidateMajorCliques5Img.sprite = this.CandidateMajorCliques5PJ.miniPortrait;
				this.CandidateMajorCliques5Flag.sprite = this.CandidateMajorCliques5PJ.faction.Drapeau;
				this.CandidateMajorCliques5name.text = I18n.DisplayText(this.CandidateMajorCliques5PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateMajorCliques5PJ, this.CandidateMajorCliques5);
			}
		}
		// Arrows appear only when more than five clique candidates exist.
		if (this.ListMajorCliques.Count <= 5)
		{
			this.ArrowMajorCliquesA.SetActive(false);
			this.ArrowMajorCliquesB.SetActive(false);
			return;
		}
		this.ArrowMajorCliquesA.SetActive(true);
		this.ArrowMajorCliquesB.SetActive(true);
	}

	/// <summary>
	/// Legitimate-official candidates are characters flagged `LegitimateOfficials` whose faction is
	/// none of the three cliques, the player's faction, `GMD` or `CCP`. This filter does not check
	/// which government the faction recognizes, unlike the major-clique and "others" lists.
	/// </summary>
	public void Fill_LegitimateOfficials_Slots()
	{
		this.ListLegitimateOfficials = new List<PnjManager>();
		foreach (PnjManager pnjManager in ListManager.manager.GetListPersosInGame())
		{
			if (pnjManager.LegitimateOfficials)
			{
				if (pnjManager.faction != this.Anhuifaction && pnjManager.faction != this.Zhilifaction && pnjManager.faction != this.Fengtianfaction && pnjManager.faction != GameSetUp.setup.PJ.faction && pnjManager.faction != this.GMD && pnjManager.faction != this.CCP)
				{
					this.ListLegitimateOfficials.Add(pnjManager);
				}
			}
		}
		this.CandidateLegitimateOfficials1.SetActive(false);
		this.CandidateLegitimateOfficials2.SetActive(false);
		this.CandidateLegitimateOfficials3.SetActive(false);
		this.CandidateLegitimateOfficials4.SetActive(false);
		this.CandidateLegitimateOfficials5.SetActive(false);
		// Clamp the page index into `[0, Count - 1]`, with an empty list settling at 0.
		if (this.IndexLegitimateOfficials > this.ListLegitimateOfficials.Count - 1)
		{
			this.IndexLegitimateOfficials = this.ListLegitimateOfficials.Count - 1;
		}
		if (this.IndexLegitimateOfficials < 0)
		{
			this.IndexLegitimateOfficials = 0;
		}
		// The five slots show the window starting at the clamped index, each slot hidden when its
		// position passes the last entry.
		int indexLegitimateOfficials = this.IndexLegitimateOfficials;
		int num = this.ListLegitimateOfficials.Count - 1;
		if (this.ListLegitimateOfficials.Count > 0)
		{
			if (indexLegitimateOfficials <= num)
			{
				this.CandidateLegitimateOfficials1.SetActive(true);
				this.CandidateLegitimateOfficials1PJ = this.ListLegitimateOfficials[indexLegitimateOfficials];
				this.CandidateLegitimateOfficials1Img.sprite = this.CandidateLegitimateOfficials1PJ.miniPortrait;
				this.CandidateLegitimateOfficials1Flag.sprite = this.CandidateLegitimateOfficials1PJ.faction.Drapeau;
				this.CandidateLegitimateOfficials1name.text = I18n.DisplayText(this.CandidateLegitimateOfficials1PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateLegitimateOfficials1PJ, this.CandidateLegitimateOfficials1);
			}
			if (indexLegitimateOfficials + 1 <= num)
			{
				this.CandidateLegitimateOfficials2.SetActive(true);
				this.CandidateLegitimateOfficials2PJ = this.ListLegitimateOfficials[indexLegitimateOfficials + 1];
				// The flag is set before the portrait in this slot only; both assignments are
				// independent, so the order has no effect.
				this.CandidateLegitimateOfficials2Flag.sprite = this.CandidateLegitimateOfficials2PJ.faction.Drapeau;
				this.CandidateLegitimateOfficials2Img.sprite = this.CandidateLegitimateOfficials2PJ.miniPortrait;
				this.CandidateLegitimateOfficials2name.text = I18n.DisplayText(this.CandidateLegitimateOfficials2PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateLegitimateOfficials2PJ, this.CandidateLegitimateOfficials2);
			}
			if (indexLegitimateOfficials + 2 <= num)
			{
				this.CandidateLegitimateOfficials3.SetActive(true);
				this.CandidateLegitimateOfficials3PJ = this.ListLegitimateOfficials[indexLegitimateOfficials + 2];
				this.CandidateLegitimateOfficials3Img.sprite = this.CandidateLegitimateOfficials3PJ.miniPortrait;
				this.CandidateLegitimateOfficials3Flag.sprite = this.CandidateLegitimateOfficials3PJ.faction.Drapeau;
				this.CandidateLegitimateOfficials3name.text = I18n.DisplayText(this.CandidateLegitimateOfficials3PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateLegitimateOfficials3PJ, this.CandidateLegitimateOfficials3);
			}
			if (indexLegitimateOfficials + 3 <= num)
			{
				this.CandidateLegitimateOfficials4.SetActive(true);
				this.CandidateLegitimateOfficials4PJ = this.ListLegitimateOfficials[indexLegitimateOfficials + 3];
				this.CandidateLegitimateOfficials4Img.sprite = this.CandidateLegitimateOfficials4PJ.miniPortrait;
				this.CandidateLegitimateOfficials4Flag.sprite = this.CandidateLegitimateOfficials4PJ.faction.Drapeau;
				this.CandidateLegitimateOfficials4name.text = I18n.DisplayText(this.CandidateLegitimateOfficials4PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateLegitimateOfficials4PJ, this.CandidateLegitimateOfficials4);
			}
			if (indexLegitimateOfficials + 4 <= num)
			{
				this.CandidateLegitimateOfficials5.SetActive(true);
				this.CandidateLegitimateOfficials5PJ = this.ListLegitimateOfficials[indexLegitimateOfficials + 4];
				this.CandidateLegitimateOfficials5Img.sprite = this.CandidateLegitimateOfficials5PJ.miniPortrait;
				this.CandidateLegitimateOfficials5Flag.sprite = this.CandidateLegitimateOfficials5PJ.faction.Drapeau;
				this.CandidateLegitimateOfficials5name.text = I18n.DisplayText(this.CandidateLegitimateOfficials5PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateLegitimateOfficials5PJ, this.CandidateLegitimateOfficials5);
			}
		}
		// Arrows are shown only when more than five legitimate officials qualify.
		if (this.ListLegitimateOfficials.Count <= 5)
		{
			this.ArrowLegitimateOfficialsA.SetActive(false);
			this.ArrowLegitimateOfficialsB.SetActive(false);
			return;
		}
		this.ArrowLegitimateOfficialsA.SetActive(true);
		this.ArrowLegitimateOfficialsB.SetActive(true);
	}

	/// <summary>
	/// "Others" are characters not flagged `LegitimateOfficials`, outside the three cliques and the
	/// player's faction, whose faction recognizes `Pekingov`. The flag test splits this list from
	/// the legitimate-official list, so no character can appear in both.
	/// </summary>
	public void Fill_Others_Slots()
	{
		this.ListOthers = new List<PnjManager>();
		foreach (PnjManager pnjManager in ListManager.manager.GetListPersosInGame())
		{
			if (!pnjManager.LegitimateOfficials && pnjManager.faction != this.Anhuifaction && pnjManager.faction != this.Zhilifaction && pnjManager.faction != this.Fengtianfaction && pnjManager.faction != GameSetUp.setup.PJ.faction && pnjManager.faction.recognizedGovernment == this.Pekingov)
			{
				this.ListOthers.Add(pnjManager);
			}
		}
		this.CandidateOthers1.SetActive(false);
		this.CandidateOthers2.SetActive(false);
		this.CandidateOthers3.SetActive(false);
		this.CandidateOthers4.SetActive(false);
		this.CandidateOthers5.SetActive(false);
		// Same two-step clamp as the other lists, keeping the index within `[0, Count - 1]` or at
		// 0 when the list is empty.
		if (this.IndexOthers > this.ListOthers.Count - 1)
		{
			this.IndexOthers = this.ListOthers.Count - 1;
		}
		if (this.IndexOthers < 0)
		{
			this.IndexOthers = 0;
		}
		// Window of up to five entries from `IndexOthers`, filled slot by slot while positions
		// stay within `num`.
		int indexOthers = this.IndexOthers;
		int num = this.ListOthers.Count - 1;
		if (this.ListOthers.Count > 0)
		{
			if (indexOthers <= num)
			{
				this.CandidateOthers1.SetActive(true);
				this.CandidateOthers1PJ = this.ListOthers[indexOthers];
				this.CandidateOthers1Img.sprite = this.CandidateOthers1PJ.miniPortrait;
				this.CandidateOthers1Flag.sprite = this.CandidateOthers1PJ.faction.Drapeau;
				this.CandidateOthers1name.text = I18n.DisplayText(this.CandidateOthers1PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateOthers1PJ, this.CandidateOthers1);
			}
			if (indexOthers + 1 <= num)
			{
				this.CandidateOthers2.SetActive(true);
				this.CandidateOthers2PJ = this.ListOthers[indexOthers + 1];
				this.CandidateOthers2Img.sprite = this.CandidateOthers2PJ.miniPortrait;
				this.CandidateOthers2Flag.sprite = this.CandidateOthers2PJ.faction.Drapeau;
				this.CandidateOthers2name.text = I18n.DisplayText(this.CandidateOthers2PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateOthers2PJ, this.CandidateOthers2);
			}
			if (indexOthers + 2 <= num)
			{
				this.CandidateOthers3.SetActive(true);
				this.CandidateOthers3PJ = this.ListOthers[indexOthers + 2];
				this.CandidateOthers3Img.sprite = this.CandidateOthers3PJ.miniPortrait;
				this.CandidateOthers3Flag.sprite = this.CandidateOthers3PJ.faction.Drapeau;
				this.CandidateOthers3name.text = I18n.DisplayText(this.CandidateOthers3PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateOthers3PJ, this.CandidateOthers3);
			}
			if (indexOthers + 3 <= num)
			{
				this.CandidateOthers4.SetActive(true);
				this.CandidateOthers4PJ = this.ListOthers[indexOthers + 3];
				this.CandidateOthers4Img.sprite = this.CandidateOthers4PJ.miniPortrait;
				this.CandidateOthers4Flag.sprite = this.CandidateOthers4PJ.faction.Drapeau;
				this.CandidateOthers4name.text = I18n.DisplayText(this.CandidateOthers4PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateOthers4PJ, this.CandidateOthers4);
			}
			if (indexOthers + 4 <= num)
			{
				this.CandidateOthers5.SetActive(true);
				this.CandidateOthers5PJ = this.ListOthers[indexOthers + 4];
				this.CandidateOthers5Img.sprite = this.CandidateOthers5PJ.miniPortrait;
				this.CandidateOthers5Flag.sprite = this.CandidateOthers5PJ.faction.Drapeau;
				this.CandidateOthers5name.text = I18n.DisplayText(this.CandidateOthers5PJ.nom, true);
				this.ResoleveMaxPosts(this.CandidateOthers5PJ, this.CandidateOthers5);
			}
		}
		// Arrows are shown only when the "others" list overflows one page of five.
		if (this.ListOthers.Count <= 5)
		{
			this.ArrowOthersA.SetActive(false);
			this.ArrowOthersB.SetActive(false);
			return;
		}
		this.ArrowOthersA.SetActive(true);
		this.ArrowOthersB.SetActive(true);
	}

	/// <summary>
	/// Runs after every pick. It refreshes the government's derived figures, then rebuilds and
	/// shows the balance text. When online, it sends the two changes already made locally to the
	/// other clients only, since the local client has applied them.
	/// </summary>
	private void MajAffichageBalance(PnjManager perso)
	{
		this.Pekingov.RefreshCamembos();
		this.UpdateBalance();
		if (PhotonNetwork.IsConnected)
		{
			// The generalissimo flag is sent with its current value, which may be false, so remote
			// copies receive the same state as the local character, not just the true case.
			perso.photonView.RPC("SetGeneralissimo", RpcTarget.Others, new object[]
			{
				perso.generalissimo
			});
			// `AddJob` is sent with the same `PostToFill` key used locally, so remote clients give
			// the identical post.
			perso.photonView.RPC("AddJob", RpcTarget.Others, new object[]
			{
				this.PostToFill
			});
		}
	}

	/// <summary>
	/// Locks a slot for characters who already hold 3 or more government posts: the button turns
	/// non-interactable and the tooltip key switches to the refusal text. For example, a character
	/// with 2 posts stays clickable, and one with 3 is locked. The slot GameObject must carry both
	/// a `Button` and a `UI_Infobulle` component.
	/// </summary>
	private void ResoleveMaxPosts(PnjManager pj, GameObject Candidatslot)
	{
		if (pj.CountGovernmentPosts() >= 3)
		{
			Candidatslot.GetComponent<Button>().interactable = false;
			Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "cantoccupymorejobs";
			return;
		}
		// The enabled branch is needed because slots are reused: a slot locked for one character
		// must be unlocked again when paging brings up a character with fewer posts.
		Candidatslot.GetComponent<Button>().interactable = true;
		Candidatslot.GetComponent<UI_Infobulle>().InfobulleValue = "clicktopromote";
	}

	/// <summary>
	/// Switches to the balance view and builds its text by appending one localized sentence per
	/// condition that holds. The same text is returned to the caller and written to
	/// `Balancedetail`. The clique checks use the factions from `SetUpAssociations`, not the
	/// inspector fields used by the list filters.
	/// </summary>
	public string UpdateBalance()
	{
		this.Candidats.SetActive(false);
		this.Infobulle.SetActive(false);
		this.Balance.SetActive(true);
		string text = "";
		// `Officials` is compared with 8 on both sides. Above 8 adds the positive sentence, below
		// 8 the negative one, and exactly 8 adds neither.
		if (this.Pekingov.Officials > 8f)
		{
			text += I18n.DisplayText("BalancePekinPros", true);
		}
		else if (this.Pekingov.Officials < 8f)
		{
			text += I18n.DisplayText("BalancePekinNoPros", true);
		}
		// The flag becomes true when the president, the prime minister or the finance post is held
		// by a character from the controller's faction. The else-if chain stops at the first
		// match, so the hegemon sentence is added at most once.
		bool flag = false;
		if (this.president.pj != null && this.president.pj.faction == this.Pekingov.Controller)
		{
			flag = true;
		}
		else if (this.premierMinistre.pj != null && this.premierMinistre.pj.faction == this.Pekingov.Controller)
		{
			flag = true;
		}
		else if (this.finance.pj != null && this.finance.pj.faction == this.Pekingov.Controller)
		{
			flag = true;
		}
		if (flag)
		{
			text += I18n.DisplayText("BalancePekinHegemon", true);
		}
		// The loop breaks at the first Fengtian-held post, so the counter is only 0 or 1 and
		// simply records whether Fengtian holds any post.
		int num = 0;
		foreach (GovPostManagement govPostManagement in this.Pekingov.GovernmentPositions)
		{
			if (govPostManagement.pj != null && govPostManagement.pj.faction == SetUpAssociations.setup.FactionFengtien)
			{
				num++;
				break;
			}
		}
		// The Fengtian warning needs all of these: a controller exists, Fengtian holds no post,
		// Fengtian is not the controller, and Fengtian owns more than one province. For example,
		// with Zhili in control and Fengtian holding 3 provinces but no post, the sentence is
		// added.
		if (this.Pekingov.Controller != null && num <= 0 && this.Pekingov.Controller != SetUpAssociations.setup.FactionFengtien && SetUpAssociations.setup.FactionFengtien.CountFactionProvinces() > 1)
		{
			text += I18n.DisplayText("BalancePekinFengtian", true);
		}
		int num2 = 0;
		foreach (GovPostManagement govPostManagement2 in this.Pekingov.GovernmentPositions)
		{
			if (govPostManagement2.pj != null && govPostManagement2.pj.faction == SetUpAssociations.setup.factionCliqueAnhui)
			{
				num2++;
				break;
			}
		}
		// Same four-part test for the Anhui clique.
		if (this.Pekingov.Controller != null && num2 <= 0 && this.Pekingov.Controller != SetUpAssociations.setup.factionCliqueAnhui && SetUpAssociations.setup.factionCliqueAnhui.CountFactionProvinces() > 1)
		{
			text += I18n.DisplayText("BalancePekinAnhui", true);
		}
		int num3 = 0;
		foreach (GovPostManagement govPostManagement3 in this.Pekingov.GovernmentPositions)
		{
			if (govPostManagement3.pj != null && govPostManagement3.pj.faction == SetUpAssociations.setup.FactionCliqueZhili)
			{
				num3++;
				break;
			}
		}
		// Same four-part test for the Zhili clique, appending the localization key shown.
		if (this.Pekingov.Controller != null && num3 <= 0 && this.Pekingov.Controller != SetUpAssociations.setup.FactionCliqueZhili && SetUpAssociations.setup.FactionCliqueZhili.CountFactionProvinces() > 1)
		{
			text += I18n.DisplayText("BalanceZhiliAnhui", true);
		}
		// The Guominjun check is skipped entirely when that faction is not in the game, so its
		// absence never produces a warning.
		if (SetUpAssociations.setup.FactionGuominjun.inGame)
		{
			int num4 = 0;
			foreach (GovPostManagement govPostManagement4 in this.Pekingov.GovernmentPositions)
			{
				if (govPostManagement4.pj != null && govPostManagement4.pj.faction == SetUpAssociations.setup.FactionGuominjun)
				{
					num4++;
					break;
				}
			}
			if (this.Pekingov.Controller != null && num4 <= 0 && this.Pekingov.Controller != SetUpAssociations.setup.FactionGuominjun && SetUpAssociations.setup.FactionGuominjun.CountFactionProvinces() > 1)
			{
				text += I18n.DisplayText("BalanceBeijingGuominjun", true);
			}
		}
		// The low-controller sentence depends only on the `Joueur` value being under 4,
		// independent of the clique checks above.
		if (this.Pekingov.Joueur < 4f)
		{
			text += I18n.DisplayText("BalanceControllerLow", true);
		}
		// When no condition fired, the text would be empty, so the equilibrium sentence is shown
		// instead. The balance view therefore always shows at least one sentence.
		if (text == "")
		{
			text += I18n.DisplayText("PerfectEquilibrium", true);
		}
		this.Balancedetail.text = text;
		return text;
	}

	/// <summary>
	/// Nothing runs per frame; the panel refreshes only from `Setup`, the arrow buttons and the
	/// pick handlers.
	/// </summary>
	private void Update()
	{
	}

	public GovPostManagement President;

	/// <summary>
	/// The government whose affiliated characters feed the player list, whose recognition filters
	/// the clique and "others" lists, and whose figures and posts drive the balance text.
	/// </summary>
	public GovernmentManager Pekingov;

	/// <summary>
	/// `Balance` and `Candidats` are the two alternating views; `Setup` shows the candidates and
	/// `UpdateBalance` shows the balance.
	/// </summary>
	[Space(10f)]
	public GameObject Balance;

	public GameObject Candidats;

	/// <summary>
	/// Receives the full text built by `UpdateBalance`.
	/// </summary>
	public TextMeshProUGUI Balancedetail;

	/// <summary>
	/// Hidden whenever the balance view opens.
	/// </summary>
	[Space(10f)]
	public GameObject Infobulle;

	/// <summary>
	/// These three factions define the major-clique list and are excluded from the
	/// legitimate-official and "others" lists.
	/// </summary>
	[Space(20f)]
	public FactionManager Anhuifaction;

	public FactionManager Zhilifaction;

	public FactionManager Fengtianfaction;

	/// <summary>
	/// `GMD` and `CCP` are excluded only from the legitimate-official list.
	/// </summary>
	public FactionManager GMD;

	public FactionManager CCP;

	/// <summary>
	/// Legend labels localized in `Setup` with the same keys as the category headings.
	/// </summary>
	[Space(10f)]
	public TextMeshProUGUI TexteLegendPlayer;

	public TextMeshProUGUI TexteLegendMajorCliques;

	public TextMeshProUGUI TexteLegendOfficials;

	public TextMeshProUGUI TexteLegendOthers;

	[Header("Player")]
	[Space(10f)]
	public TextMeshProUGUI TextePlayerAndNeutralCandidates;

	/// <summary>
	/// Slot roots for the player list: the Fill method toggles them, and `ResoleveMaxPosts` reads
	/// their `Button` and `UI_Infobulle` components.
	/// </summary>
	public GameObject CandidatePlayer1;

	public GameObject CandidatePlayer2;

	public GameObject CandidatePlayer3;

	public GameObject CandidatePlayer4;

	public GameObject CandidatePlayer5;

	public Image CandidatePlayer1Img;

	public Image CandidatePlayer2Img;

	public Image CandidatePlayer3Img;

	public Image CandidatePlayer4Img;

	public Image CandidatePlayer5Img;

	public Image CandidatePlayer1Flag;

	public Image CandidatePlayer2Flag;

	public Image CandidatePlayer3Flag;

	public Image CandidatePlayer4Flag;

	public Image CandidatePlayer5Flag;

	/// <summary>
	/// Characters currently shown in the player slots, written by `Fill_Player_Slots` and read by
	/// the pick handlers. A field keeps its old character when its slot is hidden.
	/// </summary>
	public PnjManager CandidatePlayer1PJ;

	public PnjManager CandidatePlayer2PJ;

	public PnjManager CandidatePlayer3PJ;

	public PnjManager CandidatePlayer4PJ;

	public PnjManager CandidatePlayer5PJ;

	public Button CandidatePlayer1Btn;

	public Button CandidatePlayer2Btn;

	public Button CandidatePlayer3Btn;

	public Button CandidatePlayer4Btn;

	public Button CandidatePlayer5Btn;

	public TextMeshProUGUI CandidatePlayer1name;

	public TextMeshProUGUI CandidatePlayer2name;

	public TextMeshProUGUI CandidatePlayer3name;

	public TextMeshProUGUI CandidatePlayer4name;

	public TextMeshProUGUI CandidatePlayer5name;

	/// <summary>
	/// Colour bars painted with the player's faction colour at full opacity.
	/// </summary>
	[Space(5f)]
	public Image ColorPlayer1;

	public Image ColorPlayer2;

	public Image ColorPlayer3;

	public Image ColorPlayer4;

	public Image ColorPlayer5;

	/// <summary>
	/// Paging arrows, shown only when the player list has more than five entries.
	/// </summary>
	[Space(5f)]
	public GameObject ArrowPlayerA;

	public GameObject ArrowPlayerB;

	public Button BtnArrowPlayerA;

	public Button BtnArrowPlayerB;

	/// <summary>
	/// List position of the character in the first player slot, kept within `[0, Count - 1]` by the
	/// Fill method (0 for an empty list).
	/// </summary>
	public int IndexPlayer;

	/// <summary>
	/// Rebuilt on every `Fill_Player_Slots` call, so its contents reflect the state at the last
	/// refresh only.
	/// </summary>
	public List<PnjManager> ListPlayer = new List<PnjManager>();

	/// <summary>
	/// The three posts checked by `UpdateBalance` to decide whether the controller's faction holds
	/// a leading position.
	/// </summary>
	[Space(10f)]
	public GovPostManagement president;

	public GovPostManagement premierMinistre;

	public GovPostManagement finance;

	[Header("Major Cliques")]
	[Space(10f)]
	public TextMeshProUGUI TexteMajorCliquesCandidates;

	/// <summary>
	/// Slot roots for the major-clique list, shown or hidden by `Fill_MajorCliques_Slots`.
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
	/// Characters currently shown in the clique slots, read back by the `PickMajorCliques`
	/// handlers.
	/// </summary>
	public PnjManager CandidateMajorCliques1PJ;

	public PnjManager CandidateMajorCliques2PJ;

	public PnjManager CandidateMajorCliques3PJ;

	public PnjManager CandidateMajorCliques4PJ;

	public PnjManager CandidateMajorCliques5PJ;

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

	public GameObject ArrowMajorCliquesA;

	public GameObject ArrowMajorCliquesB;

	public Button BtnArrowMajorCliquesA;

	public Button BtnArrowMajorCliquesB;

	/// <summary>
	/// Page start for the clique list, clamped the same way as `IndexPlayer`.
	/// </summary>
	public int IndexMajorCliques;

	public List<PnjManager> ListMajorCliques = new List<PnjManager>();

	[Header("Legitimate Officials")]
	[Space(10f)]
	public TextMeshProUGUI TexteLegitimateOfficialsCandidates;

	/// <summary>
	/// Slot roots for the legitimate-official list.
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

	/// <summary>
	/// Characters currently shown in the legitimate-official slots, read by their pick handlers.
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

	public GameObject ArrowLegitimateOfficialsA;

	public GameObject ArrowLegitimateOfficialsB;

	public Button BtnArrowLegitimateOfficialsA;

	public Button BtnArrowLegitimateOfficialsB;

	/// <summary>
	/// Page start for the legitimate-official list, clamped by its Fill method.
	/// </summary>
	public int IndexLegitimateOfficials;

	public List<PnjManager> ListLegitimateOfficials = new List<PnjManager>();

	[Header("Neutral and non aligned")]
	[Space(10f)]
	public TextMeshProUGUI TexteOthers;

	/// <summary>
	/// Slot roots for the "others" list.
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

	/// <summary>
	/// Characters currently shown in the "others" slots, read by the `PickOthers` handlers.
	/// </summary>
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

	public GameObject ArrowOthersA;

	public GameObject ArrowOthersB;

	public Button BtnArrowOthersA;

	public Button BtnArrowOthersB;

	/// <summary>
	/// Page start for the "others" list, clamped by `Fill_Others_Slots`.
	/// </summary>
	public int IndexOthers;

	public List<PnjManager> ListOthers = new List<PnjManager>();

	/// <summary>
	/// Configured cost per post. `ResetFaceToFire` copies the matching value into that post's
	/// `FaceCostToFire` whenever the post is filled.
	/// </summary>
	[Header("Manage Face to Fire")]
	[Space(10f)]
	public int CostToFirePresident;

	public int CostToFirePrimeMinister;

	public int CostToFireForeignAffairs;

	public int CostToFireFinance;

	[Space(2f)]
	public int CostToFireArmyChief;

	public int CostToFireInterior;

	public int CostToFireTransport;

	public int CostToFireAttorney;

	/// <summary>
	/// Labels showing each post's cost after `ResetFaceToFire` writes it.
	/// </summary>
	[Space(5f)]
	public TextMeshProUGUI TxtCostToFirePresident;

	public TextMeshProUGUI TxtCostToFirePrimeMinister;

	public TextMeshProUGUI TxtCostToFireForeignAffairs;

	public TextMeshProUGUI TxtCostToFireFinance;

	[Space(2f)]
	public TextMeshProUGUI TxtCostToFireArmyChief;

	public TextMeshProUGUI TxtCostToFireInterior;

	public TextMeshProUGUI TxtCostToFireTransport;

	public TextMeshProUGUI TxtCostToFireAttorney;

	/// <summary>
	/// Post records whose `FaceCostToFire` is reset, one per key tested in `ResetFaceToFire`.
	/// </summary>
	[Space(5f)]
	public GovPostManagement postPresident;

	public GovPostManagement postPrimeMinister;

	public GovPostManagement postForeignAffairs;

	public GovPostManagement postFinance;

	[Space(2f)]
	public GovPostManagement postArmyChief;

	public GovPostManagement postInterior;

	public GovPostManagement postTransport;

	public GovPostManagement postAttorney;

	/// <summary>
	/// Key of the post being filled. It is passed to `AddJob` locally and over the network,
	/// compared with `GvtGeneralissimoPost`, and matched against the eight keys in
	/// `ResetFaceToFire`.
	/// </summary>
	public string PostToFill = "";

	/// <summary>
	/// When this equals `PostToFill`, the picked character is flagged generalissimo, and the flag
	/// is sent with the job.
	/// </summary>
	public string GvtGeneralissimoPost = "";

	/// <summary>
	/// Set after the head-on tip is shown once, so later calls to `Setup` skip it.
	/// </summary>
	[Space(20f)]
	public bool TipSHowed;
}
