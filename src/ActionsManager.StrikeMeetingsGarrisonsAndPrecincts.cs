/*
 * Resolves actions that a character (pj, a PnjManager) takes at an organisation (an
 * AssociationManager): a strike meeting, a strike crackdown, three garrison actions, a precinct
 * inspection, paying Mauser holders, hiring Green Gang detectives and expulsion patrols. Every
 * method spends one point of pj's Energie, records pj with AddVisiteur, and changes stats for pj,
 * the association and other factions, clamping some of those values. When dialogue is true it also
 * fills the shared DialoguesManager screen and ends by refreshing associationpanel. When dialogue
 * is false it files a localized report on the association. When Photon is connected, it sends
 * reports to the master client and stat changes to all clients.
 */
using System.Collections;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Holds a strike meeting at the association. Which of four outcomes applies depends on the
    /// association's vitalite, on who controls its picket unit, and on how many strikes are running
    /// in the same localization. Returns the localized report text, which callers running without
    /// dialogue can use.
    /// </summary>
    public string GiantStrikeMeeting(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        int nbGrevesLocalisation = 0;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        // Counts every association in SetUpAssociations.setup.ListeAssocs that shares this
        // association's localization and is on strike. The association itself is included when it
        // is striking, so a lone striking association already gives 1.
        foreach(AssociationManager a in SetUpAssociations.setup.ListeAssocs)
        {
            if(a.localization == association.localization && a.enGreve)
            {
                nbGrevesLocalisation++;
            }
        }

        // Only choice B is shown here. Each outcome branch below fills in its label and the main
        // text.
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
        
        // The picket test runs before the plain weak check. Swapping the two would let the second
        // branch take this case and cost vitalite. unitRecrut1 and its Controller are null-checked
        // first.
        if (association.vitalite < 25 && association.unitRecrut1 != null && association.unitRecrut1.Controller != null && association.unitRecrut1.Controller.faction == pj.faction)
        {
            // With a weak association (vitalite under 25) picketed by pj's own faction, pj loses 5
            // influence, floored at 0 (for example 3 becomes 0). Vitalite is left as it is.
            pj.Influence -= 5;
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiantStrikeMeetingDoneFailPicket", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpendStrikeFundsBtn", true);
            }            
            result = I18n.DisplayText("GiantStrikeMeetingAISuccess", true);
            // The report goes to the master client by RPC when online. When the action runs
            // without dialogue, it is also stored locally through AddRapport. The other branches
            // repeat this pattern.
            if (PhotonNetwork.IsConnected)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, result);
            }
            if (dialogue == false)
            {
                association.AddRapport(result);
            }
        }
        else if(association.vitalite < 25)
        {
            // Without a friendly picket, a weak association costs pj 5 influence and itself loses
            // 5 vitalite, both floored at 0. For example, vitalite 3 becomes 0.
            pj.Influence -= 5;
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
            association.vitalite -= 5;
            if (association.vitalite < 0)
            {
                association.vitalite = 0;
            }
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiantStrikeMeetingDoneFail", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpendStrikeFundsBtn", true);
            }
            result = I18n.DisplayText("GiantStrikeMeetingAISuccess", true);
            if (PhotonNetwork.IsConnected)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, result);
            }
            if (dialogue == false)
            {
                association.AddRapport(result);
            }
        }
        else if(nbGrevesLocalisation > 3 || (nbGrevesLocalisation > 1 && pj.charismatique == true))
        {
            // General strike case: more than three striking associations in the localization, or
            // more than one if pj is charismatique. For example, 2 strikes with a charismatic pj,
            // or 4 without, gives +10 influence, +10 partisans and +5 vitalite, capped at 100.
            pj.Influence += 10;
            pj.Partisans += 10;
            association.vitalite += 5;
            if (association.vitalite > 100)
            {
                association.vitalite = 100;
            }
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiantStrikeMeetingDoneSuccessGreveGenerale", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreveGeneraleBtn", true);
            }
            result = I18n.DisplayText("GiantStrikeMeetingAIEchec", true);
            if (PhotonNetwork.IsConnected)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            }
            if (dialogue == false)
            {
                association.AddRapportMineur(result);
            }
        }
        else
        {
            // The ordinary outcome gives +5 influence and +5 partisans. Vitalite gains 1 with no
            // cap in this branch; the check after the branches brings 100 back down.
            pj.Influence += 5;
            pj.Partisans += 5;
            association.vitalite += 1;
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiantStrikeMeetingDoneSuccess", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreveGeneraleBtn", true);
            }
            result = I18n.DisplayText("GiantStrikeMeetingAIEchec", true);
            if (PhotonNetwork.IsConnected)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            }
            if (dialogue == false)
            {
                association.AddRapportMineur(result);
            }
        }      
        // Final cap that covers every branch, including the +1 in the last one. For example, 100 +
        // 1 is set back to 100.
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        // Influence, partisans and vitalite are broadcast to all clients after the branch, so each
        // branch needs only to change the local values.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return result;
    }

    /// <summary>
    /// Breaks the association's strike. It always costs 10 vitalite, ends the strike and marks the
    /// association InShamble. It may penalise pj, disarm a visible picket unit and improve pj's
    /// faction's relations with foreign powers that have interests there. The method never assigns
    /// a report, so it returns the string it started with.
    /// </summary>
    public string CrackDownStrike(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        association.AddVisiteur(pj);
        // Vitalite drops by 10, floored at 0, before the threshold test below, so that test sees
        // the reduced value.
        association.vitalite -= 10;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }
        // The strike flag is cleared locally here and again on the master client by the SetGreve
        // RPC below.
        association.SetGreve(false);
        association.InShamble = true;

        // A crackdown on an association still strong after the loss is costly. For example,
        // vitalite 50 falls to 40 and pj loses 10 influence, floored at 0. Vitalite 49 falls to 39
        // and costs nothing.
        if (association.vitalite >= 40)
        {
            pj.Influence -= 10;
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
            // The relation penalty in the localization depends on pj's faction name. The
            // revolutionaries lose standing with all KMT characters there, and factions other than
            // the communist one lose it with all warlords. The communist faction takes no relation
            // penalty.
            if(pj.faction.nom == "factionRevolutionnaires")
            {
                association.localization.ChangeRelAllKMT(-10);
            }
            else if (pj.faction.nom != "factionCommuniste")
            {
                association.localization.ChangeRelAllWarords(-10);
            }
        }
        // A picket unit that has a Controller and whose weapons are not hidden loses all its guns.
        // The unit is stored as DialoguesIntro.conv.disarmedUnit and its controller gets a
        // one-time dialogue. When online, the dialogue, gun count and disarmed unit's name are
        // also sent to the master client.
        if (association.unitRecrut1 != null && association.unitRecrut1.Controller != null && association.unitRecrut1.WeaponsHidden == false)
        {
            DialoguesIntro.conv.disarmedUnit = association.unitRecrut1;            
            association.unitRecrut1.guns = 0;
            association.unitRecrut1.Controller.AddDialogueUnique("PCCPlayer_CrackDownPicketDesarmes");
            if (PhotonNetwork.IsConnected)
            {
                association.unitRecrut1.Controller.photonView.RPC("AddDialogueUnique", RpcTarget.MasterClient, "PCCPlayer_CrackDownPicketDesarmes");
                association.unitRecrut1.photonView.RPC("SetGuns", RpcTarget.MasterClient, association.unitRecrut1.guns);
                association.unitRecrut1.Controller.photonView.RPC("SetDisarmedUnit", RpcTarget.MasterClient, association.unitRecrut1.nom);
            }
        }
        // Each foreign interest present raises pj's faction's relation with that power by 5,
        // clamped to -100..100, and appends a mediation line to the main text. All three can apply
        // in one call.
        if (association.JapaneseInterests)
        {
            pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] + 5, -100, 100);
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("StikeMediationJapan", true);
        }
        if (association.UkInterests)
        {
            pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] + 5, -100, 100);
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("StikeMediationUk", true);
        }
        if (association.FranceInterests)
        {
            pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] + 5, -100, 100);
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("StikeMediationFrance", true);
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(true);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        
        // The picket variant of the text is chosen whenever a controlled picket unit exists, even
        // if its weapons were hidden and it kept its guns.
        if (dialogue)
        {
            if (association.unitRecrut1 != null && association.unitRecrut1.Controller != null)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CrackDownStrikeDonePicket", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CrackDownStrikeDone", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CrackDownStrikeBtnB", true);
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("CrackDownStrikeBtnA", true);
            DialoguesManager.manager.SetInfobulleA("CrackDownStrikeInfobulleA", true);
            DialoguesManager.manager.SetInfobulleB("CrackDownStrikeInfobulleB", true);
        }
        // SetRelationScoreWithAllFactions is called here only when online, after the foreign
        // relations above have already changed locally.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetGreve", RpcTarget.MasterClient, false);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.faction.SetRelationScoreWithAllFactions();
            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Inspects a garrison. When pj's relation with it is low, the inspection builds that relation
    /// quickly and gains influence. Otherwise the relation gains only a little and every other
    /// faction's characters lose relation with the association. It also passes 5 to
    /// ChangeIntelligenceAllKnownOrga.
    /// </summary>
    public string InspectGarrison(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        bool inspectionSuccess = false;

        // Below 30 the inspection counts as a success: for example, relation 20 becomes 45 and pj
        // gains 5 influence. At 30 or above, for example 30, the relation becomes 35 and the
        // "TooMuch" text is shown.
        if (association.RelationsInfluenceurs[pj] < 30)
        {
            association.RelationsInfluenceurs[pj] += 25;
            pj.Influence += 5;
            inspectionSuccess = true;
        }
        else
        {
            // Every faction other than pj's takes -2 to all its characters' relations with this
            // association.
            association.RelationsInfluenceurs[pj] += 5;
            foreach (FactionManager f in ListManager.manager.GetListFactions())
            {
                if (f != pj.faction)
                {
                    association.ChangeRelationWithAllCharactersFromFaction(f.nom, -2);
                }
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
            if (inspectionSuccess)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InspectGarrisonDone", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InspectGarrisonDoneTooMuch", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InspectGarrisonBtn", true);
        }
        // The report starts with pj's displayed name, unlike the strike reports, and is filed as a
        // minor report.
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("InspectGarrisonIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        // pj's relation with the association is sent to all clients keyed by pj.nom, so receivers
        // must look the character up by that name.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Applies sanctions at a garrison. Below a relation of 60 it raises pj's relation by 5 and
    /// costs every other faction 5 with the association. At 60 or more it reverses direction,
    /// lowering pj's relation by 2 and giving other factions +2.
    /// </summary>
    public string SanctionsGarrison(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        bool inspectionSuccess = false;

        // For example, 59 becomes 64 (success). After that, 64 becomes 62, then 60, then 58, and
        // the next call goes up again to 63. Repeated sanctions therefore stay close to 60.
        if (association.RelationsInfluenceurs[pj] < 60)
        {
            association.RelationsInfluenceurs[pj] += 5;
            foreach (FactionManager f in ListManager.manager.GetListFactions())
            {
                if (f != pj.faction)
                {
                    association.ChangeRelationWithAllCharactersFromFaction(f.nom, -5);
                }
            }
            inspectionSuccess = true;
        }
        else
        {
            // Past the threshold the sanction backfires: pj's relation drops by 2 and each other
            // faction's characters gain 2. The "TooMuch" text is shown.
            association.RelationsInfluenceurs[pj] -= 2;
            foreach (FactionManager f in ListManager.manager.GetListFactions())
            {
                if (f != pj.faction)
                {
                    association.ChangeRelationWithAllCharactersFromFaction(f.nom, 2);
                }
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
            if (inspectionSuccess)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SanctionsGarrisonDone", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SanctionsGarrisonDoneTooMuch", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SanctionsGarrisonBtn", true);
        }
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("SanctionsGarrisonIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Sacks the garrison commander at a fixed cost of 25 influence. pj's relation with the
    /// garrison rises by 25, capped at 100, and every other faction loses 25 with it.
    /// </summary>
    public string SackGarrisonCommander(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";        
        association.AddVisiteur(pj);
        pj.Energie--;
        // Influence is not floored at 0 in this action, so it can go negative. That value is then
        // sent as is by SetInfluencePJ.
        pj.Influence -= 25;
        if (dialogue)
        {
            // The association's ActionBonus5 slot is cleared only when the action runs with
            // dialogue.
            association.ActionBonus5 = null;
        }          
        // For example, relation 90 plus 25 gives 115, which is capped to 100.
        association.RelationsInfluenceurs[pj] += 25;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // Every faction except pj's takes -25 to all its characters' relations with the
        // association.
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if (f != pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(f.nom, -25);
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SackGarrisonCommanderDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SackGarrisonCommanderBtn", true);
        }
        result = I18n.DisplayText("SackGarrisonCommanderIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Inspects a precinct. pj's relation rises by 15, capped at 100 (for example, 95 becomes 100),
    /// and the method passes 5 to ChangeIntelligenceAllKnownOrga. No other faction is affected, and
    /// a minor report is filed.
    /// </summary>
    public string InspectPrecinct(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        association.RelationsInfluenceurs[pj] += 15;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InspectPrecinctDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InspectPrecinctBtn", true);
        }
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("InspectPrecinctIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Pays Mauser holders 15 Argent. pj's relation rises by 20, capped at 100. Every other faction
    /// loses 15 with the association and, when online, has Action1 deactivated for all its
    /// characters.
    /// </summary>
    public string PrimeMauserHolders(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;        
        // Argent is reduced without a floor, and the new amount is sent with SetArgentPJ below.
        pj.Argent -= 15;
        association.AddVisiteur(pj);
        if (dialogue)
        {
            // The association's Action2 slot is cleared only in the dialogue path.
            association.Action2 = null;
        }        

        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if(f != pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(f.nom, -15);
                if (PhotonNetwork.IsConnected)
                {
                    // A separate RPC goes to the master client for each faction other than pj's,
                    // and only while connected.
                    association.photonView.RPC("DesactivateActionForAllCharactersFromFaction", RpcTarget.MasterClient, f.nom, "Action1");
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PrimeMauserHoldersDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PrimeMauserHoldersBtn", true);
        }
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("PrimeMauserHoldersIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Hires Green Gang detectives. pj trades 20 partisans for 25 Argent and loses 10 relation with
    /// the association. Factions other than pj's and the Green Gang ("factionBandeVerte") lose 25
    /// with the association, while the Green Gang gains 50. pj also improves relations with the
    /// DuYuesheng and CornucopiaTeaHouse entries held by SetUpAssociations.setup.
    /// </summary>
    public string GreenGangDetectives(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        // Partisans are reduced with no floor and Argent is raised with no cap.
        pj.Partisans -= 20;
        pj.Argent += 25;
        association.AddVisiteur(pj);
        if (dialogue)
        {
            // ActionBonus3 is cleared only when the action runs with dialogue.
            association.ActionBonus3 = null;
        }

        // pj's relation falls by 10, floored at 0: for example, 6 becomes 0.
        association.RelationsInfluenceurs[pj] -= 10;
        if (association.RelationsInfluenceurs[pj] < 0)
        {
            association.RelationsInfluenceurs[pj] = 0;
        }
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            // The Green Gang is skipped here so that it receives only the +50 below. That +50
            // still applies when pj's own faction is the Green Gang.
            if (f != pj.faction && f.nom != "factionBandeVerte")
            {
                association.ChangeRelationWithAllCharactersFromFaction(f.nom, -25);
            }
        }
        association.ChangeRelationWithAllCharactersFromFaction("factionBandeVerte", 50);
        // These two relations change without clamping and are synced below by their own
        // SetRelationsPJ RPCs, keyed by pj.nom.
        SetUpAssociations.setup.DuYuesheng.relationsPJ[pj] += 15;
        SetUpAssociations.setup.CornucopiaTeaHouse.RelationsInfluenceurs[pj] += 25;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GreenGangDetectivesDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreenGangDetectivesBtn", true);
        }
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("GreenGangDetectivesIA", true);
        if (dialogue == false)
        {
            association.AddRapportMineur(result);
        }
        // Partisans are sent with the other values, so other clients get the new partisan
        // count for pj.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.DuYuesheng.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.DuYuesheng.relationsPJ[pj]);
            SetUpAssociations.setup.CornucopiaTeaHouse.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.CornucopiaTeaHouse.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return result;
    }

    /// <summary>
    /// Runs expulsion patrols for 5 influence, with no floor. pj's relation rises by 5, capped at
    /// 100, every other faction loses 5 with the association, and pj's faction gains 1 relation
    /// with Japan and with the UK, each clamped to -100..100.
    /// </summary>
    public string ExpulsionPatrols(PnjManager pj,  AssociationManager association, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        pj.Influence -= 5;
        association.AddVisiteur(pj);

        // For example, relation 98 becomes 103 and is capped to 100.
        association.RelationsInfluenceurs[pj] += 5;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if (f != pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(f.nom, -5);
            }
        }
        // Only Japan and the UK gain relation here. France is not changed, unlike in
        // CrackDownStrike.
        pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] + 1, -100, 100);
        pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] + 1, -100, 100);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ExpulsionPatrolsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ExpulsionPatrolsBtn", true);
        }
        result = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ExpulsionPatrolsIA", true);
        // This action files a major report, through AddRapport offline and SetMajorReport online,
        // where the other garrison actions file minor reports.
        if (dialogue == false)
        {
            association.AddRapport(result);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, result);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // Faction relation scores are recomputed only when online, after the Japan and UK
            // changes above.
            pj.faction.SetRelationScoreWithAllFactions();
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return result;
    }
}
