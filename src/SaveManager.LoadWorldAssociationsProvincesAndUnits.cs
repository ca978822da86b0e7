/*
 * Restores a saved game from a binary file in the persistent data folder onto the objects already
 * in the scene. LoadData deserializes one PlayerData through a binder that admits only a few
 * types, then passes it to a fixed chain of loaders. Each loader writes saved values back onto
 * objects it finds by name, through GameObject.Find or the SaveManager dictionaries (DicoAssocs,
 * DicoProvinces, DicoFactions, DicoPJs, DicoSpots, DicoArmies). PlayerData keeps each kind of
 * object as parallel lists, one list per field, so a loader walks the name list with a counter and
 * reads that same index from every other list. The string "null" stands for an empty reference
 * throughout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using TMPro;
using Photon.Pun;


public partial class SaveManager : MonoBehaviour
{     
     /// <summary>
     /// Admits only the types a save holds (PlayerData and the lists among its fields), so a save file
     /// from elsewhere cannot make the formatter build any other type.
     /// </summary>
     class SaveBinder : SerializationBinder
     {
          /// <summary>
          /// Called by the formatter for each type named in the stream. Only exact matches pass: a
          /// PlayerData, a List&lt;int&gt; or a List&lt;string&gt;. Any other type, or one that
          /// cannot be resolved, throws, and that aborts the Deserialize call.
          /// </summary>
          public override Type BindToType(string assemblyName, string typeName)
          {
               // If the type cannot be resolved, Type.GetType returns null. A null matches none of
               // the three allowed types, so the name falls through to the exception below.
               Type type = Type.GetType(typeName + ", " + assemblyName);
               // The comparison is by exact type, so other generic lists, arrays and derived types
               // are refused. A field that PlayerData holds in any other shape would make every
               // save fail to load.
               if (type == typeof(PlayerData) || type == typeof(List<int>) || type == typeof(List<string>))
               {
                    return type;
               }
               throw new SerializationException("Type refusé: " + typeName);
          }
     }

     /// <summary>
     /// The filename is appended to Application.persistentDataPath without adding a separator, so
     /// it must start with a slash, as the default "/Data.dat" does. A missing file only logs the
     /// path. The re-registration of characters and factions at the end runs in both cases.
     /// </summary>
     public void LoadData(string filename = "/Data.dat")
     {                    
          if(File.Exists(Application.persistentDataPath + filename))
          {
               BinaryFormatter bf = new BinaryFormatter();                   
               // The binder must be set before Deserialize is called; without it the formatter
               // would build whatever types the file names.
               bf.Binder = new SaveBinder();
               FileStream file = File.Open(Application.persistentDataPath + filename, FileMode.Open);
               // Deserialize can throw here, for example when the binder refuses a type or the
               // file is truncated. Nothing in this method catches that, so the exception leaves
               // LoadData and the file is not closed.
               PlayerData data = (PlayerData)bf.Deserialize(file);
               
               // The stream is closed before any loader runs, so the loaders work only on the
               // PlayerData in memory.
               file.Close();
               
               // PopulateList runs before any loader. The loaders read the SaveManager lookup
               // tables and lists, such as ListeJumpBoard, so they depend on this call coming
               // first.
               PopulateList();             
                              
               // The loaders run in this fixed order. Later loaders resolve names against objects
               // that earlier ones have set up or registered. For example, LoadAssociations can
               // add characters to DicoPJs, and LoadUnitesCombattantes later looks up unit
               // controllers in DicoPJs. LoadProvinces is also what switches on the jump boards
               // that the loop below checks.
               LoadUnivers(data);
               LoadPnjs(data);
               LoadAssociations(data);
               LoadProvinces(data);
               LoadFactionManager(data);
               LoadUnitesCombattantes(data);
               LoadGovernmentManager(data);
               LoadProvinceSpots(data);
                              
               
               // Refreshes the map display once every loader has run, so it works from the
               // restored state.
               nav.SetCartes();

               // Only jump boards active in the hierarchy get SetTokens. LoadProvinces activated
               // the ones the save marked as active, so this covers the saved boards plus any that
               // were already on.
               foreach (JumpBoard jumpManager in ListeJumpBoard)
               {               
                    if(jumpManager.gameObject.activeInHierarchy)
                    {
                         jumpManager.SetTokens();
                    }
               }
          }
          else
          {
               Debug.Log("File pas trouvée");
               Debug.Log(Application.persistentDataPath + filename);
          }

          // This runs whether or not a save was found. Each character is therefore registered
          // again, with false passed through, after loading or on a fresh start alike.
          foreach (PnjManager pnj in ListePnjManager)
          {
               pnj.AddToAllDictionaries(false);                 
          }

          foreach (FactionManager faction in ListeFactionManager)
          {
               faction.AddToAllDictionaries();
          }
     }
    

    /// <summary>
    /// Restores scene-wide game state onto the GameSetUp.setup singleton and a few managers: the
    /// player character, the played faction lists, turn counters, UI toggles and feature flags. Any
    /// exception is logged, added to BugManager's error report and written to the error log file,
    /// and the rest of LoadData carries on.
    /// </summary>
    void LoadUnivers(PlayerData data)
     {
          try
          {       
               GameSetUp.setup.subFaction = data.subFaction;
               
               
               // The saved character name is resolved with GameObject.Find. If no object by that
               // name exists, or it has no PnjManager, GameSetUp.setup.PJ keeps whatever it held
               // before.
               if(GameObject.Find(data.PJ) && GameObject.Find(data.PJ).GetComponent<PnjManager>())
               {
                    GameSetUp.setup.PJ = GameObject.Find(data.PJ).GetComponent<PnjManager>();
               }
               GameSetUp.setup.pj= data.pj;
               GameSetUp.setup.scenario= data.scenario;
               // The list is replaced rather than cleared. Saved names that match no object with a
               // FactionManager are skipped, so the rebuilt list can be shorter than the saved
               // one.
               GameSetUp.setup.PlayedFactions = new List<FactionManager>();
               foreach (string playedFactionName in data.PlayedFactions)
               {                                                       
                    if(GameObject.Find(playedFactionName) && GameObject.Find(playedFactionName).GetComponent<FactionManager>())
                    { 
                         GameSetUp.setup.PlayedFactions.Add(GameObject.Find(playedFactionName).GetComponent<FactionManager>()); 
                    }
               }
               // This is built the same way as PlayedFactions: a new list, with unresolved names
               // dropped.
               GameSetUp.setup.multifactions = new List<FactionManager>();
               foreach (string multifractionNames in data.multifactions)
               {                                                       
                    if(GameObject.Find(multifractionNames) && GameObject.Find(multifractionNames).GetComponent<FactionManager>())
                    { 
                         GameSetUp.setup.multifactions.Add(GameObject.Find(multifractionNames).GetComponent<FactionManager>()); 
                    }
               }
               // Sub-factions are kept as plain strings and copied across as they are, with no
               // lookup.
               GameSetUp.setup.PlayedSubFactions = new List<string>();
               foreach (string playedSubFactionName in data.PlayedSubFactions)
               {  
                    GameSetUp.setup.PlayedSubFactions.Add(playedSubFactionName); 
               }
               
               GameSetUp.setup.Rupture_KMT_CPP = data.Rupture_KMT_CPP;
               GameSetUp.setup.Turn = data.Turn;
               GameSetUp.setup.EndTurn = data.EndTurn;
               
               // When the save disables diplomacy, both the faction button and the diplomacy top
               // menu are hidden. When it does not, they are left in their current state rather
               // than shown.
               if(data.desactivateDiplo != null && data.desactivateDiplo) 
               { 
                    GameSetUp.setup.BtnFactions.SetActive(false); 
                    GameSetUp.setup.TopMenuDiplo.SetActive(false); 
               }
               if(data.desactivateMonde != null && data.desactivateMonde) 
               { 
                    GameSetUp.setup.BtnChine.SetActive(false); 
               }
               if(data.HongKongStrikeDamages != null) 
               { 
                    vcmanager.HongKongStrikeDamages = data.HongKongStrikeDamages; 
               }
               // A positive strike-damage value shows the Guangzhou-Hong Kong strike committee's
               // map button at half scale. A value of zero or less leaves the button's scale as it
               // is.
               if(data.HongKongStrikeDamages > 0) 
               { 
                    setup.GuangzhouHongkongStrikeCommittee.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1); 
               }
               if(data.WhiteRaids != null) 
               { 
                    vcmanager.WhiteRaids = data.WhiteRaids; 
               }
                              
               if(data.numberofspawned != null ) 
               { 
                    SpawnUnitsManager.manager.numberofspawned = data.numberofspawned; 
               }
               if(data.ConsecutiveVictoryTurns != null ) 
               { 
                    vcmanager.ConsecutiveVictoryTurns = data.ConsecutiveVictoryTurns; 
               }
               
               // The saved unique dialogues are appended to DialoguesManager's list; the list is
               // not cleared first. Entries already there stay, and loading twice adds the same
               // entries twice.
               if(data.listedialoguesuniques != null )
               {
                    foreach (var dialogueUnique in data.listedialoguesuniques)
                    {
                         DialoguesManager.manager.listedialoguesuniques.Add(dialogueUnique); 
                    }                    
               }

               if(data.BribeCharactersEnabled != null ) 
               { 
                    GameSetUp.setup.BribeCharactersEnabled = data.BribeCharactersEnabled; 
               }

               if(data.AssassinateCharactersEnabled != null ) 
               { 
                    GameSetUp.setup.AssassinateCharactersEnabled = data.AssassinateCharactersEnabled; 
               }
   
               // The date label is looked up by a key built from the turn number. Turn 12, for
               // example, gives the key "turn12", which is passed to I18n.DisplayText.
               GameSetUp.setup.DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn.ToString(), true);
               
               Debug.Log("<color=yellow><b> Load Univers</b></color> ==> OK" );
          }
          catch (System.Exception e) 
          {
               Debug.Log("<color=red><b>Problem Load Univers</b></color> ==> " + e);
               Debug.LogError(e);
               BugManager.manager.errorReport.Add("Problem Load Univers! ==> " + e);
               BugManager.manager.CreateErrorLogFile();
          }
     }




     /// <summary>
     /// Writes each saved association's fields onto the scene association of the same name in
     /// DicoAssocs. This covers scalar fields, action buttons, relations with characters, reports
     /// and visitors. A name with no match is logged and skipped. Any exception ends the whole
     /// loop; it is logged and reported to BugManager.
     /// </summary>
     void LoadAssociations(PlayerData data)
     {
         try
          {
               // i is the shared index into every AssociationManager_ list. It advances for every
               // name, matched or not, so the lists stay aligned. With saved names A, B and C
               // where B is missing, C still reads index 2.
               int i = 0;
               foreach (var name in data.AssociationManager_nom)
               {                    
                    if(DicoAssocs.ContainsKey(name))
                    {
                         AssociationManager association = DicoAssocs[name];

                         association.nom = data.AssociationManager_nom[i];
                         association.description = data.AssociationManager_description[i]; 
                         association.descriptionseuils = data.AssociationManager_descriptionseuils[i]; 


                         // The saved button size sets map visibility. A value of 0 hides the
                         // button by scaling it to zero. A value above 0 shows it at half scale. A
                         // negative value, or a save whose size list is null, leaves the button as
                         // it is.
                         if(data.AssociationManager_OnMapBtnSize != null && data.AssociationManager_OnMapBtnSize[i] == 0) 
                         { 
                              if(association.OnMapBtn != null)
                              {
                                   association.OnMapBtn.transform.localScale = new Vector3(0, 0, 1); 
                              }
                              else
                              {
                                   Debug.Log(association);                             
                              }
                         }
                         else if(data.AssociationManager_OnMapBtnSize != null && data.AssociationManager_OnMapBtnSize[i] > 0) 
                         { 
                              if(association.OnMapBtn == null)
                              {
                                   Debug.Log(association + ": <color=red> No assigned On Map Button!</color>");
                              }
                              else
                              {
                                   association.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                              }
                         }                        
                         
                         association.vitalite = data.AssociationManager_vitalite[i];
                         association.enGreve = data.AssociationManager_enGreve[i];
                         association.scouted = data.AssociationManager_scouted[i];                         
                         association.CPPcell = data.AssociationManager_CPPcell[i];
                         association.CPPunion = data.AssociationManager_CPPunion[i];
                         association.GLU = data.AssociationManager_GLU[i];
                         association.GMDunion = data.AssociationManager_GMDunion[i];
                         association.CPPindic = data.AssociationManager_CPPindic[i];
                         association.GMDindic = data.AssociationManager_GMDindic[i];
                         association.CCPswornBrothers = data.AssociationManager_CCPswornBrothers[i];
                         association.DagouduiSquads = data.AssociationManager_DagouduiSquads[i];
                         association.PopularSchool = data.AssociationManager_PopularSchool[i];
                         association.Wealthy = data.AssociationManager_Wealthy[i];                         
                         association.notCreated = data.AssociationManager_notCreated[i];
                         association.DelegateSent = data.AssociationManager_DelegateSent[i];
                         
                         association.SovietCreated = data.AssociationManager_SovietCreated[i];
                         association.SovietInterests = data.AssociationManager_SovietInterests[i];
                         association.JapaneseInterests = data.AssociationManager_JapaneseInterests[i];
                         association.UkInterests = data.AssociationManager_UkInterests[i];
                         association.FranceInterests = data.AssociationManager_FranceInterests[i];                         
                         association.InternationalSettlement = data.AssociationManager_InternationalSettlement[i];
                         association.InShamble = data.AssociationManager_InShamble[i];
                         
                         association.UprisingPlanner = data.AssociationManager_UprisingPlanner[i];
                         association.provisionalMunicipality = data.AssociationManager_provisionalMunicipality[i];
                         association.PropagandaBureau = data.AssociationManager_PropagandaBureau[i];
                         association.PaperForgery = data.AssociationManager_PaperForgery[i];
                         association.ExplosiveWorkshop = data.AssociationManager_ExplosiveWorkshop[i];
                         association.BicycleEstafettes = data.AssociationManager_BicycleEstafettes[i];
                         association.ClandestineHospital = data.AssociationManager_ClandestineHospital[i];
                         association.ArmoredTruckWorkshop = data.AssociationManager_ArmoredTruckWorkshop[i];

                         // Each action slot is stored as the action's name and turned back into a
                         // GameObject through GetActionFromName. A slot saved as "null", or a name
                         // with no match, becomes null.
                         association.Action0 = GetActionFromName(data.AssociationManager_Action0[i]);
                         association.Action0bis = GetActionFromName(data.AssociationManager_Action0bis[i]);
                         association.Action1 = GetActionFromName(data.AssociationManager_Action1[i]);
                         association.Action2 = GetActionFromName(data.AssociationManager_Action2[i]);
                         association.Action3 = GetActionFromName(data.AssociationManager_Action3[i]);
                         association.Action4 = GetActionFromName(data.AssociationManager_Action4[i]);
                         association.Action5 = GetActionFromName(data.AssociationManager_Action5[i]);
                         association.ActionBonus1 = GetActionFromName(data.AssociationManager_ActionBonus1[i]);
                         association.ActionBonus2 = GetActionFromName(data.AssociationManager_ActionBonus2[i]);
                         association.ActionBonus3 = GetActionFromName(data.AssociationManager_ActionBonus3[i]);
                         association.ActionBonus4 = GetActionFromName(data.AssociationManager_ActionBonus4[i]);
                         association.ActionBonus5 = GetActionFromName(data.AssociationManager_ActionBonus5[i]);
                         association.ActionBonus6 = GetActionFromName(data.AssociationManager_ActionBonus6[i]);
                         association.ActionBonus7 = GetActionFromName(data.AssociationManager_ActionBonus7[i]);
                         association.ActionBonus8 = GetActionFromName(data.AssociationManager_ActionBonus8[i]);
                         association.ActionBonus9 = GetActionFromName(data.AssociationManager_ActionBonus9[i]);
                         association.ActionBonus10 = GetActionFromName(data.AssociationManager_ActionBonus10[i]);
                         association.ActionBonus11 = GetActionFromName(data.AssociationManager_ActionBonus11[i]);
                         association.ActionBonus12 = GetActionFromName(data.AssociationManager_ActionBonus12[i]);
                         association.ActionRecrutement1 = GetActionFromName(data.AssociationManager_ActionRecrutement1[i]);
                         association.TemporaryAction1 = GetActionFromName(data.AssociationManager_TemporaryAction1[i]);
                         association.TemporaryAction2 = GetActionFromName(data.AssociationManager_TemporaryAction2[i]);


                         
                    
                         // Keys and values are stored in two parallel lists per association; k
                         // pairs the two. Adding the same character twice throws, and the catch
                         // then stops loading every remaining association.
                         association.RelationsInfluenceurs = new  Dictionary<PnjManager, int>();
                         int k = 0;
                         foreach (var nomPJ in data.AssociationManager_RelationsInfluenceurs_Key[i])
                         {
                              // A character named here who is not yet in DicoPJs is made through
                              // charpool and registered. Later associations and
                              // LoadUnitesCombattantes then find that same instance instead of
                              // making another.
                              if(!DicoPJs.ContainsKey(nomPJ))
                              {
                                   PnjManager pnj = charpool.InstantiatePj(nomPJ);
                                   DicoPJs.Add(nomPJ, pnj);
                              }

                              association.RelationsInfluenceurs.Add(DicoPJs[nomPJ], data.AssociationManager_RelationsInfluenceurs_Value[i][k]);
                              k++;
                         }

                         // Both report lists are replaced with fresh copies of the saved strings,
                         // so any reports already on the association are dropped.
                         association.ListeRapports = new List<string>();
                         foreach (var rapport in data.AssociationManager_ListeRapports[i])
                         {                         
                              association.ListeRapports.Add(rapport);
                         }

                         association.ListeRapportsMineurs = new List<string>();
                         foreach (var rapport in data.AssociationManager_ListeRapportsMineurs[i])
                         {                          
                              association.ListeRapportsMineurs.Add(rapport);
                         }

                         // Visitors are appended to the existing list without clearing it. The
                         // names are looked up in DicoPJs directly, with no instantiation. A name
                         // missing from DicoPJs throws, and that ends the loop for every
                         // association after this one.
                         foreach (var visiteur in data.AssociationManager_ListeVisiteurs[i])
                         {
                              association.ListeVisiteurs.Add(DicoPJs[visiteur]);
                         }
                         
                         
                         // SetGreve is called after enGreve is restored, so it acts on the loaded
                         // strike state rather than the one in the scene.
                         association.SetGreve(association.enGreve);
                    }
                    else
                    {
                         Debug.Log("<color=red><b> Pas trouvé </b></color> ==> " + name );
                    }
                    i++;
               }

               Debug.Log("<color=yellow><b> Load Associations</b></color> ==> OK" );
          }
          catch (System.Exception e) 
          {
               Debug.Log("<color=red><b>Problem Load Associations</b></color> ==> " + e);
               Debug.LogError(e);
               BugManager.manager.errorReport.Add("Problem Load Associations! ==> " + e);
               BugManager.manager.CreateErrorLogFile();
          }
     }

     /// <summary>
     /// Finds the action object whose ActionBtn.nomaction equals the given name. It scans
     /// ListActions in order and stops at the first match. It returns null when nothing matches.
     /// The sentinel "null" means an empty slot, so that case returns null without logging.
     /// </summary>
     GameObject GetActionFromName(string actionname)
     {
          bool isinList = false;
          GameObject action = null;
          foreach (var item in ListActions)
          {
               // GetComponent is called on every item until one matches, so each entry in
               // ListActions is expected to carry an ActionBtn.
               if(item.GetComponent<ActionBtn>().nomaction == actionname)
               {
                    action = item;
                    isinList = true;
                    break;
               }                         
          }
          // Only a real name with no match is logged as an error; the save's "null" marker for an
          // empty slot passes silently.
          if(!isinList && actionname != "null")
          {
               Debug.LogError("<color=red>" + actionname + "< b> NOT FOUND!</b></color> - Add it to the action list of the SaveManager class");
          }
          return action;
     }

     /// <summary>
     /// Restores province ownership, descriptions, concession flags and unit lists, then turns on
     /// the jump boards the save marks as active. Errors are logged and reported to BugManager, as
     /// in the other loaders.
     /// </summary>
     void LoadProvinces(PlayerData data)
     {
         try
          {
               int i = 0;
               foreach (var name in data.Province_nom)
               {                    
                    // Only provinces that exist in DicoProvinces and are saved as playable are
                    // restored. Others keep their scene values. i still advances past them, so the
                    // parallel lists stay aligned.
                    if(DicoProvinces.ContainsKey(name) && data.Province_playable[i])
                    {
                         Province province = DicoProvinces[name];


                         province.nom = data.Province_nom[i];
                         province.playable = data.Province_playable[i];
                         province.provinceDescription = data.Province_provinceDescription[i];
                         // The owner is looked up in DicoFactions with no "null" check, so the
                         // save must name a registered faction here. Otherwise the lookup throws
                         // and the rest of the provinces are not loaded.
                         province.owner = DicoFactions[data.Province_owner[i]];
                         province.InvasionConessionsEnCours = data.Province_InvasionConessionsEnCours[i];
                         province.ConcessionsReturned = data.Province_ConcessionsReturned[i];
                         
                         // Both unit lists are rebuilt from names found in the scene. Units that
                         // do not exist as GameObjects when this runs are left out.
                         province.listForeignUnits = new List<UniteCombattante>();
                         foreach (var unite in data.Province_listForeignUnits[i])
                         {
                              if(GameObject.Find(unite) && GameObject.Find(unite).GetComponent<UniteCombattante>())
                              {
                                   province.listForeignUnits.Add(GameObject.Find(unite).GetComponent<UniteCombattante>());
                              }
                         }

                         province.listGarrisonUnits = new List<UniteCombattante>();
                         foreach (var unite in data.Province_listGarrisonUnits[i])
                         {
                              if(GameObject.Find(unite) && GameObject.Find(unite).GetComponent<UniteCombattante>())
                              {
                                   province.listGarrisonUnits.Add(GameObject.Find(unite).GetComponent<UniteCombattante>());
                              }
                         }
                         
                    }                    
                    i+= 1;
               }

               // The jump-board flags are matched to ListeJumpBoard by position. A true flag
               // activates that board. A false flag leaves the board as it is instead of
               // deactivating it. More flags than boards would throw.
               i = 0;
               foreach (var jumpboard_active in data.JumpBoard_active)
               {
                    if(jumpboard_active)
                    {
                         ListeJumpBoard[i].gameObject.SetActive(true);                                                             
                    }
                    i+= 1;
               }               

               Debug.Log("<color=yellow><b> Load Provinces</b></color> ==> OK" );
          }
          catch (System.Exception e) 
          {
               Debug.Log("<color=red><b>Problem Load Provinces</b></color> ==> " + e);
               Debug.LogError(e);
               BugManager.manager.errorReport.Add("Problem Load Provinces! ==> " + e);
               BugManager.manager.CreateErrorLogFile();
          }
     }

     /// <summary>
     /// Restores combat units by name, making new ones from a prefab when the scene lacks them. It
     /// then sets their references, troop counts, equipment, status flags, spying factions, faction
     /// relations and reports, and refreshes their look. Unlike the other loaders, its catch only
     /// logs and adds nothing to BugManager's report.
     /// </summary>
     void LoadUnitesCombattantes(PlayerData data)
     {
         try
          {
               int i = 0;
               foreach (var name in data.UniteCombattante_nom)
               {                    
                    UniteCombattante unite = null;

                    // An existing unit in the scene is reused. If there is none and the saved
                    // faction is not "null", a new unit is made instead. If there is none and the
                    // faction is "null", unite stays null and the unit's fields are skipped below.
                    if(GameObject.Find(name) != null && GameObject.Find(name).GetComponent<UniteCombattante>() != null)
                    {
                         unite = GameObject.Find(name).GetComponent<UniteCombattante>();
                         
                    }
                    else if (data.UniteCombattante_faction[i] != "null")
                    {                                            
                         // The new army is created at the origin and placed under ArmiesTransform.
                         // It takes the saved name so that later GameObject.Find calls by that
                         // name reach it. Its real position comes from the spot fields set further
                         // down.
                         GameObject unitego = Instantiate(unitspawner.PrefabNewArmy, new Vector3(0,0,0), Quaternion.identity);
                         
                         unitego.transform.SetParent(unitspawner.ArmiesTransform);
                         unitego.name = name;
                         unite = unitego.GetComponent<UniteCombattante>();
                    }

                    // The name is registered even when unite is null, so DicoArmies can hold null
                    // values. The ContainsKey check stops a name that is already present from
                    // throwing on Add.
                    if(!DicoArmies.ContainsKey(name))
                    {
                         DicoArmies.Add(name, unite);
                    }

                    if(unite != null)
                    {
                         unite.nom = data.UniteCombattante_nom[i];

                         // The custom-name line checks only whether the list itself is null, not
                         // the entry. A save with no custom-name list leaves nomCustom as it is.
                         if(data.UniteCombattante_nomUsage[i] != null ) { unite.nomUsage = data.UniteCombattante_nomUsage[i]; }
                         if(data.UniteCombattante_nomCustom != null ) { unite.nomCustom = data.UniteCombattante_nomCustom[i]; }                         
                         

                         // Every reference field below follows one rule. The string "null" clears
                         // the field. Any other name must exist in the matching dictionary
                         // (factions, provinces, spots or characters), or the lookup throws and
                         // the rest of the units are not loaded.
                         if(data.UniteCombattante_faction[i]  == "null")
                         {
                              unite.faction = null;
                         }
                         else
                         {
                              unite.faction = DicoFactions[data.UniteCombattante_faction[i]];
                         }
                         
                         if(data.UniteCombattante_origine[i]  == "null")
                         {
                              unite.origine = null;
                         }
                         else
                         {
                              unite.origine = DicoProvinces[data.UniteCombattante_origine[i]];
                         }
                         
                         if(data.UniteCombattante_province[i]  == "null")
                         {
                              unite.province = null;
                         }
                         else
                         {
                              unite.province = DicoProvinces[data.UniteCombattante_province[i]];
                         }

                         if(data.UniteCombattante_provinceSpots[i]  == "null")
                         {
                              unite.provinceSpots = null;
                         }
                         else
                         {
                              unite.provinceSpots = DicoSpots[data.UniteCombattante_provinceSpots[i]];
                         }

                         if(data.UniteCombattante_movingFromSpot[i]  == "null")
                         {
                              unite.movingFromSpot = null;
                         }
                         else
                         {
                              unite.movingFromSpot = DicoSpots[data.UniteCombattante_movingFromSpot[i]];
                         }

                         if(data.UniteCombattante_uprisingSpot[i] == "null")
                         {
                              unite.uprisingSpot = null;
                         }
                         else
                         {
                              // The uprising spot is found by GameObject name rather than through
                              // DicoSpots. The named object must exist and carry an
                              // UprisingMapSpot.
                              unite.uprisingSpot = GameObject.Find(data.UniteCombattante_uprisingSpot[i]).GetComponent< UprisingMapSpot > ();
                         }

                         // The home district is cleared when the list is null, when the entry is
                         // null, or when it holds "null". Otherwise it is looked up in DicoSpots.
                         if(data.UniteCombattante_homedistrict == null || !data.UniteCombattante_homedistrict.Contains(data.UniteCombattante_homedistrict[i]) || data.UniteCombattante_homedistrict[i] == null || data.UniteCombattante_homedistrict[i] == "null")
                         {
                              unite.homedistrict = null;
                         }
                         else
                         {
                              unite.homedistrict = DicoSpots[data.UniteCombattante_homedistrict[i]];
                         }

                         

                         // The Long March destination uses the same rule as homedistrict: a null
                         // list, a null entry or "null" clears it, and anything else is a
                         // DicoSpots lookup.
                         if(data.UniteCombattante_DestinationLongueMarch == null || !data.UniteCombattante_DestinationLongueMarch.Contains(data.UniteCombattante_DestinationLongueMarch[i]) || data.UniteCombattante_DestinationLongueMarch[i] == null || data.UniteCombattante_DestinationLongueMarch[i] == "null")
                         {
                              unite.DestinationLongueMarch = null;
                         }
                         else
                         {
                              unite.DestinationLongueMarch = DicoSpots[data.UniteCombattante_DestinationLongueMarch[i]];
                         }

                         
                         if(data.UniteCombattante_Controller[i]  == "null")
                         {
                              unite.Controller = null;
                         }
                         else
                         {
                              unite.Controller = DicoPJs[data.UniteCombattante_Controller[i]];
                         }

                         if(data.UniteCombattante_Tresorier[i]  == "null")
                         {
                              unite.Tresorier = null;
                         }
                         else
                         {
                              unite.Tresorier = DicoPJs[data.UniteCombattante_Tresorier[i]];
                         }

                         unite.moral = data.UniteCombattante_moral[i];
                         unite.qualite = data.UniteCombattante_qualite[i];
                         unite.entrainement = data.UniteCombattante_entrainement[i];
                         unite.loyaute = data.UniteCombattante_loyaute[i];
                         unite.officerRank = data.UniteCombattante_officerRank[i];

                         unite.Peasants = data.UniteCombattante_Peasants[i];
                         unite.Mob = data.UniteCombattante_Mob[i];
                         unite.Picket = data.UniteCombattante_Picket[i];
                         unite.Soldats = data.UniteCombattante_Soldats[i];                         
                         unite.Police = data.UniteCombattante_Police[i];
                         unite.Milice = data.UniteCombattante_Milice[i];
                         unite.Bandits = data.UniteCombattante_Bandits[i];
                         unite.Guerilla = data.UniteCombattante_Guerilla[i];
                         unite.TrainBlinde = data.UniteCombattante_TrainBlinde[i];
                         unite.RussesBlancs = data.UniteCombattante_RussesBlancs[i];
                         unite.Rebels = data.UniteCombattante_Rebels[i];
                         
                         unite.TemporaryUnit = data.UniteCombattante_TemporaryUnit[i];

                         // The three values inside this block depend only on whether the Cavalry
                         // list is null. A save that has a Cavalry list must also have the
                         // MongolRiders and ExpeditionaryCorps lists.
                         if(data.UniteCombattante_Cavalry != null)
                         {
                              unite.Cavalry = data.UniteCombattante_Cavalry[i];
                              unite.MongolRiders = data.UniteCombattante_MongolRiders[i];
                              unite.ExpeditionaryCorps = data.UniteCombattante_ExpeditionaryCorps[i];
                         }

                         // Lists guarded by a null check are optional in the save. When such a
                         // list is absent, the unit keeps the value it already had instead of
                         // being reset.
                         if(data.UniteCombattante_Monks != null) { unite.Monks = data.UniteCombattante_Monks[i]; }
                         if(data.UniteCombattante_RedGuards != null) { unite.RedGuards = data.UniteCombattante_RedGuards[i]; }
                                                               
                         unite.nonBelligerant = data.UniteCombattante_nonBelligerant[i];

                         unite.Foreign = data.UniteCombattante_Foreign[i];
                         unite.Soviet = data.UniteCombattante_Soviet[i];
                         unite.WhiteRussian = data.UniteCombattante_WhiteRussian[i];
                         unite.Japanese = data.UniteCombattante_Japanese[i];
                         unite.British = data.UniteCombattante_British[i];
                         unite.French = data.UniteCombattante_French[i];
                         unite.USA = data.UniteCombattante_USA[i];


                         unite.manpower = data.UniteCombattante_manpower[i];
                         unite.coolies = data.UniteCombattante_coolies[i];
                         unite.guns =  data.UniteCombattante_guns[i];
                         unite.mitrailleuses = data.UniteCombattante_mitrailleuses[i];
                         unite.artillerie = data.UniteCombattante_artillerie[i];
                         unite.automitrailleuse =  data.UniteCombattante_automitrailleuse[i];
                         unite.armoredTrain = data.UniteCombattante_armoredTrain[i];

                         if(data.UniteCombattante_trucks != null) { unite.trucks = data.UniteCombattante_trucks[i]; }
                         if(data.UniteCombattante_cattle != null) { unite.cattle = data.UniteCombattante_cattle[i]; }
                         
                         unite.grenades = data.UniteCombattante_grenades[i];
                         unite.bycicleEstafettes =  data.UniteCombattante_bycicleEstafettes[i];
                         unite.uprisingAmmos = data.UniteCombattante_uprisingAmmos[i];
                         
                         unite.Masse = data.UniteCombattante_Masse[i];
                         unite.Instructeur = data.UniteCombattante_Instructeur[i];
                         unite.InstructeurEtranger =  data.UniteCombattante_InstructeurEtranger[i];
                         unite.DareToDie = data.UniteCombattante_DareToDie[i];
                         unite.RedTerrorSquads = data.UniteCombattante_RedTerrorSquads[i];
                         unite.Fanatics = data.UniteCombattante_Fanatics[i];
                         unite.BoxingMaster = data.UniteCombattante_BoxingMaster[i];
                         unite.InvicibilityCharms =  data.UniteCombattante_InvicibilityCharms[i];

                         if(data.UniteCombattante_HeavenlyKingdom != null) { unite.HeavenlyKingdom = data.UniteCombattante_HeavenlyKingdom[i]; }
                         if(data.UniteCombattante_ChristianSoldiers != null) { unite.ChristianSoldiers = data.UniteCombattante_ChristianSoldiers[i]; }
                         if(data.UniteCombattante_MuslimSoldiers != null) { unite.MuslimSoldiers = data.UniteCombattante_MuslimSoldiers[i]; }

                         unite.JadeEmperor = data.UniteCombattante_JadeEmperor[i];
                         unite.DepartementPolitique = data.UniteCombattante_DepartementPolitique[i];
                         unite.PropagandaSection = data.UniteCombattante_PropagandaSection[i];
                         unite.AdministrativeSection = data.UniteCombattante_AdministrativeSection[i];
                         unite.PartyAffairsSection = data.UniteCombattante_PartyAffairsSection[i];
                         unite.Hopital = data.UniteCombattante_Hopital[i];

                         if(data.UniteCombattante_SkilledWorkers != null) { unite.SkilledWorkers = data.UniteCombattante_SkilledWorkers[i]; }                         
                         if(data.UniteCombattante_AttachedCavalry != null) { unite.AttachedCavalry = data.UniteCombattante_AttachedCavalry[i]; }                         
                         if(data.UniteCombattante_Imams != null) { unite.Imams = data.UniteCombattante_Imams[i]; }                         
                         if(data.UniteCombattante_BigSwordsCorps != null) { unite.BigSwordsCorps = data.UniteCombattante_BigSwordsCorps[i]; }                        
                         if(data.UniteCombattante_Commissars != null) { unite.Commissars = data.UniteCombattante_Commissars[i]; }                        

                         unite.conseillerSovietique = data.UniteCombattante_conseillerSovietique[i];
                         unite.conseillerJaponais = data.UniteCombattante_conseillerJaponais[i];
                         unite.conseillerAnglais =data.UniteCombattante_conseillerAnglais[i];
                         unite.conseillerAllemand = data.UniteCombattante_conseillerAllemand[i];
                         unite.conseillerFrancais = data.UniteCombattante_conseillerFrancais[i];

                         unite.Supply = data.UniteCombattante_Supply[i];
                         unite.Reserve = data.UniteCombattante_Reserve[i];
                         unite.RailDependant = data.UniteCombattante_RailDependant[i];
                         unite.Flanking = data.UniteCombattante_Flanking[i];
                         unite.Outflanked = data.UniteCombattante_Outflanked[i];
                         unite.Isolee = data.UniteCombattante_Isolee[i];
                         unite.Stragglers = data.UniteCombattante_Stragglers[i];
                         unite.Entrenched = data.UniteCombattante_Entrenched[i];
                         unite.WeaponsHidden = data.UniteCombattante_WeaponsHidden[i];
                         unite.OpiumAddict = data.UniteCombattante_OpiumAddict[i];
                         unite.Paid = data.UniteCombattante_Paid[i];
                         unite.Pinned = data.UniteCombattante_Pinned[i];
                         unite.LongueMarche = data.UniteCombattante_LongueMarche[i];

                         // The spy and undercover-agent lists are rebuilt from faction names
                         // through DicoFactions. Here "null" is not treated as a sentinel, so
                         // every entry must name a registered faction.
                         unite.SpiedBy = new List<FactionManager>();
                         foreach (var sname in data.UniteCombattante_SpiedBy[i])
                         {
                              unite.SpiedBy.Add(DicoFactions[sname]);
                         }
                         
                         unite.UndercoverAgentBy = new List<FactionManager>();
                         foreach (var uname in data.UniteCombattante_UndercoverAgentBy[i])
                         {
                              unite.UndercoverAgentBy.Add(DicoFactions[uname]);
                         }

                         
                         // Faction relations are stored as parallel key and value lists, paired
                         // through k. A repeated faction name in the keys throws on Add.
                         unite.RelationsFactions = new  Dictionary<FactionManager, int>();
                         int k = 0;
                         foreach (var faction in data.UniteCombattante_RelationsFactions_Key[i])
                         {
                              
                              unite.RelationsFactions.Add(DicoFactions[faction], data.UniteCombattante_RelationsFactions_Value[i][k]);
                              k++;
                         }

                         // The reports are replaced, not merged, so only the saved strings remain
                         // on the unit.
                         unite.ListeRapports = new List<string>();
                         foreach (var rapport in data.UniteCombattante_ListeRapports[i])
                         {                         
                              unite.ListeRapports.Add(rapport);
                         }

                         unite.ListeRapportsMineurs = new List<string>();
                         foreach (var rapport in data.UniteCombattante_ListeRapportsMineurs[i])
                         {                          
                              unite.ListeRapportsMineurs.Add(rapport);
                         }
                         
                         

                         // SetApparence runs last, once every field is restored, so the unit's
                         // look reflects the loaded troops, faction and state.
                         unite.SetApparence();
                    }
                  
                    // i advances for every saved name, including those for which no unit was found
                    // or made. This keeps every UniteCombattante_ list aligned with the name list.
                    i+= 1;
               }
               
               Debug.Log("<color=yellow><b> Load Unités Combattantes</b></color> ==> OK" );
          }
          catch (System.Exception e) 
          {
               Debug.Log("<color=red><b>Problem Load Unités Combattantes</b></color> ==> " + e );
               Debug.LogError(e);
          }
     }
}
