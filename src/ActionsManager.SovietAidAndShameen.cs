/*
 * Each public method applies one action that a character (pj) takes at an association, and returns
 * that action's localized report text. Every method follows the same order: it deducts the
 * character's costs, registers the visit, raises the association's relation with pj (capped at
 * 100), and applies effects to units, factions, other characters or other associations. It then
 * either fills the dialogue screen or, when dialogue is false, files the message as an association
 * report. It then broadcasts the changed values by Photon RPC when connected, and refreshes the
 * association panel last. State is shared through the ListManager.manager, SetUpAssociations.setup
 * and DialoguesManager.manager singletons, so the stat changes must come before the RPCs that
 * carry their final values.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Builds an effect size, effet, from a base of 2, plus 3 for each of the two Whampoa jobs and
    /// 2 if the character is charismatic, so it ranges from 2 to 10. For example, a charismatic
    /// political department director gets 2 + 3 + 2 = 7. That value drives both the relation gain
    /// with the association and the loyalty and faction shifts on every qualifying GMD unit.
    /// </summary>
    public string PromoteUnionMilitaryYouth(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";
        
        // The costs are subtracted unconditionally; the code here applies no check that the
        // character can afford them and no floor to the results.
        pj.Energie -= 2;
        pj.Influence -= 15;
        pj.Partisans -= 15;
        int effet = 2;

        if (pj.TestSiJob("WhampoaPoliticalDptDirector"))
        {
            effet += 3;
        }

        if (pj.TestSiJob("WhampoaSuperIntendent"))
        {
            effet += 3;
        }

        if (pj.charismatique)
        {
            effet += 2;
        }

        // The indexer read assumes pj already has an entry in RelationsInfluenceurs. The cap below
        // keeps the value at most 100; for example, 96 + 7 = 103 becomes 100.
        association.RelationsInfluenceurs[pj] += effet;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        association.AddVisiteur(pj);

        // Each use costs the association 5 vitalite, floored at 0, so 3 becomes 0 rather than -2.
        association.vitalite -= 5;

        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        foreach (UniteCombattante Unit in ListManager.manager.GetListArmees())
        {
            // Only GMD units that still have manpower, have a controller and carry the Soldats
            // flag are affected; every other unit is left unchanged.
            if (Unit.manpower > 0 && Unit.Controller != null && Unit.Soldats && Unit.faction == SetUpAssociations.setup.GMD)
            {
                // Unit loyalty falls by effet with no floor applied in this method.
                Unit.loyaute -= effet;

                // The Communist relation gains effet here with no cap. The GMD relation loses 5
                // here, and then loses effet again in the loop below, because GMD is not the
                // Communist faction. With effet 7, a GMD relation of 20 ends at 20 - 5 - 7 = 8.
                Unit.RelationsFactions[SetUpAssociations.setup.Communists] += effet;
                Unit.RelationsFactions[SetUpAssociations.setup.GMD] -= 5;

                foreach (FactionManager otherfaction in ListManager.manager.GetListFactions())
                {
                    if (otherfaction != SetUpAssociations.setup.Communists)
                    {
                        // Every faction other than the Communists loses effet and is floored at 0.
                        // This is also the only place where the extra GMD reduction above gets
                        // clamped.
                        Unit.RelationsFactions[otherfaction] -= effet;
                        if (Unit.RelationsFactions[otherfaction] < 0)
                        {
                            Unit.RelationsFactions[otherfaction] = 0;
                        }
                    }
                    
                }

                // Called once per unit, after all of its relation edits, so it works from the
                // final values rather than from partial ones.
                Unit.UpdateAllRelationsFaction();

            }
            
        }

        if (dialogue)
        {
            // The dialogue path shows a background with no interlocutor portrait, and leaves only
            // choice B visible as the single way to close the result.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Whampoa;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteUnionMilitaryYouthDone", true);
            // The [effet] placeholder in the localized text is replaced with the computed number.
            // This must follow the assignment above, because it rewrites the text that was just
            // set.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[effet]", effet.ToString());

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteUnionMilitaryYouthBtn", true);
        }

        // The message is built in both modes. Only the AI path (dialogue false) stores it locally
        // as a report; both paths return it to the caller.
        message = I18n.DisplayText("PromoteUnionMilitaryYouthAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        // RPCs with RpcTarget.All also run on the local client, while RpcTarget.Others reaches
        // only remote clients. Each RPC sends the already-updated value, so these calls must stay
        // after the stat changes.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            // The panel is refreshed only when a dialogue is shown, and after the RPCs, so it
            // displays the updated relation and vitalite.
            associationpanel.SetUp();
        }

        return message;
    }

    /// <summary>
    /// Trades 2 energy and 20 loyalty for 20 partisans and a 15-point relation gain with the
    /// association. It also raises relations in both directions between pj and every character
    /// flagged sovietniki, and triggers the faction-wide intelligence change described below.
    /// </summary>
    public string RequestSovietniki(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 2;

        pj.Partisans += 20;

        pj.Loyaute -= 20;
        // Loyalty is floored at 0; for example, 12 - 20 gives 0, not -8.
        if (pj.Loyaute < 0)
        {
            pj.Loyaute = 0;
        }

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 15;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (PnjManager assos in ListManager.manager.GetListPersos())
        {
            // Both directions go up by 30 and are capped at 100 independently. For example, pj's
            // view of 85 becomes 100, while that character's view of 40 becomes 70, so the two
            // sides can end up different.
            if (assos.sovietniki)
            {
                pj.relationsPJ[assos] += 30;
                assos.relationsPJ[pj] += 30;

                if (pj.relationsPJ[assos] > 100)
                {
                    pj.relationsPJ[assos] = 100;
                }

                if (assos.relationsPJ[pj] > 100)
                {
                    assos.relationsPJ[pj] = 100;
                }

                // One pair of RPCs is sent per sovietniki character, each carrying the other
                // party's name as the key and the capped relation as the value.
                if (PhotonNetwork.IsConnected)
                {
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, assos.nom, pj.relationsPJ[assos]);
                    assos.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, assos.relationsPJ[pj]);
                }
            }
        }

        // Called with 75 and the Communist faction key in both modes, before the dialogue branch.
        pj.changeIntelligenceForAllInFaction(75, "factionCommuniste");

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;

            // Borodine's portrait, name and tooltip are shown only while that character is alive;
            // otherwise the interlocutor area is hidden, as in the actions without a speaker.
            if (!SetUpAssociations.setup.Borodine.isDead)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = SetUpAssociations.setup.Borodine.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(SetUpAssociations.setup.Borodine.nom, true);

                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("Borodine", "bio_Borodine");

            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestSovietnikiDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestSovietnikiBtn", true);
        }

        // Unlike PromoteUnionMilitaryYouth, the report starts with pj's localized name, followed
        // by the action's text.
        message = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("RequestSovietnikiAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            // Loyalty is sent only to other clients, while influence and partisans go to all
            // clients.
            pj.photonView.RPC("SetLoyaute", RpcTarget.Others, pj.Loyaute);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;
    }

    /// <summary>
    /// Follows the same pattern as RequestSovietniki, but the gain is 50 Argent instead of
    /// partisans, and there is no intelligence change. The loyalty cost, the relation gains with
    /// the association and the relation gains with sovietniki characters are identical.
    /// </summary>
    public string RequestFunds(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 2;

        pj.Argent += 50;

        pj.Loyaute -= 20;
        if (pj.Loyaute < 0)
        {
            pj.Loyaute = 0;
        }

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 15;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (PnjManager assos in ListManager.manager.GetListPersos())
        {
            if (assos.sovietniki)
            {
                pj.relationsPJ[assos] += 30;
                assos.relationsPJ[pj] += 30;

                if (pj.relationsPJ[assos] > 100)
                {
                    pj.relationsPJ[assos] = 100;
                }

                if (assos.relationsPJ[pj] > 100)
                {
                    assos.relationsPJ[pj] = 100;
                }

                if (PhotonNetwork.IsConnected)
                {
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, assos.nom, pj.relationsPJ[assos]);
                    assos.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, assos.relationsPJ[pj]);
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;

            if (!SetUpAssociations.setup.Borodine.isDead)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = SetUpAssociations.setup.Borodine.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(SetUpAssociations.setup.Borodine.nom, true);

                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("Borodine", "bio_Borodine");

            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestFundsDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestFundsBtn", true);
        }

        message = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("RequestFundsAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetLoyaute", RpcTarget.Others, pj.Loyaute);
            // Argent is synced to all clients, because it is the stat this action changes.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;
    }

    /// <summary>
    /// Follows the same pattern as RequestFunds, except that the gain goes to pj's faction stocks:
    /// 1000 Armes and 5 mitrailleuses. Because these stocks belong to the faction, every character
    /// in that faction sees the same totals.
    /// </summary>
    public string RequestWeapons(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 2;

        pj.faction.Armes += 1000;
        pj.faction.mitrailleuses += 5;

        // The loyalty cost of 20 is floored at 0, as in the other requests.
        pj.Loyaute -= 20;
        if (pj.Loyaute < 0)
        {
            pj.Loyaute = 0;
        }

        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 15;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (PnjManager assos in ListManager.manager.GetListPersos())
        {
            if (assos.sovietniki)
            {
                pj.relationsPJ[assos] += 30;
                assos.relationsPJ[pj] += 30;

                if(pj.relationsPJ[assos] > 100)
                {
                    pj.relationsPJ[assos] = 100;
                }

                if(assos.relationsPJ[pj] > 100)
                {
                    assos.relationsPJ[pj] = 100;
                }

                if (PhotonNetwork.IsConnected)
                {
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, assos.nom, pj.relationsPJ[assos]);
                    assos.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, assos.relationsPJ[pj]);
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;

            if (!SetUpAssociations.setup.Borodine.isDead)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = SetUpAssociations.setup.Borodine.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(SetUpAssociations.setup.Borodine.nom, true);

                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("Borodine", "bio_Borodine");

            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestWeaponsDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestWeaponsBtn", true);
        }

        message = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("RequestWeaponsAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetLoyaute", RpcTarget.Others, pj.Loyaute);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // The faction RPCs carry the new totals.
            pj.faction.photonView.RPC("SetArmes", RpcTarget.Others, pj.faction.Armes);
            pj.faction.photonView.RPC("Setmitrailleuses", RpcTarget.Others, pj.faction.mitrailleuses);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;

    }

    /// <summary>
    /// The largest Soviet request. It costs 4 energy, 100 influence and 40 loyalty (floored at 0),
    /// and adds 300 to the faction's SovietSupport. It also withdraws its own entry from the
    /// association through UnsetSpecificAction, before the relation gains.
    /// </summary>
    public string RequestMoreBudget(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 4;

        pj.Influence -= 100;

        pj.Loyaute -= 40;

        if (pj.Loyaute < 0)
        {
            pj.Loyaute = 0;
        }

        association.AddVisiteur(pj);

        // SovietSupport is a faction-level total, synced below to other clients through the
        // faction's photonView.
        pj.faction.SovietSupport += 300;

        association.UnsetSpecificAction(SetUpAssociations.setup.RequestMoreBudget);

        // The gains are larger than in the other requests: 25 with the association and 50 in each
        // direction with each sovietniki character, each capped at 100.
        association.RelationsInfluenceurs[pj] += 25;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (PnjManager assos in ListManager.manager.GetListPersos())
        {
            if (assos.sovietniki)
            {
                pj.relationsPJ[assos] += 50;
                assos.relationsPJ[pj] += 50;

                // The cap is applied to each direction separately; for example, 60 + 50 becomes
                // 100 rather than 110.
                if (pj.relationsPJ[assos] > 100)
                {
                    pj.relationsPJ[assos] = 100;
                }

                if (assos.relationsPJ[pj] > 100)
                {
                    assos.relationsPJ[pj] = 100;
                }

                if (PhotonNetwork.IsConnected)
                {
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, assos.nom, pj.relationsPJ[assos]);
                    assos.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, assos.relationsPJ[pj]);
                }
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;

            if (!SetUpAssociations.setup.Borodine.isDead)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = SetUpAssociations.setup.Borodine.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(SetUpAssociations.setup.Borodine.nom, true);

                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("Borodine", "bio_Borodine");

            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestMoreBudgetDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestMoreBudgetBtn", true);
        }

        message = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("RequestMoreBudgetAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetLoyaute", RpcTarget.Others, pj.Loyaute);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            pj.faction.photonView.RPC("SetSovietSupport", RpcTarget.Others, pj.faction.SovietSupport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;

    }

    /// <summary>
    /// Costs 4 energy and 25 partisans, and withdraws the action's entry from the association. It
    /// adds 25 to the relation with the association (capped at 100) and 25 to pj's influence. It
    /// has no effects beyond pj and this association.
    /// </summary>
    public string ShameenBlockade(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 4;

        pj.Partisans -= 25;

        association.AddVisiteur(pj);

        association.UnsetSpecificAction(SetUpAssociations.setup.ShameenBlockade);

        association.RelationsInfluenceurs[pj] += 25;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Influence is raised after the relation update and before any RPC, so SetInfluencePJ
        // below carries the increased value.
        pj.Influence += 25;
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShameenBlockadeDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShameenBlockadeBtn", true);
        }

        message = I18n.DisplayText("ShameenBlockadeAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;
    }

    /// <summary>
    /// Costs 4 energy and 100 partisans, and withdraws the action's entry from the association. It
    /// then gives 100 influence to every character whose faction key is either of the two named
    /// factions, which includes pj itself when pj belongs to one of them.
    /// </summary>
    public string ShameenIncident(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 4;

        pj.Partisans -= 100;

        association.AddVisiteur(pj);

        association.UnsetSpecificAction(SetUpAssociations.setup.ShameenIncident);

        association.RelationsInfluenceurs[pj] += 25;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (PnjManager workmates in ListManager.manager.GetListPersos())
        {
            // The faction key is read for every character, so each one in the list needs a
            // non-null faction here.
            if (workmates.faction.nom == "factionRevolutionnaires" || workmates.faction.nom == "factionCommuniste")
            {
                workmates.Influence += 100;

                // Each affected character's new influence is sent as soon as it changes, inside
                // the loop.
                if (PhotonNetwork.IsConnected)
                {
                    workmates.photonView.RPC("SetInfluencePJ", RpcTarget.All, workmates.Influence);
                }
            }
        }

        // In both the Canton and the HongKong lists, every factory or civic association gets the
        // same two temporary actions. These assignments overwrite whatever those two slots held
        // before. The slots are set locally; this method sends no RPC for them.
        foreach (AssociationManager assos in SetUpAssociations.setup.Canton.listAssocs)
        {
            if (assos.factory || assos.civic)
            {
                assos.TemporaryAction1 = SetUpAssociations.setup.AntiBritishProtest;
                assos.TemporaryAction2 = SetUpAssociations.setup.BoycottJapanGoods;
            }
        }

        foreach (AssociationManager assos in SetUpAssociations.setup.HongKong.listAssocs)
        {
            if (assos.factory || assos.civic)
            {
                assos.TemporaryAction1 = SetUpAssociations.setup.AntiBritishProtest;
                assos.TemporaryAction2 = SetUpAssociations.setup.BoycottJapanGoods;
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;

            // The rifle sound plays only on the dialogue path, alongside the street background.
            SoundManager.manager.MakeRifleSound();

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShameenIncidentDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShameenIncidentBtn", true);
        }

        message = I18n.DisplayText("ShameenIncidentAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            // Partisans are synced because this action changes them. pj's influence, if it rose in
            // the loop above, was already sent there.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;
    }

    /// <summary>
    /// Costs 4 energy and 25 influence, and withdraws the action's entry from the association. It
    /// also reduces the strike committee's vitalite by 10 (floored at 0) and improves merchants'
    /// relations with pj's faction across Guangdong.
    /// </summary>
    public string UnifyCantonChambersOfCommerce(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 4;

        pj.Influence -= 25;

        association.AddVisiteur(pj);

        association.UnsetSpecificAction(SetUpAssociations.setup.UnifyCantonChambersOfCommerce);

        association.RelationsInfluenceurs[pj] += 25;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // This targets one fixed association from the setup, not the association passed in. For
        // example, a vitalite of 6 drops to 0, not -4.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite -= 10;

        if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite < 0)
        {
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite = 0;
        }

        foreach (ProvinceSpots districts in SetUpAssociations.setup.Guangdong.ListeDistricts)
        {
            // Every Guangdong district gains 5 merchant relation with pj's faction, with no cap
            // applied here. The indexer assumes each district already has an entry for that
            // faction.
            districts.MerchantsRelationsFactions[pj.faction] += 5;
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

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("UnifyCantonChambersOfCommerceDone", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("UnifyCantonChambersOfCommerceBtn", true);
        }

        message = I18n.DisplayText("UnifyCantonChambersOfCommerceAI", true);

        if (!dialogue)
        {
            association.AddRapport(message);
        }

        
        
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, message);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // The strike committee's vitalite is sent through its own photonView to all clients,
            // so every client applies the reduced value.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return message;
    }
}
