/*
 * Player-character actions on a map district: buying heavy weapons from one foreign power, and
 * building a party presence through cells, recruits, schools, unions, secret-society approval and
 * strike pickets. Each method spends the character's energy and other resources, then changes
 * faction or district state. It then, only when dialogue is true, fills the dialogue panel with
 * localized text and a single visible choice B. After that it refreshes the map, rebuilds the
 * district panel when dialogue is true, and sends the changed values to other clients by Photon
 * RPC when connected. Every method returns an empty string.
 */
using UpdateAction = UnityEngine.Events.UnityAction;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using Photon.Chat;
using Photon.Pun;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Photon.Realtime;
using System.Linq;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
	//===================================================
	// PJ ACTIONS
	//===================================================
	
	public string BuyHeavyWeaponsUK(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		// Costs 3 energy and 500 money and adds 10 artillery. The two job bonuses below are
		// independent, so a character matching both gets 10 + 5 + 5 = 20.
		string say = "";
		pj.Energie -= 3;
		pj.Argent -= 500;
		pj.faction.artillerie += 10;
		if(pj.TestSiJob("SageofBeiyangCannon"))
		{
			pj.faction.artillerie += 5;
		}
		if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
		{
			pj.faction.artillerie += 5;
		}
		// Runs after every artillery change so the arsenal reflects the final total.
		pj.faction.UpdateArsenalInventory();
		// Each relation is stored on both sides and is edited in both dictionaries. The seller
		// gains 5 each way, and the URSS and France each lose 10 each way.
		pj.faction.relationsFaction[SetUpAssociations.setup.UK] += 5;
		SetUpAssociations.setup.UK.relationsFaction[pj.faction] += 5;
		pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
		SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
		pj.faction.relationsFaction[SetUpAssociations.setup.France] -= 10;
		SetUpAssociations.setup.France.relationsFaction[pj.faction] -= 10;
		// Scores are recomputed only after all six relation edits, for every faction whose
		// dictionary changed.
		pj.faction.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();
		// The bonus lines appended here use the same job tests as the artillery bonuses, so the
		// message lists exactly the bonuses that were granted.
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyHeavyWeaponsUKDone");
			if(pj.TestSiJob("SageofBeiyangCannon"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonus");
			}
			if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonusB");
			}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyHeavyWeaponsUKBtn");
		}
		// The map refresh runs even without dialogue, but the district panel is rebuilt only when
		// the UI is being driven.
		district.RefreshMapDisplay();
		if(dialogue){districtpanel.SetUp(district);}
		// Of the values changed here, only money is sent, and it goes to all clients including
		// this one.
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
		}
		return say;
	}
	
	/// <summary>
	/// Same flow and numbers as the UK purchase. Here France gains 5 each way while the URSS and
	/// the UK each lose 10 each way.
	/// </summary>
	public string BuyHeavyWeaponsFrance(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		pj.Argent -= 500;
		pj.faction.artillerie += 10;
		if(pj.TestSiJob("SageofBeiyangCannon"))
		{
			pj.faction.artillerie += 5;
		}
		if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
		{
			pj.faction.artillerie += 5;
		}
		pj.faction.UpdateArsenalInventory();
		pj.faction.relationsFaction[SetUpAssociations.setup.France] += 5;
		SetUpAssociations.setup.France.relationsFaction[pj.faction] += 5;
		pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
		SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
		pj.faction.relationsFaction[SetUpAssociations.setup.UK] -= 10;
		SetUpAssociations.setup.UK.relationsFaction[pj.faction] -= 10;
		pj.faction.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyHeavyWeaponsFranceDone");
			if(pj.TestSiJob("SageofBeiyangCannon"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonus");
			}
			if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonusB");
			}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyHeavyWeaponsFranceBtn");
		}
		district.RefreshMapDisplay();
		if(dialogue){districtpanel.SetUp(district);}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
		}
		return say;
	}
	
	/// <summary>
	/// Same flow and numbers as the UK purchase. Here Japan gains 5 each way while the URSS and the
	/// USA each lose 10 each way.
	/// </summary>
	public string BuyHeavyWeaponsJapan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		pj.Argent -= 500;
		pj.faction.artillerie += 10;
		if(pj.TestSiJob("SageofBeiyangCannon"))
		{
			pj.faction.artillerie += 5;
		}
		if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
		{
			pj.faction.artillerie += 5;
		}
		pj.faction.UpdateArsenalInventory();
		pj.faction.relationsFaction[SetUpAssociations.setup.Japan] += 5;
		SetUpAssociations.setup.Japan.relationsFaction[pj.faction] += 5;
		pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
		SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
		pj.faction.relationsFaction[SetUpAssociations.setup.USA] -= 10;
		SetUpAssociations.setup.USA.relationsFaction[pj.faction] -= 10;
		pj.faction.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyHeavyWeaponsJapanDone");
			if(pj.TestSiJob("SageofBeiyangCannon"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonus");
			}
			if(pj.TestSiJob("BeijingForeignAffairs") || pj.TestSiJob("Beijingarmychief") || pj.TestSiJob("NanjingForeign"))
			{
				DialoguesManager.manager.TextePrincipal.text += ""+I18n.DisplayText("BuyHeavyWeaponsBonusB");
			}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyHeavyWeaponsJapanBtn");
		}
		district.RefreshMapDisplay();
		if(dialogue){districtpanel.SetUp(district);}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
		}
		return say;
	}
	
	public string CreateDistrictPartyCell(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		// The cell flag is set before TestIfActicistCaught runs, so that check sees the district
		// with its new cell.
		district.CCPcell = true;
		TestIfActicistCaught(pj,district);
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateDistrictPartyCellDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateDistrictPartyCellBtn");
		}
		// The report is added whether or not dialogue is shown.
		district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CreateDistrictPartyCellrapport"));
		district.RefreshMapDisplay();
		if(dialogue)
		{
			// The mass-actions list is instantiated before SetUp redraws the panel for this
			// district.
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			// Sent only to the other clients, because the local district already holds the flag.
			district.photonView.RPC("SetCCPcell", RpcTarget.Others, true);
		}
		return say;
	}
	
	public string RecruitCCPActivists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		// The recruit count starts at 1, and each modifier below adds to it or takes from it.
		int parti = 1;
		
		if(pj.province == district.province)
		{
			parti += 2;
		}
		// A character with no province skips this penalty. A character in the district's own
		// province always shares its North flag, so it gets the +2 above and never this -2.
		if(pj.province != null && pj.province.North != district.province.North)
		{
			parti -= 2;
		}
		// Each of the five social groups whose relation with the faction is strictly above 75 adds
		// 1, for up to +5.
		if(district.WorkersRelationsFactions[pj.faction] > 75)
		{
			parti += 1;
		}
		if(district.PeasantsRelationsFactions[pj.faction] > 75)
		{
			parti += 1;
		}
		if(district.StudentsRelationsFactions[pj.faction] > 75)
		{
			parti += 1;
		}
		if(district.GentryRelationsFactions[pj.faction] > 75)
		{
			parti += 1;
		}
		if(district.MerchantsRelationsFactions[pj.faction] > 75)
		{
			parti += 1;
		}
		if(pj.charismatique)
		{
			parti += 3;
		}
		if(pj.sociable)
		{
			parti += 1;
		}
		// Without the secret-society oath the count loses 2. With the oath, only a gamgman
		// character gets the +3.
		if(district.CCPoathSecretSociety == false)
		{
			parti -= 2;
		}
		if(district.CCPoathSecretSociety && pj.gamgman)
		{
			parti += 3;
		}
		// Applies only when another faction owns the district. The else-if chain applies just the
		// highest tier reached: 90+ gives -3, 75+ gives -2, and 50+ gives -1.
		if(district.GetMediumInfluence(district.owner) >= 90 && district.owner != pj.faction)
		{
			parti -= 3;
		}
		else if(district.GetMediumInfluence(district.owner) >= 75 && district.owner != pj.faction)
		{
			parti -= 2;
		}
		else if(district.GetMediumInfluence(district.owner) >= 50 && district.owner != pj.faction)
		{
			parti -= 1;
		}
		// Lower tradition pays more: 25 or less gives +3, 50 or less gives +2, and 75 or less
		// gives +1.
		if(district.tradition <= 25)
		{
			parti += 3;
		}
		else if(district.tradition <= 50)
		{
			parti += 2;
		}
		else if(district.tradition <= 75)
		{
			parti += 1;
		}
		// High tradition costs up to 2. Values from 76 to 79 fall between both chains and change
		// nothing.
		if(district.tradition >= 95)
		{
			parti -= 2;
		}
		else if(district.tradition >= 80)
		{
			parti -= 1;
		}
		// An active strike or strike-committee branch gives +5, and only without those does a
		// union give +2. These bonuses never stack.
		if(district.strikeCommitteeBranche)
		{
			parti += 5;
		}
		else if(district.Strike)
		{
			parti += 5;
		}
		else if(district.CCPunion)
		{
			parti += 2;
		}
		if(district.MongolBanner)
		{
			parti -= 2;
		}
		if(district.Desert)
		{
			parti -= 3;
		}
		// Clamps the result so a recruit attempt always yields at least one partisan. Example:
		// same province +2, charismatic +3, no oath -2, tradition 40 +2, union only +2 gives
		// 1+2+3-2+2+2 = 8 partisans. Since 8 is at least 5, it also gives +10 influence.
		if(parti <= 0)
		{
			parti = 1;
		}
		pj.Partisans += parti;
		if(parti >= 5)
		{
			pj.Influence += 10;
		}
		// Runs after the partisans are added, so the check sees the new count.
		TestIfActicistCaught(pj,district);
		if(dialogue)
		{
			if(district.strikeCommitteeBranche || district.Strike)
			{
				DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
			}
			else
			{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
			}
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			// Because of the clamp, the failure text appears exactly when the count is 1. The
			// count itself is appended to each message.
			if(parti <= 1)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCCPActivistsDoneEchec")+parti.ToString();
			}
			else if(parti < 5)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCCPActivistsDone")+parti.ToString();
			}
			else
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCCPActivistsDoneSuccess")+parti.ToString();
			}
			if(district.CCPoathSecretSociety && pj.gamgman)
			{
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCCPActivistsDoneBonusSecretSociety");
			}
			// These notes use the same thresholds as the tradition penalty (80) and the lowest
			// local-lord penalty (50), so each penalty applied is explained.
			if(district.tradition >= 80)
			{
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCCPActivistsDoneTradition");
			}
			if(district.GetMediumInfluence(district.owner) >= 50 && district.owner != pj.faction)
			{
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCCPActivistsDoneLocalLord");
			}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitCCPActivistsBtn");
		}
		district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("RecruitCCPActivistsrapport"));
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			// Partisans and influence are sent to all clients. The energy change is not sent from
			// this method.
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
		}
		return say;
	}
	
	public string SentYoungsToRussia(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		// Costs 1 energy and 5 partisans and buys 15 influence. It adds 1 to the URSS relation on
		// both sides.
		pj.Energie--;
		pj.Partisans -= 5;
		pj.Influence += 15;
		pj.faction.relationsFaction[SetUpAssociations.setup.URSS] += 1;
		SetUpAssociations.setup.URSS.relationsFaction[pj.faction] += 1;
		pj.faction.SetRelationScoreWithAllFactions();
		SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
		// Tradition drops by 2, floored at 0, so a district at 1 ends at 0.
		district.tradition -= 2;
		if(district.tradition < 0)
		{
			district.tradition = 0;
		}
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Train;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SentYoungsToRussiaDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SentYoungsToRussiaBtn");
		}
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
			// Tradition goes to all clients here, unlike the other actions in this file, which
			// send it only to the others.
			district.photonView.RPC("SetTradition", RpcTarget.All, district.tradition);
		}
		return say;
	}
	
	public string CreateDistrictWorkersSchool(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		// Costs 3 energy, 5 money and 5 influence. Workers' relation with the faction rises by 15,
		// and tradition falls by 5, floored at 0.
		pj.Argent -= 5;
		pj.Influence -= 5;
		district.WorkersRelationsFactions[pj.faction] +=  15;
		district.tradition -= 5;
		if(district.tradition < 0)
		{
			district.tradition = 0;
		}
		// Runs after the workers relation and tradition have been changed. The school flag is set
		// afterwards.
		district.SetAllRelationsWithFaction(pj.faction);
		district.WorkersSchools = true;
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateDistrictWorkersSchoolDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateDistrictWorkersSchoolBtn");
		}
		district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CreateDistrictWorkersSchoolrapport"));
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
			// Tradition and the school flag go only to the other clients, since they are already
			// set locally.
			district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
			district.photonView.RPC("SetWorkersSchools", RpcTarget.Others, true);
		}
		return say;
	}
	
	public string CreateDistrictUnions(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		pj.Energie -= 3;
		// The costs are paid up front, whether the roll later succeeds or fails.
		pj.Partisans -= 15;
		pj.Influence -= 10;
		bool success = false;
		// The success chance starts at twice the workers relation minus tradition. For example,
		// relation 40 and tradition 50 give 80 - 50 = 30 before the modifiers.
		int percentagesuccesofTheFirstTry = (district.WorkersRelationsFactions[pj.faction] * 2) - district.tradition;
		// The secret-society oath swings the chance by 40 points: -20 without it, +20 with it.
		if(district.CCPoathSecretSociety == false)
		{
			percentagesuccesofTheFirstTry -= 20;
		}
		else
		{
			percentagesuccesofTheFirstTry += 20;
		}
		if(pj.MilieuSocial == "ouvrier")
		{
			percentagesuccesofTheFirstTry += 30;
		}
		if(pj.empathique)
		{
			percentagesuccesofTheFirstTry += 5;
		}
		if(pj.sociable)
		{
			percentagesuccesofTheFirstTry += 5;
		}
		if(pj.pragmatique)
		{
			percentagesuccesofTheFirstTry += 5;
		}
		if(pj.charismatique)
		{
			percentagesuccesofTheFirstTry += 10;
		}
		if(pj.province == district.province)
		{
			percentagesuccesofTheFirstTry += 5;
		}
		if(pj.province != null && pj.province.North != district.province.North)
		{
			percentagesuccesofTheFirstTry -= 5;
		}
		// A district with no mine and no industry income loses 20. A combined base income of 50 or
		// more gains 20 instead. Both cannot apply, since a sum of zero or less never reaches 50.
		if(district.Base_revenusMines <= 0 && district.Base_revenusIndustrie <= 0)
		{
			percentagesuccesofTheFirstTry -= 20;
		}
		if(district.Base_revenusMines + district.Base_revenusIndustrie >= 50)
		{
			percentagesuccesofTheFirstTry += 20;
		}
		// Random.Range with int bounds returns 0 to 100 inclusive, and success needs a roll at or
		// below the chance. A chance of 100 or more always succeeds and a negative chance always
		// fails. Continuing the example, 30 + 20 (oath) + 30 (worker background) + 20 (income) =
		// 100, a certain success.
		if(UnityEngine.Random.Range(0, 101) <= percentagesuccesofTheFirstTry)
		{
			success = true;
		}
		if(success)
		{
			district.WorkersRelationsFactions[pj.faction] +=  15;
			// On success, tradition falls by 5 only when it is above 60, so this step never takes
			// it to 55 or lower.
			if(district.tradition > 60)
			{
				district.tradition -= 5;
			}
			if(district.tradition < 0)
			{
				district.tradition = 0;
			}
			district.SetAllRelationsWithFaction(pj.faction);
			district.CCPunion = true;
		}
		// The capture check runs on both success and failure.
		TestIfActicistCaught(pj,district);
		if(dialogue)
		{
			if(success)
			{
				DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateDistrictUnionsDone");
			}
			else
			{
				DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
				// The failure text depends on the worker background, then appends a reason line
				// for each of the two 20-point penalties that applied.
				if(pj.MilieuSocial == "ouvrier")
				{
					DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateDistrictUnionsDoneEchecButWorker");
				}
				else
				{
					DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateDistrictUnionsDoneEchec");
				}
				if(district.CCPoathSecretSociety == false)
				{
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CreateDistrictUnionsDoneSecretSocietyCancel");
				}
				if(district.Base_revenusMines <= 0 && district.Base_revenusIndustrie <= 0)
				{
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CreateDistrictUnionsDoneEchecNoIndustry");
				}
			}
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateDistrictUnionsBtn");
		}
		// A report is filed only on success. A failed attempt leaves no district record.
		if(success)
		{
			district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CreateDistrictUnionsrapport"));
		}
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
			district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
			// Sends the current union flag, which stays at its previous value after a failed roll.
			district.photonView.RPC("SetCCPunion", RpcTarget.Others, district.CCPunion);
		}
		return say;
	}
	
	public string SeekSecretSocietyapproval(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		// Costs 2 energy and 5 influence and raises workers' relation by 10. Unlike the other
		// actions, it raises tradition by 5, capped at 100.
		pj.Energie -= 2;
		pj.Influence -= 5;
		district.WorkersRelationsFactions[pj.faction] +=  10;
		district.SetAllRelationsWithFaction(pj.faction);
		district.tradition += 5;
		if(district.tradition > 100)
		{
			district.tradition = 100;
		}
		// Once set, the oath turns the -2 recruit penalty and the -20 union penalty into bonuses:
		// +3 recruits for a gamgman, and +20 union chance.
		district.CCPoathSecretSociety = true;
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeekSecretSocietyapprovalDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SeekSecretSocietyapprovalBtn");
		}
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
			district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
			// Only tradition and the oath flag go to the other clients. Influence goes to all
			// clients.
			district.photonView.RPC("SetCCPoathSecretSociety", RpcTarget.Others, true);
		}
		return say;
	}
	
	public string DistrictPickets(PnjManager pj, ProvinceSpots district, bool dialogue = true)
	{
		string say = "";
		// Costs 1 energy and 25 partisans. The pickets flag is set before the capture check, so
		// that check sees the pickets in place.
		pj.Energie--;
		pj.Partisans -= 25;
		district.StrikePickets = true;
		TestIfActicistCaught(pj,district);
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
			NavigationManager.manager.TextePanelFondu.text = "";
			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictPicketsDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictPicketsBtn");
		}
		district.RefreshMapDisplay();
		if(dialogue)
		{
			districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
		}
		if(PhotonNetwork.IsConnected){
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			// Partisans go to all clients, while the pickets flag goes only to the others because
			// it is already set locally.
			district.photonView.RPC("SetStrikePickets", RpcTarget.Others, true);
		}
		return say;
	}
}
