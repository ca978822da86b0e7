/*
 * Carries out a chain of association actions for a character, each as one method on the
 * ActionsManager partial class. Every method follows the same order. It subtracts the action's
 * cost from pj, records the visit and usually unsets its own action. It then changes shared game
 * state held in SetUpAssociations.setup, such as governments, faction relations, character
 * availability and arsenals. When dialogue is true it fills the dialogue panel and refreshes
 * associationpanel; otherwise most methods add a localized report to the association. When Photon
 * is connected, some of the changed values are sent to other clients by RPC. The actions unlock
 * each other through bonus slots: SunGatherParliament1920 puts NorthernExpedition1920 and
 * SunPrintPaperMoney in slots 9 and 10 of GuangzhouGovernment, NorthernExpedition1920 replaces
 * slot 9 with SunDismissChen, and TraitorAnnihilationCorps puts AmbushParliamentaryOpponents in
 * slot 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Photon.Pun;

//ECRITURE DES ACTIONS
public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    //Fichier décrivant les actions réalisés pour les associations

    public string WesternHillCongress(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Deducts the cost, logs pj's visit and unsets this action's own entry on the association,
        // then fills a panel with two choices when dialogue is true. rapport is never filled here,
        // so the method returns the initial string and adds no report on the AI path.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 100;
        
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.WesternHillCongress);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            // Both choice B and choice C are shown, each with its own tooltip and conversation
            // node, while every other action in this file shows only choice B.
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WesternHillCongressDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WesternHillCongressBtnB", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("WesternHillCongressBtnC", true);
            DialoguesManager.manager.SetInfobulleB("WesternHillCongressBtnBInfobulle", true);
            DialoguesManager.manager.SetInfobulleC("WesternHillCongressBtnCInfobulle", true);
            DialoguesManager.manager.codeNoeudConversationB = "WesternHillCongressDoneB";
            DialoguesManager.manager.codeNoeudConversationC = "WesternHillCongressDoneC";
        }

        // RpcTarget.All also runs SetInfluencePJ on this client, which applies again the value
        // already set above. GMDNationalGovernment does the same, while the later actions send to
        // Others only.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }

        if (dialogue == true)
        {
            // Runs after every state change, so the panel is rebuilt from values that are already
            // updated.
            associationpanel.SetUp();

        }

        return (rapport);
    }

    public string GMDNationalGovernment(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Makes EugeneChen and TVSoong available under the acting character's subfaction and
        // strips every character of government posts and of the generalissimo flag. It also arms
        // the two listed factions if they recognise PekinGovernment. Like WesternHillCongress, it
        // returns the initial string and writes no report.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 500;

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.GMDNationalGovernment);
        
        // The two characters take pj.subfaction, so they join whichever subfaction performs the
        // action.
        SetUpAssociations.setup.EugeneChen.Available = true;
        SetUpAssociations.setup.TVSoong.Available = true;
        SetUpAssociations.setup.EugeneChen.subfaction = pj.subfaction;
        SetUpAssociations.setup.TVSoong.subfaction = pj.subfaction;
        // This covers every character in ListManager, pj included. The flag is cleared locally
        // first, so the RPC only needs to reach Others.
        foreach (PnjManager personnage in ListManager.manager.GetListPersos())
        {
            personnage.UnsetGovernmentPosts();
            personnage.generalissimo = false;
            if (PhotonNetwork.IsConnected == true)
            {
                personnage.photonView.RPC("SetGeneralissimo", RpcTarget.Others, false);
            }
        }
        // Each faction is checked on its own, and a faction that recognises any other government
        // gets nothing. Example: factionDengBenYin recognising PekinGovernment with 200 Armes ends
        // with 1200 Armes, plus 10 mitrailleuses and 5 artillerie.
        if (SetUpAssociations.setup.factionDengBenYin.recognizedGovernment == SetUpAssociations.setup.PekinGovernment)
        {
            SetUpAssociations.setup.factionDengBenYin.Armes = SetUpAssociations.setup.factionDengBenYin.Armes + 1000;
            SetUpAssociations.setup.factionDengBenYin.mitrailleuses = SetUpAssociations.setup.factionDengBenYin.mitrailleuses + 10;
            SetUpAssociations.setup.factionDengBenYin.artillerie = SetUpAssociations.setup.factionDengBenYin.artillerie + 5;
            // Called after all three counts change, so the inventory is built from the final
            // values.
            SetUpAssociations.setup.factionDengBenYin.UpdateArsenalInventory();
        }

        if (SetUpAssociations.setup.FactionChenJiongming.recognizedGovernment == SetUpAssociations.setup.PekinGovernment)
        {
            SetUpAssociations.setup.FactionChenJiongming.Armes = SetUpAssociations.setup.FactionChenJiongming.Armes + 1000;
            SetUpAssociations.setup.FactionChenJiongming.mitrailleuses = SetUpAssociations.setup.FactionChenJiongming.mitrailleuses + 10;
            SetUpAssociations.setup.FactionChenJiongming.artillerie = SetUpAssociations.setup.FactionChenJiongming.artillerie + 5;
            SetUpAssociations.setup.FactionChenJiongming.UpdateArsenalInventory();
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GMDNationalGovernmentDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GMDNationalGovernmentBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        if (PhotonNetwork.IsConnected == true)
        {
            // Availability and subfaction, already set locally above, go to All and so also to
            // this client.
            SetUpAssociations.setup.EugeneChen.photonView.RPC("SetAvailable", RpcTarget.All, true);
            SetUpAssociations.setup.TVSoong.photonView.RPC("SetAvailable", RpcTarget.All, true);
            SetUpAssociations.setup.EugeneChen.photonView.RPC("SetSubfaction", RpcTarget.All, pj.subfaction);
            SetUpAssociations.setup.TVSoong.photonView.RPC("SetSubfaction", RpcTarget.All, pj.subfaction);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }

        if (dialogue == true)
        {
            associationpanel.SetUp();
        }

        return (rapport);
    }

    //6) 1920 - Mouvement Constitutionnel
    public string SunGatherParliament1920(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Installs CantonGovernment1920 as Guangzhou's government seat with GMD as controller and
        // makes four factions recognise it. It lowers relations between GMD and every other
        // faction and opens the next two actions in GuangzhouGovernment's bonus slots. It returns
        // the initial string.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 250;

        association.AddVisiteur(pj);
        // Three entries are closed on this association: Guangzhou1920Government,
        // TraitorAnnihilationCorps and AmbushParliamentaryOpponents. This also removes whatever
        // TraitorAnnihilationCorps had unlocked there.
        association.UnsetSpecificAction(SetUpAssociations.setup.Guangzhou1920Government);
        association.UnsetSpecificAction(SetUpAssociations.setup.TraitorAnnihilationCorps);
        association.UnsetSpecificAction(SetUpAssociations.setup.AmbushParliamentaryOpponents);

        SetUpAssociations.setup.CantonGovernment1920.isActive = true;
        SetUpAssociations.setup.Guangzhou.SiegeGouvernement = SetUpAssociations.setup.CantonGovernment1920;
        // AddJob runs locally here, and the same job is added on Others by RPC further down.
        SetUpAssociations.setup.SunYatSen.AddJob("GuangzhouPresidentOfChina");

        SetUpAssociations.setup.GuangzhouGovernment.description = "GuangzhouGovernmentDescription1920B";
        SetUpAssociations.setup.CantonGovernment1920.isActive = true;

        //Dialogue de Chen qui ne comprend pas pourquoi Sun ne s'est pas concerté avec lui avant car si en alliance avec GMD
        if (dialogue == true && pj.faction.CheckAlliance(SetUpAssociations.setup.FactionChenJiongming) == false)
        {
            // Queued only on the dialogue path, and only when CheckAlliance reports that pj's
            // faction is not allied with FactionChenJiongming.
            DialoguesManager.manager.ListDialogues.Add("SunPresidentNegociationChen");
        }

        SetUpAssociations.setup.factionYoungGuizhou.recognizedGovernment = SetUpAssociations.setup.CantonGovernment1920;
        SetUpAssociations.setup.FactionLuChao.recognizedGovernment = SetUpAssociations.setup.CantonGovernment1920;
        SetUpAssociations.setup.FactionChenJiongming.recognizedGovernment = SetUpAssociations.setup.CantonGovernment1920;
        SetUpAssociations.setup.CliqueYunnan.recognizedGovernment = SetUpAssociations.setup.CantonGovernment1920;
        // Controller has to be set before the loop, because the loop compares each faction with it
        // and uses it as the key in both relation tables.
        SetUpAssociations.setup.CantonGovernment1920.Controller = SetUpAssociations.setup.GMD;
        // Every in-game faction other than GMD and GMD itself lose 15 points toward each other.
        // Example: a mutual relation of 40 becomes 25 on both sides. Each such faction's scores
        // are recomputed inside the loop, and GMD's scores once after it, when all its entries
        // have changed.
        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (SetUpAssociations.setup.CantonGovernment1920.Controller != faction)
            {
                faction.relationsFaction[SetUpAssociations.setup.CantonGovernment1920.Controller] -= 15;
                SetUpAssociations.setup.CantonGovernment1920.Controller.relationsFaction[faction] -= 15;
                faction.SetRelationScoreWithAllFactions();
            }
        }
        SetUpAssociations.setup.CantonGovernment1920.Controller.SetRelationScoreWithAllFactions();

        // Slot 9 now offers NorthernExpedition1920 and slot 10 offers SunPrintPaperMoney.
        // NorthernExpedition1920 later overwrites slot 9 with SunDismissChen.
        SetUpAssociations.setup.GuangzhouGovernment.ActionBonus9 = SetUpAssociations.setup.NorthernExpedition1920;
        SetUpAssociations.setup.GuangzhouGovernment.ActionBonus10 = SetUpAssociations.setup.SunPrintPaperMoney;

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SunGatherParliament1920Done", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SunGatherParliament1920Btn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            SetUpAssociations.setup.SunYatSen.photonView.RPC("AddJob", RpcTarget.Others, "GuangzhouPresidentOfChina");
            // The controller is sent as GMD.nom, the faction's name, rather than as an object
            // reference.
            SetUpAssociations.setup.CantonGovernment1920.photonView.RPC("SetController", RpcTarget.Others, SetUpAssociations.setup.GMD.nom);
        }

        if (dialogue == true)
        {
            associationpanel.SetUp();
        }

        return (rapport);
    }

    //17) Discuter des moyens de créer un nouveau gouvernement
    public string DiscussNewGovernment(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // A small action that raises relations by 5 and brings LinSen into play under subfaction
        // GMD1920. Unlike the three methods above, it builds a localized report, which it returns
        // on both paths and adds to the association only when dialogue is false.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 25;
        
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.DiscussNewGovernment);

        // The same +5 is passed to both relation calls.
        association.ChangeRelation(pj, 5);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 5);

        // HorsJeu and Available are both set to true before UpdateAvailability, which then runs
        // with the new subfaction. TraitorAnnihilationCorps and NorthernExpedition1920 bring
        // YangHu, MaximiliandeColbert and NiuYongjian back in exactly the same way.
        SetUpAssociations.setup.LinSen.HorsJeu = true;
        SetUpAssociations.setup.LinSen.Available = true;
        SetUpAssociations.setup.LinSen.subfaction = "GMD1920";
        SetUpAssociations.setup.LinSen.UpdateAvailability();

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DiscussNewGovernmentDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DiscussNewGovernmentBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        // The report text is fetched on both paths, so the return value is filled even when the
        // dialogue panel is used.
        rapport = I18n.DisplayText("DiscussNewGovernmentAI", true);
        if(dialogue==false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }

    public string Bribe1920ParliamentMembers(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Trades 2 Energie and 25 Argent for a relation gain scaled by pj's traits, and costs
        // goodwill with the characters of every other faction. It never calls UnsetSpecificAction,
        // so the action stays on offer and can be repeated.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 25;

        association.AddVisiteur(pj);

        // The gain starts at 2 and each trait group counts at most once: diplomat or spy +2,
        // fourbe +2, sociable or empathique +1, charismatique +1, gamgman or gentry +1. A province
        // other than Guangdong takes 1 off. The result lies between 1 and 9. Example: a
        // charismatique spy from outside Guangdong gets 2 + 2 + 1 - 1 = 4.
        int gainrelation = 2;

        if(pj.diplomat==true || pj.spy == true)
        {
            gainrelation = gainrelation + 2;
        }
        if (pj.fourbe == true)
        {
            gainrelation = gainrelation + 2;
        }
        if (pj.sociable == true || pj.empathique == true)
        {
            gainrelation = gainrelation + 1;
        }
        if (pj.charismatique == true)
        {
            gainrelation = gainrelation + 1;
        }
        if (pj.province!=SetUpAssociations.setup.Guangdong)
        {
            gainrelation = gainrelation - 1;
        }
        if (pj.gamgman == true || pj.gentry == true)
        {
            gainrelation = gainrelation + 1;
        }

        // The trait-based gain is passed both to ChangeRelation for pj and to
        // ChangeRelationWithOtherCharactersFromFaction.
        association.ChangeRelation(pj, gainrelation);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, gainrelation);

        // Every faction except pj's loses a flat 2 with this association, whatever pj's traits
        // are.
        foreach(FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if(faction!=pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -2);
            }
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The computed gain is appended as a bare number right after the localized text, so
            // the player sees the exact value.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("Bribe1920ParliamentMembersDone", true) + gainrelation.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("Bribe1920ParliamentMembersBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        rapport = I18n.DisplayText("Bribe1920ParliamentMembersAI", true);
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);

        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }

    //10) Anihilation des traitres
    public string TraitorAnnihilationCorps(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Spends 10 Partisans to gain 25 relation with pj and to cut 25 with the characters of
        // every other faction. It also brings YangHu and MaximiliandeColbert back into play and
        // unlocks the ambush follow-up on this association.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Partisans = pj.Partisans - 10;
        
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.TraitorAnnihilationCorps);
        // The follow-up is placed in slot 3 right after this action is unset, so the chain goes on
        // from the same association.
        association.ActionBonus3 = SetUpAssociations.setup.AmbushParliamentaryOpponents;

        // Only pj receives the +25 here, while AmbushParliamentaryOpponents also applies its gain
        // to pj's faction.
        association.ChangeRelation(pj, 25);
        foreach(FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction!=pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -25);
            }
        }

        //Remise en jeu de personnages
        SetUpAssociations.setup.YangHu.HorsJeu = true;
        SetUpAssociations.setup.YangHu.Available = true;
        SetUpAssociations.setup.YangHu.subfaction = "GMD1920";
        SetUpAssociations.setup.YangHu.UpdateAvailability();

        //Remise en jeu de personnages
        SetUpAssociations.setup.MaximiliandeColbert.HorsJeu = true;
        SetUpAssociations.setup.MaximiliandeColbert.Available = true;
        SetUpAssociations.setup.MaximiliandeColbert.subfaction = "GMD1920";
        SetUpAssociations.setup.MaximiliandeColbert.UpdateAvailability();

        if (dialogue == true)
        {
            // Uses the Mahjong background instead of GMDCongress.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TraitorAnnihilationCorpsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TraitorAnnihilationCorpsBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        rapport = I18n.DisplayText("TraitorAnnihilationCorpsBtnAI", true);
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);
            // Partisans, the resource this action spends, is sent to the other clients together
            // with Argent.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.Others, pj.Partisans);

        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }

    public string AmbushParliamentaryOpponents(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // The follow-up unlocked by TraitorAnnihilationCorps. It costs 4 Energie, 10 Partisans and
        // 10 Argent, gives +50 to pj and to pj's faction, and gives -25 to the characters of every
        // other faction.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Partisans = pj.Partisans - 10;
        pj.Argent = pj.Argent - 10;
        
        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.AmbushParliamentaryOpponents);

        association.ChangeRelation(pj, 50);
        association.ChangeRelationWithOtherCharactersFromFaction(pj, 50);
        // Example: this association's relation with a rival faction's character drops from 30 to
        // 5, while pj's side gains 50.
        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction != pj.faction)
            {
                association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -25);
            }
        }

        if (dialogue == true)
        {
            // Uses the UrbanMilitia background for this action.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AmbushParliamentaryOpponentsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AmbushParliamentaryOpponentsBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        rapport = I18n.DisplayText("AmbushParliamentaryOpponentsAI", true);
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.Others, pj.Partisans);

        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }

    public string NorthernExpedition1920(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Launches the expedition. It swaps slot 9 of GuangzhouGovernment to SunDismissChen,
        // queues story dialogues and sours relations with some factions. It also brings
        // NiuYongjian back and moves XuChongzhi and LiLiejun to SunYatSen's side.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 150;

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.NorthernExpedition1920);
        // Slot 9 was given this action by SunGatherParliament1920, so overwriting it here makes
        // SunDismissChen the next step of the chain.
        SetUpAssociations.setup.GuangzhouGovernment.ActionBonus9 = SetUpAssociations.setup.SunDismissChen;

        if (dialogue == true)
        {
            // SunNorthernExpedition is queued on every run with dialogue. SunInHunan1920 is also
            // registered in listedialoguesuniques, so a later run that finds it through
            // CheckDialogueUnique skips it.
            DialoguesManager.manager.ListDialogues.Add("SunNorthernExpedition");
            if (DialoguesManager.manager.CheckDialogueUnique("SunInHunan1920") == false)
            {
                DialoguesManager.manager.ListDialogues.Add("SunInHunan1920");
                DialoguesManager.manager.listedialoguesuniques.Add("SunInHunan1920");
            }
        }
        
        //Dialogue de Chen en cas de recours à GMD pour combattre les seigneurs la guerre
        if (dialogue == false && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionChenJiongming && DialoguesManager.manager.CheckDialogueUnique("ChenNorthernExpedition") == false)
        {
            // Reached only on the AI path, when the local player's own character
            // (GameSetUp.setup.PJ) is in FactionChenJiongming and this dialogue has not been
            // registered yet.
            DialoguesManager.manager.ListDialogues.Add("ChenNorthernExpedition");
            DialoguesManager.manager.listedialoguesuniques.Add("ChenNorthernExpedition");
        }

        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction!=pj.faction)
            {
                // pj's own faction is skipped first. Any other faction that recognises
                // PekinGovernment, or is FactionChenJiongming whatever government it recognises,
                // loses 25.
                if(faction.recognizedGovernment==SetUpAssociations.setup.PekinGovernment || faction == SetUpAssociations.setup.FactionChenJiongming)
                {
                    association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -25);
                }
            }
        }

        ///Remise en jeu de personnages
        SetUpAssociations.setup.NiuYongjian.HorsJeu = true;
        SetUpAssociations.setup.NiuYongjian.Available = true;
        SetUpAssociations.setup.NiuYongjian.subfaction = "GMD1920";
        SetUpAssociations.setup.NiuYongjian.UpdateAvailability();

        //Des personnages vont rapidement passer à SYS dans le GMD
        SetUpAssociations.setup.XuChongzhi.SwitchSide(SetUpAssociations.setup.SunYatSen);
        // Both switches run without a check on the current faction, while SunDismissChen tests
        // faction != GMD before each of its calls. XuChongzhi appears in both lists.
        SetUpAssociations.setup.LiLiejun.SwitchSide(SetUpAssociations.setup.SunYatSen);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("NorthernExpedition1920Done", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("NorthernExpedition1920Btn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        rapport = I18n.DisplayText("NorthernExpedition1920AI", true);
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);

        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }

    public string SunPrintPaperMoney(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Turns 50 Influence into 500 Argent at the expense of every Guangdong district, whatever
        // province pj is in. Each district loses 15 vitalite, floored at 0.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 50;
        pj.Argent = pj.Argent + 500;

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.SunPrintPaperMoney);

        foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
        {
            district.vitalite = district.vitalite - 15;

            // Floor example: a district at 10 goes to -5 and is reset to 0, while one at 40 simply
            // ends at 25.
            if (district.vitalite < 0)
            {
                district.vitalite = 0;
            }
            // The ContainsKey guard skips districts with no entry for pj's faction, so the -10 to
            // all classes is applied only where such an entry exists.
            if (district.WorkersRelationsFactions.ContainsKey(pj.faction) == true)
            {
                district.ChangeRelationWithAllClasses(pj.faction, -10);
            }
        }

        if (dialogue == true)
        {
            // Uses the NewYear background for this action.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SunPrintPaperMoneyDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SunPrintPaperMoneyBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }

        rapport = I18n.DisplayText("SunPrintPaperMoneyAI", true);
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
        }

        if (dialogue == true)
        {
            associationpanel.SetUp();
        }

        return (rapport);
    }

    //11) 1923 - Dismiss Chen
    public string SunDismissChen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // The last step of the slot-9 chain. Its outcome depends on how many active characters
        // FactionChenJiongming still has. With 3 or more, the two factions become enemies and four
        // characters defect to SunYatSen; with fewer, ResolveCharactersExile is called on
        // ChenJiongming.
        string rapport = "";

        //Coût de l'action
        pj.Energie = pj.Energie - 4;
        pj.Influence = pj.Influence - 500;

        association.AddVisiteur(pj);
        association.UnsetSpecificAction(SetUpAssociations.setup.SunDismissChen);

        // echec records which branch ran and is read only when the dialogue text is built.
        bool echec = false;

        // Example: with 3 active characters the enmity branch runs; with 2 the exile branch runs
        // and echec becomes true.
        if (SetUpAssociations.setup.FactionChenJiongming.CountFactionActiveCharacters() >= 3)
        {
            // Enemies and the alliance are changed in both directions. The character's current
            // faction, ChenJiongming.faction, is used here rather than the FactionChenJiongming
            // field that is counted above.
            SetUpAssociations.setup.ChenJiongming.faction.Enemies.Add(SetUpAssociations.setup.GMD);
            SetUpAssociations.setup.GMD.Enemies.Add(SetUpAssociations.setup.ChenJiongming.faction);

            SetUpAssociations.setup.ChenJiongming.faction.BreakAlliance(SetUpAssociations.setup.GMD);
            SetUpAssociations.setup.GMD.BreakAlliance(SetUpAssociations.setup.ChenJiongming.faction);

            // Each of the four characters switches only if not already in GMD, so a character
            // moved earlier, for example XuChongzhi by NorthernExpedition1920, is not switched
            // again.
            if (SetUpAssociations.setup.LiFulin.faction != SetUpAssociations.setup.GMD)
            {
                SetUpAssociations.setup.LiFulin.SwitchSide(SetUpAssociations.setup.SunYatSen);
            }
            if (SetUpAssociations.setup.HuangMingtang.faction != SetUpAssociations.setup.GMD)
            {
                SetUpAssociations.setup.HuangMingtang.SwitchSide(SetUpAssociations.setup.SunYatSen);
            }
            if (SetUpAssociations.setup.XuChongzhi.faction != SetUpAssociations.setup.GMD)
            {
                SetUpAssociations.setup.XuChongzhi.SwitchSide(SetUpAssociations.setup.SunYatSen);
            }
            if (SetUpAssociations.setup.SunFo.faction != SetUpAssociations.setup.GMD)
            {
                SetUpAssociations.setup.SunFo.SwitchSide(SetUpAssociations.setup.SunYatSen);
            }
        }
        else
        {
            echec = true;
            // The exile message key and false are passed to ResolveCharactersExile, and no
            // relation or alliance change is made on this branch.
            SetUpAssociations.setup.ChenJiongming.ResolveCharactersExile("LeaderExiledGMDRightPoliticalStruggle", false);        
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SunDismissChenDone", true);

            // The Fire background replaces GMDCongress only on the branch where echec is false,
            // which is the enmity branch.
            if (echec == true)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("SunDismissChenDoneSuccess", true);
            }
            else
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Fire;
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("SunDismissChenDoneEchec", true);
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SunDismissChenBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }


        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);

        }

        if (dialogue == true)
        {
            associationpanel.SetUp();

        }

        return (rapport);
    }
}
