/*
 * Each method scores one provincial policy for the owning faction and returns an integer chance
 * value. It starts from a fixed base, then adds or subtracts points for the traits of the assigned
 * promoter and for the province's tradition, vitalite, opium or industry state and its faction
 * relations indexed by owner. While scoring, it builds a rich-text report into that policy's
 * rapport_ field, and some methods also show it locally through AddRapport. When Photon is
 * connected, the policy's progression value, the report and a major-report copy are sent to the
 * other clients, so those calls must come after the report is complete.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine.UI;
using Photon.Realtime;
using Photon.Pun;
using Photon.Pun.Demo.PunBasics;
using UnityEngine.EventSystems;
using cakeslice;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks {

    /// <summary>
    /// Base 3, plus 1 if the promoter is a statesman or a theorist and 1 more if they are both,
    /// minus 3 late in the project in a traditional, low-vitality province. The result runs from 0
    /// to 5. Example: a statesman-theorist promoter in a province at progression 95, tradition 80
    /// and vitalite 40 scores 3+1+1-3 = 2.
    /// </summary>
    public int Resolve_FormationPaysans(){
        
        // Starting the score here puts the final value in both the returned result and the
        // progress line appended below.
        int chances = 3;
        // The report is reassigned rather than appended, so every resolution replaces the text
        // left over from the previous turn.
        rapport_FormationPaysans = "<color=yellow>"+I18n.DisplayText("FormationPaysans",true)+"</color>\n";

        // The null check comes first because a policy may have no promoter, and every trait read
        // below would fail on a null reference.
        if (promoteur_FormationPaysans != null) {
            if (promoteur_FormationPaysans.statesman || promoteur_FormationPaysans.theorist) {
                chances ++;
                // The nested check only runs when at least one trait already matched, so holding
                // both traits gives +2 in total and not +3.
                if (promoteur_FormationPaysans.statesman && promoteur_FormationPaysans.theorist) {chances ++;}
                // The promoter's name and the shared statesman phrase are added once, whichever of
                // the two traits matched.
                rapport_FormationPaysans = rapport_FormationPaysans + I18n.DisplayText(promoteur_FormationPaysans.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }             
        
        // All three conditions must hold together. vitalite at exactly 50 still counts as low, and
        // progression at exactly 90 already counts as late.
        if (progression_FormationPaysans >= 90 && tradition >= 70 && vitalite <= 50) {
            chances = chances - 3;
            rapport_FormationPaysans = rapport_FormationPaysans + I18n.DisplayText("rapportFormationPaysanslettresnow",true);
        }   
        
        // The progress line shows the final chance followed by a percent sign, so it must be
        // appended after every modifier has been applied.
        rapport_FormationPaysans = rapport_FormationPaysans + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        // AddRapport receives the finished text for the local player, while the RPCs below carry
        // the same string to the other clients.
        AddRapport(rapport_FormationPaysans);
        // Offline play skips the network block entirely, and the locally computed values stay
        // authoritative.
        if (PhotonNetwork.IsConnected) {
            // RpcTarget.Others leaves out the local client, which already holds these values.
            // Photon finds the receiving methods by these string names, so renaming a receiving
            // method breaks the call without any compiler error.
            photonView.RPC("Setprogression_FormationPaysans", RpcTarget.Others, progression_FormationPaysans);    
            photonView.RPC("Setrapport_FormationPaysans", RpcTarget.Others, rapport_FormationPaysans);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_FormationPaysans);
        }
        // The caller decides what to do with the returned score. Nothing in this method changes
        // the progression value it sends.
        return chances;
    }
    /// <summary>
    /// Base 2, plus 1 for a statesman promoter, minus 1 if opium is cultivated in the province and
    /// minus 1 if the promoter is an opium user. The range is 0 to 3. Example: a promoter who is
    /// both a statesman and an opium user in an opium-growing province scores 2+1-1-1 = 1.
    /// </summary>
    public int Resolve_LutteconsommationOpium(){
        
        int chances = 2;
        // This method adds no progress line and does not call AddRapport, so its report reaches
        // players only through the RPCs and whatever later reads the rapport_ field.
        rapport_LutteConsommationOpium = "<color=yellow>"+I18n.DisplayText("LutteconsommationOpium",true)+"</color>\n";

        // The null guard and the trait test share one condition because && short-circuits, so a
        // null promoter never has its trait read.
        if (promoteur_LutteConsommationOpium != null && promoteur_LutteConsommationOpium.statesman) {
            chances ++;
            rapport_LutteConsommationOpium = rapport_LutteConsommationOpium + I18n.DisplayText(promoteur_LutteConsommationOpium.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }               
        // This penalty depends on province state and not on the promoter, so it applies even when
        // no promoter is assigned.
        if (OpiumCulture) {
            chances --;
            rapport_LutteConsommationOpium = rapport_LutteConsommationOpium + I18n.DisplayText("LutteconsommationOpiumOpiumEverywhere",true);
        }               
        // This check is independent of the statesman bonus above, so one promoter can both raise
        // and lower the score.
        if (promoteur_LutteConsommationOpium!= null && promoteur_LutteConsommationOpium.opiomane) {
            chances --;
            rapport_LutteConsommationOpium = rapport_LutteConsommationOpium + I18n.DisplayText("LutteconsommationOpiumOpiomane",true);
        }               
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_LutteConsommationOpium", RpcTarget.Others, progression_LutteConsommationOpium);    
            photonView.RPC("Setrapport_LutteConsommationOpium", RpcTarget.Others, rapport_LutteConsommationOpium);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_LutteConsommationOpium);
        }
        return chances;
    }
    /// <summary>
    /// Base 5, plus 3 for a statesman promoter, minus 4 if the promoter is an opium user or a
    /// gambler. The range is 1 to 8. Example: a statesman who also gambles gets 5+3-4 = 4, and both
    /// phrases appear in the report.
    /// </summary>
    public int Resolve_CampagneVertu(){
        
        int chances = 5;
        rapport_CampagneVertu = "<color=yellow>"+I18n.DisplayText("CampaignVirtueHarmony",true)+"</color>\n";

        if (promoteur_CampagneVertu!= null && promoteur_CampagneVertu.statesman) {
            chances += 3;
            rapport_CampagneVertu = rapport_CampagneVertu + I18n.DisplayText(promoteur_CampagneVertu.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }
        // The penalty is a separate block, so it stacks with the statesman bonus instead of
        // replacing it. Having both vices still costs only 4.
        if (promoteur_CampagneVertu!= null ) {
            if (promoteur_CampagneVertu.opiomane || promoteur_CampagneVertu.joueur) {
                chances = chances - 4;
                // This append starts with a space, unlike the other report additions, so the
                // penalty phrase is separated from the text before it.
                rapport_CampagneVertu = rapport_CampagneVertu + " "+ I18n.DisplayText(promoteur_CampagneVertu.nom,true)+" "+  I18n.DisplayText("CampagneVertuJoke",true);
            }
        }   
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_CampagneVertu", RpcTarget.Others, progression_CampagneVertu);    
            photonView.RPC("Setrapport_CampagneVertu", RpcTarget.Others, rapport_CampagneVertu);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_CampagneVertu);
        }
        return chances;
    }
    /// <summary>
    /// Base 5, plus 2 for a statesman promoter, minus 4 when tradition is 80 or higher. The range
    /// is 1 to 7, so a highly traditional province lowers this campaign's score.
    /// </summary>
    public int Resolve_CampagneAncienneCoutumes(){
        
        int chances = 5;
        rapport_CampagneAncienneCoutumes = "<color=yellow>"+I18n.DisplayText("CampagneAnciennesCoutumes",true)+"</color>\n";

        if (promoteur_CampagneAncienneCoutumes != null && promoteur_CampagneAncienneCoutumes.statesman) {
            chances += 2;
            rapport_CampagneAncienneCoutumes = rapport_CampagneAncienneCoutumes + I18n.DisplayText(promoteur_CampagneAncienneCoutumes.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }        
        // The threshold is inclusive: tradition of exactly 80 already applies the penalty.
        if (tradition >= 80) {
            chances = chances - 4;
            rapport_CampagneAncienneCoutumes = rapport_CampagneAncienneCoutumes + I18n.DisplayText("rapportCampagneAncienneCoutumesbackward",true);
        }   
        
        if (PhotonNetwork.IsConnected) {
            // Photon matches these RPC names by string. They are spelled AnciennesCoutumes while
            // the fields use AncienneCoutumes, so the receiving methods must carry the RPC
            // spelling.
            photonView.RPC("Setprogression_CampagneAnciennesCoutumes", RpcTarget.Others, progression_CampagneAncienneCoutumes);    
            photonView.RPC("Setrapport_CampagneAnciennesCoutumes", RpcTarget.Others, rapport_CampagneAncienneCoutumes);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_CampagneAncienneCoutumes);
        }
        return chances;
    }
    /// <summary>
    /// Base 1, plus 1 for a statesman or theorist promoter and 1 more for both, minus 1 when a
    /// traditional province has poor peasant or gentry relations. The range is 0 to 3.
    /// </summary>
    public int Resolve_ScolariserFemmes1(){
        
        int chances = 1;
        rapport_ScolariserFemmes1 = "<color=yellow>"+I18n.DisplayText("GirlsVocationalSchools",true)+"</color>\n";

        if (promoteur_ScolariserFemmes1 != null) {
            if (promoteur_ScolariserFemmes1.statesman || promoteur_ScolariserFemmes1.theorist) {
                chances ++;
                if (promoteur_ScolariserFemmes1.statesman && promoteur_ScolariserFemmes1.theorist) {chances ++;}
                rapport_ScolariserFemmes1 = rapport_ScolariserFemmes1 + I18n.DisplayText(promoteur_ScolariserFemmes1.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }          
        // The relation check is nested, so the penalty needs tradition of at least 70 and at least
        // one faction below 50. Example: tradition 75, peasants 60, gentry 40 costs 1 point.
        if (tradition >= 70) {
            // owner has to be a valid index into the relation collections, or this lookup fails.
            // The same holds for every relation check in this file.
            if (PeasantsRelationsFactions[owner] < 50 || GentryRelationsFactions[owner] < 50) {
                chances --;
                rapport_ScolariserFemmes1 = rapport_ScolariserFemmes1 + I18n.DisplayText("rapportScolariserFemmes1harmony",true);
            }
        }   
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_ScolariserFemmes1", RpcTarget.Others, progression_ScolariserFemmes1);    
            photonView.RPC("Setrapport_ScolariserFemmes1", RpcTarget.Others, rapport_ScolariserFemmes1);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_ScolariserFemmes1);
        }
        return chances;
    }
    /// <summary>
    /// Base 3, plus 2 for a statesman or gentry promoter and 2 more for both, a tiered vitality
    /// bonus, and penalties for poor merchant relations and for a stagnant traditional province. It
    /// is the only method here whose result can go below zero: with no qualifying promoter,
    /// merchants below 50, vitalite 40 and tradition 80, the score is 3-2-2 = -1.
    /// </summary>
    public int Resolve_ChambresCommercesDistrict(){
        
        int chances = 3;
        rapport_ChambresCommercesDistrict = "<color=yellow>"+I18n.DisplayText("DistrictChamberCommerce",true)+"</color>\n";
        
        if (promoteur_ChambresCommercesDistrict != null) {
            if (promoteur_ChambresCommercesDistrict.statesman || promoteur_ChambresCommercesDistrict.gentry) {
                chances += 2;
                // With both traits the promoter bonus totals 4, and the report still names the
                // promoter only once.
                if (promoteur_ChambresCommercesDistrict.statesman && promoteur_ChambresCommercesDistrict.gentry) {chances += 2;}
                rapport_ChambresCommercesDistrict = rapport_ChambresCommercesDistrict + I18n.DisplayText(promoteur_ChambresCommercesDistrict.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        // The tiers below are cumulative rather than exclusive. vitalite 80 gives 1+2 = 3 and
        // vitalite 95 gives 1+2+5 = 8, while exactly 50 gets no bonus.
        if (vitalite > 50) {
            chances ++;
            // Every tier starts from a value already above 50, so the inner checks only add to the
            // base bonus and never apply on their own.
            if (vitalite >= 75) {chances = chances + 2;}
            if (vitalite >= 90) {chances = chances + 5;}
            rapport_ChambresCommercesDistrict = rapport_ChambresCommercesDistrict + I18n.DisplayText("ChambresCommercesDistrictvitalite",true);
        }  
        // Merchant distrust costs 2 points whatever the vitality, so it can cancel part of a
        // vitality bonus.
        if (MerchantsRelationsFactions[owner] < 50) {
            chances = chances - 2;
            rapport_ChambresCommercesDistrict = rapport_ChambresCommercesDistrict + I18n.DisplayText("ChambresCommercesDistricttrust",true);
        }      
        // Both bounds are strict, so vitalite of exactly 50 or tradition of exactly 70 avoids this
        // penalty. It also cannot overlap with the vitality bonus above.
        if (vitalite < 50 && tradition > 70) {
            chances = chances - 2;
            rapport_ChambresCommercesDistrict = rapport_ChambresCommercesDistrict + I18n.DisplayText("ChambresCommercesDistrictspaculation",true);
        }           
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_ChambresCommercesDistrict", RpcTarget.Others, progression_ChambresCommercesDistrict);    
            photonView.RPC("Setrapport_ChambresCommercesDistrict", RpcTarget.Others, rapport_ChambresCommercesDistrict);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_ChambresCommercesDistrict);
        }
        return chances;
    }
    /// <summary>
    /// Base 5, plus 2 for a statesman or gentry promoter and 2 more for both, minus 2 for each of
    /// poor merchant and poor gentry relations. The range is 1 to 9, and one gentry statesman with
    /// both factions hostile nets 5+4-2-2 = 5.
    /// </summary>
    public int Resolve_PoidsEtMesures(){
        
        int chances = 5;
        rapport_PoidsEtMesures = "<color=yellow>"+I18n.DisplayText("UniformisationMesures",true)+"</color>\n";
        
        if (promoteur_PoidsEtMesures != null) {
            if (promoteur_PoidsEtMesures.statesman || promoteur_PoidsEtMesures.gentry) {
                chances += 2;
                if (promoteur_PoidsEtMesures.statesman && promoteur_PoidsEtMesures.gentry) {chances += 2;}
                rapport_PoidsEtMesures = rapport_PoidsEtMesures + I18n.DisplayText(promoteur_PoidsEtMesures.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        if (MerchantsRelationsFactions[owner] < 50) {
            chances = chances - 2;
            // This reuses the district chamber's trust text for merchant distrust instead of a
            // text key of its own.
            rapport_PoidsEtMesures = rapport_PoidsEtMesures + I18n.DisplayText("ChambresCommercesDistricttrust",true);
        }        
        // The gentry penalty is checked separately from the merchant one, so both can apply and
        // take off 4 in total.
        if (GentryRelationsFactions[owner] < 50) {
            chances = chances - 2;
            rapport_PoidsEtMesures = rapport_PoidsEtMesures + I18n.DisplayText("PoidsEtMesurestrust",true);
        }          
        
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_PoidsEtMesures", RpcTarget.Others, progression_PoidsEtMesures);    
            photonView.RPC("Setrapport_PoidsEtMesures", RpcTarget.Others, rapport_PoidsEtMesures);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_PoidsEtMesures);
        }
        return chances;
    }
    /// <summary>
    /// Base 4, plus 2 for a statesman or gentry promoter and 2 more for both, minus 3 if merchants
    /// or gentry are below 50. The range is 1 to 8.
    /// </summary>
    public int Resolve_SystemBancaireProvincial(){
        
        int chances = 4;
        rapport_SystemBancaireProvincial = "<color=yellow>"+I18n.DisplayText("DistrictBankSystem",true)+"</color>\n";
        
        if (promoteur_SystemBancaireProvincial != null) {
            if (promoteur_SystemBancaireProvincial.statesman || promoteur_SystemBancaireProvincial.gentry) {
                chances += 2;
                if (promoteur_SystemBancaireProvincial.statesman && promoteur_SystemBancaireProvincial.gentry) {chances += 2;}
                rapport_SystemBancaireProvincial = rapport_SystemBancaireProvincial + I18n.DisplayText(promoteur_SystemBancaireProvincial.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        // Because the condition uses ||, a single hostile faction costs the full 3 points. Two
        // hostile factions cost no more than one.
        if (MerchantsRelationsFactions[owner] < 50 || GentryRelationsFactions[owner] < 50) {
            chances = chances - 3;
            rapport_SystemBancaireProvincial = rapport_SystemBancaireProvincial + I18n.DisplayText("SystemBancaireProvincialmonopoly",true);
        }
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_SystemBancaireProvincial", RpcTarget.Others, progression_SystemBancaireProvincial);    
            photonView.RPC("Setrapport_SystemBancaireProvincial", RpcTarget.Others, rapport_SystemBancaireProvincial);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_SystemBancaireProvincial);
        }
        return chances;
    }
    /// <summary>
    /// Base 10, the highest starting value in this file. A statesman or theorist promoter adds 2,
    /// and having both adds 3 more, so the range is 10 to 15 and no province condition affects it.
    /// </summary>
    public int Resolve_ReviveConfuceanLegacy(){
        
        int chances = 10;
        rapport_ReviveConfuceanLegacy = "<color=yellow>"+I18n.DisplayText("ReviveConfucean",true)+"</color>\n";
        
        if (promoteur_ReviveConfuceanLegacy != null) {
            if (promoteur_ReviveConfuceanLegacy.statesman || promoteur_ReviveConfuceanLegacy.theorist) {
                chances += 2;
                // The combined bonus here is +5 in total (2+3), larger than the +2 the cheaper
                // educational policies give for the same pair of traits.
                if (promoteur_ReviveConfuceanLegacy.statesman && promoteur_ReviveConfuceanLegacy.theorist) {chances += 3;}
                rapport_ReviveConfuceanLegacy = rapport_ReviveConfuceanLegacy + I18n.DisplayText(promoteur_ReviveConfuceanLegacy.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_ReviveConfuceanLegacy", RpcTarget.Others, progression_ReviveConfuceanLegacy);    
            photonView.RPC("Setrapport_ReviveConfuceanLegacy", RpcTarget.Others, rapport_ReviveConfuceanLegacy);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_ReviveConfuceanLegacy);
        }
        return chances;
    }
    /// <summary>
    /// Base 2, plus 2 for a statesman or theorist promoter and 3 more for both, for a range of 2 to
    /// 7. The scoring is identical to the secondary schooling method below, and neither adds a
    /// progress line or calls AddRapport.
    /// </summary>
    public int Resolve_PrimarySchooling(){
        
        int chances = 2;
        rapport_PrimarySchooling = "<color=yellow>"+I18n.DisplayText("PrimarySchooling",true)+"</color>\n";
        
        if (promoteur_PrimarySchooling != null) {
            if (promoteur_PrimarySchooling.statesman || promoteur_PrimarySchooling.theorist) {
                chances += 2;
                if (promoteur_PrimarySchooling.statesman && promoteur_PrimarySchooling.theorist) {chances += 3;}
                rapport_PrimarySchooling = rapport_PrimarySchooling + I18n.DisplayText(promoteur_PrimarySchooling.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_PrimarySchooling", RpcTarget.Others, progression_PrimarySchooling);    
            photonView.RPC("Setrapport_PrimarySchooling", RpcTarget.Others, rapport_PrimarySchooling);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_PrimarySchooling);
        }
        return chances;
    }
    /// <summary>
    /// Same scoring as primary schooling: base 2, +2 for either trait and +3 more for both, with
    /// its own report field and its own RPC names.
    /// </summary>
    public int Resolve_SecondarySchooling(){
        
        int chances = 2;
        rapport_SecondarySchooling = "<color=yellow>"+I18n.DisplayText("SecondarySchooling",true)+"</color>\n";
        
        if (promoteur_SecondarySchooling != null) {
            if (promoteur_SecondarySchooling.statesman || promoteur_SecondarySchooling.theorist) {
                chances += 2;
                if (promoteur_SecondarySchooling.statesman && promoteur_SecondarySchooling.theorist) {chances += 3;}
                rapport_SecondarySchooling = rapport_SecondarySchooling + I18n.DisplayText(promoteur_SecondarySchooling.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }       
        
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_SecondarySchooling", RpcTarget.Others, progression_SecondarySchooling);    
            photonView.RPC("Setrapport_SecondarySchooling", RpcTarget.Others, rapport_SecondarySchooling);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_SecondarySchooling);
        }
        return chances;
    }
    
    /// <summary>
    /// Base 1, plus 1 for a statesman or theorist promoter and 1 more for both, for a range of 1 to
    /// 3. Unlike the schooling methods, it also appends the progress line and passes the report to
    /// AddRapport.
    /// </summary>
    public int Resolve_AgriculturalExperimentations(){
        
        int chances = 1;
        rapport_AgriculturalExperimentations = "<color=yellow>"+I18n.DisplayText("AgriculturalExperimentation",true)+"</color>\n";

        if (promoteur_AgriculturalExperimentations != null) {
            if (promoteur_AgriculturalExperimentations.statesman || promoteur_AgriculturalExperimentations.theorist) {
                chances ++;
                if (promoteur_AgriculturalExperimentations.statesman && promoteur_AgriculturalExperimentations.theorist) {chances ++;}
                rapport_AgriculturalExperimentations = rapport_AgriculturalExperimentations + I18n.DisplayText(promoteur_AgriculturalExperimentations.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
            }
        }             
        
        // The value shown before the percent sign is the raw chance. For example, a statesman-only
        // promoter displays 2%.
        rapport_AgriculturalExperimentations = rapport_AgriculturalExperimentations + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_AgriculturalExperimentations);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_AgriculturalExperimentations", RpcTarget.Others, progression_AgriculturalExperimentations);    
            photonView.RPC("Setrapport_AgriculturalExperimentations", RpcTarget.Others, rapport_AgriculturalExperimentations);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_AgriculturalExperimentations);
        }
        return chances;
    }
    
    /// <summary>
    /// Base 2, plus 2 only for a statesman promoter, so the score is either 2 or 4. A theorist
    /// promoter has no effect here.
    /// </summary>
    public int Resolve_WaterBureau(){
        
        int chances = 2;
        rapport_WaterBureau = "<color=yellow>"+I18n.DisplayText("WaterBureau",true)+"</color>\n";
        
        // If the promoter is not a statesman, the report holds only the heading and the progress
        // line, and the promoter is not named.
        if (promoteur_WaterBureau != null && promoteur_WaterBureau.statesman) {
            chances += 2;
            rapport_WaterBureau = rapport_WaterBureau + I18n.DisplayText(promoteur_WaterBureau.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }             
        
        rapport_WaterBureau = rapport_WaterBureau + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_WaterBureau);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_WaterBureau", RpcTarget.Others, progression_WaterBureau);    
            photonView.RPC("Setrapport_WaterBureau", RpcTarget.Others, rapport_WaterBureau);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_WaterBureau);
        }
        return chances;
    }
    
    /// <summary>
    /// Same scoring as the water bureau: base 2, +2 for a statesman promoter, so the result is 2 or
    /// 4. It is reported locally and sent to the other clients.
    /// </summary>
    public int Resolve_PlanterArbres(){
        
        int chances = 2;
        rapport_PlanterArbres = "<color=yellow>"+I18n.DisplayText("PlanterArbres",true)+"</color>\n";
        
        if (promoteur_PlanterArbres != null && promoteur_PlanterArbres.statesman) {
            chances += 2;
            rapport_PlanterArbres = rapport_PlanterArbres + I18n.DisplayText(promoteur_PlanterArbres.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }             
        
        rapport_PlanterArbres = rapport_PlanterArbres + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_PlanterArbres);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_PlanterArbres", RpcTarget.Others, progression_PlanterArbres);    
            photonView.RPC("Setrapport_PlanterArbres", RpcTarget.Others, rapport_PlanterArbres);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_PlanterArbres);
        }
        return chances;
    }
   
    /// <summary>
    /// Base 5, plus a promoter bonus that depends on the police or statesman trait, minus 3 for
    /// poor gentry relations and 2 for poor peasant relations, plus 3 if militia guns are held. The
    /// range is 0 to 13. Example: a police promoter, gentry at 40, peasants at 60 and guns held
    /// gives 5+5-3+3 = 10.
    /// </summary>
    public int Resolve_MilicesProvinciales(){
        
        int chances = 5;
        rapport_MilicesProvinciales = "<color=yellow>"+I18n.DisplayText("FormerMintuan",true)+"</color>\n";
        
        // Police is checked first, so a promoter with both traits gets +5 and never +6. The else
        // branch only gives a statesman +1 when the police trait is absent.
        if (promoteur_MilicesProvinciales != null && promoteur_MilicesProvinciales.police) {
            chances += 5;
            rapport_MilicesProvinciales = rapport_MilicesProvinciales + I18n.DisplayText(promoteur_MilicesProvinciales.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        } else if (promoteur_MilicesProvinciales != null && promoteur_MilicesProvinciales.statesman) {
            chances ++;
            rapport_MilicesProvinciales = rapport_MilicesProvinciales + I18n.DisplayText(promoteur_MilicesProvinciales.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }
        
        // The gentry and peasant penalties are independent, so a province hostile to both loses 5
        // points.
        if (GentryRelationsFactions[owner] < 50) {
            chances = chances - 3;
            rapport_MilicesProvinciales = rapport_MilicesProvinciales + I18n.DisplayText("MilicesProvincialesOppositionGentry",true);
        }        
        
        if (PeasantsRelationsFactions[owner] < 50) {
            chances = chances - 2;
            rapport_MilicesProvinciales = rapport_MilicesProvinciales + I18n.DisplayText("MilicesProvincialesOppositionPeasants",true);
        }      
        // The bonus only asks for a positive gun count. Any amount above zero adds the same 3
        // points, and zero or a negative count adds nothing.
        if (MinutanGuns > 0) {
            chances = chances + 3;
            rapport_MilicesProvinciales = rapport_MilicesProvinciales + I18n.DisplayText("MilicesProvincialesGuns",true);
        }       
           
        
        rapport_MilicesProvinciales = rapport_MilicesProvinciales + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_MilicesProvinciales);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, progression_MilicesProvinciales);    
            photonView.RPC("Setrapport_MilicesProvinciales", RpcTarget.Others, rapport_MilicesProvinciales);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_MilicesProvinciales);
        }
        return chances;
    }
    
    /// <summary>
    /// The score is a fixed 4, with no promoter or province modifiers. The report holds only the
    /// heading and the progress line before it is shown and sent to the other clients.
    /// </summary>
    public int Resolve_CultureOpium(){
        
        int chances = 4;
        rapport_CultureOpium = "<color=yellow>"+I18n.DisplayText("PromoteOpiumCulture",true)+"</color>\n";

        rapport_CultureOpium = rapport_CultureOpium + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_CultureOpium);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_CultureOpium", RpcTarget.Others, progression_CultureOpium);    
            photonView.RPC("Setrapport_CultureOpium", RpcTarget.Others, rapport_CultureOpium);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_CultureOpium);
        }
        return chances;
    }
    /// <summary>
    /// Base 1, plus 2 for a police-trait promoter, so the result is 1 or 3.
    /// </summary>
    public int Resolve_ReformePolice(){
        
        int chances = 1;
        // This project's fields use a lowercase reformePolice, unlike the capitalised names
        // elsewhere, and the RPC strings below follow that spelling.
        rapport_reformePolice = "<color=yellow>"+I18n.DisplayText("ReformePolice",true)+"</color>\n";
        
        if (promoteur_reformePolice != null && promoteur_reformePolice.police) {
            chances += 2;
            rapport_reformePolice = rapport_reformePolice + I18n.DisplayText(promoteur_reformePolice.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }             
        
        rapport_reformePolice = rapport_reformePolice + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_reformePolice);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_reformePolice", RpcTarget.Others, progression_reformePolice);    
            photonView.RPC("Setrapport_reformePolice", RpcTarget.Others, rapport_reformePolice);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_reformePolice);
        }
        return chances;
    }
    
    /// <summary>
    /// Base 3, plus 5 for a police-trait promoter, so the result is 3 or 8.
    /// </summary>
    public int Resolve_IncreasePoliceForces(){
        
        int chances = 3;
        rapport_IncreasePoliceForces = "<color=yellow>"+I18n.DisplayText("IncreasePoliceForces",true)+"</color>\n";
        
        // The bonus reads promoteur_IncreasePoliceForces, the promoter of this project, and
        // reports under that person's name.
        if (promoteur_IncreasePoliceForces != null && promoteur_IncreasePoliceForces.police) {
            chances += 5;
            rapport_IncreasePoliceForces = rapport_IncreasePoliceForces + I18n.DisplayText(promoteur_IncreasePoliceForces.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }             
        
        rapport_IncreasePoliceForces = rapport_IncreasePoliceForces + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_IncreasePoliceForces);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, progression_IncreasePoliceForces);    
            photonView.RPC("Setrapport_IncreasePoliceForces", RpcTarget.Others, rapport_IncreasePoliceForces);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_IncreasePoliceForces);
        }
        return chances;
    }
    
    
    /// <summary>
    /// Base 5, plus 5 when the promoter has the officer trait, so the result is 5 or 10.
    /// </summary>
    public int Resolve_WeaponRepareShop(){
        
        int chances = 5;
        rapport_WeaponRepareShop = "<color=yellow>"+I18n.DisplayText("WeaponRepareShop",true)+"</color>\n";
        
        if (promoteur_WeaponRepareShop != null && promoteur_WeaponRepareShop.officer) {
            chances += 5;
            rapport_WeaponRepareShop = rapport_WeaponRepareShop + I18n.DisplayText(promoteur_WeaponRepareShop.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }       
        
        rapport_WeaponRepareShop = rapport_WeaponRepareShop + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_WeaponRepareShop);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_WeaponRepareShop", RpcTarget.Others, progression_WeaponRepareShop);    
            photonView.RPC("Setrapport_WeaponRepareShop", RpcTarget.Others, rapport_WeaponRepareShop);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_WeaponRepareShop);
        }
        return chances;
    }
    
    /// <summary>
    /// Base 1, then one point for each of railways, a major port and mine income, plus up to three
    /// points for industry income, plus one for an officer promoter. The range is 1 to 8.
    /// </summary>
    public int Resolve_DevelopperArsenal(){
        
        // The infrastructure modifiers run before the report heading is created, which is possible
        // because none of them write any report text.
        int chances = 1;
          
        // Railways and the major port are plain flags, and each adds exactly 1.
        if (Railways) {chances ++;}
        if (PortMajeur) {chances ++;}
        // Only a positive base mine income counts, so zero adds nothing whatever the other
        // holdings.
        if (Base_revenusMines>0) {chances ++;}
        // The three industry tiers are cumulative strict thresholds. An industry income of 30
        // gives +2, exactly 50 still gives +2, and 51 gives +3.
        if (Base_revenusIndustrie>0) {chances ++;}
        if (Base_revenusIndustrie>25) {chances ++;}
        if (Base_revenusIndustrie>50) {chances ++;}
        // The heading is assigned after scoring, and because this assignment replaces the field,
        // only the promoter line and the progress line follow it.
        rapport_DevelopperArsenal = "<color=yellow>"+I18n.DisplayText("DevelopperArsenal",true)+"</color>\n";
        
        // The officer bonus is the only modifier reported by name. The infrastructure points
        // appear only in the final percentage.
        if (promoteur_DevelopperArsenal != null && promoteur_DevelopperArsenal.officer) {
            chances ++;
            rapport_DevelopperArsenal = rapport_DevelopperArsenal + I18n.DisplayText(promoteur_DevelopperArsenal.nom,true)+" "+ I18n.DisplayText("rapportassembleesvillageoisesstatesman",true);
        }       
        
        rapport_DevelopperArsenal = rapport_DevelopperArsenal + "\n<color=yellow>"+I18n.DisplayText("rapportprogress",true)+chances+"%</color>";
        AddRapport(rapport_DevelopperArsenal);
        if (PhotonNetwork.IsConnected) {
            photonView.RPC("Setprogression_DevelopperArsenal", RpcTarget.Others, progression_DevelopperArsenal);    
            photonView.RPC("Setrapport_DevelopperArsenal", RpcTarget.Others, rapport_DevelopperArsenal);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_DevelopperArsenal);
        }
        return chances;
    }
    
}
