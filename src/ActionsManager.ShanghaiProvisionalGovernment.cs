/*
 * Implements the player actions available at the Shanghai provisional municipal government and at
 * related associations in a Photon multiplayer game. Every method has the same shape. It charges
 * the acting character energy plus influence and/or money, then changes vitality and relation
 * scores on the association and on shared objects reached through SetUpAssociations.setup, mostly
 * clamped to 0..100. With dialogue on, it redraws the dialogue screen and the association panel;
 * with dialogue off, it writes the report into the association logs. When Photon is connected, it
 * broadcasts the changed values by RPC and returns the report text to the caller.
 */
using Photon.Pun;
 using Photon.Realtime;
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using TMPro;
 using UnityEngine;
 using UnityEngine.SceneManagement;
 using UnityEngine.UI;
 using Random = UnityEngine.Random;
 
 public partial class ActionsManager : MonoBehaviourPunCallbacks
 {
     /// <summary>
     /// Panel redrawn by SetUp at the end of every dialogue-mode action, so it shows the values
     /// that action just changed.
     /// </summary>
     public PanelAssociationManager associationpanel;
 
     /// <summary>
     /// Costs 1 energy and 10 influence and raises the actor's intelligence by 10. It marks the
     /// association's delegate as sent and gives the provisional government +20 vitality, capped at
     /// 100, plus +20 relation with the actor's faction. Every influencer of `association` from
     /// another faction loses 5 relation, floored at 0. Example: government vitality 90 becomes
     /// 110, which is then capped to 100.
     /// </summary>
     public string PickGovMember(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.ChangeIntelligenceAllKnownOrga(10, association);
         pj.Energie -= 1;
         pj.Influence -= 10;
         // Set locally here; other clients receive the flag through the SetDelegateSent RPC
         // further down.
         association.DelegateSent = true;
         SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite += 20;
         if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite > 100)
         {
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite = 100;
         }
         SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 20);
         // The loop below writes values back through the dictionary indexer. It iterates over a
         // copy of the keys so the dictionary is not modified while it is being enumerated.
         List<PnjManager> clesAssociationInfluenceurs = new List<PnjManager>();
         foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
         {
                 clesAssociationInfluenceurs.Add(kvp.Key);
         }
         foreach (PnjManager i in clesAssociationInfluenceurs)
         {
             if (i.faction != pj.faction)
             {
                 association.RelationsInfluenceurs[i] -= 5;
             }
             // The clamp runs for every influencer, including same-faction ones that were not
             // changed, so any stored value outside 0..100 is pulled back into range. Example: 3 -
             // 5 = -2 becomes 0.
             if (association.RelationsInfluenceurs[i] < 0)
             {
                 association.RelationsInfluenceurs[i] = 0;
             }
             if (association.RelationsInfluenceurs[i] > 100)
             {
                 association.RelationsInfluenceurs[i] = 100;
             }
             // One RPC per influencer, sent to All so the sending client applies the same value as
             // everyone else.
             if (PhotonNetwork.IsConnected)
             {
                 association.photonView.RPC("SetRelationsPJ", RpcTarget.All, i.nom, association.RelationsInfluenceurs[i]);
             }
         }
         // Sets the street backdrop, hides the interlocutor portrait and id, and leaves only
         // choice B visible as the single button that closes the result.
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
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PickGovMemberDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PickGovMemberBtn");
         }
         // This action prefixes the report with the localized faction name, whereas the other
         // actions use a character or association name.
         rapport = I18n.DisplayText(pj.faction.nom) + ": " + I18n.DisplayText("PickGovMemberIA");
         // The report is written into the association and government logs only when no dialogue is
         // shown; in dialogue mode it is only returned to the caller.
         if (!dialogue)
         {
             association.AddRapport(rapport);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.AddRapport(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             // Major reports go to Others, so the sending client does not receive its own report
             // through this RPC.
             association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetDelegateSent", RpcTarget.Others, true);
             // Reads the government's entry for pj, so pj must already be a key in that dictionary
             // or the indexer throws KeyNotFoundException.
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj]);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
     /// <summary>
     /// Costs 2 energy and 2 influence and raises the actor's intelligence by 15. It adds +10
     /// vitality to the provisional government, +5 to the actor's relation with the government, and
     /// +5 each to the association's vitality and relation. All four values are capped at 100 but
     /// not floored, because they only increase here. Example: relation 98 + 5 = 103 becomes 100.
     /// </summary>
     public string PromotePeoplesAssemblee(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.ChangeIntelligenceAllKnownOrga(15, association);
         pj.Energie -= 2;
         pj.Influence -= 2;
         SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite += 10;
         if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite > 100)
         {
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite = 100;
         }
         // pj must already have an entry in the government's RelationsInfluenceurs; the += on a
         // missing key throws.
         SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] += 5;
         if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] > 100)
         {
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj] = 100;
         }
         association.vitalite += 5;
         if (association.vitalite > 100)
         {
             association.vitalite = 100;
         }
         association.RelationsInfluenceurs[pj] += 5;
         if (association.RelationsInfluenceurs[pj] > 100)
         {
             association.RelationsInfluenceurs[pj] = 100;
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
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromotePeoplesAssembleeDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromotePeoplesAssembleeBtn");
         }
         // The report is prefixed with the localized association name.
         rapport = I18n.DisplayText(association.nom) + ": " + I18n.DisplayText("PromotePeoplesAssembleeAI");
         if (!dialogue)
         {
             association.AddRapport(rapport);
             // As in PickGovMember, the same major report goes to both the association and the
             // government logs.
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.AddRapport(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.RelationsInfluenceurs[pj]);
             // The association's relation and vitality are both sent to All, just like the
             // government's values on the neighbouring lines.
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
             association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
             SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
     /// <summary>
     /// Costs 1 energy and 10 money. It lowers the association's vitality by 5, raises by 5 the
     /// relation of every influencer in the actor's faction, and lowers every other influencer's
     /// relation by 5, clamped to 0..100. This action changes no intelligence value and no
     /// government value.
     /// </summary>
     public string BribeProvisionalGov(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.Energie -= 1;
         pj.Argent -= 10;
         association.vitalite -= 5;
         // The floor is 1 rather than 0. Example: vitality 3 becomes -2, then 1; vitality 5
         // becomes 0, which is also reset to 1.
         if (association.vitalite <= 0)
         {
             association.vitalite = 1;
         }
         List<PnjManager> clesAssociationInfluenceurs = new List<PnjManager>();
         foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
         {
             clesAssociationInfluenceurs.Add(kvp.Key);
         }
         foreach (PnjManager i in clesAssociationInfluenceurs)
         {
             // Same-faction influencers gain and all others lose, so the gap between factions
             // widens by 10 per use.
             if (i.faction == pj.faction)
             {
                 association.RelationsInfluenceurs[i] += 5;
             }
             else
             {
                 association.RelationsInfluenceurs[i] -= 5;
             }
             if (association.RelationsInfluenceurs[i] < 0)
             {
                 association.RelationsInfluenceurs[i] = 0;
             }
             if (association.RelationsInfluenceurs[i] > 100)
             {
                 association.RelationsInfluenceurs[i] = 100;
             }
             if (PhotonNetwork.IsConnected)
             {
                 association.photonView.RPC("SetRelationsPJ", RpcTarget.All, i.nom, association.RelationsInfluenceurs[i]);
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
         }
         if (dialogue)
         {
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BribeProvisionalGovDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BribeProvisionalGovBtn");
         }
         // This report carries no name prefix and is logged only as a minor report on the
         // association itself.
         rapport = I18n.DisplayText("BribeProvisionalGovAI");
         if (!dialogue)
         {
             association.AddRapportMineur(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             // Money is the resource this action spends, so it is pushed to every client alongside
             // influence.
             pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
             association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
             association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
     /// <summary>
     /// Costs 1 energy and 5 influence and raises the actor's intelligence by 5. It adds +15
     /// vitality to the association, capped at 100 after the relation loop. Only influencers in the
     /// actor's own faction lose 5 relation, floored at 0.
     /// </summary>
     public string ConcessionsGovProvisoir(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.ChangeIntelligenceAllKnownOrga(5, association);
         pj.Energie -= 1;
         pj.Influence -= 5;
         association.vitalite += 15;
         List<PnjManager> clesAssociationInfluenceurs = new List<PnjManager>();
         foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
         {
             clesAssociationInfluenceurs.Add(kvp.Key);
         }
         foreach (PnjManager i in clesAssociationInfluenceurs)
         {
             // This is the reverse of PickGovMember: here only the actor's own faction is
             // penalised, and other factions are left unchanged apart from the clamp.
             if (i.faction == pj.faction)
             {
                 association.RelationsInfluenceurs[i] -= 5;
             }
             if (association.RelationsInfluenceurs[i] < 0)
             {
                 association.RelationsInfluenceurs[i] = 0;
             }
             if (association.RelationsInfluenceurs[i] > 100)
             {
                 association.RelationsInfluenceurs[i] = 100;
             }
             if (PhotonNetwork.IsConnected)
             {
                 association.photonView.RPC("SetRelationsPJ", RpcTarget.All, i.nom, association.RelationsInfluenceurs[i]);
             }
         }
         // Vitality is capped only here, after the loop; the loop's RPCs do not send vitality, so
         // the capped value is what goes out below. Example: 95 + 15 = 110 becomes 100.
         if (association.vitalite > 100)
         {
             association.vitalite = 100;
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
         }
         if (dialogue)
         {
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ConcessionsGovProvisoirDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ConcessionsGovProvisoirBtn");
         }
         // The character's name is passed through I18n.DisplayText before the localized action
         // text is appended.
         rapport = I18n.DisplayText(pj.nom) + ": " + I18n.DisplayText("ConcessionsGovProvisoirAI");
         if (!dialogue)
         {
             association.AddRapportMineur(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
             association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
 
 
     /// <summary>
     /// Costs 1 energy and 5 influence. It changes the actor's relation with the association by 5
     /// plus the association's affinity score for pj, clamped to 0..100. The result text depends on
     /// whether that change was positive.
     /// </summary>
     public string RenouerContactWesternHills(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.Energie -= 1;
         pj.Influence -= 5;
         // There is no random draw here; the value is fully determined by the base of 5 and
         // ScoreAffinite.
         int jetdice = 5;
         jetdice += association.ScoreAffinite(pj);
         association.RelationsInfluenceurs[pj] += jetdice;
         if (association.RelationsInfluenceurs[pj] > 100)
         {
             association.RelationsInfluenceurs[pj] = 100;
         }
         if (association.RelationsInfluenceurs[pj] < 0)
         {
             association.RelationsInfluenceurs[pj] = 0;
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
         }
         if (dialogue)
         {
             // A change of zero or less selects the failure texts. The relation has already been
             // moved by that amount, so a failure can lower it. Example: affinity -8 gives -3, and
             // relation 2 becomes -1, then 0.
             if (jetdice <= 0)
             {
                 DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RenouerContactWesternHillsDoneEchec") + " " + jetdice.ToString();
                 DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RenouerContactWesternHillsBtnEchec");
             }
             else
             {
                 // The computed change is appended to the result text so the player sees the
                 // amount.
                 DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RenouerContactWesternHillsDone") + " " + jetdice.ToString();
                 DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RenouerContactWesternHillsBtn");
             }
         }
         rapport = I18n.DisplayText(pj.nom) + ": " + I18n.DisplayText("RenouerContactWesternHillsAI");
         if (!dialogue)
         {
             association.AddRapportMineur(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
 
     /// <summary>
     /// Costs 3 energy and 25 influence. It adds +50 to the actor's relation with the association,
     /// flags the actor as anti-communist and runs WesternHillsImplied. It adds +75 relation with
     /// three guild and lodge associations, and cuts by 25 the mutual relation between the actor
     /// and every communist character in the actor's relationsPJ. All of these values are clamped.
     /// </summary>
     public string AssocierLiberationShanghai(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.Energie -= 3;
         pj.Influence -= 25;
         association.RelationsInfluenceurs[pj] += 50;
         if (association.RelationsInfluenceurs[pj] > 100)
         {
             association.RelationsInfluenceurs[pj] = 100;
         }
         if (association.RelationsInfluenceurs[pj] < 0)
         {
             association.RelationsInfluenceurs[pj] = 0;
         }
         pj.AntiCommuniste = true;
         WesternHillsImplied();
         // The +75 bonuses can only raise the value, so each of the three associations is capped
         // at 100 without a floor; pj must be a key in each dictionary.
         SetUpAssociations.setup.QuianjiangGuildHQ.RelationsInfluenceurs[pj] += 75;
         if (SetUpAssociations.setup.QuianjiangGuildHQ.RelationsInfluenceurs[pj] > 100)
         {
             SetUpAssociations.setup.QuianjiangGuildHQ.RelationsInfluenceurs[pj] = 100;
         }
         SetUpAssociations.setup.AnhuiGuildHQ.RelationsInfluenceurs[pj] += 75;
         if (SetUpAssociations.setup.AnhuiGuildHQ.RelationsInfluenceurs[pj] > 100)
         {
             SetUpAssociations.setup.AnhuiGuildHQ.RelationsInfluenceurs[pj] = 100;
         }
         SetUpAssociations.setup.YuyunLodge.RelationsInfluenceurs[pj] += 75;
         if (SetUpAssociations.setup.YuyunLodge.RelationsInfluenceurs[pj] > 100)
         {
             SetUpAssociations.setup.YuyunLodge.RelationsInfluenceurs[pj] = 100;
         }
         // The keys are copied for the same reason as the earlier loops, because pj.relationsPJ is
         // written through its indexer inside the loop.
         List<PnjManager> clesRelationsPJ = new List<PnjManager>();
         foreach (KeyValuePair<PnjManager, int> kvp in pj.relationsPJ)
         {
             clesRelationsPJ.Add(kvp.Key);
         }
         foreach (PnjManager i in clesRelationsPJ)
         {
             // The penalty works in both directions: both pj's score for i and i's score for pj
             // drop by 25, and each side is clamped on its own. Example: 20 becomes -5, which is
             // then set to 0.
             if (i.communiste)
             {
                 pj.relationsPJ[i] -= 25;
                 // Requires every character in pj.relationsPJ to have pj in its own relationsPJ,
                 // or this indexer throws.
                 i.relationsPJ[pj] -= 25;
             }
             if (pj.relationsPJ[i] < 0)
             {
                 pj.relationsPJ[i] = 0;
             }
             if (pj.relationsPJ[i] > 100)
             {
                 pj.relationsPJ[i] = 100;
             }
             if (i.relationsPJ[pj] < 0)
             {
                 i.relationsPJ[pj] = 0;
             }
             if (i.relationsPJ[pj] > 100)
             {
                 i.relationsPJ[pj] = 100;
             }
             // Two RPCs per character, one for each direction of the relation, each on the owning
             // character's photonView.
             if (PhotonNetwork.IsConnected)
             {
                 pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, i.nom, pj.relationsPJ[i]);
                 i.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, i.relationsPJ[pj]);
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
         }
         if (dialogue)
         {
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssocierLiberationShanghaiDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AssocierLiberationShanghaiBtn");
         }
         rapport = I18n.DisplayText(pj.nom) + ": " + I18n.DisplayText("AssocierLiberationShanghaiAI");
         if (!dialogue)
         {
             association.AddRapportMineur(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             pj.photonView.RPC("SetAntiCommuniste", RpcTarget.All, pj.AntiCommuniste);
             // This goes through the manager's own photonView with target All, so
             // WesternHillsImplied also runs on this client.
             photonView.RPC("WesternHillsImplied", RpcTarget.All);
             association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
             SetUpAssociations.setup.QuianjiangGuildHQ.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.QuianjiangGuildHQ.RelationsInfluenceurs[pj]);
             SetUpAssociations.setup.AnhuiGuildHQ.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.AnhuiGuildHQ.RelationsInfluenceurs[pj]);
             SetUpAssociations.setup.YuyunLodge.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.YuyunLodge.RelationsInfluenceurs[pj]);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
     /// <summary>
     /// Costs 1 energy, 50 money and 10 influence. It makes the actor the controller of the
     /// association's first recruitable unit and moves the actor to the association's location.
     /// This action changes no relation or vitality value.
     /// </summary>
     public string NRAirregularMilitia(PnjManager pj, AssociationManager association, bool dialogue = true)
     {
         string rapport = "";
         association.AddVisiteur(pj);
         pj.Energie -= 1;
         pj.Argent -= 50;
         pj.Influence -= 10;
         // The controller is assigned locally by reference; other clients receive it by name
         // through the SetController RPC below.
         association.unitRecrut1.Controller = pj;
         pj.Localisation = association.localization;
         if (dialogue)
         {
             DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
             DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
             DialoguesManager.manager.IdInterlocuteur.SetActive(false);
             NavigationManager.manager.TextePanelFondu.text = "";
             DialoguesActions.conv.ObjetChoixA.SetActive(false);
             DialoguesActions.conv.ObjetChoixB.SetActive(true);
             DialoguesActions.conv.ObjetChoixC.SetActive(false);
         }
         if (dialogue)
         {
             DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NRAirregularMilitiaDone");
             DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NRAirregularMilitiaBtn");
         }
         // The name and the text are joined with a plain space rather than the ": " used in the
         // other reports.
         rapport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("formermiliceouvriereParIA2");
         if (!dialogue)
         {
             // Logged as a major report, but only on the association, not on the government.
             association.AddRapport(rapport);
         }
         if (PhotonNetwork.IsConnected)
         {
             association.unitRecrut1.photonView.RPC("SetController", RpcTarget.All, pj.nom);
             pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
             pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
             association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
             association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
         }
         if (dialogue)
         {
             associationpanel.SetUp();
         }
         return rapport;
     }
 }
