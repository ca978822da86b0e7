/*
 * Runs a character's actions on a district: founding schools, social campaigns, road works, taxes,
 * tearing down a temple and a chamber of commerce. Each method takes the character's costs
 * (energy, money, influence, partisans) and changes the district, either by adding to a
 * progression counter with the character recorded as its promoter or by an immediate effect. It
 * then adjusts the district's group relations with the character's faction and, when dialogue is
 * true, fills the dialogue panel and refreshes the district panel. Last, if a Photon session is
 * connected, it sends RPCs so other clients see the changes. All state changes happen before the
 * UI and RPC steps, so the text and the synced values carry post-action numbers; every method
 * returns an empty ResultatClef.
 */
using UnityEngine;
  using Photon.Pun;
  using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
  
  /// <summary>
  /// Costs 3 energy, 10 partisans and 10 influence, and adds progress to the old-customs campaign.
  /// It trades gentry and peasant goodwill for student goodwill. Its progress counter also serves
  /// as a bonus condition in GirlsVocationalSchools.
  /// </summary>
  public string CampagneAnciennesCoutumes(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    // ResultatClef is never reassigned in this method, so callers always receive an empty string.
    string ResultatClef = "";
    pj.Energie = pj.Energie - 3;
    pj.Partisans = pj.Partisans - 10;
    pj.Influence = pj.Influence - 10;
    // Progress per use is a flat 1 point, and the dialogue later shows this same value followed by
    // "%".
    int random  = 1;
    district.progression_CampagneAncienneCoutumes = district.progression_CampagneAncienneCoutumes + random;
    // The promoter is stored locally as the PnjManager reference but sent over the network by name
    // (pj.nom), since the RPC carries a string.
    district.promoteur_CampagneAncienneCoutumes = pj;
    
    // Gentry and peasant relations are floored at 0 after the cut. For example, a gentry relation
    // of 6 becomes -4 and is then set to 0.
    district.GentryRelationsFactions[pj.faction] = district.GentryRelationsFactions[pj.faction] - 10;
    if (district.GentryRelationsFactions[pj.faction] < 0)
    {
      district.GentryRelationsFactions[pj.faction] = 0;
    }
    district.PeasantsRelationsFactions[pj.faction] = district.PeasantsRelationsFactions[pj.faction] - 10;
    if (district.PeasantsRelationsFactions[pj.faction] < 0)
    {
      district.PeasantsRelationsFactions[pj.faction] = 0;
    }
    // Student relations rise by 10 and are capped at 100, so a value of 95 ends at 100.
    district.StudentsRelationsFactions[pj.faction] = district.StudentsRelationsFactions[pj.faction] + 10;
    if (district.StudentsRelationsFactions[pj.faction] > 100)
    {
      district.StudentsRelationsFactions[pj.faction] = 100;
    }
    
    // Called after all relation edits so it works from the new per-group values for this faction.
    district.SetAllRelationsWithFaction(pj.faction);
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Women;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      // The main text is built in two steps: the "done" line with the points gained this turn,
      // then the completion message appended to it.
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CampagneAnciennesCoutumesDone", true) + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("CampagneAnciennesCoutumesDone100%", true);
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("CampagneAnciennesCoutumesBtnB", true);
    }
    // The panel refresh runs after the dialogue text is set and only in dialogue mode, so calls
    // with dialogue false change state and sync without touching either panel.
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    // Character stats go to every client (RpcTarget.All), while district progress and promoter go
    // only to the master client.
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_CampagneAnciennesCoutumes",RpcTarget.MasterClient,district.progression_CampagneAncienneCoutumes);
      district.photonView.RPC("Setpromoteur_CampagneAnciennesCoutumes", RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
    
  }
  /// <summary>
  /// Costs 3 energy, 15 money and 10 influence. It starts from 1 point of progress and adds 5 for
  /// each of three traits: theorist, "occidentale" education and a "lettre" social background. The
  /// most it can add is 16.
  /// </summary>
  public string PrimarySchooling(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 3;
    
    pj.Argent = pj.Argent - 15;
    pj.Influence = pj.Influence - 10;
    int random  = 1;
    // Example: a theorist with "occidentale" education but another background gains 1 + 5 + 5 = 11
    // points.
    if (pj.theorist)
    {
      random = random + 5;
    }
    if (pj.Education == "occidentale")
    {
      random = random + 5;
    }
    if (pj.MilieuSocial == "lettre")
    {
      random = random + 5;
    }
    district.progression_PrimarySchooling = district.progression_PrimarySchooling + random;
    district.promoteur_PrimarySchooling = pj;
    
    // Only the gentry lose goodwill here (10 points, floored at 0). No other group's relation
    // changes.
    district.GentryRelationsFactions[pj.faction] = district.GentryRelationsFactions[pj.faction] - 10;
    if (district.GentryRelationsFactions[pj.faction] < 0)
    {
      district.GentryRelationsFactions[pj.faction] = 0;
    }
    
    district.SetAllRelationsWithFaction(pj.faction);
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Schooling;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PrimarySchoolingDone", true) + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("PrimarySchoolingDone100%", true);
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("PrimarySchoolingBtn", true);
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_PrimarySchooling",RpcTarget.MasterClient,district.progression_PrimarySchooling);
      district.photonView.RPC("Setpromoteur_PrimarySchooling", RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
    
  }
   /// <summary>
   /// Same costs as PrimarySchooling, with a fourth +5 bonus for politicalworker, so progress per
   /// use ranges from 1 to 21. Unlike primary schooling, it changes no relations and does not call
   /// SetAllRelationsWithFaction.
   /// </summary>
   public string SecondarySchooling(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 3;
    pj.Argent = pj.Argent - 15;
    pj.Influence = pj.Influence - 10;
    int random  = 1;
    if (pj.theorist)
    {
      random = random + 5;
    }
    if (pj.politicalworker)
    {
      random = random + 5;
    }
    if (pj.Education == "occidentale")
    {
      random = random + 5;
    }
    if (pj.MilieuSocial == "lettre")
    {
      random = random + 5;
    }
    // Example: a theorist and political worker without the other two traits adds 11 points to the
    // current value.
    district.progression_SecondarySchooling = district.progression_SecondarySchooling + random;
    district.promoteur_SecondarySchooling = pj;
    
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Schooling;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SecondarySchoolingDone", true) + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("SecondarySchoolingDone100%", true);
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("SecondarySchoolingBtn", true);
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_SecondarySchooling",RpcTarget.MasterClient,district.progression_SecondarySchooling);
      district.photonView.RPC("Setpromoteur_SecondarySchooling", RpcTarget.MasterClient,pj.nom);
    }
    return ResultatClef;
  }
  
  /// <summary>
  /// Acts at once instead of building progress. It costs 1 energy and 20 influence, pays the
  /// character from the district's tradition and monk count, reduces both, and damages four groups'
  /// relations.
  /// </summary>
  public string TornDownBuddistTemple(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 1;
    pj.Influence = pj.Influence - 20;
    district.tornedDownBuddistTemples = true;
    // Base payout is 10 plus tradition, capped at 100. For example, tradition 95 gives 105, which
    // is capped to 100.
    int argent = 10 + district.tradition;
    if (argent > 100)
    {
      argent = 100;
    }
    // The monk payout uses the monk count from before the reduction below. With 3 monks it adds
    // 60, so the example above pays 160, and the count then drops to 0 because it is floored at 0.
    int moinesArgent = district.TibetanMonks * 20;
    argent = argent + moinesArgent;
    district.TibetanMonks = district.TibetanMonks - 5;
    if (district.TibetanMonks < 0)
    {
      district.TibetanMonks = 0;
    }
    pj.Argent = pj.Argent + argent;
    // Tradition drops by 20 with a floor of 0, so 95 becomes 75. The payout was already computed
    // from the old value.
    district.tradition = district.tradition - 20;
    if (district.tradition < 0)
    {
      district.tradition = 0;
    }
    // Workers, peasants, gentry and merchants each lose 20 here with no clamp in this method.
    // Students are not affected.
    district.WorkersRelationsFactions[pj.faction] = district.WorkersRelationsFactions[pj.faction] - 20;
    district.PeasantsRelationsFactions[pj.faction] = district.PeasantsRelationsFactions[pj.faction] - 20;
    district.GentryRelationsFactions[pj.faction] = district.GentryRelationsFactions[pj.faction] - 20;
    district.MerchantsRelationsFactions[pj.faction] = district.MerchantsRelationsFactions[pj.faction] - 20;
    
    district.SetAllRelationsWithFaction(pj.faction);
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      // The first figure shown is the total payout, monk share included. The monk share is then
      // repeated on its own line only when at least one monk was present.
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TornDownBuddistTempleDone", true) + argent.ToString();
      if (moinesArgent > 0)
      {
        DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TornDownBuddistTempleDoneMonks", true) + moinesArgent.ToString();
      }
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("TornDownBuddistTempleBtn", true);
    }
    
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    // The revolt check runs whether or not dialogue is shown, after tradition and relations have
    // already dropped.
    district.UpdateCheckRevolte(true);
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      
      // Only tradition and the temple flag are sent to the master client. The monk count changed
      // above goes out in no RPC here.
      district.photonView.RPC("SetTradition",RpcTarget.MasterClient,district.tradition);
      district.photonView.RPC("SetTornedDownBuddistTemples",RpcTarget.MasterClient,true);
    }
    return ResultatClef;
    
  }
  
   /// <summary>
   /// Costs 2 energy, 5 money and 5 influence. Progress starts at 1, with +5 for theorist and +5
   /// for politicalworker.
   /// </summary>
   public string GirlsVocationalSchools(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    pj.Argent = pj.Argent - 5;
    pj.Influence = pj.Influence - 5;
    int random  = 1;
    if (pj.theorist)
    {
      random = random + 5;
    }
    if (pj.politicalworker)
    {
      random = random + 5;
    }
    // The large +20 bonus applies only once the old-customs campaign in this district has reached
    // 100. For example, a theorist with that campaign complete adds 1 + 5 + 20 = 26 points, and a
    // political worker with all three bonuses adds 31.
    if ( district.progression_CampagneAncienneCoutumes >= 100)
    {
      random = random + 20;
    }
    district.progression_ScolariserFemmes1 = district.progression_ScolariserFemmes1 + random;
    district.promoteur_ScolariserFemmes1 = pj;
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Women;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GirlsVocationalSchoolsDone", true) + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("GirlsVocationalSchoolsDone100%", true);
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("GirlsVocationalSchoolsBtn", true);
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_ScolariserFemmes1",RpcTarget.MasterClient,district.progression_ScolariserFemmes1);
      district.photonView.RPC("Setpromoteur_ScolariserFemmes1", RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
  }
  
   /// <summary>
   /// Costs 2 energy, 15 partisans and 5 influence. It starts from a high base of 35 points that
   /// the character's vices reduce.
   /// </summary>
   public string CampaignVirtueHarmony(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    pj.Partisans = pj.Partisans - 15;
    pj.Influence = pj.Influence - 5;
    // Possible results run from 1 to 40. A political worker gains 40. An opium user who is also
    // flamboyant gets 35 - 10 - 4 = 21. A character with all four penalties and no bonus gets the
    // minimum, 35 - 10 - 10 - 4 - 10 = 1.
    int random  = 35;
    if (pj.politicalworker)
    {
      random =random + 5;
    }
    if (pj.opiomane)
    {
      random = random - 10;
    }
    if (pj.joueur)
    {
      random = random - 10;
    }
    if (pj.flamboyant)
    {
      random = random - 4;
    }
    // The playboy penalty comes from a job test, not from a boolean field like the other traits.
    if (pj.TestSiJob("playboy"))
    {
      random = random - 10;
    }
    
    district.progression_CampagneVertu = district.progression_CampagneVertu + random;
    district.promoteur_CampagneVertu = pj;
    
    // All five groups lose 5 with no clamp in this method; the relations update below runs on the
    // lowered values.
    district.WorkersRelationsFactions[pj.faction] = district.WorkersRelationsFactions[pj.faction] - 5;
    district.PeasantsRelationsFactions[pj.faction] = district.PeasantsRelationsFactions[pj.faction] - 5;
    district.GentryRelationsFactions[pj.faction] = district.GentryRelationsFactions[pj.faction] - 5;
    district.MerchantsRelationsFactions[pj.faction] = district.MerchantsRelationsFactions[pj.faction] - 5;
    district.StudentsRelationsFactions[pj.faction] = district.StudentsRelationsFactions[pj.faction] - 5;
    
    district.SetAllRelationsWithFaction(pj.faction);
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CampaignVirtueHarmonyDone", true) + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("CampaignVirtueHarmonyDone100%", true);
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("CampaignVirtueHarmonyBtn", true);
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_CampagneVertu",RpcTarget.MasterClient,district.progression_CampagneVertu);
      district.photonView.RPC("Setpromoteur_CampagneVertu", RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
  }
  
  
  
  /// <summary>
  /// Costs 2 energy only and starts the anti-opium effort. Progress is assigned, not added, so any
  /// earlier value is replaced with 1. The actual outcome is chosen in a follow-up dialogue.
  /// </summary>
  public string LutteconsommationOpium(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    
    int random  = 1;
    
    
    district.progression_LutteConsommationOpium = random;
    district.promoteur_LutteConsommationOpium = pj;
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumDen;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      // Choice C is offered only when the character has at least 15 money, so with 14 only choice
      // B is shown.
      if (pj.Argent >= 15)
      {
        DialoguesActions.conv.ObjetChoixC.SetActive(true);
      }
      else
      {
        DialoguesActions.conv.ObjetChoixC.SetActive(false);
      }
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LutteconsommationOpiumDone", true) ;
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("LutteconsommationOpiumBtnB", true);
      DialoguesManager.manager.TexteChoixC.text =  I18n.DisplayText("LutteconsommationOpiumBtnC", true);
      DialoguesManager.manager.SetInfobulleB("LutteconsommationOpiumBtnBInfobulle", true);
      DialoguesManager.manager.SetInfobulleC("LutteconsommationOpiumBtnCInfobulle", true);
      // The conversation node codes route the B and C buttons to their follow-up handlers. The
      // node for A is cleared because that choice is hidden.
      DialoguesManager.manager.codeNoeudConversation = "";
      DialoguesManager.manager.codeNoeudConversationB = "LutteconsommationOpiumB";
      DialoguesManager.manager.codeNoeudConversationC = "LutteconsommationOpiumC";
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsSociety(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_LutteConsommationOpium",RpcTarget.MasterClient,district.progression_LutteConsommationOpium);
      district.photonView.RPC("Setpromoteur_LutteConsommationOpium",RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
    
  }
  
  /// <summary>
  /// Mirrors LutteconsommationOpium for roads: it costs 2 energy, resets road progress to 1, and
  /// defers the outcome to choice B or C. Afterwards it refreshes the economy action list instead
  /// of the society one.
  /// </summary>
  public string RoadBuilding(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    
    int random  = 1;
    
    
    district.progression_Routes = random;
    district.promoteur_Routes = pj;
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      // The paid option C needs at least 50 money. Below that, only B is available.
      if (pj.Argent >= 50)
      {
        DialoguesActions.conv.ObjetChoixC.SetActive(true);
      }
      else
      {
        DialoguesActions.conv.ObjetChoixC.SetActive(false);
      }
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RoadBuildingDone", true) ;
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("RoadBuildingBtnB", true);
      DialoguesManager.manager.TexteChoixC.text =  I18n.DisplayText("RoadBuildingBtnC", true);
      DialoguesManager.manager.SetInfobulleB("RoadBuildingBtnBInfobulle", true);
      DialoguesManager.manager.SetInfobulleC("RoadBuildingBtnCInfobulle", true);
      
      DialoguesManager.manager.codeNoeudConversation = "";
      DialoguesManager.manager.codeNoeudConversationB = "RoadBuildingB";
      DialoguesManager.manager.codeNoeudConversationC = "RoadBuildingC";
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsEconomy(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_Routes",RpcTarget.MasterClient,district.progression_Routes);
      district.photonView.RPC("Setpromoteur_Routes",RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
    
  }
  /// <summary>
  /// Costs 2 energy and 15 partisans and adds road progress, based on how the peasants regard the
  /// faction.
  /// </summary>
  public string PressGangRoadMenders(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    pj.Partisans = pj.Partisans - 15;
    bool echec = false;
    // The peasant relation is checked before this action lowers it. A value of 15 or less counts
    // as a failure and gives only 2 points. For example, 15 gives +2 and 16 gives +10.
    if (district.PeasantsRelationsFactions[pj.faction] <= 15)
    {
      district.progression_Routes = district.progression_Routes + 2 ;
      echec = true;
    }
    else
    {
      district.progression_Routes = district.progression_Routes + 10;
    }
    // Road progress is capped at 100, so 95 plus 10 ends at 100. This is the only progression in
    // this file that is clamped where it is written.
    if (district.progression_Routes > 100)
    {
      district.progression_Routes = 100;
    }
    // The peasant penalty of 5 applies on success and failure alike and is not floored here.
    district.PeasantsRelationsFactions[pj.faction] = district.PeasantsRelationsFactions[pj.faction] - 5;
    district.SetAllRelationsWithFaction(pj.faction);
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      if (echec)
      {
        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PressGangRoadMendersDoneEchec", true);
      }
      else
      {
        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PressGangRoadMendersDone", true);
      }
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("PressGangRoadMendersBtn", true);
    }
    if (dialogue)
    {
      districtpanel.instantiateActionsEconomy(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      // Only the road progress is synced; this action sends no promoter update.
      district.photonView.RPC("Setprogression_Routes",RpcTarget.MasterClient,district.progression_Routes);
      
    }
    return ResultatClef;
    
  }
  
  
  /// <summary>
  /// Pays the character three years of district revenue at once, at the cost of 2 energy, 15
  /// partisans, 20 relation points with every group and 20 vitality.
  /// </summary>
  public string CollectNextyearsTaxes(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 2;
    pj.Partisans = pj.Partisans - 15;
    bool scarcity = false;
    // Revenue is the sum of the three base incomes scaled by vitality as a percentage and
    // truncated to an integer. For example, incomes totalling 80 at vitality 50 give 40.
    int argent = (int)((district.Base_revenusAgriculture + district.Base_revenusMines + district.Base_revenusIndustrie) * ( district.vitalite * 0.01f));
    // Scarcity is judged on vitality before this action's own -20 below. At vitality 25 the 80
    // above becomes 20, and a non-fourbe character then gets a quarter rounded up, which is 5.
    if (district.vitalite <= 25)
    {
      scarcity = true;
      if (!pj.fourbe)
      {
        argent = (int) Mathf.Ceil(argent * 0.25f);
      }
    }
    district.WorkersRelationsFactions[pj.faction] = district.WorkersRelationsFactions[pj.faction] - 20;
    district.PeasantsRelationsFactions[pj.faction] = district.PeasantsRelationsFactions[pj.faction] - 20;
    district.GentryRelationsFactions[pj.faction] = district.GentryRelationsFactions[pj.faction] - 20;
    district.MerchantsRelationsFactions[pj.faction] = district.MerchantsRelationsFactions[pj.faction] - 20;
    district.StudentsRelationsFactions[pj.faction] = district.StudentsRelationsFactions[pj.faction] - 20;
    
    district.ChangeVitalite(-20);
    district.SetAllRelationsWithFaction(pj.faction);
    // The character receives three times the yearly amount, so 5 becomes 15 and 40 becomes 120.
    // The dialogue shows only the single-year figure.
    pj.Argent = pj.Argent + (argent * 3);
    
    
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      // A fourbe character in scarcity keeps the unreduced amount and gets its own message key.
      // Outside scarcity, the trait changes nothing.
      if (scarcity)
      {
        if (!pj.fourbe)
        {
          DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CollectNextyearsTaxesDoneScarcity",true) + argent.ToString();
        }
        else
        {
          DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CollectNextyearsTaxesDoneScarcityRuse",true) + argent.ToString();
        }
      }
      else
      {
        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CollectNextyearsTaxesDone",true) + argent.ToString();
      }
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("CollectNextyearsTaxesBtn", true);
    }
    // The revolt check runs before the panel refresh, after relations and vitality have been cut.
    district.UpdateCheckRevolte(true);
    if (dialogue)
    {
      
      districtpanel.instantiateActionsEconomy(false);
      districtpanel.SetUp(district);
    }
    // Only character stats are synced here. The district's relation and vitality changes go out in
    // no RPC in this method.
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
     
    }
    return ResultatClef;
    
    
  }
  
  /// <summary>
  /// Costs 3 energy and 50 influence. It adds chamber-of-commerce progress from 1 plus bonuses for
  /// the character's wealth and status and for the district's roads and railways.
  /// </summary>
  public string DistrictChamberCommerce(PnjManager pj, ProvinceSpots district, bool dialogue = true)
  {
    string ResultatClef = "";
    pj.Energie = pj.Energie - 3;
    pj.Influence = pj.Influence - 50;
    int random  = 1;
    // The bonuses add up, to at most 51. For example, a gentry character in a district with roads
    // but no railways adds 1 + 10 + 5 = 16 points.
    if (pj.gentry)
    {
      random =random + 10;
    }
    if (pj.riche)
    {
      random = random + 5;
    }
    if (pj.richissime)
    {
      random = random + 10;
    }
    if (pj.gamgman)
    {
      random = random + 5;
    }
    if (district.Roads)
    {
      random = random + 5;
    }
    if (district.Railways)
    {
      random = random + 15;
    }
    
    district.progression_ChambresCommercesDistrict = district.progression_ChambresCommercesDistrict + random;
    district.promoteur_ChambresCommercesDistrict = pj;
    if (dialogue)
    {
      DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
      NavigationManager.manager.TextePanelFondu.text = "";
      DialoguesActions.conv.ObjetChoixA.SetActive(false);
      DialoguesActions.conv.ObjetChoixB.SetActive(true);
      DialoguesActions.conv.ObjetChoixC.SetActive(false);
      // A space is inserted before the number here, unlike the other progress messages in this
      // file.
      DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictChamberCommerceDone", true)+" " + random.ToString() + "%";
      DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DistrictChamberCommerceDone100%", true);      
      DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("DistrictChamberCommerceBtn", true);
    }
    
    if (dialogue)
    {
      districtpanel.instantiateActionsEconomy(false);
      districtpanel.SetUp(district);
    }
    if (PhotonNetwork.IsConnected)
    {
      pj.photonView.RPC("SetInfluencePJ", RpcTarget.All,pj.Influence);
      pj.photonView.RPC("SetPartisansPJ", RpcTarget.All,pj.Partisans);
      pj.photonView.RPC("SetArgentPJ", RpcTarget.All,pj.Argent);
    
      district.photonView.RPC("Setprogression_ChambresCommercesDistrict",RpcTarget.MasterClient,district.progression_ChambresCommercesDistrict);
      district.photonView.RPC("Setpromoteur_ChambresCommercesDistrict", RpcTarget.MasterClient,pj.nom);
      
    }
    return ResultatClef;
    
  }
  
}
