/*
 * Keeps each province's per-policy data in step across Photon clients: which non-player character
 * promotes a policy, its report text, and its progression value. Promoter and report values arrive
 * through RPC receivers that overwrite fields of this partial class. A promoter travels as a
 * GameObject name and is turned back into a PnjManager on each client. The same client-side
 * progression fields are read by UpdateAllPolicies and written by the two reset methods. Each
 * reset first changes the local values and only then broadcasts them, so the other clients receive
 * the post-reset numbers.
 */
using UnityEngine;
using Leguar.TotalJSON;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// The promoter arrives as a GameObject name, and each client looks up its own instance by that
    /// name. A null or empty name, a name with no active GameObject, or a GameObject without a
    /// PnjManager leaves the previous promoter in place rather than clearing it. GameObject.Find
    /// only sees active objects and returns one match when several share the name, so unique names
    /// are needed.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_AgriculturalExperimentations(string nom){
        // The GameObject and component checks use Unity's implicit bool conversion, so a destroyed
        // object also counts as missing. The name is searched up to three times in all, and the
        // assignment uses the result of the last search.
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_AgriculturalExperimentations = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// Same lookup-and-keep rule as the other promoter setters: an unresolved name is ignored.
    /// Example: Setpromoteur_WaterBureau("") leaves promoteur_WaterBureau at its old value.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_WaterBureau(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_WaterBureau = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_PlanterArbres(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_PlanterArbres = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// RPC callers reach these receivers by the method-name string, so renaming one means updating
    /// every photonView.RPC call that names it.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_MilicesProvinciales(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_MilicesProvinciales = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_CultureOpium(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_CultureOpium = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// Named with a lowercase "reforme", unlike most receivers here. Callers must use this exact
    /// casing in the RPC string.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_reformePolice(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_reformePolice = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_IncreasePoliceForces(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_IncreasePoliceForces = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_WeaponRepareShop(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_WeaponRepareShop = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// Arsenal2 and Arsenal3 have their own promoter fields, separate from
    /// promoteur_DevelopperArsenal, so each needs its own RPC.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_Arsenal2(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_Arsenal2 = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_Arsenal3(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_Arsenal3 = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_ReformeJustice(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_ReformeJustice = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_Telegraph(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_Telegraph = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_AntiSmugglingBrigade(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_AntiSmugglingBrigade = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// ArmoredTrain sits in a different position here than in the report setters below. The order
    /// of these methods has no effect, because each RPC is matched by name.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_ArmoredTrain(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_ArmoredTrain = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_MerchantMilitia(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_MerchantMilitia = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    [PunRPC]
    public void Setpromoteur_DevelopperArsenal(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_DevelopperArsenal = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    /// <summary>
    /// This is the last promoter receiver. HanColonists, SettlingManchuria, AbolishBeg,
    /// RevenueInvestigationOffice and OpiumSuppressionOffice take part in the progression sync
    /// below but have no promoter receiver here.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_FormationMagistrats(string nom){
        if(nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()){
            promoteur_FormationMagistrats = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    
    /// <summary>
    /// Report receivers store the incoming string as-is, with no check. A null or empty score
    /// overwrites whatever report was there before, unlike the promoter setters, which ignore empty
    /// input.
    /// </summary>
    [PunRPC]
    public void Setrapport_ReviveConfuceanLegacy(string score){
        rapport_ReviveConfuceanLegacy = score;
    }

     /// <summary>
     /// The RPC name has "Anciennes" while the field is rapport_CampagneAncienneCoutumes. Senders
     /// must use the method's spelling, not the field's.
     /// </summary>
     [PunRPC]
    public void Setrapport_CampagneAnciennesCoutumes(string score){
        rapport_CampagneAncienneCoutumes = score;
    }
     [PunRPC]
    public void Setrapport_PrimarySchooling(string score){
        rapport_PrimarySchooling = score;
    }
     [PunRPC]
    public void Setrapport_SecondarySchooling(string score){
        rapport_SecondarySchooling = score;
    }
     /// <summary>
     /// The trailing "1" is part of the name the sender must use.
     /// </summary>
     [PunRPC]
    public void Setrapport_ScolariserFemmes1(string score){
        rapport_ScolariserFemmes1 = score;
    }
     [PunRPC]
    public void Setrapport_CampagneVertu(string score){
        rapport_CampagneVertu = score;
    }
     [PunRPC]
    public void Setrapport_LutteConsommationOpium(string score){
        rapport_LutteConsommationOpium = score;
    }
     /// <summary>
     /// Every report is kept as a string even though the parameter is called score. Any parsing
     /// into a number would happen wherever the field is read.
     /// </summary>
     [PunRPC]
    public void Setrapport_Routes(string score){
        rapport_Routes = score;
    }
     [PunRPC]
    public void Setrapport_ChambresCommercesDistrict(string score){
        rapport_ChambresCommercesDistrict = score;
    }
     [PunRPC]
    public void Setrapport_SystemBancaireProvincial(string score){
        rapport_SystemBancaireProvincial = score;
    }
     [PunRPC]
    public void Setrapport_PoidsEtMesures(string score){
        rapport_PoidsEtMesures = score;
    }
     [PunRPC]
    public void Setrapport_AssembleesVillageoises(string score){
        rapport_AssembleesVillageoises = score;
    }
     [PunRPC]
    public void Setrapport_FormationPaysans(string score){
        rapport_FormationPaysans = score;
    }
    /// <summary>
    /// From AgriculturalExperimentations onward, the report receivers cover the same policies as
    /// the promoter receivers above.
    /// </summary>
    [PunRPC]
    public void Setrapport_AgriculturalExperimentations(string score){
        rapport_AgriculturalExperimentations = score;
    }
    [PunRPC]
    public void Setrapport_WaterBureau(string score){
        rapport_WaterBureau = score;
    }
    [PunRPC]
    public void Setrapport_PlanterArbres(string score){
        rapport_PlanterArbres = score;
    }
     [PunRPC]
    public void Setrapport_MilicesProvinciales(string score){
        rapport_MilicesProvinciales = score;
    }
     [PunRPC]
    public void Setrapport_CultureOpium(string score){
        rapport_CultureOpium = score;
    }
    /// <summary>
    /// Lowercase "reforme" here too, matching Setpromoteur_reformePolice.
    /// </summary>
    [PunRPC]
    public void Setrapport_reformePolice(string score){
        rapport_reformePolice = score;
    }
    [PunRPC]
    public void Setrapport_IncreasePoliceForces(string score){
        rapport_IncreasePoliceForces = score;
    }
     [PunRPC]
    public void Setrapport_WeaponRepareShop(string score){
        rapport_WeaponRepareShop = score;
    }
    /// <summary>
    /// Arsenal2 and Arsenal3 reports are stored separately from the DevelopperArsenal report.
    /// </summary>
    [PunRPC]
    public void Setrapport_Arsenal2(string score){
        rapport_Arsenal2 = score;
    }
    [PunRPC]
    public void Setrapport_Arsenal3(string score){
        rapport_Arsenal3 = score;
    }
    [PunRPC]
    public void Setrapport_ReformeJustice(string score){
        rapport_ReformeJustice = score;
    }
    [PunRPC]
    public void Setrapport_Telegraph(string score){
        rapport_Telegraph = score;
    }
    [PunRPC]
    public void Setrapport_AntiSmugglingBrigade(string score){
        rapport_AntiSmugglingBrigade = score;
    }
     [PunRPC]
    public void Setrapport_MerchantMilitia(string score){
        rapport_MerchantMilitia = score;
    }
    [PunRPC]
    public void Setrapport_DevelopperArsenal(string score){
        rapport_DevelopperArsenal = score;
    }
    [PunRPC]
    public void Setrapport_FormationMagistrats(string score){
        rapport_FormationMagistrats = score;
    }
    /// <summary>
    /// ArmoredTrain's report receiver comes last here, after FormationMagistrats. As with the
    /// promoters, order does not matter because RPC dispatch is by name.
    /// </summary>
    [PunRPC]
    public void Setrapport_ArmoredTrain(string score){
        rapport_ArmoredTrain = score;
    }
    
    /// <summary>
    /// Sends every policy's local progression value to every other client, one RPC per policy, and
    /// does nothing when not connected. Both reset methods call it after zeroing, so a reset made
    /// offline changes only the local copy and the other players keep their old values. The sync
    /// covers only the policies listed here.
    /// </summary>
    [PunRPC]
    public void UpdateAllPolicies(){
        // RpcTarget.Others excludes the sender, which already holds these values. The calls are
        // not buffered, so a player who joins later does not get them until the next broadcast.
        // Because this method is itself a PunRPC, a remote client can make this client rebroadcast
        // its own values.
        if(PhotonNetwork.IsConnected){
            // Each line sends one separate message carrying one progression value, so a full sync
            // costs 35 RPCs. A receiving client sees them applied one at a time, in this order.
            photonView.RPC("Setprogression_ReviveConfuceanLegacy", RpcTarget.Others, progression_ReviveConfuceanLegacy);
            // The RPC name uses "Anciennes" while the field is
            // progression_CampagneAncienneCoutumes, the same split as in the report receiver.
            photonView.RPC("Setprogression_CampagneAnciennesCoutumes", RpcTarget.Others, progression_CampagneAncienneCoutumes);
            photonView.RPC("Setprogression_PrimarySchooling", RpcTarget.Others, progression_PrimarySchooling);
            photonView.RPC("Setprogression_SecondarySchooling", RpcTarget.Others, progression_SecondarySchooling);
            photonView.RPC("Setprogression_ScolariserFemmes1", RpcTarget.Others, progression_ScolariserFemmes1);
            photonView.RPC("Setprogression_CampagneVertu", RpcTarget.Others, progression_CampagneVertu);
            photonView.RPC("Setprogression_LutteConsommationOpium", RpcTarget.Others, progression_LutteConsommationOpium);
            photonView.RPC("Setprogression_Routes", RpcTarget.Others, progression_Routes);
            photonView.RPC("Setprogression_ChambresCommercesDistrict", RpcTarget.Others, progression_ChambresCommercesDistrict);
            photonView.RPC("Setprogression_SystemBancaireProvincial", RpcTarget.Others, progression_SystemBancaireProvincial);
            photonView.RPC("Setprogression_PoidsEtMesures", RpcTarget.Others, progression_PoidsEtMesures);
            photonView.RPC("Setprogression_AssembleesVillageoises", RpcTarget.Others, progression_AssembleesVillageoises);
            photonView.RPC("Setprogression_FormationPaysans", RpcTarget.Others, progression_FormationPaysans);
            photonView.RPC("Setprogression_AgriculturalExperimentations", RpcTarget.Others, progression_AgriculturalExperimentations);
            photonView.RPC("Setprogression_WaterBureau", RpcTarget.Others, progression_WaterBureau);
            photonView.RPC("Setprogression_PlanterArbres", RpcTarget.Others, progression_PlanterArbres);
            photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, progression_MilicesProvinciales);
            photonView.RPC("Setprogression_CultureOpium", RpcTarget.Others, progression_CultureOpium);
            photonView.RPC("Setprogression_reformePolice", RpcTarget.Others, progression_reformePolice);
            photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, progression_IncreasePoliceForces);
            photonView.RPC("Setprogression_WeaponRepareShop", RpcTarget.Others, progression_WeaponRepareShop);
            // DevelopperArsenal comes before Arsenal2 and Arsenal3 in this list, while the resets
            // follow the same order. Adding a policy means adding it here and in both reset
            // methods.
            photonView.RPC("Setprogression_DevelopperArsenal", RpcTarget.Others, progression_DevelopperArsenal);
            photonView.RPC("Setprogression_Arsenal2", RpcTarget.Others, progression_Arsenal2);
            photonView.RPC("Setprogression_Arsenal3", RpcTarget.Others, progression_Arsenal3);
            photonView.RPC("Setprogression_ReformeJustice", RpcTarget.Others, progression_ReformeJustice);
            photonView.RPC("Setprogression_Telegraph", RpcTarget.Others, progression_Telegraph);
            photonView.RPC("Setprogression_AntiSmugglingBrigade", RpcTarget.Others, progression_AntiSmugglingBrigade);
            photonView.RPC("Setprogression_ArmoredTrain", RpcTarget.Others, progression_ArmoredTrain);
            photonView.RPC("Setprogression_MerchantMilitia", RpcTarget.Others, progression_MerchantMilitia);
            photonView.RPC("Setprogression_FormationMagistrats", RpcTarget.Others, progression_FormationMagistrats);
            // These last five policies are synced and reset, but this class has no promoter or
            // report receivers for them.
            photonView.RPC("Setprogression_HanColonists", RpcTarget.Others, progression_HanColonists);
            photonView.RPC("Setprogression_SettlingManchuria", RpcTarget.Others, progression_SettlingManchuria);
            photonView.RPC("Setprogression_AbolishBeg", RpcTarget.Others, progression_AbolishBeg);
            photonView.RPC("Setprogression_RevenueInvestigationOffice", RpcTarget.Others, progression_RevenueInvestigationOffice);
            photonView.RPC("Setprogression_OpiumSuppressionOffice", RpcTarget.Others, progression_OpiumSuppressionOffice);
        }
    }

    /// <summary>
    /// Sets all 35 progression fields listed in UpdateAllPolicies to zero, whether or not a policy
    /// was complete, then pushes the zeros to the other clients. This method is not a PunRPC, so
    /// other clients learn of the reset only through the broadcast at its end.
    /// </summary>
    public void UnsetAllPolicies(){
        progression_ReviveConfuceanLegacy = 0;
        progression_CampagneAncienneCoutumes = 0;
        progression_PrimarySchooling = 0;
        progression_SecondarySchooling = 0;
        progression_ScolariserFemmes1 = 0;
        progression_CampagneVertu = 0;
        progression_LutteConsommationOpium = 0;
        progression_Routes = 0;
        progression_ChambresCommercesDistrict = 0;
        progression_SystemBancaireProvincial = 0;
        progression_PoidsEtMesures = 0;
        progression_AssembleesVillageoises = 0;
        progression_FormationPaysans = 0;
        progression_AgriculturalExperimentations = 0;
        progression_WaterBureau = 0;
        progression_PlanterArbres = 0;
        progression_MilicesProvinciales = 0;
        progression_CultureOpium = 0;
        progression_reformePolice = 0;
        progression_IncreasePoliceForces = 0;
        progression_WeaponRepareShop = 0;
        progression_DevelopperArsenal = 0;
        progression_Arsenal2 = 0;
        progression_Arsenal3 = 0;
        progression_ReformeJustice = 0;
        progression_Telegraph = 0;
        progression_AntiSmugglingBrigade = 0;
        progression_ArmoredTrain = 0;
        progression_MerchantMilitia = 0;
        progression_FormationMagistrats = 0;
        progression_HanColonists = 0;
        progression_SettlingManchuria = 0;
        progression_AbolishBeg = 0;
        progression_RevenueInvestigationOffice = 0;
        progression_OpiumSuppressionOffice = 0;

        // The broadcast must come after every assignment. If it ran earlier, the other clients
        // would receive the old progression values and stay out of step with this one.
        UpdateAllPolicies();
    }

    /// <summary>
    /// Clears only policies whose progression is below 100, so completed ones survive. Examples:
    /// 100 stays 100, 99 becomes 0, a value above 100 is kept, and a negative value becomes 0. The
    /// same 35 fields are covered as in UnsetAllPolicies.
    /// </summary>
    public void UnsetAllNonCompletedPolicies(){
        // The test is a strict "< 100", so exactly 100 counts as completed. Lowering the threshold
        // or switching to "<=" changes which policies survive a reset.
        if(progression_ReviveConfuceanLegacy<100)
            progression_ReviveConfuceanLegacy = 0;
        if(progression_CampagneAncienneCoutumes<100)
            progression_CampagneAncienneCoutumes = 0;
        if(progression_PrimarySchooling<100)
            progression_PrimarySchooling = 0;
        if(progression_SecondarySchooling<100)
            progression_SecondarySchooling = 0;
        if(progression_ScolariserFemmes1<100)
            progression_ScolariserFemmes1 = 0;
        if(progression_CampagneVertu<100)
            progression_CampagneVertu = 0;
        if(progression_LutteConsommationOpium<100)
            progression_LutteConsommationOpium = 0;
        if(progression_Routes<100)
            progression_Routes = 0;
        if(progression_ChambresCommercesDistrict<100)
            progression_ChambresCommercesDistrict = 0;
        if(progression_SystemBancaireProvincial<100)
            progression_SystemBancaireProvincial = 0;
        if(progression_PoidsEtMesures<100)
            progression_PoidsEtMesures = 0;
        if(progression_AssembleesVillageoises<100)
            progression_AssembleesVillageoises = 0;
        if(progression_FormationPaysans<100)
            progression_FormationPaysans = 0;
        if(progression_AgriculturalExperimentations<100)
            progression_AgriculturalExperimentations = 0;
        if(progression_WaterBureau<100)
            progression_WaterBureau = 0;
        if(progression_PlanterArbres<100)
            progression_PlanterArbres = 0;
        if(progression_MilicesProvinciales<100)
            progression_MilicesProvinciales = 0;
        if(progression_CultureOpium<100)
            progression_CultureOpium = 0;
        if(progression_reformePolice<100)
            progression_reformePolice = 0;
        if(progression_IncreasePoliceForces<100)
            progression_IncreasePoliceForces = 0;
        if(progression_WeaponRepareShop<100)
            progression_WeaponRepareShop = 0;
        if(progression_DevelopperArsenal<100)
            progression_DevelopperArsenal = 0;
        if(progression_Arsenal2<100)
            progression_Arsenal2 = 0;
        if(progression_Arsenal3<100)
            progression_Arsenal3 = 0;
        if(progression_ReformeJustice<100)
            progression_ReformeJustice = 0;
        if(progression_Telegraph<100)
            progression_Telegraph = 0;
        if(progression_AntiSmugglingBrigade<100)
            progression_AntiSmugglingBrigade = 0;
        if(progression_ArmoredTrain<100)
            progression_ArmoredTrain = 0;
        if(progression_MerchantMilitia<100)
            progression_MerchantMilitia = 0;
        if(progression_FormationMagistrats<100)
            progression_FormationMagistrats = 0;
        // The last five policies follow the same threshold rule as the rest, even though they have
        // no promoter or report receivers.
        if(progression_HanColonists<100)
            progression_HanColonists = 0;
        if(progression_SettlingManchuria<100)
            progression_SettlingManchuria = 0;
        if(progression_AbolishBeg<100)
            progression_AbolishBeg = 0;
        if(progression_RevenueInvestigationOffice<100)
            progression_RevenueInvestigationOffice = 0;
        if(progression_OpiumSuppressionOffice<100)
            progression_OpiumSuppressionOffice = 0;

        // The broadcast sends every value again, including completed policies that were not
        // changed. Other clients therefore end up with this client's full set, not just the
        // cleared entries.
        UpdateAllPolicies();
    }
}
