/*
 * Applies one in-game action per method to a character (pj) at an association: it deducts the
 * action's costs from Energie, Influence, Argent or Partisans, registers pj as a visitor, and
 * mostly adjusts the association's RelationsInfluenceurs scores, which stay between 0 and 100.
 * With dialogue true, the methods set up the shared dialogue screen (background, portrait, choice
 * buttons and texts) and end by refreshing associationpanel. With dialogue false, most methods
 * instead log their message on the association as a minor or major report. When Photon is
 * connected, the changed values are pushed to other clients by RPC. Most methods return a
 * localized message built from I18n keys; StealRifles returns an empty one.
 */
using UnityEngine;
using System.Collections.Generic;

using TMPro;
using UnityEngine.UI;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs 2 Energie and 5 Influence and raises pj's relation by 1 plus ScoreAffinite, never by
    /// less than 1. For example, an affinity of -3 gives -2, which is raised to 1; an affinity of 4
    /// gives 5, so a relation of 98 becomes 103 and is then held at 100.
    /// </summary>
    public string ApproachHuangpuGunboats (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        pj.Energie -= 2;
        pj.Influence -= 5;
        association.AddVisiteur(pj);
        int x = 1 + association.ScoreAffinite(pj);
        if (x <= 0) { x = 1; }
        // Like the other relation-raising actions here, this result is capped at 100.
        association.RelationsInfluenceurs[pj] += x;
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        // The screen shows the junk background with no speaker, and only choice B stays active as
        // the way out.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            // The gain x is appended so the player sees the exact number of relation points
            // earned.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ApproachHuangpuGunboatsDone", true) + " "+ x;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ApproachHuangpuGunboatsDoneBtnB", true);
        }
        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ApproachHuangpuGunboatsIA", true);
        // In dialogue the player reads the result on screen, so the report is only written when
        // the action runs without dialogue.
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        // The report goes to Others only, while the influence and relation values go to All,
        // including this client.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;

    }

    /// <summary>
    /// Costs 1 Energie and 5 Argent. The gain is 3 plus affinity, floored at 1, plus 2 if pj is
    /// fourbe and plus 3 if the relation was already at least 50. For example, affinity 1, fourbe
    /// and relation 60 give 3+1+2+3 = 9, so the relation becomes 69. Every character of another
    /// faction in the relation map then loses 5.
    /// </summary>
    public string CorruptSailors (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        pj.Energie -= 1;
        pj.Argent -= 5;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        int x = 3 + association.ScoreAffinite(pj);
        if (x <= 0) { x = 1; }
        if (pj.fourbe) { x += 2; }
        // This threshold is read before the gain is added, so it rewards a relation that pj
        // already had.
        if (association.RelationsInfluenceurs[pj]>=50) { x += 3; }
        association.RelationsInfluenceurs[pj] += x;
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        // The keys are copied first so that the values can be rewritten in the loop below without
        // changing the relation map while a foreach is walking it.
        List<PnjManager> listcopy = new List<PnjManager>();
        foreach (var pair in association.RelationsInfluenceurs)
        {
            listcopy.Add(pair.Key);
        }
        foreach (var x2 in listcopy)
        {
            // Characters of pj's own faction, pj included, keep their score; all others drop by 5
            // and are held at 0, so a rival at 3 ends at 0.
            if (x2.faction != pj.faction)
            {
                association.RelationsInfluenceurs[x2] -= 5;
                if (association.RelationsInfluenceurs[x2] < 0) { association.RelationsInfluenceurs[x2] = 0; }
                if (association.RelationsInfluenceurs[x2] > 100) { association.RelationsInfluenceurs[x2] = 100; }
                // Each rival's new score is sent on its own, one RPC per changed character.
                if (PhotonNetwork.IsConnected) { association.photonView.RPC("SetRelationsPJ", RpcTarget.All, x2.nom, association.RelationsInfluenceurs[x2]); }
            }
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            // The text variant is chosen on the relation after the gain, so a character who
            // crosses 75 in this action already sees the B text.
            if (association.RelationsInfluenceurs[pj] > 75)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CorruptSailorsDoneB", true) + " " + x;
            } else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CorruptSailorsDone", true) + " " + x;
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CorruptSailorsDoneBtnB", true);
        }
        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("CorruptSailorsIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;

    }

    /// <summary>
    /// Costs 1 Energie and 10 Influence. The gain is 3 plus affinity, floored at 1, plus 3 if pj is
    /// charismatique. The two relation bonuses add up, so a relation of 75 or more earns +9. For
    /// example, affinity 0, charismatic and relation 80 give 3+3+3+6 = 15, and 80 becomes 95.
    /// Rivals lose 5 each, the same way as in CorruptSailors.
    /// </summary>
    public string NegociateWithAdmiral (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        pj.Energie -= 1;
        pj.Influence -= 10;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        int x = 3 + association.ScoreAffinite(pj);
        if (x <= 0) { x = 1; }
        if (pj.charismatique) { x += 3; }
        if (association.RelationsInfluenceurs[pj] >= 50) { x += 3; }
        if (association.RelationsInfluenceurs[pj] >= 75) { x += 6; }
        association.RelationsInfluenceurs[pj] += x;
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        List<PnjManager> listcopy = new List<PnjManager>();
        foreach (var pair in association.RelationsInfluenceurs)
        {
            listcopy.Add(pair.Key);
        }
        foreach (var x2 in listcopy)
        {
            if (x2.faction != pj.faction)
            {
                association.RelationsInfluenceurs[x2] -= 5;
                if (association.RelationsInfluenceurs[x2] < 0) { association.RelationsInfluenceurs[x2] = 0; }
                if (association.RelationsInfluenceurs[x2] > 100) { association.RelationsInfluenceurs[x2] = 100; }
                if (PhotonNetwork.IsConnected) { association.photonView.RPC("SetRelationsPJ", RpcTarget.All, x2.nom, association.RelationsInfluenceurs[x2]); }
            }
        }
        // This action sets only the choice buttons and leaves the background, portrait and fade
        // text as they were.
        if (dialogue)
        {
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            if (association.RelationsInfluenceurs[pj] > 75)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NegociateWithAdmiralDoneB", true) + " " + x;
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NegociateWithAdmiralDone", true) + " " + x;
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NegociateWithAdmiralDoneBtnB", true);
        }
        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("NegociateWithAdmiralIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;

    }

    /// <summary>
    /// Costs 1 Energie and 50 Influence and changes no relation scores. Its result is filed as a
    /// major report, through AddRapport locally and SetMajorReport on the other clients, not as a
    /// minor one.
    /// </summary>
    public string ShanghaiUprising (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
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
            // Choice C is enabled here as well, so the player gets two follow-up buttons, labelled
            // below.
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShanghaiUprisingDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShanghaiUprisingDoneBtnB", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("ShanghaiUprisingDoneBtnC", true);
        }
        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ShanghaiUprisingIA", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;
    }

    /// <summary>
    /// Costs 1 Energie and 5 Argent. The gain is 5, or 20 when pj's relation is 20 or less. It is
    /// given to every character of pj's faction through the faction-name call, rather than only to
    /// pj.
    /// </summary>
    public string InformantsArsenal(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        
        pj.Energie -= 1;
        pj.Argent -= 5;
        association.AddVisiteur(pj);

        int x = 5;
        if (association.RelationsInfluenceurs[pj] <= 20) { x += 15; }
        association.ChangeRelationWithAllCharactersFromFactionInLocalization(pj.faction.nom, x);

        // After the faction-wide change only pj's score is checked against the upper bound here.
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100;}
        // Only these two faction names set an indicator flag; a character of any other faction
        // sets neither, and an earlier true value is never cleared here.
        if (pj.faction.nom == "factionRevolutionnaires") { association.GMDindic = true; }
        else if (pj.faction.nom == "factionCommuniste") { association.CPPindic = true; }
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
            // x is appended with no separating space, unlike the actions above.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsArsenalDone", true) + x;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantsArsenalBtn", true);
        }

        // The message is the action text alone, without pj's name in front.
        message = I18n.DisplayText("InformantsArsenalIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // Both flags are sent with their current values, so a flag set by an earlier call is
            // sent again as true.
            association.photonView.RPC("SetCPPindic", RpcTarget.All, association.CPPindic);
            association.photonView.RPC("SetGMDindic", RpcTarget.All, association.GMDindic);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;
    }

    /// <summary>
    /// Costs 2 Energie and raises intelligence by 5 for every organization pj knows. The base gain
    /// is 5 when the relation is 50 or less and 3 above that, plus affinity, floored at 1. The same
    /// x is then taken from every rival-faction character. For example, relation 40 and affinity 2
    /// give x = 7: pj goes to 47 and a rival at 5 drops to 0.
    /// </summary>
    public string PoliticalPropaganda(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        pj.Energie -= 2;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        int x = 5;
        if (association.RelationsInfluenceurs[pj] <= 50) { x = 5; }
        else { x = 3; }
        x = x + association.ScoreAffinite(pj);
        if (x <= 0) { x = 1; }
        association.RelationsInfluenceurs[pj] += x;
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        List<PnjManager> listcopy = new List<PnjManager>();
        foreach (var pair in association.RelationsInfluenceurs)
        {
            listcopy.Add(pair.Key);
        }
        foreach (var x2 in listcopy)
        {
            if (x2.faction != pj.faction)
            {
                // Rivals lose the same amount pj gained, not a fixed 5 as in the naval actions.
                association.RelationsInfluenceurs[x2] -= x;
                if (association.RelationsInfluenceurs[x2] < 0) { association.RelationsInfluenceurs[x2] = 0; }
                if (association.RelationsInfluenceurs[x2] > 100) { association.RelationsInfluenceurs[x2] = 100; }
                if (PhotonNetwork.IsConnected) { association.photonView.RPC("SetRelationsPJ", RpcTarget.All, x2.nom, association.RelationsInfluenceurs[x2]); }
            }
        }
        // Every political worker of pj's faction in the global character list gets +1 through
        // ChangeRelation. If pj is one of them, pj gets this point on top of x.
        foreach (var p in ListManager.manager.GetListPersos())
        {
            if (p.politicalworker && p.faction == pj.faction)
            {
                association.ChangeRelation(p, 1);
                if (PhotonNetwork.IsConnected) { association.photonView.RPC("SetRelationsPJ", RpcTarget.All, p.nom, association.RelationsInfluenceurs[p]); }
            }
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            // x is shown twice, once after each of the two text parts, because the same number is
            // both pj's gain and the rivals' loss.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PoliticalPropagandaDone", true) + I18n.DisplayText("PoliticalPropagandaDoneA", true) + x + I18n.DisplayText("PoliticalPropagandaDoneB", true) + x;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PoliticalPropagandaBtnB", true);
        }

        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("PoliticalPropagandaIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;

    }

    /// <summary>
    /// Costs 3 Energie and 5 Partisans and registers the visit. It changes no relations, sends no
    /// RPC and writes no report, so the returned message stays empty and only the local dialogue
    /// shows the result.
    /// </summary>
    public string StealRifles(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 3;

        pj.Partisans -= 5;
       
        association.AddVisiteur(pj);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StealRiflesDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StealRiflesBtnB", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("StealRiflesBtnC", true);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message; 
    }

    /// <summary>
    /// Costs 2 Energie and 5 Partisans and pays pj an amount of Argent set by a roll, traits and
    /// the association's vitalite. It then costs the association 5 vitalite and 5 relation with
    /// every character of pj's faction.
    /// </summary>
    public string UrbanRevolutionaryTaxes (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 2;
        
        pj.Partisans -= 5;
        
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        // The integer Random.Range excludes its upper bound, so the roll is 15 to 29.
        int x = Random.Range(15, 30);
        if (pj.pragmatique) { x += 5; }
        if (pj.charismatique) { x += 15; }
        // A vitalite below 10 replaces everything before it with 5, and the upper tiers cannot
        // apply. From 10 to 24 the sum loses 10, and 15-10 = 5, so x is never below 5. For
        // example, a roll of 20 by a charismatic character at vitalite 80 pays 20+15+15 = 50.
        if (association.vitalite < 10) { x = 5; }
        else if (association.vitalite < 25) { x -= 10;}
        if (association.vitalite >= 90) { x += 30; }
        else if (association.vitalite >= 75) { x += 15; }
        else if (association.vitalite >= 50) { x += 5; }
        pj.Argent += x;
        association.vitalite -= 5;
        // Vitalite never drops below 1 from this action, so 3 becomes 1, not -2.
        if (association.vitalite < 1) { association.vitalite = 1; }
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, -5);
        // Only pj is floored at 0 here after the faction-wide -5.
        if (association.RelationsInfluenceurs[pj] < 0) { association.RelationsInfluenceurs[pj] = 0; }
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("UrbanRevolutionaryTaxesDone", true) + x;
            // This test reads vitalite after the 5-point drop, so an association at 28 before the
            // action (23 now) shows the extra text even though its payout had no penalty.
            if (association.vitalite < 25)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("UrbanRevolutionaryTaxesDoneBis", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("UrbanRevolutionaryTaxesBtn", true);
        }

        message = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("UrbanRevolutionaryTaxesDoneIA", true); 
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;
    }

    /// <summary>
    /// Works the same way as InformantsArsenal (the same costs, gain of 5 or 20, indicator flags
    /// and RPCs), but adds the gain to pj's own relation only instead of to the whole faction.
    /// </summary>
    public string InformantPoliceStation(PnjManager pj, AssociationManager association, bool dialogue = true)
    {


        string message = "";
        
        pj.Energie -= 1;
        pj.Argent -= 5;
        association.AddVisiteur(pj);

        int x = 5;
        if (association.RelationsInfluenceurs[pj] <= 20) { x += 15; }
        association.RelationsInfluenceurs[pj] += x;

        // The bound is checked straight after the addition, so 90 plus 20 is stored as 100.
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        if (pj.faction.nom == "factionRevolutionnaires") { association.GMDindic = true; }
        else if (pj.faction.nom == "factionCommuniste") { association.CPPindic = true; }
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantPoliceStationDone", true) + x;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantPoliceStationBtn", true);
        }

        message = I18n.DisplayText("InformantPoliceStationIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetCPPindic", RpcTarget.All, association.CPPindic);
            association.photonView.RPC("SetGMDindic", RpcTarget.All, association.GMDindic);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;
    }

    /// <summary>
    /// Costs 4 Energie and 25 Influence and raises intelligence by 15 for every known organization.
    /// It raises pj's standing by 25 with the provisional municipal government association, and by
    /// 25 with the acting association. The rest of pj's faction gains 25 with the former and 10
    /// with the latter. It then sets provisionalMunicipality and creates the Shanghai assembly.
    /// </summary>
    public string CreateprovisionalMunicipality (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie -= 4;
        pj.Influence -= 25;
        // The government association is reached through SetUpAssociations.setup, not through the
        // association parameter, so its relation map is the one written here and synced below.
        SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] += 25;
        SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.ChangeRelationWithOtherCharactersFromFaction(pj, 25);
        association.provisionalMunicipality = true;
        // The bound is checked after the faction-wide call, and only for pj; the other characters'
        // new values are left to that call.
        if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] > 100) { SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] = 100; }
        association.ChangeRelation(pj, 25);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        if (association.RelationsInfluenceurs[pj] > 100) { association.RelationsInfluenceurs[pj] = 100; }
        // The assembly is created locally here; the RPC further down asks only the other clients
        // to do the same, so each client runs it once.
        CreateShanghaiAssembly();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
           NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateprovisionalMunicipalityDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateprovisionalMunicipalityBtn", true);
        }
        message = I18n.DisplayText("CreateprovisionalMunicipalityIA", true);
        if (!dialogue)
        {
            // Like ShanghaiUprising, this result is filed as a major report rather than a minor
            // one.
            association.AddRapport(message);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            // The government association's score is sent through that association's own
            // photonView, since the relation belongs to it.
            SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_provisionalMunicipality", RpcTarget.All, association.provisionalMunicipality);
            // RpcTarget.Others matches the local call above, so this client does not create a
            // second assembly.
            photonView.RPC("CreateShanghaiAssembly", RpcTarget.Others);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return message;
    }

}
