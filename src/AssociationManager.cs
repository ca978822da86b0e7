using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;

public class AssociationManager : MonoBehaviourPunCallbacks
{
    public int vitalite = 100; //Vitalité de l'organisation

    //Fields d'associations communes à toutes les organisations
    public string nom;
    public Sprite logo;
    public string description;
    public string descriptionseuils;
    public Province localization;
    public Province AffiniteProvinciale;
    public string AffiniteMilieu = "";
    public string AffiniteEducation = "";
    public string AffiniteReligion = "";
    public bool AffiniteCommuniste;
    public bool AffiniteTriades;
    public bool AntiCommuniste;
    public bool Intellectuels;
    /// <summary>
    /// Relation scores are kept between 0 and 100 by the change methods, and the action tiers read
    /// them at the thresholds 5, 25, 50, 75 and 100.
    /// </summary>
    public Dictionary<PnjManager, int> RelationsInfluenceurs = new Dictionary<PnjManager, int>();
    public List<string> ListeRapports = new List<string>();
    public List<string> ListeRapportsMineurs = new List<string>();
    public List<PnjManager> ListeVisiteurs = new List<PnjManager>();

    [Header("Type d'organisation")]
    [Space(10)]
    // toggle pour organisation
    public bool factory;
    public bool district;
    public bool police;
    public bool military;
    public bool business;
    public bool underworld;
    public bool civic;
    public bool revolutionary;

    // Toggle pour status de l'organisation
    [Header("Etats de l'organisation")]
    [Space(10)]
    public bool enGreve;
    public bool scouted;
    public bool CPPcell;

    //for (unions)
    public bool CPPunion;
    public bool GLU;
    public bool GMDunion; //GMD: Guomindang

    //or (workers' organizations)
    public bool CPPindic;
    public bool GMDindic; //GMD: Guomindang

    //Companies
    public bool CCPswornBrothers;
    public bool DagouduiSquads;
    public bool PopularSchool;

    //Factory
    [Space(3)]
    public bool Wealthy;

    //Soviets
    public bool notCreated;
    public bool DelegateSent;
    public bool SovietCreated;

    [Space(3)]
    public bool SovietInterests;
    public bool JapaneseInterests;
    public bool UkInterests;
    public bool FranceInterests;
    public bool InternationalSettlement;

    public bool InShamble;

    //Urban Uprising steps
    [Header("Urban Uprising steps")]
    [Space(10)]
    public bool UprisingPlanner;
    [Space(10)]
    public bool provisionalMunicipality;
    public bool PropagandaBureau;
    public bool PaperForgery;
    public bool ExplosiveWorkshop;
    public bool BicycleEstafettes;
    public bool ClandestineHospital;
    public bool ArmoredTruckWorkshop;



    [Space(20)]
    //Precinct owner for Police
    public AssociationManager LinkedPrecinct;



    public GameObject OnMapBtn;
    public bool CtrlPressed; //au cas où on joue avec les raccourcis claviers
    public bool VPressed; //au cas où on joue avec les raccourcis claviers

    //Que doit on afficher ? Le niveau de relations ou le niveau de renseignement? pour la Special Branch
    [Header("Relation level or Intelligence level?")]
    [Space(10)]
    public bool DisplayIntelligenceInsteadOfRelation;
    public bool DisplayLoyaltyInsteadOfRelation;

    //ACTIONS
    [Header("Actions Possibles")]
    [Space(10)]

    //Action pour rentrer dans l'assoc tout court
    [Header("Actions Possibles pour rentrer dans l'assoc 0%")]
    [Space(10)]
    public GameObject Action0;
    public GameObject Action0bis;

    //actions de base quand 0% de relations
    [Header("Actions Possibles de base > 0%")]
    [Space(10)]
    public GameObject Action1;
    public GameObject Action2;
    public GameObject Action3;
    public GameObject Action4;
    public GameObject Action5;


    //actions bonus quand 5% de relations
    [Header("Actions Possibles 5% relations")]
    [Space(10)]
    public GameObject ActionBonus1;
    public GameObject ActionBonus2;

    //actions bonus quand 25% de relations
    [Header("Actions Possibles 25% relations")]
    [Space(10)]
    public GameObject ActionBonus3;
    public GameObject ActionBonus4;

    //actions bonus quand 50% de relations
    [Header("Actions Possibles 50% relations")]
    [Space(10)]
    public GameObject ActionBonus5;
    public GameObject ActionBonus6;

    //actions bonus quand 75% de relations
    [Header("Actions Possibles 75% relations")]
    [Space(10)]
    public GameObject ActionBonus7;
    public GameObject ActionBonus8;

    //actions bonus quand 100% de relations
    [Header("Actions Possibles 100% relations")]
    [Space(10)]
    public GameObject ActionBonus9;
    public GameObject ActionBonus10;
    public GameObject ActionBonus11;
    public GameObject ActionBonus12;

    [Header("Actions Recrutement Possibles")]
    [Space(10)]

    public int relationsActionRecrutement1;
    public UniteCombattante unitRecrut1;
    public GameObject ActionRecrutement1;

    [Header("Actions Possibles Temporairement")]
    [Space(10)]
    //action temporaire (qui doit être associée)
    public GameObject TemporaryAction1;
    public GameObject TemporaryAction2;

    [Header("Influenceurs")]
    [Space(10)]
    public Transform ListePnj;


    [Header("Map UI & Insurrection")]
    [Space(10)]
    public int nbreOfReportsread;
    public GameObject rapports;
    [Space(3)]
    public GameObject TutoArrow;
    public string TutoTitleTxt;
    public string TutoTxt;
    [Space(3)]
    public GameObject strikeIcon;
    [Space(3)]
    public bool fortified;
    public UniteCombattante OccupyingUnit;

    void Start()
    {
    }

    //Fonction pour lier les infos de l'assoc aux infos des pécos pour créer une liste
    public void GenerateDictionaryInfluencers()
    {
        // The influencer dictionary is only built while it is empty, so calling this again never
        // resets scores that are already there. Every child of ListePnj must carry a PnjManager
        // and appear only once, since Add throws on a duplicate key.
        if (RelationsInfluenceurs.Count <= 0)
        {
            foreach (Transform PJ in ListePnj)
            {
                RelationsInfluenceurs.Add(PJ.gameObject.GetComponent<PnjManager>(), 0);
            }


            // This counter is never read afterwards.
            int i = 0;

            foreach (KeyValuePair<PnjManager, int> entry in RelationsInfluenceurs)
            {
                i++;
            }
        }
    }

    //Fonction pour faire le score d'affinité entre un pnj et une association
    public int ScoreAffinite(PnjManager pj)
    {
        //intialiser score
        int ScoreAffinite = 0;

        // les criteres que je propose

        // PJ dans la province de l'association = +1
        if (AffiniteProvinciale == pj.province && AffiniteProvinciale != null)
        {
            ScoreAffinite++;
        }

        // PJ dans le même cercle social que l'association = +1
        if (AffiniteMilieu == pj.MilieuSocial && AffiniteMilieu != "")
            ScoreAffinite++;

        // PJ dans le même niveau d'instruction que l'association = +1
        if (AffiniteEducation == pj.Education && AffiniteEducation != "")
            ScoreAffinite++;

        // PJ même spiritualité que l'association = +1
        if (AffiniteReligion == pj.Spiritualite && AffiniteReligion != "")
            ScoreAffinite++;

        // PJ communise et association communiste = +1
        if (AffiniteCommuniste == pj.communiste && AffiniteCommuniste == true)
            ScoreAffinite++;

        //PJ tricad et Gang = +1
        if (AffiniteTriades == pj.triade && AffiniteTriades == true)
            ScoreAffinite++;

        // PJ Bourgeois et organisation ouvrière = -5
        if (AffiniteMilieu == "ouvrier")
        {
            if ((pj.MilieuSocial == "landlord" || pj.MilieuSocial == "bourgeois"))
            {
                ScoreAffinite -= 5;
            }
        }
        // PJ Ouvrier et organisation bourgeoise = -5
        else if (AffiniteMilieu == "landlord" || AffiniteMilieu == "bourgeois")
        {
            if (pj.MilieuSocial == "ouvrier")
            {
                ScoreAffinite -= 5;
            }
        }

        // PJ de la rue et organisation avec enseignement classique = -5
        if (AffiniteEducation == "rue" && pj.Education == "classique")
        {
            ScoreAffinite -= 5;
        }

        else if (AffiniteEducation == "classique" && pj.Education == "rue")
        {
            ScoreAffinite -= 5;
        }

        //PJ Communisant et association landlord ou bourgeoise ou ou ou = -5
        if (AffiniteCommuniste)
        {
            if (pj.MilieuSocial == "landlord" || pj.MilieuSocial == "bourgeois")
            {
                ScoreAffinite -= 5;
            }
        }

        // This reads pj.faction.nom, so a character without a faction makes this throw when
        // AntiCommuniste is set.
        if (AntiCommuniste && pj.faction.nom == "factionCommuniste")
        {
            ScoreAffinite -= 8;
        }

        //PJ anti-cec and  association anti-cec = +2
        if (AntiCommuniste && pj.AntiCommuniste)
            ScoreAffinite += 2;

        if (Intellectuels && pj.theorist)
        {
            ScoreAffinite += 3;

        }

        //return score
        return ScoreAffinite;
    }

    //Fonction pour récupérer la plus grand relation entre le pj et une faction dans l'association
    public int GetFactionMaxRelation(FactionManager faction)
    {
        // The result is 0 when no character of that faction is in the dictionary, which is the
        // same as a real relation of 0.
        int max = 0;
        List<PnjManager> keysCopy = new List<PnjManager>(); //Galère infinie car on modifie life le dictionnaire mais on peut pas faire foreach dessus car c'est un dictionnaire. BREF galère infinie.
        foreach (KeyValuePair<PnjManager, int> kvp in RelationsInfluenceurs) //copier les key du dictionnaire
        {
            keysCopy.Add(kvp.Key);
        }

        foreach (PnjManager pj in keysCopy)
        {
            if (pj.faction == faction)
            {
                if (RelationsInfluenceurs[pj] > max)
                {
                    max = RelationsInfluenceurs[pj];
                }
            }
        }

        return max;
    }


    //fonction pour faire blink les rapports et taskbar

    public void MakeReportBlink()
    {
        rapports.SetActive(value: true);
        //Blink the map taskbar
        rapports.GetComponent<Blink>().MakeBlink();
    }

    public void MakeArrowBlink()
    {
        //Blink the tutorial Flèche (if there is one on the map)
        if (TutoArrow != null)
        {
            TutoArrow.SetActive(value: true);
            TutoArrow.GetComponent<Blink>().MakeBlink();
        }
    }

    //Fonction pour ajouter des rapports locaux
    public void AddRapportMineur(string rapport)
    {
        ListeRapportsMineurs.Add(rapport);
        //Vérifier que la Reaction est suffisante auprès du voyageur
        if (GetFactionMaxRelation(GameSetUp.setup.PJ.faction) >= 25)
        {
            MakeReportBlink();
        }
    }

    //Fonction pour ajouter des rapports à l'organisation en question
    public void AddRapport(string rapport)
    {
        ListeRapports.Add(rapport);
        MakeReportBlink();

    }

    //Fonction pour reset tout actions
    public void ResetAllActions()
    {
        // Temporary actions are not cleared here, while the recruitment unit is.
        Action0 = null;
        Action0bis = null;
        Action1 = null;
        Action2 = null;
        Action3 = null;
        Action4 = null;
        Action5 = null;
        ActionBonus1 = null;
        ActionBonus2 = null;
        ActionBonus3 = null;
        ActionBonus4 = null;
        ActionBonus5 = null;
        ActionBonus6 = null;
        ActionBonus7 = null;
        ActionBonus8 = null;
        ActionBonus9 = null;
        ActionBonus10 = null;
        ActionBonus11 = null;
        ActionBonus12 = null;

        unitRecrut1 = null;
        ActionRecrutement1 = null;
    }

    //fonction pour update la liste des visiteurs de l'organisation
    public void AddVisiteur(PnjManager visiteur)
    {
        // A visitor is added only once, and it is added locally before the RPC, which goes to
        // others only so that no copy is added twice.
        bool pjalreadyinlist = false;
        //Vérifier qu'il n'est pas déjà dans la lise des visiteurs
        foreach (PnjManager PJ in ListeVisiteurs)
        {
            if (PJ == visiteur)
            {
                pjalreadyinlist = true;
            }
        }
        if (pjalreadyinlist == false)
        {
            // Visitors travel over the network by GameObject name, so names must be unique in the
            // scene for GameObject.Find to resolve the same character on every client.
            SetVisiteur(visiteur.nom);
            if (PhotonNetwork.IsConnected == true)
            {
                base.photonView.RPC("SetVisiteur", RpcTarget.Others, visiteur.nom);
            }

        }
    }

    //fonction pour update les relations d'un PJ True Friendship
    [PunRPC]
    void SetRelationsPJ(string nom, int score)
    {
        // The character is found by its GameObject name, and the entry is created if that
        // character was not a key yet.
        PnjManager PJvariant = GameObject.Find(nom).GetComponent<PnjManager>();
        RelationsInfluenceurs[PJvariant] = score;
    }

    //fonction pour update la liste des visiteurs de l'organisation
    [PunRPC]
    public void SetVisiteur(string nomvisiteur)
    {
        PnjManager visiteur = GameObject.Find(nomvisiteur).GetComponent<PnjManager>();
        ListeVisiteurs.Add(visiteur);

        //Vérifier s'il est surveillé pour afficher un rapport
        foreach (PnjManager PJ in ListeVisiteurs)
        {
            foreach (PnjManager PJsurveille in GameSetUp.setup.PJ.faction.ShadowedCharacters)
            {
                if (PJsurveille == PJ)
                {
                    bool textalreadyinlist = false; //check if we already have this report to avoid spam
                    string text = (I18n.DisplayText("shadowingreportA", true) + "<color=yellow> " + I18n.DisplayText(PJ.nom, true) + "</color> " + I18n.DisplayText("shadowingreportB", true));
                    Debug.Log(text);
                    foreach (string rapport in ListeRapports)
                    {
                        if (rapport == text)
                        {
                            textalreadyinlist = true;
                        }
                    }
                    if (textalreadyinlist == false)
                    {
                        ListeRapports.Add(text);
                    }
                }
            }
        }
    }

    //fonction pour faire un rapport mineur en multijoueur
    [PunRPC]
    public void SetMinorReport(string rapport)
    {
        // This tests the local player's own relation rather than the faction's best, and
        // AddRapportMineur already blinks when the faction test passes, so the report can blink
        // twice.
        if (RelationsInfluenceurs[GameSetUp.setup.PJ] >= 25)
        {
            AddRapportMineur(rapport);
            MakeReportBlink();
        }
    }

    //fonction pour faire un rapport majeur en multijoueur
    [PunRPC]
    public void SetMajorReport(string rapport)
    {
        AddRapport(rapport);
        MakeReportBlink();
    }

    //fonction pour update la vitalité d'une organisation
    [PunRPC]
    void SetVitalite(int score)
    {
        vitalite = score;
    }

    //fonction pour update le status InShamble d'une organisation
    [PunRPC]
    void SetInShamble(bool isInShamble)
    {
        InShamble = isInShamble;
    }

    //fonction pour update le status de grève dans une organisation
    [PunRPC]
    public void SetGreve(bool isGreve)
    {
        enGreve = isGreve;

        if (strikeIcon != null)
        {
            if (isGreve)
            { //setactive the strike on the map
                strikeIcon.SetActive(true);
                // An icon left at scale 0 on x is given its default size of 1.5 so that activating
                // it actually shows it.
                if (strikeIcon.transform.localScale.x == 0)
                {
                    strikeIcon.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                }
            }
        }
        if (strikeIcon != null)
        {
            if (isGreve == false && strikeIcon != null)
            { //turn off the icon		
                strikeIcon.SetActive(false);
            }

        }


    }

    //fonction pour update le status de DagouduiSquads dans une organisation
    [PunRPC]
    public void SetDagouduiSquads(bool isDagouduiSquads)
    {
        DagouduiSquads = isDagouduiSquads;
    }

    //fonction pour update le status de la cellule parti communiste dans une organisation
    [PunRPC]
    public void SetCPPcell(bool isCPPcell)
    {
        CPPcell = isCPPcell;
    }

    //fonction pour update le status du syndicat parti communiste dans une organisation
    [PunRPC]
    public void SetCPPunion(bool isCPPunion)
    {
        CPPunion = isCPPunion;
    }

    //fonction pour update le status du syndicat parti nationaliste dans une organisation
    [PunRPC]
    public void SetGMDunion(bool isGMDunion)
    {
        GMDunion = isGMDunion;
    }

    //fonction pour update le status de l'indic parti communiste dans une organisation
    [PunRPC]
    void SetCPPindic(bool isCPPindic)
    {
        CPPindic = isCPPindic;
    }

    //fonction pour update le status de l'indic parti nationaliste dans une organisation
    [PunRPC]
    void SetGMDindic(bool isGMDindic)
    {
        GMDindic = isGMDindic;
    }



    //fonction pour update le status de délégué envoyé dans une organisation
    [PunRPC]
    void SetDelegateSent(bool isDelegateSent)
    {
        DelegateSent = isDelegateSent;
    }


    //fonction pour update le status de soviet créé dans une organisation
    [PunRPC]
    void SeSovietCreated(bool isSovietCreated)
    {
        SovietCreated = isSovietCreated;
    }


    //fonction pour unset une action
    [PunRPC]
    public void UnsetAction(string action)
    {
        // Each name clears one slot and stops, and a name that matches none of them does nothing.
        if (action == "Action0") { Action0 = null; return; }
        if (action == "Action0bis") { Action0bis = null; return; }
        if (action == "TemporaryAction1") { TemporaryAction1 = null; return; }
        if (action == "TemporaryAction2") { TemporaryAction2 = null; return; }
        // This string begins with a space, so a plain "ActionRecrutement1" sent here matches
        // nothing; TestIfAction uses the same spaced string.
        if (action == " ActionRecrutement1") { ActionRecrutement1 = null; return; }

        if (action == "Action1") { Action1 = null; return; }
        if (action == "Action2") { Action2 = null; return; }
        if (action == "Action3") { Action3 = null; return; }
        if (action == "Action4") { Action4 = null; return; }
        if (action == "Action5") { Action5 = null; return; }

        if (action == "ActionBonus1") { ActionBonus1 = null; return; }
        if (action == "ActionBonus2") { ActionBonus2 = null; return; }
        if (action == "ActionBonus3") { ActionBonus3 = null; return; }
        if (action == "ActionBonus4") { ActionBonus4 = null; return; }
        if (action == "ActionBonus5") { ActionBonus5 = null; return; }
        if (action == "ActionBonus6") { ActionBonus6 = null; return; }
        if (action == "ActionBonus7") { ActionBonus7 = null; return; }
        if (action == "ActionBonus8") { ActionBonus8 = null; return; }
        if (action == "ActionBonus9") { ActionBonus9 = null; return; }
        if (action == "ActionBonus10") { ActionBonus10 = null; return; }
        if (action == "ActionBonus11") { ActionBonus11 = null; return; }
        if (action == "ActionBonus12") { ActionBonus12 = null; return; }
    }

    public void UnsetSpecificAction(GameObject action)
    {
        // Every slot holding this object is cleared, so one action stored in several slots goes
        // out of all of them.
        if (Action0 == action) { Action0 = null; }
        if (Action0bis == action) { Action0bis = null; }
        if (TemporaryAction1 == action) { TemporaryAction1 = null; }
        if (TemporaryAction2 == action) { TemporaryAction2 = null; }
        if (ActionRecrutement1 == action) { ActionRecrutement1 = null; }

        if (Action1 == action) { Action1 = null; }
        if (Action2 == action) { Action2 = null; }
        if (Action3 == action) { Action3 = null; }
        if (Action4 == action) { Action4 = null; }
        if (Action5 == action) { Action5 = null; }

        if (ActionBonus1 == action) { ActionBonus1 = null; }
        if (ActionBonus2 == action) { ActionBonus2 = null; }
        if (ActionBonus3 == action) { ActionBonus3 = null; }
        if (ActionBonus4 == action) { ActionBonus4 = null; }
        if (ActionBonus5 == action) { ActionBonus5 = null; }
        if (ActionBonus6 == action) { ActionBonus6 = null; }
        if (ActionBonus7 == action) { ActionBonus7 = null; }
        if (ActionBonus8 == action) { ActionBonus8 = null; }
        if (ActionBonus9 == action) { ActionBonus9 = null; }
        if (ActionBonus10 == action) { ActionBonus10 = null; }
        if (ActionBonus11 == action) { ActionBonus11 = null; }
        if (ActionBonus12 == action) { ActionBonus12 = null; }

    }

    //fonction pour unset une action pour tous les personnages d'une faction donnée
    [PunRPC]
    public void UnsetSpecificActionForAll(string action)
    {
        // Matching goes by GameObject name, so this works across clients, where references differ
        // but the names stay the same.
        if (Action0 != null && Action0.name == action) { Action0 = null; }
        if (Action0bis != null && Action0bis.name == action) { Action0bis = null; }
        if (TemporaryAction1 != null && TemporaryAction1.name == action) { TemporaryAction1 = null; }
        if (TemporaryAction2 != null && TemporaryAction2.name == action) { TemporaryAction2 = null; }
        if (ActionRecrutement1 != null && ActionRecrutement1.name == action) { ActionRecrutement1 = null; }

        if (Action1 != null && Action1.name == action) { Action1 = null; }
        if (Action2 != null && Action2.name == action) { Action2 = null; }
        if (Action3 != null && Action3.name == action) { Action3 = null; }
        if (Action4 != null && Action4.name == action) { Action4 = null; }
        if (Action5 != null && Action5.name == action) { Action5 = null; }

        if (ActionBonus1 != null && ActionBonus1.name == action) { ActionBonus1 = null; }
        if (ActionBonus2 != null && ActionBonus2.name == action) { ActionBonus2 = null; }
        if (ActionBonus3 != null && ActionBonus3.name == action) { ActionBonus3 = null; }
        if (ActionBonus4 != null && ActionBonus4.name == action) { ActionBonus4 = null; }
        if (ActionBonus5 != null && ActionBonus5.name == action) { ActionBonus5 = null; }
        if (ActionBonus6 != null && ActionBonus6.name == action) { ActionBonus6 = null; }
        if (ActionBonus7 != null && ActionBonus7.name == action) { ActionBonus7 = null; }
        if (ActionBonus8 != null && ActionBonus8.name == action) { ActionBonus8 = null; }
        if (ActionBonus9 != null && ActionBonus9.name == action) { ActionBonus9 = null; }
        if (ActionBonus10 != null && ActionBonus10.name == action) { ActionBonus10 = null; }
        if (ActionBonus11 != null && ActionBonus11.name == action) { ActionBonus11 = null; }
        if (ActionBonus12 != null && ActionBonus12.name == action) { ActionBonus12 = null; }
    }

    //fonction pour unset une action pour tous les personnages d'une faction donnée
    [PunRPC]
    public void UnsetActionForCharactersFromFaction(string faction, string action)
    {
        // Only the clients whose local character belongs to the named faction clear the slot.
        if (GameSetUp.setup.PJ.faction.nom == faction)
        {
            UnsetAction(action);
        }
    }


    //fonction pour checker que l'action rentrée en parameter est bien du bon type
    public bool TestIfAction(string action)
    {
        bool istype = false;

        if (action == "Action0") { istype = true; }
        else if (action == "Action0bis") { istype = true; }
        else if (action == "TemporaryAction1") { istype = true; }
        else if (action == "TemporaryAction2") { istype = true; }
        else if (action == " ActionRecrutement1") { istype = true; }

        else if (action == "Action1") { istype = true; }
        else if (action == "Action2") { istype = true; }
        else if (action == "Action3") { istype = true; }
        else if (action == "Action4") { istype = true; }
        else if (action == "Action5") { istype = true; }

        else if (action == "ActionBonus1") { istype = true; }
        else if (action == "ActionBonus2") { istype = true; }
        else if (action == "ActionBonus3") { istype = true; }
        else if (action == "ActionBonus4") { istype = true; }
        else if (action == "ActionBonus5") { istype = true; }
        else if (action == "ActionBonus6") { istype = true; }
        else if (action == "ActionBonus7") { istype = true; }
        else if (action == "ActionBonus8") { istype = true; }
        else if (action == "ActionBonus9") { istype = true; }
        else if (action == "ActionBonus10") { istype = true; }
        else if (action == "ActionBonus11") { istype = true; }//Pas de bonus12 à ce jour (c'est pour l'IRA normalement)

        return istype;
    }

    //Fonction pour créer une association
    [PunRPC]
    public void CreateAssociation()
    {
        //Affichage de l'association sur la carte
        notCreated = false;

        //Assigner les actions
        if (Action0 == SetUpAssociations.setup.FoundAssociation)
        {
            Action0 = SetUpAssociations.setup.Entrisme;
        }
    }



    //fonction pour unset une action pour tous les personnages d'une faction donnée
    [PunRPC]
    public void DesactivateActionForAllCharactersFromFaction(string faction, string action)
    {
        // The receiving client only acts when its local character is in the named faction, and
        // then clears the slot for every player; offline it does nothing at all.
        if (GameSetUp.setup.PJ.faction.nom == faction)
        {
            if (PhotonNetwork.IsConnected == true)
            {
                base.photonView.RPC("UnsetAction", RpcTarget.All, action); //mettre à jour l'affichage de l'assoc si c'est en multi
            }
        }
    }


    //set up "Provisional municipality" for Urban uprising
    [PunRPC]
    public void Set_provisionalMunicipality(bool state)
    {
        provisionalMunicipality = state;
    }

    //set up "PropagandaBureau" for Urban uprising
    [PunRPC]
    public void Set_PropagandaBureau(bool state)
    {
        PropagandaBureau = state;
    }

    //set up "PaperForgery" for Urban uprising
    [PunRPC]
    public void Set_PaperForgery(bool state)
    {
        PaperForgery = state;
    }


    //set up "ExplosiveWorkshop" for Urban uprising
    [PunRPC]
    public void Set_ExplosiveWorkshop(bool state)
    {
        ExplosiveWorkshop = state;
    }

    //set up "BicycleEstafettes" for Urban uprising
    [PunRPC]
    public void Set_BicycleEstafettes(bool state)
    {
        BicycleEstafettes = state;
    }

    //set up "ClandestineHospital" for Urban uprising
    [PunRPC]
    public void Set_ClandestineHospital(bool state)
    {
        ClandestineHospital = state;
    }

    //set up "ArmoredTruckWorkshop" for Urban uprising
    [PunRPC]
    public void Set_ArmoredTruckWorkshop(bool state)
    {
        ArmoredTruckWorkshop = state;
    }






    //fonction pour update la relation auprès de tout les pj d'une faction spécifique dans les organisations
    public void ChangeRelationWithAllCharactersFromFaction(string faction, int variation)
    {
        // The keys are copied into a list first because writing to the dictionary while
        // enumerating it directly would throw an exception.
        List<PnjManager> keysCopy = new List<PnjManager>(); //Galère infinie car on modifie life le dictionnaire mais on peut pas faire foreach dessus car c'est un dictionnaire. BREF galère infinie.
        foreach (KeyValuePair<PnjManager, int> kvp in RelationsInfluenceurs) //copier les key du dictionnaire
        {
            keysCopy.Add(kvp.Key);
        }

        foreach (PnjManager PJ in keysCopy) //chercher tous les PJ dans la faction en question
        {
            // Characters with no faction are skipped here, whereas
            // ChangeRelationWithAllCharactersFromFactionInLocalization reads PJ.faction.nom
            // without this null check.
            if (PJ.faction != null)
            {
                if (PJ.faction.nom == faction) //chercher tous les PJ dans la faction en question
                {

                    // Each change is clamped to 0 to 100 and then pushed to every client with
                    // SetRelationsPJ, which includes this one, so this client also gets the same
                    // value again through the RPC.
                    RelationsInfluenceurs[PJ] = RelationsInfluenceurs[PJ] + variation; //update la relation du PJ	


                    if (RelationsInfluenceurs[PJ] < 0)
                    {
                        RelationsInfluenceurs[PJ] = 0;
                    }
                    if (RelationsInfluenceurs[PJ] > 100)
                    {
                        RelationsInfluenceurs[PJ] = 100;
                    }

                    //change the relation for all Player
                    if (PhotonNetwork.IsConnected == true)
                    {
                        base.photonView.RPC("SetRelationsPJ", RpcTarget.All, PJ.nom, RelationsInfluenceurs[PJ]);
                    }
                }
            }
        }
    }

    public void ChangeRelationWithOtherCharactersFromFaction(PnjManager pj, int variation)
    {
        List<PnjManager> keysCopy = new List<PnjManager>(); //Galère infinie car on modifie life le dictionnaire mais on peut pas faire foreach dessus car c'est un dictionnaire. BREF galère infinie.
        foreach (KeyValuePair<PnjManager, int> kvp in RelationsInfluenceurs) //copier les key du dictionnaire
        {
            keysCopy.Add(kvp.Key);
        }

        foreach (PnjManager OtherPj in keysCopy) //chercher tous les PJ dans la faction en question
        {
            // Every other character of the same faction as pj is changed, and pj itself is always
            // left untouched.
            if (OtherPj.faction == pj.faction)
            {
                if (OtherPj != pj)
                {
                    RelationsInfluenceurs[OtherPj] = RelationsInfluenceurs[OtherPj] + variation; //update la relation du PJ	

                    if (RelationsInfluenceurs[OtherPj] < 0)
                    {
                        RelationsInfluenceurs[OtherPj] = 0;
                    }
                    if (RelationsInfluenceurs[OtherPj] > 100)
                    {
                        RelationsInfluenceurs[OtherPj] = 100;
                    }

                    //change the relation for all Player
                    if (PhotonNetwork.IsConnected == true)
                    {
                        base.photonView.RPC("SetRelationsPJ", RpcTarget.All, OtherPj.nom, RelationsInfluenceurs[OtherPj]);
                    }
                }
            }

        }
    }

    //fonction pour update la relation auprès de tout les pj d'une faction spécifique dans les organisations, mais seulement si c'est dans la localisation en question
    public void ChangeRelationWithAllCharactersFromFactionInLocalization(string faction, int variation)
    {
        List<PnjManager> keysCopy = new List<PnjManager>(); //Galère infinie car on modifie life le dictionnaire mais on peut pas faire foreach dessus car c'est un dictionnaire. BREF galère infinie.
        foreach (KeyValuePair<PnjManager, int> kvp in RelationsInfluenceurs) //copier les key du dictionnaire
        {
            keysCopy.Add(kvp.Key);
        }

        foreach (PnjManager PJ in keysCopy) //chercher tous les PJ dans la faction en question
        {
            // Only characters in the same faction that also stand in this organisation's
            // localization are changed.
            if (PJ.faction.nom == faction && PJ.Localisation == localization)
            {
                RelationsInfluenceurs[PJ] = RelationsInfluenceurs[PJ] + variation; //update la relation du PJ	


                if (RelationsInfluenceurs[PJ] < 0)
                {
                    RelationsInfluenceurs[PJ] = 0;
                }
                if (RelationsInfluenceurs[PJ] > 100)
                {
                    RelationsInfluenceurs[PJ] = 100;
                }

                //change the relation for all Player
                if (PhotonNetwork.IsConnected == true)
                {
                    base.photonView.RPC("SetRelationsPJ", RpcTarget.All, PJ.nom, RelationsInfluenceurs[PJ]);
                }
            }
        }
    }
    #region CHANGE_RELATION

    //FONCTION POUR CHANGE LA RELATION D'UNE ORGANISATION AVEC UN JOUEUR X OU Y
    public void ChangeRelation(PnjManager pj, int change)
    {
        // Clamp keeps the relation within 0 to 100; for example 90 plus 25 is stored as 100, and
        // 10 minus 30 as 0. The key must already be in the dictionary, otherwise the indexer
        // throws.
        RelationsInfluenceurs[pj] = Mathf.Clamp((RelationsInfluenceurs[pj] += change), 0, 100);
    }
    #endregion

    //fonction pour modifier une action par une autre
    public void ChangeActionForAnother(GameObject oldaction, GameObject newaction)
    {
        // These lines form separate if/else chains: at most one slot is replaced in each of the
        // pairs Action0/Action0bis and TemporaryAction1/TemporaryAction2, plus ActionRecrutement1,
        // and one in Action1 through ActionBonus12, so any later slot holding the same object
        // keeps it.
        if (Action0 == oldaction) { Action0 = newaction; }
        else if (Action0bis == oldaction) { Action0bis = newaction; }
        if (TemporaryAction1 == oldaction) { TemporaryAction1 = newaction; }
        else if (TemporaryAction2 == oldaction) { TemporaryAction2 = newaction; }
        if (ActionRecrutement1 == oldaction) { ActionRecrutement1 = newaction; }

        if (Action1 == oldaction) { Action1 = newaction; }
        else if (Action2 == oldaction) { Action2 = newaction; }
        else if (Action3 == oldaction) { Action3 = newaction; }
        else if (Action4 == oldaction) { Action4 = newaction; }
        else if (Action5 == oldaction) { Action5 = newaction; }

        else if (ActionBonus1 == oldaction) { ActionBonus1 = newaction; }
        else if (ActionBonus2 == oldaction) { ActionBonus2 = newaction; }
        else if (ActionBonus3 == oldaction) { ActionBonus3 = newaction; }
        else if (ActionBonus4 == oldaction) { ActionBonus4 = newaction; }
        else if (ActionBonus5 == oldaction) { ActionBonus5 = newaction; }
        else if (ActionBonus6 == oldaction) { ActionBonus6 = newaction; }
        else if (ActionBonus7 == oldaction) { ActionBonus7 = newaction; }
        else if (ActionBonus8 == oldaction) { ActionBonus8 = newaction; }
        else if (ActionBonus9 == oldaction) { ActionBonus9 = newaction; }
        else if (ActionBonus10 == oldaction) { ActionBonus10 = newaction; }
        else if (ActionBonus11 == oldaction) { ActionBonus11 = newaction; }
        else if (ActionBonus12 == oldaction) { ActionBonus12 = newaction; }
    }


    //fonction pour avoir le nombre d'actions disponibles par carte pour le joueur
    public int CountActionsCurrentCharacter()
    {
        int actionCount = 0;

        // A map button scaled to 0 on x counts as hidden, and a hidden or missing button always
        // yields 0 actions.
        if (OnMapBtn != null && OnMapBtn.transform.localScale.x > 0)
        {
            PnjManager pj = GameSetUp.setup.PJ;
            if (TemporaryAction1 != null && TemporaryAction1.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
            if (TemporaryAction2 != null && TemporaryAction2.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
            // The recruitment action only counts when the relation reaches
            // relationsActionRecrutement1 and the unit to recruit exists and has no Controller
            // yet.
            if (ActionRecrutement1 != null && RelationsInfluenceurs[pj] >= relationsActionRecrutement1 && unitRecrut1 != null && unitRecrut1.Controller == null && ActionRecrutement1.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
            // The tiers are cumulative thresholds, not bands: a relation of 60 counts the 50, 25
            // and 5 bonus actions plus Action1 to Action5, while Action0 and Action0bis only count
            // at a relation of 0 or below.
            if (RelationsInfluenceurs.Count > 0 && pj != null)
            {
                if (RelationsInfluenceurs[pj] >= 100 && ActionBonus9 != null && ActionBonus9.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 100 && ActionBonus10 != null && ActionBonus10.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 100 && ActionBonus11 != null && ActionBonus11.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 100 && ActionBonus12 != null && ActionBonus12.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }

                if (RelationsInfluenceurs[pj] >= 75 && ActionBonus7 != null && ActionBonus7.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 75 && ActionBonus8 != null && ActionBonus8.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }

                if (RelationsInfluenceurs[pj] >= 50 && ActionBonus5 != null && ActionBonus5.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 50 && ActionBonus6 != null && ActionBonus6.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }

                if (RelationsInfluenceurs[pj] >= 25 && ActionBonus3 != null && ActionBonus3.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 25 && ActionBonus4 != null && ActionBonus4.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }

                if (RelationsInfluenceurs[pj] >= 5 && ActionBonus1 != null && ActionBonus1.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] >= 5 && ActionBonus2 != null && ActionBonus2.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] <= 0 && Action0 != null && Action0.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] <= 0 && Action0bis != null && Action0bis.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] > 0 && Action1 != null && Action1.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] > 0 && Action2 != null && Action2.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] > 0 && Action3 != null && Action3.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] > 0 && Action4 != null && Action4.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
                if (RelationsInfluenceurs[pj] > 0 && Action5 != null && Action5.GetComponent<ActionBtn>().testInteractable(this, false) == true) { actionCount++; }
            }


            // When the organisation sits in another location than the player's character, the
            // count computed above is thrown away: it becomes 1 if travelling there is possible,
            // otherwise 0, so the map shows whether the trip can be made rather than the local
            // actions.
            if (localization != GameSetUp.setup.PJ.Localisation)
            {
                SetUpAssociations.setup.Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(localization);
                // Both the energy cost and the money cost equal the travel distance, and money is
                // only charged when that distance is above 2; for example a distance of 3 costs 3
                // energy and 3 money, while a distance of 2 costs 2 energy and no money.
                SetUpAssociations.setup.Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(localization).ToString();
                if (ActionsManager.manager.SetTravelDistance(localization) > 2)
                {
                    SetUpAssociations.setup.Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(localization);
                }
                else
                {
                    SetUpAssociations.setup.Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                }

                if (SetUpAssociations.setup.Voyager.GetComponent<ActionBtn>().testInteractable(null, true))
                {
                    actionCount = 1;
                }
                else { actionCount = 0; }
            }
        }




        return actionCount;
    }

    private void Update()
    {
        // Alt and Control both set CtrlPressed, so either key shows the action count on the map.
        if (Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
        {
            CtrlPressed = true;
        }

        // Releasing any one of the four keys clears the flag, even if another of them is still
        // held down.
        if (Input.GetKeyUp(KeyCode.LeftAlt) || Input.GetKeyUp(KeyCode.RightAlt) || Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl))
        {
            CtrlPressed = false;
            if (OnMapBtn != null && OnMapBtn.GetComponent<GenerateActionsAssociations>() != null && OnMapBtn.GetComponent<GenerateActionsAssociations>().DisplaynbreActions != null)
            {
                OnMapBtn.GetComponent<GenerateActionsAssociations>().DisplaynbreActions.SetActive(false);
            }
        }

        // The V shortcut is ignored while the chat panel is open, so typing a V in chat does not
        // open the influence view; releasing V is not filtered, so the view always closes on key
        // up.
        if (Input.GetKeyDown(KeyCode.V) && NavigationManager.manager.ChatPanel.activeInHierarchy == false)
        {
            VPressed = true;
            NavigationManager.manager.infobulleUnframed.SetActive(true);
            NavigationManager.manager.infobulleUnframed.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            NavigationManager.manager.zoneTexteInfobulleUnframed.text = I18n.DisplayText("ShowVitality", true);
        }

        if (Input.GetKeyUp(KeyCode.V))
        {
            VPressed = false;
            if (OnMapBtn != null && OnMapBtn.GetComponent<GenerateActionsAssociations>() != null && OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone != null)
            {
                OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.SetActive(false);
                // The influence zone is scaled down to 0 as well as deactivated, which matches the
                // vitality 0 case below.
                OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0, 0, 1);
            }
            NavigationManager.manager.infobulleUnframed.SetActive(false);
        }

        if (CtrlPressed && OnMapBtn != null && OnMapBtn.GetComponent<GenerateActionsAssociations>() != null && OnMapBtn.GetComponent<GenerateActionsAssociations>().DisplaynbreActions != null && OnMapBtn.GetComponent<GenerateActionsAssociations>().nbreActions != null)
        {
            // CountActionsCurrentCharacter runs its whole test again on the next line just to fill
            // in the text, so the count is computed twice per frame while the key is held.
            if (CountActionsCurrentCharacter() > 0)
            {
                OnMapBtn.GetComponent<GenerateActionsAssociations>().DisplaynbreActions.SetActive(true);
                OnMapBtn.GetComponent<GenerateActionsAssociations>().nbreActions.text = CountActionsCurrentCharacter().ToString();
            }
            else { OnMapBtn.GetComponent<GenerateActionsAssociations>().DisplaynbreActions.SetActive(false); }
        }

        //if V is pressed and there is a sprite, change the alpha
        if (VPressed && OnMapBtn != null && OnMapBtn.GetComponent<GenerateActionsAssociations>() != null && OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone != null)
        {
            // Vitality maps to scale and transparency in steps of about ten: for example 85 gives
            // scale 0.8 at alpha 0.55, and every value from 1 to 49 shares scale 0.4 with alpha
            // dropping from 0.3 to 0.1; zero or less hides the zone.
            if (vitalite > 0)
            {
                OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.SetActive(true);
                // This opaque colour is always overwritten by one of the branches below whenever
                // vitality is at least 1.
                OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 1f);
                //Grande influence
                if (vitalite >= 90)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(1, 1, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.6f);
                }
                else if (vitalite >= 80)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.55f);
                }
                else if (vitalite >= 70)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.5f);
                }
                else if (vitalite >= 60)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.45f);
                }
                else if (vitalite >= 50)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.4f);
                }
                else if (vitalite >= 40)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.3f);
                }
                else if (vitalite >= 20)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.2f);
                }
                else if (vitalite >= 1)
                {
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                    OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0f, 0.16f, 0.1f);
                }
            }
            else { OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.SetActive(false); OnMapBtn.GetComponent<GenerateActionsAssociations>().InfluenceZone.transform.localScale = new Vector3(0, 0, 1); }
        }
    }
}
