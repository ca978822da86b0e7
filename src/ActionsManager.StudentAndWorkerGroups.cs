/*
 * Applies the effects of a set of association actions for students, anti-foreign groups, schools,
 * workers' clubs, party cells and unions. Each method takes a character (pj), an association and a
 * dialogue flag. It charges the character, raises the association's vitality and its relation with
 * the character, and may fill or empty action slots on the association. It returns a localized
 * activity-report line. With dialogue true it turns the shared dialogue screen into a one-button
 * result and refreshes associationpanel; with dialogue false it appends the line to the
 * association's own report list instead. When PhotonNetwork is connected, the changed values are
 * pushed to clients through RPCs on the character, association, faction or this manager's
 * photonView, after their last local change.
 */
using UnityEngine;
using Photon.Pun;
using TMPro;
using UnityEngine.UI;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    //Ecriture rapports d'activité

    //-----Mineurs
    public string CreateStudentsUnion(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Creating a students' union costs the character 2 energy, 5 influence and 5 partisans.
        // Influence is raised by 10 a few lines below, so the net influence change is +5: for
        // example, 20 becomes 15 and then 25.
        string activityreport = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 5;
        pj.Partisans = pj.Partisans - 5;
        // The relation gains 50 here. If the character is itself in GetListPersos as a unionist or
        // political worker of its own faction, the loop adds another 10 through ChangeRelation.
        // The RPC near the end then sends the combined value.
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 50;
        association.vitalite = association.vitalite + 10;
        pj.Influence = pj.Influence + 10;
        // Puts the student journal action in the ActionBonus1 slot; StudentJournal empties that
        // same slot when it runs.
        association.ActionBonus1 = CreateStudentjournalPrefab;
        // Each unionist or political worker of the acting character's faction gains 10 relation
        // with the association. When online, each change is synced right away with its own RPC,
        // since the RPC block at the end only covers the acting character.
        foreach (var item in ListManager.manager.GetListPersos())
        {
            if (item.unionist || item.politicalworker)
            {
                if (item.faction == pj.faction)
                {
                    association.ChangeRelation(item, 10);
                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, item.nom, association.RelationsInfluenceurs[item]);
                    }
                }
            }
        }

        //Ecran de résultats
        if(dialogue)
        {
            // Reuses the shared dialogue UI: background set, speaker portrait and ID hidden, fade
            // text cleared, and only choice B left visible, so the player gets a single
            // confirmation button whose label is set just below.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if(dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateStudentsUnionDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateStudentsUnionDoneBtn");
        }
        // The report line is built in both modes: the character's name passed through
        // I18n.DisplayText, a space, then the localized action text. It is the return value either
        // way.
        activityreport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("CreateStudentsUnionIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            // Only the non-dialogue path appends the line locally. The SetMinorReport RPC below
            // goes to RpcTarget.Others in both modes, so remote report lists receive the line even
            // when the local one does not.
            association.AddRapportMineur(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            // RpcTarget.All runs each setter on every client, the sender included, so all copies
            // hold the values computed above. Argent is sent as it stands, since this action does
            // not change it.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if(dialogue)
        {
            // Refreshed last, after state changes and RPCs, and only in dialogue mode, so the
            // panel shows the new slots and values.
            associationpanel.SetUp();
        }
        

        return activityreport;
    }

    /// <summary>
    /// Costs the character 2 energy, 2 money and 2 partisans, and gives 5 influence, 10 relation
    /// and 10 vitality. It then empties ActionBonus1, the slot CreateStudentsUnion fills with this
    /// action.
    /// </summary>
    public string StudentJournal (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 2;
        pj.Partisans = pj.Partisans - 2;
        // Relation and vitality are added here without a cap, so 95 + 10 is stored as 105.
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        association.vitalite = association.vitalite + 10;
        pj.Influence = pj.Influence + 5;
        association.ActionBonus1 = null;

        //Ecran de résultats
        if(dialogue)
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
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StudentJournalDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StudentJournalDoneBtn");
            }
        // Unlike the name-prefixed reports elsewhere in this class, this report is the localized
        // key text alone.
        activityreport = I18n.DisplayText("StudentJournalIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            association.AddRapportMineur(activityreport);
        }

        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    /// <summary>
    /// Costs 2 energy and 2 partisans and adds 5 relation and 5 vitality. It empties ActionBonus3
    /// and lowers the acting faction's relations with the UK and France factions by 3 each.
    /// </summary>
    public string CreateAntiChristianUnion(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 2;
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 5;
        association.vitalite = association.vitalite + 5;
        association.ActionBonus3 = null;
        // Each decrease is followed by a floor at -100: -99 - 3 = -102, which is then set to -100.
        // Only the lower bound is checked because these values only go down here.
        pj.faction.relationsFaction[UK] = pj.faction.relationsFaction[UK] - 3;
        pj.faction.relationsFaction[France] = pj.faction.relationsFaction[France] - 3;
        if (pj.faction.relationsFaction[UK] < -100)
        {
            pj.faction.relationsFaction[UK] = -100;
        }
        if (pj.faction.relationsFaction[France] < -100)
        {
            pj.faction.relationsFaction[France] = -100;
        }

        //Ecran de résultats
        if(dialogue)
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
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateAntiChristianUnionDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateAntiChristianUnionDoneBtn");

                // Checked after the default text is set, so in Hong Kong only the main text is
                // replaced and the button keeps the default label.
                if(association.localization == SetUpAssociations.setup.HongKong)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateAntiChristianUnionHongKongDone");
                }
            }

        activityreport = I18n.DisplayText("CreateAntiChristianUnionIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            association.AddRapportMineur(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            // Each faction RPC carries the new score together with the other faction's nom, so
            // clients update the same relationsFaction entry that was changed locally.
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[UK], UK.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[France], France.nom);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    /// <summary>
    /// Costs 2 energy and 2 partisans and gives 10 influence, 25 relation and 20 vitality. It
    /// empties ActionBonus4, unlocks the Japan boycott action in ActionBonus9, and lowers the
    /// faction's relations with the UK, France and Japan by 10 each.
    /// </summary>
    public string CreateAntiImperialismAssociation(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 2;
        pj.Influence = pj.Influence + 10;
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 25;
        association.vitalite = association.vitalite + 20;
        association.ActionBonus4 = null;
        association.ActionBonus9 = BoycottJapanPrefab;
        // Mathf.Clamp keeps each faction relation within -100..100 in one step: -95 - 10 = -105 is
        // returned as -100.
        pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] - 10, -100, 100);
        pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] - 10, -100, 100);
        pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] - 10, -100, 100);
        
        // Vitality and relation are capped from above at 100: vitality 90 + 20 = 110 is stored as
        // 100, and relation 80 + 25 = 105 as 100. The caps run before the RPCs, so clients receive
        // the capped values.
        if(association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        if(association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //Ecran de résultats
        if(dialogue)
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
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateAntiImperialismAssociationDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateAntiImperialismAssociationDoneBtn");

                // In Hong Kong only the button label changes; the main text keeps the default.
                if(association.localization == SetUpAssociations.setup.HongKong)
                {
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateAntiImperialismAssociationDoneHongKongBtn");
                }
            }
        activityreport = I18n.DisplayText("CreateAntiImperialismAssociationIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            association.AddRapportMineur(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[UK], UK.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[France], France.nom);
            // Japan is synced along with the UK and France because this action also changed that
            // relation.
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[Japan], Japan.nom);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    //---Adultes
    public string PopularSchool(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // A popular school costs 2 energy, 2 partisans and 2 money. It gives 5 influence, plus 10
        // relation and 20 vitality, both capped at 100 below.
        string activityreport = "";
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 2;
        pj.Argent = pj.Argent - 2;
        pj.Influence = pj.Influence + 5;
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        association.vitalite = association.vitalite + 20;
        // Action2 is emptied only in dialogue mode; the PopularSchool flag below is set in both
        // modes.
        if(dialogue)
        {
            association.Action2 = null;
        }
        association.PopularSchool = true;
        // job holds the title key that is added to TitlesAndJobs and later sent through the AddJob
        // RPC; each district branch sets it to its own key.
        string job = "ZhabeiDistrictPopularSchoolSponsor";

        // For an association named "PudongDistrict", the third branch adds
        // "PudongDistrictPopularSchoolSponsor" to the character's titles and stores the same key
        // in job.
        if (association.nom == "ZhabeiDistrict")
        {
            pj.TitlesAndJobs.Add("ZhabeiDistrictPopularSchoolSponsor");
            job = "ZhabeiDistrictPopularSchoolSponsor";
        }
        else if (association.nom == "NandaoDistrict")
        {
            pj.TitlesAndJobs.Add("NandaoDistrictPopularSchoolSponsor");
            job = "NandaoDistrictPopularSchoolSponsor";
        }
        else if (association.nom == "PudongDistrict")
        {
            pj.TitlesAndJobs.Add("PudongDistrictPopularSchoolSponsor");
            job = "PudongDistrictPopularSchoolSponsor";
        }
        else if (association.nom == "XiaoshaduDistrict")
        {
            pj.TitlesAndJobs.Add("XiaoshaduDistrictPopularSchoolSponsor");
            job = "XiaoshaduDistrictPopularSchoolSponsor";
        }

        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        if(association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //Ecran de résultats
        if(dialogue)
        {
            // This action and ClubsOuvriers use the Mahjong background rather than RueRevolution.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PopularSchoolDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PopularSchoolDoneBtn");
            }
        activityreport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("PopularSchoolDoneIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            // This action writes to the major report through AddRapport and SetMajorReport, not
            // the minor one used by the student actions.
            association.AddRapport(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("AddJob", RpcTarget.All, job);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);

            // Besides the per-object setters, a district-specific RPC on this manager's own
            // photonView tells the other clients which district got a school and the creator's
            // nom. It follows the same nom checks as the title assignment.
            if(association.nom == "ZhabeiDistrict")
            {
                photonView.RPC("ZhabeiPopularSchoolCreated", RpcTarget.Others, pj.nom);
            }
            else if (association.nom == "NandaoDistrict")
            {
                photonView.RPC("NandaoPopularSchoolCreated", RpcTarget.Others, pj.nom);
            }
            else if (association.nom == "PudongDistrict")
            {
                photonView.RPC("PudongPopularSchoolCreated", RpcTarget.Others, pj.nom);
            }
            else if (association.nom == "XiaoshaduDistrict")
            {
                photonView.RPC("XiaoshaduPopularSchoolCreated", RpcTarget.Others, pj.nom);
            }
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    /// <summary>
    /// Workers' clubs cost 3 energy, 5 influence and 1 money. They give 10 relation and 5 vitality,
    /// both capped at 100, plus 5 relation for each unionist or political worker of the acting
    /// faction.
    /// </summary>
    public string ClubsOuvriers(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        pj.Energie = pj.Energie - 3;
        pj.Influence = pj.Influence - 5;
        pj.Argent = pj.Argent - 1;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(15, association);
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        foreach (var item in ListManager.manager.GetListPersos())
        {
            if (item.unionist || item.politicalworker)
            {
                if (item.faction == pj.faction)
                {
                    association.ChangeRelation(item, 5);
                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, item.nom, association.RelationsInfluenceurs[item]);
                    }
                }
            }
        }
        association.vitalite = association.vitalite + 5;
        //On affiche pas le bouton d'action "clubs ouvrier" sur la page de l'association si il vient d'être créé par le joueur
        if(dialogue && pj.faction == Communists)
        {
            // Action1 becomes the party-cell action only when this runs with dialogue and the
            // character belongs to Communists; in every other case the slot is emptied.
            association.Action1 = CreatePartyCellPrefab;
        }
        else
        {
            association.Action1 = null;
        }
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        if(association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //Ecran de résultats
        if(dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ClubsOuvriersDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ClubsOuvriersDoneBtn");
            }
        activityreport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("ClubsOuvriersDoneIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            association.AddRapport(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            // Partisans are not synced here because this action leaves them unchanged.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    /// <summary>
    /// A party cell costs 2 energy and 2 partisans and gives 10 relation and 5 vitality, both
    /// capped at 100. It marks the association with CPPcell and gives 5 relation to same-faction
    /// unionists and political workers; it does not call ChangeIntelligenceAllKnownOrga.
    /// </summary>
    public string PartyCell(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 2;
        association.AddVisiteur(pj);
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        association.vitalite = association.vitalite + 5;
        // Set locally here, then sent to every client with SetCPPcell at the end.
        association.CPPcell = true;
        foreach (var item in ListManager.manager.GetListPersos())
        {
            if (item.unionist || item.politicalworker)
            {
                if (item.faction == pj.faction)
                {
                    association.ChangeRelation(item, 5);
                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, item.nom, association.RelationsInfluenceurs[item]);
                    }
                }
            }
        }
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        if(association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //Ecran de résultats
        if(dialogue)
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
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PartyCellDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PartyCellDoneBtn");
            }
        activityreport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("PartyCellIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            // The report goes to the minor list through AddRapportMineur and SetMinorReport.
            association.AddRapportMineur(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            association.photonView.RPC("SetCPPcell", RpcTarget.All, association.CPPcell);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }

    /// <summary>
    /// Unions cost 3 energy, 10 influence and 5 partisans, and pass 25 instead of 15 to
    /// ChangeIntelligenceAllKnownOrga. They give 10 relation and 10 vitality, both capped at 100,
    /// and 10 relation to same-faction unionists only.
    /// </summary>
    public string CreateUnions(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string activityreport = "";
        pj.Energie = pj.Energie - 3;
        pj.Influence = pj.Influence - 10;
        pj.Partisans = pj.Partisans - 5;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        association.RelationsInfluenceurs[pj] = association.RelationsInfluenceurs[pj] + 10;
        association.vitalite = association.vitalite + 10;
        foreach (var item in ListManager.manager.GetListPersos())
        {
            if (item.unionist)
            {
                if (item.faction == pj.faction)
                {
                    association.ChangeRelation(item, 10);
                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, item.nom, association.RelationsInfluenceurs[item]);
                    }
                }
            }
        }
        // In dialogue mode the demands action goes into ActionBonus6 unless TestIfAction finds
        // "PorterRevendications" already present, which avoids a second copy. The picket action is
        // placed in ActionRecrutement1 in either case. Without dialogue neither slot is touched.
        if (dialogue)
        {
            if(!association.TestIfAction("PorterRevendications"))
            {
                association.ActionBonus6 = PorterRevendicationsPrefab;
            }
            association.ActionRecrutement1 = CreatePicketPrefab;
        }
        // The faction is matched by its nom string: "factionCommuniste" sets the CPP union flag
        // and "factionRevolutionnaires" the GMD one. Any other faction sets neither.
        if (pj.faction.nom == "factionCommuniste")
        {
            association.SetCPPunion(true);
        }
        if (pj.faction.nom == "factionRevolutionnaires")
        {
            association.SetGMDunion(true);
        }
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        if(association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //Ecran de résultats
        if(dialogue)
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
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateUnionsDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateUnionsDoneBtn");
            }
        activityreport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("CreateUnionsIA");

        //On n'écrit pas dans le rapport si l'agent l'a fait lui-même
        if(!dialogue)
        {
            association.AddRapport(activityreport);
        }
        
        //Mise à jour des données locales
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, activityreport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            // Both union flags are sent to every client whichever one changed, so remote copies
            // match the local flags.
            association.photonView.RPC("SetCPPunion", RpcTarget.All, association.CPPunion);
            association.photonView.RPC("SetGMDunion", RpcTarget.All, association.GMDunion);
        }

        if(dialogue)
        {
            associationpanel.SetUp();
        }

        return activityreport;
    }
}
