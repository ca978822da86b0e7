/*
 * Applies one-off Shanghai actions that a character (PnjManager) performs at an association
 * (AssociationManager). Each method charges the character's resources, raises relations, sets
 * flags or grants effects, and returns a localized report sentence. With dialogue true it fills
 * the dialogue screen and refreshes associationpanel; with false it writes that sentence into the
 * association's reports. Local values change first; only when PhotonNetwork.IsConnected are final
 * values pushed by RPC, mostly to RpcTarget.All, while reports and "...Created" notices go to
 * RpcTarget.Others.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using System.Linq;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Forgery workshop: costs 2 Energie and 10 Argent, gives a net +5 Influence and +25 relation,
    /// sets PaperForgery, grants the "MaitreFaussaire" title and passes -10 to
    /// changeIntelligenceForAll. The report sentence is returned in both dialogue modes.
    /// </summary>
    public string ShanghaiForgerWorkshop(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // The character is registered as a visitor before any value is changed.
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 10;
        // Influence drops by 5 and then rises by 10, so the net change is +5: for example 20
        // becomes 15, then 25, and only that final 25 is sent by SetInfluencePJ.
        pj.Influence = pj.Influence - 5;
        pj.Influence = pj.Influence + 10;
        association.ChangeRelation(pj, 25);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        // The flag is set locally here and copied to every client by Set_PaperForgery further
        // down.
        association.PaperForgery = true;
        pj.TitlesAndJobs.Add("MaitreFaussaire");

        // Choices A and C are hidden, so B is the only button on the result screen.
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
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShanghaiForgerWorkshopDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShanghaiForgerWorkshopDoneBtn", true);
        }

        // Built in both modes as the localized character name, a space and the localized action
        // sentence; it is both the return value and the major report text.
        string MajorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ShanghaiForgerWorkshopIA", true);

        // In dialogue mode no report is added here; without dialogue the sentence goes straight
        // into the association's report.
        if (!dialogue)
        {
            association.AddRapport(MajorAction);
        }
        // Empties the association's ActionBonus2 slot; each of the other workshop methods empties
        // its own numbered slot.
        association.ActionBonus2 = null;
        pj.changeIntelligenceForAll(-10);

        // The RPCs below carry the final totals computed above, not the deltas, so receivers
        // overwrite their values.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.All, "MaitreFaussaire");
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Sent to Others only, with the same -10 already applied on this client by
            // changeIntelligenceForAll.
            pj.photonView.RPC("SetIntelligenceScoreForOtherPlayer", RpcTarget.Others, -10);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, MajorAction);
            // Reads pj's entry in RelationsInfluenceurs, so pj needs an entry by this point for
            // the indexer to succeed.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_PaperForgery", RpcTarget.All, association.PaperForgery);
            // Notifies the other clients through this manager's own photonView, naming the
            // character.
            photonView.RPC("ShanghaiForgeryWorkshopCreated", RpcTarget.Others, pj.nom);
        }

        // The panel refresh runs last so it reflects every change made above.
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return MajorAction;
    }

    /// <summary>
    /// Explosive workshop: costs 4 Energie, 5 Argent and 5 Partisans, gives +25 relation, sets
    /// ExplosiveWorkshop, grants "ArtificierRevolutionShanghai" and turns on grenades for twelve
    /// militia associations held by SetUpAssociations.setup.
    /// </summary>
    public string ExplosiveWorkshopShanghai(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MajorAction = "";
        association.AddVisiteur(pj);
        // Passes 5 where the forgery workshop passes 1.
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        pj.Energie = pj.Energie - 4;
        pj.Argent = pj.Argent - 5;
        pj.Partisans = pj.Partisans - 5;
        association.ChangeRelation(pj, 25);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        association.ExplosiveWorkshop = true;
        pj.TitlesAndJobs.Add("ArtificierRevolutionShanghai");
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
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ExplosiveWorkshopShanghaiDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ExplosiveWorkshopShanghaiDoneBtn", true);
        }
        MajorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ExplosiveWorkshopShanghaiIA", true);
        // As in the other actions, only the non-dialogue path adds the report locally.
        if (!dialogue)
        {
            association.AddRapport(MajorAction);
        }
        association.ActionBonus3 = null;
        // Each militia flag is set locally first so the effect holds without a network. The same
        // twelve militias are listed again in the RPC block below and in
        // BicyclettesShanghaiEstafettes, so adding or removing one means editing every list.
        SetUpAssociations.setup.MiliceOuvriereCommercialPress.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereZhabei.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereXiaoshadu.grenades = true;
        SetUpAssociations.setup.MiliceRevolutionnaireNandao.grenades = true;
        SetUpAssociations.setup.ShanghaiMerchantMilitia.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereToyoda.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereNagaiWata.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereBAT.grenades = true;
        SetUpAssociations.setup.MiliceOuvrierePudong.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereTramwayShanghai.grenades = true;
        SetUpAssociations.setup.GareNordShanghaiPickets.grenades = true;
        SetUpAssociations.setup.MiliceOuvriereTravailleursMarins.grenades = true;
        // RpcTarget.All includes this client, which receives true for flags it has already set to
        // true.
        if (PhotonNetwork.IsConnected)
        {
            SetUpAssociations.setup.MiliceOuvriereCommercialPress.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereZhabei.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereXiaoshadu.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceRevolutionnaireNandao.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.ShanghaiMerchantMilitia.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereToyoda.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereNagaiWata.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereBAT.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvrierePudong.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereTramwayShanghai.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.GareNordShanghaiPickets.photonView.RPC("SetGrenades", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereTravailleursMarins.photonView.RPC("SetGrenades", RpcTarget.All, true);
        }
        // Partisans and Argent are sent as their new totals after the deductions above.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.All, "ArtificierRevolutionShanghai");
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, MajorAction);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_ExplosiveWorkshop", RpcTarget.All, association.ExplosiveWorkshop);
            photonView.RPC("ArtificierRevolutionShanghaiCreated", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MajorAction;
    }

    /// <summary>
    /// Bicycle couriers: costs 2 Energie and 5 Partisans, gives +25 relation, sets
    /// BicycleEstafettes, grants "UprisingCoordinatorShanghai" and sets bycicleEstafettes on the
    /// same twelve militias as the explosive workshop.
    /// </summary>
    public string BicyclettesShanghaiEstafettes(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MajorAction = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 5;
        association.ChangeRelation(pj, 25);
        // Unlike the other methods, the faction-wide relation boost is called with the faction's
        // name instead of the character.
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 10);
        association.BicycleEstafettes = true;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BicyclettesShanghaiEstafettesDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BicyclettesShanghaiEstafettesDoneBtn", true);
        }
        MajorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("BicyclettesShanghaiEstafettesIA", true);
        if (!dialogue)
        {
            association.AddRapport(MajorAction);
        }
        association.ActionBonus4 = null;
        pj.TitlesAndJobs.Add("UprisingCoordinatorShanghai");
        SetUpAssociations.setup.MiliceOuvriereCommercialPress.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereZhabei.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereXiaoshadu.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceRevolutionnaireNandao.bycicleEstafettes = true;
        SetUpAssociations.setup.ShanghaiMerchantMilitia.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereToyoda.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereNagaiWata.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereBAT.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvrierePudong.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereTramwayShanghai.bycicleEstafettes = true;
        SetUpAssociations.setup.GareNordShanghaiPickets.bycicleEstafettes = true;
        SetUpAssociations.setup.MiliceOuvriereTravailleursMarins.bycicleEstafettes = true;
        // SetEstafettes goes to All, so this client also receives the true values it has already
        // set.
        if (PhotonNetwork.IsConnected)
        {
            SetUpAssociations.setup.MiliceOuvriereCommercialPress.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereZhabei.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereXiaoshadu.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceRevolutionnaireNandao.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.ShanghaiMerchantMilitia.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereToyoda.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereNagaiWata.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereBAT.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvrierePudong.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereTramwayShanghai.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.GareNordShanghaiPickets.photonView.RPC("SetEstafettes", RpcTarget.All, true);
            SetUpAssociations.setup.MiliceOuvriereTravailleursMarins.photonView.RPC("SetEstafettes", RpcTarget.All, true);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.All, "UprisingCoordinatorShanghai");
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, MajorAction);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_BicycleEstafettes", RpcTarget.All, association.BicycleEstafettes);
            photonView.RPC("BicyclettesShanghaiEstafettesCreated", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MajorAction;
    }

    /// <summary>
    /// Clandestine hospital: costs 4 Energie, 5 Partisans and 5 Argent, gives +25 relation and sets
    /// ClandestineHospital. It grants no title, so no AddJob RPC is sent.
    /// </summary>
    public string CreerHopitalClandestinShanghai(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MajorAction = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        pj.Energie = pj.Energie - 4;
        pj.Partisans = pj.Partisans - 5;
        pj.Argent = pj.Argent - 5;
        association.ChangeRelation(pj, 25);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        association.ClandestineHospital = true;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreerHopitalClandestinShanghaiDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreerHopitalClandestinShanghaiDoneBtn", true);
        }
        MajorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("CreerHopitalClandestinShanghaiIA", true);
        if (!dialogue)
        {
            association.AddRapport(MajorAction);
        }
        association.ActionBonus5 = null;
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, MajorAction);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_ClandestineHospital", RpcTarget.All, association.ClandestineHospital);
            photonView.RPC("CreerHopitalClandestinShanghaiCreated", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MajorAction;
    }

    /// <summary>
    /// Armored truck workshop: costs 4 Energie and 5 Partisans, raises the relation by 10 where the
    /// other workshops give 25, grants "ArmoredTrucksMasterShanghai" and sets ArmoredTruckWorkshop.
    /// </summary>
    public string ArmorWorkshopShanghai(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MajorAction = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        pj.Energie = pj.Energie - 4;
        pj.Partisans = pj.Partisans - 5;
        association.ChangeRelation(pj, 10);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        pj.TitlesAndJobs.Add("ArmoredTrucksMasterShanghai");
        association.ArmoredTruckWorkshop = true;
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
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArmorWorkshopShanghaiDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ArmorWorkshopShanghaiDoneBtn", true);
        }
        MajorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ArmorWorkshopShanghaiIA", true);
        if (!dialogue)
        {
            association.AddRapport(MajorAction);
        }
        association.ActionBonus7 = null;
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.All, "ArmoredTrucksMasterShanghai");
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, MajorAction);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("Set_ArmoredTruckWorkshop", RpcTarget.All, association.ArmoredTruckWorkshop);
            photonView.RPC("ArmorWorkshopShanghaiCreated", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MajorAction;
    }

    /// <summary>
    /// Minor action that grows the association's vitalite and shifts every character's relation
    /// with it. int1 is the vitality gain and int2 the relation shift. Both come from the
    /// character's trait flags and from the vitalite value before the gain is added.
    /// </summary>
    public string DeveloppTchonCells(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MinorAction = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        int int1 = 1;
        int int2 = 0;
        if (pj.charismatique)
        {
            int1 = int1 + 2;
            int2++;
        }
        if (pj.idealiste)
        {
            int1++;
            int2++;
        }
        if (pj.pragmatique)
        {
            int1++;
            int2--;
        }
        if (pj.flamboyant)
        {
            // Adding 0 leaves int1 unchanged; for this trait and the next two, only int2 moves.
            int1 = int1 + 0;
            int2 = int2 + 2;
        }
        if (pj.sangFroid)
        {
            int1 = int1 + 0;
            int2--;
        }
        if (pj.paranoiaque)
        {
            int1 = int1 + 0;
            int2 = int2 - 2;
        }
        // A lower vitality gives a larger gain: below 10 adds 3, 10 to 24 adds 2, 25 to 49 adds 1,
        // and 50 or more adds nothing.
        if (association.vitalite < 10)
        {
            int1 = int1 + 3;
        }
        else if (association.vitalite < 25)
        {
            int1 = int1 + 2;
        }
        else if (association.vitalite < 50)
        {
            int1++;
        }
        // Vitality under 15 removes 1, above 75 adds 3 and 51 to 75 adds 2; values from 15 to 50
        // leave int2 unchanged.
        if (association.vitalite < 15)
        {
            int2--;
        }
        else if (association.vitalite > 75)
        {
            int2 = int2 + 3;
        }
        else if (association.vitalite > 50)
        {
            int2 = int2 + 2;
        }
        // Floored at 0, so the shift is zero or positive. For example, a charismatique, idealiste
        // character at vitalite 20 gets int1 = 1+2+1+2 = 6 and int2 = 1+1 = 2, so vitalite becomes
        // 26 and every relation rises by 2.
        if (int2 < 0)
        {
            int2 = 0;
        }
        // Capped at 100. There is no lower bound, because int1 is at least 1.
        association.vitalite = association.vitalite + int1;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        // The keys are copied into a list first, so the loop below iterates that list while it
        // writes new values into RelationsInfluenceurs.
        List<PnjManager> listpb = new List<PnjManager>();
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            listpb.Add(kvp.Key);
        }
        foreach (PnjManager PNJ in listpb)
        {
            association.RelationsInfluenceurs[PNJ] = association.RelationsInfluenceurs[PNJ] + int2;
            // Each relation is clamped to the range 0 to 100 after the shift: for example, 99 with
            // int2 = 3 becomes 100.
            if (association.RelationsInfluenceurs[PNJ] < 0)
            {
                association.RelationsInfluenceurs[PNJ] = 0;
            }
            if (association.RelationsInfluenceurs[PNJ] > 100)
            {
                association.RelationsInfluenceurs[PNJ] = 100;
            }
            // One SetRelationsPJ RPC is sent per character inside the loop, so the number of RPCs
            // grows with the dictionary.
            if (PhotonNetwork.IsConnected)
            {
                association.photonView.RPC("SetRelationsPJ", RpcTarget.All, PNJ.nom, association.RelationsInfluenceurs[PNJ]);
            }
        }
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
        if (dialogue)
        {
            // The vitality gain int1 is appended as a number after the localized text.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DeveloppTchonCellsDone", true) + int1;
            // The extra sentence appears only when the relation shift is 3 or more.
            if (int2 > 2)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("DeveloppTchonCellsDoneB", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DeveloppTchonCellsDoneBtn", true);
        }
        // Unlike the other actions, this report has no character name in front of it.
        MinorAction = I18n.DisplayText("DeveloppTchonCellsIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(MinorAction);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Partisans are sent at their current value; this method does not change them.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, MinorAction);
            // If pj is a key, its relation was already sent in the loop; this line sends it again
            // and needs pj to be a key.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MinorAction;
    }

    /// <summary>
    /// Minor action: costs 2 Energie and 5 Argent, gives a net +5 Influence and +10 relation, and
    /// puts CreatePopularSchoolprefab into Action2 on four districts.
    /// </summary>
    public string EcolesPopUniversite(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string MinorAction = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(10, association);
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 5;
        pj.Influence = pj.Influence - 5;
        // The relation is changed directly rather than through ChangeRelation, so only the upper
        // cap applies: for example, 95 becomes 105 and is cut to 100.
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // Together with the -5 above, Influence ends 5 higher, and the RPC below sends that final
        // total.
        pj.Influence = pj.Influence + 10;
        // Empties the association's ActionBonus7 slot.
        association.ActionBonus7 = null;

        // Three of the districts are fields on this manager, and the fourth is reached through
        // SetUpAssociations.setup. Each gets the same prefab in Action2, replacing whatever that
        // slot held.
        ZhabeiDistrict.Action2 = CreatePopularSchoolprefab;
        NandaoDistrict.Action2 = CreatePopularSchoolprefab;
        PudongDistrict.Action2 = CreatePopularSchoolprefab;
        SetUpAssociations.setup.XiaoshaduDistrict.Action2 = CreatePopularSchoolprefab;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EcolesPopUniversiteDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EcolesPopUniversiteDoneBtn", true);
        }
        MinorAction = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("EcolesPopUniversiteIA", true);
        if (!dialogue)
        {
            association.AddRapportMineur(MinorAction);
        }
        // Influence and Argent are sent as totals, the minor report and the "...Created" notice go
        // to Others, and the relation goes to All.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, MinorAction);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            photonView.RPC("EcolesPopUniversiteCreated", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return MinorAction;
    }
}
