/*
 * Assigns portrait and icon sprites to a character from its role flags and faction, saves the game
 * on Ctrl+S, and holds per-type lists and string-keyed dictionaries of game objects. After a save,
 * Update shows a confirmation in NavigationManager's pause text, then clears it once a frame
 * countdown runs out. RestoreCreatedCharacter only writes sprite fields on the PnjManager it is
 * given. It reads from sprite fields declared elsewhere in SaveManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine.Rendering;

public partial class SaveManager : MonoBehaviour
{
    /// <summary>
    /// Role groups are tested in a fixed order and the first match wins, so a character flagged as
    /// both diplomat and spy gets diplomat art. Within a group, a faction whose nom equals
    /// "factionCommuniste" exactly gets the Red sprite variants. Every branch except the last reads
    /// pj.faction without a null check, so characters with those roles need a faction assigned.
    /// </summary>
    void RestoreCreatedCharacter(PnjManager pj)
    {
        if (pj.statesman || pj.diplomat)
        {
            if (pj.faction.nom == "factionCommuniste")
            {
                pj.portraitdialogue = DiplomatRed;
                pj.portrait = DiplomatRed;
                pj.miniPortrait = DiplomatMiniRed;
            }
            else
            {
                pj.portraitdialogue = Diplomat;
                pj.portrait = Diplomat;
                pj.miniPortrait = DiplomatMini;
            }

            pj.icone = iconDiplomat;
            pj.iconeFaction = pj.faction.logo;

            // When both flags are set, diplomat takes precedence over statesman for the role icon.
            if (pj.diplomat)
                pj.MainJobIcon = roleiconDiplomat;
            else
                pj.MainJobIcon = roleiconStatesman;
        }
        else if (pj.spy || pj.unionist || pj.terrorist)
        {
            if (pj.faction.nom == "factionCommuniste")
            {
                pj.portraitdialogue = UnionistRed;
                pj.portrait = UnionistRed;
                pj.miniPortrait = UnionistMiniRed;
            }
            else
            {
                pj.portraitdialogue = Unionist;
                pj.portrait = Unionist;
                pj.miniPortrait = UnionistMini;
            }

            pj.icone = iconUnionist;
            pj.iconeFaction = pj.faction.logo;

            // The role icon is chosen by priority: spy first, then terrorist, then unionist.
            if (pj.spy)
                pj.MainJobIcon = roleiconSpy;
            else if (pj.terrorist)
                pj.MainJobIcon = roleiconTerrorist;
            else
                pj.MainJobIcon = roleiconUnionist;
        }
        else if (pj.gentry)
        {
            pj.portraitdialogue = Gentry;
            pj.portrait = Gentry;
            pj.miniPortrait = GentryMini;
            pj.icone = iconGentry;
            pj.iconeFaction = pj.faction.logo;
            pj.MainJobIcon = roleiconGentry;

        }
        else if (pj.officer || pj.police)
        {
            if (pj.faction.nom == "factionCommuniste")
            {
                pj.portraitdialogue = OfficerRed;
                pj.portrait = OfficerRed;
                pj.miniPortrait = OfficerMiniRed;
            }
            else
            {
                pj.portraitdialogue = Officer;
                pj.portrait = Officer;
                pj.miniPortrait = OfficerMini;
            }
            pj.icone = iconOfficer;
            pj.iconeFaction = pj.faction.logo;

            if (pj.officer)
                pj.MainJobIcon = roleiconOfficer;
            else
                pj.MainJobIcon = roleiconPolice;

        }
        else if (pj.peasantleader || pj.politicalworker)
        {
            if (pj.faction.nom == "factionCommuniste")
            {
                pj.portraitdialogue = StudentRed;
                pj.portrait = StudentRed;
                pj.miniPortrait = StudentMiniRed;
            }
            else
            {
                pj.portraitdialogue = Student;
                pj.portrait = Student;
                pj.miniPortrait = Student;
            }

            pj.icone = iconStudent;
            pj.iconeFaction = pj.faction.logo;

            // Peasant leader takes precedence over political worker when both flags are set.
            if(pj.peasantleader)
            pj.MainJobIcon = roleiconPeasantLeader;

            else
            pj.MainJobIcon = roleiconPoliticalWorker;
        }
        else
        {
            // This fallback covers characters with none of the recognised role flags. It is the
            // only branch that tolerates a null faction, and in that case iconeFaction keeps
            // whatever value it already had.
            pj.portraitdialogue = Gentry;
            pj.portrait = Gentry;
            pj.miniPortrait = GentryMini;

            pj.icone = iconGentry;

            if (pj.faction != null)
                pj.iconeFaction = pj.faction.logo;

            pj.MainJobIcon = roleiconGentry;
        }
    }
    private void Update()
    {
        // countdownSavedText counts Update calls, which means frames, not seconds. After a save
        // sets it to 10, it reaches 0 on the tenth following frame, and that is when the pause
        // text is cleared.
        if (countdownSavedText > 0)
        {
            countdownSavedText -= 1; 
            Debug.Log("Countdown: " + countdownSavedText.ToString());

            if (countdownSavedText <= 0)
            {
                NavigationManager.manager.zoneTextePause.text = "";
                Debug.Log("Countdown finished: " + countdownSavedText.ToString());
            }
        }

        // GetKeyDown is true only on the frame S goes down, so holding Ctrl+S saves once per press
        // rather than every frame. Either Control key works.
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                Debug.Log("<color=blue>SAVED pressed</color>");
                SaveData("/Data.dat");
                NavigationManager.manager.zoneTextePause.text = "Game Saved!";
                // This starts the frame countdown that blanks the pause text. menu.SavedTexte is
                // not reset by this countdown.
                countdownSavedText = 10;
                menu.SavedTexte.text = "Saved!";
                SoundManager.manager.MakeCymbalesSound();
            }
        }
    }
    /// <summary>
    /// These hold one list per object type. Unity serializes public List fields, so they can be
    /// filled in the inspector.
    /// </summary>
    public List<AssociationManager> ListeAssociationManager = new List<AssociationManager>();
    public List<Province> ListeProvince = new List<Province>();
    public List<UniteCombattante> ListeUniteCombattante = new List<UniteCombattante>();
    public List<FactionManager> ListeFactionManager = new List<FactionManager>();
    public List<PnjManager> ListePnjManager = new List<PnjManager>();
    public List<GovernmentManager> ListeGovernmentManager = new List<GovernmentManager>();
    public List<ProvinceSpots> ListeProvinceSpots = new List<ProvinceSpots>();

    [Space(10)]
    public Dictionary<string, PnjManager> DicoPJs = new Dictionary<string, PnjManager>();
    public Dictionary<string, UniteCombattante> DicoArmies = new Dictionary<string, UniteCombattante>();
    public Dictionary<string, ProvinceSpots> DicoSpots = new Dictionary<string, ProvinceSpots>();
    public Dictionary<string, FactionManager> DicoFactions = new Dictionary<string, FactionManager>();
    public Dictionary<string, Province> DicoProvinces = new Dictionary<string, Province>();
    public Dictionary<string, AssociationManager> DicoAssocs = new Dictionary<string, AssociationManager>();
    public Dictionary<string, GovernmentManager> DicoGovs = new Dictionary<string, GovernmentManager>();



}
