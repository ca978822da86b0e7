/*
 * Applies frontier-army actions that a character (pj) orders for a combat unit, each as one method
 * with the same shape. Every method first charges the character energy and sometimes influence or
 * partisans, then changes the unit and its province, and for the random actions rolls against a
 * computed score. When dialogue is true it fills the dialogue screen, leaving only choice B
 * visible, and refreshes the army panel. When Photon is connected some methods push the changed
 * values to other clients through RPCs. Each method returns Reactions, which stays an empty
 * string.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using System;
using TMPro;
using UnityEngine;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs one energy. Raises loyalty by 10 (capped at 100) and moral by 2 (capped at 6), then
    /// removes a random number of deserters from the unit.
    /// </summary>
    public string WhipeTheMen(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie--;


        unit.loyaute += 10; if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 2; if (unit.moral > 6) { unit.moral = 6; }
        // The integer Random.Range excludes its maximum, so the roll is 1 to 24. If it exceeds
        // manpower it becomes manpower - 1, keeping one man: manpower 5 with a roll of 20 loses 4.
        // With manpower 0 that gives -1, which the next clamp turns into 0.
        int Desertions = UnityEngine.Random.Range(1, 25); if (Desertions > unit.manpower) { Desertions = unit.manpower - 1; } if (Desertions < 0) { Desertions = 0; }
        unit.manpower -= Desertions; if (unit.manpower <= 0) { unit.manpower = 0; }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The localized text is followed by the desertion count, so the player sees how many
            // men left.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WhipeTheMenDone", true) + Desertions.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WhipeTheMenBtn", true);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Other clients receive the new loyalty and moral, along with the unit's current
            // OpiumAddict flag.
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
            unit.photonView.RPC("SetOpiumAddict", RpcTarget.Others, unit.OpiumAddict);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        return Reactions;
    }

    /// <summary>
    /// The energy, partisans and influence are spent before the roll, so they are lost even when
    /// the rally fails.
    /// </summary>
    public string RallyMongolRebels(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie -= 2;
        pj.Partisans -= 10;
        pj.Influence -= 15;
        bool Success = true;

        // The score adds the faction's medium influence and the province tradition, when the unit
        // has a province spot, then trait bonuses. It loses 20 when the character's province
        // differs from the unit's origin.
        int ratingsystem = 0;

        if (unit.provinceSpots != null)
        {
            ratingsystem += unit.provinceSpots.GetMediumInfluence(pj.faction);
            ratingsystem += unit.provinceSpots.tradition;
        }
        if (pj.pragmatique) { ratingsystem += 5; }
        if (pj.charismatique) { ratingsystem += 30; }
        if (pj.empathique) { ratingsystem += 5; }
        if (pj.province != unit.origine) { ratingsystem -= 20; }

        // Range(1, 200) yields 1 to 199, so a score of 60 succeeds on 60 of 199 rolls, about 30%.
        // A score of zero or less never succeeds.
        if (UnityEngine.Random.Range(1, 200) <= ratingsystem)
        {
            // On success the rebels become regular soldiers of the character's faction.
            // SetApparence is called again because the owner and the flags changed.
            unit.Controller = pj;
            unit.faction = pj.faction;
            unit.Soldats = true;
            unit.Rebels = false;
            unit.SetApparence();
        }
        else
        {
            Success = false;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (!Success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMongolRebelsDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RallyMongolRebelsBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMongolRebelsDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RallyMongolRebelsBtn", true);
            }
        }

        if (PhotonNetwork.IsConnected)
        {
            // The controller's name is sent even when the roll failed, in which case it is the
            // unit's previous controller.
            unit.photonView.RPC("SetController", RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence", RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            // Influence goes to every other client, but partisans go only to the master client.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }

        return Reactions;
    }

    /// <summary>
    /// Gives the same loyalty and moral gains as WhipeTheMen without desertions. It costs one
    /// energy and 5 influence, and every class in the unit's province loses 5 relation with the
    /// character's faction.
    /// </summary>
    public string WorshipTerrorGods(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie--;
        pj.Influence -= 5;


        unit.loyaute += 10; if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 2; if (unit.moral > 6) { unit.moral = 6; }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.ChangeRelationWithAllClasses(pj.faction, -5);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Buddist;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WorshipTerrorGodsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WorshipTerrorGodsBtn", true);
        }


        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        return Reactions;
    }

    /// <summary>
    /// Costs two energy for the same +10 loyalty and +2 moral, with no other side effect.
    /// </summary>
    public string UnitPoliticalWork(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie -= 2;


        unit.loyaute += 10; if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 2; if (unit.moral > 6) { unit.moral = 6; }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("UnitPoliticalWorkDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("UnitPoliticalWorkBtn", true);
        }


        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }


        return Reactions;
    }

    /// <summary>
    /// Turns the province's bandit guns into armed recruits. The method reads unit.provinceSpots
    /// with no null check, so the unit must stand on a province spot.
    /// </summary>
    public string RecruitWhiteRussians(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        int Bandists = 0;
        pj.Energie--;

        // At least one man is recruited even when BanditGuns is 0. With 30 bandit guns the unit
        // gains 30 men and 30 guns, and the province loses 30 bandits, floored at 0.
        Bandists += unit.provinceSpots.BanditGuns; if (Bandists == 0) { Bandists = 1; }
        // The province's gun pool is emptied whatever the count was.
        unit.provinceSpots.BanditGuns = 0;
        unit.provinceSpots.Bandits -= Bandists;
        if (unit.provinceSpots.Bandits < 0) { unit.provinceSpots.Bandits = 0; }
        unit.guns += Bandists;
        unit.manpower += Bandists;
        unit.provinceSpots.RefreshMapDisplay();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.WhiteRussians;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitWhiteRussiansDone", true) + Bandists.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitWhiteRussiansBtn", true);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        return Reactions;
    }

    /// <summary>
    /// Costs four energy. The diplomatic penalty and the refugee effect below are applied before
    /// the success roll, so they happen whatever the outcome.
    /// </summary>
    public string RaidRedTerritory(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie -= 4;

        if (unit.provinceSpots != null)
        {
            // The capital owner and the URSS faction each lose 5 relation toward the other,
            // floored at 0.
            ProvinceSpots Capitale = unit.provinceSpots.province.GetCapitale();
            if (Capitale.owner != null)
            {
                Capitale.owner.relationsFaction[SetUpAssociations.setup.URSS] -= 5;
                if (Capitale.owner.relationsFaction[SetUpAssociations.setup.URSS] < 0) { Capitale.owner.relationsFaction[SetUpAssociations.setup.URSS] = 0; }

                SetUpAssociations.setup.URSS.relationsFaction[Capitale.owner] -= 5;
                if (SetUpAssociations.setup.URSS.relationsFaction[Capitale.owner] < 0) { SetUpAssociations.setup.URSS.relationsFaction[Capitale.owner] = 0; }
            }
        }

        // Shows the province's raid marker, if it exists, and adds 1000 refugees to the province.
        if (unit.provinceSpots != null && unit.provinceSpots.DeepWhiteRaid != null)
        {
            unit.provinceSpots.DeepWhiteRaid.SetActive(true);
            unit.provinceSpots.Refugees += 1000;
        }

        // These are the default losses and spoils for a successful raid. Losses are 10% of
        // manpower, rounded down. Captives are three times manpower plus a random bonus below
        // manpower, and cash is 10 to 149. For 1000 men that gives 100 lost and 3001 to 3999
        // captives.
        int MenLost = (int)Mathf.Floor(unit.manpower * 0.1f);
        int Captive = (unit.manpower * 3) + UnityEngine.Random.Range(1, unit.manpower);
        int CashLooted = UnityEngine.Random.Range(10, 150);
        // TargetValue is the success chance in percent. It starts at 75 and gains 20 for units
        // above 6000 men and 25 for cavalry.
        int TargetValue = 75;
        if (unit.manpower > 6000) { TargetValue += 20; }
        if (unit.Cavalry) { TargetValue += 25; }


        // Later turns make raids harder and less rewarding. From turn 381 the chance drops by 75,
        // captives fall to a third, cash falls to a quarter and baseline losses double. From turn
        // 361 the chance drops by 50 and captives and cash are halved.
        if (GameSetUp.setup.Turn >= 381)
        {
            TargetValue -= 75;
            Captive = (int)(Captive * 0.33f);
            CashLooted = (int)(CashLooted * 0.25f);
            MenLost *= 2;
        }
        else if (GameSetUp.setup.Turn >= 361)
        {
            TargetValue -= 50;
            Captive = (int)(Captive * 0.5f);
            CashLooted = (int)(CashLooted * 0.5f);
        }

        // A CCP cell in the province removes 25 more, and URSS medium influence of 75 or above
        // removes 50 more.
        if (unit.provinceSpots != null && unit.provinceSpots.CCPcell)
        {
            TargetValue -= 25;
        }
        
        if (unit.provinceSpots != null && unit.provinceSpots.GetMediumInfluence(SetUpAssociations.setup.URSS) >= 75)
        {
            TargetValue -= 50;
        }

        // The roll is 0 to 100 and succeeds below TargetValue. For example, cavalry on turn 370 in
        // a CCP-cell province gets 75 + 25 - 50 - 25 = 25, so 25 of 101 rolls win. A value of zero
        // or less always fails.
        if (UnityEngine.Random.Range(0, 101) < TargetValue)
        {
            // Cash and influence are credited to GameSetUp.setup.PJ, not to the pj parameter.
            GameSetUp.setup.PJ.Argent += CashLooted;
            GameSetUp.setup.PJ.Influence += 15;
            VictoryManager.manager.WhiteRaids++;
        }
        else
        {
            // On failure the unit loses 4 moral (floored at 0), 70% of its men, all its cattle and
            // any captives. Its equipment is then capped to the survivors. For 1000 men, 300
            // survive, so guns are limited to 300, machine guns to 99 and artillery to 3.
            unit.moral -= 4;
            if (unit.moral < 0) { unit.moral = 0; }

            MenLost = (int)Mathf.Floor(unit.manpower * 0.7f);
            Captive = 0;
            unit.cattle = 0;
            int Survivors = unit.manpower - MenLost;
            if (unit.guns > Survivors) { unit.guns = Survivors; }
            if (unit.mitrailleuses > (int)(Survivors * 0.33f)) { unit.mitrailleuses = (int)(Survivors * 0.33f); }
            if (unit.artillerie > (int)(Survivors * 0.01f)) { unit.artillerie = (int)(Survivors * 0.01f); }
        }

        // Both outcomes apply their losses and captives here. A failed raid adds 0 cattle after
        // the cattle were set to 0.
        unit.manpower -= MenLost;
        unit.cattle += Captive;

        // The unit is pinned after every raid, successful or not.
        unit.Pinned = true;

        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.WhiteRussians;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The text branch depends on Captive, which only the failure branch sets to 0.
            if (Captive > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaidRedTerritoryDone", true) + " " + Captive.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RaidRedTerritoryDone$", true) + " " + CashLooted.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RaidRedTerritoryDoneMenLost", true) + " " + MenLost.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RaidRedTerritoryDoneFaceGained", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaidRedTerritoryBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaidRedTerritoryDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaidRedTerritoryEchecBtn", true);
            }
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        return Reactions;
    }

    /// <summary>
    /// Costs one energy. The success chance starts from the province's vitalite, gains 20 for a
    /// strategist and 10 for a devious character, and loses 50 in desert. The method reads
    /// provinceSpots without checking it first, so the unit must have a province spot.
    /// </summary>
    public string GolokPillageCaravans(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie--;

        int Numbers = unit.provinceSpots.vitalite;
        if (pj.stratege) { Numbers += 20; }
        if (pj.fourbe) { Numbers += 10; }

        // Cattle taken is manpower plus a random bonus below manpower, so 500 men give 501 to 999
        // head.
        int Cattle = unit.manpower + UnityEngine.Random.Range(1, unit.manpower);
        // Because the integer maximum is exclusive, Range(0, 1) yields 0 and Range(1, 2) yields 1.
        // Cash therefore ends as 1 when trade tax revenue is at least 25, and 0 otherwise.
        int Cash = UnityEngine.Random.Range(0, 1);
        if (unit.provinceSpots.vitalite >= 75) { Cash += UnityEngine.Random.Range(0, 1); }
        if (unit.provinceSpots.revenusTaxesCommerce >= 25) { Cash += UnityEngine.Random.Range(1, 2); }

        if (unit.provinceSpots.Desert)
        {
            Numbers -= 50;
            // In desert the cattle total is cut to 70%, rounded up: 1500 becomes 1050.
            Cattle = (int)Mathf.Ceil(Cattle * 0.7f);
        }

        bool Success = false;
        // The roll is 0 to 100 and succeeds below Numbers.
        if (UnityEngine.Random.Range(0, 101) < Numbers)
        {
            Success = true;
            unit.provinceSpots.vitalite -= 2; if (unit.provinceSpots.vitalite < 0) { unit.provinceSpots.vitalite = 0; }
            // The gentry penalty uses the unit's faction, while the cash and influence go to
            // GameSetUp.setup.PJ.
            unit.provinceSpots.GentryRelationsFactions[unit.faction] -= 50; if (unit.provinceSpots.GentryRelationsFactions[unit.faction] < 0) { unit.provinceSpots.GentryRelationsFactions[unit.faction] = 0; }
            GameSetUp.setup.PJ.Argent += Cash;
            GameSetUp.setup.PJ.Influence += 5;
            unit.moral++; if (unit.moral > 6) { unit.moral = 6; }
            VictoryManager.manager.GologRaid++;
            // Both outcomes shrink manpower and guns to 80%, rounded up, so 101 men become 81.
            unit.manpower = (int)Mathf.Ceil(unit.manpower * 0.8f);
            unit.guns = (int)Mathf.Ceil(unit.guns * 0.8f);
            unit.cattle += Cattle;
        }
        else
        {
            unit.moral--; if (unit.moral < 0) { unit.moral = 0; }
            unit.manpower = (int)Mathf.Ceil(unit.manpower * 0.8f);
            unit.guns = (int)Mathf.Ceil(unit.guns * 0.8f);
        }

        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Gologs;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (Success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokPillageCaravansDoneSuccess", true) + " " + Cash.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("GolokPillageCaravansDoneCattlegained", true) + " " + Cattle.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokPillageCaravansBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokPillageCaravansDoneFailure", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokPillageCaravansBtn", true);
            }
        }
        // The province report entry is added only on success. The map is then refreshed in either
        // case.
        if (Success)
        { unit.provinceSpots.AddRapport("<color=orange><b>" + unit.GetDisplayedName() + "</b></color> " + I18n.DisplayText("PillageCaravansreport", true)); }
        unit.provinceSpots.RefreshMapDisplay();

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        return Reactions;
    }

    /// <summary>
    /// Costs two energy and 10 influence, whether or not the roll succeeds.
    /// </summary>
    public string GolokTakeOverRevolt(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie -= 2;
        pj.Influence -= 10;

        bool Success = true;
        int ratingsystem = 0;

        if (unit.provinceSpots != null)
        {
            ratingsystem += unit.provinceSpots.PeasantsRelationsFactions[pj.faction];
            ratingsystem += unit.provinceSpots.tradition;
            ratingsystem += unit.provinceSpots.GentryRelationsFactions[pj.faction];
        }
        // The three components are scaled by 0.333 and rounded down, which is roughly their
        // average. For peasants 60, tradition 30 and gentry 45, the total 135 becomes 44.
        ratingsystem = (int)Mathf.Floor(ratingsystem * 0.333f);

        if (pj.charismatique) { ratingsystem += 15; }
        if (pj.empathique) { ratingsystem += 5; }

        // Range(1, 100) yields 1 to 99, so a score of 44 succeeds on 44 of 99 rolls. On success
        // only the controller and faction change; unlike RallyMongolRebels, the Soldats and Rebels
        // flags are left as they were.
        if (UnityEngine.Random.Range(1, 100) <= ratingsystem)
        {
            unit.Controller = pj;
            unit.faction = pj.faction;
            unit.SetApparence();
        }
        else
        {
            Success = false;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Gologs;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (!Success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokTakeOverRevoltDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokTakeOverRevoltBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokTakeOverRevoltDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokTakeOverRevoltBtn", true);
            }
        }

        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetController", RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence", RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            // The current partisans value is sent to the master client, although this method does
            // not change it.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }

        return Reactions;
    }

    /// <summary>
    /// Costs two energy and 5 influence. Gives +20 loyalty (capped at 100) and +2 moral (capped at
    /// 6), and sets the Imams flag. Only loyalty and moral are sent through RPC.
    /// </summary>
    public string MilitaryImam(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie -= 2;
        pj.Influence -= 5;


        unit.loyaute += 20; if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 2; if (unit.moral > 6) { unit.moral = 6; }

        unit.Imams = true;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Kashgar;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MilitaryImamDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MilitaryImamBtn", true);
        }


        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        return Reactions;
    }

    /// <summary>
    /// Disbands the unit. It empties manpower, detaches the unit from its province and controller,
    /// credits progress to its home district, and finally destroys its GameObject.
    /// </summary>
    public string SendBackHome(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string Reactions = "";
        pj.Energie--;
        unit.manpower = 0;

        // The province is saved in Home before the link is cleared, so the dialogue text and the
        // map refresh can still use it.
        ProvinceSpots Home = unit.provinceSpots;
        unit.provinceSpots = null;
        unit.Controller = null;

        // A peasant militia unit with a home district adds 50 to the matching district project and
        // records the character as its promoter. The value is capped at 99, so a project at 80
        // ends at 99 and is never completed this way.
        if (unit.Peasants && unit.Milice && unit.homedistrict != null)
        {
            if (unit.nomUsage == "Minutan")
            {
                unit.homedistrict.progression_MilicesProvinciales += 50;
                unit.homedistrict.promoteur_MilicesProvinciales = pj;
                if (unit.homedistrict.progression_MilicesProvinciales >= 100) { unit.homedistrict.progression_MilicesProvinciales = 99; }
            }
            else if (unit.nomUsage == "MerchantCorps")
            {
                unit.homedistrict.progression_MerchantMilitia += 50;
                unit.homedistrict.promoteur_MerchantMilitia = pj;
                if (unit.homedistrict.progression_MerchantMilitia >= 100) { unit.homedistrict.progression_MerchantMilitia = 99; }
            }
        }

        // For police units homedistrict is used without a null check. Their project is capped at
        // 100, so unlike the militia projects it can reach completion.
        if (unit.Police)
        {
            unit.homedistrict.progression_IncreasePoliceForces += 50;
            unit.homedistrict.promoteur_IncreasePoliceForces = pj;
            if (unit.homedistrict.progression_IncreasePoliceForces >= 100) { unit.homedistrict.progression_IncreasePoliceForces = 100; }
        }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SendBackHomeDone", true);
            if (unit.nomUsage == "Minutan")
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendBackHomeDonePeasantMilitia", true);
            }
            if (unit.nomUsage == "MerchantCorps")
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendBackHomeDoneMerchantMilitia", true);
            }
            if (unit.Police)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendBackHomeDonePoliceForce", true);
            }
            // The "[home]" placeholder in the assembled text is replaced with the localized name
            // of the province the unit left.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[home]", I18n.DisplayText(Home.nom, true));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SendBackHomeBtn", true);
        }


        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }

        if (Home != null)
        {
            Home.RefreshMapDisplay();
        }

        if (dialogue)
        {
            // The panel is closed and navigation steps back because the unit shown there is about
            // to be removed.
            armypanel.ClosePanel();
            NavigationManager.manager.NavigateBack();
        }

        // Unity's Destroy removes the object after the current frame, so the references used above
        // stay valid. This runs whether or not a dialogue was shown.
        Destroy(unit.gameObject);
        return Reactions;
    }
}
