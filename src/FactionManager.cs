/*
 * Holds one faction's state as a Photon PUN networked Unity component: ally and enemy lists, a
 * per-faction relation table, weapon and money stockpiles, foreign support and shipment figures,
 * and the sprite sets used to draw its units. Most queries scan the global lists served by
 * ListManager (characters, armies, districts, provinces) and filter them by ownership, faction,
 * subfaction and the isDead, HorsJeu, Available and Arrested flags. Changes that must match across
 * clients go through [PunRPC] methods, which receive names or plain numbers and resolve the
 * faction locally. The relation tables have to be seeded by GenerateDictionaryRelations and
 * AddToAllDictionaries before ChangeRelationWithFaction or the class-relation methods index into
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Deriving from MonoBehaviourPunCallbacks gives access to this.photonView, which every RPC call
/// below goes through, so each faction object needs a PhotonView component.
/// </summary>
public class FactionManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Used as the lookup key by the string-based RPCs (SetAlliance, BreakAlliance, SetEnemies,
    /// UnsetEnemies), which keep the last faction in ListManager whose nom matches.
    /// SetRelationScoreWithFaction instead finds the GameObject by this name, so the object's name
    /// and nom need to agree.
    /// </summary>
    public string nom;
    public string description;
    public Sprite logo;
    public Sprite logoKMT;
    public Color factionColor;
    public string HexadecimalColor;
    public Color KMTfactionColor;
    /// <summary>
    /// Replaced only by SetrecognizedGovernment, and only when the named object carries a
    /// GovernmentManager.
    /// </summary>
    public GovernmentManager recognizedGovernment;

    [Space(10)]
    public bool inGame;
    [Space(5)]
    public bool foreignpower;
    public bool falseFaction;
    public bool mysticalRebelsFaction;
    public bool Gologs;
    public bool Yihewani;

    public bool nodiplomacy;

    [Header("Factions Alliées")]
    [Space(10)]
    public List<FactionManager> Allies = new List<FactionManager>();
    /// <summary>
    /// Kept mutual by SetEnemies and UnsetEnemies; unlike Allies, there is no implicit self entry
    /// in CheckEnemy.
    /// </summary>
    public List<FactionManager> Enemies = new List<FactionManager>();

    /// <summary>
    /// Membership is tested by reference in testIfShadowed.
    /// </summary>
    public List<PnjManager> ShadowedCharacters = new List<PnjManager>();
    public List<string> FactionTitlesAndJobs = new List<string>();
    public Province HomeProvince;
    [Header("Party Titles & Jobs")]
    public string FinanceMinistry;
    public List<PnjManager> factionMembers = new List<PnjManager>();

    /// <summary>
    /// Score per faction, seeded at 10 by GenerateDictionaryRelations and by other factions'
    /// AddToAllDictionaries. ChangeRelationWithFaction keeps values in 0..100, while the RPC
    /// receiver clamps to -100..100. Reading a missing key throws, so seeding must happen before
    /// any change.
    /// </summary>
    public Dictionary<FactionManager, int> relationsFaction = new Dictionary<FactionManager, int>();

    [Space(10)]
    [Header("Relations")]
    [Space(10)]
    [Header("Ressources")]
    [Space(10)]
    // Ressources pool
    public int Argent;
    /// <summary>
    /// Update floors this at 0 every frame; the other stocks have no such floor.
    /// UpdateArsenalInventory pushes it and the next five stocks to the other clients.
    /// </summary>
    public int Armes;
    public int artillerie;
    public int mitrailleuses;
    public int automitrailleuse;
    public int armoredTrain;
    public int trucks;

    [Header("Weapons weekly production")]
    [Space(10)]
    public int weeklyRifleProd;
    public int weeklyArtyProd;
    public int weeklyMachineGunProd;

    [Header("Weekly weapons shipment by foreign powers")]
    [Space(10)]
    // Weapon Shipments
    public int SovietArmesShipments;
    public int SovietArtyShipments;
    public int SovietmitrailleusesShipments;
    [Space(2)]
    public int UKArmesShipments;
    public int UKArtyShipments;
    public int UKmitrailleusesShipments;
    [Space(2)]
    public int FranceArmesShipments;
    public int FranceArtyShipments;
    public int FrancemitrailleusesShipments;
    [Space(2)]
    public int JapanArmesShipments;
    public int JapanArtyShipments;
    public int JapanmitrailleusesShipments;
    [Space(2)]
    public int USArmesShipments;
    public int USArtyShipments;
    public int USmitrailleusesShipments;
    [Space(2)]
    [Header("Other sources of Income")]
    [Space(10)]
    public int StrikeCommittee;
    public int SovietSupport;
    public int UKSupport;
    public int FrenchSupport;
    public int JapaneseSupport;
    public int OverseeChineseSupport;

    [Header("Icones des troupes")]
    public Sprite Drapeau;
    [Space(10)]
    public Sprite MiliceIcon;
    public Sprite SoldatsIcon;
    public Sprite PoliceIcon;
    public Sprite CrowdIcon;
    public Sprite HenchmenIcon;
    public Sprite PeasantIcon;
    public Sprite BanditsIcon;
    public Sprite CavalryIcon;
    public Sprite BanditCavalryIcon;
    public Sprite MongolCavalryIcon;
    /// <summary>
    /// Falls back to PeasantIcon in Start when left unassigned.
    /// </summary>
    public Sprite MysticalRebelsIcon;
    public Sprite MonksIcon;
    [Space(3)]
    public Sprite GunboatIcon;
    public Sprite ArmoredTrainIcon;
    [Space(3)]
    public Sprite ZoomOutIcon;
    [Space(5)]
    public Sprite WhiteRussiansSoldatsIcon;
    public Sprite WhiteRussiansRidersIcon;
    public Sprite ZoomOutWhiteRussiansIcon;
    [Space(3)]
    public string defaultArmyName;

    [Header("Create new roles")]
    [Space(10)]
    public bool createPolice;
    public bool createSpy;
    public bool createOfficer;
    public bool createStatesman;
    public bool createDiplomat;
    public bool createTerrorist;
    public bool createGentry;
    public bool createUnionist;
    public bool createPoliticalWorker;
    public bool createPeasantLeader;

    [Header("Faction Special Abilities")]
    [Space(10)]
    public bool teachSoldiersATrade;
    public bool disbandingSoldiers;
    public bool selfautonomy;
    public bool politicalDepartment;
    public bool killLandlords;
    public bool whiptraitors;
    public bool recruitWhiteRussians;
    public bool ArmyImams;
    public bool promoteNorthernExpedition;
    public bool MukdenFoodFactory;
    public bool SettleManchuria;
    public bool OpiumSuppressionBureau;

    [Header("Vieilles variables à abandonner")]
    [Space(10)]
    //Point de position
    public int PositionNationalisme;
    public int PositionCentralisme;
    public int PositionRevolution;
    public int PositionMilitarisme;
    public int PositionCommunisme;

    [Header("Listes et Dictionnaires")]
    [Space(10)]
    public ListManager listmanager;
    [Header("Listes pour dialogues")]
    [Space(30)]
    public List<PnjManager> pjsArrestedThisTurn = new List<PnjManager>();
    public List<PnjManager> pjsAvoidedEnemyThisTurn = new List<PnjManager>();
    public List<PnjManager> pjsEscapedGunFightThisTurn = new List<PnjManager>();
    public List<PnjManager> pjsKilledThisTurn = new List<PnjManager>();
    public List<PnjManager> pjsAIThisTurn = new List<PnjManager>();
    public List<string> diplomaticRecords = new List<string>();

    [Space(30)]
    public int BorrowedMoneyTotal;

    [Header("Variables events particuliers")]
    [Space(10)]
    public bool DuanQiriuComeBack;
    public bool InviteredsXinjiang;
    public bool SemenovJoins;
    public bool EmpireRestorationists;
    public bool UsePanchenLama;

    [Space(20)]
    [Header("Chinese streamers Icones des troupes")]
    //Variables pour que les chaînes youtube chinoises puissent avoir le jeu pour eux
    public Sprite LogoChineseStreamer;
    public Sprite DrapeauChineseStreamer;
    [Space(10)]
    public Sprite MiliceIconChineseStreamer;
    public Sprite SoldatsIconChineseStreamer;
    public Sprite PoliceIconChineseStreamer;
    public Sprite CrowdIconChineseStreamer;
    public Sprite HenchmenIconChineseStreamer;
    public Sprite PeasantIconChineseStreamer;
    public Sprite BanditsIconChineseStreamer;
    public Sprite CavalryIconChineseStreamer;
    public Sprite BanditCavalryIconChineseStreamer;
    public Sprite MongolCavalryIconChineseStreamer;
    public Sprite MysticalRebelsIconChineseStreamer;
    public Sprite MonksIconChineseStreamer;
    [Space(3)]
    public Sprite GunboatIconChineseStreamer;
    public Sprite ArmoredTrainIconChineseStreamer;
    [Space(3)]
    public Sprite ZoomOutIconChineseStreamer;


    /// <summary>
    /// The peasant fallback runs before the sprite swap, so when the swap happens
    /// MysticalRebelsIcon is then replaced by MysticalRebelsIconChineseStreamer. The swap needs the
    /// PlayerPrefs key ChineseStreamer to equal 1 (GetInt returns the default 0 when the key is
    /// unset) and a non-null DrapeauChineseStreamer, which keeps factions with no alternate sprites
    /// on their normal art.
    /// </summary>
    private void Start()
    {
        if (MysticalRebelsIcon == null)
        {
            MysticalRebelsIcon = PeasantIcon;
        }

        if(PlayerPrefs.GetInt("ChineseStreamer", 0) == 1 && DrapeauChineseStreamer != null)
        {
            SetForChineseStream();
        }
    }

    /// <summary>
    /// Linear scan by reference that keeps going after a match, so it always walks the whole list.
    /// Passing this faction returns true even though Allies never contains it, so callers treat a
    /// faction as allied with itself.
    /// </summary>
    public bool CheckAlliance(FactionManager faction)
    {
        // Retourne vrai si deux factions sont alliées
        bool Result = false;
        foreach(FactionManager f in Allies)
        {
            if(f == faction)
            {
                Result = true;
            }
        }

        if (faction == this)
        {
            Result = true;
        }

        return Result;
    }

    /// <summary>
    /// Unlike CheckAlliance there is no self case: a faction counts as its own enemy only if it
    /// sits in its own Enemies list.
    /// </summary>
    public bool CheckEnemy(FactionManager faction)
    {
        // Retourne vrai si deux factions sont ennemies
        bool Result = false;
        foreach (FactionManager f in Enemies)
        {
            if (f == faction)
            {
                Result = true;
            }
        }

        return Result;
    }

    /// <summary>
    /// Seeds a neutral 10 for every faction in listmanager, this one included. Dictionary.Add
    /// throws on an existing key, so this must run once per faction and before any other faction's
    /// AddToAllDictionaries has inserted an entry here.
    /// </summary>
    public void GenerateDictionaryRelations()
    {
        foreach(FactionManager faction in listmanager.GetListFactions())
        {
            relationsFaction.Add(faction, 10);
        }

    }

    /// <summary>
    /// Registers this faction in everyone else's tables: 10 in each other faction's
    /// relationsFaction, 40 in each district's five class tables, and 0 in each army's
    /// RelationsFactions. Every insert is guarded by ContainsKey, so repeating the call leaves
    /// existing scores untouched; this faction's own relationsFaction is not filled here.
    /// </summary>
    public void AddToAllDictionaries()
    {
        foreach (FactionManager faction in listmanager.GetListFactions())
        {
            if(faction != this)
            {
                if (!faction.relationsFaction.ContainsKey(this))
                {
                    faction.relationsFaction.Add(this, 10);
                }
            }

        }

        foreach(ProvinceSpots district in listmanager.GetListProvinceSpot())
        {
            if (!district.WorkersRelationsFactions.ContainsKey(this))
            {
                district.WorkersRelationsFactions.Add(this, 40);
            }

            if (!district.GentryRelationsFactions.ContainsKey(this))
            {
                district.GentryRelationsFactions.Add(this, 40);
            }

            if (!district.PeasantsRelationsFactions.ContainsKey(this))
            {
                district.PeasantsRelationsFactions.Add(this, 40);
            }

            if (!district.MerchantsRelationsFactions.ContainsKey(this))
            {
                district.MerchantsRelationsFactions.Add(this, 40);
            }
            
            if (!district.StudentsRelationsFactions.ContainsKey(this))
            {
                district.StudentsRelationsFactions.Add(this, 40);
            }
        }

        foreach(UniteCombattante armée in listmanager.GetListArmees())
        {
            if (!armée.RelationsFactions.ContainsKey(this))
            {
                armée.RelationsFactions.Add(this, 0);
            }
        }
    }

    /// <summary>
    /// Runs on every client that receives the RPC; only the name travels, and it is resolved
    /// locally, with the last nom match in ListManager.manager winning. The name must match some
    /// faction, or faction is still null when faction.CheckAlliance is reached. Both sides are
    /// updated behind duplicate checks, so repeating the call adds no second entry.
    /// </summary>
    [PunRPC]
    public void SetAlliance(string factionname)
    {
        // Mettre deux factions en alliée
        FactionManager faction = null;
        foreach(FactionManager f in ListManager.manager.GetListFactions())
        {
            if(f.nom == factionname)
            {
                faction = f;
            }
        }

        if (!CheckAlliance(faction))
        {
            Allies.Add(faction);
        }
        Debug.Log(factionname);
        Debug.Log(faction);
        if (!faction.CheckAlliance(this))
        {
            faction.Allies.Add(this);
        }
        
    }

    /// <summary>
    /// Removes by rebuilding each Allies list without the other side instead of calling Remove,
    /// which also drops any repeated entries. New list instances replace the fields, so code still
    /// holding the old list reference keeps seeing the old contents.
    /// </summary>
    [PunRPC]
    public void BreakAlliance(FactionManager faction)
    {
        // Briser l'alliance entre deux factions
        List<FactionManager> list = new List<FactionManager>();
        foreach(FactionManager f in Allies)
        {
            if(f != faction)
            {
                list.Add(f);
            }
        }
        Allies = list;

        list = new List<FactionManager>();
        foreach (FactionManager faction2 in faction.Allies)
        {
            if (faction2 != this)
            {
                list.Add(faction2);
            }
        }
        faction.Allies = list;
    }

    /// <summary>
    /// Same two-sided rebuild as the overload above, after resolving the name the way SetAlliance
    /// does; the name must match a faction or faction.Allies is read through null.
    /// </summary>
    [PunRPC]
    public void BreakAlliance(string factionname)
    {
        // Briser l'alliance entre deux factions
        FactionManager faction = null;
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if (f.nom == factionname)
            {
                faction = f;
            }
        }

        List<FactionManager> list = new List<FactionManager>();
        foreach (FactionManager f in Allies)
        {
            if (f != faction)
            {
                list.Add(f);
            }
        }
        Allies = list;

        list = new List<FactionManager>();
        foreach (FactionManager faction2 in faction.Allies)
        {
            if (faction2 != this)
            {
                list.Add(faction2);
            }
        }
        faction.Allies = list;
    }

    /// <summary>
    /// Mirrors SetAlliance for Enemies: name resolved locally, last match wins, and both sides gain
    /// the entry only if CheckEnemy reports it absent.
    /// </summary>
    [PunRPC]
    public void SetEnemies(string factionname)
    {
        // Mettre deux factions en ennemies
        FactionManager faction = null;
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if (f.nom == factionname)
            {
                faction = f;
            }
        }

        if (!CheckEnemy(faction))
        {
            Enemies.Add(faction);
        }
        if (!faction.CheckEnemy(this))
        {
            faction.Enemies.Add(this);
        }
    }

    /// <summary>
    /// Rebuilds both Enemies lists without the other side, replacing the list instances just as
    /// BreakAlliance does; the name must match a faction.
    /// </summary>
    [PunRPC]
    public void UnsetEnemies(string factionname)
    {
        // Retirer deux factions de leurs ennemis
        FactionManager faction = null;
        foreach (FactionManager f in ListManager.manager.GetListFactions())
        {
            if (f.nom == factionname)
            {
                faction = f;
            }
        }

        List<FactionManager> list = new List<FactionManager>();
        foreach (FactionManager f in Enemies)
        {
            if (f != faction)
            {
                list.Add(f);
            }
        }
        Enemies = list;

        list = new List<FactionManager>();
        foreach (FactionManager faction2 in faction.Enemies)
        {
            if (faction2 != this)
            {
                list.Add(faction2);
            }
        }
        faction.Enemies = list;
    }

    /// <summary>
    /// Looks the target up by GameObject name; if no object has that name or it lacks a
    /// GovernmentManager, the current recognizedGovernment is kept rather than cleared.
    /// </summary>
    [PunRPC]
    public void SetrecognizedGovernment(string nomgov)
    {
        GameObject a = GameObject.Find(nomgov);
        if(a!= null && a.GetComponent<GovernmentManager>())
        {
            recognizedGovernment = a.GetComponent<GovernmentManager>();
        }
    }

    /// <summary>
    /// Applies the same delta in both directions and clamps each side to 0..100. Example: 95 here
    /// and 90 there with modif 10 become 105 and 100, both ending at 100; with modif -120 both end
    /// at 0. Both dictionaries must already hold the keys. With setRPC true, both factions
    /// rebroadcast their whole tables; otherwise the change stays on this client.
    /// </summary>
    public void ChangeRelationWithFaction(FactionManager fact, int modif, bool setRPC = false)
    {
        relationsFaction[fact] += modif;
        fact.relationsFaction[this] += modif;

        relationsFaction[fact] = Mathf.Clamp(relationsFaction[fact], 0, 100);
        fact.relationsFaction[this] = Mathf.Clamp(fact.relationsFaction[this], 0, 100);

        if (setRPC)
        {
            fact.SetRelationScoreWithAllFactions();
            this.SetRelationScoreWithAllFactions();
        }
        
    }

    /// <summary>
    /// Online, clamps each entry and sends one RPC per faction in listmanager to RpcTarget.All, so
    /// this client also receives its own values back through SetRelationScoreWithFaction. Offline
    /// it only clamps. Every listed faction needs a key here or the indexer throws.
    /// </summary>
    public void SetRelationScoreWithAllFactions()
    {
        if (PhotonNetwork.IsConnected)
        {
            foreach(FactionManager fact in listmanager.GetListFactions())
            {
                relationsFaction[fact] = Mathf.Clamp(relationsFaction[fact], 0, 100);
                this.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, relationsFaction[fact], fact.nom);
            }
        }
        else
        {
            foreach (FactionManager fact in listmanager.GetListFactions())
            {
                relationsFaction[fact] = Mathf.Clamp(relationsFaction[fact], 0, 100);
            }
        }
    }

    /// <summary>
    /// Resolves the faction through GameObject.Find on the sent name rather than through
    /// ListManager, so a faction whose object name differs from its nom is not found. The received
    /// score is stored clamped to -100..100.
    /// </summary>
    [PunRPC]
    public void SetRelationScoreWithFaction(int score, string nomfaction)
    {
        FactionManager fact = GameObject.Find(nomfaction).GetComponent<FactionManager>();
        relationsFaction[fact] = Mathf.Clamp(score, -100, 100);
    }

    /// <summary>
    /// Returns every character whose faction is this one, dead or out of play included; the queries
    /// below add filters on isDead, HorsJeu and Available. Each call scans the full character list.
    /// </summary>
    public List<PnjManager> GetListFactionMembers() // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                MembersList.Add(pnj);
            }
        }

        return MembersList;
    }

    /// <summary>
    /// A living member qualifies when HorsJeu is false, or when HorsJeu is true but Available is
    /// also true; the only living member left out is HorsJeu with Available false.
    /// </summary>
    public List<PnjManager> GetValidListFactionMembers() // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if(!pnj.isDead)
                {
                    if (!pnj.HorsJeu || pnj.Available)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Keeps living members with HorsJeu false and Available false, so any member with Available
    /// true is never returned here, whatever HorsJeu holds.
    /// </summary>
    public List<PnjManager> GetListSelectedFactionMembers() // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if (!pnj.isDead)
                {
                    if(!pnj.HorsJeu && !pnj.Available)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Same filter as GetListSelectedFactionMembers, narrowed to characters whose subfaction equals
    /// GameSetUp.setup.subFaction.
    /// </summary>
    public List<PnjManager> GetListSelectedPlayerSubFactionMembers() // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if (!pnj.isDead)
                {
                    if (!pnj.HorsJeu && !pnj.Available)
                    {
                        if (pnj.subfaction == GameSetUp.setup.subFaction)
                        {
                            MembersList.Add(pnj);
                        }
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Filters on subfaction alone, not on faction, so characters of any faction carrying this
    /// subfaction string are included and the instance it is called on does not matter. Keeps
    /// living members with HorsJeu and Available both false.
    /// </summary>
    public List<PnjManager> GetListSubFactionFactionMembers(string subf) // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.subfaction == subf)
            {
                if (!pnj.isDead)
                {
                    if (!pnj.HorsJeu && !pnj.Available)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Like the method above but keeps every living character of the subfaction, whatever HorsJeu
    /// and Available hold; faction is again not checked.
    /// </summary>
    public List<PnjManager> GetListAllSubFactionFactionMembers(string subf) // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.subfaction == subf)
            {
                if (!pnj.isDead)
                {
                    MembersList.Add(pnj);
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Living members of this faction whose Available flag is true, the group
    /// GetListSelectedFactionMembers leaves out.
    /// </summary>
    public List<PnjManager> GetListAvailableFactionMembers() // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if (!pnj.isDead)
                {
                    if(pnj.Available)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Needs all four conditions: matching subfaction, this faction, alive and Available.
    /// </summary>
    public List<PnjManager> GetListAvailableFactionSubFationMembers(string subf) // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.subfaction == subf)
            {
                if (pnj.faction == this)
                {
                    if (!pnj.isDead)
                    {
                        if (pnj.Available)
                        {
                            MembersList.Add(pnj);
                        }
                    }
                }
            }

        }

        return MembersList;
    }

    /// <summary>
    /// Matches Localisation by reference and applies no isDead or availability filter.
    /// </summary>
    public List<PnjManager> GetListFactionMembersInProvince(Province province) // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if (pnj.Localisation == province)
                {
                    MembersList.Add(pnj);
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// Uses the same HorsJeu or Available rule as GetValidListFactionMembers but has no isDead
    /// check, so a member in the province with HorsJeu false is returned even when dead.
    /// </summary>
    public List<PnjManager> GetListActiveFactionMembersInProvince(Province province) // OK
    {
        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in listmanager.GetListPersos())
        {
            if (pnj.faction == this)
            {
                if (pnj.Localisation == province)
                {
                    if(!pnj.HorsJeu || pnj.Available)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return MembersList;
    }

    /// <summary>
    /// First pool: living members who are neither HorsJeu nor Arrested. Only when that pool is
    /// empty does it fall back to living Available members, who may be arrested or HorsJeu. The
    /// pool is ordered by CalculateLeadershipScore, highest first; OrderByDescending is stable, so
    /// ties go to the member found earlier in the character list. Returns null when both pools are
    /// empty.
    /// </summary>
    public PnjManager GetFactionLeader()
    {
        PnjManager Leader = null;

        List<PnjManager> MembersList = new List<PnjManager>();

        foreach(PnjManager pnj in GetListFactionMembers())
        {
            if(!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
            {
                MembersList.Add(pnj);
            }
        }

        if(MembersList.Count == 0)
        {
            foreach (PnjManager pnj in GetListFactionMembers())
            {
                if (!pnj.isDead && pnj.Available)
                {
                    MembersList.Add(pnj);
                }
            }
        }

        if (MembersList.Count > 0)
        {
            MembersList = MembersList.OrderByDescending(a => a.CalculateLeadershipScore()).ToList();
            Leader = MembersList[0];
        }

        return Leader;
    }

    /// <summary>
    /// Takes only this faction's living, free, in-play members of the given subfaction, with no
    /// fallback pool, so it can return null where GetFactionLeader would not. Ordering:
    /// generalissimo true first, then higher Influence, then higher Partisans.
    /// </summary>
    public PnjManager GetSubFactionLeader(string subfaction)
    {
        PnjManager Leader = null;

        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in GetListFactionMembers())
        {
            if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
            {
                if (pnj.subfaction == subfaction)
                {
                    MembersList.Add(pnj);
                }
            }
        }

        if (MembersList.Count > 0)
        {
            MembersList = MembersList.OrderByDescending(a => a.generalissimo).ThenByDescending(b => b.Influence).ThenByDescending(c => c.Partisans).ToList();
            Leader = MembersList[0];
        }

        return Leader;
    }

    public PnjManager GetRichestFactionCharacter()
    {
        PnjManager Leader = null;

        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in GetListFactionMembers())
        {
            if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
            {
                MembersList.Add(pnj);
            }
        }

        if (MembersList.Count > 0)
        {
            MembersList = MembersList.OrderByDescending(a => a.Argent).ToList();
            Leader = MembersList[0];
        }

        return Leader;
    }

    /// <summary>
    /// Builds the candidate pool in up to three tiers, each tried only when the previous one found
    /// nobody: this faction's Right members of the subfaction; then Right members from
    /// GetListSubFactionFactionMembers, which ignores faction but also requires Available false;
    /// then members of that list who are not Left. The extra checks in tiers two and three repeat
    /// that list's filters, except Arrested, which it does not test.
    /// </summary>
    public PnjManager GetRightWingSubFactionMainGeneral(string subfaction)
    {
        // Special case for when Jiang comes back in late 1949
        PnjManager Leader = null;

        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in GetListFactionMembers())
        {
            if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
            {
                if (pnj.subfaction == subfaction)
                {
                    if(pnj.Right)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        if (MembersList.Count == 0)
        {
            foreach (PnjManager pnj in GetListSubFactionFactionMembers(subfaction))
            {
                if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
                {
                    if (pnj.subfaction == subfaction)
                    {
                        if (pnj.Right)
                        {
                            MembersList.Add(pnj);
                        }
                    }
                }
            }
        }

        if (MembersList.Count == 0)
        {
            foreach (PnjManager pnj in GetListSubFactionFactionMembers(subfaction))
            {
                if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
                {
                    if (pnj.subfaction == subfaction)
                    {
                        if (!pnj.Left)
                        {
                            MembersList.Add(pnj);
                        }
                    }
                }
            }
        }

        // The override applies only once the turn reaches 779 and only if
        // SetUpAssociations.setup.JiangJieshi made it into the pool, so that character being dead,
        // arrested, HorsJeu or outside the chosen tier leaves the normal ordering in charge.
        if (GameSetUp.setup.Turn >= 779 && MembersList.Contains(SetUpAssociations.setup.JiangJieshi)) // Jiang Comes Back in Oct-Dec 1949, and - if alive - becomes leader
        {
            Leader = SetUpAssociations.setup.JiangJieshi;
        }
        else
        {
            if (MembersList.Count > 0)
            {
                // Ordering: generalissimo first, then most TitlesAndJobs, then most soldiers, then
                // lowest Loyaute. Example: two non-generalissimo candidates with 2 titles and 3000
                // soldiers each and Loyaute 40 and 70 resolve to the one at 40.
                MembersList = MembersList.OrderByDescending(a => a.generalissimo).ThenByDescending(b => b.TitlesAndJobs.Count).ThenByDescending(b => b.GetNumberOfSoldiers()).ThenBy(c => c.Loyaute).ToList();
                Leader = MembersList[0];
            }
        }


        return Leader;
    }

    public PnjManager GetCominternSubFactionCharacter(string subfaction)
    {
        PnjManager Leader = null;

        List<PnjManager> MembersList = new List<PnjManager>();

        foreach (PnjManager pnj in GetListFactionMembers())
        {
            if (!pnj.isDead && !pnj.HorsJeu && !pnj.Arrested)
            {
                if (pnj.subfaction == subfaction)
                {
                    if (pnj.sovietniki)
                    {
                        MembersList.Add(pnj);
                    }
                }
            }
        }

        return Leader;
    }

    /// <summary>
    /// Reference comparison over ShadowedCharacters; the scan does not stop at the first hit.
    /// </summary>
    public bool testIfShadowed(PnjManager target)
    {
        bool result = false;

        foreach(PnjManager pnj in ShadowedCharacters)
        {
            if(pnj == target)
            {
                result = true;
            }
        }

        return result;
    }

    /// <summary>
    /// Plain overwrite receiver; the caller decides whether the faction is in play.
    /// </summary>
    [PunRPC]
    public void SetinGame(bool isInIt)
    {
        inGame = isInIt;
    }

    [PunRPC]
    public void SetArgent(int score)
    {
        Argent = score;
    }

    /// <summary>
    /// Pushes the six stockpile values to RpcTarget.Others, since the sending client already holds
    /// them; each value travels in its own RPC to the matching setter below. Nothing is sent
    /// offline, and Argent, support and shipment values are not included here.
    /// </summary>
    public void UpdateArsenalInventory()
    {
        if (PhotonNetwork.IsConnected)
        {
            this.photonView.RPC("SetArmes", RpcTarget.Others, Armes);
            this.photonView.RPC("Setartillerie", RpcTarget.Others, artillerie);
            this.photonView.RPC("Setmitrailleuses", RpcTarget.Others, mitrailleuses);
            this.photonView.RPC("Setautomitrailleuse", RpcTarget.Others, automitrailleuse);
            this.photonView.RPC("SetarmoredTrain", RpcTarget.Others, armoredTrain);
            this.photonView.RPC("Settrucks", RpcTarget.Others, trucks);
        }
    }

    /// <summary>
    /// RPC receivers overwrite the local value outright, so the last message received wins; none
    /// clamps, though Update later floors a negative Armes.
    /// </summary>
    [PunRPC]
    public void SetArmes(int score)
    {
        Armes = score;
    }

    [PunRPC]
    public void Setartillerie(int score)
    {
        artillerie = score;
    }

    [PunRPC]
    public void Setmitrailleuses(int score)
    {
        mitrailleuses = score;
    }

    [PunRPC]
    public void Setautomitrailleuse(int score)
    {
        automitrailleuse = score;
    }

    [PunRPC]
    public void SetarmoredTrain(int score)
    {
        armoredTrain = score;
    }


    [PunRPC]
    public void Settrucks(int score)
    {
        trucks = score;
    }

    /// <summary>
    /// The support and shipment setters from here on are plain overwrite receivers like the arsenal
    /// ones; none is called from within this class.
    /// </summary>
    [PunRPC]
    public void SetSovietSupport(int score)
    {
        SovietSupport = score;
    }

    [PunRPC]
    public void SetUKSupport(int score)
    {
        UKSupport = score;
    }

    [PunRPC]
    public void SetFrenchSupport(int score)
    {
        FrenchSupport = score;
    }

    [PunRPC]
    public void SetJapaneseSupport(int score)
    {
        JapaneseSupport = score;
    }

    [PunRPC]
    public void SetOverseeChineseSupport(int score)
    {
        OverseeChineseSupport = score;
    }


    [PunRPC]
    public void SetStrikeCommittee(int score)
    {
        StrikeCommittee = score;
    }

    [PunRPC]
    public void SetSovietArmesShipments(int score)
    {
        SovietArmesShipments = score;
    }
    [PunRPC]
    public void SetSovietArtyShipments(int score)
    {
        SovietArtyShipments = score;
    }
    [PunRPC]
    public void SetSovietmitrailleusesShipments(int score)
    {
        SovietmitrailleusesShipments = score;
    }
    [PunRPC]
    public void SetUKArmesShipments(int score)
    {
        UKArmesShipments = score;
    }
    [PunRPC]
    public void SetUKArtyShipments(int score)
    {
        UKArtyShipments = score;
    }
    [PunRPC]
    public void SetUKmitrailleusesShipments(int score)
    {
        UKmitrailleusesShipments = score;
    }
    [PunRPC]
    public void SetFranceArmesShipments(int score)
    {
        FranceArmesShipments = score;
    }
    [PunRPC]
    public void SetFranceArtyShipments(int score)
    {
        FranceArtyShipments = score;
    }
    [PunRPC]
    public void SetFrancemitrailleusesShipments(int score)
    {
        FrancemitrailleusesShipments = score;
    }
    [PunRPC]
    public void SetJapanArmesShipments(int score)
    {
        JapanArmesShipments = score;
    }
    [PunRPC]
    public void SetJapanArtyShipments(int score)
    {
        JapanArtyShipments = score;
    }
    [PunRPC]
    public void SetJapanmitrailleusesShipments(int score)
    {
        JapanmitrailleusesShipments = score;
    }
    [PunRPC]
    public void SetUSArmesShipments(int score)
    {
        USArmesShipments = score;
    }
    [PunRPC]
    public void SetUSArtyShipments(int score)
    {
        USArtyShipments = score;
    }
    [PunRPC]
    public void SetUSmitrailleusesShipments(int score)
    {
        USmitrailleusesShipments = score;
    }

    /// <summary>
    /// Adds the delta to this faction's entry in every district's workers table, then calls
    /// district.SetAllRelationsWithFaction(this) once per district. Nothing is clamped here, and
    /// each district must already hold this faction's key, as AddToAllDictionaries provides.
    /// </summary>
    public void ChangeWorkersRelationAcrossAllChina(int modif)
    {
        foreach(ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            district.WorkersRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    /// <summary>
    /// Same pattern as the workers version, applied to each district's peasants table.
    /// </summary>
    public void ChangePeasantsRelationAcrossAllChina(int modif)
    {
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            district.PeasantsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    /// <summary>
    /// Same pattern, applied to each district's gentry table.
    /// </summary>
    public void ChangeGentryRelationAcrossAllChina(int modif)
    {
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            district.GentryRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    /// <summary>
    /// Same pattern, applied to each district's merchants table.
    /// </summary>
    public void ChangeMerchantsRelationAcrossAllChina(int modif)
    {
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            district.MerchantsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    /// <summary>
    /// Same pattern, applied to each district's students table.
    /// </summary>
    public void ChangeStudentsRelationAcrossAllChina(int modif)
    {
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            district.StudentsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    /// <summary>
    /// Applies one delta to all five class tables. Since each helper calls
    /// SetAllRelationsWithFaction per district, every district receives five such calls, one after
    /// each class change.
    /// </summary>
    public void ChangeAllClassesRelationsAcrossChina(int modif)
    {
        ChangeWorkersRelationAcrossAllChina(modif);
        ChangePeasantsRelationAcrossAllChina(modif);
        ChangeGentryRelationAcrossAllChina(modif);
        ChangeMerchantsRelationAcrossAllChina(modif);
        ChangeStudentsRelationAcrossAllChina(modif);
    }

    /// <summary>
    /// Province-wide counterpart over province.ListeDistricts only; the province's playable flag is
    /// not checked, and merchants are updated before gentry here.
    /// </summary>
    public void ChangeAllClassesRelationsAcrossAllProvince(Province province, int modif)
    {
        ChangeWorkersRelationAcrossAllProvince(province, modif);
        ChangePeasantsRelationAcrossAllProvince(province, modif);
        ChangeMerchantsRelationAcrossAllProvince(province, modif);
        ChangeGentryRelationAcrossAllProvince(province, modif);
        ChangeStudentsRelationAcrossAllProvince(province, modif);
    }

    /// <summary>
    /// Same per-district add and refresh as the nationwide workers version, limited to one
    /// province's districts.
    /// </summary>
    public void ChangeWorkersRelationAcrossAllProvince(Province province, int modif)
    {
        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            district.WorkersRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    public void ChangePeasantsRelationAcrossAllProvince(Province province, int modif)
    {
        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            district.PeasantsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    public void ChangeMerchantsRelationAcrossAllProvince(Province province, int modif)
    {
        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            district.MerchantsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    public void ChangeGentryRelationAcrossAllProvince(Province province, int modif)
    {
        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            district.GentryRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }

    public void ChangeStudentsRelationAcrossAllProvince(Province province, int modif)
    {
        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            district.StudentsRelationsFactions[this] += modif;
            district.SetAllRelationsWithFaction(this);
        }
    }


    /// <summary>
    /// Sums manpower of units that have a province and a controller, whose controller belongs to
    /// this faction, that are not TemporaryUnit, that sit in a playable province and have positive
    /// manpower. Example: units of 500, 0 and 300, the last one temporary, give 500.
    /// </summary>
    public int CountFactionManpower()
    {
        int Manpower = 0;

        foreach(UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if(unit.province != null && unit.Controller != null)
            {
                if (unit.Controller.faction == this && !unit.TemporaryUnit)
                {
                    if(unit.province.playable)
                    {
                        if(unit.manpower > 0)
                        {
                            Manpower += unit.manpower;
                        }
                    }
                }
            }

        }

        if(Manpower < 0)
        {
            Manpower = 0;
        }

        return Manpower;
    }

    /// <summary>
    /// Same filters as CountFactionManpower, but it matches the controller's subfaction instead of
    /// its faction, so it counts across every faction using that subfaction name.
    /// </summary>
    public int CountSubfactionManpower(string subfaction)
    {
        int Manpower = 0;

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null && unit.Controller != null)
            {
                if (unit.Controller.subfaction == subfaction && !unit.TemporaryUnit)
                {
                    if (unit.province.playable)
                    {
                        if (unit.manpower > 0)
                        {
                            Manpower += unit.manpower;
                        }
                    }
                }
            }

        }

        if (Manpower < 0)
        {
            Manpower = 0;
        }

        return Manpower;
    }

    /// <summary>
    /// Counts the units CountFactionManpower would sum, one per unit regardless of size, which
    /// matches GetListFactionArmies().Count.
    /// </summary>
    public int CountFactionArmies()
    {
        int Armies = 0;

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null && unit.Controller != null)
            {
                if (unit.Controller.faction == this && !unit.TemporaryUnit)
                {
                    if (unit.province.playable)
                    {
                        if (unit.manpower > 0)
                        {
                            Armies += 1;
                        }
                    }
                }
            }

        }

        if (Armies < 0)
        {
            Armies = 0;
        }

        return Armies;
    }

    /// <summary>
    /// Same filters as CountFactionArmies, returning the units themselves; SetForChineseStream uses
    /// it to choose which armies to redraw.
    /// </summary>
    public List<UniteCombattante> GetListFactionArmies()
    {
        List<UniteCombattante> Armies = new List<UniteCombattante>();

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null && unit.Controller != null)
            {
                if (unit.Controller.faction == this && !unit.TemporaryUnit)
                {
                    if (unit.province.playable)
                    {
                        if (unit.manpower > 0)
                        {
                            Armies.Add(unit);
                        }
                    }
                }
            }

        }

        return Armies;
    }

    /// <summary>
    /// Same filters plus a reference match on the province, so temporary units and units without
    /// manpower in that province are excluded.
    /// </summary>
    public List<UniteCombattante> GetListFactionArmiesinProvince(Province prov)
    {
        List<UniteCombattante> Armies = new List<UniteCombattante>();

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null)
            {
                if (unit.province == prov)
                {
                    if (unit.Controller != null)
                    {
                        if (unit.Controller.faction == this && !unit.TemporaryUnit)
                        {
                            if (unit.province.playable)
                            {
                                if (unit.manpower > 0)
                                {
                                    Armies.Add(unit);
                                }
                            }
                        }
                    }
                }
            }

        }

        return Armies;
    }

    /// <summary>
    /// Counts owned districts across playable provinces only, checked through each province's
    /// ListeDistricts.
    /// </summary>
    public int CountFactionDistricts()
    {
        int Districts = 0;

        foreach (Province province in ListManager.manager.GetListProvinces())
        {
            if(province.playable)
            {
                foreach (ProvinceSpots district in province.ListeDistricts)
                {
                    if (district.owner == this)
                    {
                        Districts += 1;
                    }
                }
            }
        }

        if(Districts < 0)
        {
            Districts = 0;
        }

        return Districts;
    }

    /// <summary>
    /// Counts provinces by province.owner, independent of who owns their districts.
    /// </summary>
    public int CountFactionProvinces()
    {
        int Provinces = 0;

        foreach (Province province in ListManager.manager.GetListProvinces())
        {
            if (province.owner == this)
            {
                if (province.playable)
                {
                    Provinces++;
                }
            }
        }

        return Provinces;
    }

    /// <summary>
    /// Counts owned districts of one province without checking its playable flag.
    /// </summary>
    public int CountFactionDistrictsInProvince(Province prov)
    {
        int Districts = 0;

        foreach (ProvinceSpots district in prov.ListeDistricts)
        {
            if (district.owner == this)
            {
                Districts += 1;
            }
        }


        if (Districts < 0)
        {
            Districts = 0;
        }

        return Districts;
    }

    /// <summary>
    /// Counts every character whose faction is this one, including dead and HorsJeu ones, since it
    /// uses the unfiltered member list.
    /// </summary>
    public int CountFactionActiveCharacters()
    {
        int Active = GetListFactionMembers().Count;

        return Active;
    }

    /// <summary>
    /// Drawn from the unfiltered member list and requiring Available and AI_delegated, so dead
    /// members are not excluded by this method.
    /// </summary>
    public int CountFactionAIdelegatedCharacters()
    {
        int Active = 0;

        foreach (PnjManager  pnj in GetListFactionMembers())
        {
            if (pnj.Available && pnj.AI_delegated)
            {
                Active += 1; 
            }
        }

        return Active;
    }


    /// <summary>
    /// Sums Argent over GetListSelectedFactionMembers, which means living members with HorsJeu and
    /// Available both false.
    /// </summary>
    public int CountFactionActiveCharactersTotalWealth()
    {
        int Wealth = 0;

        foreach (PnjManager pnj in GetListSelectedFactionMembers())
        {
            Wealth += pnj.Argent;

        }

        return Wealth;
    }

    /// <summary>
    /// Sums TotalRevenues of owned districts in playable provinces; districts in non-playable
    /// provinces add nothing.
    /// </summary>
    public int CountFactionIncome()
    {
        int Income = 0;

        foreach (Province province in ListManager.manager.GetListProvinces())
        {
            if(province.playable)
            {
                foreach (ProvinceSpots district in province.ListeDistricts)
                {
                    if (district.owner == this)
                    {
                        Income += district.TotalRevenues;
                    }
                }
            }
        }

        return Income;
    }

    /// <summary>
    /// Per-province total with no playable check, so it can be non-zero for a province that
    /// CountFactionIncome skips.
    /// </summary>
    public int CountFactionIncomeForProvince(Province province)
    {
        int Income = 0;

        foreach (ProvinceSpots district in province.ListeDistricts)
        {
            if (district.owner == this)
            {
                Income += district.TotalRevenues;
            }
        }

        return Income;
    }

    /// <summary>
    /// Scans the global spot list and keeps owned districts whose province is playable, reading
    /// district.province, which must be set.
    /// </summary>
    public List<ProvinceSpots> GetListFactionDistrict()
    {
        List<ProvinceSpots> ListDistrict = new List<ProvinceSpots>();

        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            if (district.owner == this)
            {
                if(district.province.playable)
                {
                    ListDistrict.Add(district);
                }
            }
        }

        return ListDistrict;
    }

    /// <summary>
    /// Counts only through GetListFactionDistrict, so hubs in non-playable provinces are not
    /// counted.
    /// </summary>
    public int CountSmugglingHubs()
    {
        int total = 0;

        foreach(ProvinceSpots district in GetListFactionDistrict())
        {
            if(district.SmugglingHub)
            {
                total++;
            }
        }

        return total;
    }

    /// <summary>
    /// Resets the three weekly figures first, so each call reflects only current ownership and
    /// build progress across playable provinces.
    /// </summary>
    public void CountFactionWeaponProduction()
    {
        weeklyRifleProd = 0;
        weeklyArtyProd = 0;
        weeklyMachineGunProd = 0;

        foreach(Province province in ListManager.manager.GetListProvinces())
        {
            if(province.playable)
            {
                foreach(ProvinceSpots ps in province.ListeDistricts)
                {
                    if(ps.owner == this)
                    {
                        // Tiers are exclusive: a district contributes only its highest completed
                        // tier (progress at 100 or more), and only the top tier adds artillery and
                        // machine guns. Example: one district with Arsenal3 done and another with
                        // only the repair shop done give 351 rifles, 1 artillery and 5 machine
                        // guns a week.
                        if(ps.progression_Arsenal3 >= 100)
                        {
                            weeklyRifleProd += 350;
                            weeklyArtyProd += 1;
                            weeklyMachineGunProd += 5;
                        }
                        else
                        {
                            if(ps.progression_Arsenal2 >= 100)
                            {
                                weeklyRifleProd += 150;
                            }
                            else
                            {
                                if(ps.progression_DevelopperArsenal >= 100)
                                {
                                    weeklyRifleProd += 50;
                                }
                                else
                                {
                                    if(ps.progression_WeaponRepareShop >= 100)
                                    {
                                        weeklyRifleProd += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keyed on the unit's Controller faction and, unlike the manpower counts, includes
    /// TemporaryUnit units and units in non-playable provinces.
    /// </summary>
    public int CountFactionTotalArmyCosts()
    {
        int Total = 0;

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null)
            {
                if (unit.manpower > 0)
                {
                    if (unit.Controller != null)
                    {
                        if (unit.Controller.faction == this)
                        {
                            Total+= unit.calculatePay();
                        }
                    }
                }
            }

        }

        return Total;
    }

    /// <summary>
    /// Keyed on the unit's Tresorier rather than its Controller, so a unit led by one faction but
    /// paid by another counts toward the payer.
    /// </summary>
    public int CountFactionTotalPaidArmyCosts()
    {
        int Total = 0;

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province != null)
            {
                if (unit.manpower > 0)
                {
                    if (unit.Tresorier != null)
                    {
                        if (unit.Tresorier.faction == this)
                        {
                            Total += unit.calculatePay();
                        }
                    }
                }
            }
        }

        return Total;
    }

    /// <summary>
    /// Among valid members, the last one holding the FinanceMinistry job wins, since the loop does
    /// not stop at the first match. Falls back to GetFactionLeader, so the result is null only when
    /// no leader can be found either.
    /// </summary>
    public PnjManager GetFactionFinanceController()
    {
        PnjManager Finance = null;

        foreach (PnjManager pnj in GetValidListFactionMembers())
        {
            if (pnj.TestSiJob(FinanceMinistry))
            {
                Finance = pnj;
            }
        }

        if (Finance == null)
        {
            Finance = GetFactionLeader();
        }

        return Finance;
    }

    /// <summary>
    /// Candidates come from GetListSubFactionFactionMembers, which ignores faction and requires
    /// Available false; the fallback is the faction-wide leader, not GetSubFactionLeader.
    /// </summary>
    public PnjManager GetSubFactionFinanceController(string subfaction)
    {
        PnjManager Finance = null;

        foreach (PnjManager pnj in GetListSubFactionFactionMembers(subfaction))
        {
            if (pnj.TestSiJob(FinanceMinistry))
            {
                Finance = pnj;
            }
        }

        if(Finance == null)
        {
            Finance = GetFactionLeader();
        }
        

        return Finance;
    }

    public bool TestAccessToMajorPort()
    {
        // Test if the faction has access to a major port somewhere in China, where foreign merchants can use customs services
        bool PortAccess = false;

        // Scans every spot without the playable-province filter that GetListFactionDistrict
        // applies, and keeps looping after a hit.
        foreach(ProvinceSpots ps in ListManager.manager.GetListProvinceSpot())
        {
            if(ps.owner == this)
            {
                if(ps.PortMajeur)
                {
                    PortAccess = true;
                }
            }
        }

        return PortAccess;
    }

    /// <summary>
    /// Overwrites the standard sprites with the alternate set; the previous sprites are not kept
    /// anywhere. It then sets each member's iconeFaction to the new logo, calls SetApparence on
    /// each army from GetListFactionArmies and RefreshMapDisplay on each playable owned district,
    /// so visuals that already exist pick up the change. Units and districts filtered out of those
    /// lists are not redrawn.
    /// </summary>
    public void SetForChineseStream()
    {
        logo = LogoChineseStreamer;
        Drapeau = DrapeauChineseStreamer;

        MiliceIcon = MiliceIconChineseStreamer;
        SoldatsIcon = SoldatsIconChineseStreamer;
        PoliceIcon = PoliceIconChineseStreamer;
        CrowdIcon = CrowdIconChineseStreamer;
        HenchmenIcon = HenchmenIconChineseStreamer;
        PeasantIcon = PeasantIconChineseStreamer;
        BanditsIcon = BanditsIconChineseStreamer;
        CavalryIcon = CavalryIconChineseStreamer;
        BanditCavalryIcon = BanditCavalryIconChineseStreamer;
        MongolCavalryIcon = MongolCavalryIconChineseStreamer;
        MysticalRebelsIcon = MysticalRebelsIconChineseStreamer;
        MonksIcon = MonksIconChineseStreamer;

        GunboatIcon = GunboatIconChineseStreamer;
        ArmoredTrainIcon = ArmoredTrainIconChineseStreamer;

        ZoomOutIcon = ZoomOutIconChineseStreamer;

        foreach (PnjManager pnj in GetListFactionMembers())
        {
            pnj.iconeFaction = LogoChineseStreamer;
        }

        foreach (UniteCombattante unit in GetListFactionArmies())
        {
            unit.SetApparence();
        }

        foreach (ProvinceSpots district in GetListFactionDistrict())
        {
            district.RefreshMapDisplay();
        }
    }

    /// <summary>
    /// Floors Armes at 0 once per frame, so a spend that drives it negative is corrected by the
    /// next frame; only Armes is treated this way.
    /// </summary>
    private void Update()
    {
        if(Armes < 0)
        {
            Armes = 0;
        }
    }
}
