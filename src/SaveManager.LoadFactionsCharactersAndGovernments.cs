/*
 * Restores factions, characters and governments from a PlayerData save object onto objects that
 * already exist in the game. The save holds parallel arrays: entry i of every FactionManager_
 * array belongs to the faction named at FactionManager_nom[i], and the PnjManager_ and
 * GovernmentManager_ arrays work the same way. References between objects are saved as name
 * strings and resolved through DicoFactions, DicoPJs, DicoGovs and DicoProvinces, or through
 * GameObject.Find on scene object names. Each method catches any exception, logs it and stops, so
 * objects handled before the failure keep their new values and the rest keep their old ones.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;


public partial class SaveManager : MonoBehaviour
{
    /// <summary>
    /// Matches each saved faction name to an existing FactionManager and overwrites its state. It
    /// creates no factions. The DicoFactions[nom] indexer throws KeyNotFoundException for an
    /// unknown name, and the outer catch then abandons every faction after it. Allies, Enemies and
    /// relation keys must also name factions already in DicoFactions. Shadowed and per-turn
    /// character names must already be in DicoPJs.
    /// </summary>
    private void LoadFactionManager(PlayerData data)
    {
        try
        {
            // i is the shared index into every parallel FactionManager_ array. It advances even
            // when fac is null, so later factions still read their own entries.
            int i = 0;
            foreach (string nom in data.FactionManager_nom)
            {
                // Debug output for this one faction. It still reads FactionManager_Allies[i], so a
                // null Allies array throws here before anything is assigned.
                if (nom == "factionSovietUnion")
                {
                    Debug.Log("<color=blue><b>COMBIEN ALLIÉS? :</b></color>" + data.FactionManager_Allies[i].Count.ToString());
                }
                FactionManager fac = null;
                fac = DicoFactions[nom];
                if (nom == "factionSovietUnion")
                {
                    Debug.Log("In dico faction ? " + DicoFactions[nom]);
                }
                // fac can only be null here if DicoFactions holds a null value for the name. That
                // entry is skipped, and i still moves on.
                if (fac != null)
                {
                    fac.nom = data.FactionManager_nom[i];
                    fac.description = data.FactionManager_description[i];

                    // The literal string "null" marks a faction with no recognized government. Any
                    // other value must be a key of DicoGovs, or the load aborts.
                    if (data.FactionManager_recognizedGovernment[i] != "null")
                    {
                        fac.recognizedGovernment = DicoGovs[data.FactionManager_recognizedGovernment[i]];
                    }

                    fac.inGame = data.FactionManager_inGame[i];
                    fac.foreignpower = data.FactionManager_foreignpower[i];
                    fac.falseFaction = data.FactionManager_falseFaction[i];

                    // Allies ,Enemies ,ShadowedCharacters
                    fac.Allies = new List<FactionManager>();
                    // Allies is replaced by a new list rather than appended to, so allies in
                    // memory that are missing from the save are dropped. Enemies and
                    // ShadowedCharacters below are rebuilt the same way.
                    foreach (string ally in data.FactionManager_Allies[i])
                    {
                        // Extra logging for one faction, which also resolves each of its ally
                        // names a second time.
                        if (fac.nom == "factionSovietUnion")
                        {
                            Debug.Log("<color=blue><b>LOAD ALLY :</b></color>" + ally);
                            Debug.Log(DicoFactions[ally]);
                        }
                        else if (nom == "factionSovietUnion")
                        {
                            Debug.Log("<color=orange><b>LOAD ALLY :</b></color>" + fac + " et son allié: " + ally);
                        }
                        fac.Allies.Add(DicoFactions[ally]);

                    }
                    fac.Enemies = new List<FactionManager>();
                    foreach (string enemy in data.FactionManager_Enemies[i])
                    {
                        fac.Enemies.Add(DicoFactions[enemy]);
                    }
                    fac.ShadowedCharacters = new List<PnjManager>();
                    foreach (string shad in data.FactionManager_ShadowedCharacters[i])
                    {
                        fac.ShadowedCharacters.Add(DicoPJs[shad]);
                    }



                    // Stockpiles, production rates, foreign shipments and support values are
                    // copied straight across. Each of these arrays must have an entry at index i,
                    // or the load stops here.
                    fac.Argent = data.FactionManager_Argent[i];
                    fac.Armes = data.FactionManager_Armes[i];
                    fac.artillerie = data.FactionManager_artillerie[i];
                    fac.mitrailleuses = data.FactionManager_mitrailleuses[i];
                    fac.automitrailleuse = data.FactionManager_automitrailleuse[i];
                    fac.armoredTrain = data.FactionManager_armoredTrain[i];
                    // A null trucks array is allowed and leaves fac.trucks at its current value.
                    // The other null-checked arrays below follow the same rule.
                    if (data.FactionManager_trucks != null)
                    {
                        fac.trucks = data.FactionManager_trucks[i];
                    }
                    fac.weeklyRifleProd = data.FactionManager_weeklyRifleProd[i];
                    fac.weeklyArtyProd = data.FactionManager_weeklyArtyProd[i];
                    fac.weeklyMachineGunProd = data.FactionManager_weeklyMachineGunProd[i];

                    fac.SovietArmesShipments = data.FactionManager_SovietArmesShipments[i];
                    fac.SovietArtyShipments = data.FactionManager_SovietArtyShipments[i];
                    fac.SovietmitrailleusesShipments = data.FactionManager_SovietmitrailleusesShipments[i];
                    fac.UKArmesShipments = data.FactionManager_UKArmesShipments[i];
                    fac.UKArtyShipments = data.FactionManager_UKArtyShipments[i];
                    fac.UKmitrailleusesShipments = data.FactionManager_UKmitrailleusesShipments[i];
                    fac.FranceArmesShipments = data.FactionManager_FranceArmesShipments[i];
                    fac.FranceArtyShipments = data.FactionManager_FranceArtyShipments[i];
                    fac.FrancemitrailleusesShipments = data.FactionManager_FrancemitrailleusesShipments[i];
                    fac.JapanArmesShipments = data.FactionManager_JapanArmesShipments[i];
                    fac.JapanArtyShipments = data.FactionManager_JapanArtyShipments[i];
                    fac.JapanmitrailleusesShipments = data.FactionManager_JapanmitrailleusesShipments[i];
                    fac.USArmesShipments = data.FactionManager_USArmesShipments[i];
                    fac.USArtyShipments = data.FactionManager_USArtyShipments[i];
                    fac.USmitrailleusesShipments = data.FactionManager_USmitrailleusesShipments[i];

                    fac.StrikeCommittee = data.FactionManager_StrikeCommittee[i];
                    fac.SovietSupport = data.FactionManager_SovietSupport[i];
                    fac.UKSupport = data.FactionManager_UKSupport[i];
                    fac.FrenchSupport = data.FactionManager_FrenchSupport[i];
                    fac.JapaneseSupport = data.FactionManager_JapaneseSupport[i];
                    fac.OverseeChineseSupport = data.FactionManager_OverseeChineseSupport[i];

                    if (data.FactionManager_BorrowedMoneyTotal != null)
                    {
                        fac.BorrowedMoneyTotal = data.FactionManager_BorrowedMoneyTotal[i];
                    }
                    // Only the teachSoldiersATrade array is checked. disbandingSoldiers and
                    // selfautonomy are then read at the same index, so they must be present
                    // whenever the first one is.
                    if (data.FactionManager_teachSoldiersATrade != null)
                    {
                        fac.teachSoldiersATrade = data.FactionManager_teachSoldiersATrade[i];
                        fac.disbandingSoldiers = data.FactionManager_disbandingSoldiers[i];
                        fac.selfautonomy = data.FactionManager_selfautonomy[i];
                    }
                    if (data.FactionManager_politicalDepartment != null)
                    {
                        fac.politicalDepartment = data.FactionManager_politicalDepartment[i];
                    }
                    if (data.FactionManager_killLandlords != null)
                    {
                        fac.killLandlords = data.FactionManager_killLandlords[i];
                    }
                    if (data.FactionManager_promoteNorthernExpedition != null)
                    {
                        fac.promoteNorthernExpedition = data.FactionManager_promoteNorthernExpedition[i];
                    }
                    if (data.FactionManager_MukdenFoodFactory != null)
                    {
                        fac.MukdenFoodFactory = data.FactionManager_MukdenFoodFactory[i];
                    }
                    if (data.FactionManager_SettleManchuria != null)
                    {
                        fac.SettleManchuria = data.FactionManager_SettleManchuria[i];
                    }

                    if (data.FactionManager_OpiumSuppressionBureau != null)
                    {
                        fac.OpiumSuppressionBureau = data.FactionManager_OpiumSuppressionBureau[i];
                    }
                    // Relations are rebuilt from two parallel lists: keys in
                    // relationsFactionKey[i] and values at the same position u in
                    // relationsFactionValue[i]. For example, keys ["a","b"] with values [10,-5]
                    // give a→10 and b→-5. A repeated key makes Dictionary.Add throw.
                    fac.relationsFaction = new Dictionary<FactionManager, int>();
                    int u = 0;
                    foreach (string relFacKey in data.FactionManager_relationsFactionKey[i])
                    {
                        fac.relationsFaction.Add(DicoFactions[relFacKey], data.FactionManager_relationsFactionValue[i][u]);
                        u++;
                    }
                    // The per-turn character lists are rebuilt from names. Every name must already
                    // be registered in DicoPJs.
                    fac.pjsArrestedThisTurn = new List<PnjManager>();
                    foreach (string pjapoinkey in data.FactionManager_pjsArrestedThisTurn[i])
                    {
                        fac.pjsArrestedThisTurn.Add(DicoPJs[pjapoinkey]);
                    }
                    fac.pjsAvoidedEnemyThisTurn = new List<PnjManager>();
                    foreach (string pjz in data.FactionManager_pjsAvoidedEnemyThisTurn[i])
                    {
                        fac.pjsAvoidedEnemyThisTurn.Add(DicoPJs[pjz]);
                    }
                    fac.pjsEscapedGunFightThisTurn = new List<PnjManager>();
                    foreach (string pjz in data.FactionManager_pjsEscapedGunFightThisTurn[i])
                    {
                        fac.pjsEscapedGunFightThisTurn.Add(DicoPJs[pjz]);
                    }
                    fac.pjsKilledThisTurn = new List<PnjManager>();
                    foreach (string pjz in data.FactionManager_pjsKilledThisTurn[i])
                    {
                        fac.pjsKilledThisTurn.Add(DicoPJs[pjz]);
                    }
                    fac.pjsAIThisTurn = new List<PnjManager>();
                    foreach (string pjz in data.FactionManager_pjsAIThisTurn[i])
                    {
                        fac.pjsAIThisTurn.Add(DicoPJs[pjz]);
                    }

                }
                i = i + 1;
            }
            // Reached only when every faction loaded without an exception.
            Debug.Log("<color=yellow><b> Load Factions Manager</b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            // The exception is written both as a normal log entry and as an error entry.
            Debug.Log("<color=red><b>Problem Load Factions Manager</b></color> ==> " + e);
            Debug.LogError(e);
        }
    }


    /// <summary>
    /// Restores every saved character, creating any that do not exist yet. The first pass registers
    /// all saved names in DicoPJs through charpool.InstantiatePj. Only then does the second pass
    /// copy state. This order lets relationsPJ entries point to characters that come later in the
    /// save list.
    /// </summary>
    private void LoadPnjs(PlayerData data)
    {

        try
        {
            // i advances only in the second loop. There it indexes every PnjManager_ array in step
            // with the name.
            int i = 0;
            foreach (string nom in data.PnjManager_nom)
            {
                // Without this first pass, a relationsPJ key naming a character later in the list
                // would not be in DicoPJs yet, and the lookup would throw.
                if (!DicoPJs.ContainsKey(nom))
                {
                    PnjManager nouveaucharacter = charpool.InstantiatePj(nom);
                    DicoPJs.Add(nom, nouveaucharacter);
                }
            }
            foreach (string nom in data.PnjManager_nom)
            {
                PnjManager pj = null;
                // After the first pass every saved name is already registered, so this lookup
                // normally succeeds and the else branch is only a fallback.
                if (DicoPJs.ContainsKey(nom))
                {
                    pj = DicoPJs[nom];
                }
                else
                {
                    pj = charpool.InstantiatePj(nom);
                    DicoPJs.Add(nom, pj);
                }
                // pj is null only if the pool returned null. Its fields are then skipped, but i
                // still advances.
                if (pj != null)
                {
                    pj.isDead = data.PnjManager_isDead[i];

                    pj.HorsJeu = data.PnjManager_HorsJeu[i];
                    pj.Available = data.PnjManager_Available[i];
                    pj.Arrested = data.PnjManager_Arrested[i];
                    pj.Exiled = data.PnjManager_Exiled[i];
                    pj.ActifAsPnJ = data.PnjManager_ActifAsPnJ[i];
                    pj.ActifAsOtherPlayer = data.PnjManager_ActifAsOtherPlayer[i];
                    pj.HasFinishedTurn = data.PnjManager_HasFinishedTurn[i];
                    pj.NoIA = data.PnjManager_NoIA[i];
                    pj.IA = data.PnjManager_IA[i];
                    pj.nom = data.PnjManager_nom[i];
                    pj.nomchinois = data.PnjManager_nomchinois[i];
                    // Faction and loyalty are set only when the saved name is non-null and known.
                    // Otherwise the character keeps its current faction, and no exception is
                    // raised.
                    if (data.PnjManager_faction[i] != null && DicoFactions.ContainsKey(data.PnjManager_faction[i]))
                    {
                        pj.faction = DicoFactions[data.PnjManager_faction[i]];
                    }
                    Debug.Log("**********************" + pj);
                    if (data.PnjManager_loyaltofaction[i] != null && DicoFactions.ContainsKey(data.PnjManager_loyaltofaction[i]))
                    {
                        pj.loyaltofaction = DicoFactions[data.PnjManager_loyaltofaction[i]];
                    }
                    pj.subfaction = data.PnjManager_subfaction[i];

                    // An unknown location name leaves Localisation unchanged instead of failing.
                    if (DicoProvinces.ContainsKey(data.PnjManager_Localisation[i]))
                    {
                        pj.Localisation = DicoProvinces[data.PnjManager_Localisation[i]];
                    }
                    // Titles are copied into a new list, so the character does not hold the save
                    // data's list.
                    pj.TitlesAndJobs = new List<string>();
                    foreach (string tit in data.PnjManager_TitlesAndJobs[i])
                    {
                        pj.TitlesAndJobs.Add(tit);
                    }
                    pj.biographie = data.PnjManager_biographie[i];
                    pj.oneLineBio = data.PnjManager_oneLineBio[i];
                    pj.deathBio = data.PnjManager_deathBio[i];
                    pj.AIbio = data.PnjManager_AIbio[i];
                    pj.LegendaryCharacter = data.PnjManager_LegendaryCharacter[i];
                    pj.MainCharacter = data.PnjManager_MainCharacter[i];
                    pj.HistoricalCharacter = data.PnjManager_HistoricalCharacter[i];
                    pj.Influence = data.PnjManager_Influence[i];
                    pj.Honneur = data.PnjManager_Honneur[i];
                    pj.Argent = data.PnjManager_Argent[i];
                    pj.Partisans = data.PnjManager_Partisans[i];
                    pj.Energie = data.PnjManager_Energie[i];
                    pj.Armes = data.PnjManager_Armes[i];
                    pj.Loyaute = data.PnjManager_Loyaute[i];
                    pj.ExchangeDone = data.PnjManager_ExchangeDone[i];
                    pj.statesman = data.PnjManager_statesman[i];
                    pj.politicalworker = data.PnjManager_politicalworker[i];
                    pj.unionist = data.PnjManager_unionist[i];
                    pj.officer = data.PnjManager_officer[i];
                    pj.generalissimo = data.PnjManager_generalissimo[i];
                    pj.diplomat = data.PnjManager_diplomat[i];
                    pj.spy = data.PnjManager_spy[i];
                    pj.gamgman = data.PnjManager_gamgman[i];
                    pj.terrorist = data.PnjManager_terrorist[i];
                    pj.police = data.PnjManager_police[i];
                    pj.gentry = data.PnjManager_gentry[i];
                    pj.theorist = data.PnjManager_theorist[i];
                    pj.peasantleader = data.PnjManager_peasantleader[i];
                    pj.warlord = data.PnjManager_warlord[i];
                    pj.bandit = data.PnjManager_bandit[i];
                    pj.sovietniki = data.PnjManager_sovietniki[i];
                    pj.ethnie = data.PnjManager_ethnie[i];
                    pj.Education = data.PnjManager_Education[i];
                    pj.MilieuSocial = data.PnjManager_MilieuSocial[i];
                    pj.Spiritualite = data.PnjManager_Spiritualite[i];
                    // Both a real null and the string "null" mean "no province". Any other name
                    // must exist in DicoProvinces, or the load aborts.
                    if (data.PnjManager_province[i] != null && data.PnjManager_province[i] != "null")
                    {
                        pj.province = DicoProvinces[data.PnjManager_province[i]];
                    }
                    // The led unit is found by the name of its scene GameObject, and that object
                    // must carry a UniteCombattante component. If either is missing,
                    // leadPersonally keeps its previous value. GameObject.Find can run up to three
                    // times for the same name.
                    if (data.PnjManager_leadPersonally[i] != "null" && GameObject.Find(data.PnjManager_leadPersonally[i]) && GameObject.Find(data.PnjManager_leadPersonally[i]).GetComponent<UniteCombattante>())
                    {
                        pj.leadPersonally = GameObject.Find(data.PnjManager_leadPersonally[i]).GetComponent<UniteCombattante>();
                    }
                    pj.opiomane = data.PnjManager_opiomane[i];
                    pj.joueur = data.PnjManager_joueur[i];
                    pj.sombreSecret = data.PnjManager_sombreSecret[i];
                    pj.fade = data.PnjManager_fade[i];
                    pj.idealiste = data.PnjManager_idealiste[i];
                    pj.pragmatique = data.PnjManager_pragmatique[i];
                    pj.riche = data.PnjManager_riche[i];
                    pj.richissime = data.PnjManager_richissime[i];
                    pj.empathique = data.PnjManager_empathique[i];
                    pj.endurant = data.PnjManager_endurant[i];
                    pj.fourbe = data.PnjManager_fourbe[i];
                    pj.sangFroid = data.PnjManager_sangFroid[i];
                    pj.charismatique = data.PnjManager_charismatique[i];
                    pj.sociable = data.PnjManager_sociable[i];
                    pj.indechiffrable = data.PnjManager_indechiffrable[i];
                    pj.maladif = data.PnjManager_maladif[i];
                    pj.maniacoDepressif = data.PnjManager_maniacoDepressif[i];
                    pj.flamboyant = data.PnjManager_flamboyant[i];
                    pj.paranoiaque = data.PnjManager_paranoiaque[i];
                    pj.partimer = data.PnjManager_partimer[i];
                    pj.stratege = data.PnjManager_stratege[i];
                    pj.sunyatsenFamily = data.PnjManager_sunyatsenFamily[i];
                    pj.ambitious = data.PnjManager_ambitious[i];
                    pj.opportunistic = data.PnjManager_opportunistic[i];
                    pj.Left = data.PnjManager_Left[i];
                    pj.Center = data.PnjManager_Center[i];
                    pj.Right = data.PnjManager_Right[i];
                    // Intelligence targets can include characters that are not in the saved name
                    // list. Any unknown key is instantiated and registered on the spot, and its
                    // value is taken from the same position v.
                    pj.IntelligencePJs = new Dictionary<PnjManager, int>();
                    int v = 0;
                    foreach (string intelPJkey in data.PnjManager_IntelligencePJsKey[i])
                    {
                        if (!DicoPJs.ContainsKey(intelPJkey))
                        {
                            PnjManager nouveaucharacter = charpool.InstantiatePj(intelPJkey);
                            DicoPJs.Add(intelPJkey, nouveaucharacter);
                        }
                        pj.IntelligencePJs.Add(DicoPJs[intelPJkey], data.PnjManager_IntelligencePJsValue[i][v]);
                        v++;
                    }
                    // Unlike the intelligence loop, relation keys are not created here. They must
                    // already be in DicoPJs, from the first pass or from earlier registration. A
                    // missing key or a repeated key aborts the whole load.
                    pj.relationsPJ = new Dictionary<PnjManager, int>();
                    v = 0;
                    foreach (string relPJkey in data.PnjManager_relationsPJKey[i])
                    {
                        pj.relationsPJ.Add(DicoPJs[relPJkey], data.PnjManager_relationsPJValue[i][v]);
                        v++;
                    }

                    pj.EventArgent = data.PnjManager_EventArgent[i];
                    pj.EventSante = data.PnjManager_EventSante[i];
                    pj.EventOpium = data.PnjManager_EventOpium[i];
                    pj.EventColere = data.PnjManager_EventColere[i];
                    pj.AI_delegated = data.PnjManager_AI_delegated[i];

                    // A character flagged as none of legendary, main or historical goes to
                    // RestoreCreatedCharacter. This happens only after all of its saved fields
                    // have been applied.
                    if (!pj.LegendaryCharacter && !pj.MainCharacter && !pj.HistoricalCharacter)
                    {
                        RestoreCreatedCharacter(pj);
                    }

                }
                i = i + 1;

            }

            // The list refresh runs once, after every character has been restored. It is skipped
            // if any character throws.
            switchhub.RefreshList();
            Debug.Log("<color=yellow><b> Load Pnjs</b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            Debug.Log("<color=red><b>Problem Load Pnjs</b></color> ==> " + e);
            Debug.LogError(e);
            // Besides logging, the error is added to BugManager's report and written to a log
            // file.
            BugManager.manager.errorReport.Add("Problem Load Characters! ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }
    }
    /// <summary>
    /// Pairs governments with saved entries by position in ListeGovernmentManager, not by name. The
    /// save's arrays must therefore follow the same order as that list. Governments past the end of
    /// the saved arrays are left unchanged. For example, with 5 governments and 3 saved entries,
    /// indices 0 to 2 are loaded and 3 and 4 keep their current state.
    /// </summary>
    private void LoadGovernmentManager(PlayerData data)
    {
        try
        {
            int i = 0;
            foreach (GovernmentManager gov in ListeGovernmentManager)
            {
                // The length is read again on every pass. A null isActive array throws on the
                // first government.
                int arraysize = data.GovernmentManager_isActive.Length;
                Debug.Log("ARRAY SIZE " + arraysize.ToString());

                // This is the same test as i < arraysize. It stops reads past the saved data. The
                // Controller array is assumed to be at least as long as isActive.
                if (i + 1 <= arraysize)
                {
                    Debug.Log("load " + gov + "  index" + i + data.GovernmentManager_isActive[i]);
                    gov.isActive = data.GovernmentManager_isActive[i];
                    // The controller is found by the name of a scene GameObject that carries a
                    // FactionManager component. If no such object exists, Controller keeps its
                    // previous value while isActive is still updated.
                    if (GameObject.Find(data.GovernmentManager_Controller[i]) && GameObject.Find(data.GovernmentManager_Controller[i]).GetComponent<FactionManager>())
                    {
                        gov.Controller = GameObject.Find(data.GovernmentManager_Controller[i]).GetComponent<FactionManager>();
                    }
                }
                i = i + 1;
            }

            // Logged only when every government was handled without an exception.
            Debug.Log("<color=yellow><b> Load Government</b></color> ==> OK");
        }
        catch (System.Exception e)
        {
            Debug.Log("<color=red><b>Problem Load Government</b></color> ==> " + e);
            Debug.LogError(e);
            BugManager.manager.errorReport.Add("Problem Load Governments! ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }
    }
}
