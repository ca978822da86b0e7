/*
 * Implements the action handlers for the Northern Expedition launch and the chain of Canton
 * organizing actions, all on the partial ActionsManager class. Each handler has the same shape. It
 * charges pj's Energie, Influence and sometimes Partisans, changes association and global state
 * held on SetUpAssociations.setup, and records pj as a visitor. Many handlers also fill action
 * slots with follow-up actions, so running one action offers the next. When dialogue is true, the
 * handler then writes the outcome into the shared dialogue UI and rebuilds associationpanel; when
 * it is false, only the state changes happen. CantonUprising is the only handler that returns
 * non-empty text and syncs over Photon.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    #region NorthenExpeditionGuangzhou

    /// <summary>
    /// Charges pj 4 Energie and 100 Influence, then reshapes the factions. It removes this action
    /// and PurgeNRA from the listed associations, makes JiangJieshi generalissimo and sends
    /// TangShengzhi to GameSetUp.setup.PJ's side. It also moves a set of characters into
    /// GameSetUp.setup.PJ's subfaction, allies the New Guangxi Clique with GMD, and breaks both of
    /// those factions' alliances with Wu Peifu's faction.
    /// </summary>
    public string NorthenExpedition1925launch(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 4;
        pj.Influence -= 100;
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.NorthenExpedition1925launch);
        SetUpAssociations.setup.WhampoaAcademy.UnsetSpecificAction(SetUpAssociations.setup.PurgeNRA);
        SetUpAssociations.setup.GuangzhouGovernment.UnsetSpecificAction(SetUpAssociations.setup.PurgeNRA);
        SetUpAssociations.setup.JiangJieshi.AddJob("CCNorthernExpedition");
        SetUpAssociations.setup.JiangJieshi.generalissimo = true;
        SetUpAssociations.setup.TangShengzhi.SwitchSide(GameSetUp.setup.PJ);
        SetUpAssociations.setup.TangShengzhi.HorsJeu= true;
        SetUpAssociations.setup.TangShengzhi.Available = true;

        #region WilliamsonBonus
        // Each character in this region gets HorsJeu and Available set to true and takes
        // GameSetUp.setup.PJ's subfaction. LiFulin, HeYingqin, ChengQian and YeTing are also moved
        // into GMD, and LiJishen and YeTing have riche cleared.
        SetUpAssociations.setup.LiuWendao.HorsJeu = true;
        SetUpAssociations.setup.LiuWendao.Available = true;
        SetUpAssociations.setup.LiuWendao.subfaction = GameSetUp.setup.PJ.subfaction;

        SetUpAssociations.setup.LiJishen.HorsJeu = true;
        SetUpAssociations.setup.LiJishen.Available = true;
        SetUpAssociations.setup.LiJishen.subfaction = GameSetUp.setup.PJ.subfaction;
        SetUpAssociations.setup.LiJishen.riche = false;

        SetUpAssociations.setup.LiFulin.HorsJeu = true;
        SetUpAssociations.setup.LiFulin.Available = true;
        SetUpAssociations.setup.LiFulin.faction = SetUpAssociations.setup.GMD;
        SetUpAssociations.setup.LiFulin.subfaction = GameSetUp.setup.PJ.subfaction;

        SetUpAssociations.setup.HeYingqin.HorsJeu = true;
        SetUpAssociations.setup.HeYingqin.Available = true;
        SetUpAssociations.setup.HeYingqin.faction = SetUpAssociations.setup.GMD;
        SetUpAssociations.setup.HeYingqin.subfaction = GameSetUp.setup.PJ.subfaction;

        SetUpAssociations.setup.ChengQian.HorsJeu = true;
        SetUpAssociations.setup.ChengQian.Available = true;
        SetUpAssociations.setup.ChengQian.faction = SetUpAssociations.setup.GMD;
        SetUpAssociations.setup.ChengQian.subfaction = GameSetUp.setup.PJ.subfaction;

        SetUpAssociations.setup.YeTing.HorsJeu = true;
        SetUpAssociations.setup.YeTing.Available = true;        
        SetUpAssociations.setup.YeTing.subfaction = GameSetUp.setup.PJ.subfaction;
        SetUpAssociations.setup.YeTing.faction = SetUpAssociations.setup.GMD;
        SetUpAssociations.setup.YeTing.riche = false;
        foreach (PnjManager pnjCi in SetUpAssociations.setup.Communists.GetListFactionMembers())
        {
            // Assigning 70 outright, rather than adding to it, gives the same end value in both
            // directions whatever the earlier relation was, so a previous 20 and a previous 95
            // both become 70.
            SetUpAssociations.setup.YeTing.relationsPJ[pnjCi] = 70;
            pnjCi.relationsPJ[SetUpAssociations.setup.YeTing] = 70;
        }
        // YeKaixin and XiaXi are only touched when they sit in a different subfaction from
        // GameSetUp.setup.PJ, and the two get opposite treatment: YeKaixin has both flags cleared
        // and its IA set to "Hunan1926PushSouth", while XiaXi has both flags set.
        if (SetUpAssociations.setup.YeKaixin.subfaction != GameSetUp.setup.PJ.subfaction)
        {
            SetUpAssociations.setup.YeKaixin.HorsJeu = false;
            SetUpAssociations.setup.YeKaixin.Available = false;
            SetUpAssociations.setup.YeKaixin.IA = "Hunan1926PushSouth";
        }
        if (SetUpAssociations.setup.XiaXi.subfaction != GameSetUp.setup.PJ.subfaction)
        {
            SetUpAssociations.setup.XiaXi.HorsJeu = true;
            SetUpAssociations.setup.XiaXi.Available = true;
        }
        #endregion

        #region New Guangxi Clique Spawn

        // The Contains check is made only on the clique's list; when it passes, the link is
        // written into both Allies lists, so the alliance is recorded on each side and a second
        // run adds no duplicate to the clique's list.
        if (!SetUpAssociations.setup.NewGuangxiClique.Allies.Contains(SetUpAssociations.setup.GMD))
        {
            SetUpAssociations.setup.NewGuangxiClique.Allies.Add(SetUpAssociations.setup.GMD);
            SetUpAssociations.setup.GMD.Allies.Add(SetUpAssociations.setup.NewGuangxiClique);
        }
        List<PnjManager> ngcMembers = SetUpAssociations.setup.NewGuangxiClique.GetListFactionMembers();
        // The leader is read before the loop, and the loop may set the leader's own flags to true
        // when the leader is a living member. The block after the loop clears them again, so the
        // leader ends with HorsJeu and Available false; swapping the two steps would leave the
        // leader flagged like every other member.
        PnjManager ngcLeader = SetUpAssociations.setup.NewGuangxiClique.GetFactionLeader();
        foreach (PnjManager ngcmember in ngcMembers)
        {
            // Dead members are skipped and keep their flags, subfaction and Right value.
            if (!ngcmember.isDead)
            {
                ngcmember.HorsJeu = true;
                ngcmember.Available = true;
                ngcmember.subfaction = GameSetUp.setup.PJ.subfaction;
                ngcmember.Right = true;
            }
        }
        if (ngcLeader != null)
        {
            ngcLeader.HorsJeu = false;
            ngcLeader.Available = false;
            // The leader is handed to switchPJ only after its flags are cleared; a null leader
            // skips this whole block.
            switchPJ.ReplaceOneCharacterIfRosterFull(ngcLeader);
        }
        // Called once, after every flag and subfaction change above, so switchperso works from the
        // updated characters.
        switchperso.RefreshList();
        #endregion

        // The head-on panel opens only when GameSetUp.setup.headOnTips is true, and it opens even
        // when dialogue is false.
        if (GameSetUp.setup.headOnTips)
        {
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("MultifactionTeamsheadontitle");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("MultifactionTeamsheadondescription");
        }

        // BreakAlliance is called from each side separately, for both GMD and the New Guangxi
        // Clique, so each faction drops the link on its own record.
        SetUpAssociations.setup.factionWuPeifu.BreakAlliance(SetUpAssociations.setup.GMD);
        SetUpAssociations.setup.GMD.BreakAlliance(SetUpAssociations.setup.factionWuPeifu);
        SetUpAssociations.setup.factionWuPeifu.BreakAlliance(SetUpAssociations.setup.NewGuangxiClique);
        SetUpAssociations.setup.NewGuangxiClique.BreakAlliance(SetUpAssociations.setup.factionWuPeifu);
        SetUpAssociations.setup.GMD.promoteNorthernExpedition = true;
        // This test runs after the Wu Peifu breaks, so Communists get promoteNorthernExpedition
        // only when GMD is still allied with them at that point; GMD and the New Guangxi Clique
        // get it unconditionally.
        if (SetUpAssociations.setup.GMD.CheckAlliance(SetUpAssociations.setup.Communists))
            {
                SetUpAssociations.setup.Communists.promoteNorthernExpedition = true;
            }
        SetUpAssociations.setup.NewGuangxiClique.promoteNorthernExpedition = true;
        
        // Only choice B is shown, carrying the button text; choices A and C are hidden.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NorthenExpedition1925launchDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NorthenExpedition1925launchBtn");
        }

        // associationpanel.SetUp runs only in dialogue mode and after the dialogue text is set, so
        // with dialogue false the panel is left as it was.
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    #endregion

    #region CantonOfficerTrainingSchool

    /// <summary>
    /// Charges 2 Energie and 10 Influence, raises the association's vitalite and its relation with
    /// every member of pj.faction, then fills three bonus slots with follow-up Canton actions.
    /// </summary>
    public string CantonGeneralPoliticalProgram(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 2;
        pj.Influence -= 10;

        // vitalite is capped at 100 after the raise, so 90 + 25 = 115 is stored as 100, while 60
        // becomes 85.
        association.vitalite += 25;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        foreach (PnjManager pnjGmd in pj.faction.GetListFactionMembers())
        {
            // The += reads the stored entry first, so every member of pj.faction needs an entry in
            // association.RelationsInfluenceurs; each value is capped at 100, so 95 becomes 100.
            association.RelationsInfluenceurs[pnjGmd] += 10;
            if (association.RelationsInfluenceurs[pnjGmd] > 100)
            {
                association.RelationsInfluenceurs[pnjGmd] = 100;
            }
        }

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.CantonGeneralPoliticalProgram);
        // These assignments replace whatever the slots held before. When CantonPropagandasection,
        // placed in ActionBonus1 here, runs on the same association, it replaces itself in that
        // slot with CounterPropaganda.
        association.ActionBonus1 = SetUpAssociations.setup.CantonPropagandasection;
        association.ActionBonus3 = SetUpAssociations.setup.CantonCommitteeMilitaryCommittee;
        association.ActionBonus4 = SetUpAssociations.setup.CantonClandestinePeasantSchools;        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueCanton;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonGeneralPoliticalProgramDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonGeneralPoliticalProgramBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 3 Energie, 10 Partisans and 10 Influence, then gives back 20 Influence further down,
    /// so pj's Influence rises by 10 overall (40 becomes 50).
    /// </summary>
    public string CantonPropagandasection(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Partisans -= 10;
        pj.Influence -= 10;
        // Uses the same cap as CantonGeneralPoliticalProgram: 85 + 20 = 105 is cut to 100.
        association.vitalite += 20;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        // Every association in the same localization gains 5 toward each member of pj.faction.
        // This loop applies no cap and no ContainsKey test, so each member needs an entry in every
        // one of those dictionaries, and values can pass 100.
        foreach (AssociationManager association2 in association.localization.listAssocs)
        {
            foreach (PnjManager pnjGmd in pj.faction.GetListFactionMembers())
            {
                association2.RelationsInfluenceurs[pnjGmd] += 5;
            }
        }

        pj.Influence += 20;
        association.ActionBonus1 = SetUpAssociations.setup.CounterPropaganda;
        association.ActionBonus2 = SetUpAssociations.setup.CantonRedFederationOfTradeUnions;
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.CantonPropagandasection);
        // Dazibao fills Action2 in each of the six listed city districts, replacing whatever
        // Action2 held.
        SetUpAssociations.setup.WongshaDistrict.Action2 = SetUpAssociations.setup.Dazibao;
        SetUpAssociations.setup.CantonBundDistrict.Action2 = SetUpAssociations.setup.Dazibao;
        SetUpAssociations.setup.CantonHonanDistrict.Action2 = SetUpAssociations.setup.Dazibao;
        SetUpAssociations.setup.CantonNewCityDistrict.Action2 = SetUpAssociations.setup.Dazibao;
        SetUpAssociations.setup.CantonOldCityDistrict.Action2 = SetUpAssociations.setup.Dazibao;
        SetUpAssociations.setup.CantonXiguanDistrict.Action2 = SetUpAssociations.setup.Dazibao;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueCanton;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonPropagandasectionDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonPropagandasectionBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 4 Energie, 10 Partisans and 10 Influence and raises the association's relation with pj
    /// by 20, capped at 100. It then adds two newly created unionists, boosts unionist members of
    /// pj.faction across the localization and offers CreateUnions in six districts.
    /// </summary>
    public string CantonRedFederationOfTradeUnions(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 4;
        pj.Partisans -= 10;
        pj.Influence -= 10;
        // pj needs an existing entry here because += reads it; 85 + 20 = 105 is stored as 100.
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Both new characters are created and flagged before the single RefreshList call, so one
        // refresh covers both.
        PnjManager unionist1 = charpool.CreateUnionistFromScratch();
        unionist1.Available = true;
        unionist1.HorsJeu = true;
        PnjManager unionist2 = charpool.CreateUnionistFromScratch();
        unionist2.Available = true;
        unionist2.HorsJeu = true;
        switchperso.RefreshList();
        foreach (AssociationManager association2 in association.localization.listAssocs)
        {
            foreach (PnjManager pnjGmd in pj.faction.GetListFactionMembers())
            {
                // Only members with unionist set are touched: an existing entry gains 10 up to
                // 100, and a missing one is created at 10. Members without unionist set are left
                // unchanged.
                if (pnjGmd.unionist && association2.RelationsInfluenceurs.ContainsKey(pnjGmd))
                {
                    association2.RelationsInfluenceurs[pnjGmd] += 10;
                    if (association2.RelationsInfluenceurs[pnjGmd] > 100)
                    {
                        association2.RelationsInfluenceurs[pnjGmd] = 100;
                    }
                }
                else if (pnjGmd.unionist)
                {
                    // Add is only reached when the key is missing from association2's
                    // dictionary. Add throws if the key already exists in association2.
                    association2.RelationsInfluenceurs.Add(pnjGmd, 10);
                }
            }
        }

        // CreateUnions goes into ActionBonus8 of the six listed districts, overwriting that slot.
        SetUpAssociations.setup.WongshaDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;
        SetUpAssociations.setup.CantonBundDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;
        SetUpAssociations.setup.CantonHonanDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;
        SetUpAssociations.setup.CantonNewCityDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;
        SetUpAssociations.setup.CantonOldCityDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;
        SetUpAssociations.setup.CantonXiguanDistrict.ActionBonus8 = SetUpAssociations.setup.CreateUnions;

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.CantonRedFederationOfTradeUnions);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueCanton;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonRedFederationOfTradeUnionsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonRedFederationOfTradeUnionsBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 4 Energie, 10 Partisans and 10 Influence and adds 20, capped at 100, to the
    /// association's relation with pj. It then opens the uprising track: PlanUprising and
    /// CantonRallyGarrison take Action3 and Action4 here, and DistrictsMilitaryCommitee goes into
    /// ActionBonus4 of six districts and two stations.
    /// </summary>
    public string CantonCommitteeMilitaryCommittee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 4;
        pj.Partisans -= 10;
        pj.Influence -= 10;
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        association.Action3 = SetUpAssociations.setup.PlanUprising;
        association.Action4 = SetUpAssociations.setup.CantonRallyGarrison;
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.CantonCommitteeMilitaryCommittee);
        // Eight associations receive DistrictsMilitaryCommitee, and each run of that action works
        // on the association it was run in.
        SetUpAssociations.setup.WongshaDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonBundDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonHonanDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonNewCityDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonOldCityDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonXiguanDistrict.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonMainGare.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;
        SetUpAssociations.setup.CantonHankowGare.ActionBonus4 = SetUpAssociations.setup.DistrictsMilitaryCommitee;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonCommitteeMilitaryCommitteeDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonCommitteeMilitaryCommitteeBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 3 Energie and 25 Influence and adds 10, capped at 100, to the relation with pj. It
    /// hands GuangdongPeasantMilitia to pj and pj's faction as this association's first recruitable
    /// unit. It also creates one peasant leader and boosts peasant-leader members of pj.faction
    /// across the localization.
    /// </summary>
    public string CantonClandestinePeasantSchools(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Influence -= 25;
        association.RelationsInfluenceurs[pj] += 10;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // GuangdongPeasantMilitia is a single object on SetUpAssociations.setup, so this
        // overwrites its controller and faction whoever held them before.
        SetUpAssociations.setup.GuangdongPeasantMilitia.Controller = pj;
        SetUpAssociations.setup.GuangdongPeasantMilitia.faction = pj.faction;
        association.unitRecrut1 = SetUpAssociations.setup.GuangdongPeasantMilitia;
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.CantonClandestinePeasantSchools);
        PnjManager peasantLeader1 = charpool.CreatePeasantLeaderFromScratch();
        peasantLeader1.Available = true;
        peasantLeader1.HorsJeu = true;
        switchperso.RefreshList();
        // The body changes each association in the location in turn, once per pass of the outer
        // loop.
        foreach (AssociationManager association2 in association.localization.listAssocs)
        {
            foreach (PnjManager pnjGmd in pj.faction.GetListFactionMembers())
            {
                // Follows the same rule as the unionist loop, keyed on peasantleader: an existing
                // entry gains 10 up to 100, so 95 becomes 100.
                if (pnjGmd.peasantleader && association2.RelationsInfluenceurs.ContainsKey(pnjGmd))
                {
                    association2.RelationsInfluenceurs[pnjGmd] += 10;
                    if (association2.RelationsInfluenceurs[pnjGmd] > 100)
                    {
                        association2.RelationsInfluenceurs[pnjGmd] = 100;
                    }
                }
                else if (pnjGmd.peasantleader)
                {
                    // Reached only when ContainsKey was false for association2, and the new entry
                    // starts at 10.
                    association2.RelationsInfluenceurs.Add(pnjGmd, 10);
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonClandestinePeasantSchoolsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonClandestinePeasantSchoolsBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    #endregion

    #region DistrictsBranches

    /// <summary>
    /// Costs 3 Energie, 15 Influence and 15 Partisans. The first run in an association gives
    /// control of unitRecrut1 to pj and offers FormerMilice as its recruitment action. Any later
    /// run, once a controller is set, adds 100 manpower instead. unitRecrut1 has to be non-null
    /// here because its Controller is read.
    /// </summary>
    public string DistrictsMilitaryCommitee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Influence -= 15;
        pj.Partisans -= 15;
        if (association.unitRecrut1.Controller == null)
        {
            association.unitRecrut1.Controller = pj;
            association.ActionRecrutement1 = SetUpAssociations.setup.FormerMilice;
        }
        else
        {
            // Applies when any character already controls the unit, pj or another, so 300 manpower
            // becomes 400.
            association.unitRecrut1.manpower += 100;
        }

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.DistrictsMilitaryCommitee);
        association.Action2 = SetUpAssociations.setup.EmbaucherPartisansMoyen;
        association.ActionBonus6 = SetUpAssociations.setup.RedTerror;
        // The Guangdong CCP committee is changed whichever association this runs in; pj needs an
        // entry there, and the result is capped at 100.
        SetUpAssociations.setup.GuangdongCCPCommittee.RelationsInfluenceurs[pj] += 5;
        if (SetUpAssociations.setup.GuangdongCCPCommittee.RelationsInfluenceurs[pj] > 100)
        {
            SetUpAssociations.setup.GuangdongCCPCommittee.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictsMilitaryCommiteeDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictsMilitaryCommiteeBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 2 Energie and 5 Influence and, if Guangzhou's Armee1Token holds a unit, works that
    /// unit toward pj's faction. Two scores are built: RuralLoyalty is taken off unit.loyaute, and
    /// UrbanMilitia is added to unit.RelationsFactions[pj.faction]. With no unit, only the costs
    /// and the visit apply. Unlike the earlier Canton actions, this one does not remove itself with
    /// UnsetSpecificAction.
    /// </summary>
    public string CantonRallyGarrison(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 2;
        pj.Influence -= 5;
        if (SetUpAssociations.setup.Guangzhou.Armee1Token.unit != null)
        {
            UniteCombattante unit = SetUpAssociations.setup.Guangzhou.Armee1Token.unit;
            // RuralLoyalty starts at 0 and UrbanMilitia at 1, so a unit with no modifiers still
            // moves 1 point toward pj's faction.
            int RuralLoyalty = 0;
            int UrbanMilitia = 1;
            // The morale tiers are exclusive: morale at or below 0 adds 3 to both scores, at or
            // below 2 adds 2 to both, and anything higher adds 1 to RuralLoyalty only. Morale of 6
            // or more then also takes 5 off RuralLoyalty, a net -4 for that score.
            if (unit.moral <= 0)
            {
                RuralLoyalty += 3;
                UrbanMilitia += 3;
            }
            else if (unit.moral <= 2)
            {
                RuralLoyalty += 2;
                UrbanMilitia += 2;
            }
            else
            {
                RuralLoyalty += 1;
            }

            if (unit.moral >= 6)
            {
                RuralLoyalty -= 5;
            }

            // Worked example: morale 1 gives RuralLoyalty 2 and UrbanMilitia 3, a matching
            // province gives 3 and 7, manpower 800 gives 4 and 9, and a charismatique pj gives 4
            // and 12; with loyaute 5, the unit ends at loyaute 1 with 12 more relation.
            if (pj.province == unit.origine)
            {
                RuralLoyalty += 1;
                UrbanMilitia += 4;
            }

            // The two manpower checks cannot both hold, since no value is both at most 1000 and at
            // least 10000; units in between get neither change.
            if (unit.manpower <= 1000)
            {
                RuralLoyalty += 1;
                UrbanMilitia += 2;
            }

            if (unit.manpower >= 10000)
            {
                RuralLoyalty -= 1;
                UrbanMilitia -= 1;
            }

            if (unit.qualite >= 2)
            {
                RuralLoyalty -= 2;
                UrbanMilitia -= 2;
            }

            if (pj.fourbe)
            {
                RuralLoyalty += 1;
            }

            if (pj.charismatique)
            {
                UrbanMilitia += 3;
            }

            if (pj.sociable)
            {
                UrbanMilitia += 1;
            }

            // This reads Influence after the 5 was taken above, so pj needs at least 105 before
            // the action to earn this point.
            if (pj.Influence >= 100)
            {
                UrbanMilitia += 1;
            }

            if (unit.loyaute <= 0)
            {
                UrbanMilitia += 5;
            }

            // Each of these penalties applies when the soldiers' trait does not match pj.
            // Christian units penalize any pj whose Spiritualite is not "chretienne", and Muslim
            // units penalize any pj whose ethnie is none of the four listed values.
            if(unit.ChristianSoldiers && pj.Spiritualite!="chretienne")
            {
                UrbanMilitia -= 5;
                RuralLoyalty -= 5;
            }

            if (unit.MuslimSoldiers && pj.ethnie != "hui" && pj.ethnie!= "tatar" && pj.ethnie != "ouighour" && pj.ethnie != "Kazakh")
            {
                UrbanMilitia -= 5;
                RuralLoyalty -= 5;
            }

            // With this -25, both scores always end at their floors: the highest UrbanMilitia the
            // bonuses in this method can reach is 20 and the highest RuralLoyalty is 6, so the
            // unit loses no loyaute and gains exactly 1 relation.
            if (unit.WhiteRussian)
            {
                if (pj.faction == SetUpAssociations.setup.Communists || pj.faction == SetUpAssociations.setup.GMD || pj.faction == SetUpAssociations.setup.URSS || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
                {
                    UrbanMilitia -= 25;
                    RuralLoyalty -= 25;
                }
            }

            if (unit.PartyAffairsSection)
            {
                UrbanMilitia -= 2;
                RuralLoyalty -= 2;
            }

            if (unit.Imams)
            {
                UrbanMilitia -= 3;
                RuralLoyalty -= 3;
            }

            // RuralLoyalty never goes below 0, so the action never raises loyaute, and
            // UrbanMilitia never goes below 1, so the relation always rises by at least 1. For
            // example, morale 7, manpower 12000, qualite 2 and no other traits give RuralLoyalty
            // 1-5-1-2 = -7 and UrbanMilitia 1-1-2 = -2, stored as 0 and 1.
            if (RuralLoyalty < 0)
            {
                RuralLoyalty = 0;
            }
            if (UrbanMilitia < 1)
            {
                UrbanMilitia = 1;
            }
            unit.loyaute -= RuralLoyalty;
            // pj.faction needs an existing entry in RelationsFactions because += reads it; the
            // clamp to 0 below only matters when the stored relation was already under -1.
            unit.RelationsFactions[pj.faction] += UrbanMilitia;
            if (unit.loyaute < 0)
            {
                unit.loyaute = 0;
            }
            if (unit.RelationsFactions[pj.faction] < 0)
            {
                unit.RelationsFactions[pj.faction] = 0;
            }
            // The report is added at most once per unit: the test compares the translated
            // "EnemyAgents" text against what ListeRapports holds.
            if (!unit.ListeRapports.Contains(I18n.DisplayText("EnemyAgents")))
            {
                unit.AddRapport(I18n.DisplayText("EnemyAgents"));
            }
        }

        association.AddVisiteur(pj);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonRallyGarrisonDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonRallyGarrisonBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Turns 2 Energie and 10 Influence into 5 Argent and records the visit; nothing else is
    /// changed here, and the action does not remove itself.
    /// </summary>
    public string CantonAskCashSovietConsulate(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 2;
        pj.Influence -= 10;
        pj.Argent += 5;
        association.AddVisiteur(pj);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonAskCashSovietConsulateDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonAskCashSovietConsulateBtn");
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Costs 1 Energie and 50 Influence and builds a one-line report from pj's translated nom and
    /// the "CantonUprisingIA" text. It shows both choices B and C, so the dialogue can branch.
    /// </summary>
    public string CantonUprising(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 1;
        pj.Influence -= 50;
        association.AddVisiteur(pj);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonUprisingDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonUprisingDoneBtnB");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("CantonUprisingDoneBtnC");
        }

        result = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("CantonUprisingIA");
        // Without dialogue, the report is stored on the association rather than shown on screen.
        if (!dialogue)
        {
            association.AddRapport(result);
        }

        // When connected through Photon, the new Influence is pushed to every client, the sender
        // included, while SetMajorReport goes only to the other clients; this runs whether or not
        // dialogue is on.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { result });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    #endregion
}
