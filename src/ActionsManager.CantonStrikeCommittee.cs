/*
 * Resolves the strike-committee actions a character can take at an association. Each method
 * follows the same sequence: it charges the acting character, records them as a visitor, and
 * changes association vitality, relation scores and the GMD StrikeCommittee counter. Several
 * methods also reach the shared GuangzhouHongkongStrikeCommittee association or the picket unit
 * through SetUpAssociations.setup. With dialogue true, the method fills the dialogue screen and
 * refreshes associationpanel last. With dialogue false, it files the report text on the
 * association instead. When Photon is connected, changed values are pushed over RPC, and the
 * method returns the report text it built.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Costs 2 energy, 1 weapon and 1 partisan. It puts the association into the InShamble state
    /// and removes 5 vitality. It also cuts 20 from the relation of every character outside the
    /// actor's faction, clamped to 0..100.
    /// </summary>
    public string AssassinateHostileUnionBosses (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        // Costs are subtracted without checking that the character can afford them, so callers
        // must check availability before calling.
        pj.Energie -= 2;
        pj.Armes -= 1;
        pj.Partisans -= 1;

        // Registers the actor as a visitor before any effects are applied, in the same way as
        // every other action in this class.
        association.AddVisiteur(pj);

        // Builds a chance score from a base of 20 plus trait bonuses. For example, a character who
        // is both gamgman and charismatique gets 20 + 10 + 3 = 33. Nothing later in this method
        // reads the score.
        int pourcentageChance = 20;
        if (pj.gamgman) { pourcentageChance += 10; }
        if (pj.sociable) { pourcentageChance += 1; }
        if (pj.charismatique) { pourcentageChance += 3; }
        if (pj.empathique) { pourcentageChance += 1; }

        // Set locally here and broadcast through SetInShamble in the network block below, so every
        // client ends up with the same state.
        association.InShamble = true;

        // Vitality only goes down here, so only the lower bound is clamped. An association at 3
        // drops to -2 and is then raised to 0.
        association.vitalite -= 5;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        // Copies the keys into a list so the loop below can write new values into
        // RelationsInfluenceurs without also enumerating it.
        List<PnjManager> keys = new List<PnjManager>();

        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            keys.Add(kvp.Key);
        }

        foreach (PnjManager pnj in keys)
        {
            // The actor's own faction, the actor included, is left unchanged. Only rival factions
            // lose standing.
            if (pnj.faction != pj.faction)
            {
                // A rival at 15 drops to -5 and is clamped to 0. A value above 100 before the call
                // would be pulled back to 100 after the subtraction.
                association.RelationsInfluenceurs[pnj] -= 20;
                if (association.RelationsInfluenceurs[pnj] < 0)
                {
                    association.RelationsInfluenceurs[pnj] = 0;
                }
                if (association.RelationsInfluenceurs[pnj] > 100)
                {
                    association.RelationsInfluenceurs[pnj] = 100;
                }

                // One RPC is sent per rival character, inside the loop, so each client receives
                // every rival's new value.
                if (PhotonNetwork.IsConnected)
                {
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, association.RelationsInfluenceurs[pnj]);
                }
            }
        }

        // Screen setup shared by the dialogue path of every action: it sets the background, hides
        // the interlocutor portrait and id, clears the fade text, and leaves only choice B visible
        // to close the scene.
        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Fire; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateHostileUnionBossesDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AssassinateHostileUnionBossesBtn", true);
        }
        

        // The report names the actor in front of the localized event text.
        playerEvent = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("AssassinateHostileUnionBossesIA", true);
        // For the UK faction, the named report is replaced with a text that carries no actor name.
        if (pj.faction == SetUpAssociations.setup.UK)
        {
            playerEvent = I18n.DisplayText("MysteriousAssassinateUnionBossesIA", true);
        }

        // The report is filed locally only on the non-dialogue path. Other clients receive it
        // through the SetMajorReport RPC below, which targets Others.
        if (!dialogue)
        {
            association.AddRapport(playerEvent);
        }

        // Sends the actor's resources, the report, vitality and the shambles flag. Relations were
        // already sent inside the loop.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
        }

        // The panel is refreshed last, so it shows the values after every change above, including
        // those sent over the network.
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 3 energy and 5 partisans and removes this action from the association. It adds 5
    /// vitality and raises relations with every character of the actor's faction by a trait-based
    /// amount.
    /// </summary>
    public string EntertainmentSociety(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 3;
        pj.Partisans -= 5;

        association.AddVisiteur(pj);
        // Passes the action object to UnsetSpecificAction, whereas the other actions pass the
        // action's name to UnsetSpecificActionForAll. No RPC is sent for this removal.
        association.UnsetSpecificAction(SetUpAssociations.setup.EntertainmentSociety);

        // The relation gain starts at 20 and grows with traits. A flamboyant, charismatique
        // character gets 20 + 5 + 3 = 28.
        int intTest = 20;
        if (pj.flamboyant) { intTest += 5; }
        if (pj.politicalworker) { intTest += 5; }
        if (pj.sociable) { intTest += 2; }
        if (pj.charismatique) { intTest += 3; }

        // Vitality is raised here without an upper clamp.
        association.vitalite += 5;
        // Selects the characters by the faction's nom string, and applies the whole intTest amount
        // to each of them.
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, intTest);

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The computed gain is appended to the localized text, so the player sees the exact
            // number, for example 28.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EntertainmentSocietyDone", true) + intTest.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EntertainmentSocietyBtn", true);
        }
        

        playerEvent = I18n.DisplayText("EntertainmentSocietyIA", true);
        
        if (!dialogue)
        {
            // Filed as a minor report, matching the SetMinorReport RPC sent to other clients
            // below.
            association.AddRapportMineur(playerEvent);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, playerEvent);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 3 energy, 5 partisans and 5 money, and removes the action for everyone. It raises
    /// vitality and the actor's relation in both this association and
    /// GuangzhouHongkongStrikeCommittee. It also gives the actor 25 influence and adds 5 to the GMD
    /// StrikeCommittee counter.
    /// </summary>
    public string WorkerHousingGuangzhou(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 3;
        pj.Partisans -= 5;
        pj.Argent -= 5;

        association.AddVisiteur(pj);
        // The action is removed by name, and the same call is repeated through the
        // UnsetSpecificActionForAll RPC so every client drops it.
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.WorkerHousingGuangzhou.name);
        
        association.vitalite += 5;
        // The += reads through the dictionary indexer first, so the actor must already be a key in
        // RelationsInfluenceurs. These gains are not clamped to 100.
        association.RelationsInfluenceurs[pj] += 10;

        // The same precondition applies to the shared strike committee: the actor must already
        // have an entry there.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] += 10;
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite += 10;

        pj.Influence += 25;
        // The GMD counter is changed locally and then sent to other clients through
        // SetStrikeCommittee.
        SetUpAssociations.setup.GMD.StrikeCommittee += 5;

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WorkerHousingGuangzhouDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WorkerHousingGuangzhouBtn", true);
        }
        

        playerEvent = I18n.DisplayText("WorkerHousingGuangzhouIA", true);
        // A second report text goes to the strike committee, so each of the two associations gets
        // its own entry.
        string playerEvent2 = I18n.DisplayText("WorkerHousingGuangzhouIAB", true);
        if (!dialogue)
        {
            association.AddRapport(playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.AddRapport(playerEvent2);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Syncs the actor's new relation with the strike committee. The relation with this
            // association is sent further down.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj]);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);           
            
            // Reports go to Others because the local copies were already filed on the non-dialogue
            // path.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent2);

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);         

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
            // Repeats the local removal on all clients by action name.
            association.photonView.RPC("UnsetSpecificActionForAll", RpcTarget.All, SetUpAssociations.setup.WorkerHousingGuangzhou.name);
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 1 energy and 25 influence. It weakens every rival faction's standing in the strike
    /// committee by 10 and strengthens the actor there by 15. It also adds 10 committee vitality
    /// and 10 to the GMD StrikeCommittee counter.
    /// </summary>
    public string SendDelegatesGuangzhou(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 1;
        // The 25 influence spent here equals the amount WorkerHousingGuangzhou grants.
        pj.Influence -= 25;

        association.AddVisiteur(pj);
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.SendDelegatesGuangzhou.name);

        List<PnjManager> keys = new List<PnjManager>();

        // Snapshots the strike committee's relation keys rather than this association's keys,
        // because the relation changes in this action apply to the committee.
        foreach (KeyValuePair<PnjManager, int> kvp in SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs)
        {
            keys.Add(kvp.Key);
        }

        foreach (PnjManager pnj in keys)
        {
            if (pnj.faction != pj.faction)
            {
                // Only the lower bound is clamped here. A rival at 6 drops to -4 and is raised to
                // 0.
                SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pnj] -= 10;
                if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pnj] < 0)
                {
                    SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pnj] = 0;
                }
                if (PhotonNetwork.IsConnected)
                {
                    // Each rival value goes to Others, while the actor's own committee relation is
                    // sent to All in the block below.
                    SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pnj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pnj]);
                }
            }
        }

        // Applied after the loop. The actor's faction is skipped by the loop, so this gain is not
        // reduced.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] += 15;
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite += 10;

        SetUpAssociations.setup.GMD.StrikeCommittee += 10;

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SendDelegatesGuangzhouDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SendDelegatesGuangzhouBtn", true);
        }
        

        // The two report keys name the strike committee. The first goes to this association and
        // the second to the committee.
        playerEvent = I18n.DisplayText("GuangzhouHongkongStrikeCommitteeIA", true);
        string playerEvent2 = I18n.DisplayText("GuangzhouHongkongStrikeCommitteeIAB", true);

        if (!dialogue)
        {
            association.AddRapport(playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.AddRapport(playerEvent2);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Carries the +15 relation set above to every client.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj]);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
           
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent2);
            
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
            // Removes the action by name on every client, matching the local
            // UnsetSpecificActionForAll call.
            association.photonView.RPC("UnsetSpecificActionForAll", RpcTarget.All, SetUpAssociations.setup.SendDelegatesGuangzhou.name);
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 1 energy, 5 partisans and 1 weapon. It takes 10 vitality from this association and
    /// moves a tenth of its prior vitality, rounded up, to the strike committee, while the actor
    /// gains 5 relation there.
    /// </summary>
    public string TerrorizeReluctantWorkers(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 1;
        pj.Partisans -= 5;
        pj.Armes -= 1;

        association.AddVisiteur(pj);

        
        // Must run before the decrement below so it reflects the vitality the association had
        // before the action. At 43 vitality, prestige is ceil(4.3) = 5.
        int prestige = Mathf.CeilToInt(association.vitalite * 0.1f);
        
        // Continuing the example, the association falls from 43 to 33 and the committee gains 5.
        // At 4 vitality, it would fall to 0 and still pass on 1.
        association.vitalite -= 10;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        // Needs the actor to be present in the committee's relation dictionary.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] += 5;
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite += prestige;

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // Appends the prestige amount so the player sees what the committee gained.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TerrorizeReluctantWorkersDone", true) + prestige.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TerrorizeReluctantWorkersBtn", true);
        }
        

        playerEvent = I18n.DisplayText("TerrorizeReluctantWorkersAI", true);
        // The committee's report reuses the WorkerHousingGuangzhouIAB text key.
        string playerEvent2 = I18n.DisplayText("WorkerHousingGuangzhouIAB", true);
        if (!dialogue)
        {
            association.AddRapport(playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.AddRapport(playerEvent2);
        }

        if (PhotonNetwork.IsConnected)
        {
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj]);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent2);           
         
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 1 energy, 15 partisans and 15 influence, and removes 2 vitality. It raises the actor's
    /// faction by 10 and lowers every rival by 5 in this association, then adds 5 to the GMD
    /// StrikeCommittee counter.
    /// </summary>
    public string StrikeCommitteeBureaucracy(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 1;
        pj.Partisans -= 15;
        pj.Influence -= 15;

        association.AddVisiteur(pj);

       
        // Clamped at 0, so an association at 1 vitality ends at 0 rather than -1.
        association.vitalite -= 2;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        // The faction-wide gain runs first. Those characters then fail the faction check in the
        // loop and keep the full gain.
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 10);

        List<PnjManager> keys = new List<PnjManager>();

        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            keys.Add(kvp.Key);
        }

        foreach (PnjManager pnj in keys)
        {
            // Rival relations are lowered by 5 and clamped to 0..100. A rival at 3 ends at 0.
            if (pnj.faction != pj.faction)
            {
                association.RelationsInfluenceurs[pnj] -= 5;
                if (association.RelationsInfluenceurs[pnj] < 0)
                {
                    association.RelationsInfluenceurs[pnj] = 0;
                }
                if (association.RelationsInfluenceurs[pnj] > 100)
                {
                    association.RelationsInfluenceurs[pnj] = 100;
                }                

                if (PhotonNetwork.IsConnected)
                {
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, association.RelationsInfluenceurs[pnj]);
                }
            }
        }

        // Sent to other clients at the end of the network block.
        SetUpAssociations.setup.GMD.StrikeCommittee += 5;

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StrikeCommitteeBureaucracyDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StrikeCommitteeBureaucracyBtn", true);
        }
        

        // Prefixes the actor's localized name to the report.
        playerEvent = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("StrikeCommitteeBureaucracyAI", true);

        if (!dialogue)
        {
            association.AddRapport(playerEvent);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);

            // Sends the actor's relation after the faction-wide change. The loop above sent only
            // rival values.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// Costs 1 energy and 75 influence, and removes the action for everyone. It adds vitality and
    /// relation, each capped at 100, gives the actor the picketGeneral job, and hands control of
    /// the picket unit to the actor's faction. The unit is then either placed in Guangzhou or left
    /// for a later mobilization.
    /// </summary>
    public string OrganizedArmedPicketCorps(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 1;
        pj.Influence -= 75;

        association.AddVisiteur(pj);

        association.UnsetSpecificActionForAll(SetUpAssociations.setup.OrganizedArmedPicketCorps.name);

        // Capped at 100. An association at 95 reaches 105 and is set back to 100.
        association.vitalite += 10;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }

        // Also capped. A relation of 90 becomes 110 and then 100, and the actor must already have
        // an entry.
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Added locally here, and repeated on other clients through the AddJob RPC, which targets
        // Others so the local client does not add it twice.
        pj.AddJob("picketGeneral");
        SetUpAssociations.setup.GMD.StrikeCommittee += 10;

        // The picket unit now belongs to the actor and the actor's faction. SetApparence is called
        // after both are set so the unit's look matches its new owner.
        SetUpAssociations.setup.GuangzhouHongKongPickets.Controller = pj;
        SetUpAssociations.setup.GuangzhouHongKongPickets.faction = pj.faction;
        SetUpAssociations.setup.GuangzhouHongKongPickets.SetApparence();
        // Checks whether Guangzhou's second army slot holds a unit. If it is empty, the pickets
        // are placed in Guangzhou right away.
        if (SetUpAssociations.setup.Guangzhou.Armee2Token.unit == null) // Les piquets mobilisent Guangzhou s'il n'y a pas d'armée 2
        {
            SetUpAssociations.setup.GuangzhouHongKongPickets.provinceSpots = SetUpAssociations.setup.Guangzhou;
        }
        else
        {
            // Otherwise the committee's eighth bonus action becomes
            // MobilizeHongKongGuangzhouPickets, and the placement is done later when that action
            // is taken.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.ActionBonus8 = SetUpAssociations.setup.MobilizeHongKongGuangzhouPickets;
        }
        
        // Refreshes the unit's displayed data after the owner and, when applicable, the location
        // have changed.
        SetUpAssociations.setup.GuangzhouHongKongPickets.UpdateAllInfos();

        if (dialogue)
        {
            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OrganizedArmedPicketCorpsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OrganizedArmedPicketCorpsBtn", true);
        }
        

        // The report names the actor. On the non-dialogue path it is filed locally and also sent
        // to Others.
        playerEvent = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("OrganizedArmedPicketCorpsAI", true);

        if (!dialogue)
        {
            association.AddRapport(playerEvent);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, playerEvent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.photonView.RPC("AddJob", RpcTarget.Others, "picketGeneral");
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }

    /// <summary>
    /// The follow-up offered by OrganizedArmedPicketCorps when Guangzhou's second army slot was
    /// occupied. It costs 1 energy, removes itself for everyone, and places the picket unit in
    /// Guangzhou.
    /// </summary>
    public string MobilizeHongKongGuangzhouPickets(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string playerEvent = "";

        pj.Energie -= 1;        

        association.AddVisiteur(pj);

        // Removed only on this client. This method sends no RPCs, so no change it makes is pushed
        // to other clients from here.
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.MobilizeHongKongGuangzhouPickets.name);

        // Sets the location before SetApparence and UpdateAllInfos so both work from the new
        // province.
        SetUpAssociations.setup.GuangzhouHongKongPickets.provinceSpots = SetUpAssociations.setup.Guangzhou;
        SetUpAssociations.setup.GuangzhouHongKongPickets.SetApparence();

        SetUpAssociations.setup.GuangzhouHongKongPickets.UpdateAllInfos();

        if (dialogue)
        {            
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia; // Changer l'image de fond            
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizeHongKongGuangzhouPicketsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizeHongKongGuangzhouPicketsBtn", true);
        }

        // The method builds no report text and files no report, so playerEvent is returned as it
        // was initialised.
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return playerEvent;

    }





}
