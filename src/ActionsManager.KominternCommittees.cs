/*
 * Carries out a set of association actions for a character pj. Each one charges pj, records the
 * visit and raises pj's standing with the association, capped at 100. It then applies its own
 * effect and either fills the dialogue screen or files a report, and finally pushes the changed
 * values to other clients over Photon. With dialogue true a method drives the on-screen dialogue
 * and refreshes associationpanel at the end; with dialogue false it appends its localized AI text
 * to the association's reports; both paths return that text. State lives on the passed objects and
 * on shared singletons such as SetUpAssociations.setup and ListManager.manager, so every local
 * change is made before the RPCs that copy it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using System;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Linq;
using UnityEngine.Events;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    #region Actions

#pragma warning disable 0108

    /// <summary>
    /// Funds one step of the Guangzhou armored train at a cost of 4 energy, 500 money and 100
    /// partisans. It increments progression_ArmoredTrain and stores pj as promoteur_ArmoredTrain,
    /// so each call overwrites the promoter with the latest character to act. It returns the
    /// localized AI text.
    /// </summary>
    public string CantonArmoredTrain(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 4;
        pj.Argent -= 500;
        pj.Partisans -= 100;

        association.AddVisiteur(pj);

        //Progression du montage financier
        SetUpAssociations.setup.Guangzhou.progression_ArmoredTrain++;
        SetUpAssociations.setup.Guangzhou.promoteur_ArmoredTrain = pj;

        // Withdraws this action, looked up by its name, from all characters at the association.
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.CantonArmoredTrain.name);

        // The relation rises by 20 and is clamped only from above, for example 90 becomes 110 and
        // then 100.
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100; 
        }

        if (dialogue)
        {
            // In dialogue mode the armored train background is shown, the speaker portrait and id
            // are hidden, and only choice B is visible, carrying the button text set below.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.ArmoredTrain;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CantonArmoredTrainDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonArmoredTrainBtn");
        }

        rep = I18n.DisplayText("CantonArmoredTrainAI");

        // Outside dialogue the same text goes into the association's reports, which is the only
        // trace of the outcome on that path.
        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        // Runs only when connected to Photon; offline every change stays local. Character stats go
        // to all clients, while progression goes to Others because it is already set here, and the
        // promoter is sent by nom so each receiver resolves the character itself.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            SetUpAssociations.setup.Guangzhou.photonView.RPC("Setprogression_ArmoredTrain", RpcTarget.Others, SetUpAssociations.setup.Guangzhou.progression_ArmoredTrain);
            SetUpAssociations.setup.Guangzhou.photonView.RPC("Setpromoteur_ArmoredTrain", RpcTarget.Others, pj.nom);

            // Sends the clamped relation value, so the cap above must run before this call.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            // SetUp runs last so the panel is rebuilt from the values changed above.
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Komintern military committee. The 50 cost and 100 gain net +50 partisans and +50 influence,
    /// for example 200 becomes 150 and then 250, plus a 4 energy cost. It also looks up the
    /// Guangzhou Minister of War and improves pj's intelligence and relation toward that character.
    /// </summary>
    public string KominternMilitaryCommittee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 4;
        pj.Partisans -= 50;
        pj.Influence -= 50;
        //Gain d'influence
        pj.Partisans += 100;
        pj.Influence += 100;
        association.AddVisiteur(pj);

        association.UnsetSpecificActionForAll(SetUpAssociations.setup.KominternMilitaryCommittee.name); //pour rétablir 1 seule fois après avoir servi

        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Stays null if no character holds the job, and then every minister effect, dialogue
        // addition and RPC below is skipped. If several characters hold it, the last one in the
        // list wins because the loop keeps overwriting.
        PnjManager MinistryWar = null;

        foreach (PnjManager p in ListManager.manager.GetListPersos())
        {
            if (p.TestSiJob("GuangzhouMinisterOfWar"))
            {
                MinistryWar = p;
            }

            // When pj has sovietniki, each other character of pj's faction also gains 20 relation
            // with the association, synced one by one inside the loop.
            if (p != pj && p.faction == pj.faction)
            {
                if (pj.sovietniki)
                {
                    association.RelationsInfluenceurs[p] += 20;

                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, p.nom, association.RelationsInfluenceurs[p]);
                    }
                }
            }
        }

        if (MinistryWar != null) //Improve intelligence
        {
            // Both values are entries in pj's own tables about the minister, not the minister's
            // view of pj.
            pj.IntelligencePJs[MinistryWar] += 20;
            pj.relationsPJ[MinistryWar] += 20;

            // Only a minister outside the Communists faction loses loyalty: 10 points floored at
            // 0, for example 6 becomes -4 and then 0.
            if (MinistryWar.faction != (SetUpAssociations.setup.Communists))
            {
                MinistryWar.Loyaute -= 10;
                if (MinistryWar.Loyaute < 0)
                {
                    MinistryWar.Loyaute = 0;
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("KominternMilitaryCommitteeDone");
            
            // Appends a second paragraph and fills [ministry] with the minister's localized name;
            // Replace runs on the whole text, so a placeholder in the first paragraph is filled
            // too.
            if(MinistryWar != null)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("KominternMilitaryCommitteeDoneB");
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[ministry]", I18n.DisplayText(MinistryWar.nom));
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("KominternMilitaryCommitteeBtn");
        }

        rep = I18n.DisplayText("KominternMilitaryCommitteeAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            // The report text is sent to Others only, since this client builds it locally above.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            // Minister syncs are sent only when a minister was found; the intelligence and
            // relation entries are keyed by the minister's nom.
            if (MinistryWar != null)
            {
                pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pj.IntelligencePJs[MinistryWar], MinistryWar.nom);
                pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, MinistryWar.nom, pj.relationsPJ[MinistryWar]);

                MinistryWar.photonView.RPC("SetLoyaute", RpcTarget.All, MinistryWar.Loyaute);
            }
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Same flow as the military committee, but it targets the holder of GuangzhouFinanceMinistry
    /// and uses its own text keys.
    /// </summary>
    public string KominternPoliticalCommittee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 4;
        pj.Partisans -= 50;
        pj.Influence -= 50;
        //Gain d'influence
        pj.Partisans += 100;
        pj.Influence += 100;
        association.AddVisiteur(pj);

        association.UnsetSpecificActionForAll(SetUpAssociations.setup.KominternPoliticalCommittee.name); //pour rétablir 1 seule fois après avoir servi

        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        PnjManager MinistryFinance = null;

        foreach (PnjManager p in ListManager.manager.GetListPersos())
        {
            // As with the war minister, the last matching character in the list is kept.
            if (p.TestSiJob("GuangzhouFinanceMinistry"))
            {
                MinistryFinance = p;
            }

            if (p != pj && p.faction == pj.faction)
            {
                if (pj.sovietniki)
                {
                    association.RelationsInfluenceurs[p] += 20;

                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, p.nom, association.RelationsInfluenceurs[p]);
                    }
                }
            }
        }

        // Same rule as above: +20 intelligence and relation for pj, with a loyalty loss of 10
        // (floored at 0) only for a non-communist minister.
        if (MinistryFinance != null) //Improve intelligence
        {
            pj.IntelligencePJs[MinistryFinance] += 20;
            pj.relationsPJ[MinistryFinance] += 20;

            if (MinistryFinance.faction != (SetUpAssociations.setup.Communists))
            {
                MinistryFinance.Loyaute -= 10;
                if (MinistryFinance.Loyaute < 0)
                {
                    MinistryFinance.Loyaute = 0;
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("KominternPoliticalCommitteeDone");

            // The appended key here is KominternPoliticalCommitteeB, and [ministry] is again
            // replaced across the whole text.
            if (MinistryFinance != null)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("KominternPoliticalCommitteeB");
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[ministry]", I18n.DisplayText(MinistryFinance.nom));
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("KominternPoliticalCommitteeBtn");
        }

        rep = I18n.DisplayText("KominternPoliticalCommitteeAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            if (MinistryFinance != null)
            {
                pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pj.IntelligencePJs[MinistryFinance], MinistryFinance.nom);
                pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, MinistryFinance.nom, pj.relationsPJ[MinistryFinance]);

                MinistryFinance.photonView.RPC("SetLoyaute", RpcTarget.All, MinistryFinance.Loyaute);
            }
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Komintern propaganda department, with the same +50 net partisans and influence as the
    /// committees. It also raises relations between pj's faction and the associations at this
    /// location, and there is no minister lookup.
    /// </summary>
    public string KominternPropagandaDepartement(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 4;
        pj.Partisans -= 50;
        pj.Influence -= 50;
        //Gain d'influence
        pj.Partisans += 100;
        pj.Influence += 100;

        //Transforme l'action de monter le centre en action de lutter contre la focalisation
        association.ChangeActionForAnother(SetUpAssociations.setup.KominternPropagandaDepartement, SetUpAssociations.setup.CounterPropaganda);

        // The visit is recorded after the action swap above.
        association.AddVisiteur(pj);

        // This clears the action named after KominternPropagandaDepartement for every character;
        // the swap above already replaces this action with CounterPropaganda.
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.KominternPropagandaDepartement.name); //pour rétablir 1 seule fois après avoir servi

        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Every association in this location's listAssocs gains 5 relation toward all characters
        // of pj's faction, passed by faction name; any syncing of these changes happens inside
        // ChangeRelationWithAllCharactersFromFaction, not here.
        foreach(AssociationManager amanag in association.localization.listAssocs)
        {
            amanag.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 5);
        }

        // Same sovietniki rule as in the committees: +20 for each other member of pj's faction,
        // synced per character.
        foreach (PnjManager p in ListManager.manager.GetListPersos())
        {
            if (p != pj && p.faction == pj.faction)
            {
                if (pj.sovietniki)
                {
                    association.RelationsInfluenceurs[p] += 20;

                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, p.nom, association.RelationsInfluenceurs[p]);
                    }
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("KominternPropagandaDepartementDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("KominternPropagandaDepartementBtn");
        }

        rep = I18n.DisplayText("KominternPropagandaDepartementAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        // Only pj's stats, the report and pj's relation are synced here, since this action has no
        // minister effects.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Trades 1 energy and 25 influence for 25 partisans. The relation bonus is only +2, capped at
    /// 100, and unlike the committees this action is not withdrawn from characters afterwards.
    /// </summary>
    public string MoreAdvisors(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 1;
        pj.Influence -= 25;
        pj.Partisans += 25;

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 2;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MoreAdvisorsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MoreAdvisorsBtn");
        }

        rep = I18n.DisplayText("MoreAdvisorsAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        // Only influence and partisans are sent, the two stats this action changes besides energy.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Trades 1 energy and 25 influence for 50 money, with the same +2 relation capped at 100 and
    /// no withdrawal of the action.
    /// </summary>
    public string MoreFunds(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 1;
        pj.Influence -= 25;
        pj.Argent += 50;

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 2;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MoreFundsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MoreFundsBtn");
        }

        rep = I18n.DisplayText("MoreFundsAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        // Influence and money are the stats this action changes, so only those two are sent.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Costs pj 1 energy and 25 influence, but the weapons go to pj's faction rather than to pj:
    /// +300 Armes and +1 mitrailleuses.
    /// </summary>
    public string MoreWeapons(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 1;
        pj.Influence -= 25;

        pj.faction.Armes += 300;
        pj.faction.mitrailleuses += 1;

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 2;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MoreWeaponsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MoreWeaponsBtn");
        }

        rep = I18n.DisplayText("MoreWeaponsAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            // Faction stocks are synced through the faction's own photonView to all clients.
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);
            pj.faction.photonView.RPC("Setmitrailleuses", RpcTarget.All, pj.faction.mitrailleuses);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

    /// <summary>
    /// Costs 2 energy, 15 influence and 15 partisans, and removes 5 vitalite from the association.
    /// A computed bonus drives both pj's relation gain and the change applied to every qualifying
    /// GMD unit.
    /// </summary>
    public string PromoteSunyatsenistSociety(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rep = "";

        //Déduire le coût de l'action
        pj.Energie -= 2;
        pj.Influence -= 15;
        pj.Partisans -= 15;

        //Bonus de loyauté du GMD envers le Guomindang (le centre de Whampoa prenant les troupes qu'il forme pour le Guomindang)
        int bonus = 2;

        // The bonus starts at 2, adds 3 per Whampoa job held and 2 if pj is charismatique, so it
        // ranges from 2 to 10; a political director who is charismatic gets 2 + 3 + 2 = 7.
        if(pj.TestSiJob("WhampoaPoliticalDptDirector"))
        {
            bonus += 3;
        }
        if (pj.TestSiJob("WhampoaSuperIntendent"))
        {
            bonus += 3;
        }
        if (pj.charismatique)
        {
            bonus += 2;
        }

        // The same bonus is the relation gain, capped at 100.
        association.RelationsInfluenceurs[pj] += bonus;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        association.AddVisiteur(pj);

        #region dégâts

        // Vitalite is floored at 0, for example 3 becomes -2 and then 0.
        association.vitalite -= 5;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        #endregion

        foreach(UniteCombattante ucomb in ListManager.manager.GetListArmees())
        {
            // Only units with manpower left, a non-null Controller, the Soldats flag set and GMD
            // as their faction are affected.
            if(ucomb.manpower > 0 && ucomb.Controller != null && ucomb.Soldats && ucomb.faction == SetUpAssociations.setup.GMD)
            {
                ucomb.loyaute += bonus;
                ucomb.RelationsFactions[SetUpAssociations.setup.GMD] += bonus;
                // The Communists lose 5 here and, if they are in the faction list, lose the bonus
                // again in the loop below, where the floor at 0 is applied. With 10 and a bonus of
                // 7: 10 - 5 = 5, then 5 - 7 = -2, clamped to 0. Loyalty and the GMD relation are
                // raised without a cap.
                ucomb.RelationsFactions[SetUpAssociations.setup.Communists] -= 5;

                foreach(FactionManager fact in ListManager.manager.GetListFactions())
                {
                    if(fact != SetUpAssociations.setup.GMD)
                    {
                        ucomb.RelationsFactions[fact] -= bonus;
                        if(ucomb.RelationsFactions[fact] < 0)
                        {
                            ucomb.RelationsFactions[fact] = 0;
                        }
                    }
                }

                // Called once per unit after all of its faction relations have changed.
                ucomb.UpdateAllRelationsFaction();
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Whampoa;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteSunyatsenistSocietyDone");
            // [effet] is replaced by the bonus, so the player sees the computed number, for
            // example 7.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[effet]", bonus.ToString());
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteSunyatsenistSocietyBtn");
        }

        rep = I18n.DisplayText("PromoteSunyatsenistSocietyAI");

        if (!dialogue)
        {
            association.AddRapport(rep);
        }

        // The association's new vitalite goes to all clients along with pj's stats; the unit
        // changes made above are not sent from here.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rep);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rep;
    }

#pragma warning restore 0108

#endregion
}
