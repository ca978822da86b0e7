/*
 * Implements the Hong Kong strike, funding and arms actions that a character (pj) can take at an
 * association, and each method returns a report string. Every method follows one sequence: take
 * resources from pj, record pj as a visitor, change association and faction state, optionally fill
 * the dialogue screen, build the report, push changed values to other clients over Photon RPCs,
 * then refresh the association panel. The dialogue flag selects between a player-facing screen
 * (dialogue true) and a non-dialogue path, where the report is stored on the association instead
 * of shown. Shared state lives on the SetUpAssociations.setup singleton, on the GMD faction's
 * StrikeCommittee counter and on each association's RelationsInfluenceurs dictionary, which is
 * kept between 0 and 100.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Pun.UtilityScripts;
using Photon.Realtime;
using UnityEngine.AddressableAssets;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Spends 1 energy and 75 influence, raises the association's vitality and pj's standing there,
    /// gives pj the HeadofFinanceCommittee job and adds 10 to the GMD StrikeCommittee counter.
    /// Returns the report, which is also stored on the association when dialogue is false.
    /// </summary>
    public string FinanceCommittee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        // Energie is changed here but not sent by any RPC below, so other clients only learn of it
        // through code outside this method.
        pj.Energie--;
        pj.Influence -= 75;
        association.AddVisiteur(pj);
        // The action is identified by the name of its entry on the setup object, and the call is
        // made for the whole association, not only for pj.
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.FinanceCommittee.name);
        association.vitalite += 10;
        // Vitality is capped at 100 but has no lower bound in this method; for example, 95 + 10
        // gives 105, which is stored as 100.
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        // Changes the association's relation with the other characters of pj's faction by 10; pj's
        // own relation is raised separately on the next line.
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        // The indexer needs pj to be a key in RelationsInfluenceurs, because reading a missing key
        // throws KeyNotFoundException; a value of 85 becomes 105 and is capped to 100.
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // The job is added locally here, and the AddJob RPC below targets Others so this client
        // does not add it twice.
        pj.AddJob("HeadofFinanceCommittee");
        // StrikeCommittee is a shared counter on the GMD faction with no cap here; it is sent to
        // Others because this client has already applied the change.
        SetUpAssociations.setup.GMD.StrikeCommittee += 10;


        // Only on the dialogue path: it sets the background, hides the interlocutor portrait and
        // ID, clears the fade-panel text and leaves only choice B visible, which carries the
        // localized button label.
        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FinanceCommitteeDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FinanceCommitteeBtn");

        }

        // The report is the localized character name followed by a localized sentence, so the
        // sentence key must read correctly after a name.
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("FinanceCommitteeAI");
        // The report is stored locally only on the non-dialogue path, but the SetMajorReport RPC
        // below sends it to other clients on both paths.
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }


        // Offline play skips all network sync, so the local changes above are the whole effect.
        if (PhotonNetwork.IsConnected)
        {
            // Influence and relation go to All, so the owning client also runs the setter with the
            // value it already holds; report, job and counter go to Others to avoid applying them
            // twice.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.photonView.RPC("AddJob", RpcTarget.Others, "HeadofFinanceCommittee");
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        // The panel is rebuilt after every change and RPC so it shows the new values; it is not
        // rebuilt on the non-dialogue path.
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }



    /// <summary>
    /// Follows the same steps and costs as FinanceCommittee, but gives a +30 relation bonus and the
    /// ChairmanoftheStrikeCommittee job.
    /// </summary>
    public string CommitteeSecretariat(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie--;
        pj.Influence -= 75;
        association.AddVisiteur(pj);
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.CommitteeSecretariat.name);
        association.vitalite += 10;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        // With +30 a starting relation of 75 or more reaches the cap: 80 + 30 = 110, which is
        // stored as 100.
        association.RelationsInfluenceurs[pj] += 30;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // As with the finance post, the job is added locally and sent to Others only.
        pj.AddJob("ChairmanoftheStrikeCommittee");
        SetUpAssociations.setup.GMD.StrikeCommittee += 10;


        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CommitteeSecretariatDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CommitteeSecretariatBtn");

        }

        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("CommitteeSecretariatAI");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }


        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.photonView.RPC("AddJob", RpcTarget.Others, "ChairmanoftheStrikeCommittee");
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }






    /// <summary>
    /// Costs 3 energy, 10 money and 10 partisans, gives +5 vitality, +20 relation and +5
    /// StrikeCommittee, then recalculates the Hong Kong–Canton strike action set.
    /// </summary>
    public string OrganizeStrikersAccomodation(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        // Money and partisans are not checked before subtraction and can go below zero here.
        pj.Energie -= 3;
        pj.Argent -= 10;
        pj.Partisans -= 10;
        association.AddVisiteur(pj);
        association.UnsetSpecificActionForAll(SetUpAssociations.setup.OrganizeStrikersAccomodation.name);
        association.vitalite += 5;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 10);
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        SetUpAssociations.setup.GMD.StrikeCommittee += 5;
        // Runs the strike action update locally right after the counter changes, so the local
        // action set reflects the new StrikeCommittee value at once.
        SetActionsHongKongCantonStrike();


            if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OrganizeStrikersAccomodationDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OrganizeStrikersAccomodationBtn");

        }

        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("OrganizeStrikersAccomodationAI");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }


        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            // Partisans and money are sent because this action changes them; influence is resent
            // unchanged.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
            // RpcTarget.All includes this client, so when connected SetActionsHongKongCantonStrike
            // runs a second time locally, after the local call above.
            photonView.RPC("SetActionsHongKongCantonStrike", RpcTarget.All);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }






    /// <summary>
    /// Costs 4 energy and 15 influence, raises every listed influencer's relation with the
    /// association by 1, favours pj's faction, and puts both this association and the
    /// GuangzhouHongkongStrikeCommittee on strike.
    /// </summary>
    public string TemporaryStrikeCommittee(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        pj.Influence -= 15;
        association.AddVisiteur(pj);
        

        // The keys are copied into a list first because writing to a Dictionary through its
        // indexer while enumerating it makes the enumerator throw InvalidOperationException on the
        // Mono runtime Unity uses.
        List<PnjManager> listinfluenceursasso = new List<PnjManager>();
        foreach (var v in association.RelationsInfluenceurs)
        {
            listinfluenceursasso.Add(v.Key);

        }

        // Every influencer, pj included, gets +1 clamped to 0..100, and each new value is sent at
        // once in its own RPC, so this loop makes one network call per influencer.
        foreach (PnjManager c in listinfluenceursasso)
        {
            association.RelationsInfluenceurs[c] += 1;
            if (association.RelationsInfluenceurs[c] < 0)
            {
                association.RelationsInfluenceurs[c] = 0;
            }
            if (association.RelationsInfluenceurs[c] > 100)
            {
                association.RelationsInfluenceurs[c] = 100;
            }
            if (PhotonNetwork.IsConnected) { association.photonView.RPC("SetRelationsPJ", RpcTarget.All, c.nom, association.RelationsInfluenceurs[c]); }
        }

        // Unlike the committee posts, this version takes the faction name and covers all
        // characters of pj's faction, so pj also receives this +5 before the +10 below.
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 5);
        association.RelationsInfluenceurs[pj] += 10;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // Adds 5 to the shared GMD strike counter; it is sent to Others with the other RPCs below.
        SetUpAssociations.setup.GMD.StrikeCommittee += 5;
        // Sets the strike flags locally. The SetGreve RPCs below repeat them on all clients.
        association.SetGreve(true);
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve = true;


        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TemporaryStrikeCommitteeDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TemporaryStrikeCommitteeBtn");

        }

        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("TemporaryStrikeCommitteeAI");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.GMD.photonView.RPC("SetStrikeCommittee", RpcTarget.Others, SetUpAssociations.setup.GMD.StrikeCommittee);
            association.photonView.RPC("SetGreve", RpcTarget.All, true);
            // The strike committee association is always put on strike, whichever association this
            // action was taken at.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetGreve", RpcTarget.All, true);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }



    /// <summary>
    /// Costs 1 energy and 1 money and gives pj one weapon; no report text is built, so the method
    /// returns an empty report and stores nothing on the association.
    /// </summary>
    public string BuyaGun(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie--;
        // Money and weapons change by single units; money has no lower bound here.
        pj.Argent--;
        pj.Armes++;
        association.AddVisiteur(pj);

        // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyaGunDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyaGunBtn");
        }
        // Only weapons and money are synced; energy is not sent.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        // rapport was never assigned after its declaration, so callers on the non-dialogue path
        // receive the empty string.
        return rapport;
    }


    /// <summary>
    /// Costs 2 energy, 25 influence and 25 money and adds 100 weapons to pj's faction stock, not to
    /// pj's own Armes.
    /// </summary>
    public string BuyRiflesCargo(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 2;
        pj.Influence -= 25;
        pj.Argent -= 25;
        // The faction total is synced to All below through the faction's own photonView.
        pj.faction.Armes += 100;
        association.AddVisiteur(pj);


        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyRiflesCargoDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyRiflesCargoBtn");

        }

        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("BuyRiflesCargoAI");
        if (!dialogue)
        {
            // This action writes a minor report rather than a major one, and the matching RPC
            // below is SetMinorReport.
            association.AddRapportMineur(rapport);
        }


        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Sent to Others only; locally the minor report exists only on the non-dialogue path.
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }







    /// <summary>
    /// Costs 1 energy and 20 money, and gives pj 10 influence and 10 relation with the association,
    /// capped at 100.
    /// </summary>
    public string Charity(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie--;
        pj.Argent -= 20;
        // Influence rises here, unlike most actions in this file, which spend it.
        pj.Influence += 10;
        association.AddVisiteur(pj);

        association.RelationsInfluenceurs[pj] += 10;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CharityDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CharityBtn");

        }

        // The localization key ends in IA where the committee actions use AI; both are used as
        // found.
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("CharityIA");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }


        if (PhotonNetwork.IsConnected)
        {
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


    /// <summary>
    /// Costs 2 energy, 10 partisans and 10 money, gains 10 influence, lowers the strike committee's
    /// vitality, and worsens factory associations' relations with the GMD and Communist factions.
    /// </summary>
    public string HongKongFoodRelief(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        string rapportB;

        pj.Energie -= 2;
        pj.Partisans -= 10;
        pj.Argent -= 10;
        pj.Influence += 10;
        association.AddVisiteur(pj);
        // Vitality drops by 2 with no lower clamp; it is sent to All in the RPC block below.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite -= 2;

        // Only associations in the Hong Kong list with the factory flag are changed; each gets -2
        // toward all characters of both named factions, whatever pj's own faction is.
        foreach(AssociationManager assoc in SetUpAssociations.setup.HongKong.listAssocs)
        {
            if (assoc.factory)
            {
                assoc.ChangeRelationWithAllCharactersFromFaction(SetUpAssociations.setup.GMD.nom, -2);
                assoc.ChangeRelationWithAllCharactersFromFaction(SetUpAssociations.setup.Communists.nom, -2);
            }
        }

        


        // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HongKongFoodReliefDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HongKongFoodReliefBtn");
        }

        // Unlike most actions here, neither report starts with pj's name; rapportB is the second
        // report, written on the strike committee.
        rapport = I18n.DisplayText("HongKongFoodReliefIA");
        rapportB = I18n.DisplayText("HongKongFoodReliefIAB");
        if (!dialogue)
        {
            association.AddRapport(rapport);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.AddRapport(rapportB);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Reads pj's key in the strike committee's RelationsInfluenceurs, so pj must be listed
            // there or the read throws KeyNotFoundException.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj]);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetMajorReport", RpcTarget.Others, rapportB);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
         }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }


    /// <summary>
    /// Costs 2 energy and 5 partisans and lowers, by a computed bonus, the relation of every
    /// influencer from another faction in every Hong Kong association.
    /// </summary>
    public string CounterPropaganda(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 2;
        pj.Partisans -= 5;
        association.AddVisiteur(pj);

        // calcul du bonus
        int bonus = 1;
        // The bonus starts at 1 and gains one point for each of the traits politicalworker, fourbe
        // and theorist, for a maximum of 4 from traits.
        if (pj.politicalworker)
        {
            bonus += 1;
        }
        if (pj.fourbe)
        {
            bonus += 1;
        }
        if (pj.theorist)
        {
            bonus += 1;
        }
        // Vitality adds 1 only at 100 or above; between 50 and 99 it leaves the bonus unchanged.
        if (association.vitalite >= 100)
        {
            bonus += 1;
        }
        // Below 50 costs 1, and 25 or less costs another, so low vitality takes away up to 2
        // points.
        if (association.vitalite < 50)
        {
            bonus -= 1;
        }
        // Example: a theorist at vitality 20 has 1 + 1 - 1 - 1 = 0, so relations do not change;
        // with no traits at vitality 20 the bonus is -1 and subtracting it raises each relation by
        // 1.
        if (association.vitalite <= 25)
        {
            bonus -= 1;
        }

        // Uses the association's vitality computed above for every Hong Kong association, not each
        // association's own vitality.
        foreach (AssociationManager assoc in SetUpAssociations.setup.HongKong.listAssocs)
        {
            // The keys are copied into a new list for each association so the dictionary values
            // can be written without invalidating the enumerator.
            List<PnjManager> listinfluenceursassoc = new List<PnjManager>();

            foreach (var v in assoc.RelationsInfluenceurs)
            {
                listinfluenceursassoc.Add(v.Key);
            }
            foreach (PnjManager c in listinfluenceursassoc)
            {
                // Members of pj's faction are skipped, whatever their current relation.
                if (c.faction != pj.faction)
                {
                    // The result is clamped to 0..100 on both sides, so a bonus of either sign
                    // keeps values in range; for example, 3 - 5 = -2 is stored as 0.
                    assoc.RelationsInfluenceurs[c] -= bonus;
                    if (assoc.RelationsInfluenceurs[c] < 0)
                    {
                        assoc.RelationsInfluenceurs[c] = 0;
                    }
                    if (assoc.RelationsInfluenceurs[c] > 100)
                    {
                        assoc.RelationsInfluenceurs[c] = 100;
                    }
                    // One RPC per changed influencer in each association, sent to All.
                    if (PhotonNetwork.IsConnected) { assoc.photonView.RPC("SetRelationsPJ", RpcTarget.All, c.nom, assoc.RelationsInfluenceurs[c]); }
                }
            }
        }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The bonus number is appended to the localized text so the player sees the size of
            // the effect.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CounterPropagandaDone") + bonus.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CounterPropagandaBtn");
        }

        // The report is a fixed localized sentence with no name or bonus in it.
        rapport = I18n.DisplayText("CounterPropagandaIA");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }


    /// <summary>
    /// Costs 4 energy and 10 money and adds 20 relation, then sets the association's
    /// ExplosiveWorkshop flag and replaces this action with MakeABomb.
    /// </summary>
    public string ExplosiveWorkshopHongKong(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        pj.Argent -= 10;
        association.AddVisiteur(pj);
        association.RelationsInfluenceurs[pj] += 20;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }
        // The flag is sent to All through Set_ExplosiveWorkshop in the RPC block below.
        association.ExplosiveWorkshop = true;
        // The swap means the workshop is set up once and later visits offer MakeABomb in its
        // place.
        association.ChangeActionForAnother(SetUpAssociations.setup.ExplosiveWorkshopHongKong, SetUpAssociations.setup.MakeABomb);

        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ExplosiveWorkshopHongKongDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ExplosiveWorkshopHongKongBtn");
        }

        if (PhotonNetwork.IsConnected)
        {
            // The flag is sent first; influence is resent with its current value even though this
            // action does not change it.
            association.photonView.RPC("Set_ExplosiveWorkshop", RpcTarget.All, association.ExplosiveWorkshop);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        // No report is built, so this returns the empty string on both paths.
        return rapport;
    }

    /// <summary>
    /// Available after ExplosiveWorkshopHongKong has swapped it in; costs 1 energy and gives pj one
    /// weapon, with no report.
    /// </summary>
    public string MakeABomb(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie--;
        // Weapons are added to pj, not to the faction as in BuyRiflesCargo.
        pj.Armes++;
        association.AddVisiteur(pj);

        if (dialogue)
        {
            // sprite fond + fond perso et interlocuteur
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            // effacement du nom du pnj et du texte d'intro
            NavigationManager.manager.TextePanelFondu.text = "";

            // changement de paramètres pour les boutons dans "choices area" pour les adapter à la conversation
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MakeABombDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MakeABombBtn");
        }

        // Weapons are synced to All; the unchanged influence is resent with them.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        // No report text is assigned, so callers get an empty string and nothing is stored on the
        // association.
        return rapport;
    }

}
