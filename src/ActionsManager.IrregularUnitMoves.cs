/*
 * Resolves a unit's move into its current province for four kinds of irregular unit: bandits,
 * rural militia (including monks and Heavenly Kingdom units), cavalry and red guards. Each method
 * follows the same sequence. It first instantiates a report entry from battlereport under
 * ListeBattleReports and applies that unit kind's effects to the unit and province. It then
 * captures MechanicalReliabilityCheck's text, optionally fills the shared dialogue panel with one
 * closing choice, and pushes selected unit and character values over Photon when connected.
 * Finally it completes the report entry and registers it with the province's BattleReportsManager;
 * each returns pdv, which these methods leave empty.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Bandit move: the province loses vitality and every social class's relation with the
    /// character's faction drops. Non-cavalry units in open terrain without railways become pinned.
    /// </summary>
    public string ProvincialBanditMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string pdv = "";

		// The report entry is created before any effects so it exists whether or not the dialogue
		// is shown; it is filled and registered at the end.
		GameObject newbattlereport = (GameObject)Instantiate(battlereport, ListeBattleReports);
		BattleReportsButton battlepost = newbattlereport.GetComponent<BattleReportsButton>();

        // Integer ceiling of manpower / 1000: manpower 2500 gives (2500+999)/1000 = 3, exactly
        // 1000 gives 1, and 0 gives 0.
        int minpertes = (unit.manpower + 999) / 1000;

        // The loss is applied to the province's vitality, not to the unit; the unit's manpower is
        // untouched by this move.
        unit.provinceSpots.ChangeVitalite(-minpertes);

        // Each of the five class relation tables is lowered by 5 for the moving character's
        // faction, which is used as the key.
        unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= 5;
        unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 5;
        unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 5;
        unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= 5;
        unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= 5;

        // Runs only after all five decrements, so it sees the lowered values.
        unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
        // Pinning covers Steppe, Desert, OasisTown and TibetanHighlands; cavalry, or a railway in
        // the province, exempts the unit.
        if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.OasisTown == true || unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				unit.Pinned = true;
			}
		}
        // Called once per move, before both text outputs, so the dialogue and the report append
        // the same returned string even when dialogue is false.
        string utility = unit.MechanicalReliabilityCheck();

        // With dialogue false only the panel is skipped; the state changes, network sync and
        // report below still happen.
        if (dialogue == true)
        {

            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            // Only choice B is left visible, so the panel offers a single button that ends the
            // conversation through the "fin" node code set below.
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialBanditMoveDone") + minpertes.ToString();
            // This message test lists Steppe, Desert and TibetanHighlands; OasisTown is part of
            // the pin test above but not of this one.
            if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.TibetanHighlands == true)
		    {
			    if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			    {
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
			    }
		    }
            DialoguesManager.manager.TextePrincipal.text += utility;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvincialBanditMoveBtn");

            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        // AllBuffered RPCs run on every client and are kept by Photon for players who join later.
        // Current coolies, morale, manpower and the character's influence are resent as they
        // stand.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetCoolies", RpcTarget.AllBuffered, unit.coolies);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
        }

		// Title is the unit's displayed name, the localized move title and the localized province
		// name, separated by spaces.
		battlepost.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("ProvincialMovetitle") + " " + I18n.DisplayText(unit.provinceSpots.nom);
		battlepost.rapportTexte = I18n.DisplayText("ProvincialBanditMoveDoneReport") + minpertes.ToString();

        if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				battlepost.rapportTexte += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
			}
		}
		battlepost.rapportTexte += utility;

		battlepost.Attaquant = unit;
		battlepost.AttaquantLogo.sprite = unit.logounite;

		// A move has no combat, so morale and loss columns are shown as zero.
		battlepost.txtmoralAttaquant.text = "0";
		battlepost.txtpertesAttaquant.text = "0";
		battlepost.txtmoralDefenseur.text = "0";

		battlepost.turnIntoToMoveReport();

		// ordre is read after Add, so it is this entry's 1-based position in the province's list:
		// a province already holding two reports gives 3.
		unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(newbattlereport);
		battlepost.reportManager = raportsmanager;
		battlepost.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;

        return pdv;


    }

    /// <summary>
    /// Rural militia move: units that are not Heavenly Kingdom lose 1 morale and a share of
    /// manpower, and any unit in a plague province loses a further quarter. Open-terrain pinning
    /// applies, with an exception for Tibetan units at home.
    /// </summary>
    public string ProvincialRuralMilitiaMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string pdv = "";

		GameObject newbattlereport = (GameObject)Instantiate(battlereport, ListeBattleReports);
		BattleReportsButton battlepost = newbattlereport.GetComponent<BattleReportsButton>();

        int minmoralpertes = 0;
		// Computed from manpower before this move's losses, so the plague loss is a quarter of the
		// starting strength: 1000 gives 250.
		int minplagueloss = (int)Mathf.Floor(unit.manpower * 0.25f);

		// Heavenly Kingdom units skip the morale loss, the gun cap and desertion, so
		// minmoralpertes stays 0 for them.
		if(unit.HeavenlyKingdom == false)
		{
            // Morale drops by 1 and is clamped at 0.
            unit.moral -= 1;
			if(unit.moral < 0)
			{
				unit.moral = 0;
			}
			// Guns are capped at manpower as it stands before this move's losses are subtracted.
			if(unit.guns > unit.manpower)
			{
				unit.guns = unit.manpower;
			}
			// Desertion is 20% of manpower, rounded down. Monks outside a "tibetan" ethnie
			// province lose three times that: with 1000 men, 200 normally or 600 for monks.
			minmoralpertes = (int)Mathf.Floor(unit.manpower * 0.2f);
			if(unit.Monks == true && unit.provinceSpots.ethnie != "tibetan")
			{
				minmoralpertes *= 3;
			}
		}
        // Both losses come off the same manpower: 1000 monks in a plague province lose 600 + 250
        // and keep 150.
        unit.manpower -= minmoralpertes;
        if(unit.provinceSpots != null && unit.provinceSpots.plague == true)
        {
            unit.manpower -= minplagueloss;
        }

        if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.OasisTown == true || unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				unit.Pinned = true;
			}
		}
        // A Tibet faction unit in a province it owns, in the Tibetan highlands with "tibetan"
        // ethnie, is unpinned again. The test follows the pin step so it can override it.
        if(unit.faction == SetUpAssociations.setup.FactionTibet && unit.provinceSpots != null && unit.provinceSpots.owner == unit.faction && unit.provinceSpots.TibetanHighlands == true && unit.provinceSpots.ethnie == "tibetan")
		{
			unit.Pinned = false;
		}
        string utility = unit.MechanicalReliabilityCheck();

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

			// Opening text is chosen in the order Heavenly Kingdom, then Monks, then the rest; the
			// Heavenly Kingdom text carries no loss figure.
			if(unit.HeavenlyKingdom == true)
			{
            	DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialRuralMilitiaMoveDoneHeavanlyKingdom");
			}else if(unit.Monks == true)
			{
            	DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialMonksMoveDone") + " " + minmoralpertes.ToString();
			}else
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialRuralMilitiaMoveDone") + " " + minmoralpertes.ToString();
			}
			if(unit.provinceSpots.plague == true)
			{
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialRuralMilitiaMoveDonePest") + " " + minplagueloss.ToString();
			}

            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialRuralMilitiaMoveDoneB");
			// The appendix text is added only for units that are not Rebels.
			if(unit.Rebels == false)
			{
            	DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialRuralMilitiaMoveDoneAppendice");
			}
			// Steppe or Desert add the steppe message. Highlands add their own message only while
			// the unit is still pinned, so a Tibetan unit freed above gets none.
			if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true)
			{
				if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
				{
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
				}
			}else if(unit.provinceSpots.TibetanHighlands == true)
			{
				if(unit.Cavalry == false && unit.provinceSpots.Railways == false && unit.Pinned == true)
				{
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialMoveNoMoreHighlands");
				}
			}
            DialoguesManager.manager.TextePrincipal.text += utility;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvincialRuralMilitiaMoveBtn");

            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);
            // Guns go only to the other clients and are not buffered; the local unit already holds
            // the capped value.
            unit.photonView.RPC("SetGuns", RpcTarget.Others, unit.guns);
        }

		battlepost.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("ProvincialMovetitle") + " " + I18n.DisplayText(unit.provinceSpots.nom);
		// Appends with += rather than assigning, so any text already on the fresh entry stays in
		// front.
		if(unit.HeavenlyKingdom == true)
		{
			battlepost.rapportTexte += I18n.DisplayText("ProvincialRuralMilitiaMoveDoneHeavanlyKingdom");
		}else if(unit.Monks == true)
		{
			battlepost.rapportTexte += I18n.DisplayText("ProvincialMonksMoveDone") + " " + minmoralpertes.ToString();
		}else
		{
			battlepost.rapportTexte += I18n.DisplayText("ProvincialRuralMilitiaMoveDone") + " " + minmoralpertes.ToString();
		}
		if(unit.provinceSpots.plague == true)
		{
			battlepost.rapportTexte += I18n.DisplayText("ProvincialRuralMilitiaMoveDonePest") + " " + minplagueloss.ToString();
		}
		if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				battlepost.rapportTexte += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
			}
		}else if(unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false && unit.Pinned == true)
			{
				battlepost.rapportTexte += I18n.DisplayText("ProvincialMoveNoMoreHighlands");
			}
		}
		battlepost.rapportTexte += utility;
		battlepost.Attaquant = unit;
		battlepost.AttaquantLogo.sprite = unit.logounite;

		// The morale column shows -1 whatever branch was taken.
		battlepost.txtmoralAttaquant.text = "-1";
		// The loss column counts desertion only, not plague. Above 1000 it is shown in rounded
		// thousands: 2600 gives 2.6, rounded to "-3k". Exactly 1000 prints "-1000". Mathf.Round
		// sends .5 to the even number, so 2500 shows "-2k".
		if(minmoralpertes > 1000)
		{
			battlepost.txtpertesAttaquant.text = "-" + Mathf.Round((float)(minmoralpertes * 0.001f)).ToString() + "k";
		}else
		{
			battlepost.txtpertesAttaquant.text = "-" + minmoralpertes.ToString();
		}
		battlepost.txtmoralDefenseur.text = "0";

		battlepost.turnIntoToMoveReport();

		unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(newbattlereport);
		battlepost.reportManager = raportsmanager;
		battlepost.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;

        return pdv;


    }

    /// <summary>
    /// Cavalry move: in Steppe or Tibetan highlands provinces the unit gains cattle from the
    /// province's vitality, the faction's influence and its own size. Cavalry is never pinned here.
    /// </summary>
    public string ProvincialCavalryMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string pdv = "";

		GameObject newbattlereport = (GameObject)Instantiate(battlereport, ListeBattleReports);
		BattleReportsButton battlepost = newbattlereport.GetComponent<BattleReportsButton>();

        // Stays 0 when there is no province or the terrain is neither Steppe nor TibetanHighlands,
        // which also hides the cattle line below.
        int cattledelta = 0;
        if(unit.provinceSpots != null)
        {
            if (unit.provinceSpots.Steppe == true || unit.provinceSpots.TibetanHighlands == true)
            {
                // Gain is vitality plus the faction's medium influence plus 10% of manpower
                // rounded up, capped at 20 times vitality. Vitality 3, influence 5 and 1000 men
                // give 3 + 5 + 100 = 108, capped to 60.
                cattledelta = unit.provinceSpots.vitalite + unit.provinceSpots.GetMediumInfluence(pj.faction) + (int)Mathf.Ceil(unit.manpower * 0.1f);
                // With vitality 0 the cap is 0, so any positive sum is cut to nothing.
                if (cattledelta > unit.provinceSpots.vitalite * 20)
                {
                    cattledelta = unit.provinceSpots.vitalite * 20;
                }
                unit.cattle += cattledelta;
            }
        }
        string utility = unit.MechanicalReliabilityCheck();

        if (dialogue == true)
        {

            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialCavalryMoveDone");
            // The cattle line is shown only for a positive gain, matching the report text below.
            if (cattledelta > 0)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialCavalryMoveSteppe") + cattledelta.ToString();
            }
            DialoguesManager.manager.TextePrincipal.text += utility;
            // Reuses the bandit move's button label key.
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvincialBanditMoveBtn");

            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetCoolies", RpcTarget.AllBuffered, unit.coolies);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
        }

		battlepost.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("ProvincialMovetitle") + " " + I18n.DisplayText(unit.provinceSpots.nom);
		battlepost.rapportTexte = I18n.DisplayText("ProvincialCavalryMoveDoneReport");
		if(cattledelta > 0)
		{
			battlepost.rapportTexte += I18n.DisplayText("ProvincialCavalryMoveSteppe") + cattledelta.ToString();
		}
		battlepost.rapportTexte += utility;

		battlepost.Attaquant = unit;
		battlepost.AttaquantLogo.sprite = unit.logounite;

		battlepost.txtmoralAttaquant.text = "0";
		battlepost.txtpertesAttaquant.text = "0";
		battlepost.txtmoralDefenseur.text = "0";

		battlepost.turnIntoToMoveReport();

		unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(newbattlereport);
		battlepost.reportManager = raportsmanager;
		battlepost.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;

        return pdv;


    }

    /// <summary>
    /// Red guard move: no losses or gains. The only effect is open-terrain pinning of non-cavalry
    /// units without railways, followed by the usual dialogue, sync and report.
    /// </summary>
    public string ProvincialRedGuardMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string pdv = "";

		GameObject newbattlereport = (GameObject)Instantiate(battlereport, ListeBattleReports);
		BattleReportsButton battlepost = newbattlereport.GetComponent<BattleReportsButton>();

        // Same pin test as the bandit move: Steppe, Desert, OasisTown or TibetanHighlands, with
        // cavalry or railways exempt.
        if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.OasisTown == true || unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				unit.Pinned = true;
			}
		}
        string utility = unit.MechanicalReliabilityCheck();

        if (dialogue == true)
        {

            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvincialRedGuardsMoveDone");
            if (unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.TibetanHighlands == true)
            {
                if (unit.Cavalry == false && unit.provinceSpots.Railways == false)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
                }
            }
            DialoguesManager.manager.TextePrincipal.text += utility;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvincialRedGuardsMoveBtn");

            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        if (PhotonNetwork.IsConnected)
        {
            // Nothing shown here changes these values; the RPCs resend them as they stand.
            unit.photonView.RPC("SetCoolies", RpcTarget.AllBuffered, unit.coolies);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
        }

		battlepost.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("ProvincialMovetitle") + " " + I18n.DisplayText(unit.provinceSpots.nom);
		battlepost.rapportTexte = I18n.DisplayText("ProvincialRedGuardsMoveDoneReport");
		if(unit.provinceSpots.Steppe == true || unit.provinceSpots.Desert == true || unit.provinceSpots.TibetanHighlands == true)
		{
			if(unit.Cavalry == false && unit.provinceSpots.Railways == false)
			{
				battlepost.rapportTexte += I18n.DisplayText("ProvincialMoveNoMoreSteppe");
			}
		}
		battlepost.rapportTexte += utility;

		battlepost.Attaquant = unit;
		battlepost.AttaquantLogo.sprite = unit.logounite;

		// All columns show zero since the move costs nothing.
		battlepost.txtmoralAttaquant.text = "0";
		battlepost.txtpertesAttaquant.text = "0";
		battlepost.txtmoralDefenseur.text = "0";

		battlepost.turnIntoToMoveReport();

		unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(newbattlereport);
		battlepost.reportManager = raportsmanager;
		battlepost.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;

        return pdv;


    }

}
