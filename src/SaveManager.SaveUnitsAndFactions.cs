/*
 * Copies the live combat units and faction managers held by SaveManager into a PlayerData object
 * as parallel arrays, with one slot per unit or faction. Each method first sizes every array from
 * the current list count, then walks the list once with a shared index. Scalars are written
 * directly, and object references become name strings, with the literal "null" for a missing
 * reference. Collections on a unit or faction become fresh lists of names, and dictionaries are
 * split into a key-name list and a value list. Any exception is logged and reported through
 * BugManager instead of propagating, so the caller keeps running with whatever was written.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO.Compression;
using System;
using UnityEngine.Events;



public partial class SaveManager : MonoBehaviour
{

    /// <summary>
    /// Fills every UniteCombattante_* field of data from ListeUniteCombattante. Slot i of each
    /// array describes the same unit, so a unit's full record is read by taking the same index
    /// across all arrays. For example, with three units, the second unit visited writes index 1 in
    /// every array.
    /// </summary>
    private void SaveUniteCombattante(PlayerData data)
    {

 

        // The whole body runs in one try block. A failure on one unit stops the loop there, and
        // the arrays already assigned to data stay in place. Their later slots keep their
        // defaults: null for strings and lists, 0 or false for value types.
        try
        {
            // Shared write position for every array. It advances only at the end of each loop
            // pass, so all writes in one pass land in the same slot.
            int i = 0;
            // Read once before the loop, and every array below is sized from it, so the arrays
            // hold exactly one slot per unit present now. With zero units, all arrays are empty,
            // the loop body never runs and only the success message is logged.
            int nbUnite = ListeUniteCombattante.Count;

            // Reference-like fields are saved as strings: the unit's own name, its custom names,
            // and the names of the objects it points to.
            data.UniteCombattante_nom = new string[nbUnite];
            data.UniteCombattante_nomUsage = new string[nbUnite];
            data.UniteCombattante_nomCustom = new string[nbUnite];
            data.UniteCombattante_faction = new string[nbUnite];
            data.UniteCombattante_origine = new string[nbUnite];
            data.UniteCombattante_province = new string[nbUnite];
            // Spot fields are stored by name only, like the other references, so the saved record
            // keeps no link to the spot objects themselves.
            data.UniteCombattante_provinceSpots = new string[nbUnite];
            data.UniteCombattante_movingFromSpot = new string[nbUnite];
            data.UniteCombattante_uprisingSpot = new string[nbUnite];
            data.UniteCombattante_homedistrict = new string[nbUnite];
            data.UniteCombattante_DestinationLongueMarch = new string[nbUnite];
            data.UniteCombattante_Controller = new string[nbUnite];
            data.UniteCombattante_Tresorier = new string[nbUnite];

            // Integer stats are copied as they are, with no clamping or conversion.
            data.UniteCombattante_moral = new int[nbUnite];
            data.UniteCombattante_qualite = new int[nbUnite];
            data.UniteCombattante_entrainement = new int[nbUnite];
            data.UniteCombattante_loyaute = new int[nbUnite];
            data.UniteCombattante_officerRank = new int[nbUnite];

            // Boolean type and affiliation flags, one bool array per flag. The arrays are
            // independent, so a unit can carry any combination of them.
            data.UniteCombattante_Peasants = new bool[nbUnite];
            data.UniteCombattante_Mob = new bool[nbUnite];
            data.UniteCombattante_Picket = new bool[nbUnite];
            data.UniteCombattante_Soldats = new bool[nbUnite];
            data.UniteCombattante_Police = new bool[nbUnite];
            data.UniteCombattante_Milice = new bool[nbUnite];
            data.UniteCombattante_Bandits = new bool[nbUnite];
            data.UniteCombattante_Guerilla = new bool[nbUnite];
            data.UniteCombattante_TrainBlinde = new bool[nbUnite];
            data.UniteCombattante_RussesBlancs = new bool[nbUnite];
            data.UniteCombattante_Rebels = new bool[nbUnite];
            data.UniteCombattante_TemporaryUnit = new bool[nbUnite];
            data.UniteCombattante_Cavalry = new bool[nbUnite];
            data.UniteCombattante_MongolRiders = new bool[nbUnite];
            data.UniteCombattante_ExpeditionaryCorps = new bool[nbUnite];
            data.UniteCombattante_Monks = new bool[nbUnite];
            data.UniteCombattante_RedGuards = new bool[nbUnite];
            data.UniteCombattante_nonBelligerant = new bool[nbUnite];
            data.UniteCombattante_Foreign = new bool[nbUnite];
            data.UniteCombattante_Soviet = new bool[nbUnite];
            data.UniteCombattante_WhiteRussian = new bool[nbUnite];
            data.UniteCombattante_Japanese = new bool[nbUnite];
            data.UniteCombattante_British = new bool[nbUnite];
            data.UniteCombattante_French = new bool[nbUnite];
            data.UniteCombattante_USA = new bool[nbUnite];

            // Equipment and resource counts. Grenades and bicycle estafettes sit among them but
            // are stored as bool arrays rather than counts.
            data.UniteCombattante_manpower = new int[nbUnite];
            data.UniteCombattante_coolies = new int[nbUnite];
            data.UniteCombattante_guns = new int[nbUnite];
            data.UniteCombattante_mitrailleuses = new int[nbUnite];
            data.UniteCombattante_artillerie = new int[nbUnite];
            data.UniteCombattante_automitrailleuse = new int[nbUnite];
            data.UniteCombattante_armoredTrain = new int[nbUnite];
            data.UniteCombattante_trucks = new int[nbUnite];
            data.UniteCombattante_cattle = new int[nbUnite];
            data.UniteCombattante_grenades = new bool[nbUnite];
            data.UniteCombattante_bycicleEstafettes = new bool[nbUnite];
            data.UniteCombattante_uprisingAmmos = new int[nbUnite];

            // Further per-unit flags, each saved as its own bool array, indexed like all the
            // others.
            data.UniteCombattante_Masse = new bool[nbUnite];
            data.UniteCombattante_Instructeur = new bool[nbUnite];
            data.UniteCombattante_InstructeurEtranger = new bool[nbUnite];
            data.UniteCombattante_DareToDie = new bool[nbUnite];
            data.UniteCombattante_RedTerrorSquads = new bool[nbUnite];
            data.UniteCombattante_Fanatics = new bool[nbUnite];
            data.UniteCombattante_BoxingMaster = new bool[nbUnite];
            data.UniteCombattante_InvicibilityCharms = new bool[nbUnite];
            data.UniteCombattante_HeavenlyKingdom = new bool[nbUnite];
            data.UniteCombattante_ChristianSoldiers = new bool[nbUnite];
            data.UniteCombattante_MuslimSoldiers = new bool[nbUnite];
            data.UniteCombattante_JadeEmperor = new bool[nbUnite];

            // More per-unit bool flags. Each one is paired with the same-named unit member in the
            // loop below.
            data.UniteCombattante_DepartementPolitique = new bool[nbUnite];
            data.UniteCombattante_PropagandaSection = new bool[nbUnite];
            data.UniteCombattante_AdministrativeSection = new bool[nbUnite];
            data.UniteCombattante_PartyAffairsSection = new bool[nbUnite];
            data.UniteCombattante_Hopital = new bool[nbUnite];
            data.UniteCombattante_SkilledWorkers = new bool[nbUnite];
            data.UniteCombattante_AttachedCavalry = new bool[nbUnite];
            data.UniteCombattante_Imams = new bool[nbUnite];
            data.UniteCombattante_BigSwordsCorps = new bool[nbUnite];
            data.UniteCombattante_Commissars = new bool[nbUnite];
            data.UniteCombattante_conseillerSovietique = new bool[nbUnite];
            data.UniteCombattante_conseillerJaponais = new bool[nbUnite];
            data.UniteCombattante_conseillerAnglais = new bool[nbUnite];
            data.UniteCombattante_conseillerAllemand = new bool[nbUnite];
            data.UniteCombattante_conseillerFrancais = new bool[nbUnite];




            // Supply is the only int among these status fields; the rest are flags.
            data.UniteCombattante_Supply = new int[nbUnite];
            data.UniteCombattante_Reserve = new bool[nbUnite];
            data.UniteCombattante_RailDependant = new bool[nbUnite];
            data.UniteCombattante_Flanking = new bool[nbUnite];
            data.UniteCombattante_Outflanked = new bool[nbUnite];
            data.UniteCombattante_Isolee = new bool[nbUnite];
            data.UniteCombattante_Stragglers = new bool[nbUnite];
            data.UniteCombattante_Entrenched = new bool[nbUnite];
            data.UniteCombattante_WeaponsHidden = new bool[nbUnite];
            data.UniteCombattante_OpiumAddict = new bool[nbUnite];
            data.UniteCombattante_Paid = new bool[nbUnite];
            data.UniteCombattante_Pinned = new bool[nbUnite];
            // Per-unit collections become arrays of lists. Only the outer array is allocated here,
            // and each inner list is created inside the loop.
            data.UniteCombattante_SpiedBy = new List<string>[nbUnite];
            data.UniteCombattante_UndercoverAgentBy = new List<string>[nbUnite];
            // RelationsFactions is saved as two lists per unit that must stay the same length and
            // order. The key's nom at position k pairs with the value at position k.
            data.UniteCombattante_RelationsFactions_Key = new List<string>[nbUnite];
            data.UniteCombattante_RelationsFactions_Value = new List<int>[nbUnite];
            data.UniteCombattante_ListeRapports = new List<string>[nbUnite];
            data.UniteCombattante_ListeRapportsMineurs = new List<string>[nbUnite];
            // The LongueMarche flag is allocated last but is written like every other bool array.
            data.UniteCombattante_LongueMarche = new bool[nbUnite];

            // The foreach visits units in list order, and that order fixes the slot each unit
            // occupies in every array.
            foreach (UniteCombattante unit in ListeUniteCombattante)
            {
                // The unit itself is identified by its GameObject name, not by a nom field, unlike
                // the referenced objects below.
                data.UniteCombattante_nom[i] = unit.gameObject.name;
                data.UniteCombattante_nomUsage[i] = unit.nomUsage;
                data.UniteCombattante_nomCustom[i] = unit.nomCustom;

                // Each optional reference gets the same treatment. It stores the literal string
                // "null" when the reference is null and the referenced object's nom otherwise, so
                // every slot holds a non-null string.
                if (unit.faction == null)
                {
                    data.UniteCombattante_faction[i] = "null";
                }
                else
                {
                    data.UniteCombattante_faction[i] = unit.faction.nom;
                }

                // Same null-to-"null" rule for the unit's origin.
                if (unit.origine == null)
                {
                    data.UniteCombattante_origine[i] = "null";
                }
                else
                {
                    data.UniteCombattante_origine[i] = unit.origine.nom;
                }

                // The province and the province spot are saved separately, each falling back to
                // "null" on its own.
                if (unit.province == null)
                {
                    data.UniteCombattante_province[i] = "null";
                }
                else
                {
                    data.UniteCombattante_province[i] = unit.province.nom;
                }

                if (unit.provinceSpots == null)
                {
                    data.UniteCombattante_provinceSpots[i] = "null";
                }
                else
                {
                    data.UniteCombattante_provinceSpots[i] = unit.provinceSpots.nom;
                }

                // The spot the unit is moving from follows the same rule, so a unit that is not
                // moving saves "null" here.
                if (unit.movingFromSpot == null)
                {
                    data.UniteCombattante_movingFromSpot[i] = "null";
                }
                else
                {
                    data.UniteCombattante_movingFromSpot[i] = unit.movingFromSpot.nom;
                }

                // The uprising spot is checked for null like the others.
                if (unit.uprisingSpot == null)
                {
                    data.UniteCombattante_uprisingSpot[i] = "null";
                }
                else
                {
                    // uprisingSpot is saved through its name member instead of nom, so the stored
                    // value follows that object's name.
                    data.UniteCombattante_uprisingSpot[i] = unit.uprisingSpot.name;
                }

                if (unit.homedistrict == null)
                {
                    data.UniteCombattante_homedistrict[i] = "null";
                }
                else
                {
                    data.UniteCombattante_homedistrict[i] = unit.homedistrict.nom;
                }

                // DestinationLongueMarch is saved separately from the LongueMarche flag written
                // later. It holds "null" whenever no destination is set, whatever the flag is.
                if (unit.DestinationLongueMarch == null)
                {
                    data.UniteCombattante_DestinationLongueMarch[i] = "null";
                }
                else
                {
                    data.UniteCombattante_DestinationLongueMarch[i] = unit.DestinationLongueMarch.nom;
                }

                // The Controller and Tresorier references use the same "null" sentinel and nom
                // lookup as above.
                if (unit.Controller == null)
                {
                    data.UniteCombattante_Controller[i] = "null";
                }
                else
                {
                    data.UniteCombattante_Controller[i] = unit.Controller.nom;
                }

                if (unit.Tresorier == null)
                {
                    data.UniteCombattante_Tresorier[i] = "null";
                }
                else
                {
                    data.UniteCombattante_Tresorier[i] = unit.Tresorier.nom;
                }





                // From here on, values are copied field by field, and each array name matches its
                // unit member name.
                data.UniteCombattante_moral[i] = unit.moral;
                data.UniteCombattante_qualite[i] = unit.qualite;
                data.UniteCombattante_entrainement[i] = unit.entrainement;
                data.UniteCombattante_loyaute[i] = unit.loyaute;
                data.UniteCombattante_officerRank[i] = unit.officerRank;

                // Every flag is written for every unit, so false values are saved explicitly
                // rather than left at the default.
                data.UniteCombattante_Peasants[i] = unit.Peasants;
                data.UniteCombattante_Mob[i] = unit.Mob;
                data.UniteCombattante_Picket[i] = unit.Picket;
                data.UniteCombattante_Soldats[i] = unit.Soldats;
                data.UniteCombattante_Police[i] = unit.Police;
                data.UniteCombattante_Milice[i] = unit.Milice;
                data.UniteCombattante_Bandits[i] = unit.Bandits;
                data.UniteCombattante_Guerilla[i] = unit.Guerilla;
                data.UniteCombattante_TrainBlinde[i] = unit.TrainBlinde;
                data.UniteCombattante_RussesBlancs[i] = unit.RussesBlancs;
                data.UniteCombattante_Rebels[i] = unit.Rebels;
                data.UniteCombattante_TemporaryUnit[i] = unit.TemporaryUnit;
                data.UniteCombattante_Cavalry[i] = unit.Cavalry;
                data.UniteCombattante_MongolRiders[i] = unit.MongolRiders;
                data.UniteCombattante_ExpeditionaryCorps[i] = unit.ExpeditionaryCorps;
                data.UniteCombattante_Monks[i] = unit.Monks;
                data.UniteCombattante_RedGuards[i] = unit.RedGuards;
                data.UniteCombattante_nonBelligerant[i] = unit.nonBelligerant;
                data.UniteCombattante_Foreign[i] = unit.Foreign;
                data.UniteCombattante_Soviet[i] = unit.Soviet;
                data.UniteCombattante_WhiteRussian[i] = unit.WhiteRussian;
                data.UniteCombattante_Japanese[i] = unit.Japanese;
                data.UniteCombattante_British[i] = unit.British;
                data.UniteCombattante_French[i] = unit.French;
                data.UniteCombattante_USA[i] = unit.USA;

                // Counts are copied unchanged, including zero and negative values.
                data.UniteCombattante_manpower[i] = unit.manpower;
                data.UniteCombattante_coolies[i] = unit.coolies;
                data.UniteCombattante_guns[i] = unit.guns;
                data.UniteCombattante_mitrailleuses[i] = unit.mitrailleuses;
                data.UniteCombattante_artillerie[i] = unit.artillerie;
                data.UniteCombattante_automitrailleuse[i] = unit.automitrailleuse;
                data.UniteCombattante_armoredTrain[i] = unit.armoredTrain;
                data.UniteCombattante_trucks[i] = unit.trucks;
                data.UniteCombattante_cattle[i] = unit.cattle;
                data.UniteCombattante_grenades[i] = unit.grenades;
                data.UniteCombattante_bycicleEstafettes[i] = unit.bycicleEstafettes;
                data.UniteCombattante_uprisingAmmos[i] = unit.uprisingAmmos;

                // Further flags, copied one per array slot in the same pass.
                data.UniteCombattante_Masse[i] = unit.Masse;
                data.UniteCombattante_Instructeur[i] = unit.Instructeur;
                data.UniteCombattante_InstructeurEtranger[i] = unit.InstructeurEtranger;
                data.UniteCombattante_DareToDie[i] = unit.DareToDie;
                data.UniteCombattante_RedTerrorSquads[i] = unit.RedTerrorSquads;
                data.UniteCombattante_Fanatics[i] = unit.Fanatics;
                data.UniteCombattante_BoxingMaster[i] = unit.BoxingMaster;
                data.UniteCombattante_InvicibilityCharms[i] = unit.InvicibilityCharms;
                data.UniteCombattante_HeavenlyKingdom[i] = unit.HeavenlyKingdom;
                data.UniteCombattante_ChristianSoldiers[i] = unit.ChristianSoldiers;
                data.UniteCombattante_MuslimSoldiers[i] = unit.MuslimSoldiers;
                data.UniteCombattante_JadeEmperor[i] = unit.JadeEmperor;

                // Same pattern: each bool member goes to slot i of its matching array.
                data.UniteCombattante_DepartementPolitique[i] = unit.DepartementPolitique;
                data.UniteCombattante_PropagandaSection[i] = unit.PropagandaSection;
                data.UniteCombattante_AdministrativeSection[i] = unit.AdministrativeSection;
                data.UniteCombattante_PartyAffairsSection[i] = unit.PartyAffairsSection;
                data.UniteCombattante_Hopital[i] = unit.Hopital;
                data.UniteCombattante_SkilledWorkers[i] = unit.SkilledWorkers;
                data.UniteCombattante_AttachedCavalry[i] = unit.AttachedCavalry;
                data.UniteCombattante_Imams[i] = unit.Imams;
                data.UniteCombattante_BigSwordsCorps[i] = unit.BigSwordsCorps;
                data.UniteCombattante_Commissars[i] = unit.Commissars;
                data.UniteCombattante_conseillerSovietique[i] = unit.conseillerSovietique;
                data.UniteCombattante_conseillerJaponais[i] = unit.conseillerJaponais;
                data.UniteCombattante_conseillerAnglais[i] = unit.conseillerAnglais;
                data.UniteCombattante_conseillerAllemand[i] = unit.conseillerAllemand;
                data.UniteCombattante_conseillerFrancais[i] = unit.conseillerFrancais;



                // The Supply value and the status flags that follow are copied like the rest, with
                // no derived values.
                data.UniteCombattante_Supply[i] = unit.Supply;
                data.UniteCombattante_Reserve[i] = unit.Reserve;
                data.UniteCombattante_RailDependant[i] = unit.RailDependant;
                data.UniteCombattante_Flanking[i] = unit.Flanking;
                data.UniteCombattante_Outflanked[i] = unit.Outflanked;
                data.UniteCombattante_Isolee[i] = unit.Isolee;
                data.UniteCombattante_Stragglers[i] = unit.Stragglers;
                data.UniteCombattante_Entrenched[i] = unit.Entrenched;
                data.UniteCombattante_WeaponsHidden[i] = unit.WeaponsHidden;
                data.UniteCombattante_OpiumAddict[i] = unit.OpiumAddict;
                data.UniteCombattante_Paid[i] = unit.Paid;
                data.UniteCombattante_Pinned[i] = unit.Pinned;



                // Saved independently of DestinationLongueMarch above.
                data.UniteCombattante_LongueMarche[i] = unit.LongueMarche;



               

                // New lists are created for every unit before filling, so a unit with no spies,
                // agents or reports still gets an empty list instead of a null slot.
                data.UniteCombattante_SpiedBy[i] = new List<string>();
                data.UniteCombattante_UndercoverAgentBy[i] = new List<string>();
                data.UniteCombattante_ListeRapports[i] = new List<string>();
                data.UniteCombattante_ListeRapportsMineurs[i] = new List<string>();

                // Spying factions are recorded by their nom. Duplicates in the source collection
                // are kept as repeated names, and the order follows the source enumeration.
                foreach (FactionManager unit2 in unit.SpiedBy)
                {
                    data.UniteCombattante_SpiedBy[i].Add(unit2.nom);
                               
                }
                // Undercover-agent factions are stored the same way, as a list of nom strings.
                foreach (FactionManager s in unit.UndercoverAgentBy)
                {
                    data.UniteCombattante_UndercoverAgentBy[i].Add(s.nom);

                }

                // Both halves of the dictionary are created together and filled in the same loop
                // pass, which keeps them aligned.
                data.UniteCombattante_RelationsFactions_Key[i] = new List<string>();
                data.UniteCombattante_RelationsFactions_Value[i] = new List<int>();
                // Example: if RelationsFactions yields faction A with 10 and faction B with -5,
                // the key list becomes [A's nom, B's nom] and the value list becomes [10, -5]. The
                // order is whatever the dictionary's enumeration gives; only the pairing between
                // the two lists is fixed.
                foreach (var kvp in unit.RelationsFactions)
                {
                    data.UniteCombattante_RelationsFactions_Key[i].Add(kvp.Key.nom);
                    data.UniteCombattante_RelationsFactions_Value[i].Add(kvp.Value);
                }


                // Reports are copied string by string into the new list. The saved list is
                // therefore a separate object from the unit's own list, and later changes to the
                // unit's reports do not affect it.
                foreach (string rap in unit.ListeRapports)
                {
                    data.UniteCombattante_ListeRapports[i].Add(rap);

                }
                // Minor reports are copied the same way into their own list.
                foreach (string minRap in unit.ListeRapportsMineurs)
                {
                    data.UniteCombattante_ListeRapportsMineurs[i].Add(minRap);

                }




                // The index advances only after every array slot for this unit has been written.
                i++;
            }

            // Reached only when every unit was copied without an exception.
            Debug.Log("<color=green><b>Save Unités Combattantes </b></color> ==> OK");
        }
        catch (Exception e)
        {
            // Failure path: the exception is written once as a rich-text coloured message and once
            // as an error. It is not rethrown, so the caller continues.
            Debug.Log("<color=red><b>Erreur Save Unités Combattantes </b></color> ==> " + e);
            Debug.LogError(e);
            // The same message is appended to BugManager's error report, and an error log file is
            // then created from that report.
            BugManager.manager.errorReport.Add("<color=red><b>Erreur Save Unités Combattantes </b></color> ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }
    }

    /// <summary>
    /// Fills every FactionManager_* field of data from ListeFactionManager, using the same
    /// one-slot-per-entry layout: index i in each array belongs to the i-th faction visited.
    /// </summary>
    private void SaveFactionManager(PlayerData data)
    {
        try
        {
            // Shared slot index for all faction arrays, incremented at the end of each pass.
            int i = 0;
            // Read once, so each array has exactly one slot per faction in the list now. An empty
            // list gives empty arrays and no loop passes.
            int nbfac = ListeFactionManager.Count;

            // Factions are identified by nom here, not by GameObject name as units are.
            data.FactionManager_nom = new string[nbfac];
            data.FactionManager_description = new string[nbfac];
            data.FactionManager_recognizedGovernment = new string[nbfac];
            // Per-faction flags, copied one slot per faction.
            data.FactionManager_inGame = new bool[nbfac];
            data.FactionManager_foreignpower = new bool[nbfac];
            data.FactionManager_falseFaction = new bool[nbfac];

            // Allies, Enemies and ShadowedCharacters are saved as name lists. Each list is created
            // inside the loop for its faction.
            data.FactionManager_Allies = new List<string>[nbfac];
            data.FactionManager_Enemies = new List<string>[nbfac];
            data.FactionManager_ShadowedCharacters = new List<string>[nbfac];

            // Money, stock, production, shipment, support and borrowed-total values are all ints
            // copied unchanged.
            data.FactionManager_Argent = new int[nbfac];
            data.FactionManager_Armes = new int[nbfac];
            data.FactionManager_artillerie = new int[nbfac];
            data.FactionManager_mitrailleuses = new int[nbfac];
            data.FactionManager_automitrailleuse = new int[nbfac];
            data.FactionManager_armoredTrain = new int[nbfac];
            data.FactionManager_trucks = new int[nbfac];
            data.FactionManager_weeklyRifleProd = new int[nbfac];
            data.FactionManager_weeklyArtyProd = new int[nbfac];
            data.FactionManager_weeklyMachineGunProd = new int[nbfac];
            data.FactionManager_SovietArmesShipments = new int[nbfac];
            data.FactionManager_SovietArtyShipments = new int[nbfac];
            data.FactionManager_SovietmitrailleusesShipments = new int[nbfac];
            data.FactionManager_UKArmesShipments = new int[nbfac];
            data.FactionManager_UKArtyShipments = new int[nbfac];
            data.FactionManager_UKmitrailleusesShipments = new int[nbfac];
            data.FactionManager_FranceArmesShipments = new int[nbfac];
            data.FactionManager_FranceArtyShipments = new int[nbfac];
            data.FactionManager_FrancemitrailleusesShipments = new int[nbfac];
            data.FactionManager_JapanArmesShipments = new int[nbfac];
            data.FactionManager_JapanArtyShipments = new int[nbfac];
            data.FactionManager_JapanmitrailleusesShipments = new int[nbfac];
            data.FactionManager_USArmesShipments = new int[nbfac];
            data.FactionManager_USArtyShipments = new int[nbfac];
            data.FactionManager_USmitrailleusesShipments = new int[nbfac];
            data.FactionManager_StrikeCommittee = new int[nbfac];
            data.FactionManager_SovietSupport = new int[nbfac];
            data.FactionManager_UKSupport = new int[nbfac];
            data.FactionManager_FrenchSupport = new int[nbfac];
            data.FactionManager_JapaneseSupport = new int[nbfac];
            data.FactionManager_OverseeChineseSupport = new int[nbfac];
            data.FactionManager_BorrowedMoneyTotal = new int[nbfac];
           
            // Per-faction bool flags, each in its own array.
            data.FactionManager_teachSoldiersATrade = new bool[nbfac];
            data.FactionManager_disbandingSoldiers = new bool[nbfac];
            data.FactionManager_selfautonomy = new bool[nbfac];
            data.FactionManager_politicalDepartment = new bool[nbfac];
            data.FactionManager_killLandlords = new bool[nbfac];
            data.FactionManager_promoteNorthernExpedition = new bool[nbfac];
            data.FactionManager_MukdenFoodFactory = new bool[nbfac];
            data.FactionManager_SettleManchuria = new bool[nbfac];
            data.FactionManager_OpiumSuppressionBureau = new bool[nbfac];

            // relationsFaction gets the same key-name and value split as the units'
            // RelationsFactions.
            data.FactionManager_relationsFactionKey = new List<string>[nbfac];
            data.FactionManager_relationsFactionValue = new List<int>[nbfac];
            // The per-turn character lists store only each PnjManager's nom, not the characters
            // themselves.
            data.FactionManager_pjsArrestedThisTurn = new List<string>[nbfac];
            data.FactionManager_pjsAvoidedEnemyThisTurn = new List<string>[nbfac];
            data.FactionManager_pjsEscapedGunFightThisTurn = new List<string>[nbfac];
            data.FactionManager_pjsKilledThisTurn = new List<string>[nbfac];
            data.FactionManager_pjsAIThisTurn = new List<string>[nbfac];

            // List order decides each faction's slot in every array.
            foreach (FactionManager t in ListeFactionManager)
            {
                // The description is copied as is; only object references get the "null" sentinel.
                data.FactionManager_nom[i] = t.nom;
                data.FactionManager_description[i] = t.description;       

                // recognizedGovernment follows the same rule as the unit references: "null" when
                // the reference is null, otherwise its nom.
                if (t.recognizedGovernment == null)
                {
                    data.FactionManager_recognizedGovernment[i] = "null";
                }
                else
                {
                    data.FactionManager_recognizedGovernment[i] = t.recognizedGovernment.nom;
                }


                data.FactionManager_inGame[i] = t.inGame;
                data.FactionManager_foreignpower[i] = t.foreignpower;
                data.FactionManager_falseFaction[i] = t.falseFaction;

                // These lists are created before the loops, so a faction with no allies, enemies
                // or shadowed characters still saves an empty list.
                data.FactionManager_Allies[i] = new List<string>();

                data.FactionManager_Enemies[i] = new List<string>();

                data.FactionManager_ShadowedCharacters[i] = new List<string>();

                // Allies are added in the order the faction's Allies collection yields them.
                foreach (FactionManager t2 in t.Allies)
                {
                   
                    // Extra console output runs only for the faction that is the same object as
                    // SetUpAssociations.setup.URSS. It logs every ally added and does not change
                    // what is saved.
                    if (t == SetUpAssociations.setup.URSS)
                    {
                        Debug.Log("<color=blue>ADDED TO SAVE: </color>" + t2.nom);
                        // Allies are saved by nom, so this message flags an ally whose nom differs
                        // from its GameObject name, where the saved value would not match the
                        // object's name.
                        if(t2.nom != t2.gameObject.name)
                        {
                            Debug.Log("<color=purple>DIFFERENT NOM AND NAMES:</color> " + t2.nom + " != " + t2.gameObject.name);
                        }
                    }
                        

                    // Every ally is saved, whether or not the logging branch above ran.
                    data.FactionManager_Allies[i].Add(t2.nom);
                }

                // Enemies are saved by nom in source order, duplicates included.
                foreach (FactionManager t3 in t.Enemies)
                {
                    data.FactionManager_Enemies[i].Add(t3.nom);
                }


                // Shadowed characters are PnjManager objects and are saved by nom.
                foreach (PnjManager t4 in t.ShadowedCharacters)
                {
                   
                    data.FactionManager_ShadowedCharacters[i].Add(t4.nom);
                }




                // The order of these copies does not matter, because each value lands in slot i of
                // its own array.
                data.FactionManager_Argent[i] = t.Argent;
                data.FactionManager_Armes[i] = t.Armes;
                data.FactionManager_artillerie[i] = t.artillerie;
                data.FactionManager_mitrailleuses[i] = t.mitrailleuses;
                data.FactionManager_automitrailleuse[i] = t.automitrailleuse;
                data.FactionManager_armoredTrain[i] = t.armoredTrain;
                data.FactionManager_trucks[i] = t.trucks;
                data.FactionManager_weeklyRifleProd[i] = t.weeklyRifleProd;
                data.FactionManager_weeklyArtyProd[i] = t.weeklyArtyProd;
                data.FactionManager_weeklyMachineGunProd[i] = t.weeklyMachineGunProd;
                data.FactionManager_SovietArmesShipments[i] = t.SovietArmesShipments;
                data.FactionManager_SovietArtyShipments[i] = t.SovietArtyShipments;
                data.FactionManager_SovietmitrailleusesShipments[i] = t.SovietmitrailleusesShipments;
                data.FactionManager_UKArmesShipments[i] = t.UKArmesShipments;
                data.FactionManager_UKArtyShipments[i] = t.UKArtyShipments;
                data.FactionManager_UKmitrailleusesShipments[i] = t.UKmitrailleusesShipments;
                data.FactionManager_FranceArmesShipments[i] = t.FranceArmesShipments;
                data.FactionManager_FranceArtyShipments[i] = t.FranceArtyShipments;
                data.FactionManager_FrancemitrailleusesShipments[i] = t.FrancemitrailleusesShipments;
                data.FactionManager_JapanArmesShipments[i] = t.JapanArmesShipments;



                // The shipment and support ints continue the same one-to-one copy.
                data.FactionManager_JapanArtyShipments[i] = t.JapanArtyShipments;
                data.FactionManager_JapanmitrailleusesShipments[i] = t.JapanmitrailleusesShipments;
                data.FactionManager_USArmesShipments[i] = t.USArmesShipments;
                data.FactionManager_USArtyShipments[i] = t.USArtyShipments;
                data.FactionManager_USmitrailleusesShipments[i] = t.USmitrailleusesShipments;
                data.FactionManager_StrikeCommittee[i] = t.StrikeCommittee;
                data.FactionManager_SovietSupport[i] = t.SovietSupport;
                data.FactionManager_UKSupport[i] = t.UKSupport;
                data.FactionManager_FrenchSupport[i] = t.FrenchSupport;
                data.FactionManager_JapaneseSupport[i] = t.JapaneseSupport;
                data.FactionManager_OverseeChineseSupport[i] = t.OverseeChineseSupport;
                data.FactionManager_BorrowedMoneyTotal[i] = t.BorrowedMoneyTotal;

               
                

                // Flags are written for every faction, false values included.
                data.FactionManager_teachSoldiersATrade[i] = t.teachSoldiersATrade;
                data.FactionManager_disbandingSoldiers[i] = t.disbandingSoldiers;
                data.FactionManager_selfautonomy[i] = t.selfautonomy;
                data.FactionManager_politicalDepartment[i] = t.politicalDepartment;
                data.FactionManager_killLandlords[i] = t.killLandlords;
                data.FactionManager_promoteNorthernExpedition[i] = t.promoteNorthernExpedition;
                data.FactionManager_MukdenFoodFactory[i] = t.MukdenFoodFactory;
                data.FactionManager_SettleManchuria[i] = t.SettleManchuria;
                data.FactionManager_OpiumSuppressionBureau[i] = t.OpiumSuppressionBureau;

                // Both lists are created and filled together, so key k still matches value k. For
                // example, a dictionary yielding only faction X with 3 gives [X's nom] and [3].
                data.FactionManager_relationsFactionKey[i] = new List<string>();
                data.FactionManager_relationsFactionValue[i] = new List<int>();
                foreach (var kvp in t.relationsFaction)
                {
                    data.FactionManager_relationsFactionKey[i].Add(kvp.Key.nom);
                    data.FactionManager_relationsFactionValue[i].Add(kvp.Value);
                }

                // Each of the five per-turn lists is rebuilt from scratch from the nom of each
                // PnjManager, keeping duplicates and source order.
                data.FactionManager_pjsArrestedThisTurn[i] = new List<string>();
                foreach (PnjManager pj in t.pjsArrestedThisTurn)
                {
                    data.FactionManager_pjsArrestedThisTurn[i].Add(pj.nom);
                }

                data.FactionManager_pjsAvoidedEnemyThisTurn[i] = new List<string>();
                // Characters that avoided an enemy this turn, saved by nom.
                foreach (PnjManager pj in t.pjsAvoidedEnemyThisTurn)
                {
                    data.FactionManager_pjsAvoidedEnemyThisTurn[i].Add(pj.nom);
                }

                data.FactionManager_pjsEscapedGunFightThisTurn[i] = new List<string>();
                // Characters that escaped a gunfight this turn, saved by nom.
                foreach (PnjManager pj in t.pjsEscapedGunFightThisTurn)
                {
                    data.FactionManager_pjsEscapedGunFightThisTurn[i].Add(pj.nom);
                }

                data.FactionManager_pjsKilledThisTurn[i] = new List<string>();
                // Characters killed this turn, saved by nom.
                foreach (PnjManager pj in t.pjsKilledThisTurn)
                {
                    data.FactionManager_pjsKilledThisTurn[i].Add(pj.nom);
                }

                data.FactionManager_pjsAIThisTurn[i] = new List<string>();
                // Characters in the AI list for this turn, saved by nom.
                foreach (PnjManager pj in t.pjsAIThisTurn)
                {
                    data.FactionManager_pjsAIThisTurn[i].Add(pj.nom);
                }

                // The index advances after all values and lists for this faction are written.
                i++;
                


            }

            // Reached only when every faction was copied without an exception.
            Debug.Log("<color=green><b>Save Faction Manager </b></color> ==> OK");
        }
        catch (Exception e)
        {
            // Same failure reporting as the unit save. Faction arrays already assigned to data
            // stay there, partly filled.
            Debug.Log("<color=red><b>Erreur Save Faction Manager </b></color> ==> " + e);
            Debug.LogError(e);
            BugManager.manager.errorReport.Add("<color=red><b>Erreur Save Faction Manager </b></color> ==> " + e);
            BugManager.manager.CreateErrorLogFile();
        }
    }
}
