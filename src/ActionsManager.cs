/*
 * Resolves the actions a character can take on an association, each as a method that takes the
 * character (pj), the target association and a dialogue flag, and returns a report text. Each
 * action spends the character's energy and sometimes influence or partisans. It also changes the
 * character's score in association.RelationsInfluenceurs, and some actions change the
 * association's vitalite or its action slots. With dialogue true the methods repaint the shared
 * DialoguesManager and DialoguesActions screen and end by calling associationpanel.SetUp. With
 * dialogue false they file the report on the association through AddRapportMineur. When
 * PhotonNetwork is connected, they send the new absolute values to every client by RPC and publish
 * the report to the other clients according to the character's flamboyant and fade traits.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using TMPro;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Static handle to the running instance. It stays null until this component's Start has run,
    /// so code that reads ActionsManager.manager earlier gets null.
    /// </summary>
    public static ActionsManager manager;

    //==============carte========
    //Localisations d'associations spécifiques
    public GameObject ZhabeiTchonOnMap;
    public GameObject NandaoTchonOnMap;
    public GameObject MunicipaliteProvisoireSHanghaiOnMap;
    public GameObject QuianjiangGuildOnMap;
    public GameObject AnhuiGuildOnMap;

    //Référence à des associations spécifiques
    public AssociationManager JiangsuPartyAffairsCommittee;
    public AssociationManager ShanghaiUniversity;
    public AssociationManager ZhabeiDistrict;
    public AssociationManager NandaoDistrict;
    public AssociationManager PudongDistrict;

    //======Définitions d'actions=============
    //Action unique
    [Space(10)]
    public GameObject BoostShanghaiPropagandaPrefab;

    public GameObject CreateStudentjournalPrefab;
    public GameObject CreatePopularSchoolprefab;
    public GameObject CreatePartyCellPrefab;
    public GameObject PorterRevendicationsPrefab;
    public GameObject CreatePicketPrefab;
    public GameObject RedTerrorPrefab;
    public GameObject StrikePrefab;
    public GameObject BoycottJapanPrefab;
    [Space(3)]
    public GameObject UprisingUnitPrefab;


    //prefab des cartes des villes
    public GameObject CarteShanghai;
    public GameObject CarteCanton;

    //PNJs régulièrement utilisés
    [Space(10)]
    public Sprite Landlord;
    public Sprite Borodine;
    public Sprite HuangJinrong;
    public Sprite BaiChongxi;
    public Sprite Worker;



    //==========insurrection urbaine====================

    [Header("Insurrections Urbaines")]
    [Space(10)]
    //liste et références
    public Province Shanghai;
    public GunboatOnCityMap ShanghaiGunboat;

    public UprisingMapSpot littleTokyo;
    public UprisingMapSpot RoutesOuest;
    public UprisingMapSpot RoutesEstOuest;

    public FactionManager Communists;
    public FactionManager GMD;
    public FactionManager BandeVerte;
    public FactionManager SunChanfang;
    public FactionManager Japan;
    public FactionManager UK;
    public FactionManager France;
    public FactionManager USSR;

    //=================manifestation=========================
    [Space(5)]
    public List<AssociationManager> listeInsurgesCanton;
    public Province Canton;
    public GunboatOnCityMap CantonGunboatOnMap;



    //========================ARMEES/GENERAUX=================

    [Space(10)]
    public ArmyPanel armypanel;


    //=====================Actions=================
    //Panel opérations
    public OperationPanelManager operationpanel;

    public ProvincePanelManager provincepanel;
    public ProvinceDistrictManager districtpanel;

    //===========résolution=============
    //Liste entière des rapports de combats/batailles/battlereports
    public Transform ListeBattleReports;
    public BattleRepportPanelManager raportsmanager;
    public SwitchPJ_Hub switchPJ;


    //============Panel diplomatie ================
    public DiplomacyTopMenu diplotop;
    public DiplomacyManager diplomanager;

    //===========personnages liés aux listes================
    public CharacterPoolManager charpool;



    [Header("Listes pour résolution d'actions à effets globaux")]
    [Space(10)]
    public Transform ArmyLists;


    //=================== rapports de combat ====================
    [Header("Rapports de combats")]
    [Space(10)]
    public GameObject battlereport;
    public SwitchPJ_Hub switchperso;

    // Start is called before the first frame update
    void Start()
    {
        // If the scene holds more than one ActionsManager, the instance whose Start runs last is
        // the one left in this field.
        manager = this;

    }


    //===============================================
    //          ACTIONS DES PERSOS chinois 
    //===============================================
    //                            actions directes
    //==============================================


    public string recommandationFedSalutNat(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        //MODE OPERATION
        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            // Standard dialogue setup shared by every action here: the interlocutor portrait and
            // ID are hidden and the fade-panel text is cleared.
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            // Only choice B stays visible. Its label is filled further down with the action's
            // ...Btn text, so the player gets a single button to close the result.
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Recommendation to the association with no roll: the character always pays 5 influence
        // and 1 energy and gains exactly 5 relation points. This method does not cap the relation
        // at 100.
        string rapport;

        //mouvement géographique
        pj.Localisation = ActionsManager.manager.Shanghai;
        // In every action here, AddVisiteur is called before RelationsInfluenceurs[pj] is read or
        // written.
        association.AddVisiteur(pj);
        pj.Influence -= 5;
        pj.Energie--;

        //ici on saute le D20 cf game design doc
        association.RelationsInfluenceurs[pj] += 5;


        // For a fourbe character, DialoguesActions.conv.PrefabEntrisme is written into the
        // association's Action1 slot, overwriting whatever that slot held.
        if (pj.fourbe)
        {
            association.Action1 = DialoguesActions.conv.PrefabEntrisme;
        }


        //Message privé si mode offline
        if (dialogue)
        {

            // The result text is fixed, with no number appended, because the gain never varies.
            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("recommandationFedSalutNatDone", true);
            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("recommandationFedSalutNatDoneBtn", true);
        }

        // The report is built in both modes and is what the method returns. With dialogue true and
        // no network, it is only returned and not stored on the association.
        rapport = I18n.DisplayText("recommandationFedSalutNatParIA", true) + " " +
            I18n.DisplayText(pj.nom, true) + "?";


        // With dialogue false nothing was shown on screen, so the report is kept on the
        // association as a minor report instead.
        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            // Influence goes out as the already-reduced value, and RpcTarget.All includes this
            // client as well.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            // Rebuilt from the same keys and name, so the text is identical to the one built
            // above.
            rapport = I18n.DisplayText("recommandationFedSalutNatParIA", true) + " " +
            I18n.DisplayText(pj.nom, true) + "?";

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                // Public visibility rule repeated in every action: a flamboyant character produces
                // a major report and a non-fade character a minor one. A fade character produces a
                // minor one only once the relation is at least 50, and below 50 leaves no public
                // report. OthersBuffered skips the sender and keeps the call for clients that join
                // later.
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }

            // The relation is sent after the change, identified by pj.nom, as an absolute value.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            // Called last, after every value above has been changed and sent.
            associationpanel.SetUp();
        }

        return rapport;

    }

    /// <summary>
    /// Political awareness action: costs 3 energy, moves the character to the association's
    /// location and raises the relation by a score built from traits and affinity, shrinking as the
    /// relation is already high. Example: an empathique, charismatique character with affinity 1
    /// and relation 60 scores 6+3+6+3 = 18, loses 3 and 3 for being above 25 and 50, and so gains
    /// 12, ending at 72.
    /// </summary>
    public string SensibilisationPolitique(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        //MODE OPERATION

        string rapport = "";

        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        pj.Energie -= 3;
        pj.Localisation = association.localization;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // This local int shares the method's name. It holds the relation gain and is also appended
        // to the dialogue text.
        int SensibilisationPolitique = 6;

        //qualités du personnage
        if (pj.empathique)
        {
            SensibilisationPolitique += 3;
        }

        if (pj.sociable)
        {
            SensibilisationPolitique += 3;
        }

        if (pj.charismatique)
        {
            SensibilisationPolitique += 6;
        }

        // Each point returned by ScoreAffinite is worth 3. A negative affinity would lower the
        // score, and the floor below then catches it.
        SensibilisationPolitique += association.ScoreAffinite(pj) * 3;


        //complexes du membre
        if (association.RelationsInfluenceurs[pj] > 25)
        {
            // The three relation penalties stack: a relation of 80 loses 3+3+1 = 7 in total.
            SensibilisationPolitique -= 3;
        }

        if (association.RelationsInfluenceurs[pj] > 50)
        {
            SensibilisationPolitique -= 3;
        }

        if (association.RelationsInfluenceurs[pj] > 75)
        {
            SensibilisationPolitique -= 1;
        }

        //Plancher
        if (SensibilisationPolitique < 2)
        {
            // Because of this floor of 2, every SensibilisationPolitique > 0 test below holds, so
            // only the current relation picks the branch.
            SensibilisationPolitique = 2;
        }



        //Extension au reste de la faction
        if (SensibilisationPolitique > 0 && association.RelationsInfluenceurs[pj] > 75)
        {
            // The faction-wide change reads the relation before this action's gain is added near
            // the end. At relation 60 the over-50 branch gives 4 even if the gain later pushes
            // past 75. ChangeRelationWithAllCharactersFromFaction receives the faction's nom and
            // the fixed amount 6, 4 or 3.
            association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 6);
        }
        else if (SensibilisationPolitique > 0 && association.RelationsInfluenceurs[pj] > 50)
        {
            association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 4);
        }
        else if (SensibilisationPolitique > 0)
        {
            association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 3);
        }




        if (dialogue)
        {

            // Shows the gain, then a suffix chosen with the same three relation thresholds as the
            // faction change, still read before the gain is applied.
            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("SensibilisationPolitiqueDone", true)
                + SensibilisationPolitique;
            if (SensibilisationPolitique > 0 && association.RelationsInfluenceurs[pj] > 75)
            {
                DialoguesManager.manager.TextePrincipal.text +=
                    I18n.DisplayText("SensibilisationPolitiqueDoneB", true);
            }
            else if (SensibilisationPolitique > 0 && association.RelationsInfluenceurs[pj] > 50)
            {
                DialoguesManager.manager.TextePrincipal.text +=
                    I18n.DisplayText("SensibilisationPolitiqueDoneC", true);
            }
            else if (SensibilisationPolitique > 0)
            {
                DialoguesManager.manager.TextePrincipal.text +=
                    I18n.DisplayText("SensibilisationPolitiqueDoneD", true);
            }


            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("SensibilisationPolitiqueDoneBtn", true);
        }

        // This report carries neither the character's name nor the gain.
        rapport = I18n.DisplayText("SensibilisationPolitiqueParIAcoco", true);

        // The gain is applied only after the faction change and the dialogue text, then capped at
        // 100. No lower bound is needed because the gain is at least 2.
        association.RelationsInfluenceurs[pj] += SensibilisationPolitique;

        if(association.RelationsInfluenceurs[pj]> 100)
        {
            association.RelationsInfluenceurs[pj] = 100 ;
        }


        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            // Here the relation is sent before the public report rather than after it.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            rapport = I18n.DisplayText("SensibilisationPolitiqueParIAcoco", true);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }


    public string ParticiperFedSalutNat(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        pj.Energie--;

        //MODE OPERATION
        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        string rapport;

        //qualités du personnage
        if (pj.pragmatique)
        {
            association.RelationsInfluenceurs[pj] += 1;
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneA", true);

                DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneBtnNegatif", true);
            }
        }
        else if (pj.MilieuSocial == "lettre")
        {
            association.RelationsInfluenceurs[pj] += 1;
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneC", true);

                DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneBtnNegatif", true);
            }
        }
        else if (pj.fade && association.RelationsInfluenceurs[pj] < 50)
        {
            // A fade character below 50 jumps by 20, so 40 becomes 60. Because this case comes
            // first, a fade character that reaches the default case always has a relation of at
            // least 50.
            association.RelationsInfluenceurs[pj] += 20;
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneE", true);

                DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneBtnPositif", true);
            }
        }
        else if (pj.charismatique && pj.idealiste && association.RelationsInfluenceurs[pj] < 25)
        {
            // Charismatique-and-idealiste characters and theorist characters under 25 both take a
            // flat +25 with the same text. At 25 or above they fall through to the computed case.
            association.RelationsInfluenceurs[pj] += 25;

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneD", true);

                DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneBtnPositif", true);
            }
        }
        else if (pj.theorist && association.RelationsInfluenceurs[pj] < 25)
        {
            association.RelationsInfluenceurs[pj] += 25;

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneD", true);

                DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("ParticiperFedSalutNatDoneBtnPositif", true);
            }
        }
        else
        {
            // Default case: base 10, adjusted by traits and by relation thresholds that stack.
            // Example: a theorist, sociable character at 80 gets 10+3+2 = 15, loses 3 and 5, gains
            // 7 and ends at 87. A fade idealiste at 60 gets 10+3-2-3 = 8.
            int changement = 10;

            if (pj.theorist)
            {
                changement += 3;
            }

            if (pj.sociable)
            {
                changement += 2;
            }

            if (pj.idealiste)
            {
                changement += 3;
            }

            if (pj.fade)
            {
                changement -= 2;
            }

            if (association.RelationsInfluenceurs[pj] > 50)
            {
                changement -= 3;
            }

            if (association.RelationsInfluenceurs[pj] > 75)
            {
                changement -= 5;
            }



            // With no cap, a relation of 99 plus a gain of 7 ends at 106.
            association.RelationsInfluenceurs[pj] += changement;

            if (dialogue)
            {

                // Only this default case appends the number gained to the dialogue text.
                DialoguesManager.manager.TextePrincipal.text =
                    I18n.DisplayText("ParticiperFedSalutNatDoneB", true)
                    + changement;


                DialoguesManager.manager.TexteChoixB.text =
                    I18n.DisplayText("ParticiperFedSalutNatDoneBtnPositif", true);
            }
        }


        // The report does not depend on which case was taken; only the character's name varies.
        rapport = I18n.DisplayText("ParticiperFedSalutNatParIA", true) + " " + I18n.DisplayText(pj.nom, true);

        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }


        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {

            // Rebuilt identically from the same keys and name.
            rapport = I18n.DisplayText("ParticiperFedSalutNatParIA", true) + " " + I18n.DisplayText(pj.nom, true);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }

            // Only the relation is sent in this method, after the public report.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;

    }


    /// <summary>
    /// Sponsoring friends: the character spends 1 energy and 1 partisan for a flat +10 relation,
    /// capped at 100, and moves to the association's location.
    /// </summary>
    public string paraineramis(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Partisans--;
        pj.Localisation = association.localization;

        association.RelationsInfluenceurs[pj] += 10;

        // The cap is applied right after the gain, so 95 becomes 100 rather than 105.
        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;

        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("paraineramisDone", true);


            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("paraineramisDoneBtn", true);
        }

        // Built in both modes from two text keys placed around the character's name.
        rapport = I18n.DisplayText("paraineramisParAI1", true) +
            I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("paraineramisParAI2", true);


        //Message privé si mode offline
        if (!dialogue)
        {
            // Filed on the association only when nothing was shown on screen.
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            // Partisans are sent as the new absolute count to all clients, this one included.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }

            // The relation is sent after the public report, already capped.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }




    /// <summary>
    /// Entryism: costs 1 energy and 1 partisan, gives +10 relation capped at 100, lowers the
    /// association's vitalite by 5 and installs the dissension action in the association's third
    /// slot.
    /// </summary>
    public string entrisme(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Partisans--;
        pj.Localisation = association.localization;

        association.RelationsInfluenceurs[pj] += 10;

        // This method puts no lower bound on vitalite. When online, the new value is sent with
        // SetVitalite at the end.
        association.vitalite -= 5;

        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;

        // The dissension prefab is first passed to UnsetSpecificAction and then written into
        // Action3, overwriting whatever that slot held.
        association.UnsetSpecificAction(DialoguesActions.conv.PrefabCreerDissensions);
        association.Action3 = DialoguesActions.conv.PrefabCreerDissensions;

        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("entrismeDone", true);


            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("entrismeDoneBtn", true);
        }
        else
        {
            // The report is built here only for dialogue false. With dialogue true and no network
            // it stays empty, so the method returns "" in that case.
            rapport = I18n.DisplayText("entrismeParAI1", true) +
            I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("entrismeParAI2", true);
        }


        //Message privé si mode offline
        if (!dialogue)
        {
            // With dialogue false the report was just built above, so a non-empty text is filed.
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            // Online, the report is built again so that the public reports and the return value
            // carry the text in dialogue mode too.
            rapport = I18n.DisplayText("entrismeParAI1", true) +
            I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("entrismeParAI2", true);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // Vitalite is sent as the already-reduced value to all clients.
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }



    /// <summary>
    /// Sowing dissension: costs 1 energy and 25 influence, gives the character +5 and then takes 5
    /// from every member, the character included, and cuts vitalite by 10. Example: a character at
    /// 98 is capped at 100 and ends at 95, and another member at 3 ends at 0.
    /// </summary>
    public string creerdissensions(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string rapport = "";

        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Influence -= 25;
        pj.Localisation = association.localization;

        association.RelationsInfluenceurs[pj] += 5;

        association.vitalite -= 10;

        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;

        // The keys are copied first so that the loop below walks a separate list while it writes
        // into RelationsInfluenceurs.
        List<PnjManager> pjListTemp = new List<PnjManager>();

        //ajouter tous les membres dans cette liste afin de changer leurs relations (boucle foreach impossible)
        foreach (KeyValuePair<PnjManager, int> pair in association.RelationsInfluenceurs)
        {
            pjListTemp.Add(pair.Key);
        }

        foreach (PnjManager up in pjListTemp)
        {
            // The acting character is in the dictionary too, so its earlier +5 is offset here
            // unless the cap above cut it.
            association.RelationsInfluenceurs[up] -= 5;

            // Every member is clamped to the range 0 to 100 after the drop. The upper clamp only
            // acts on a value that was already above 100 before this action.
            if (association.RelationsInfluenceurs[up] < 0)
                association.RelationsInfluenceurs[up] = 0;
            if (association.RelationsInfluenceurs[up] > 100)
                association.RelationsInfluenceurs[up] = 100;


            //Message synchro multi
            if (PhotonNetwork.IsConnected)
            {
                // Online, each member gets its own SetRelationsPJ call inside the loop. The acting
                // character's relation is sent once more after the loop.
                association.photonView.RPC("SetRelationsPJ", RpcTarget.All, up.nom, association.RelationsInfluenceurs[up]);
            }

        }
        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("creerdissensionsDone", true);


            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("creerdissensionsDoneBtn", true);
        }

        // The report carries no name and is the same in both modes.
        rapport = I18n.DisplayText("creerdissensionsParIA", true);


        //Message privé si mode offline
        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            // Influence and partisans are both sent as absolute values; this method leaves the
            // partisan count unchanged.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }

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
    /// Recruiting a few partisans: costs 1 energy and 5 influence and moves the character to the
    /// association. Partisans are then added by the first matching case: a union tied to the
    /// character's faction, a near-dead association, a charismatique or high-affinity character,
    /// and the default last.
    /// </summary>
    public string recruterpartisanspeu(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        //changement de statuts
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        pj.Energie--;
        pj.Influence -= 5;
        pj.Localisation = association.localization;

        // The relation is not changed in this method, so this cap only acts on a value already
        // above 100.
        if (association.RelationsInfluenceurs[pj] > 100)
            association.RelationsInfluenceurs[pj] = 100;

        if (dialogue)
        {
            //changer l'écran
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            //préparer l'affichage
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage dialogues par défaut
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Affinity is computed once up front and used only by the third case.
        int affinite = association.ScoreAffinite(pj);

        //recrutement dans les syndicats affiliés à la faction
        if (association.CPPunion && pj.faction.nom == "factionCommuniste"
            || association.GMDunion && pj.faction.nom == "factionRevolutionnaires")
        {
            // Because && binds tighter than ||, this case matches a CPPunion association with a
            // factionCommuniste character or a GMDunion association with a factionRevolutionnaires
            // character. Recruits start at 5, with +3 for charismatique and -3 for fade.
            int recrues = 5;

            if (pj.charismatique)
            {
                recrues += 3;
            }

            if (pj.fade)
            {
                recrues -= 3;
            }

            //bonus de grève
            if (association.enGreve && association.vitalite >= 75)
            {
                // A strike multiplies the recruits. A charismatique character at a striking
                // association with vitalite 80 gets (5+3)*5 = 40, and at vitalite 60 gets 24. A
                // fade character without charisma has 2 before the multiplier.
                recrues *= 5;
            }
            else if (association.enGreve)
            {
                recrues *= 3;
            }

            pj.Partisans += recrues;

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                    I18n.DisplayText("recruterpartisansSyndicatsDone", true) + recrues;

                DialoguesManager.manager.TexteChoixB.text =
                    I18n.DisplayText("recruterpartisanspeuDoneBtnA", true);
            }
        }
        else if (association.vitalite <= 10)
        {
            // With vitalite at 10 or below nothing is recruited; only the dialogue text changes.
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text =
                    I18n.DisplayText("recruterpartisanspeuDoneC", true);

                DialoguesManager.manager.TexteChoixB.text =
                    I18n.DisplayText("recruterpartisanspeuDoneBtnC", true);
            }
        }
        else if (pj.charismatique || affinite >= 2)
        {
            if (dialogue)
            {

                DialoguesManager.manager.TextePrincipal.text =
                    I18n.DisplayText("recruterpartisanspeuDoneA", true);


                DialoguesManager.manager.TexteChoixB.text =
                    I18n.DisplayText("recruterpartisanspeuDoneBtnA", true);
            }

            // Charisma or an affinity of at least 2 gives a flat 2 partisans, in both modes.
            pj.Partisans += 2;
        }
        else if (dialogue)
        {

            DialoguesManager.manager.TextePrincipal.text =
                I18n.DisplayText("recruterpartisanspeuDoneB", true);


            DialoguesManager.manager.TexteChoixB.text =
                I18n.DisplayText("recruterpartisanspeuDoneBtnB", true);

            // This last case is an else-if on dialogue, so the single partisan is added only when
            // dialogue is true. With dialogue false and no earlier case matching, nothing is
            // recruited.
            pj.Partisans++;
        }

        // The report is the same whichever case was taken.
        rapport = I18n.DisplayText("recruterpartisanspeuParIA1", true) + I18n.DisplayText(pj.nom, true) +
            " " + I18n.DisplayText("recruterpartisanspeuParIA2", true);


        //Message privé si mode offline
        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }

        //Message synchro multi
        if (PhotonNetwork.IsConnected)
        {
            // Influence and partisans go out as absolute values. The relation is not sent because
            // this method does not change it.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            //message public en fonction du perso
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.OthersBuffered, rapport);
            }
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        // Returns the report in both modes, built from the two text keys around the character's
        // name.
        return rapport;

    }

}
