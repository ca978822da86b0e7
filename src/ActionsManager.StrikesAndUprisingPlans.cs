/*
 * Applies the effects of strike, campaigning, arms, scouting, uprising and propaganda actions that
 * an influencer (pj) performs at an association. Every method follows the same pipeline: it
 * registers pj as a visitor and deducts costs, prepares the dialogue screen if one is shown,
 * changes pj and association values, then writes either dialogue text or, in AI mode (dialogue
 * false), a report on the association. When a Photon room is connected, the changed values are
 * pushed by RPC, and associationpanel is refreshed. All methods share the singletons
 * DialoguesManager.manager, DialoguesActions.conv, NavigationManager.manager and
 * SetUpAssociations.setup. Several actions also fill or clear action slots (ActionBonus1,
 * ActionBonus11, Action2, Action3), which changes what can be chosen next.
 */
using Photon.Pun;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Rolls for a strike at the association. The chance is based on its vitality, pj's affinity
    /// with it and pj's traits. Success starts the strike, rewards pj and its faction's unionists,
    /// and returns the AI report string.
    /// </summary>
    public string organiserGreve(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // r is the report shown to others or logged in AI mode, and r2 is the longer text shown in
        // the player's dialogue.
        string r = "";
        string r2 = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        // Costs are paid before the roll, so a failed strike still spends them. None of these
        // stats is floored here.
        pj.Energie -= 3;
        pj.Partisans -= 20;
        pj.Influence -= 15;

        // This standard dialogue layout is repeated by every action: it hides the interlocutor
        // portrait and id, clears the faded-panel text and leaves only choice B as a button to
        // close the result.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Success threshold. For example, vitalite 40 with ScoreAffinite 10 gives 40 + 20 = 60, a
        // communiste pj adds 5 to reach 65, and a fade pj would then drop it to 40.
        int d = association.vitalite;

        d += association.ScoreAffinite(pj) * 2;
        if (pj.communiste)
            d += 5;
        if (pj.charismatique)
            d += 5;
        if (pj.idealiste || pj.pragmatique)
            d += 5;
        if (pj.fade)
            d -= 25;

        // The integer Random.Range excludes its upper bound, so the roll is 1 to 99. A threshold
        // of 60 succeeds on rolls 1 to 59, any threshold of 100 or more always succeeds, and 1 or
        // less never does.
        if (Random.Range(1, 100) < d)
        {
            r2 = I18n.DisplayText("organiserGreveReussite", true);
            association.SetGreve(true);
            pj.Partisans += 100;
            pj.Influence += 25;
            // Every unionist of pj's faction gains 10 relation with the striking association, not
            // just pj.
            foreach (PnjManager pj2 in ListManager.manager.GetListPersos())
            {
                if (pj2.unionist && pj2.faction == pj.faction)
                {
                    association.ChangeRelation(pj2, 10);
                    // Each relation change is broadcast as it happens, because the final sync
                    // block below only resends pj's own relation.
                    if (PhotonNetwork.IsConnected)
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj2.nom, association.RelationsInfluenceurs[pj2]);
                }
            }
            r = I18n.DisplayText("organiserGreveParIA1", true);
            // A strike organised from Shanghai also places the general-strike action into
            // SGTshanghai's ActionBonus11 slot and appends its text to the success message.
            if (pj.Localisation.nom == "VilleShanghai")
            {
                SetUpAssociations.setup.SGTshanghai.ActionBonus11 = SetUpAssociations.setup.GreveGenerale;
                r2 += I18n.DisplayText("organiserGreveReussiteGreveGeneraleSGT", true);
            }
        }
        else if (association.vitalite <= 75)
        {
            // On failure, the player text depends on whether vitality was at most 75, while the AI
            // report is the same in both cases.
            r2 = I18n.DisplayText("organiserGreveEchec", true);
            r = I18n.DisplayText("organiserGreveParIA2", true);
        }
        else
        {
            r2 = I18n.DisplayText("organiserGreveEchec2", true);
            r = I18n.DisplayText("organiserGreveParIA2", true);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = r2;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("organiserGreveBtn", true);
        }
        
        // Only AI-driven calls log the report locally. Player calls show r2 in the dialogue
        // instead.
        if(!dialogue)
            association.AddRapport(r);

        // RpcTarget.All includes this client, so it re-applies its own values, while the report
        // goes to Others only so it is not added twice here.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetGreve", RpcTarget.All, association.enGreve);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Campaigning for the association raises pj's relation with it and the association's vitality,
    /// with reduced gains for the Guangzhou-Hongkong strike committee once its vitality is above
    /// 50. Returns a minor report string.
    /// </summary>
    public string militer(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        pj.Energie -= 3;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Relation gain. For example, affinity 1 with a sociable pj gives 3 + 3 + 3 = 9, while
        // affinity -2 gives 3 - 6 = -3, which the next check resets to 3.
        int value = 3;
        value += association.ScoreAffinite(pj) * 3;
        if (pj.sociable)
            value += 3;
        if (pj.pragmatique)
            value += 3;
        // A zero or negative sum never lowers the relation; it falls back to the base gain of 3.
        if (value <= 0)
            value = 3;

        // For the strike committee above 50 vitality, the gain is forced to 2 after the floor,
        // overriding any trait bonuses.
        if(association == SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite >50)
        {
            value = 2;
        }
        association.ChangeRelation(pj, value);

        // Only the upper bound of 100 is enforced here. The lower bound is left to ChangeRelation.
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // Vitality grows by 6, or by only 1 for the committee above 50, and is capped at 100. For
        // example, 97 + 6 becomes 100.
        if (association == SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 50)
        {
            association.vitalite += 1;
            if (association.vitalite > 100)
            {
                association.vitalite = 100;
            }
        }
        else
        {
            association.vitalite += 6;
            if (association.vitalite > 100)
            {
                association.vitalite = 100;
            }
        }
        if (dialogue)
        {
            // This test reads vitalite after the increase above. A committee going from 48 to 54
            // in this call therefore gets the MiliterDoneB text, even though its relation gain was
            // computed by the normal rule.
            if(association == SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite >= 51)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MiliterDoneB", true) + value;
            }
            else
            { 
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MiliterDone", true) + value;
            }
            
            
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MiliterDoneBtn", true);
        }

        // The report starts with pj's translated name so other players see who acted.
        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("militerParIA1", true);

        if (!dialogue)
        {
            association.AddRapportMineur(r);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            // Flamboyant campaigners are announced as major reports and ordinary ones as minor. A
            // fade pj is only reported once its relation with the association reaches 50; below
            // that, other clients receive no report.
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, r);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, r);
            }
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Buys one weapon from the police for a price starting at 5 and lowered by pj's traits and
    /// background. Costs 1 energy and returns an empty report.
    /// </summary>
    public string acheterFlinguePolice(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.Energie -= 1;
        // For example, a fourbe pj from the street pays 5 - 2 - 1 = 2, while a fourbe triade
        // member from the street would reach 0.
        int a = 5;
        if (pj.fourbe)
            a -= 2;
        if (pj.sociable)
            a -= 1;
        if (pj.triade)
            a -= 2;
        if (pj.Education == "rue")
            a -= 1;
        // Discounts can sum to 6, so the price is floored at 0 rather than paying pj.
        if (a < 0)
            a = 0;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        pj.Armes += 1;
        // The weapon is always delivered and the price deducted, with no check that pj has enough
        // Argent.
        pj.Argent -= a;
        if (dialogue)
        {
            // The message depends on the price: free at 0, the price appended for 1 to 4, and the
            // standard text at the full 5.
            if (a <= 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AcheterArmePoliceDone1", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AcheterArmePoliceBtn", true);
            }
            else if (a < 5)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AcheterArmePoliceDone2", true) + a;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AcheterArmePoliceBtn", true);
            }
            else if (a >= 5)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AcheterArmePoliceDone3", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AcheterArmePoliceBtn", true);
            }
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Marks the association as scouted and gives a small relation boost to pj's faction members in
    /// the same location who barely know the association. Returns an empty report.
    /// </summary>
    public string scoutPlace(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.Energie -= 2;

        // The keys are copied into a list first, so the loop below can write relation values
        // without enumerating the dictionary it is changing.
        List<PnjManager> keysToUpdate = new List<PnjManager>();

        foreach (KeyValuePair<PnjManager, int> pair in association.RelationsInfluenceurs)
        {
            keysToUpdate.Add(pair.Key);
        }

        foreach (PnjManager key in keysToUpdate)
        {
            // Only members with a relation below 5 are helped; pj itself qualifies under the same
            // test. Factions are matched by nom and locations by reference. For example, 3 becomes
            // 8, while 5 or more is left unchanged.
            if (key.faction.nom == pj.faction.nom && association.RelationsInfluenceurs[key] < 5 && key.Localisation == pj.Localisation)
            {
                association.RelationsInfluenceurs[key] += 5;
                // The clamp to 0 to 100 matters for negative relations: -10 + 5 = -5 is raised to
                // 0.
                if (association.RelationsInfluenceurs[key] < 0)
                    association.RelationsInfluenceurs[key] = 0;
                if (association.RelationsInfluenceurs[key] > 100)
                    association.RelationsInfluenceurs[key] = 100;
                if (PhotonNetwork.IsConnected)
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, key.nom, association.RelationsInfluenceurs[key]);
            }
        }

        
        // The scouted flag is set even if no member qualified for the boost.
        association.scouted = true;



        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("scoutPlaceDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("scoutPlaceBtn", true);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Contributes to uprising planning. The relation gain with the association, pj's influence
    /// gain and a vitality change are each derived from pj's traits. Returns a minor report.
    /// </summary>
    public string PlanUprising(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(3, association);
        pj.Energie -= 1;
        // i is the influence gain, r2 the relation gain (starting at 1) and value the vitality
        // change.
        int i = 0;
        int r2 = 1;
        int value = 0;

        if (pj.pragmatique)
            i += 1;
        if (pj.fade)
            r2 += 5;
        // This relation check runs before ChangeRelation below, so it uses pj's standing from
        // before this action.
        if (pj.fade && association.RelationsInfluenceurs[pj] > 50)
            i += 2;
        if (pj.sangFroid)
            i += 1;

        if (pj.pragmatique)
            r2 += 1;
        if (pj.sociable || pj.empathique)
            r2 += 1;
        // A colerique pj costs the association 2 vitality. vitalite is not clamped here.
        if (pj.colerique)
            value -= 2;

        association.ChangeRelation(pj, r2);
        pj.Influence += i;
        association.vitalite += value;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PlanUprisingDone", true);


            // The fade message takes priority over the generic cooperation message, which only
            // appears when some bonus raised r2 above 1.
            if (pj.fade)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingFade", true) + r2;
            }
            else if (r2 > 1)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingpleasuretoworkwith", true) + r2;
            }

            // This check reads the relation after ChangeRelation. For example, a fade pj going
            // from 45 to 51 sees this message even though the +2 influence was not granted.
            if (pj.fade && association.RelationsInfluenceurs[pj] > 50)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingInfluenceFade", true) + i;
            }
            else if (i > 0 && pj.sangFroid)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingSangFroid", true) + i;
            }
            else if (i > 0)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingPragmatism", true) + i;
            }

            // The appended value is the negative vitality change, for example -2.
            if (pj.colerique)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanUprisingColere", true) + value;
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PlanUprisingBtn", true);
        }

        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("PlanUprisingIA1", true);

        if (!dialogue)
        {
            association.AddRapportMineur(r);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Founds the Zhabei branch for pj. It shows the ZhabeiTchonOnMap marker and gives pj full
    /// standing with the branch's association. It also raises pj's relation with the current
    /// association by 25, capped at 100, and removes Action2 from it. Returns a major report.
    /// </summary>
    public string ZhabeiTchon(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.Energie -= 4;
        pj.Influence -= 5;
        pj.Partisans -= 5;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The map marker is only scaled up during the player's dialogue path. Other clients
            // are told through the ZhabeiTchonCreated RPC below.
            ZhabeiTchonOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }

        // Assigning through the dictionary indexer sets the new association's relation for pj to
        // exactly 100, creating the entry if it is missing.
        ZhabeiTchonOnMap.GetComponent<GenerateActionsAssociations>().association.RelationsInfluenceurs[pj] = 100;
        // This += reads the existing entry, so pj must already be a key in this association's
        // RelationsInfluenceurs. For example, 90 becomes 115 and is then capped at 100.
        association.RelationsInfluenceurs[pj] += 25;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Clearing Action2 removes this association's Action2 entry.
        association.Action2 = null;

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ZhabeiTchonDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ZhabeiTchonBtn", true);
        }

        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ZhabeiTchonIA1", true);

        if (!dialogue)
        {
            association.AddRapport(r);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            ZhabeiTchonOnMap.GetComponent<GenerateActionsAssociations>().association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, ZhabeiTchonOnMap.GetComponent<GenerateActionsAssociations>().association.RelationsInfluenceurs[pj]);
            // Remote clients get the branch's relation and a creation notice. The creation notice
            // goes to Others because this client already applied the changes.
            photonView.RPC("ZhabeiTchonCreated", RpcTarget.Others);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Does the same as ZhabeiTchon, but for the Nandao branch through NandaoTchonOnMap, and it
    /// clears Action3 instead of Action2.
    /// </summary>
    public string NandaoTchon(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.Energie -= 4;
        pj.Influence -= 5;
        pj.Partisans -= 5;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            NandaoTchonOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }

        NandaoTchonOnMap.GetComponent<GenerateActionsAssociations>().association.RelationsInfluenceurs[pj] = 100;
        association.RelationsInfluenceurs[pj] += 25;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Clearing Action3 removes this association's Action3 entry.
        association.Action3 = null;

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NandaoTchonDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NandaoTchonBtn", true);
        }

        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("NandaoTchonIA1", true);

        if (!dialogue)
        {
            association.AddRapport(r);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            NandaoTchonOnMap.GetComponent<GenerateActionsAssociations>().association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, NandaoTchonOnMap.GetComponent<GenerateActionsAssociations>().association.RelationsInfluenceurs[pj]);
            photonView.RPC("NandaoTchonCreated", RpcTarget.Others);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }
    /// <summary>
    /// Sets up the Shanghai propaganda office. It charges pj energy, influence and money, and
    /// raises pj's relation by 25 and that of pj's faction colleagues by 10. It then sets
    /// PropagandaBureau, gives pj the HeadOfShanghaiPropaganda title and offers the boost action
    /// through ActionBonus1.
    /// </summary>
    public string CreateShanghaiPropagandaOffice(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(20, association);
        pj.Energie -= 4;
        pj.Influence -= 5;
        pj.Argent -= 5;
        association.ChangeRelation(pj, 25);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        association.PropagandaBureau = true;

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

        // This title string is what BoostShanghaiPropaganda looks up later, so the two must stay
        // identical.
        pj.TitlesAndJobs.Add("HeadOfShanghaiPropaganda");

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateShanghaiPropagandaDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateShanghaiPropagandaDoneBtn", true);
        }

        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("CreatePropagandaIA", true);

        if (!dialogue)
        {
            association.AddRapport(r);
        }


        // Putting BoostShanghaiPropagandaPrefab into ActionBonus1 makes the follow-up boost
        // available at this association.
        association.ActionBonus1 = BoostShanghaiPropagandaPrefab;

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.All, "HeadOfShanghaiPropaganda");
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_PropagandaBureau", RpcTarget.All, association.PropagandaBureau);
            // Other clients receive pj's nom so they can attach the office to the same character.
            photonView.RPC("ShanghaiPropagandaCreated", RpcTarget.Others, pj.nom);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return r;
    }

    /// <summary>
    /// Upgrades the propaganda office once. It costs energy and partisans, raises pj's relation by
    /// 25, promotes the title to HeadOfShanghaiPropaganda2 and clears ActionBonus1 so the boost
    /// cannot be chosen again.
    /// </summary>
    public string BoostShanghaiPropaganda(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string r = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(10, association);
        pj.Energie -= 2;
        pj.Partisans -= 10;
        association.ChangeRelation(pj, 25);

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


        // IndexOf returns -1 if pj lacks the title; the relation and cost changes above still
        // apply and only the title is left as it is.
        int jobIndex = pj.TitlesAndJobs.IndexOf("HeadOfShanghaiPropaganda");
        if (jobIndex != -1)
        {
            pj.TitlesAndJobs[jobIndex] = "HeadOfShanghaiPropaganda2";
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BoostPropagandaDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BoostPropagandaDoneBtn", true);
        }

        r = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("BoostPropagandaIA", true);

        if (!dialogue)
        {
            association.AddRapport(r);
        }


        // Clearing ActionBonus1 removes the boost that CreateShanghaiPropagandaOffice placed
        // there, and the following panel refresh shows the change.
        association.ActionBonus1 = null;

        associationpanel.SetUp();

        if (PhotonNetwork.IsConnected)
        {
            // ReplaceJob mirrors the local title swap on every client, matching the exact old and
            // new strings used above.
            pj.photonView.RPC("ReplaceJob", RpcTarget.All, "HeadOfShanghaiPropaganda", "HeadOfShanghaiPropaganda2");
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, r);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        return r;
    }


}
