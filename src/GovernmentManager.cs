/*
 * Tracks one in-game government: its capital, controlling faction, active flag, office posts and
 * per-bloc influence scores that feed a pie-chart component. GetFactionsWeight zeroes every score,
 * then sums post weights into blocs using rules chosen by which known government this instance is,
 * and copies the sums onto camembos. RefreshCamembos chains that with drawing and network syncing.
 * ChangeGovController handles a change of controlling faction: it makes post holders defect, go
 * into exile or just lose their posts, builds a localized report, queues it as a dialogue and
 * pushes the controller, a post reset and the report to the other clients through Photon RPCs. The
 * post-filling helpers pick the most loyal eligible character.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System;
using Photon.Pun;

/// <summary>
/// Derives from MonoBehaviourPunCallbacks so it has the photonView used by the [PunRPC] methods
/// below; those RPCs are addressed by name string, so renaming one of those methods breaks its
/// calls.
/// </summary>
public class GovernmentManager : MonoBehaviourPunCallbacks {



    



    public string nom;
    /// <summary>
    /// Capital district; its LinkedCity decides which post holders are exiled when control changes.
    /// </summary>
    public ProvinceSpots Capitale;
    /// <summary>
    /// Faction running this government; it is set to null when control goes to a faction that
    /// recognizes another government, and several methods skip work while it is null.
    /// </summary>
    public FactionManager Controller;
    public Sprite Logo;
    /// <summary>
    /// ChangeGovController does its main work only while this is true; it is cleared in the third
    /// and fallback cases there, and set again when a recognizing faction takes over.
    /// </summary>
    public bool isActive;


    [Space(10)]
    [Header("Party Titles & Jobs")]
    [Space(10)]

    [Header ("Influences")]
    public float Communists;
    /// <summary>
    /// Sums of post weights written only by GetFactionsWeight; Communists is filled for Canton and
    /// Wuhan, and Left, Center and Right for Canton, Wuhan and Nanjing.
    /// </summary>
    public float Left;
    public float Center;
    public float Right;
    [Space(5)]
    public float Federalist;
    /// <summary>
    /// Federalist, GMDloyalists and LegitimateOfficials are filled only for the 1920 Canton
    /// government.
    /// </summary>
    public float GMDloyalists;
    public float LegitimateOfficials;
    [Space(5)]
    public float Joueur;
    /// <summary>
    /// Joueur, MajorCliques and Officials are filled for Peking; MajorCliques, Officials and Others
    /// for Anguo.
    /// </summary>
    public float MajorCliques;
    public float Officials;
    public float Others;
    [Space(5)]
    public float Guangxi;
    /// <summary>
    /// Guangxi, Guominjun and Shanxi are filled only for Nanjing.
    /// </summary>
    public float Guominjun;
    public float Shanxi;

    /// <summary>
    /// Pie-chart component that receives a copy of the scores; RefreshCamembos calls SetValues on
    /// it to draw them.
    /// </summary>
    [Space(5)]
    public Camembert camembos;

    /// <summary>
    /// Office posts; each record has a post name, a holder pj that may be null and a postweight
    /// summed by GetFactionsWeight.
    /// </summary>
    [Space(10)]
    public List<GovPostManagement> GovernmentPositions;

    /// <summary>
    /// Last report text built by ChangeGovController, or received from another client in
    /// AddDialogue.
    /// </summary>
    [Space(10)]
    public string ChangeGovRapport;

    /// <summary>
    /// Dialogue key queued in ListDialogues whenever a change report is produced or received.
    /// </summary>
    [Space(5)]
    public string EventNameChangeGov;




    // Start is called before the first frame update
    void Start() {


    }

    /// <summary>
    /// Scans every in-game faction and keeps those whose recognizedGovernment is this instance;
    /// returns an empty list when none match.
    /// </summary>
    public List<FactionManager> GetListAffiliatedFactions() {
     
        List<FactionManager> ListFaction = new List<FactionManager>();

        foreach (FactionManager f in ListManager.manager.GetListInGameFactions()) {
            if (f.recognizedGovernment == this) {
                ListFaction.Add(f);
            }
        }
            


        return ListFaction;
    }

    /// <summary>
    /// Returns the non-exiled members of the controller plus the non-exiled members of each
    /// recognizing faction allied with it; the list is empty when there is no controller.
    /// </summary>
    public List<PnjManager> GetListAffiliatedCharacters(){



        List<PnjManager> ListCharacters = new List<PnjManager> ();

        if (Controller != null) {
            foreach (PnjManager pj in Controller.GetValidListFactionMembers()) {
                if (pj.Exiled == false) {
                    ListCharacters.Add(pj);  
                } 
            }

            foreach (FactionManager f in this.GetListAffiliatedFactions()) {
                // The f != Controller test keeps the controller's members, already added above,
                // from being added again when the controller itself recognizes this government.
                if (f != Controller && Controller !=null && f.CheckAlliance(Controller)) {
                    foreach (PnjManager pj in f.GetValidListFactionMembers()) {
                        if (pj.Exiled == false) {
                            ListCharacters.Add(pj);  
                        } 
                    }
                } 
            }


       }


        

        return ListCharacters;
    
    }

    /// <summary>
    /// Recomputes every score from scratch; zeroing first keeps repeated calls from piling up. Each
    /// post is refreshed with SetUp before its holder is read. If this instance matches none of the
    /// known governments, every score stays zero.
    /// </summary>
    public void GetFactionsWeight() {

        Communists = 0;
        Left = 0;
        Center = 0;
        Right = 0;

        Federalist = 0;
        GMDloyalists = 0;
        LegitimateOfficials = 0;

        Joueur = 0;
        MajorCliques = 0;
        Officials = 0;
        Others = 0;

        Guangxi = 0;
        Shanxi = 0;
        Guominjun = 0;

        // Canton and Wuhan: members of the communist faction count as Communists whatever their
        // wing; otherwise the first true flag among Left, Right and Center wins. Example: posts
        // weighing 3 (communist), 2 (Left) and 1 (no flag) give Communists 3 and Left 2, and the 1
        // is not counted.
        if (this == SetUpAssociations.setup.CantonGovernment || this == SetUpAssociations.setup.WuhanGovernment ) {
            
            foreach (GovPostManagement g in GovernmentPositions) {
                g.SetUp();

                if (g.pj != null) {
                    if (g.pj.faction.nom == "factionCommuniste") {
                        Communists = Communists + g.postweight;
                    }
                    else if (g.pj.Left)
                    {
                        Left = Left + g.postweight;
                    }
                    else if (g.pj.Right)
                    {
                        Right = Right + g.postweight;
                    }
                    else if (g.pj.Center)
                    {
                        Center = Center + g.postweight;

                    }  
                }
                
            }
                
        } else if (this == SetUpAssociations.setup.CantonGovernment1920) {
            
            // 1920 Canton: Federalist takes precedence over GMD loyalist, then legitimate
            // official; holders with none of these flags add to no score.
            foreach (GovPostManagement g in GovernmentPositions) {
                g.SetUp();

                if (g.pj != null) {
                    if (g.pj.Federalist) {
                        Federalist = Federalist + g.postweight;
                    }
                    else if (g.pj.GMD_loyalist)
                    {
                        GMDloyalists = GMDloyalists + g.postweight;
                    }
                    else if (g.pj.LegitimateOfficials){
                        LegitimateOfficials = LegitimateOfficials + g.postweight;
                    }
                }
            }
        } else if (this == SetUpAssociations.setup.PekinGovernment) {
            
            // Peking: holders from the player's faction count as Joueur first, so a player leading
            // one of the three major cliques adds to Joueur, not MajorCliques.
            foreach (GovPostManagement g in GovernmentPositions) {
                g.SetUp();

                if (g.pj != null) {
                    if (g.pj.faction == GameSetUp.setup.PJ.faction)
                    {
                        Joueur = Joueur + g.postweight;
                    }
                    else if ((g.pj.faction == SetUpAssociations.setup.factionCliqueAnhui || g.pj.faction == SetUpAssociations.setup.FactionCliqueZhili || g.pj.faction == SetUpAssociations.setup.FactionFengtien) && g.pj.faction != GameSetUp.setup.PJ.faction)
                    {

                            MajorCliques = MajorCliques + g.postweight;

                    }
                    else if (g.pj.LegitimateOfficials )
                    {
                        Officials = Officials + g.postweight;
                    } 
                }
            }
        } else if (this == SetUpAssociations.setup.AnguoGovernment) {
            
            // Anguo: Anguojun members are MajorCliques; members of factions allied to Anguojun go
            // to Others, tested before the official flag, so an allied official counts as Others;
            // every remaining holder also goes to Others.
            foreach (GovPostManagement g in GovernmentPositions) {
                g.SetUp();


                if (g.pj != null) {
                    if (g.pj.faction == SetUpAssociations.setup.FactionAnguojun)
                    {
                        MajorCliques = MajorCliques + g.postweight;
                    }
                    else if (g.pj.faction.CheckAlliance(SetUpAssociations.setup.FactionAnguojun)) {
                        Others = Others + g.postweight;
                    }
                    else if (g.pj.LegitimateOfficials )
                    {
                        Officials= Officials + g.postweight;

                    } else {
                        Others = Others + g.postweight;
                    }
                }

 
            }
        } else if (this == SetUpAssociations.setup.NanjingGovernment) {
            
            // Nanjing: the Left, Right and Center blocs take only GMD or GMD Wuhan members from
            // outside Guangxi; any holder from Guangxi province adds to Guangxi whatever their
            // faction, then come Guominjun and the Shanxi clique, and the rest are only logged.
            // Example: a Left GMD holder from Guangxi adds to Guangxi, not Left.
            foreach (GovPostManagement g in GovernmentPositions) {
                g.SetUp();

                if (g.pj != null) {

                     
                    if (g.pj.Left && g.pj.province !=  SetUpAssociations.setup.Guangxi && (g.pj.faction == SetUpAssociations.setup.GMD || g.pj.faction == SetUpAssociations.setup.GMDWuhan) ){
                        Left = Left + g.postweight;
                    }
                    else if (g.pj.Right && g.pj.province != SetUpAssociations.setup.Guangxi && (g.pj.faction == SetUpAssociations.setup.GMD || g.pj.faction == SetUpAssociations.setup.GMDWuhan))
                    {
                        Right = Right + g.postweight;
                    }
                    else if (g.pj.Center && g.pj.province != SetUpAssociations.setup.Guangxi && (g.pj.faction == SetUpAssociations.setup.GMD || g.pj.faction == SetUpAssociations.setup.GMDWuhan))
                    {
                        Center = Center + g.postweight;
                    }
                    else if (g.pj.province == SetUpAssociations.setup.Guangxi ) {
                        Guangxi = Guangxi + g.postweight;
                    }
                    else if (g.pj.faction == SetUpAssociations.setup.FactionGuominjun ) {
                        Guominjun = Guominjun + g.postweight;
                    }

                    else if (g.pj.faction == SetUpAssociations.setup.FactionShanxiClique)
                    {
                        Shanxi = Shanxi + g.postweight;
                        Debug.Log("SHANXI WEIGHT " + g.pj + " weight " +  g.postweight);
                    } else {
                            Debug.Log("ELSE WEIGHT " + g.pj + " weight " +  g.postweight);
                    }
                        
                }
                
            }
        }

        // Copies the sums onto the chart component; nothing is drawn until RefreshCamembos calls
        // SetValues.
        camembos.Communists = Communists;
        camembos.Left = Left;
        camembos.Right = Right;
        camembos.Center = Center;

        camembos.Federalist = Federalist;
        camembos.GMDloyalists = GMDloyalists;
        camembos.LegitimateOfficials = LegitimateOfficials;

        camembos.Joueur = Joueur;
        camembos.MajorCliques = MajorCliques;
        camembos.Officials = Officials;

        camembos.Guangxi = Guangxi;
        camembos.Guominjun = Guominjun;
        camembos.Shanxi = Shanxi;
    }

    /// <summary>
    /// Order matters: the weights must be recomputed and copied before SetValues draws them, and
    /// only then are the scores broadcast.
    /// </summary>
    public void RefreshCamembos() {
        this.GetFactionsWeight();
        camembos.SetValues();
        SetAllInfluences();


    }

    /// <summary>
    /// Counts one unit per district in a playable province whose owner recognizes this government
    /// and is allied with the player's faction; five such districts give 5.
    /// </summary>
    public int GetSaltTaxeRevenues() {
        int revenus = 0;

        foreach (Province p in ListManager.manager.GetListProvinces()) {
            if (p.playable) {
                foreach (ProvinceSpots ps in p.ListeDistricts) {
                    if (ps.owner.recognizedGovernment == this && ps.owner.CheckAlliance(GameSetUp.setup.PJ.faction)) {
                        revenus ++;
                    }
                }
            }     
        }

        return revenus;
        
    }

    /// <summary>
    /// Linear scan with no early exit, so if several posts share the role name the holder of the
    /// last one is returned; null when no post matches or the matching post is empty.
    /// </summary>
    public PnjManager GetPjForRole(string role) {
        PnjManager pj = null;

        foreach (GovPostManagement g in GovernmentPositions) {
            if (g.post == role) {
                pj = g.pj;

            }
        }

        return pj;
    }

    // chute d'un premier ministre ou connaissance gouv etranger
    public string ChangeGovController(FactionManager newGov) {

        
        // Returns the report, which stays empty when the government is inactive. An active
        // government has four cases: the new faction recognizes it; the new faction recognizes
        // none and is an ordinary faction, so it adopts this one; the new faction recognizes
        // another government while a previous controller exists, so this one goes dormant with no
        // controller; or anything else, including the same controller again.
        Debug.Log("Government Change! faction " + newGov + " gouvernement: " + nom);


        // affichage de la fenetre déclaration de nouveau gouverneur
        string rapport = "";
        string traitors = "";
        string exiled = "";

        // Set in the first two cases but acted on only at the end, so this dialogue is queued
        // after the change report.
        bool duanqiruComeBack = false;
        

        // si le gouvernement est actif

        if (isActive) {


            // Captured before Controller is overwritten; the exile test needs the outgoing
            // faction's member count.
            FactionManager previousGov = this.Controller;


            if (newGov.recognizedGovernment == this && previousGov != newGov) {

                Debug.Log("Procéder au Changement de Government!");


                // Opportunistic holders from other factions defect to the new leader; otherwise a
                // holder standing in the capital's city is exiled, but only when the outgoing
                // faction has more than one selected member. Every holder then has
                // UnsetGovernmentPosts called, and the post is refreshed.
                foreach (GovPostManagement g in GovernmentPositions) {
                    if (g.pj != null) {

                        // autres factions
                        if (g.pj.faction != newGov && g.pj.opportunistic) {
                            g.pj.SwitchSide(newGov.GetFactionLeader());

                            // Builds a comma-separated list: the separator is added only once the
                            // list holds a name, so it grows "A", then "A, B".
                            if (traitors != "") { traitors = traitors + ", "; }
                            traitors = traitors + I18n.DisplayText(g.pj.nom, true);

                        }
                        // exile si pnj est sur la même ville que le gouvernment 
                        else if (Capitale.LinkedCity != null && g.pj != null  && g.pj.Localisation  != null && g.pj.Localisation  == Capitale.LinkedCity && previousGov != null && previousGov.GetListSelectedFactionMembers().Count > 1) {
                            g.pj.ResolveCharactersExile("LeaderExiledGMDRightPoliticalStruggle", false);


                            if (exiled != "") { exiled = exiled + ", "; }
                            exiled = exiled + I18n.DisplayText(g.pj.nom, true);

                        }
                        
                        g.pj.UnsetGovernmentPosts();
                        g.SetUp();
                    }
                }

                this.Controller = newGov;

                // The [newGov] and [govname] placeholders in the localized template are replaced
                // with localized names; the traitor and exile sentences are appended only when
                // their lists are not empty.
                rapport = I18n.DisplayText("ChangementGovernmentDefaultNew", true).Replace("[newGov]", I18n.DisplayText(newGov.nom, true)).Replace("[govname]", I18n.DisplayText(this.nom, true));
                if (traitors != "") {
                    traitors = I18n.DisplayText("ChangementGovernmentTraitors", true) + " " + traitors;
                    rapport = rapport + traitors;
                }
                if (exiled != "") {
                    exiled = I18n.DisplayText("ChangementGovernmentExile", true) + " " + exiled;
                    rapport = rapport + exiled;
                }


                // si le pj a repoussé la saisie de pekin
                if (Capitale == SetUpAssociations.setup.Beijing && newGov.DuanQiriuComeBack && newGov == GameSetUp.setup.PJ.faction && DialoguesManager.manager.CheckDialogueUnique("DuanQiriuComeBack") == false && SetUpAssociations.setup.DuanQirui.HorsJeu == true) {
                    // Fires at most once, through the unique-dialogue check, and only when the
                    // player's faction takes the Beijing capital, carries the DuanQiriuComeBack
                    // flag and that character is out of play.
                    duanqiruComeBack = true;
                }


            } else if (newGov.recognizedGovernment == null && previousGov != newGov && newGov.foreignpower == false && newGov.mysticalRebelsFaction == false && newGov.EmpireRestorationists == false) {

                // Second case: the new faction recognized no government and is not a foreign
                // power, mystical rebels or restorationists, so it adopts this one, and the posts
                // are then handled as in the first case.
                Debug.Log("Procéder au Changement de Government  quand le conquérant ne reconnaissait pas le gouvernement");
                newGov.recognizedGovernment = this;
                foreach (GovPostManagement g in GovernmentPositions) {
                    if (g.pj != null) {

                        // autres factions
                        if (g.pj.faction != newGov && g.pj.opportunistic) {
                            Debug.LogError("SwitchSide Government change" + g.pj + " par " + newGov.GetFactionLeader() );
                            g.pj.SwitchSide(newGov.GetFactionLeader());

                            if (traitors != "") { traitors = traitors + ", "; }
                            traitors = traitors + I18n.DisplayText(g.pj.nom, true);

                        }
                        // exile si pnj est sur la même ville que le gouvernment 
                        else if (Capitale.LinkedCity != null && g.pj != null  && g.pj.Localisation  != null && g.pj.Localisation  == Capitale.LinkedCity && previousGov != null && previousGov.GetListSelectedFactionMembers().Count > 1) {
                            g.pj.ResolveCharactersExile("LeaderExiledGMDRightPoliticalStruggle", false);


                            if (exiled != "") { exiled = exiled + ", "; }
                            exiled = exiled + I18n.DisplayText(g.pj.nom, true);

                        }
                        
                        g.pj.UnsetGovernmentPosts();
                        g.SetUp();
                    }
                }

                this.Controller = newGov;

                rapport = I18n.DisplayText("ChangementGovernmentDefaultNew", true).Replace("[newGov]", I18n.DisplayText(newGov.nom, true)).Replace("[govname]", I18n.DisplayText(this.nom, true));
                if (traitors != "") {
                    traitors = I18n.DisplayText("ChangementGovernmentTraitors", true) + " " + traitors;
                    rapport = rapport + traitors;
                }
                if (exiled != "") {
                    exiled = I18n.DisplayText("ChangementGovernmentExile", true) + " " + exiled;
                    rapport = rapport + exiled;
                }


                // si le pj a repoussé la saisie de pekin
                if (Capitale == SetUpAssociations.setup.Beijing && newGov.DuanQiriuComeBack && newGov == GameSetUp.setup.PJ.faction && DialoguesManager.manager.CheckDialogueUnique("DuanQiriuComeBack") == false && SetUpAssociations.setup.DuanQirui.HorsJeu == true) {
                    duanqiruComeBack = true;
                }

                



            } else if (newGov.recognizedGovernment != this &&  previousGov != newGov  && previousGov != null ) {
            
                


                // Third case: the new faction recognizes another government, so this one goes
                // dormant; there are no defections here, only exiles.
                this.isActive = false;

                Debug.Log("Procéder au Changement de Government si pas reconnu! ==>" + newGov);

                // previousGov is non-null in this branch by its condition, so its member count is
                // read directly.
                foreach (GovPostManagement g in GovernmentPositions) {
                    if (g.pj != null) {
                        
                        // exile si pnj est sur la même ville que le gouvernment 
                        if (Capitale.LinkedCity != null && g.pj  != null && g.pj.Localisation == Capitale.LinkedCity && previousGov.GetListSelectedFactionMembers().Count > 1 ) {
                            g.pj.ResolveCharactersExile("LeaderExiledGMDRightPoliticalStruggle", false);


                            if (exiled != "") { exiled = exiled + ", "; }
                            exiled = exiled + I18n.DisplayText(g.pj.nom, true);
                        }
                        
                        g.pj.UnsetGovernmentPosts();
                        g.SetUp();
                    }
                }

                // plus de controller de cette gouvernement car il n'est pas reconnu et est revenu
                this.Controller = null;

                
                // Case B template; an empty exile list appends nothing.
                rapport = I18n.DisplayText("ChangementGovernmentDefaultCaseBNew", true).Replace("[newGov]", I18n.DisplayText(newGov.nom, true)).Replace("[govname]", I18n.DisplayText(this.nom, true));
                
                if (exiled != "") {
                    exiled = I18n.DisplayText("ChangementGovernmentExile", true) + " " + exiled;
                }
                rapport = rapport + exiled;                

            } else {
                // Fallback, also reached when newGov is already the controller; the government is
                // deactivated and given the case C report.
                this.isActive = false;
                // cas ou on None sur un gouv reconnu ou reste la mm  
                rapport = I18n.DisplayText   ("ChangementGovernmentDefaultCaseC", true).Replace("[newGov]", I18n.DisplayText(newGov.nom, true)).Replace("[govname]", I18n.DisplayText(this.nom, true));

            }
            
            // Stored before the RPCs so that SetChangeGovRPCs sends this text to the other
            // clients.
            ChangeGovRapport = rapport;
            Debug.Log("RAPPORT: " + rapport);

            

            // The report is queued locally and then sent to the other clients; SetChangeGovRPCs also
            // runs ResetAllGovPosts on this client through RpcTarget.All.
            if (rapport != "" && ChangeGovRapport != "") {
                

                DialoguesManager.manager.ListDialogues.Add(this.EventNameChangeGov);


                // The dialogue opens now only if no panel is open; otherwise it waits in
                // ListDialogues.
                if (NavigationManager.manager.CheckIfPanelOpen() != true) {
                    DialoguesManager.manager.verifierSiNouveauDialogue(true);
                }

                SetChangeGovRPCs();

                NavigationManager.manager.pjswitch.RefreshList();

                
                

                
            }


            // Recomputes and rebroadcasts the scores from the posts as they now stand.
            RefreshCamembos();


        } else if (this.isActive == false && newGov.recognizedGovernment == this) {
            
            // An inactive government is revived only by a faction that recognizes it; no report is
            // produced in that case.
            this.isActive = true;
            this.Controller = newGov;
            
        }


        // Queued after the change report and recorded as unique, so the condition above cannot set
        // it again.
        if (duanqiruComeBack) {
            DialoguesManager.manager.ListDialogues.Add("DuanQiriuComeBack");
            DialoguesManager.manager.listedialoguesuniques.Add("DuanQiriuComeBack");
        }






        return rapport;
    }

    /// <summary>
    /// Activates the government; a null faction keeps the existing controller. When connected,
    /// SetController is broadcast only for a non-null faction, and isActive is sent to all clients,
    /// including this one.
    /// </summary>
    public void CreateGovernment(FactionManager faction ) {
        
        this.isActive = true;
        

        if (faction != null) {
            this.Controller = faction;
        }

        if (PhotonNetwork.IsConnected ) {    
            
            
            if (faction != null) {
                // Sends the faction's nom, which SetController resolves with GameObject.Find, so
                // the faction's GameObject must carry that same name.
                this.photonView.RPC("SetController",RpcTarget.All,  Controller.nom);
            }
            this.photonView.RPC("SetisActive",RpcTarget.All, isActive);
        }

    }

    /// <summary>
    /// Receivers for SetAllInfluences; they only overwrite the score fields and do not redraw the
    /// chart.
    /// </summary>
    [PunRPC]
    void SetCommunists(float score) {
        this.Communists = score;
    }

    [PunRPC]
    void SetLeft(float score) {
        this.Left = score;
    }
    [PunRPC]
    void SetRight(float score) {
        this.Right = score;
    }
    [PunRPC]
    void SetCenter(float score) {
        this.Center = score;
    }


    /// <summary>
    /// When connected, sends Communists, Left, Right and Center to every client, this one included;
    /// the other scores are not sent. Does nothing offline.
    /// </summary>
    public void SetAllInfluences() {
        if (PhotonNetwork.IsConnected ) {    
            
            
            this.photonView.RPC("SetCommunists",RpcTarget.All, this.Communists);
            this.photonView.RPC("SetLeft",RpcTarget.All, this.Left);
            this.photonView.RPC("SetRight",RpcTarget.All, this.Right);
            this.photonView.RPC("SetCenter",RpcTarget.All, this.Center);

        }
    }


    /// <summary>
    /// Looks up the faction by GameObject name; the controller is left unchanged when that object
    /// has no FactionManager.
    /// </summary>
    [PunRPC]
    void SetController(string controller) {
        GameObject pj =  GameObject.Find(controller);
        if (pj.GetComponent<FactionManager>()) {
            this.Controller = pj.GetComponent<FactionManager>();
        }
    }

    /// <summary>
    /// Clears the holders from the post records only; it does not call RemoveJob or SetUp.
    /// </summary>
    [PunRPC]
    void ResetAllGovPosts() {
        foreach (GovPostManagement g in GovernmentPositions) {
            g.pj = null;
        }

        NavigationManager.manager.pjswitch.RefreshList();
    }

    /// <summary>
    /// Receiving side of the report: it is queued the same way as in ChangeGovController, and it is
    /// sent with RpcTarget.Others so the sender does not queue it twice.
    /// </summary>
    [PunRPC]
    void AddDialogue(string dialogue) {

        this.ChangeGovRapport = dialogue;
        DialoguesManager.manager.ListDialogues.Add(this.EventNameChangeGov);

        if (NavigationManager.manager.CheckIfPanelOpen() != true) {
            DialoguesManager.manager.verifierSiNouveauDialogue(true);
        }
    }

    /// <summary>
    /// Sends the controller first, then the post reset, then the report. With a null controller, as
    /// in the third case, no SetController is sent.
    /// </summary>
    void SetChangeGovRPCs() {
        if (PhotonNetwork.IsConnected ) {    


            if (Controller != null) {
                this.photonView.RPC("SetController",RpcTarget.All,  Controller.nom);
            }
            this.photonView.RPC("ResetAllGovPosts",RpcTarget.All);
            this.photonView.RPC("AddDialogue",RpcTarget.Others, ChangeGovRapport);

        }
    }


    [PunRPC]
    void SetisActive(bool active) {
        this.isActive = active;
    }



    
    /// <summary>
    /// Gives the post to the most loyal affiliated character holding fewer than three posts, and
    /// does nothing when none qualifies. OrderByDescending is stable, so ties go to the one listed
    /// first: loyalties 40, 70, 70 pick the first 70.
    /// </summary>
    public void NameRandomDude(GovPostManagement poste) {
        List<PnjManager> ListPotentialPJ = new List<PnjManager>();
        foreach (PnjManager pj in GetListAffiliatedCharacters()) {
            if (pj.CountGovernmentPosts() < 3) {
                ListPotentialPJ.Add(pj);
            }
        }

        var choix = ListPotentialPJ.OrderByDescending(item => item.Loyaute).ToList();

        
        if (choix.Count > 0) {
            // Only the post name is passed to AddJob; the post record itself is not changed here.
            choix[0].AddJob(poste.post);
        }
    }



    

    
    
    /// <summary>
    /// Same selection, but drawn from one faction's valid members instead of the affiliated
    /// characters.
    /// </summary>
    public void NameRandomDude(GovPostManagement poste, FactionManager faction) {
        List<PnjManager> ListPotentialPJ = new List<PnjManager>();
        foreach (PnjManager pj in faction.GetValidListFactionMembers()) {
            if (pj.CountGovernmentPosts() < 3) {
                ListPotentialPJ.Add(pj);
            }
        }

        var choix = ListPotentialPJ.OrderByDescending(item => item.Loyaute).ToList();

        
        if (choix.Count > 0) {
            choix[0].AddJob(poste.post);
        }
    }



        /// <summary>
        /// Removes each holder's job by post name, empties and refreshes the post, then recomputes
        /// the scores; no report or RPC is sent here apart from the score broadcast.
        /// </summary>
        public void FireWholeGovernment () {
        foreach (GovPostManagement g in GovernmentPositions) {
            if (g.pj != null) {
                g.pj.RemoveJob(g.post);
                g.pj = null;
                g.SetUp();
            }
        }
        RefreshCamembos();
    }


    /// <summary>
    /// Refreshes each post, then recomputes, redraws and rebroadcasts the scores.
    /// </summary>
    public void RefreshAllGovOffices () {
        foreach (GovPostManagement g in GovernmentPositions) {
            g.SetUp();
        }
        RefreshCamembos();
    }

    // Update is called once per frame
    void Update() {
        
    }


}
