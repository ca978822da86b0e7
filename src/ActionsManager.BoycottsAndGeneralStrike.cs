/*
 * Resolves the association-level actions that a character can take, such as rallying merchants,
 * boycotting Japanese goods, general and student strikes, strike mediation and strike funds,
 * either for a player through the dialogue panel or silently for an AI. Each method follows the
 * same sequence: it charges the actor's Energie and Influence, registers the visit and
 * intelligence, applies the outcome to the association, town and faction state, and then builds a
 * localized summary string. With `dialogue` set to true, the method fills the shared dialogue
 * widgets and refreshes `associationpanel`; otherwise it files the summary as a report on the
 * association. When a Photon session is connected, changed values are pushed by RPC, with reports
 * and strike state sent to the master client. Every method returns the summary, which is empty
 * only for strike mediation.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Raises the actor's standing with the association's merchants and lowers that of every
    /// influencer from other factions. The actor's key must already exist in
    /// `RelationsInfluenceurs`, because the dictionary indexer is used with `+=` and a missing key
    /// throws.
    /// </summary>
    public string RallyMerchants(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        association.AddVisiteur(pj);
        // The intelligence gain and the fixed Energie/Influence costs are applied before the
        // outcome is computed, so they are paid whatever the result.
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 5;
        // The gain starts from the actor's affinity and adds trait bonuses; `riche` and
        // `richissime` stack, so a very rich actor gets +7. For example, affinity 10, rich, owner
        // of the town and charismatic gives 10+2=12, then 14, 34 and 37.
        int NewRelation = association.ScoreAffinite(pj) + 2;
        if (pj.riche)
            NewRelation += 2;
        if (pj.richissime)
            NewRelation += 5;
        if (association.localization.owner == pj.faction)
            NewRelation += 20;
        if (pj.sociable)
            NewRelation += 2;
        if (pj.charismatique)
            NewRelation += 3;
        // Revolutionaries lose 3 while the KMT/CPP split has not happened, which can push a low
        // affinity below zero.
        if (pj.faction.nom == "factionRevolutionnaires" && GameSetUp.setup.Rupture_KMT_CPP == false)
            NewRelation -= 3;

        // The gain is floored at zero so that a rally never lowers the actor's own relation, even
        // when the affinity is negative.
        if (NewRelation < 0)
        {
            NewRelation = 0;
        }
        // The gain is added to the existing relation and then capped at 100, so a relation of 80
        // plus a gain of 37 is stored as 100. The uncapped gain is what the dialogue shows.
        association.RelationsInfluenceurs[pj] += NewRelation;
        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;

        // Keys are copied into a list first so that the loop below writes into the dictionary
        // without enumerating it at the same time.
        List<PnjManager> KeyList = new List<PnjManager>();
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            KeyList.Add(kvp.Key);
        }
        foreach (PnjManager key in KeyList)
        {
            // Influencers of the actor's own faction, including the actor, are skipped. Only
            // rivals lose standing.
            if (key.faction != pj.faction)
            {
                // When the actor's faction owns the town and the actor is anti-communist or the
                // split has happened, rivals lose 10.
                if(association.localization.owner == pj.faction && (pj.AntiCommuniste ||  GameSetUp.setup.Rupture_KMT_CPP))
                    association.RelationsInfluenceurs[key] -= 10;
                else
                {
                    // This branch is reached only after the test above failed. When the owner
                    // matches here, neither flag is set, so the negated condition holds and rivals
                    // lose just 1.
                    if(association.localization.owner == pj.faction && !(pj.AntiCommuniste && GameSetUp.setup.Rupture_KMT_CPP))
                        association.RelationsInfluenceurs[key] -= 1;
                    else
                    {
                        // In a town the faction does not own, the anti-communist or split case
                        // costs rivals 5, and every other case costs 1.
                        if (pj.AntiCommuniste || GameSetUp.setup.Rupture_KMT_CPP)
                            association.RelationsInfluenceurs[key] -= 5;
                        else
                            association.RelationsInfluenceurs[key] -= 1;
                    }
                }
                // Each rival relation is clamped to 0..100 before it is broadcast, so every client
                // receives the same bounded value.
                if (association.RelationsInfluenceurs[key] < 0)
                    association.RelationsInfluenceurs[key] = 0;
                if (association.RelationsInfluenceurs[key] > 100)
                    association.RelationsInfluenceurs[key] = 100;
                if (PhotonNetwork.IsConnected)
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { key.nom, association.RelationsInfluenceurs[key] });
            }
        }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The message variant follows the same three-way split as the rival penalty, and the
            // rally gain is appended as a number.
            if (association.localization.owner == pj.faction && (pj.AntiCommuniste || GameSetUp.setup.Rupture_KMT_CPP))
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMerchantsDoneTownControlledAndSplitfromPCC", true) + NewRelation.ToString();
            else
            {
                if (association.localization.owner == pj.faction && !(pj.AntiCommuniste && GameSetUp.setup.Rupture_KMT_CPP))
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMerchantsDoneTownControlled", true) + NewRelation.ToString();
                else
                    if (pj.AntiCommuniste || GameSetUp.setup.Rupture_KMT_CPP)
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMerchantsDoneAntiCommuniste", true) + NewRelation.ToString();
                    else
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMerchantsDone", true) + NewRelation.ToString();
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RallyMerchantsBtn", true);

        }
        // The summary always names the actor. Only the AI path (`dialogue == false`) stores it
        // locally as a minor report, while connected sessions also send it to the master client.
        text = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("RallyMerchantsBtnIA", true);
        if (!dialogue)
            association.AddRapportMineur(text);

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, new object[] { text });
            // The actor's capped relation is broadcast last, after all rival updates have been
            // sent.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
        }
        if (dialogue)
            associationpanel.SetUp();
        return text;
    }


    /// <summary>
    /// Attempts a boycott whose success depends only on the association's vitalite and the actor's
    /// charisma, with no random roll. A failure builds vitalite toward the threshold for a later
    /// attempt.
    /// </summary>
    public string BoycottJapanGoods(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        pj.Energie = pj.Energie - 3;
        // The 50 Influence is spent up front, so a success nets +250 and a failure nets -50.
        pj.Influence = pj.Influence - 50;
        bool success = false;

        // Success requires vitalite of at least 90, or at least 75 with a charismatic actor. For
        // example, at 70 without charisma the attempt fails and vitalite becomes 80, so a
        // charismatic actor can succeed on the next try.
        if (association.vitalite >= 90)
            success = true;
        else
        {
            if (association.vitalite >= 75 && pj.charismatique == true)
                success = true;
            else
            {
                // Vitalite is raised only on failure and is capped at 100.
                association.vitalite += 10;
                if (association.vitalite > 100)
                    association.vitalite = 100;
            }
        }
        if (success)
        {
            // Both the actor's faction and the town owner lose 10 with Japan, clamped to
            // -100..100. When the actor's faction owns the town, it is the same object and loses
            // 20 in total.
            pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] - 10, -100, 100);
            association.localization.owner.relationsFaction[Japan] = Mathf.Clamp(association.localization.owner.relationsFaction[Japan] - 10, -100, 100);
            pj.Influence = pj.Influence + 300;
            pj.Partisans += 50;
            if (dialogue)
                association.ActionBonus9 = null;
            // Popular support in the town rises for the actor's bloc. Revolutionaries map to the
            // KMT fields, communists to the com fields, and any other faction to the warlord
            // fields. These fields are not clamped here.
            if (pj.faction.nom == "factionRevolutionnaires")
            {
                association.localization.rel_kmt_workers += 20;
                association.localization.rel_kmt_students += 20;
            }
            else
            {
                if (pj.faction.nom == "factionCommuniste")
                {
                    association.localization.rel_com_workers += 20;
                    association.localization.rel_com_students += 20;
                }
                else
                {
                    association.localization.rel_warlords_workers += 20;
                    association.localization.rel_warlords_students += 20;
                }
            }
        }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            // Choice C is shown only on success. The non-Shanghai branch below hides it again.
            if (success)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
            }

        }


        if (dialogue)
        {
            if (success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BoycottJapanGoodsSuccess", true);
                // Only Shanghai offers a follow-up choice between two conversation nodes.
                // Everywhere else the single button leads to the "fin" node.
                if (association.localization == SetUpAssociations.setup.Shanghai)
                {
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BoycottJapanGoodsBtnB", true);
                    DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("BoycottJapanGoodsBtnA", true);
                    // The main node code is cleared so that only the per-button node codes decide
                    // what the buttons lead to.
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationC = "BoycottJapanGoodsC";
                    DialoguesManager.manager.codeNoeudConversationB = "BoycottJapanGoodsB";
                    DialoguesManager.manager.SetInfobulleB("BoycottJapanGoodsInfobulleB", true);
                    DialoguesManager.manager.SetInfobulleC("BoycottJapanGoodsInfobulleA", true);
                }
                else
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(false);
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BoycottJapanGoodsBtnD", true);
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationB = "fin";
                }
            }
            else
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BoycottJapanGoodsEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BoycottJapanGoodsBtnC", true);
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
        }
        if (success)
            text = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("BoycottJapanGoodsSuccessIA", true);
        else
            text = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("BoycottJapanGoodsEchecIA", true);


        // An AI success is filed as a major report and a failure as a minor one, matching the RPCs
        // sent below.
        if (!dialogue)
        {
            if (success)
                association.AddRapport(text);
            else
                association.AddRapportMineur(text);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            if (success)
                association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, new object[] { text });
            else
                association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, new object[] { text });
            // All six town relation values are sent to the master whatever the outcome, so it
            // receives the current state even on failure or when another bloc changed.
            association.localization.photonView.RPC("SetRelWorkersKMT", RpcTarget.MasterClient, new object[] { association.localization.rel_kmt_workers });
            association.localization.photonView.RPC("SetRelStudentsKMT", RpcTarget.MasterClient, new object[] { association.localization.rel_kmt_students });
            association.localization.photonView.RPC("SetRelWorkersCom", RpcTarget.MasterClient, new object[] { association.localization.rel_com_workers });
            association.localization.photonView.RPC("SetRelStudentsCom", RpcTarget.MasterClient, new object[] { association.localization.rel_com_students });
            association.localization.photonView.RPC("SetRelWorkersWarlords", RpcTarget.MasterClient, new object[] { association.localization.rel_warlords_workers });
            association.localization.photonView.RPC("SetRelStudentsWarlords", RpcTarget.MasterClient, new object[] { association.localization.rel_warlords_students });
            // Faction relation scores are recomputed after the Japan relation changes, for both
            // the actor's faction and the town owner.
            pj.faction.SetRelationScoreWithAllFactions();
            association.localization.owner.SetRelationScoreWithAllFactions();
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
            associationpanel.SetUp();
        return text;
    }



    /// <summary>
    /// Tries to bring every eligible association in the same town out on strike. Each one rolls
    /// separately, and rewards escalate with the number of successes.
    /// </summary>
    public string GreveGenerale(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 50;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        // As in the boycott, the bonus slot is cleared only when a player runs the action.
        if (dialogue)
            association.ActionBonus11 = null;
        // `i` counts successful strikes and also acts as the escalating reward multiplier.
        // `actions` stays 0 unless there are at least 3 successes.
        int i = 0;
        int partisans = 0;
        int actions = 0;
        int influence = 0;
        string successList = " ";
        string rapportmajeur = I18n.DisplayText("rapportgrevegenerale", true);
        foreach (AssociationManager asscao in SetUpAssociations.setup.ListeAssocs)
        {
            // An association is eligible if it is in the same town, not already on strike, and has
            // the strike prefab in bonus slot 7 or 9. The calling association itself qualifies if
            // it matches.
            if (asscao.localization == association.localization && asscao.enGreve == false && (asscao.ActionBonus7 == StrikePrefab || asscao.ActionBonus9 == StrikePrefab))
            {
                // The base chance is half of the calling association's vitalite, rounded up, with
                // bands added on top. Each success raises that vitalite by 10, so associations
                // later in `ListeAssocs` get better odds and the list order matters.
                int prerequisScore = Mathf.CeilToInt(association.vitalite * 0.5f);
                if (association.vitalite >= 90)
                    prerequisScore += 15;
                else
                {
                    if (association.vitalite >= 75)
                        prerequisScore += 10;
                    else
                    {
                        if (association.vitalite < 10)
                            prerequisScore -= 15;
                        else
                        {
                            if (association.vitalite < 25)
                                prerequisScore -= 5;
                        }
                    }
                }
                // The actor's relation with the candidate association adds 15, 10 or 5 at 90, 75
                // or 50. Like the DuYuesheng entry below, this lookup needs the key to be present
                // in the dictionary.
                if (asscao.RelationsInfluenceurs[pj] >= 90)
                    prerequisScore += 15;
                else
                {
                    if (asscao.RelationsInfluenceurs[pj] >= 75)
                        prerequisScore += 10;
                    else
                    {
                        if (asscao.RelationsInfluenceurs[pj] >= 50)
                            prerequisScore += 5;
                    }
                }
                if (pj.charismatique)
                    prerequisScore += 10;
                if (!asscao.CPPunion && pj.faction.nom == "factionCommuniste")
                    prerequisScore -= 25;

                if (asscao.CPPcell && pj.faction.nom == "factionCommuniste")
                    prerequisScore += 5;

                if (asscao.unitRecrut1 != null && asscao.unitRecrut1.Controller == pj)
                    prerequisScore += 20;

                // Strong standing of `DuYuesheng` in the candidate association lowers the chance
                // by 25 at 75 or more, or by 10 at 50 or more.
                if (asscao.RelationsInfluenceurs[SetUpAssociations.setup.DuYuesheng] >= 75)
                    prerequisScore -= 25;
                else
                {
                    if (asscao.RelationsInfluenceurs[SetUpAssociations.setup.DuYuesheng] >= 50)
                        prerequisScore -= 10;
                }
                // The integer `Random.Range` excludes its maximum, so the roll is 1..99. A score
                // of 99 or more always succeeds and a score of 0 or less never does. Example:
                // vitalite 80 gives 40+10=50, relation 60 adds 5, charisma adds 10, and a
                // communist without a CPP union loses 25, for a score of 40, which is about a 40%
                // chance.
                if (UnityEngine.Random.Range(1, 100) <= prerequisScore)
                {
                    i++;
                    if (asscao.CPPunion && pj.faction.nom == "factionCommuniste")
                    {
                        partisans += 25;    
                    }
                    // The i-th success adds 25*i partisans and influence, plus 25 extra partisans
                    // for a communist in a CPP union. Three successes give 25+50+75=150 of each
                    // before the bonus below.
                    partisans = partisans + 25 * i;
                    influence += 25 * i;
                    successList = successList + I18n.DisplayText(asscao.nom, true);
                    // Strike state is set locally and, when connected, on the master as well. The
                    // shared general-strike text is filed as a major report on each striking
                    // association.
                    asscao.SetGreve(true);
                    if (PhotonNetwork.IsConnected)
                    {
                        asscao.photonView.RPC("SetGreve", RpcTarget.MasterClient, new object[] { true });
                        asscao.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, new object[] { rapportmajeur });
                    }
                    // Each foreign interest costs the actor's faction 5 with that power, clamped
                    // to -100..100, and is noted in the result list.
                    if (asscao.JapaneseInterests)
                    {
                        pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] - 5, -100, 100);
                        successList += I18n.DisplayText("lose5reljapan", true);
                    }
                    if (asscao.UkInterests)
                    {
                        pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] - 5, -100, 100);
                        successList += I18n.DisplayText("lose5reluk", true);
                    }
                    if (asscao.FranceInterests)
                    {
                        pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] - 5, -100, 100);
                        successList += I18n.DisplayText("lose5relfrance", true);
                    }
                    // The list is comma-separated, and a trailing ", " remains after the last
                    // entry.
                    successList += ", ";
                    association.vitalite += 10;
                    if (association.vitalite > 100)
                        association.vitalite = 100;
                }
            }
        }
        // Three or more strikes give i extra actions plus 25 partisans and influence. Continuing
        // the example, the totals become 175 partisans, 175 influence and 3 Energie.
        if (i >= 3)
        {
            actions = actions + i;
            partisans += 25;
            influence += 25;
        }
        // Energie is refunded only through `actions`, so with fewer than three strikes the 2
        // Energie spent up front is lost.
        pj.Energie = pj.Energie + actions;
        pj.Partisans = pj.Partisans + partisans;
        pj.Influence = pj.Influence + influence;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            if (i > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GreveGeneraleDoneSuccess", true)  + successList;
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("GreveGeneraleDoneSuccessActionsGained", true) + " " + actions.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("GreveGeneraleDoneSuccessFaceGained", true) + " " + influence.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("GreveGeneraleDoneSuccessPartisansGained", true) + " " + partisans.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreveGeneraleBtn", true);
            }
            else
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GreveGeneraleDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreveGeneraleBtnB", true);
            }
        }
        if (i > 0)
        {

            text = I18n.DisplayText(pj.nom, true)  + " " + I18n.DisplayText("GreveGeneraleSuccessIA", true);
        }
        else
        {
            text = I18n.DisplayText(pj.nom, true)  + " " + I18n.DisplayText("GreveGeneraleEchecIA", true);

        }
        if (!dialogue)
        {
            if (i > 0)
                association.AddRapport(text);
            else
                association.AddRapportMineur(text);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            if (i > 0)
                association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, new object[] { text });
            else
                association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, new object[] { text });
            // Relations are recomputed once after all the Japan/UK/France changes, rather than
            // after each strike.
            pj.faction.SetRelationScoreWithAllFactions();
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if(dialogue)
            associationpanel.SetUp();
        return text;
    }




    /// <summary>
    /// Starts a student strike at the calling association when its vitalite is at least 75. There
    /// is no roll and no consolation on failure.
    /// </summary>
    public string StudentStrikes(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 10;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        bool success = false;
        // A success nets +3 Energie, +15 Influence and +25 Partisans after the upfront costs.
        if (association.vitalite >= 75)
        {
            success = true;
            association.SetGreve(true);
            pj.Energie += 5;
            pj.Influence += 25;
            pj.Partisans += 25;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            if (success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StudentStrikesDone", true);
                // Both outcomes use the same button label. Only the main text differs.
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StudentStrikesBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StudentStrikesEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StudentStrikesBtn", true);
            }
        }
        if (success)
        {
            text = I18n.DisplayText(pj.nom, true)  + " " + I18n.DisplayText("StudentStrikesIAsuccess", true);
        }
        else
        {
            text = I18n.DisplayText(pj.nom, true)  + " " + I18n.DisplayText("StudentStrikesIAechec", true);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            if (success)
                association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, new object[] { text });
            else
                association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, new object[] { text });
            // The strike flag is sent to the master only on success, matching the local `SetGreve`
            // call above.
            if (success)
                association.photonView.RPC("SetGreve", RpcTarget.MasterClient, new object[] { true });
        }
        if (dialogue)
            associationpanel.SetUp();
        return text;
    }



    /// <summary>
    /// Only charges the costs, records the visit and presents three labelled choices (business,
    /// workers, neutral). No outcome is computed and `text` stays empty, so a caller that is not
    /// using the dialogue receives an empty string.
    /// </summary>
    public string StrikeMediation(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 10;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(30, association);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(true);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StrikeMediationDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StrikeMediationBtnWorkers", true);
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("StrikeMediationBtnBusiness", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("StrikeMediationBtnNeutral", true);
        }

        if (dialogue)
            associationpanel.SetUp();
        return text;
    }



    /// <summary>
    /// Spends 10 Argent to raise the association's vitalite by 15 and to improve the actor's
    /// relation and that of same-faction unionists by 10 each.
    /// </summary>
    public string SpendStrikeFunds(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string text = "";
        pj.Energie--;
        pj.Argent -= 10;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        pj.Influence += 5;
        association.vitalite += 15;
        // This relation lookup with `+=` needs the actor to be a key already. The cap to 100 is
        // applied only after the unionist loop.
        association.RelationsInfluenceurs[pj] += 10;
        foreach (PnjManager unionist in ListManager.manager.GetListPersos())
        {
            // Unionists of the actor's faction gain 10 through `ChangeRelation`. If the actor
            // appears in that list as a unionist, the actor's own relation rises twice before the
            // cap below.
            if (unionist.unionist && unionist.faction == pj.faction)
            {
                association.ChangeRelation(unionist, 10);
                if (PhotonNetwork.IsConnected)
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { unionist.nom, association.RelationsInfluenceurs[unionist] });
            }
        }
        // The caps come after all the increments, so vitalite 95 becomes 110 and is then stored as
        // 100.
        if (association.vitalite > 100)
            association.vitalite = 100;
        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpendStrikeFundsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpendStrikeFundsBtn", true);
        }
        // Unlike the other summaries, this text does not include the actor's name.
        text = I18n.DisplayText("SpendStrikeAI", true);

        if (!dialogue)
            association.AddRapportMineur(text);

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, new object[] { text });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }
        if (dialogue)
            associationpanel.SetUp();
        return text;
    }
}
