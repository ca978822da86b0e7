/*
 * Copies the live character list and government list into parallel arrays on a PlayerData object
 * so the game state can be stored as a save. Each character's fields land at the same index i in
 * every PnjManager_ array, so index i across all arrays together describes one character, in the
 * order ListePnjManager enumerates. References to other objects (faction, location, province, lead
 * character, known characters) are stored by their nom string, with the literal "null" standing
 * for a missing reference. Governments follow the same pattern with two arrays. Each method
 * catches its own exceptions, logs them and passes them to BugManager, so a failure does not
 * propagate to the caller.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SaveManager : MonoBehaviour
{
    /// <summary>
    /// Fills every PnjManager_ array on data from ListePnjManager. The arrays are all allocated
    /// first, then filled in one pass, so each array ends with exactly one entry per character. If
    /// an exception stops the loop part way, the slots for later characters keep their defaults:
    /// false, 0 or null.
    /// </summary>
    private void SavePnjManager(PlayerData data)
    {
        try
        {
            // Shared slot index for all arrays. It is advanced only at the end of the loop body,
            // so it always equals the position of p in the foreach.
            int i = 0;
            // Every array is sized from this one count. For example, 40 characters give arrays of
            // length 40 filled at indices 0 to 39. An empty list gives zero-length arrays, the
            // loop body never runs, and the success message is still logged.
            int taille = ListePnjManager.Count;
                data.PnjManager_isDead = new bool[taille];
                data.PnjManager_HorsJeu = new bool[taille];
                data.PnjManager_Available = new bool[taille];
                data.PnjManager_Arrested = new bool[taille];
                data.PnjManager_Exiled = new bool[taille];
                data.PnjManager_ActifAsPnJ = new bool[taille];
                data.PnjManager_ActifAsOtherPlayer = new bool[taille];
                data.PnjManager_HasFinishedTurn = new bool[taille];
                data.PnjManager_NoIA = new bool[taille];
                data.PnjManager_IA = new string[taille];
                data.PnjManager_nom = new string[taille];
                data.PnjManager_nomchinois = new string[taille];
                data.PnjManager_faction = new string[taille];
                data.PnjManager_loyaltofaction = new string[taille];
                data.PnjManager_subfaction = new string[taille];
                data.PnjManager_Localisation = new string[taille];
                // This holds one list per character. Each slot stays null until the loop creates
                // its list.
                data.PnjManager_TitlesAndJobs = new List<string>[taille];
                data.PnjManager_biographie = new string[taille];
                data.PnjManager_oneLineBio = new string[taille];
                data.PnjManager_deathBio = new string[taille];
                data.PnjManager_AIbio = new string[taille];
                data.PnjManager_LegendaryCharacter = new bool[taille];
                data.PnjManager_MainCharacter = new bool[taille];
                data.PnjManager_HistoricalCharacter = new bool[taille];
                data.PnjManager_Influence = new int[taille];
                data.PnjManager_Honneur = new int[taille];
                data.PnjManager_Argent = new int[taille];
                data.PnjManager_Partisans = new int[taille];
                data.PnjManager_Energie = new int[taille];
                data.PnjManager_Armes = new int[taille];
                data.PnjManager_Loyaute = new int[taille];
                data.PnjManager_ExchangeDone = new bool[taille];
                data.PnjManager_statesman = new bool[taille];
                data.PnjManager_politicalworker = new bool[taille];
                data.PnjManager_unionist = new bool[taille];
                data.PnjManager_officer = new bool[taille];
                data.PnjManager_generalissimo = new bool[taille];
                data.PnjManager_diplomat = new bool[taille];
                data.PnjManager_spy = new bool[taille];
                data.PnjManager_gamgman = new bool[taille];
                data.PnjManager_terrorist = new bool[taille];
                data.PnjManager_police = new bool[taille];
                data.PnjManager_gentry = new bool[taille];
                data.PnjManager_theorist = new bool[taille];
                data.PnjManager_peasantleader = new bool[taille];
                data.PnjManager_warlord = new bool[taille];
                data.PnjManager_bandit = new bool[taille];
                data.PnjManager_sovietniki = new bool[taille];
                data.PnjManager_ethnie = new string[taille];
                data.PnjManager_Education = new string[taille];
                data.PnjManager_MilieuSocial = new string[taille];
                data.PnjManager_Spiritualite = new string[taille];
                data.PnjManager_province = new string[taille];
                data.PnjManager_leadPersonally = new string[taille];
                data.PnjManager_opiomane = new bool[taille];
                data.PnjManager_joueur = new bool[taille];
                data.PnjManager_sombreSecret = new bool[taille];
                data.PnjManager_fade = new bool[taille];
                data.PnjManager_idealiste = new bool[taille];
                data.PnjManager_pragmatique = new bool[taille];
                data.PnjManager_riche = new bool[taille];
                data.PnjManager_richissime = new bool[taille];
                data.PnjManager_empathique = new bool[taille];
                data.PnjManager_endurant = new bool[taille];
                data.PnjManager_fourbe = new bool[taille];
                data.PnjManager_sangFroid = new bool[taille];
                data.PnjManager_charismatique = new bool[taille];
                data.PnjManager_sociable = new bool[taille];
                data.PnjManager_indechiffrable = new bool[taille];
                data.PnjManager_maladif = new bool[taille];
                data.PnjManager_maniacoDepressif = new bool[taille];
                data.PnjManager_flamboyant = new bool[taille];
                data.PnjManager_paranoiaque = new bool[taille];
                data.PnjManager_partimer = new bool[taille];
                data.PnjManager_stratege = new bool[taille];
                data.PnjManager_sunyatsenFamily = new bool[taille];
                data.PnjManager_ambitious = new bool[taille];
                data.PnjManager_opportunistic = new bool[taille];
                data.PnjManager_Left = new bool[taille];
                data.PnjManager_Center = new bool[taille];
                data.PnjManager_Right = new bool[taille];
                // Each dictionary on a character is stored as two lists of the same length. Entry
                // j of the Key list pairs with entry j of the Value list.
                data.PnjManager_IntelligencePJsKey = new List<string>[taille];
                data.PnjManager_IntelligencePJsValue = new List<int>[taille];
                data.PnjManager_relationsPJKey = new List<string>[taille];
                data.PnjManager_relationsPJValue = new List<int>[taille];
                data.PnjManager_EventArgent = new bool[taille];
                data.PnjManager_EventSante = new bool[taille];
                data.PnjManager_EventOpium = new bool[taille];
                data.PnjManager_EventColere = new bool[taille];
                data.PnjManager_AI_delegated = new bool[taille];
            // Enumerating the list while filling by i ties each saved slot to the list order. A
            // loader that rebuilds characters by position must read them back in that same order.
            foreach (PnjManager p in ListePnjManager)
            {
                data.PnjManager_isDead[i] = p.isDead;
                data.PnjManager_HorsJeu[i] = p.HorsJeu;
                data.PnjManager_Available[i] = p.Available;
                data.PnjManager_Arrested[i] = p.Arrested;
                data.PnjManager_Exiled[i] = p.Exiled;
                data.PnjManager_ActifAsPnJ[i] = p.ActifAsPnJ;
                data.PnjManager_ActifAsOtherPlayer[i] = p.ActifAsOtherPlayer;
                data.PnjManager_HasFinishedTurn[i] = p.HasFinishedTurn;
                data.PnjManager_NoIA[i] = p.NoIA;
                data.PnjManager_IA[i] = p.IA;
                data.PnjManager_nom[i] = p.nom;
                data.PnjManager_nomchinois[i] = p.nomchinois;
                // The faction is saved by its nom, not as an object, so restoring it requires
                // looking the name up again. A missing faction is written as the string "null"
                // instead of a null entry.
                if((p.faction==null))
                {
                    data.PnjManager_faction[i] = "null";
                }
                else
                {
                    data.PnjManager_faction[i] = p.faction.nom;
                }
                // Same name-or-"null" rule as faction, applied to the faction the character is
                // loyal to.
                if ((p.loyaltofaction == null))
                {
                    data.PnjManager_loyaltofaction[i] = "null";
                }
                else
                {
                    data.PnjManager_loyaltofaction[i] = p.loyaltofaction.nom;
                }
                data.PnjManager_subfaction[i] = p.subfaction;
                // Location follows the same name-or-"null" rule.
                if ((p.Localisation == null))
                {
                    data.PnjManager_Localisation[i] = "null";
                }
                else
                {
                    data.PnjManager_Localisation[i] = p.Localisation.nom;
                }
                // A fresh list is built and the titles are copied into it. Changes made to
                // p.TitlesAndJobs after saving therefore do not alter the saved entries. If
                // p.TitlesAndJobs is null, the foreach throws and control jumps to the catch
                // below.
                data.PnjManager_TitlesAndJobs[i] = new List<string>();
                foreach (string s in p.TitlesAndJobs)
                {
                    data.PnjManager_TitlesAndJobs[i].Add(s);
                }
                data.PnjManager_biographie[i] = p.biographie;
                data.PnjManager_oneLineBio[i] = p.oneLineBio;
                data.PnjManager_deathBio[i] = p.deathBio;
                data.PnjManager_AIbio[i] = p.AIbio;
                data.PnjManager_LegendaryCharacter[i] = p.LegendaryCharacter;
                data.PnjManager_MainCharacter[i] = p.MainCharacter;
                data.PnjManager_HistoricalCharacter[i] = p.HistoricalCharacter;
                data.PnjManager_Influence[i] = p.Influence;
                data.PnjManager_Honneur[i] = p.Honneur;
                data.PnjManager_Argent[i] = p.Argent;
                data.PnjManager_Partisans[i] = p.Partisans;
                data.PnjManager_Energie[i] = p.Energie;
                data.PnjManager_Armes[i] = p.Armes;
                data.PnjManager_Loyaute[i] = p.Loyaute;
                data.PnjManager_ExchangeDone[i] = p.ExchangeDone;
                data.PnjManager_statesman[i] = p.statesman;
                data.PnjManager_politicalworker[i] = p.politicalworker;
                data.PnjManager_unionist[i] = p.unionist;
                data.PnjManager_officer[i] = p.officer;
                data.PnjManager_generalissimo[i] = p.generalissimo;
                data.PnjManager_diplomat[i] = p.diplomat;
                data.PnjManager_spy[i] = p.spy;
                data.PnjManager_gamgman[i] = p.gamgman;
                data.PnjManager_terrorist[i] = p.terrorist;
                data.PnjManager_police[i] = p.police;
                data.PnjManager_gentry[i] = p.gentry;
                data.PnjManager_theorist[i] = p.theorist;
                data.PnjManager_peasantleader[i] = p.peasantleader;
                data.PnjManager_warlord[i] = p.warlord;
                data.PnjManager_bandit[i] = p.bandit;
                data.PnjManager_sovietniki[i] = p.sovietniki;
                data.PnjManager_ethnie[i] = p.ethnie;
                data.PnjManager_Education[i] = p.Education;
                data.PnjManager_MilieuSocial[i] = p.MilieuSocial;
                data.PnjManager_Spiritualite[i] = p.Spiritualite;
                // Province and the personally led character use the same nom-or-"null" convention
                // as faction and location.
                if (p.province == null)
                {
                    data.PnjManager_province[i] = "null";
                }
                else
                {
                    data.PnjManager_province[i] = p.province.nom;
                }
                if (p.leadPersonally == null)
                {
                    data.PnjManager_leadPersonally[i] = "null";
                }
                else
                {
                    data.PnjManager_leadPersonally[i] = p.leadPersonally.nom;
                }
                data.PnjManager_opiomane[i] = p.opiomane;
                data.PnjManager_joueur[i] = p.joueur;
                data.PnjManager_sombreSecret[i] = p.sombreSecret;
                data.PnjManager_fade[i] = p.fade;
                data.PnjManager_idealiste[i] = p.idealiste;
                data.PnjManager_pragmatique[i] = p.pragmatique;
                data.PnjManager_riche[i] = p.riche;
                data.PnjManager_richissime[i] = p.richissime;
                data.PnjManager_empathique[i] = p.empathique;
                data.PnjManager_endurant[i] = p.endurant;
                data.PnjManager_fourbe[i] = p.fourbe;
                data.PnjManager_sangFroid[i] = p.sangFroid;
                data.PnjManager_charismatique[i] = p.charismatique;
                data.PnjManager_sociable[i] = p.sociable;
                data.PnjManager_indechiffrable[i] = p.indechiffrable;
                data.PnjManager_maladif[i] = p.maladif;
                data.PnjManager_maniacoDepressif[i] = p.maniacoDepressif;
                data.PnjManager_flamboyant[i] = p.flamboyant;
                data.PnjManager_paranoiaque[i] = p.paranoiaque;
                data.PnjManager_partimer[i] = p.partimer;
                data.PnjManager_stratege[i] = p.stratege;
                data.PnjManager_sunyatsenFamily[i] = p.sunyatsenFamily;
                data.PnjManager_ambitious[i] = p.ambitious;
                data.PnjManager_opportunistic[i] = p.opportunistic;
                data.PnjManager_Left[i] = p.Left;
                data.PnjManager_Center[i] = p.Center;
                data.PnjManager_Right[i] = p.Right;
                // Both lists are created before the loop, so a character with an empty dictionary
                // is saved as two empty lists rather than null.
                data.PnjManager_IntelligencePJsKey[i] = new List<string>();
                data.PnjManager_IntelligencePJsValue[i] = new List<int>();
                // Key and value are added in the same iteration, which keeps both lists the same
                // length. For example, a dictionary {A: 3, B: -1} saves as ["A", "B"] and [3, -1],
                // in the dictionary's enumeration order. Each key character is saved only by its
                // nom.
                foreach (KeyValuePair<PnjManager, int> pair in p.IntelligencePJs)
                {
                    data.PnjManager_IntelligencePJsKey[i].Add(pair.Key.nom);
                    data.PnjManager_IntelligencePJsValue[i].Add(pair.Value);
                }
                data.PnjManager_relationsPJKey[i] = new List<string>();
                data.PnjManager_relationsPJValue[i] = new List<int>();
                // Relations use the same split into key names and values as the intelligence
                // dictionary above.
                foreach (KeyValuePair<PnjManager, int> pair in p.relationsPJ)
                {
                    data.PnjManager_relationsPJKey[i].Add(pair.Key.nom);
                    data.PnjManager_relationsPJValue[i].Add(pair.Value);
                }

                data.PnjManager_EventArgent[i] = p.EventArgent;
                data.PnjManager_EventSante[i] = p.EventSante;
                data.PnjManager_EventOpium[i] = p.EventOpium;
                data.PnjManager_EventColere[i] = p.EventColere;
                data.PnjManager_AI_delegated[i] = p.AI_delegated;
                // Moving to the next slot here, after every field is written, keeps all arrays
                // aligned on the same index.
                i++;
            }
            // This message is reached only when every character has been copied without an
            // exception.
            Debug.Log("<color=green><b>Save PJ Manager </b></color> ==> OK");
            }
            catch (System.Exception e)
            {
                // The exception is written to the console twice, as a normal log and as an error.
                // It is then appended to BugManager's errorReport and a log file is created.
                // Arrays filled before the failure stay in data as they are.
                Debug.Log("<color=red><b>Erreur Save PJ Manager </b></color> ==> " + e);
                Debug.LogError(e);
                BugManager.manager.errorReport.Add("<color=red><b>Erreur Save PJ Manager </b></color> ==> " + e);
                BugManager.manager.CreateErrorLogFile();
            }
        
    }
    /// <summary>
    /// Saves each government's controller name and active flag into two parallel arrays on data. It
    /// uses the same index scheme as the characters: slot i belongs to the i-th entry of
    /// ListeGovernmentManager.
    /// </summary>
    private void SaveGovernmentManager(PlayerData data)
    {
        try
        {
            int i = 0;
            // Both arrays are sized from the list count. An empty list gives two zero-length
            // arrays.
            int taille = ListeGovernmentManager.Count;
            data.GovernmentManager_Controller = new string[taille];
            data.GovernmentManager_isActive = new bool[taille];
                foreach (GovernmentManager g in ListeGovernmentManager)
                {
                    // The controller is stored by nom, or as the string "null" when no controller
                    // is set. A loader has to match controllers back by name.
                    if (g.Controller == null)
                    {
                        data.GovernmentManager_Controller[i] = "null";
                    }
                    else
                    {
                        data.GovernmentManager_Controller[i] = g.Controller.nom;
                    }
                // The active flag is copied as is, at the same index as the controller name.
                data.GovernmentManager_isActive[i] = g.isActive;
                // These two logs run once per government, showing its object text, its index and
                // the flag just written. They make it possible to check that slot i received the
                // matching isActive value.
                Debug.Log("isgov active? " + g + " " + g.isActive);
                Debug.Log("save " + g + " idgov " + i + " " + data.GovernmentManager_isActive[i]);
                    // Advancing i after both writes keeps the two arrays aligned.
                    i++;
                }
                Debug.Log("<color=green><b>Save Government Manager </b></color> ==> OK");
            }
            catch (System.Exception e)
            {
                // Handled the same way as the character save: logged, reported to BugManager, and
                // a log file is created. Entries written before the failure remain in data.
                Debug.Log("<color=red><b>Erreur Save Government Manager </b></color> ==> " + e);
                Debug.LogError(e);
                BugManager.manager.errorReport.Add("<color=red><b>Erreur Save Government Manager </b></color> ==> " + e);
                BugManager.manager.CreateErrorLogFile();
            }

    }
}
