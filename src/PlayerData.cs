/*
 * Holds a snapshot of game state as plain public fields so that it can be serialized in one piece,
 * with no methods or logic of its own. A few fields hold single scalar values, and the rest are
 * arrays grouped by a shared prefix such as AssociationManager_, Province_, UniteCombattante_,
 * FactionManager_, PnjManager_, GovernmentManager_, ProvinceSpots_ and JumpBoard_. Within a group,
 * each array stores one attribute for many entries, so entry i of a group is spread across every
 * array of that group at index i. Some attributes are stored as two arrays of lists, one of
 * strings and one of ints, with the same name stem ending in Key and Value. The class never checks
 * lengths, counts or consistency, so whatever code fills an instance decides whether the arrays
 * line up.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The Serializable attribute marks the type for .NET runtime serializers. The class declares no
/// constructor, so after new PlayerData() every array, list and string field is null, every int is
/// 0 and every bool is false until something assigns it.
/// </summary>
[Serializable]
public class PlayerData
{
	/// <summary>
	/// A single string rather than a per-entry array. Like all reference fields here, it stays null
	/// unless assigned.
	/// </summary>
	public string subFaction;

	/// <summary>
	/// C# is case-sensitive, so PJ and the pj field below are two separate fields with separate
	/// values. Serializers that map by field name also store them under two names, and writing one
	/// never updates the other.
	/// </summary>
	public string PJ;

	/// <summary>
	/// Independent of PJ. Assigning this field has no effect on PJ, and the reverse is also true.
	/// </summary>
	public string pj;

	public string scenario;

	/// <summary>
	/// The List type accepts duplicate entries and keeps insertion order. Nothing in this class
	/// stops the same string from appearing twice in this list or in the two lists that follow.
	/// </summary>
	public List<string> PlayedFactions;

	public List<string> multifactions;

	public List<string> PlayedSubFactions;

	/// <summary>
	/// A plain flag that defaults to false, which is also the value a reader gets when it is never
	/// set.
	/// </summary>
	public bool Rupture_KMT_CPP;

	/// <summary>
	/// Turn and EndTurn are independent ints. Nothing here keeps Turn at or below EndTurn, and
	/// nothing keeps either value non-negative.
	/// </summary>
	public int Turn;

	public int EndTurn;

	public bool desactivateDiplo;

	public bool desactivateMonde;

	/// <summary>
	/// These counters default to 0 and have no upper or lower bound beyond the int range.
	/// </summary>
	public int HongKongStrikeDamages;

	public int WhiteRaids;

	public int ConsecutiveVictoryTurns;

	/// <summary>
	/// A plain string array. The array type does not enforce uniqueness, so any de-duplication is
	/// up to the code that writes it.
	/// </summary>
	public string[] listedialoguesuniques;

	public bool BribeCharactersEnabled;

	public bool AssassinateCharactersEnabled;

	public int numberofspawned;

	/// <summary>
	/// The AssociationManager_ arrays form one group, and index i in each of them describes the
	/// same entry. The class does not tie their lengths together. For example, if the name array
	/// holds 8 entries and vitalite holds 7, reading vitalite[7] throws IndexOutOfRangeException.
	/// </summary>
	public string[] AssociationManager_nom;

	public string[] AssociationManager_description;

	public string[] AssociationManager_descriptionseuils;

	/// <summary>
	/// Stored as a bare int per entry, with no range enforced here.
	/// </summary>
	public int[] AssociationManager_OnMapBtnSize;

	public int[] AssociationManager_vitalite;

	/// <summary>
	/// The bool arrays that follow are independent per-entry flags, not one choice. Any number of
	/// them can be true at the same index at once.
	/// </summary>
	public bool[] AssociationManager_enGreve;

	public bool[] AssociationManager_scouted;

	public bool[] AssociationManager_CPPcell;

	public bool[] AssociationManager_CPPunion;

	public bool[] AssociationManager_GLU;

	public bool[] AssociationManager_GMDunion;

	public bool[] AssociationManager_CPPindic;

	public bool[] AssociationManager_GMDindic;

	public bool[] AssociationManager_CCPswornBrothers;

	public bool[] AssociationManager_DagouduiSquads;

	public bool[] AssociationManager_PopularSchool;

	public bool[] AssociationManager_Wealthy;

	public bool[] AssociationManager_notCreated;

	public bool[] AssociationManager_DelegateSent;

	public bool[] AssociationManager_SovietCreated;

	public bool[] AssociationManager_SovietInterests;

	public bool[] AssociationManager_JapaneseInterests;

	public bool[] AssociationManager_UkInterests;

	public bool[] AssociationManager_FranceInterests;

	public bool[] AssociationManager_InternationalSettlement;

	public bool[] AssociationManager_InShamble;

	public bool[] AssociationManager_UprisingPlanner;

	public bool[] AssociationManager_provisionalMunicipality;

	public bool[] AssociationManager_PropagandaBureau;

	public bool[] AssociationManager_PaperForgery;

	public bool[] AssociationManager_ExplosiveWorkshop;

	public bool[] AssociationManager_BicycleEstafettes;

	public bool[] AssociationManager_ClandestineHospital;

	public bool[] AssociationManager_ArmoredTruckWorkshop;

	/// <summary>
	/// The Action and ActionBonus arrays hold one string per entry each. They are separate arrays,
	/// so an entry can have some slots filled and others null.
	/// </summary>
	public string[] AssociationManager_Action0;

	public string[] AssociationManager_Action0bis;

	public string[] AssociationManager_Action1;

	public string[] AssociationManager_Action2;

	public string[] AssociationManager_Action3;

	public string[] AssociationManager_Action4;

	public string[] AssociationManager_Action5;

	public string[] AssociationManager_ActionBonus1;

	public string[] AssociationManager_ActionBonus2;

	public string[] AssociationManager_ActionBonus3;

	public string[] AssociationManager_ActionBonus4;

	public string[] AssociationManager_ActionBonus5;

	public string[] AssociationManager_ActionBonus6;

	public string[] AssociationManager_ActionBonus7;

	public string[] AssociationManager_ActionBonus8;

	public string[] AssociationManager_ActionBonus9;

	public string[] AssociationManager_ActionBonus10;

	public string[] AssociationManager_ActionBonus11;

	public string[] AssociationManager_ActionBonus12;

	public string[] AssociationManager_ActionRecrutement1;

	public string[] AssociationManager_TemporaryAction1;

	public string[] AssociationManager_TemporaryAction2;

	/// <summary>
	/// Read together with the Value array below. For entry i, Key[i] and Value[i] are two lists
	/// that pair up by position. For example, if Key[2] is ["A","B"] and Value[2] is [5,9],
	/// position 1 pairs "B" with 9. Nothing here keeps the two counts equal.
	/// </summary>
	public List<string>[] AssociationManager_RelationsInfluenceurs_Key;

	public List<int>[] AssociationManager_RelationsInfluenceurs_Value;

	/// <summary>
	/// An array of lists. Each element is its own List reference, which starts as null and must be
	/// created before items are added. An empty list and a null element are different states.
	/// </summary>
	public List<string>[] AssociationManager_ListeRapports;

	public List<string>[] AssociationManager_ListeRapportsMineurs;

	public List<string>[] AssociationManager_ListeVisiteurs;

	/// <summary>
	/// The Province_ group starts here. Its arrays are indexed independently of every other group,
	/// so a Province_ index means nothing in, for example, the ProvinceSpots_ arrays.
	/// </summary>
	public bool[] Province_playable;

	public string[] Province_nom;

	public string[] Province_provinceDescription;

	public string[] Province_owner;

	public bool[] Province_InvasionConessionsEnCours;

	public bool[] Province_ConcessionsReturned;

	/// <summary>
	/// Each province entry holds two lists of strings. The class does not check that the strings
	/// match any name in another array.
	/// </summary>
	public List<string>[] Province_listForeignUnits;

	public List<string>[] Province_listGarrisonUnits;

	/// <summary>
	/// The UniteCombattante_ group starts here. It is the second largest group of parallel arrays,
	/// and every array in it must be filled to the same length for index i to describe one unit
	/// across all of them.
	/// </summary>
	public string[] UniteCombattante_nom;

	public string[] UniteCombattante_nomUsage;

	public string[] UniteCombattante_nomCustom;

	public string[] UniteCombattante_faction;

	public string[] UniteCombattante_origine;

	public string[] UniteCombattante_province;

	/// <summary>
	/// Positions are stored as strings rather than indexes into another group, so lookups elsewhere
	/// must match by text.
	/// </summary>
	public string[] UniteCombattante_provinceSpots;

	public string[] UniteCombattante_movingFromSpot;

	public string[] UniteCombattante_uprisingSpot;

	public string[] UniteCombattante_homedistrict;

	public string[] UniteCombattante_DestinationLongueMarch;

	public string[] UniteCombattante_Controller;

	public string[] UniteCombattante_Tresorier;

	/// <summary>
	/// These stat arrays are plain ints with no clamping. Any limit on their values is applied by
	/// code outside this class.
	/// </summary>
	public int[] UniteCombattante_moral;

	public int[] UniteCombattante_qualite;

	public int[] UniteCombattante_entrainement;

	public int[] UniteCombattante_loyaute;

	public int[] UniteCombattante_officerRank;

	/// <summary>
	/// Each unit-type bool is independent, so the type is not stored as a single enum. Two or more
	/// of these flags can be true for the same index.
	/// </summary>
	public bool[] UniteCombattante_Peasants;

	public bool[] UniteCombattante_Mob;

	public bool[] UniteCombattante_Picket;

	public bool[] UniteCombattante_Soldats;

	public bool[] UniteCombattante_Police;

	public bool[] UniteCombattante_Milice;

	public bool[] UniteCombattante_Bandits;

	public bool[] UniteCombattante_Guerilla;

	public bool[] UniteCombattante_TrainBlinde;

	public bool[] UniteCombattante_RussesBlancs;

	public bool[] UniteCombattante_Rebels;

	public bool[] UniteCombattante_TemporaryUnit;

	public bool[] UniteCombattante_Cavalry;

	public bool[] UniteCombattante_MongolRiders;

	public bool[] UniteCombattante_ExpeditionaryCorps;

	public bool[] UniteCombattante_Monks;

	public bool[] UniteCombattante_RedGuards;

	public bool[] UniteCombattante_nonBelligerant;

	public bool[] UniteCombattante_Foreign;

	public bool[] UniteCombattante_Soviet;

	public bool[] UniteCombattante_WhiteRussian;

	public bool[] UniteCombattante_Japanese;

	public bool[] UniteCombattante_British;

	public bool[] UniteCombattante_French;

	public bool[] UniteCombattante_USA;

	/// <summary>
	/// Counts such as manpower, guns and trucks are signed ints, so negative values can be stored
	/// as well as positive ones.
	/// </summary>
	public int[] UniteCombattante_manpower;

	public int[] UniteCombattante_coolies;

	public int[] UniteCombattante_guns;

	public int[] UniteCombattante_mitrailleuses;

	public int[] UniteCombattante_artillerie;

	public int[] UniteCombattante_automitrailleuse;

	public int[] UniteCombattante_armoredTrain;

	public int[] UniteCombattante_trucks;

	public int[] UniteCombattante_cattle;

	/// <summary>
	/// grenades and bycicleEstafettes are bools per unit, while the neighbouring equipment fields
	/// are int counts.
	/// </summary>
	public bool[] UniteCombattante_grenades;

	public bool[] UniteCombattante_bycicleEstafettes;

	public int[] UniteCombattante_uprisingAmmos;

	public bool[] UniteCombattante_Masse;

	public bool[] UniteCombattante_Instructeur;

	public bool[] UniteCombattante_InstructeurEtranger;

	public bool[] UniteCombattante_DareToDie;

	public bool[] UniteCombattante_RedTerrorSquads;

	public bool[] UniteCombattante_Fanatics;

	public bool[] UniteCombattante_BoxingMaster;

	public bool[] UniteCombattante_InvicibilityCharms;

	public bool[] UniteCombattante_HeavenlyKingdom;

	public bool[] UniteCombattante_JadeEmperor;

	public bool[] UniteCombattante_ChristianSoldiers;

	public bool[] UniteCombattante_MuslimSoldiers;

	public bool[] UniteCombattante_DepartementPolitique;

	public bool[] UniteCombattante_PropagandaSection;

	public bool[] UniteCombattante_AdministrativeSection;

	public bool[] UniteCombattante_PartyAffairsSection;

	public bool[] UniteCombattante_Hopital;

	public bool[] UniteCombattante_SkilledWorkers;

	public bool[] UniteCombattante_AttachedCavalry;

	public bool[] UniteCombattante_Imams;

	public bool[] UniteCombattante_BigSwordsCorps;

	public bool[] UniteCombattante_Commissars;

	public bool[] UniteCombattante_conseillerSovietique;

	public bool[] UniteCombattante_conseillerJaponais;

	public bool[] UniteCombattante_conseillerAnglais;

	public bool[] UniteCombattante_conseillerAllemand;

	public bool[] UniteCombattante_conseillerFrancais;

	/// <summary>
	/// Supply is an int per unit. The bool arrays after it are separate per-unit flags.
	/// </summary>
	public int[] UniteCombattante_Supply;

	public bool[] UniteCombattante_Reserve;

	public bool[] UniteCombattante_RailDependant;

	public bool[] UniteCombattante_Flanking;

	public bool[] UniteCombattante_Outflanked;

	public bool[] UniteCombattante_Isolee;

	public bool[] UniteCombattante_Stragglers;

	public bool[] UniteCombattante_Entrenched;

	public bool[] UniteCombattante_WeaponsHidden;

	public bool[] UniteCombattante_OpiumAddict;

	public bool[] UniteCombattante_Paid;

	public bool[] UniteCombattante_Pinned;

	/// <summary>
	/// Each unit gets its own list of strings, and any element can be null. The list permits
	/// repeated strings.
	/// </summary>
	public List<string>[] UniteCombattante_SpiedBy;

	public List<string>[] UniteCombattante_UndercoverAgentBy;

	/// <summary>
	/// Pairs with the Value array that follows, by unit index and then by position inside the
	/// lists, as for the other Key and Value pairs.
	/// </summary>
	public List<string>[] UniteCombattante_RelationsFactions_Key;

	public List<int>[] UniteCombattante_RelationsFactions_Value;

	public List<string>[] UniteCombattante_ListeRapports;

	public List<string>[] UniteCombattante_ListeRapportsMineurs;

	/// <summary>
	/// This per-unit flag is declared after the list fields but belongs to the same
	/// UniteCombattante_ group. Its index must therefore match the other unit arrays, even though
	/// its declaration sits apart from them.
	/// </summary>
	public bool[] UniteCombattante_LongueMarche;

	/// <summary>
	/// The FactionManager_ group starts here. Its index is separate from the PnjManager_ and
	/// UniteCombattante_ groups, so faction names stored elsewhere are plain strings, not indexes
	/// into these arrays.
	/// </summary>
	public string[] FactionManager_nom;

	public string[] FactionManager_description;

	public string[] FactionManager_recognizedGovernment;

	public bool[] FactionManager_inGame;

	public bool[] FactionManager_foreignpower;

	public bool[] FactionManager_falseFaction;

	/// <summary>
	/// Allies and Enemies are two separate lists per faction. Nothing prevents the same name from
	/// appearing in both lists for one index.
	/// </summary>
	public List<string>[] FactionManager_Allies;

	public List<string>[] FactionManager_Enemies;

	public List<string>[] FactionManager_ShadowedCharacters;

	/// <summary>
	/// Stock values are ints with a maximum of 2147483647. Arithmetic on them elsewhere wraps
	/// around in an unchecked context rather than stopping at that limit.
	/// </summary>
	public int[] FactionManager_Argent;

	public int[] FactionManager_Armes;

	public int[] FactionManager_artillerie;

	public int[] FactionManager_mitrailleuses;

	public int[] FactionManager_automitrailleuse;

	public int[] FactionManager_armoredTrain;

	public int[] FactionManager_trucks;

	public int[] FactionManager_weeklyRifleProd;

	public int[] FactionManager_weeklyArtyProd;

	public int[] FactionManager_weeklyMachineGunProd;

	/// <summary>
	/// The shipment fields cover five powers, each with three arrays for Armes, Arty and
	/// mitrailleuses. That makes fifteen int arrays in total, from here through the
	/// USmitrailleusesShipments field.
	/// </summary>
	public int[] FactionManager_SovietArmesShipments;

	public int[] FactionManager_SovietArtyShipments;

	public int[] FactionManager_SovietmitrailleusesShipments;

	public int[] FactionManager_UKArmesShipments;

	public int[] FactionManager_UKArtyShipments;

	public int[] FactionManager_UKmitrailleusesShipments;

	public int[] FactionManager_FranceArmesShipments;

	public int[] FactionManager_FranceArtyShipments;

	public int[] FactionManager_FrancemitrailleusesShipments;

	public int[] FactionManager_JapanArmesShipments;

	public int[] FactionManager_JapanArtyShipments;

	public int[] FactionManager_JapanmitrailleusesShipments;

	public int[] FactionManager_USArmesShipments;

	public int[] FactionManager_USArtyShipments;

	public int[] FactionManager_USmitrailleusesShipments;

	public int[] FactionManager_StrikeCommittee;

	public int[] FactionManager_SovietSupport;

	public int[] FactionManager_UKSupport;

	public int[] FactionManager_FrenchSupport;

	public int[] FactionManager_JapaneseSupport;

	public int[] FactionManager_OverseeChineseSupport;

	public int[] FactionManager_BorrowedMoneyTotal;

	/// <summary>
	/// Per-faction policy flags. Each one is a separate bool array, so any combination can be set
	/// for the same faction.
	/// </summary>
	public bool[] FactionManager_teachSoldiersATrade;

	public bool[] FactionManager_disbandingSoldiers;

	public bool[] FactionManager_selfautonomy;

	public bool[] FactionManager_politicalDepartment;

	public bool[] FactionManager_killLandlords;

	public bool[] FactionManager_promoteNorthernExpedition;

	public bool[] FactionManager_MukdenFoodFactory;

	public bool[] FactionManager_SettleManchuria;

	public bool[] FactionManager_OpiumSuppressionBureau;

	/// <summary>
	/// Pairs with relationsFactionValue by faction index and then by position, following the same
	/// rule as the other Key and Value pairs.
	/// </summary>
	public List<string>[] FactionManager_relationsFactionKey;

	public List<int>[] FactionManager_relationsFactionValue;

	/// <summary>
	/// These five lists have ThisTurn in their names, but this class has no method that clears
	/// them. Emptying them between turns is up to other code.
	/// </summary>
	public List<string>[] FactionManager_pjsArrestedThisTurn;

	public List<string>[] FactionManager_pjsAvoidedEnemyThisTurn;

	public List<string>[] FactionManager_pjsEscapedGunFightThisTurn;

	public List<string>[] FactionManager_pjsKilledThisTurn;

	public List<string>[] FactionManager_pjsAIThisTurn;

	/// <summary>
	/// The PnjManager_ group starts here. States such as isDead, Arrested and Exiled are separate
	/// bools, so the class allows contradictory combinations at the same index.
	/// </summary>
	public bool[] PnjManager_isDead;

	public bool[] PnjManager_HorsJeu;

	public bool[] PnjManager_Available;

	public bool[] PnjManager_Arrested;

	public bool[] PnjManager_Exiled;

	public bool[] PnjManager_ActifAsPnJ;

	public bool[] PnjManager_ActifAsOtherPlayer;

	public bool[] PnjManager_HasFinishedTurn;

	/// <summary>
	/// NoIA is a bool while the next field is a string. The two are stored independently, and
	/// neither is derived from the other.
	/// </summary>
	public bool[] PnjManager_NoIA;

	public string[] PnjManager_IA;

	public string[] PnjManager_nom;

	public string[] PnjManager_nomchinois;

	public string[] PnjManager_faction;

	public string[] PnjManager_loyaltofaction;

	public string[] PnjManager_subfaction;

	public string[] PnjManager_Localisation;

	/// <summary>
	/// An array of lists, so each entry's titles may be null, empty or hold several strings.
	/// </summary>
	public List<string>[] PnjManager_TitlesAndJobs;

	public string[] PnjManager_biographie;

	public string[] PnjManager_oneLineBio;

	public string[] PnjManager_deathBio;

	public string[] PnjManager_AIbio;

	public bool[] PnjManager_LegendaryCharacter;

	public bool[] PnjManager_MainCharacter;

	public bool[] PnjManager_HistoricalCharacter;

	/// <summary>
	/// These values are stored as ints with no bounds. A value of 0 is both the default and a valid
	/// stored value, so the two cannot be told apart.
	/// </summary>
	public int[] PnjManager_Influence;

	public int[] PnjManager_Honneur;

	public int[] PnjManager_Argent;

	public int[] PnjManager_Partisans;

	public int[] PnjManager_Energie;

	public int[] PnjManager_Armes;

	public int[] PnjManager_Loyaute;

	public bool[] PnjManager_ExchangeDone;

	/// <summary>
	/// The role flags below are independent bools, so a single entry can carry several roles or
	/// none.
	/// </summary>
	public bool[] PnjManager_statesman;

	public bool[] PnjManager_politicalworker;

	public bool[] PnjManager_unionist;

	public bool[] PnjManager_officer;

	public bool[] PnjManager_generalissimo;

	public bool[] PnjManager_diplomat;

	public bool[] PnjManager_spy;

	public bool[] PnjManager_gamgman;

	public bool[] PnjManager_terrorist;

	public bool[] PnjManager_police;

	public bool[] PnjManager_gentry;

	public bool[] PnjManager_theorist;

	public bool[] PnjManager_peasantleader;

	public bool[] PnjManager_warlord;

	public bool[] PnjManager_bandit;

	public bool[] PnjManager_sovietniki;

	public string[] PnjManager_ethnie;

	public string[] PnjManager_Education;

	public string[] PnjManager_MilieuSocial;

	public string[] PnjManager_Spiritualite;

	public string[] PnjManager_province;

	public string[] PnjManager_leadPersonally;

	public bool[] PnjManager_opiomane;

	public bool[] PnjManager_joueur;

	public bool[] PnjManager_sombreSecret;

	public bool[] PnjManager_fade;

	public bool[] PnjManager_idealiste;

	public bool[] PnjManager_pragmatique;

	/// <summary>
	/// riche and richissime are two separate flags. Setting one does not set or clear the other.
	/// </summary>
	public bool[] PnjManager_riche;

	public bool[] PnjManager_richissime;

	public bool[] PnjManager_empathique;

	public bool[] PnjManager_endurant;

	public bool[] PnjManager_fourbe;

	public bool[] PnjManager_sangFroid;

	public bool[] PnjManager_charismatique;

	public bool[] PnjManager_sociable;

	public bool[] PnjManager_indechiffrable;

	public bool[] PnjManager_maladif;

	public bool[] PnjManager_maniacoDepressif;

	public bool[] PnjManager_flamboyant;

	public bool[] PnjManager_paranoiaque;

	public bool[] PnjManager_partimer;

	public bool[] PnjManager_stratege;

	public bool[] PnjManager_sunyatsenFamily;

	public bool[] PnjManager_ambitious;

	public bool[] PnjManager_opportunistic;

	/// <summary>
	/// Left, Center and Right are three bools rather than one value. All three, or none of them,
	/// can be true for the same entry.
	/// </summary>
	public bool[] PnjManager_Left;

	public bool[] PnjManager_Center;

	public bool[] PnjManager_Right;

	/// <summary>
	/// Two Key and Value pairs follow, Intelligence and relationsPJ. Each pairs by entry index and
	/// then by list position.
	/// </summary>
	public List<string>[] PnjManager_IntelligencePJsKey;

	public List<int>[] PnjManager_IntelligencePJsValue;

	public List<string>[] PnjManager_relationsPJKey;

	public List<int>[] PnjManager_relationsPJValue;

	/// <summary>
	/// Event flags per entry, each defaulting to false, like every bool array once it has been
	/// allocated.
	/// </summary>
	public bool[] PnjManager_EventArgent;

	public bool[] PnjManager_EventSante;

	public bool[] PnjManager_EventOpium;

	public bool[] PnjManager_EventColere;

	public bool[] PnjManager_AI_delegated;

	/// <summary>
	/// The GovernmentManager_ group has only two arrays, a string and a bool, and they must share
	/// an index.
	/// </summary>
	public string[] GovernmentManager_Controller;

	public bool[] GovernmentManager_isActive;

	/// <summary>
	/// The ProvinceSpots_ group starts here and is the largest group. Every array from here to the
	/// consulate and interest flags is indexed per spot, so adding a spot means growing every one
	/// of those arrays.
	/// </summary>
	public string[] ProvinceSpots_nom;

	public string[] ProvinceSpots_owner;

	public string[] ProvinceSpots_TaxeCollector;

	public int[] ProvinceSpots_tradition;

	public int[] ProvinceSpots_vitalite;

	public int[] ProvinceSpots_TibetanMonks;

	/// <summary>
	/// Current and Base_ revenue arrays are stored side by side with no link between them. Changing
	/// one never changes the other.
	/// </summary>
	public int[] ProvinceSpots_revenusAgriculture;

	public int[] ProvinceSpots_revenusTaxesCommerce;

	public int[] ProvinceSpots_revenusOpium;

	public int[] ProvinceSpots_revenusMines;

	public int[] ProvinceSpots_revenusIndustrie;

	public int[] ProvinceSpots_Base_revenusAgriculture;

	public int[] ProvinceSpots_Base_revenusTaxesCommerce;

	public int[] ProvinceSpots_Base_revenusOpium;

	public int[] ProvinceSpots_Base_revenusMines;

	public int[] ProvinceSpots_Base_revenusIndustrie;

	/// <summary>
	/// TotalRevenues and TotalUpkeep are stored values, not computed here. If the component arrays
	/// change, these keep whatever value was last written until other code updates them.
	/// </summary>
	public int[] ProvinceSpots_TotalRevenues;

	public int[] ProvinceSpots_TotalUpkeep;

	public int[] ProvinceSpots_LostTradeRevenuesDuToVirtuePolicies;

	public int[] ProvinceSpots_BonusTelegraph;

	public int[] ProvinceSpots_BonusTradeRoads;

	public int[] ProvinceSpots_BonusChambreCommerceTrade;

	public int[] ProvinceSpots_BonusChambreCommerceMines;

	public int[] ProvinceSpots_BonusChambreCommerceIndustrie;

	public int[] ProvinceSpots_BonusPoidsEtMesuresTrade;

	public int[] ProvinceSpots_BonusBankTrade;

	public int[] ProvinceSpots_BonusBankMines;

	public int[] ProvinceSpots_BonusBankIndustrie;

	public int[] ProvinceSpots_BonusBankAgriculture;

	public int[] ProvinceSpots_BonusExperimentationAgriculture;

	public int[] ProvinceSpots_BonusAgricultureWaterBureau;

	public int[] ProvinceSpots_BonusAgricultureArbres;

	public int[] ProvinceSpots_UpkeepRoads;

	public int[] ProvinceSpots_UpkeepPavedRoads;

	public int[] ProvinceSpots_UpkeepPrimarySchooling;

	public int[] ProvinceSpots_UpkeepSecondarySchooling;

	public int[] ProvinceSpots_UpkeepGirlsVocationalSchools;

	public int[] ProvinceSpots_UpkeepFormationPaysans;

	public int[] ProvinceSpots_UpkeepWaterBureau;

	public int[] ProvinceSpots_UpkeepProvincialePolice;

	public int[] ProvinceSpots_UpkeepWeaponRepareShop;

	public int[] ProvinceSpots_UpkeepArsenal;

	public int[] ProvinceSpots_UpkeepArsenal2;

	public int[] ProvinceSpots_UpkeepArsenal3;

	public int[] ProvinceSpots_UpkeepMagistrates;

	public int[] ProvinceSpots_UpkeepAntiSmugglingBrigade;

	/// <summary>
	/// There are five relation pairs, for Workers, Peasants, Gentry, Merchants and Students. Each
	/// Key list pairs with its Value list by spot index and then by position.
	/// </summary>
	public List<string>[] ProvinceSpots_WorkersRelationsFactionsKey;

	public List<int>[] ProvinceSpots_WorkersRelationsFactionsValue;

	public List<string>[] ProvinceSpots_PeasantsRelationsFactionsKey;

	public List<int>[] ProvinceSpots_PeasantsRelationsFactionsValue;

	public List<string>[] ProvinceSpots_GentryRelationsFactionsKey;

	public List<int>[] ProvinceSpots_GentryRelationsFactionsValue;

	public List<string>[] ProvinceSpots_MerchantsRelationsFactionsKey;

	public List<int>[] ProvinceSpots_MerchantsRelationsFactionsValue;

	public List<string>[] ProvinceSpots_StudentsRelationsFactionsKey;

	public List<int>[] ProvinceSpots_StudentsRelationsFactionsValue;

	public int[] ProvinceSpots_Bandits;

	public int[] ProvinceSpots_BanditGuns;

	/// <summary>
	/// A countdown stored as a plain int. This class never decrements it, and it can hold 0 or
	/// negative values.
	/// </summary>
	public int[] ProvinceSpots_AntiBanditCampaignCountDown;

	public bool[] ProvinceSpots_Minutan;

	public int[] ProvinceSpots_MinutanGuns;

	public bool[] ProvinceSpots_missionCatholique;

	public bool[] ProvinceSpots_missionProtestante;

	public bool[] ProvinceSpots_tribal;

	public bool[] ProvinceSpots_university;

	public bool[] ProvinceSpots_tornedDownBuddistTemples;

	public bool[] ProvinceSpots_selfgovernment;

	public bool[] ProvinceSpots_strikeCommitteeBranche;

	public bool[] ProvinceSpots_peasantAssociation;

	public bool[] ProvinceSpots_peasantclinic;

	public bool[] ProvinceSpots_peasantconciliation;

	public bool[] ProvinceSpots_peasantruralschool;

	public bool[] ProvinceSpots_PeasantSelfDefence;

	public bool[] ProvinceSpots_PeasantSoviet;

	public bool[] ProvinceSpots_LandlordsPurged;

	public bool[] ProvinceSpots_Soviet;

	public bool[] ProvinceSpots_Khanate;

	public bool[] ProvinceSpots_CapitaleProvince;

	public bool[] ProvinceSpots_ModelDistrict;

	public bool[] ProvinceSpots_OpiumPlague;

	public bool[] ProvinceSpots_OpiumCulture;

	public bool[] ProvinceSpots_PavedRoads;

	public bool[] ProvinceSpots_Roads;

	public bool[] ProvinceSpots_Railways;

	public bool[] ProvinceSpots_Jungle;

	public bool[] ProvinceSpots_Montagne;

	public bool[] ProvinceSpots_SmugglingHub;

	public bool[] ProvinceSpots_SmugglingIndochina;

	public bool[] ProvinceSpots_PortMajeur;

	public bool[] ProvinceSpots_ForeignRelief;

	public bool[] ProvinceSpots_CommodityPricesCap;

	public bool[] ProvinceSpots_FrenchConsulat;

	public bool[] ProvinceSpots_UKConsulat;

	public bool[] ProvinceSpots_JapanConsulat;

	public bool[] ProvinceSpots_checkRevolte;

	/// <summary>
	/// Disaster state bools. The int arrays that follow hold risk and countdown values per spot,
	/// and each is its own array.
	/// </summary>
	public bool[] ProvinceSpots_flood;

	public bool[] ProvinceSpots_drough;

	public bool[] ProvinceSpots_plague;

	public bool[] ProvinceSpots_hearthquake;

	public bool[] ProvinceSpots_foodreliefsent;

	public int[] ProvinceSpots_floodRisk;

	public int[] ProvinceSpots_droughRisk;

	public int[] ProvinceSpots_plagueRisk;

	public int[] ProvinceSpots_earthquakeRisk;

	public int[] ProvinceSpots_plagueCountDown;

	public int[] ProvinceSpots_droughCountDown;

	/// <summary>
	/// Each project name appears in three families of per-spot arrays: an int progression, a string
	/// promoteur and a string rapport. There are 43 suffixes in each family, listed in the same
	/// order. Adding a project therefore means adding one array to each family.
	/// </summary>
	public int[] ProvinceSpots_progression_Routes;

	public int[] ProvinceSpots_progression_Mines;

	public int[] ProvinceSpots_progression_NouvellesTerres;

	public int[] ProvinceSpots_progression_CultureOpium;

	public int[] ProvinceSpots_progression_FormationPaysans;

	public int[] ProvinceSpots_progression_EtudesHivers;

	public int[] ProvinceSpots_progression_LutteConsommationOpium;

	public int[] ProvinceSpots_progression_CampagneVertu;

	public int[] ProvinceSpots_progression_CampagneAncienneCoutumes;

	public int[] ProvinceSpots_progression_ScolariserFemmes1;

	public int[] ProvinceSpots_progression_ScolariserFemmes2;

	public int[] ProvinceSpots_progression_SoinsModernes;

	public int[] ProvinceSpots_progression_AssembleesVillageoises;

	public int[] ProvinceSpots_progression_MilicesProvinciales;

	public int[] ProvinceSpots_progression_ReformeJustice;

	public int[] ProvinceSpots_progression_ProhibitionSectes;

	public int[] ProvinceSpots_progression_FormationMagistrats;

	public int[] ProvinceSpots_progression_CampagnesContreGentry;

	public int[] ProvinceSpots_progression_RedistributionTerres;

	public int[] ProvinceSpots_progression_ChambresCommercesDistrict;

	public int[] ProvinceSpots_progression_PoidsEtMesures;

	public int[] ProvinceSpots_progression_SystemBancaireProvincial;

	public int[] ProvinceSpots_progression_ReviveConfuceanLegacy;

	public int[] ProvinceSpots_progression_PrimarySchooling;

	public int[] ProvinceSpots_progression_SecondarySchooling;

	public int[] ProvinceSpots_progression_AgriculturalExperimentations;

	public int[] ProvinceSpots_progression_WaterBureau;

	public int[] ProvinceSpots_progression_PlanterArbres;

	public int[] ProvinceSpots_progression_reformePolice;

	public int[] ProvinceSpots_progression_IncreasePoliceForces;

	public int[] ProvinceSpots_progression_WeaponRepareShop;

	public int[] ProvinceSpots_progression_DevelopperArsenal;

	public int[] ProvinceSpots_progression_Arsenal2;

	public int[] ProvinceSpots_progression_Arsenal3;

	public int[] ProvinceSpots_progression_Telegraph;

	public int[] ProvinceSpots_progression_AntiSmugglingBrigade;

	public int[] ProvinceSpots_progression_ArmoredTrain;

	public int[] ProvinceSpots_progression_MerchantMilitia;

	public int[] ProvinceSpots_progression_HanColonists;

	public int[] ProvinceSpots_progression_SettlingManchuria;

	public int[] ProvinceSpots_progression_OpiumSuppressionOffice;

	public int[] ProvinceSpots_progression_AbolishBeg;

	public int[] ProvinceSpots_progression_RevenueInvestigationOffice;

	/// <summary>
	/// Holds the promoteur strings for the same 43 projects and in the same order as the
	/// progression arrays above. The shared suffix links them, not their position in the class.
	/// </summary>
	public string[] ProvinceSpots_promoteur_Routes;

	public string[] ProvinceSpots_promoteur_Mines;

	public string[] ProvinceSpots_promoteur_NouvellesTerres;

	public string[] ProvinceSpots_promoteur_CultureOpium;

	public string[] ProvinceSpots_promoteur_FormationPaysans;

	public string[] ProvinceSpots_promoteur_EtudesHivers;

	public string[] ProvinceSpots_promoteur_LutteConsommationOpium;

	public string[] ProvinceSpots_promoteur_CampagneVertu;

	public string[] ProvinceSpots_promoteur_CampagneAncienneCoutumes;

	public string[] ProvinceSpots_promoteur_ScolariserFemmes1;

	public string[] ProvinceSpots_promoteur_ScolariserFemmes2;

	public string[] ProvinceSpots_promoteur_SoinsModernes;

	public string[] ProvinceSpots_promoteur_AssembleesVillageoises;

	public string[] ProvinceSpots_promoteur_MilicesProvinciales;

	public string[] ProvinceSpots_promoteur_ReformeJustice;

	public string[] ProvinceSpots_promoteur_ProhibitionSectes;

	public string[] ProvinceSpots_promoteur_FormationMagistrats;

	public string[] ProvinceSpots_promoteur_CampagnesContreGentry;

	public string[] ProvinceSpots_promoteur_RedistributionTerres;

	public string[] ProvinceSpots_promoteur_ChambresCommercesDistrict;

	public string[] ProvinceSpots_promoteur_PoidsEtMesures;

	public string[] ProvinceSpots_promoteur_SystemBancaireProvincial;

	public string[] ProvinceSpots_promoteur_ReviveConfuceanLegacy;

	public string[] ProvinceSpots_promoteur_PrimarySchooling;

	public string[] ProvinceSpots_promoteur_SecondarySchooling;

	public string[] ProvinceSpots_promoteur_AgriculturalExperimentations;

	public string[] ProvinceSpots_promoteur_WaterBureau;

	public string[] ProvinceSpots_promoteur_PlanterArbres;

	public string[] ProvinceSpots_promoteur_reformePolice;

	public string[] ProvinceSpots_promoteur_IncreasePoliceForces;

	public string[] ProvinceSpots_promoteur_WeaponRepareShop;

	public string[] ProvinceSpots_promoteur_DevelopperArsenal;

	public string[] ProvinceSpots_promoteur_Arsenal2;

	public string[] ProvinceSpots_promoteur_Arsenal3;

	public string[] ProvinceSpots_promoteur_Telegraph;

	public string[] ProvinceSpots_promoteur_AntiSmugglingBrigade;

	public string[] ProvinceSpots_promoteur_ArmoredTrain;

	public string[] ProvinceSpots_promoteur_MerchantMilitia;

	public string[] ProvinceSpots_promoteur_HanColonists;

	public string[] ProvinceSpots_promoteur_SettlingManchuria;

	public string[] ProvinceSpots_promoteur_OpiumSuppressionOffice;

	public string[] ProvinceSpots_promoteur_AbolishBeg;

	public string[] ProvinceSpots_promoteur_RevenueInvestigationOffice;

	/// <summary>
	/// Holds the rapport strings for the same 43 projects, again in the same order. Each one can be
	/// null per spot independently of its matching progression value.
	/// </summary>
	public string[] ProvinceSpots_rapport_Routes;

	public string[] ProvinceSpots_rapport_Mines;

	public string[] ProvinceSpots_rapport_NouvellesTerres;

	public string[] ProvinceSpots_rapport_CultureOpium;

	public string[] ProvinceSpots_rapport_FormationPaysans;

	public string[] ProvinceSpots_rapport_EtudesHivers;

	public string[] ProvinceSpots_rapport_LutteConsommationOpium;

	public string[] ProvinceSpots_rapport_CampagneVertu;

	public string[] ProvinceSpots_rapport_CampagneAncienneCoutumes;

	public string[] ProvinceSpots_rapport_ScolariserFemmes1;

	public string[] ProvinceSpots_rapport_ScolariserFemmes2;

	public string[] ProvinceSpots_rapport_SoinsModernes;

	public string[] ProvinceSpots_rapport_AssembleesVillageoises;

	public string[] ProvinceSpots_rapport_MilicesProvinciales;

	public string[] ProvinceSpots_rapport_ReformeJustice;

	public string[] ProvinceSpots_rapport_ProhibitionSectes;

	public string[] ProvinceSpots_rapport_FormationMagistrats;

	public string[] ProvinceSpots_rapport_CampagnesContreGentry;

	public string[] ProvinceSpots_rapport_RedistributionTerres;

	public string[] ProvinceSpots_rapport_ChambresCommercesDistrict;

	public string[] ProvinceSpots_rapport_PoidsEtMesures;

	public string[] ProvinceSpots_rapport_SystemBancaireProvincial;

	public string[] ProvinceSpots_rapport_ReviveConfuceanLegacy;

	public string[] ProvinceSpots_rapport_PrimarySchooling;

	public string[] ProvinceSpots_rapport_SecondarySchooling;

	public string[] ProvinceSpots_rapport_AgriculturalExperimentations;

	public string[] ProvinceSpots_rapport_WaterBureau;

	public string[] ProvinceSpots_rapport_PlanterArbres;

	public string[] ProvinceSpots_rapport_reformePolice;

	public string[] ProvinceSpots_rapport_IncreasePoliceForces;

	public string[] ProvinceSpots_rapport_WeaponRepareShop;

	public string[] ProvinceSpots_rapport_DevelopperArsenal;

	public string[] ProvinceSpots_rapport_Arsenal2;

	public string[] ProvinceSpots_rapport_Arsenal3;

	public string[] ProvinceSpots_rapport_Telegraph;

	public string[] ProvinceSpots_rapport_AntiSmugglingBrigade;

	public string[] ProvinceSpots_rapport_ArmoredTrain;

	public string[] ProvinceSpots_rapport_MerchantMilitia;

	public string[] ProvinceSpots_rapport_HanColonists;

	public string[] ProvinceSpots_rapport_SettlingManchuria;

	public string[] ProvinceSpots_rapport_OpiumSuppressionOffice;

	public string[] ProvinceSpots_rapport_AbolishBeg;

	public string[] ProvinceSpots_rapport_RevenueInvestigationOffice;

	/// <summary>
	/// A per-spot list of report strings. Each element is its own List reference and may be null.
	/// </summary>
	public List<string>[] ProvinceSpots_ListeRapports;

	public bool[] ProvinceSpots_CCPcell;

	public bool[] ProvinceSpots_CCPoathSecretSociety;

	public bool[] ProvinceSpots_Strike;

	public bool[] ProvinceSpots_CCPunion;

	public bool[] ProvinceSpots_WorkersSchools;

	public bool[] ProvinceSpots_StrikePickets;

	public bool[] ProvinceSpots_ConsumerCooperative;

	public bool[] ProvinceSpots_RadicalSuppression;

	public bool[] ProvinceSpots_NorthernExpeditionPromoted;

	/// <summary>
	/// The five Interest flags are independent bools, so several powers can be marked for the same
	/// spot.
	/// </summary>
	public bool[] ProvinceSpots_InterestUK;

	public bool[] ProvinceSpots_InterestFrance;

	public bool[] ProvinceSpots_InterestJapan;

	public bool[] ProvinceSpots_InterestUSA;

	public bool[] ProvinceSpots_InterestURSS;

	/// <summary>
	/// This is the only JumpBoard_ field. It is a bool array with no length tie to any other group.
	/// </summary>
	public bool[] JumpBoard_active;
}
