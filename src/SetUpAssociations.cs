/*
 * Gathers into one MonoBehaviour the references that other code needs to reach scene objects by
 * name. It holds AssociationManager, PnjManager, UniteCombattante, Province, FactionManager,
 * ProvinceSpots and GovernmentManager fields, plus many plain GameObject fields for actions, zones
 * and jump boards. Data comes in only through the Unity Inspector, where each field is assigned on
 * the component in the scene. It goes out when other code reads a field, either through a
 * reference to the component or through the static setup field. Regions group the fields for the
 * code editor, and Header and Space attributes group them in the Inspector. Reading through setup
 * works only after some code has stored an instance in it.
 */
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;

public partial class SetUpAssociations : MonoBehaviour
{

    /// <summary>
    /// Unity never serializes static fields, so setup has no Inspector slot and is null each time
    /// scripts load. It refers to a component only after code assigns one at runtime. Being static,
    /// it holds one value for the whole type, so if several SetUpAssociations components exist,
    /// every reader sees whichever instance was stored last.
    /// </summary>
    public static SetUpAssociations setup;
    /// <summary>
    /// listmanager, switchub and victoryManager are instance fields, so unlike setup they are
    /// stored per component and must be wired in the Inspector on each SetUpAssociations object.
    /// Reading them through setup returns the values of the stored instance only.
    /// </summary>
    public ListManager listmanager;
    public SwitchPJ_Hub switchub;
    public VictoryManager victoryManager;
    #region lists of ShanghaiAssociations 
    /// <summary>
    /// Header draws its text as a bold label above the one field it decorates, here Associations.
    /// The Space(10) on the next line adds 10 pixels above that same field. Neither attribute
    /// changes how the field is stored or read at runtime.
    /// </summary>
    [Header("List of ShanghaiAssociations")]
    [Space(10)]
    public GameObject Associations;

    /// <summary>
    /// The text after // on this line and the other Space lines is a source comment only. The
    /// Inspector shows a blank 10-pixel gap above BritishAmericanTobacco with no label, so these
    /// subgroup names help someone reading the code but are invisible to someone assigning values
    /// in the editor.
    /// </summary>
    [Space(10)]  // Piloter le gouvernement provisoire
    public AssociationManager BritishAmericanTobacco;
    /// <summary>
    /// Space(3) makes a smaller break than Space(10), so in the Inspector CommercialPress,
    /// CompagnieTramwayElectricite and CornucopiaTeaHouse read as a block of three, set slightly
    /// apart from BritishAmericanTobacco above.
    /// </summary>
    [Space(3)]  // Commercial Press
    public AssociationManager CommercialPress;
    public AssociationManager CompagnieTramwayElectricite;
    public AssociationManager CornucopiaTeaHouse;
    /// <summary>
    /// A spacing attribute attaches only to the next declared field, so this gap falls above
    /// JiangsuPartyAffairsCommittee and not above ChineseRatePayerAssociation. Inserting a new
    /// field between the attribute and JiangsuPartyAffairsCommittee would move the gap onto the new
    /// field.
    /// </summary>
    [Space(3)]  // Jiangsu Party Affairs Committee 
    public AssociationManager JiangsuPartyAffairsCommittee;
    public AssociationManager ChineseRatePayerAssociation;
    [Space(3)]  // Piloter la bande verte
    public AssociationManager NagaiWata;
    public AssociationManager NandaoDistrict;
    public AssociationManager ShanghaiWusongPoliceHQ;
    public AssociationManager ToyodaCottonIndustry;
    [Space(3)]  // Occuper la Milice Ouvriere
    public AssociationManager PudongDistrict;
    public AssociationManager PudongPoliceHQ;
    public AssociationManager XiaoshaduDistrict;
    /// <summary>
    /// This subgroup holds four AssociationManager fields, from FedMarchandsRue to
    /// FedDizainesSalutNat. A field added after FedDizainesSalutNat without its own Space attribute
    /// would join this block in the Inspector.
    /// </summary>
    [Space(3)]  // Syndicats
    public AssociationManager FedMarchandsRue;
    public AssociationManager FedSalutNat;
    public AssociationManager FedTravailleursMarins;
    public AssociationManager FedDizainesSalutNat;
    [Space(3)]  // Student Union of Shanghai
    public AssociationManager SGTshanghai;
    [Space(3)]  // Université Communiste de Shanghai
    public AssociationManager UniversiteShanghai;
    [Space(3)] // Precinct
    public AssociationManager ZhabeiPoliceHQ;
    public AssociationManager ZhabeiDistrict;
    /// <summary>
    /// Unlike the Space lines above it, this one carries no text. The NavyHuangpu and
    /// WusongGarrison pair is therefore set apart only by a 3-pixel gap and has no name in either
    /// the source or the Inspector.
    /// </summary>
    [Space(3)]
    public AssociationManager NavyHuangpu;
    public AssociationManager WusongGarrison;
    /// <summary>
    /// This unlabeled Space(3) opens a six-field block, QuianjiangGuildHQ to BaiChongxiHQ.
    /// BaiChongxiHQ is an AssociationManager slot, separate from the BaiChongxi PnjManager field
    /// declared further down.
    /// </summary>
    [Space(3)]
    public AssociationManager QuianjiangGuildHQ;
    public AssociationManager YuyunLodge;
    public AssociationManager AnhuiGuildHQ;
    public AssociationManager GareNordShanghai;
    public AssociationManager ShanghaiChamberOfCommerce;
    public AssociationManager BaiChongxiHQ;
    [Space(3)]
    public AssociationManager GouvernementMunicipalProvisoirShanghai;
    public AssociationManager FactionCollinesOuestShanghai;
    public AssociationManager ArsenalJiangnan;
    [Space(3)]
    public AssociationManager FrenchConcessionOpiumDens;
    public AssociationManager ConsulatGeneralDeFrance;
    public AssociationManager ShanghaiChinaMutualProgressAssociation;
    /// <summary>
    /// With a gap above it and the Space(10) below it, RevolutionaryOffice1920 forms a block of one
    /// in the Inspector.
    /// </summary>
    [Space(3)]
    public AssociationManager RevolutionaryOffice1920;
    /// <summary>
    /// Space(10) here, instead of Space(3), opens a larger block of sixteen AssociationManager
    /// fields, SmallSociety to TailorsUnion. None of them carries its own spacing, so all sixteen
    /// appear as one uninterrupted list.
    /// </summary>
    [Space(10)]  // Revolutionnary small society
    public AssociationManager SmallSociety;
    public AssociationManager HongkongChinaEducationStudy;
    public AssociationManager ConfuciusSociety;
    public AssociationManager FirmReassureChinese;
    public AssociationManager TungWahHospital;
    public AssociationManager ManMoTemple;
    public AssociationManager ChinaHarmonySociety;
    public AssociationManager LianyiSociety;
    public AssociationManager PorkButchersUnion;
    public AssociationManager GovernmentWorkersHappinessAlliance;
    public AssociationManager SeamensUnion;
    public AssociationManager TramworkerUnion;
    public AssociationManager MechanicsHongKong;
    public AssociationManager DockyardCooliesUnion;
    public AssociationManager CoalCooliesUnion;
    public AssociationManager TailorsUnion;
    /// <summary>
    /// The block opened here holds twenty-five AssociationManager fields, SunYatSenUniversity
    /// through GuangdongCCPCommittee. The two GameObject fields after them share the same block
    /// because no spacing attribute separates them.
    /// </summary>
    [Space(10)]  // Sun Yat-Sen's Guangzhou
    public AssociationManager SunYatSenUniversity;
    public AssociationManager WhampoaAcademy;
    public AssociationManager ShameenConcessions;
    public AssociationManager GuangzhouChamberOfcommerce;
    public AssociationManager GuangzhouGovernment;
    public AssociationManager MassEducationComitee;
    public AssociationManager CultureSociety;
    public AssociationManager KominternCompound;
    public AssociationManager MechanicsCanton;
    public AssociationManager GuangzhouHongkongStrikeCommittee;
    public AssociationManager CantonPoliceStation;
    public AssociationManager CantonMainGare;
    public AssociationManager CantonHankowGare;
    public AssociationManager CantonAmmoDump;
    public AssociationManager CantonSmallArsenal;
    public AssociationManager CantonGunboats;
    public AssociationManager LiJishenHouse;
    public AssociationManager WongshaDistrict;
    public AssociationManager CantonBundDistrict;
    public AssociationManager CantonHonanDistrict;
    public AssociationManager CantonNewCityDistrict;
    public AssociationManager CantonOldCityDistrict;
    public AssociationManager CantonXiguanDistrict;
    public AssociationManager CantonBundPoliceStation;
    public AssociationManager GuangdongCCPCommittee;
    /// <summary>
    /// CaserneCantonA and CaserneCantonB are typed GameObject, not AssociationManager like the
    /// fields before them. Code reading them gets the GameObject itself and must fetch any
    /// component from it, and the Inspector accepts any GameObject in these two slots.
    /// </summary>
    public GameObject CaserneCantonA;
    public GameObject CaserneCantonB;
    #endregion

    #region Actions sur Associations
    /// <summary>
    /// This Header starts a block whose only field is Action. The region name around it never
    /// reaches the Inspector, so the Header text is the only label a designer sees for this block.
    /// </summary>
    [Header("ACtions sur Associations")]
    [Space(10)]
    public GameObject Action;
    #endregion

    #region Actions on Districts
    /// <summary>
    /// This Header and the Space(10) under it both decorate Voyager, the only field before the next
    /// Space attribute. The label and the gap therefore appear together directly above it.
    /// </summary>
    [Header("Actions on Districts")]
    [Space(10)]  // Main actions
    public GameObject Voyager;
    /// <summary>
    /// The block starting at DevelopTchon runs through UrbanRevolutionaryTaxes, eight GameObject
    /// fields in all. The Space(3) after them then opens the next subgroup.
    /// </summary>
    [Space(10)]  // Tchons
    public GameObject DevelopTchon;
    public GameObject EquipArmes;
    public GameObject TchonCombatTraining;
    public GameObject PopularSchool;
    public GameObject ClubsOuvriers;
    public GameObject NandaoTchon;
    public GameObject ZhabeiTchon;
    public GameObject UrbanRevolutionaryTaxes;
    /// <summary>
    /// This 3-pixel gap opens a four-field subgroup, SidewalkExecutions to LootDistrict. The
    /// following Space(3) leaves SeizePicketsWeapons as a subgroup of its own.
    /// </summary>
    [Space(3)]  // Green Gang Patrols
    public GameObject SidewalkExecutions;
    public GameObject SearchForCommunistCells;
    public GameObject ExpulsionPatrols;
    public GameObject LootDistrict;
    [Space(3)]  // Pickets defenses
    public GameObject SeizePicketsWeapons;
    #endregion

    #region Plannification de l'insurrection
    /// <summary>
    /// Fields in this region are GameObject references with no initializer. A slot left empty shows
    /// as None in the Inspector and compares equal to null through UnityEngine.Object's equality
    /// operator. Using its members at runtime throws, so every slot that code reads must be
    /// assigned in the scene.
    /// </summary>
    [Header("Plannification de l'insurrection")]
    [Space(10)]  // Ateliers
    public GameObject ArmorWorkshopShanghai;
    public GameObject BicycleEstafettes;
    public GameObject BoostPropagandaShanghai;
    public GameObject CreerHospital;
    public GameObject CreerPropagandeSHanghai;
    public GameObject ExplosiveWorkshop;
    public GameObject ShanghaiPaperForgery;
    // Manifestations de niveau fédéral
    public GameObject PlanUprising;
    /// <summary>
    /// A // line has no effect on the Inspector. PlanUprising follows a comment line with no Space
    /// attribute, so it sits flush against ShanghaiPaperForgery, and only the source shows the
    /// split between the workshop fields and this group.
    /// </summary>
    public GameObject ShanghaiUprising;
    public GameObject BoycottJapanGoods;
    public GameObject GreveGenerale;
    public GameObject SpeedUpNRA;
    public GameObject SlowDownNRA;
    public GameObject AntiBritishProtest;
    public GameObject ShareInfoGMD;
    #endregion

    #region Usines
    /// <summary>
    /// The comment lines in this block split the fields into four source groups. With only the
    /// single Space(10) at the top, the Inspector shows all of them, CreateUnions through
    /// ShanghaiSoviet, as one continuous list.
    /// </summary>
    [Header("Usines")]
    [Space(10)]  // Préparer la grève
    public GameObject CreateUnions;
    public GameObject OrganizePickets;
    public GameObject PartyCell;
    public GameObject RedTerror;
    // Après la grève
    public GameObject Strike;
    /// <summary>
    /// Unity stores serialized fields by name. Moving Strike, CloseUnion or a neighbour to another
    /// region, or reordering them, changes only the Inspector order and keeps scene assignments.
    /// Renaming one drops its stored value unless the old name is kept with a FormerlySerializedAs
    /// attribute.
    /// </summary>
    public GameObject CloseUnion;
    public GameObject StikeMediation;
    public GameObject SpendStrikeFunds;
    public GameObject GiantStrikeMeeting;
    public GameObject CrackDownStrike;
    public GameObject RaidUnion;
    // Mesures préventives
    public GameObject CalmDownWorkers;
    public GameObject HelpTheWorkers;
    // Soviet
    public GameObject ShanghaiSoviet;
    #endregion

    #region Université
    /// <summary>
    /// Seven GameObject fields fall under this Header. The first five run from
    /// CreateAntiChristianUnion to EcolesPopUniversite; AskUniversityClosure and CloseUniversity
    /// follow after a comment line that adds no Inspector gap.
    /// </summary>
    [Header("Université")]
    [Space(10)]  // Préparation
    public GameObject CreateAntiChristianUnion;
    public GameObject CreateAntiImperialismAssociation;
    public GameObject CreateStudentsUnion;
    public GameObject StudentJournal;
    public GameObject EcolesPopUniversite;
    // Conflit avec le Yamen
    public GameObject AskUniversityClosure;
    public GameObject CloseUniversity;
    #endregion

    #region Syndicats
    /// <summary>
    /// Only the Header, not the region name, reaches the Inspector. There, DefineClaims and the
    /// three fields after the comment line appear as one block of four.
    /// </summary>
    [Header("Syndicats")]
    [Space(10)]
    public GameObject DefineClaims;
    // Après la grève
    public GameObject DetournementFondsSyndicaux;
    public GameObject PurgeSyndicat;
    public GameObject RaiseStrikesFunds;
    #endregion

    #region Bande Verte
    /// <summary>
    /// This block has eleven GameObject fields and no inner spacing. The four fields whose names
    /// start with Informants are independent slots, so each must be assigned on its own.
    /// </summary>
    [Header("Bande Verte")]
    [Space(10)]
    public GameObject InformantsNandao;
    public GameObject InformantsPudong;
    public GameObject InformantsZhabei;
    public GameObject InformantsXiaoshadu;
    public GameObject IntroduceToHuangJinrong;
    public GameObject Recruthuanghenchmen;
    public GameObject GreenGangHenchmen;
    public GameObject DrinkRosterBlood;
    public GameObject AcheterArmesGreenGang;
    public GameObject MassacreCommunistes;
    public GameObject HighLife;
    #endregion

    #region Precinct, Casernes & Arsenaux
    /// <summary>
    /// Seventeen GameObject fields, CorrompreArme through PurgePolice, form one block with no inner
    /// spacing. The Inspector order is the declaration order, and inserting a field anywhere shifts
    /// the rest down without affecting stored values.
    /// </summary>
    [Header("Precinct, Casernes & Arsenaux")]
    [Space(10)]
    public GameObject CorrompreArme; // Commune khakis & gendarmes
    public GameObject ScoutPlace;
    public GameObject InformantsArsenal;
    public GameObject PoliticalPropaganda;
    public GameObject StealRifles;
    public GameObject InformantPoliceStation;
    public GameObject ApproachHuangpuGunboats;
    public GameObject CorruptSailors;
    public GameObject NegociateWithAdmiral;
    public GameObject InspectGarrison;
    public GameObject SanctionsGarrison;
    public GameObject SackGarrisonCommander;
    public GameObject InspectPrecinct;
    public GameObject PrimeMauserHolders;
    public GameObject GreenGangDetectives;
    public GameObject CooperatePolice;
    public GameObject PurgePolice;
    #endregion

    #region Actions communes à beaucoup d'Associations
    /// <summary>
    /// Seventeen fields sit under this Header, FoundAssociation to PlaceInformants.
    /// RecruterPartisansMoyen and RecruterPartisansPeu differ only by suffix, yet they are
    /// independent slots that can point to different objects.
    /// </summary>
    [Header("Actions communes à beaucoup d'Associations")]
    [Space(10)]
    public GameObject FoundAssociation;
    public GameObject CreerDissentions;
    public GameObject Dazibao;
    public GameObject Ecouterrevendications;
    public GameObject EmbaucherPartisansMoyen;
    public GameObject Entrisme;
    public GameObject InviterPotes;
    public GameObject LeverFondsMoyen;
    public GameObject Militer;
    public GameObject ParticiperFedSalutNat;
    public GameObject PorterRevendications;
    public GameObject Radicaliser;
    /// <summary>
    /// C# identifiers are case-sensitive, so code must spell this field recommandationFedSalutNat,
    /// with a lowercase first letter unlike its neighbours.
    /// </summary>
    public GameObject recommandationFedSalutNat;
    public GameObject RecruterPartisansMoyen;
    public GameObject RecruterPartisansPeu; // Commune Poste de Police & Arsenal
    public GameObject SensibilisationPolitique;
    public GameObject PlaceInformants;
    #endregion

    #region Gouvernement Municipal de Shanghai & Chambre de Commerce
    /// <summary>
    /// Sixteen fields follow this Header in one block, CreateprovisionalMunicipality to
    /// TakeShanghaiChamberLeadership. The region and Header names match here, but either can change
    /// without touching stored data, since storage follows field names only.
    /// </summary>
    [Header("Gouvernement Municipal de Shanghai & Chambre de Commerce")]
    [Space(10)]
    public GameObject CreateprovisionalMunicipality;
    public GameObject PickGovMember;
    public GameObject PromotePeoplesAssemblee;
    public GameObject BribeProvisionalGov;
    public GameObject ConcessionsGovProvisoir;
    public GameObject RenouerContactWesternHills;
    public GameObject AssocierLiberationShanghai;
    public GameObject RallyMerchants;
    public GameObject LegalBusinesses;
    public GameObject FoundZhonghuiBank;
    public GameObject DoingBusiness;
    public GameObject OpiumDen;
    public GameObject ProvisionalCommissionAdvisors;
    public GameObject ProvisionalCommissionSeat;
    public GameObject ShandongPaperMoney;
    public GameObject TakeShanghaiChamberLeadership;
    #endregion

    #region Create Units
    /// <summary>
    /// Only FormerMilice and NRAirregularMilitia sit under this Header, so the block is two fields
    /// long. Any field declared after them and before the next Header joins this block.
    /// </summary>
    [Header("Create Units")]
    [Space(10)]
    public GameObject FormerMilice;
    public GameObject NRAirregularMilitia;
    #endregion

    #region Old discarded actions
    [Header("Old discarded actions")]
    [Space(10)]
    public GameObject JouerTigreCouche;
    public GameObject RecrutercooliesBund;
    public GameObject EmbarquerPourCanton;
    #endregion

    #region Canton &  Hong Kong Actions
    /// <summary>
    /// This Header covers more than its own region. The three regions after this one declare only
    /// Space attributes, so in the Inspector their fields appear under this same label, separated
    /// by 10-pixel gaps, until the List of PJs Header.
    /// </summary>
    [Header("Canton &  Hong Kong Actions")]
    [Space(10)]
    public GameObject CanvassBoardingHouses;
    public GameObject SpreadingBranches;
    public GameObject CultivateTriadsLinks;
    public GameObject AssassinateHostileUnionBosses;
    public GameObject EntertainmentSociety;
    public GameObject WorkerHousingGuangzhou;
    public GameObject SendDelegatesGuangzhou;
    public GameObject TerrorizeReluctantWorkers;
    public GameObject StrikeCommitteeBureaucracy;
    public GameObject OrganizedArmedPicketCorps;
    public GameObject MobilizeHongKongGuangzhouPickets;
    public GameObject FinanceCommittee;
    public GameObject CommitteeSecretariat;
    public GameObject OrganizeStrikersAccomodation;
    public GameObject TemporaryStrikeCommittee;
    public GameObject BuyaGun;
    public GameObject BuyRiflesCargo;
    public GameObject Charity;
    public GameObject HongKongFoodRelief;
    public GameObject CounterPropaganda;
    /// <summary>
    /// ExplosiveWorkshopHongKong is a separate slot from ExplosiveWorkshop in the planning block. A
    /// class may not declare two members with one name, even across partial declarations, so the
    /// suffix is what lets both exist.
    /// </summary>
    public GameObject ExplosiveWorkshopHongKong;
    public GameObject MakeABomb;
    public GameObject CantonArmoredTrain;
    public GameObject KominternMilitaryCommittee;
    public GameObject KominternPoliticalCommittee;
    public GameObject KominternPropagandaDepartement;
    public GameObject MoreAdvisors;
    public GameObject MoreFunds;
    public GameObject MoreWeapons;
    public GameObject PromoteSunyatsenistSociety;
    public GameObject PromoteUnionMilitaryYouth;
    public GameObject RequestSovietniki;
    public GameObject RequestFunds;
    public GameObject RequestWeapons;
    public GameObject RequestMoreBudget;
    public GameObject ShameenBlockade;
    public GameObject ShameenIncident;
    public GameObject StrikeCommitteeBranch;
    public GameObject UnifyCantonChambersOfCommerce;
    public GameObject WesternHillCongress;
    /// <summary>
    /// GMDNationalGovernment is a plain GameObject slot. It is a separate member from the GMD
    /// FactionManager field and from the GovernmentManager fields declared further down.
    /// </summary>
    public GameObject GMDNationalGovernment;
    #endregion

    #region Guangzhou 1920 Government
    /// <summary>
    /// This Space(10) is the only decoration on Guangzhou1920Government. It opens a new visual
    /// block of eight fields, ending at SunDismissChen, that still sits under the Header declared
    /// above CanvassBoardingHouses.
    /// </summary>
    [Space(10)]
    public GameObject Guangzhou1920Government;
    public GameObject DiscussNewGovernment;
    public GameObject Bribe1920ParliamentMembers;
    public GameObject TraitorAnnihilationCorps;
    public GameObject AmbushParliamentaryOpponents;
    public GameObject NorthernExpedition1920;
    /// <summary>
    /// The trailing note on SunPrintPaperMoney exists only in source. The field itself is an
    /// ordinary GameObject reference, assigned in the Inspector like its neighbours.
    /// </summary>
    public GameObject SunPrintPaperMoney; // Currency manager
    public GameObject SunDismissChen;
    #endregion

    #region Plan Defeat Sun Yat-Sen
    /// <summary>
    /// Two Space(10) gaps split this region into two blocks. The first has seven fields,
    /// ForeignLanguageSchool to FundChineseCCP; the second has two, PurgeNRA and
    /// NorthenExpedition1925launch.
    /// </summary>
    [Space(10)]
    public GameObject ForeignLanguageSchool;
    public GameObject SentYoungsToRussiaForeignLanguageSchool;
    public GameObject SocialistYouthLeague;
    public GameObject InformationAndAgitationSection;
    public GameObject OrganizationSection;
    public GameObject TranslateAndPublishMarxistDoctrine;
    public GameObject FundChineseCCP;

    [Space(10)]
    public GameObject PurgeNRA;
    public GameObject NorthenExpedition1925launch;
    #endregion

    #region Canton 1925 Government
    /// <summary>
    /// Nine fields, CantonGeneralPoliticalProgram to CantonAskCashSovietConsulate, form the last
    /// block before the List of PJs Header. They are the final entries drawn under the Canton &amp;
    /// Hong Kong Actions label.
    /// </summary>
    [Space(10)]
    public GameObject CantonGeneralPoliticalProgram;
    public GameObject CantonPropagandasection;
    public GameObject CantonRedFederationOfTradeUnions;
    public GameObject CantonCommitteeMilitaryCommittee;
    public GameObject CantonClandestinePeasantSchools;
    public GameObject DistrictsMilitaryCommitee;
    public GameObject CantonRallyGarrison;
    public GameObject CantonUprising;
    public GameObject CantonAskCashSovietConsulate;
    #endregion

    #region Listes des PJs
    /// <summary>
    /// The Header sits on Personnages, a GameObject, while the Space(3) two lines down decorates
    /// NiuYongjian. The notes on those Space lines mark where the PnjManager list begins only in
    /// source.
    /// </summary>
    [Header("List of PJs")]
    [Space(10)] // Jiangsu CCP
    public GameObject Personnages;

    // L'insurrection de Shanghai ///////////////////////////
    [Space(3)] // Commercial Press
    public PnjManager NiuYongjian;
    /// <summary>
    /// Every field from NiuYongjian down to BanditLeader is typed PnjManager, and none has an
    /// initializer. Whatever each one refers to comes only from its own Inspector assignment, read
    /// by field name.
    /// </summary>
    public PnjManager WangShouhua;
    public PnjManager ZhouEnlai;
    public PnjManager DuYuesheng;
    public PnjManager BiShusheng;
    public PnjManager LiBaozhang;
    public PnjManager Borodine;
    public PnjManager LuoYinong;
    public PnjManager ZhaoShiyan;
    public PnjManager Voitinsky;
    public PnjManager BaiChongxi;
    public PnjManager YuQiaqing;
    public PnjManager JiangJieshi;
    public PnjManager HuangJinrong;
    public PnjManager ZhangXiaolin;
    public PnjManager EtienneFiori;
    public PnjManager FuXiaoan;
    public PnjManager SunChuanfang;
    public PnjManager ZhangZongchang;
    public PnjManager WuZhihui;
    public PnjManager YangHu;
    public PnjManager TangJiyao;
    public PnjManager LongYun;
    public PnjManager HuRuoyu;
    public PnjManager ZhangBanghan;
    public PnjManager LuRongting;
    public PnjManager TanHaoming;
    public PnjManager ShenHongying;
    public PnjManager LiZongren;
    public PnjManager HuangShaohong;
    public PnjManager LiaoZhongkai;
    public PnjManager WangJingwei;
    public PnjManager MaChaojun;
    public PnjManager SunFo;
    public PnjManager HuHanmin;
    public PnjManager LinSen;
    public PnjManager XuChongzhi;
    public PnjManager EugeneChen;
    public PnjManager TVSoong;
    public PnjManager DaiJitao;
    public PnjManager DengBenYin;
    public PnjManager WangTianpei;
    public PnjManager PengHanzhang;
    public PnjManager ZhouXicheng;
    public PnjManager ChenJiongming;
    public PnjManager HongZhaolin;
    public PnjManager LinHu;
    public PnjManager MaYuhang;
    public PnjManager ChenDuxiu;
    public PnjManager Galen;
    public PnjManager SuZhaozheng;
    public PnjManager DengZhongxia;
    public PnjManager ChenYannian;
    public PnjManager LiSen;
    public PnjManager TanPingshan;
    public PnjManager LuoQiyuan;
    public PnjManager PengPai;
    public PnjManager MaoZedong;
    public PnjManager YangXimin;
    public PnjManager LiuZhenhuan;
    public PnjManager EdwardStubbs;
    public PnjManager XuDonghai;
    public PnjManager TanYankai;
    public PnjManager ShenBaofan;
    public PnjManager YuanZuming;
    public PnjManager TangShengzhi;
    public PnjManager ZhaoHengti;
    public PnjManager OuyangQiupu;
    public PnjManager GuoLiang;
    public PnjManager LiuWendao;
    public PnjManager XiaXi;
    public PnjManager HeYaozu;
    public PnjManager YeKaixin;
    public PnjManager YeTing;
    public PnjManager LiJishen;
    public PnjManager LiHouji;
    public PnjManager LiFulin;
    public PnjManager MoRongxin;
    public PnjManager HuangMingtang;
    public PnjManager ChenBingkun;
    public PnjManager YeJu;
    public PnjManager DengKeng;
    public PnjManager MaJunwu;
    public PnjManager WangWenhua;
    public PnjManager LuTao;
    public PnjManager HeYingqin;
    public PnjManager GuZhenglun;
    public PnjManager LiuXianshi;
    public PnjManager XiongKewu;
    public PnjManager LiuCunhou;
    public PnjManager LuChao;
    public PnjManager LiuXiang;
    public PnjManager GuPinzhen;
    public PnjManager WuXuexian;
    public PnjManager ChenGuangyuan;
    public PnjManager LiGenyuan;
    public PnjManager LiLiejun;
    public PnjManager TangShaoyi;
    public PnjManager WuTingfang;
    public PnjManager ChengQian;
    // La Tchekha & Targets for Grand Rallies
    public PnjManager SunYatSen;
    public PnjManager MaximiliandeColbert;
    public PnjManager WuPeifu;
    public PnjManager YuYouren;
    public PnjManager HuJingyi;
    public PnjManager GuoJian;
    public PnjManager ChenShufan;
    public PnjManager LiTiancai;
    public PnjManager YangSen;
    public PnjManager WangZhanyuan;
    /// <summary>
    /// Space(2) is the smallest gap in this list. The groups it opens read as thin separations
    /// inside the long PnjManager column, and the text after // on these Space(2) lines appears
    /// only in source.
    /// </summary>
    [Space(2)] // Boss de l'attaque du 13 août 1927 : Hu Ruoyu
    public PnjManager WangXijiu;
    public PnjManager LiuQingtai;
    public PnjManager YuanJadeEmperor;
    public PnjManager ChangSpiritSoldiers;
    [Space(2)] // Boss de l'attaque du 20 octobre 1926 : Chen Youjun
    public PnjManager XiaoYaonan;
    public PnjManager ZhaoTi;
    public PnjManager CaoKun;
    public PnjManager FengYuxiang;
    public PnjManager YanXiangwen;
    public PnjManager LiShucheng;
    [Space(2)] // Boss de la Milice : Hu Jingyi
    public PnjManager HeLong;
    public PnjManager ZhuDe;
    public PnjManager LiuBocheng;
    public PnjManager LiLisan;
    public PnjManager LuYongxiang;
    public PnjManager YanXishan;
    public PnjManager HHKung;
    public PnjManager ZhaoDaiwen;
    public PnjManager NanGuixin;
    public PnjManager ZhangWensheng;
    public PnjManager ZhouDenghao;
    [Space(2)] // Boss de l'attaque du 21 juin 1927 : Hu Jingyi
    public PnjManager JinYunpeng;
    public PnjManager XuShichang;
    public PnjManager YanHuiqing;
    public PnjManager ZhangZhitan;
    public PnjManager ZhouZiqi;
    public PnjManager YeGongchuo;
    public PnjManager DongKang;
    public PnjManager QiYaoshan;
    public PnjManager GaoLingqian;
    public PnjManager CaiChengxun;
    [Space(2)] // Boss de l'attaque du 18 janvier 1928 : Chen Xiucheng
    public PnjManager LiChun;
    public PnjManager QiXieyuan;
    public PnjManager TianZhongyu;
    public PnjManager JiangGuiti;
    public PnjManager ZhangJinghui;
    public PnjManager ZhangZuolin;
    public PnjManager BaoGuiqing;
    public PnjManager SunLiechen;
    public PnjManager WuJunsheng;
    public PnjManager ZhangXueliang;
    public PnjManager WangYongjiang;
    [Space(2)] // Others Warlords
    public PnjManager Ungern;
    public PnjManager Sipaylov;
    public PnjManager Rezuhin;
    public PnjManager Kazagrandi;
    public PnjManager BogdKhan;
    public PnjManager BayarGun;
    public PnjManager Togtokh;
    public PnjManager ChenYi;
    public PnjManager DamdinSukhbaatar;
    public PnjManager HorloogiynChoybalsan;
    public PnjManager KonstantinNeumann;
    public PnjManager JaLama;
    [Space(2)] // Boss de la Commune de Canton
    public PnjManager YangMingzhai;
    public PnjManager WangJinmei;
    public PnjManager ZhangGuotao;
    public PnjManager ChenGongbo;
    public PnjManager ZhangTailei;
    public PnjManager LiDazhao;
    public PnjManager Maring;
    public PnjManager LiHanjun;
    public PnjManager LiDa;
    public PnjManager YangZengxin;
    public PnjManager MaFuxing;
    public PnjManager MaqsudShah;
    public PnjManager AndreiBakich;
    public PnjManager BorisAnnenkov;
    public PnjManager AlexanderDutov;
    public PnjManager WuTongren;
    public PnjManager MaLin;
    public PnjManager MaTingyu;
    public PnjManager ZhangGuangjian;
    public PnjManager MaFuxiang;
    public PnjManager LuHongtao;
    public PnjManager PeiJianzhun;
    public PnjManager KongFanjin;
    public PnjManager Sobennikov;
    public PnjManager MaShaowu;
    public PnjManager BurhanShahidi;
    public PnjManager Klementiev;
    public PnjManager KasimkhanChanyshev;
    public PnjManager MaQi;
    public PnjManager KluSdes;
    public PnjManager MaWanfu;
    public PnjManager RaloDorje;
    public PnjManager DalaiLama13;
    public PnjManager TsarongDzasa;
    public PnjManager KalonLama;
    public PnjManager Lungshar;
    public PnjManager ChenXialing;
    public PnjManager DuanQirui;
    public PnjManager ChoekyiNyima;
    public PnjManager GrigoriSemenov;
    public PnjManager Puyi;
    /// <summary>
    /// This Space(10) gives a clearly wider break above GongXinzhan than the Space(2) breaks before
    /// it, so the fields from here on stand out as a new group in the Inspector.
    /// </summary>
    [Space(10)] // Boss du gouvernement de Pekin
    public PnjManager GongXinzhan;
    public PnjManager LiSihao;
    public PnjManager WuGuangxin;
    public PnjManager ZhangShizhao;
    public PnjManager XuShiying;
    /// <summary>
    /// FengYuxiang1925 is a separate field from the FengYuxiang slot declared earlier, and the two
    /// may reference different objects. The same holds for ChenGongbo1925, ChenYiZheijiang,
    /// MaoZedong1927, ZhangTailei1927 and YeTing1927 against their unsuffixed counterparts. Member
    /// names must be unique, so the suffix is what allows a second slot.
    /// </summary>
    public PnjManager FengYuxiang1925;
    public PnjManager SongZheyuan;
    public PnjManager YueWeijun;
    public PnjManager SunYue;
    public PnjManager TangYulin;
    public PnjManager ZhangZuoxiang;
    public PnjManager LiJinglin;
    public PnjManager YangYuting;
    public PnjManager ZhengShiqi;
    public PnjManager GuoSongling;
    public PnjManager FangBenren;
    public PnjManager ZhouYinren;
    public PnjManager XiaChao;
    public PnjManager HanYukun;
    public PnjManager LiuZhenhua;
    public PnjManager LouBaixun;
    public PnjManager ZhuHongdeng;
    public PnjManager HanYuming;
    public PnjManager YuZhanghai;
    public PnjManager LiMingzhong;
    public PnjManager KanChaoxi;
    public PnjManager WangYitang;
    // Avant-garde chinoise
    public PnjManager ChenGongbo1925;
    public PnjManager XuQian;
    public PnjManager GuMengyu;
    public PnjManager DengYanda;
    public PnjManager LiuShaoqi;
    public PnjManager ChenYiZheijiang;
    public PnjManager MukdenJapanOfficers;
    public PnjManager HongKongPoliceChief;
    public PnjManager BritishAgentInGuangdong;
    // Grands Chefs du Guangdong
    public PnjManager ZhuPeide;
    public PnjManager ChenMingshu;
    public PnjManager ZhangFakui;
    public PnjManager FanShisheng;
    public PnjManager ZhouFengqi;
    public PnjManager ChenTiaoyuan;
    // Colonels of Guangdong
    public PnjManager LuZhonglin;
    public PnjManager HanFuju;
    public PnjManager ShiYousan;
    public PnjManager LiuYufen;
    public PnjManager ZhengJinsheng;
    public PnjManager ShangZhen;
    public PnjManager DuXigui;
    public PnjManager CaiTinggan;
    public PnjManager GuWeijun;
    public PnjManager JiangTianduo;
    public PnjManager ZhangGuogan;
    public PnjManager LinXianzu;
    public PnjManager ChuYupu;
    public PnjManager ChenJiamo;
    public PnjManager KouYingjie;
    public PnjManager YangRuxuan;
    public PnjManager ZhangZhaojia;
    public PnjManager YangHucheng;
    public PnjManager ZhangZhijiang;
    public PnjManager PengZhen;
    [Space(2)] // Junta 920
    public PnjManager SunDianying;
    public PnjManager YangShuzhuang;
    public PnjManager ZhangRenjie;
    public PnjManager JiJinchun;
    public PnjManager WangWenming;
    public PnjManager LinDaowen;
    public PnjManager ZhangRuji;
    public PnjManager TangJiyu;
    public PnjManager LuHan;
    public PnjManager LiuWenhui;
    public PnjManager DengXihou;
    public PnjManager TianSongyao;
    public PnjManager LiuChengxun;
    public PnjManager LiShen;
    public PnjManager ChenQuzhen;
    // Autres PJs
    public PnjManager ZhouLan;
    public PnjManager JinShuren;
    public PnjManager MaoZedong1927;
    public PnjManager ZhangTailei1927;
    public PnjManager LaiXinhui;
    public PnjManager SunLiangcheng;
    public PnjManager SunLianzhong;
    public PnjManager FangZhenwu;
    public PnjManager ShiJingting;
    public PnjManager LiPinxian;
    public PnjManager HeJian;
    public PnjManager LiuXing;
    public PnjManager ShandongJapanOfficer;
    public PnjManager QuQiubai;
    public PnjManager GuShunzhang;
    public PnjManager DengZihui;
    public PnjManager LinBiao;
    public PnjManager XuHaidong;
    public PnjManager PanFu;
    public PnjManager WangYintai;
    public PnjManager YanZepu;
    public PnjManager HeFenglin;
    public PnjManager YaoZhen;
    public PnjManager YamamotoJotaro;
    // Pivots of Guomindang
    public PnjManager WuDefeng;
    public PnjManager FuXiangyi;
    public PnjManager TanakaGiichi;
    public PnjManager FanYaonan;
    public PnjManager ZhuShaolian;

    // Sichuan thesis
    public PnjManager PengGongda;
    public PnjManager YeTing1927;
    public PnjManager YuanWencai;
    public PnjManager HeinzNeumann;
    public PnjManager MaZhongying;
    public PnjManager LuoMeiji;

    /// <summary>
    /// Space(15) is the widest gap in the PnjManager list. It sets Crowdleaders, HenchmenLeader,
    /// RebelLeader and BanditLeader apart as a final group of four.
    /// </summary>
    [Space(15)]
    public PnjManager Crowdleaders;
    public PnjManager HenchmenLeader;
    public PnjManager RebelLeader;
    public PnjManager BanditLeader;
    #endregion

    #region Units
    /// <summary>
    /// Header and the Space(10) on the next line both apply to MiliceOuvriereCommercialPress, even
    /// though a // line sits between the attributes and the field. Comments do not detach
    /// attributes, which always bind to the next declaration.
    /// </summary>
    [Header("Unités")]
    [Space(10)]
    // Magasins et usines quelconques
    public UniteCombattante MiliceOuvriereCommercialPress;
    /// <summary>
    /// Past its opening Header and Space(10), the units region declares no spacing attribute. Every
    /// UniteCombattante field appears in one continuous Inspector list, and its many // group
    /// labels show only in source.
    /// </summary>
    public UniteCombattante MiliceOuvriereZhabei;
    public UniteCombattante MiliceOuvriereXiaoshadu;
    public UniteCombattante MiliceRevolutionnaireNandao;
    public UniteCombattante MiliceOuvriereToyoda;
    public UniteCombattante MiliceOuvriereNagaiWata;
    public UniteCombattante MiliceOuvriereBAT;
    public UniteCombattante MiliceOuvrierePudong;
    public UniteCombattante MiliceOuvriereTramwayShanghai;
    public UniteCombattante GareNordShanghaiPickets;
    public UniteCombattante MiliceOuvriereTravailleursMarins;
    public UniteCombattante ShanghaiUprisingMobXiaoxadu;
    public UniteCombattante ShanghaiUprisingMobNandao;
    public UniteCombattante ShanghaiUprisingMobPudong;
    public UniteCombattante ShanghaiUprisingMobZhabei;
    // Garnisons Faction GMD
    public UniteCombattante ShanghaiMerchantMilitia;
    /// <summary>
    /// GarnisonShanghai_1 to GarnisonShanghai_6 and GarnisonShanghai_TrainBlinde are seven
    /// independent fields, not an array. Reading them in order means naming each one, and adding a
    /// seventh numbered slot needs its own declaration.
    /// </summary>
    public UniteCombattante GarnisonShanghai_1;
    public UniteCombattante GarnisonShanghai_2;
    public UniteCombattante GarnisonShanghai_3;
    public UniteCombattante GarnisonShanghai_4;
    public UniteCombattante GarnisonShanghai_5;
    public UniteCombattante GarnisonShanghai_6;
    public UniteCombattante GarnisonShanghai_TrainBlinde;
    // Garnisons Faction Japon
    public UniteCombattante JapanNavy_Shanghai_1;
    public UniteCombattante ShanghaiJapanThugs1;
    // Garnisons Faction Green Gang
    public UniteCombattante ThugsPoliceNandao;
    public UniteCombattante ThugsPoliceZhabei;
    public UniteCombattante ThugsPolicePudong;
    // Garnisons Faction Police
    public UniteCombattante PoliceShanghaiWusong;
    public UniteCombattante PoliceArsenal;
    public UniteCombattante PolicePudong;
    public UniteCombattante PoliceZhabei;
    // Garnisons Faction Sun Chuan Fang
    public UniteCombattante XueYue1stDiv_1;
    public UniteCombattante XueYue1stDiv_2;
    public UniteCombattante FirstCie26armyA;
    public UniteCombattante FirstCie26armyB;
    // Garnisons Faction Britanique & Russie
    public UniteCombattante UK_Shanghai_1;
    public UniteCombattante UK_Shanghai_2;
    public UniteCombattante UK_Shanghai_3;
    public UniteCombattante UK_Shanghai_4;
    public UniteCombattante UK_Shanghai_5;
    public UniteCombattante UK_Shanghai_6;
    public UniteCombattante UK_Shanghai_7;
    public UniteCombattante UK_Shanghai_8;
    public UniteCombattante UK_Shanghai_9;
    public UniteCombattante UK_Shanghai_10;
    public UniteCombattante UK_Shanghai_11;
    /// <summary>
    /// JapanNavy_Shanghai_2 sits after the UK fields, while JapanNavy_Shanghai_1 is declared much
    /// earlier. Suffix numbers need not follow declaration order, and the Inspector places each
    /// field only by its declaration order.
    /// </summary>
    public UniteCombattante JapanNavy_Shanghai_2;
    public UniteCombattante USmarinesShanghai1;
    // Garnisons Faction Green Gang
    public UniteCombattante ThugsGreengangA;
    public UniteCombattante ThugsGreengangB;
    public UniteCombattante ThugsGreengangC;
    public UniteCombattante ThugsGreengangD;
    // Brigands
    public UniteCombattante Yunnan1;
    public UniteCombattante Yunnan2;
    public UniteCombattante Yunnan3;
    public UniteCombattante Yunnan4;
    public UniteCombattante BanditsYunnan;
    // Multipart Brigand
    public UniteCombattante GuizhouArmyA;
    public UniteCombattante GuizhouArmyB;
    public UniteCombattante GuizhouArmyC;
    public UniteCombattante RebelsMystiqueGuizhouA;
    public UniteCombattante RebelsMystiqueGuizhouB;
    public UniteCombattante RebelsMystiqueGuizhouD;
    public UniteCombattante RebelsMystiqueGuizhouE;
    // Garnisons Faction Guangxi
    public UniteCombattante OldGuangxi1;
    public UniteCombattante OldGuangxi2;
    public UniteCombattante ZhuangSelfDefenceArmy;
    public UniteCombattante ArmyShenHongying1;
    public UniteCombattante NewGuangxiArmy1;
    public UniteCombattante NewGuangxiArmy2;
    public UniteCombattante NewGuangxiArmy3;
    public UniteCombattante BanditsGuangxi1;
    public UniteCombattante BanditsGuangxi2;
    // Garnisons Faction GMD
    public UniteCombattante WhampoaTrainingBataillions;
    public UniteCombattante GMDCantonArmy;
    public UniteCombattante GMDCantonHunanArmy;
    // Garnisons Gouvernement Nationaliste
    public UniteCombattante GuangdongArmy1;
    public UniteCombattante GuangdongArmy2;
    public UniteCombattante YangXiminArmy;
    public UniteCombattante LiuZhenhuanArmy;
    public UniteCombattante SouthGuangdongArmyA;
    public UniteCombattante SouthGuangdongArmyB;
    public UniteCombattante SouthGuangdongArmyC;
    public UniteCombattante SouthGuangdongArmyD;
    public UniteCombattante SouthGuangdongArmyE;
    // Brigands
    public UniteCombattante GuangdongPirate1;
    public UniteCombattante GuangdongPirate2;
    public UniteCombattante GuangdongPirate3;
    public UniteCombattante GuangdongBanditA;
    public UniteCombattante GuangdongBanditB;
    // Garnisons Faction Hunan
    public UniteCombattante TangShengzhi4thDivision;
    public UniteCombattante HunanDiv1;
    public UniteCombattante HunanDiv2;
    public UniteCombattante HunanDiv3;
    public UniteCombattante Hunan1920A;
    public UniteCombattante Hunan1920B;
    public UniteCombattante Hunan1920C;
    public UniteCombattante BanditsHunan6;
    public UniteCombattante NRAArmyElements7th;
    // Garnisons NRA
    public UniteCombattante NRAArmy4;
    public UniteCombattante NRAArmy7;
    public UniteCombattante NRAArmy9;
    public UniteCombattante NRAArmy10;
    public UniteCombattante YeTingIndependentRegiment;
    // Garnisons Faction Wu Peifu
    public UniteCombattante HunanWuPeifuReinforts1;
    public UniteCombattante HunanWuPeifuReinforts2;
    // Garnisons Faction Anhui
    public UniteCombattante FujianAnhuiGarrison1;
    public UniteCombattante FujianAnhuiGarrison2;
    public UniteCombattante FujianAnhuiGarrison3;
    public UniteCombattante FuJun;
    public UniteCombattante Guangdong3rdArmy;
    public UniteCombattante Guangdong2ndArmy;
    public UniteCombattante Guangdong2ndArmyB;
    // Garnisons Faction Guangxi
    public UniteCombattante GuangxiArmyinGuangdong;
    public UniteCombattante Guangdong4thArmy;
    public UniteCombattante OldGuangxi3;
    public UniteCombattante OldGuangxi4;
    public UniteCombattante OldGuangxi5;
    public UniteCombattante OldGuangxi6;
    public UniteCombattante OldGuangxi6ModelBataillon;
    // Garnisons Gouvernement Nationaliste
    public UniteCombattante Chen1920GuangdongArmy1;
    public UniteCombattante Chen1920GuangdongArmy2;
    public UniteCombattante Chen1920GuangdongArmy3;
    public UniteCombattante Chen1920GuangdongArmy4;
    // Garnisons Faction Li Cun Hou
    public UniteCombattante LiCunhouBanditArmy;
    public UniteCombattante LiCunhouArmy;
    // Garnisons Faction Xiong Kewu
    public UniteCombattante XiongKewuArmy;
    public UniteCombattante XiongKewuMilitias;
    // Garnisons Faction Liu Xiang
    public UniteCombattante LiuXiangArmy;
    public UniteCombattante LiuXiangMilitia;
    // Garnisons Faction Guizhou
    public UniteCombattante GuizhouArmyInSicuanA;
    public UniteCombattante GuizhouArmyInSicuanB;
    // Garnisons Faction Lu Chao
    public UniteCombattante LuChaoArmy;
    // Garnisons Faction Yunnan
    public UniteCombattante YunnanArmyInSichuanA;
    public UniteCombattante YunnanArmyInSichuanB;
    // Brigands
    public UniteCombattante RebelsMystiqueSichuanA;
    public UniteCombattante BanditsSichuanA;
    public UniteCombattante BanditsSichuanB;
    public UniteCombattante BanditsSichuanC;
    public UniteCombattante BanditsYunnanB;
    public UniteCombattante BanditsYunnanC;
    public UniteCombattante YangSenArmy;
    public UniteCombattante Jiangxi1920A;
    public UniteCombattante Jiangxi1920B;
    public UniteCombattante BanditsJiangxiA;
    public UniteCombattante BanditsJiangxiB;
    public UniteCombattante BanditsJiangxiC;
    public UniteCombattante BanditsJiangxiD;
    public UniteCombattante YunnanArmyinGuangdongA;
    public UniteCombattante YunnanArmyinGuangdongB;
    public UniteCombattante YueyangZhiliGarrison;
    public UniteCombattante NationPacifyingArmyA;
    public UniteCombattante NationPacifyingArmyB;
    public UniteCombattante ShaanxiPeopleArmyA;
    public UniteCombattante ShaanxiPeopleArmyB;
    // Garnisons Faction Chen Shufan
    public UniteCombattante ShaanxiArmyChenSufan;
    public UniteCombattante ShaanxiArmyChenSufanB;
    // Garnisons Faction Warlord Spirit Soldiers
    public UniteCombattante SpiritSoldiersA;
    public UniteCombattante SpiritSoldiersB;
    public UniteCombattante LiTiancaiArmyA;
    public UniteCombattante LiTiancaiArmyB;
    public UniteCombattante LiTiancaiArmyC;
    // Garnisons Faction Wu Peifu
    public UniteCombattante ZhiliDivision20;
    public UniteCombattante ZhiliDivision2;
    public UniteCombattante ZhiliDivision3;
    public UniteCombattante GuangzhouHongKongPickets;
    public UniteCombattante ZhiliDivision25;
    public UniteCombattante ZhiliBrigade16;
    // Brigands
    public UniteCombattante BanditsHubeiA;
    public UniteCombattante BanditsHubeiB;
    public UniteCombattante BanditsHubeiC;
    public UniteCombattante BanditsHenanA;
    public UniteCombattante BanditsHenanB;
    public UniteCombattante BanditsHenanC;
    public UniteCombattante BanditsShaanxiA;
    public UniteCombattante BanditsShaanxiB;
    public UniteCombattante YellowWaySociety;
    public UniteCombattante HunanWorkers;
    // Garnisons Faction Shan Xi
    public UniteCombattante BanditsShanxiA;
    public UniteCombattante BanditsShanxiB;
    public UniteCombattante BanditsShanxiC;
    public UniteCombattante ShanxiArmyA;
    public UniteCombattante ShanxiArmyB;
    public UniteCombattante BanditsZhejiangA;
    public UniteCombattante BanditsZhejiangB;
    public UniteCombattante ZhejiangArmyA;
    public UniteCombattante ZhejiangPirate1;
    public UniteCombattante ZhejiangPirate2;
    public UniteCombattante RebelsAhnuiA;
    public UniteCombattante RebelsAhnuiB;
    public UniteCombattante BanditsAnhuiA;
    public UniteCombattante BanditsAnhuiB;
    // Garnisons Faction Sun Chuanfang
    public UniteCombattante AnhuiZhiliA;
    public UniteCombattante AnhuiZhiliB;
    public UniteCombattante ZhiliGarrisonSuiyuan;
    public UniteCombattante ZhiliDivision6;
    public UniteCombattante BanditsShandongA;
    public UniteCombattante BanditsShandongB;
    public UniteCombattante ShandongArmy;
    public UniteCombattante ShandongArmyB;
    public UniteCombattante RedFlagShandong;
    public UniteCombattante ZhiliArmyA;
    public UniteCombattante BeijingZhiliGarrison;
    // Pekin
    public UniteCombattante GarrisonRehe;
    // Garnisons Faction Zhang Zuolin
    public UniteCombattante FengtianArmyA;
    public UniteCombattante ChaharArmy;
    public UniteCombattante FengtianArmyB;
    public UniteCombattante FengtianArmyC;
    public UniteCombattante BanditsLiaoningA;
    public UniteCombattante BanditsLiaoningB;
    public UniteCombattante BanditsLiaoningC;
    public UniteCombattante FengtianArmyJilin;
    public UniteCombattante BanditsJilinA;
    public UniteCombattante FengtianArmyHeilongiangA;
    public UniteCombattante FengtianArmyHeilongiangB;
    public UniteCombattante BanditsHeilongjiangA;
    public UniteCombattante BanditsHeilongjiangB;
    public UniteCombattante BanditsHeilongjiangC;
    // Garnisons Faction Ungern
    public UniteCombattante AsianCavalryDivision;
    public UniteCombattante KazagrandiDetachment;
    public UniteCombattante BayarGunRebels;
    // Garnisons Faction Northern Frontier Army
    public UniteCombattante NorthFrontierArmyA;
    public UniteCombattante NorthFrontierArmyB;
    public UniteCombattante NorthFrontierArmyC;
    public UniteCombattante NorthFrontierArmyD;
    public UniteCombattante MongolPeopleArmyA;
    public UniteCombattante MongolPeopleArmyB;
    public UniteCombattante RedArmyA;
    // Garnisons Faction Ja Lama
    public UniteCombattante JaLamaRebels;
    // Garnisons Faction Tuva
    public UniteCombattante RedPartisansTuva;
    // Garnisons Faction du Japon
    public UniteCombattante JapanHarbin;
    // Garnisons Faction Tibet
    public UniteCombattante TibetanBogdGuard;
    // Garnisons Faction Yang Zengxin
    public UniteCombattante XinjiangArmyA;
    public UniteCombattante XinjiangArmyB;
    // Garnisons Faction Ma Enliang
    public UniteCombattante MaFuxingArmy;
    // Garnisons Faction Kumul Khanate
    public UniteCombattante HamiKhanateArmy;
    // Garnisons Faction Orenburg White Russian Cossacks
    public UniteCombattante OrenburgWhiteRussiansA;
    public UniteCombattante OrenburgWhiteRussiansB;
    // Garnisons Faction Wu Tongren
    public UniteCombattante WuTongrenArmyA;
    // Garnisons Faction Ma Lin Qi
    public UniteCombattante MaLinArmyA;
    public UniteCombattante MaTingyuArmyA;
    // Garnisons Faction Ma Anliang
    public UniteCombattante ZhangGuangjianArmyA;
    public UniteCombattante ZhaowuArmy;
    // Garnisons Faction Ma Fuxiang
    public UniteCombattante MaFuxiangArmy;
    // Garnisons Faction Lu Hongtao
    public UniteCombattante LuHongtaoArmyA;
    // Garnisons Faction Pei Jian
    public UniteCombattante PeiJunArmy;
    // Garnisons Faction Kong Fanjin
    public UniteCombattante KongFanjinArmy;
    // Garnisons Faction Oirat
    public UniteCombattante OiratRebels;
    // Garnisons Faction Qinghai
    public UniteCombattante RedArmy3rdcavdiv;
    public UniteCombattante RedArmy2ndRifle;
    public UniteCombattante QinghaiArmyA;
    public UniteCombattante QinghaiArmyB;
    public UniteCombattante QinghaiArmyC;
    public UniteCombattante GolokRaidersA;
    public UniteCombattante TibetanBandits;
    public UniteCombattante BanditsMongolsQinghai;
    public UniteCombattante BanditsQinghaiB;
    public UniteCombattante PowoWarriors;
    // Tibet
    public UniteCombattante TibetArmyA;
    public UniteCombattante TibetArmyB;
    public UniteCombattante ChenXialingArmy;
    public UniteCombattante TibetArmyC;
    // Gouvernement de Beijing
    public UniteCombattante Fengtian1925ArmyGuo;
    public UniteCombattante Fengtian1925ArmyLi;
    public UniteCombattante Fengtian1925ArmyYang;
    public UniteCombattante Fengtian1925ZhangZ;
    public UniteCombattante SecondGuominjunA;
    public UniteCombattante SecondGuominjunB;
    public UniteCombattante SecondGuominjunC;
    // Feng Yuxiang
    public UniteCombattante ThirdGuominjun;
    public UniteCombattante Guominjun11div;
    public UniteCombattante FirstGuominjun;
    public UniteCombattante FirstGuominjunCavalry;
    public UniteCombattante GuominjunSuiyuan;
    public UniteCombattante Guominjun6thDiv;
    // Han Yukun
    public UniteCombattante HanYukunArmy;
    public UniteCombattante ZhensongArmyA;
    public UniteCombattante ZhensongArmyB;
    public UniteCombattante HeveanlyGateA;
    public UniteCombattante HeveanlyGateB;
    public UniteCombattante RedSpearsA;
    public UniteCombattante RedSpearsB;
    // Wu Peifu
    public UniteCombattante WuPeifuHubeiArmy;
    public UniteCombattante WuPeifuHubeiArmyAnhui;
    public UniteCombattante QiXieyuanRemnantArmy;
    // Sun Chuan Fang
    public UniteCombattante Sun4thArmy;
    public UniteCombattante SunChanfangJiangxiArmy;
    public UniteCombattante SunChanfangZheijiangArmy;
    public UniteCombattante SunChanfangFujianArmy;
    public UniteCombattante SunChanfangJiangxiArmyB;
    // Anhui Clique Army
    public UniteCombattante Anhui1925Armee;
    // Shandong Clique Army
    public UniteCombattante ShandongArmy1925;
    public UniteCombattante ShandongArmy1925B;
    public UniteCombattante BigSwordsA;
    public UniteCombattante BigSwordsB;
    public UniteCombattante BritishExpeditionaryCorps;
    public UniteCombattante JapanMukden;
    public UniteCombattante BanditsHunan3;
    // National Revolutionnary Army
    public UniteCombattante NRA1;
    /// <summary>
    /// NRA1 to NRA8 here, and NRA10, NRA14, NRA16, NRA17, NRA20, NRA25, NRA26 and NRA40 elsewhere
    /// in the region, are unrelated fields to the compiler. Each number is part of a name, not an
    /// index, so missing numbers in the series leave nothing empty.
    /// </summary>
    public UniteCombattante NRA2;
    public UniteCombattante NRA3;
    public UniteCombattante NRA4;
    public UniteCombattante NRA5;
    public UniteCombattante NRA6;
    public UniteCombattante NRA7;
    public UniteCombattante NRA8;
    public UniteCombattante SunChanfangFujianArmyA;
    public UniteCombattante SunChanfangFujianArmyB;
    public UniteCombattante SunChanfangFujianArmyC;
    public UniteCombattante SunChanfangFujianArmyD;
    public UniteCombattante SunChanfang12DIv;
    // Autres Clique & Redspears
    public UniteCombattante WuPeifuHenanArmy;
    public UniteCombattante RedSpearsC;
    public UniteCombattante GuominjunInGansu;
    public UniteCombattante ShanxiArmySuiyuanA;
    public UniteCombattante ShanxiArmySuiyuanB;
    public UniteCombattante ShanxiArmyC;
    // Zhang Zhaojia
    public UniteCombattante ZhangZhaojiaArmy;
    public UniteCombattante GuominjunralliedCavalry;
    public UniteCombattante BatteredGuominjun;
    public UniteCombattante ZhensongArmyC;
    public UniteCombattante ZhensongArmyD;
    public UniteCombattante WuPeifuHenanArmy1926;
    public UniteCombattante SunChanfangZheijiangArmyB;
    public UniteCombattante SunChanfangAnhuiArmy;
    public UniteCombattante SunChanfangAnhuiArmyB;
    public UniteCombattante ShanghaiGarrison1926;
    public UniteCombattante ShandongArmyA;
    public UniteCombattante ShandongArmyC;
    // Zhang Zongchang
    public UniteCombattante ZhangZongchangZhiliArmy;
    public UniteCombattante ZhangZongchangZhiliArmyB;
    public UniteCombattante ZhangZongchangZhiliArmyC;
    // Zhang Zuolin
    public UniteCombattante FengtianArmy1926;
    public UniteCombattante FengtianArmy1926B;
    public UniteCombattante WuPeifuHenanArmy1926B;
    // Shanghai 1926
    public UniteCombattante UK_ShanghaiMunicipalPoliceA;
    public UniteCombattante UK_ShanghaiMunicipalPoliceB;
    public UniteCombattante UK_ShanghaiMunicipalPoliceC;
    // Troupes de l'anguojun en 1926-1927
    public UniteCombattante AnguojunShandongA;
    public UniteCombattante AnguojunShandongB;
    public UniteCombattante AnguojunShandongATrain;
    public UniteCombattante JapanQingdaoA;
    public UniteCombattante JapanQingdaoB;
    public UniteCombattante JapanQingdaoC;
    // Clique Sichuanaise
    public UniteCombattante ArmeeTangJiyuA;
    public UniteCombattante ArmeeTangJiyuB;
    public UniteCombattante ArmeeZhangRuji;
    public UniteCombattante ArmeeHuRuoyu;
    public UniteCombattante NRA16;
    // Troupes de Canton
    public UniteCombattante Guangxi1927A;
    public UniteCombattante Guangxi1927B;
    public UniteCombattante Guangxi1927C;
    public UniteCombattante Guangxi1927D;
    // Troupes du PCC
    // Hailufeng
    public UniteCombattante RedGuardsHailufeng;
    public UniteCombattante NRA25;
    // Armée de Li Shen ( Hainan )
    public UniteCombattante ArmyLiShenA;
    public UniteCombattante HaikouGarrison;
    public UniteCombattante RedGuardsHainan;
    // Unités du Gouvernement de Nanjing (Kuomintang)
    public UniteCombattante Guominjun1stFront;
    public UniteCombattante Guominjun2ndFront;
    public UniteCombattante Guominjun3rdFront;
    public UniteCombattante Guominjun4thFront;
    public UniteCombattante Guominjun5thFront;
    public UniteCombattante Guominjun6thFront;
    public UniteCombattante Guominjun8thFront;
    public UniteCombattante Guominjun9thFront;
    public UniteCombattante Guominjun1stFrontCav;
    // Anguojun
    public UniteCombattante AnguojunHenanA;
    public UniteCombattante AnguojunHenanB;
    public UniteCombattante AnguojunHenanC;
    // NRA & Defeat At Wuhan
    public UniteCombattante NRA13Tang;
    public UniteCombattante NRA8Tang;
    public UniteCombattante NRA12Tang;
    public UniteCombattante NRA30Tang;
    public UniteCombattante GarrisonChangsa;
    public UniteCombattante NRA17Tang;
    // CCP Hubei & Hunan
    public UniteCombattante ArmeeChenQuzhen;
    public UniteCombattante NRA14;
    public UniteCombattante NRA17;
    // GMD Hubei & Hunan
    public UniteCombattante ArmeeLiuChengxunA;
    public UniteCombattante ArmeeLiuChengxunB;
    // Sichuan Warlords
    public UniteCombattante ArmeeLiuChengxunC;
    public UniteCombattante ArmeeLiuWenhuiA;
    public UniteCombattante ArmeeDengXihouA;
    public UniteCombattante ArmeeDengXihouB;
    public UniteCombattante ArmeeTianSongyaoA;
    public UniteCombattante ArmeeTianSongyaoB;
    public UniteCombattante ArmeeLiuWenhuiB;
    // CCP Chunghosan
    public UniteCombattante CCP20Army;
    public UniteCombattante CCP11Army;
    public UniteCombattante CCP9Army;
    // GMD Hubei & Hunan
    public UniteCombattante GMDWuhanNRA4;
    public UniteCombattante GMDWuhanNRA11;
    // CCP Jiangxi
    public UniteCombattante JianGarrison;
    public UniteCombattante NRA10;
    // Jiangxi
    public UniteCombattante NRA37;
    public UniteCombattante NRA35Tang;
    // Guangxi
    public UniteCombattante NRA36Tang;
    public UniteCombattante NRA26;
    // Zheijiang
    public UniteCombattante ZheijiangGarrison;
    /// <summary>
    /// ShanghaiGarrison1927, ShanghaiGarrison1926 and the GarnisonShanghai_ fields are all distinct
    /// slots. Nothing in their declarations groups them, so each must be assigned and read on its
    /// own.
    /// </summary>
    public UniteCombattante ShanghaiGarrison1927;
    public UniteCombattante NRA40;
    // Troupes de l'anguojun
    public UniteCombattante AnguojunZhiliA;
    public UniteCombattante AnguojunZhiliB;
    public UniteCombattante JapanTianjin;
    public UniteCombattante AnguojunJehol;
    public UniteCombattante AnguojunFengtianA;
    public UniteCombattante AnguojunFengtianB;
    public UniteCombattante AnguojunHeilongjiangA;
    public UniteCombattante AnguojunHeilongjiangB;
    public UniteCombattante AnguojunHeilongjiangC;
    public UniteCombattante AnguojunHeilongjiangD;
    public UniteCombattante AnguojunHeilongjiangE;
    public UniteCombattante AnguojunJilinA;
    public UniteCombattante AnguojunJilinB;
    public UniteCombattante AnguojunChahaer;
    public UniteCombattante AnguojunSuiyuan;
    // Troupes exotiques
    public UniteCombattante LabrangFightingMonks;
    public UniteCombattante TibetanCavQinghai;
    public UniteCombattante NRA20;
    // La Commune de Canton
    public UniteCombattante MiliceOuvriereCantonMainGare;
    public UniteCombattante MiliceOuvriereCantonGareSecondaire;
    public UniteCombattante MiliceOuvriereWongshaDistrict;
    public UniteCombattante MiliceOuvriereCantonBundDistrict;
    public UniteCombattante MiliceOuvriereCantonHonanDistrict;
    public UniteCombattante MiliceOuvriereCantonNewCityDistrict;
    public UniteCombattante MiliceOuvriereCantonOldCityDistrict;
    public UniteCombattante MiliceOuvriereCantonXiguanDistricton;
    public UniteCombattante PoliceCantonMainPrecinct;
    public UniteCombattante PoliceCantonBundPoliceStation;
    public UniteCombattante PoliceCantonGovernment;
    public UniteCombattante GarrisonCantonAmmodump;
    public UniteCombattante MechanicUnionsMilitia;
    // Réactions aux actions sur les secteurs à Canton.
    public UniteCombattante CantonUprisingMob;
    public UniteCombattante CantonUprisingMobB;
    public UniteCombattante CantonUprisingMobC;
    // Gouvernement Nationaliste du GMD
    public UniteCombattante GuardsLiJishen;
    public UniteCombattante GuangdongPeasantMilitia;
    public UniteCombattante HorseSwordBrigade;
    public UniteCombattante GuizhouArmyInSichuanC;
    #endregion

    #region Urban Zones for Uprising Management
    /// <summary>
    /// Ten GameObject fields follow this Header, each named with the ZONE_ prefix.
    /// </summary>
    [Header("Urban Zones for Uprising Management")]
    [Space(10)]
    public GameObject ZONE_concessionInternationale;
    public GameObject ZONE_concessionFrancaise;
    public GameObject ZONE_vieilleville;
    public GameObject ZONE_Nandao;
    public GameObject ZONE_Longhua;
    public GameObject ZONE_Pudong;
    public GameObject ZONE_RoutesExterieureEst;
    public GameObject ZONE_Zhabei;
    public GameObject ZONE_RoutesExterieurOuest;
    /// <summary>
    /// Space(5), between the 3 and 10 pixels used elsewhere, sets ZONE_Shameen apart from the nine
    /// ZONE_ fields above it while keeping it under the same Header.
    /// </summary>
    [Space(5)]
    public GameObject ZONE_Shameen;
    #endregion

    #region Provinces
    /// <summary>
    /// Thirty-three Province fields follow in one block, Canton to Tibet, with no inner spacing.
    /// The Inspector lists them in exactly this order.
    /// </summary>
    [Header("Provinces")]
    [Space(10)]
    public Province Canton;
    /// <summary>
    /// The ProvinceSpots field for this name is HongKongDistrict, and for Shanghai it is
    /// ShanghaiVille. A class cannot declare two members with one name, even with different types,
    /// so those suffixes are required.
    /// </summary>
    public Province HongKong;
    public Province Shanghai;
    public Province Shandong;
    public Province Yunnan;
    public Province Guangxi;
    public Province Guangdong;
    public Province Guizhou;
    public Province Hainan;
    public Province Henan;
    public Province Hubei;
    public Province Hunan;
    public Province Fujian;
    public Province Sichuan;
    public Province Jiangxi;
    public Province Shaanxi;
    public Province Anhui;
    public Province Zheijiang;
    public Province Jiangsu;
    public Province Shanxi;
    public Province Zhili;
    public Province Jehol;
    public Province Fengtien;
    public Province Jilin;
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuang;
    public Province Mongolie;
    public Province Gansu;
    public Province Xinjiang;
    public Province Qinghai;
    public Province Xikang;
    public Province Tibet;
    #endregion

    #region Factions 
    /// <summary>
    /// Eighty-two FactionManager fields follow with no inner spacing. Their mixed Faction, faction
    /// and Clique prefixes are part of each exact identifier, and C# matching is case-sensitive, so
    /// factionTuva and FactionTibet must be spelled as declared.
    /// </summary>
    [Header("Factions")]
    [Space(10)]
    public FactionManager Communists;
    public FactionManager GMD;
    public FactionManager GreenGang;
    public FactionManager WarlordSunChuanfang;
    public FactionManager Japan;
    public FactionManager UK;
    public FactionManager France;
    public FactionManager USA;
    public FactionManager URSS;
    public FactionManager Portugal;
    public FactionManager CliqueYunnan;
    public FactionManager Brigands;
    public FactionManager Rebels;
    public FactionManager OldGuangxiClique;
    public FactionManager FactionShenHongying;
    public FactionManager NewGuangxiClique;
    public FactionManager FactionChenJiongming;
    public FactionManager factionDengBenYin;
    public FactionManager factionGuizhou;
    public FactionManager factionGMDprotectors;
    public FactionManager factionTangShengzhi;
    public FactionManager factionWuPeifu;
    public FactionManager factionCliqueAnhui;
    public FactionManager CliqueYunnanSichuan;
    public FactionManager FactionLiuCunhou;
    public FactionManager FactionXiongKewu;
    public FactionManager FactionLuChao;
    public FactionManager factionYoungGuizhou;
    public FactionManager factionHunan1920;
    public FactionManager FactionCliqueZhili;
    public FactionManager FactionHuangShaohong;
    public FactionManager FactionLiuXiang;
    public FactionManager ChengQianFaction;
    /// <summary>
    /// FactionNone is declared like every other FactionManager slot. Its value is whatever the
    /// Inspector assigns, with no initializer or special handling here.
    /// </summary>
    public FactionManager FactionNone;
    public FactionManager FactionShaanxiNationPacifyingArmy;
    public FactionManager FactionShaanxiPeopleArmy;
    public FactionManager FactionChenShufan;
    public FactionManager FactionSPiritSoldiers;
    public FactionManager FactionLiTiancai;
    public FactionManager FactionYangSen;
    public FactionManager FactionShanxiClique;
    public FactionManager FactionZhejiang;
    public FactionManager FactionFengtien;
    public FactionManager FactionNorthFronteerArmy;
    public FactionManager FactionUngern;
    public FactionManager FactionMongolPeoplesParty;
    public FactionManager FactionJaLama;
    public FactionManager factionTuva;
    public FactionManager factionBogdKhan;
    public FactionManager FactionYangZengxin;
    public FactionManager FactionKumulKhanate;
    public FactionManager FactionMaFuxing;
    public FactionManager FactionOrenburgWhiteRussians;
    public FactionManager FactionWuTongren;
    public FactionManager FactionMaLinQi;
    public FactionManager FactionMaAnliang;
    public FactionManager FactionZhangGuangjian;
    public FactionManager FactionMaFuxiang;
    public FactionManager FactionLuHongtao;
    public FactionManager FactionPeiJian;
    public FactionManager FactionKongFanjin;
    public FactionManager FactionGolog;
    public FactionManager FactionChenXialing;
    public FactionManager FactionTibet;
    public FactionManager FactionGuominjun;
    public FactionManager FactionLiuZhenhua;
    public FactionManager FactionRedSpears;
    public FactionManager FactionHeavenlyGate;
    public FactionManager FactionBigSword;
    public FactionManager FactionGuoSongling;
    public FactionManager FactionZhangZongchang;
    public FactionManager FactionGansuSouthernRebels;
    public FactionManager GMDWuhan;
    public FactionManager FactionAnguojun;
    public FactionManager FactionLiuWenhui;
    public FactionManager FactionDengXihou;
    public FactionManager FactionTianSongyao;
    public FactionManager FactionLiuChengxun;
    public FactionManager FactionHuRuoyu;
    public FactionManager FactionTangJingyu;
    public FactionManager FactionZhangRuji;
    public FactionManager FactionLiShen;
    #endregion

    #region Districts
    /// <summary>
    /// Header and Space(10) decorate Kunming, the first ProvinceSpots field, even though a // line
    /// sits between them. Each later province group then opens with a Space(15) above its first
    /// field, giving thirty groups in all.
    /// </summary>
    [Header("Districts")]
    [Space(10)]
    // Yunnan
    public ProvinceSpots Kunming;
    public ProvinceSpots VillagesQiujing;
    public ProvinceSpots VillagesZhaotong;
    public ProvinceSpots Gejiu;
    public ProvinceSpots VillagesSimao;
    public ProvinceSpots VillagesMianning;
    public ProvinceSpots DaiAndJingpoTribes;
    public ProvinceSpots Dali;
    public ProvinceSpots VillagesYongchang;
    public ProvinceSpots VillagesLijiang;
    /// <summary>
    /// With Space(15), the gap above Guilin is 15 pixels, five more than the 10 used under most
    /// Headers. Yunnan's ten fields, Kunming through VillagesLijiang, thus read as a group separate
    /// from the twelve fields that start here.
    /// </summary>
    [Space(15)]
    // Guangxi
    public ProvinceSpots Guilin;
    public ProvinceSpots Hezhou;
    public ProvinceSpots Laibin;
    public ProvinceSpots Wuzhou;
    public ProvinceSpots Liuzhou;
    public ProvinceSpots Nanning;
    public ProvinceSpots Yulin;
    public ProvinceSpots Chongshan;
    public ProvinceSpots Napo;
    public ProvinceSpots Pingguo;
    public ProvinceSpots Hechi;
    public ProvinceSpots Baise;
    [Space(15)]
    // Guangdong
    public ProvinceSpots Shaoguan;
    public ProvinceSpots Guangzhou;
    public ProvinceSpots Huizhou;
    public ProvinceSpots Yuancheng;
    public ProvinceSpots Meizhou;
    public ProvinceSpots Shanwei;
    public ProvinceSpots Liannan;
    public ProvinceSpots Shantou;
    public ProvinceSpots Chaozhou;
    public ProvinceSpots Zhaoqing;
    public ProvinceSpots Yangjiang;
    public ProvinceSpots Maoming;
    public ProvinceSpots Leizhou;
    public ProvinceSpots Beihai;
    public ProvinceSpots Qinzhou;
    public ProvinceSpots HongKongDistrict;
    public ProvinceSpots Macao;
    [Space(15)]
    // Guizhou
    public ProvinceSpots Guiyang;
    public ProvinceSpots Duyun;
    public ProvinceSpots Dushan;
    public ProvinceSpots Xixiu;
    public ProvinceSpots Panzhou;
    public ProvinceSpots Zunyi;
    public ProvinceSpots Bijie;
    public ProvinceSpots Weining;
    public ProvinceSpots Anlong;
    public ProvinceSpots Wuchuan;
    public ProvinceSpots Tongren;
    public ProvinceSpots Rongjiang;
    public ProvinceSpots Kaili;
    [Space(15)]
    // Hainan
    public ProvinceSpots Haikou;
    public ProvinceSpots Qiongzhong;
    public ProvinceSpots Huitong;
    public ProvinceSpots Yaxiang;
    public ProvinceSpots Danzhou;
    public ProvinceSpots Wanxian;
    public ProvinceSpots Ganen;
    [Space(15)]
    // Henan
    public ProvinceSpots Zhengzhou;
    public ProvinceSpots Kaifeng;
    public ProvinceSpots Luoyang;
    public ProvinceSpots Xinyang;
    public ProvinceSpots Nanyang;
    public ProvinceSpots Shangqiu;
    public ProvinceSpots Xuchang;
    public ProvinceSpots Pingdingshan;
    public ProvinceSpots Zhoukou;
    public ProvinceSpots Anyang;
    public ProvinceSpots Sanmenxia;
    public ProvinceSpots Puyang;
    public ProvinceSpots Huaibin;
    [Space(15)]
    // Hunan
    public ProvinceSpots Changsha;
    public ProvinceSpots Zhuzhou;
    public ProvinceSpots Liling;
    public ProvinceSpots Hengyang;
    public ProvinceSpots Jianghua;
    public ProvinceSpots Chenzhou;
    public ProvinceSpots Liuyang;
    public ProvinceSpots Yueyang;
    public ProvinceSpots Yongzhou;
    public ProvinceSpots Changde;
    public ProvinceSpots Zhangjiajie;
    public ProvinceSpots Xiangxi;
    public ProvinceSpots Huaihua;
    public ProvinceSpots Loudi;
    [Space(15)]
    // Hubei
    public ProvinceSpots Linxiang;
    public ProvinceSpots Enshi;
    public ProvinceSpots WuGorge;
    public ProvinceSpots Yichang;
    public ProvinceSpots Jingzhou;
    public ProvinceSpots Jingmen;
    public ProvinceSpots XianGyang;
    public ProvinceSpots Shiyan;
    public ProvinceSpots Suizhou;
    public ProvinceSpots Hankow;
    public ProvinceSpots Wuchang;
    public ProvinceSpots Xianning;
    public ProvinceSpots Dawu;
    public ProvinceSpots Jingshan;
    public ProvinceSpots Huangmei;
    public ProvinceSpots ShennongPeak;
    [Space(15)]
    // Fujian
    public ProvinceSpots Fuzhou;
    public ProvinceSpots Mingdong;
    public ProvinceSpots Quanzhou;
    public ProvinceSpots Amoy;
    public ProvinceSpots ZhangZhou;
    public ProvinceSpots Longyan;
    public ProvinceSpots Sanming;
    public ProvinceSpots Nanping;
    public ProvinceSpots Jianning;
    public ProvinceSpots Songxi;
    public ProvinceSpots DaiyunMountain;
    [Space(15)]
    // Sichuan
    public ProvinceSpots Chongqing;
    public ProvinceSpots Chengdu;
    public ProvinceSpots Luzhou;
    public ProvinceSpots Neijiang;
    public ProvinceSpots Suining;
    public ProvinceSpots Youyang;
    public ProvinceSpots Dazhou;
    public ProvinceSpots Bazhong;
    public ProvinceSpots Liangshan;
    public ProvinceSpots Garze;
    public ProvinceSpots Aba;
    public ProvinceSpots Serxu;
    public ProvinceSpots Hongyuan;
    public ProvinceSpots Leshan;
    [Space(15)]
    // Jiangxi
    public ProvinceSpots Nanchang;
    public ProvinceSpots JiAn;
    public ProvinceSpots Yichun;
    public ProvinceSpots Anyuan;
    public ProvinceSpots Ganzhou;
    public ProvinceSpots Meiling;
    public ProvinceSpots XunWu;
    public ProvinceSpots Ruijin;
    public ProvinceSpots JiuJiang;
    public ProvinceSpots Shangrao;
    public ProvinceSpots Jingdezhen;
    /// <summary>
    /// Fuzhou2 is a second ProvinceSpots slot, distinct from Fuzhou in the Fujian group; Yulin2 and
    /// Yulin relate the same way. Reading the wrong one silently returns a different assignment,
    /// because nothing links the two.
    /// </summary>
    public ProvinceSpots Fuzhou2;
    public ProvinceSpots Guangchang;
    public ProvinceSpots Jinggangshan;
    public ProvinceSpots Xiushui;
    [Space(15)]
    // Shaanxi
    public ProvinceSpots Xian;
    public ProvinceSpots Yanan;
    public ProvinceSpots Luochan;
    public ProvinceSpots Yulin2;
    public ProvinceSpots Shenmu;
    public ProvinceSpots Dingbian;
    public ProvinceSpots Baoji;
    public ProvinceSpots Hanzhong;
    public ProvinceSpots Ankang;
    public ProvinceSpots Shangluo;
    [Space(15)]
    // Anhui
    public ProvinceSpots Hefei;
    public ProvinceSpots Wuhu;
    public ProvinceSpots Anqing;
    public ProvinceSpots Huangshan;
    public ProvinceSpots Luan;
    public ProvinceSpots Chuzhou;
    public ProvinceSpots Bengpu;
    public ProvinceSpots Fuyang;
    public ProvinceSpots Suzhou;
    public ProvinceSpots Huoshan;
    [Space(15)]
    // Zhéjiang
    public ProvinceSpots Hangzhou;
    public ProvinceSpots Ningbo;
    public ProvinceSpots Sanmen;
    public ProvinceSpots Wenzhou;
    public ProvinceSpots Lishui;
    public ProvinceSpots Quzhou;
    public ProvinceSpots Jinhua;
    public ProvinceSpots Jiaxing;
    public ProvinceSpots Tianmushan;
    public ProvinceSpots Changxing;
    [Space(15)]
    // Jiangsu
    public ProvinceSpots ShanghaiVille;
    public ProvinceSpots Nanjing;
    public ProvinceSpots Yancheng;
    public ProvinceSpots Xuzhou;
    public ProvinceSpots Lianyungang;
    public ProvinceSpots Jiangdu;
    public ProvinceSpots Tongzhou;
    public ProvinceSpots Changzhou;
    [Space(15)]
    // Chandong
    public ProvinceSpots Linyi;
    public ProvinceSpots Jining;
    public ProvinceSpots Taishan;
    public ProvinceSpots Jinan;
    public ProvinceSpots Dezhou;
    public ProvinceSpots Heze;
    public ProvinceSpots Dongying;
    public ProvinceSpots Yishui;
    public ProvinceSpots Weifang;
    public ProvinceSpots Qingdao;
    public ProvinceSpots Yantai;
    public ProvinceSpots Binzhou;
    [Space(15)]
    // Sanxi
    public ProvinceSpots Taiyuan;
    public ProvinceSpots Linfen;
    public ProvinceSpots Fenglingdu;
    public ProvinceSpots Zhangzi;
    public ProvinceSpots Taigu;
    public ProvinceSpots Pingding;
    public ProvinceSpots Ningwu;
    public ProvinceSpots Datong;
    public ProvinceSpots Luliang;
    public ProvinceSpots Shuozhou;
    [Space(15)]
    // Zhili
    public ProvinceSpots Beijing;
    public ProvinceSpots Tianjin;
    public ProvinceSpots Tangshan;
    public ProvinceSpots Baoding;
    public ProvinceSpots Shijiazhuang;
    public ProvinceSpots Handan;
    public ProvinceSpots Cangzhou;
    public ProvinceSpots Zhangjiakou;
    [Space(15)]
    // Jehol
    public ProvinceSpots ChengdeB;
    public ProvinceSpots Chifeng;
    public ProvinceSpots Tongliano;
    public ProvinceSpots Lubeizhen;
    public ProvinceSpots Hexigten;
    public ProvinceSpots Xinhuizhen;
    [Space(15)]
    // Fengtien
    public ProvinceSpots Mukden;
    public ProvinceSpots Dalian;
    public ProvinceSpots Huludao;
    public ProvinceSpots Yingkou;
    public ProvinceSpots Dandong;
    public ProvinceSpots Tonghua;
    public ProvinceSpots Dongfeng;
    public ProvinceSpots Siping;
    public ProvinceSpots Chengchiatun;
    public ProvinceSpots Taoan;
    public ProvinceSpots Changbai;
    [Space(15)]
    // Jilin
    public ProvinceSpots Changchun;
    public ProvinceSpots Jilincity;
    public ProvinceSpots Yanbian;
    public ProvinceSpots Hailin;
    public ProvinceSpots Qitaihe;
    public ProvinceSpots Shuangyashan;
    public ProvinceSpots Shangzhi;
    [Space(15)]
    // Heilongjiang
    public ProvinceSpots Harbin;
    public ProvinceSpots Qiqihar;
    public ProvinceSpots Hailar;
    public ProvinceSpots Manzhouli;
    public ProvinceSpots Anda;
    public ProvinceSpots Hailun;
    public ProvinceSpots Heihe;
    public ProvinceSpots LittleKhingan;
    public ProvinceSpots GreatKhingan;
    public ProvinceSpots Solun;
    [Space(15)]
    // Chahaer : Chahar, Hohhot, Chaoyang, Chifeng, Xilinguole, Ulanqab, Hexigten, Solun
    public ProvinceSpots Kalgan;
    public ProvinceSpots UlaanChab;
    public ProvinceSpots Erenhot;
    public ProvinceSpots XilinGol;
    public ProvinceSpots Ujimqin;
    [Space(15)]
    // Suiyuan
    public ProvinceSpots Guisui;
    public ProvinceSpots Ordos;
    public ProvinceSpots Bayannur;
    public ProvinceSpots Urad;
    public ProvinceSpots Baotou;
    public ProvinceSpots Siziwang;
    [Space(15)]
    // Mongolie
    public ProvinceSpots Urga;
    public ProvinceSpots Kiathka;
    public ProvinceSpots TsetsenKhuree;
    public ProvinceSpots Karakorum;
    public ProvinceSpots Kobdo;
    public ProvinceSpots Ulaangom;
    public ProvinceSpots HemBeldir;
    public ProvinceSpots GreatGobiA;
    public ProvinceSpots GreatGobiB;
    public ProvinceSpots GreatGobiC;
    public ProvinceSpots AchitVan;
    public ProvinceSpots AchitGun;
    public ProvinceSpots TsogtoiGun;
    public ProvinceSpots DaichinZasag;
    public ProvinceSpots AchitBeise;
    public ProvinceSpots Uliastay;
    public ProvinceSpots Dariganga;
    /// <summary>
    /// Udinsk ends an eighteen-field block that starts at Urga. It is a ProvinceSpots field,
    /// separate from the JumpBoard_Udinsk GameObject below; Irtych and Dazhou likewise have their
    /// own JumpBoard_ counterparts.
    /// </summary>
    public ProvinceSpots Udinsk;
    [Space(15)]
    // Gansu
    public ProvinceSpots Lanzhou;
    public ProvinceSpots Yinchuan;
    public ProvinceSpots Alxa;
    public ProvinceSpots GobiD;
    public ProvinceSpots GobiE;
    public ProvinceSpots Pingliang;
    public ProvinceSpots Tianshui;
    public ProvinceSpots Longnan;
    public ProvinceSpots Labrang;
    public ProvinceSpots Liangzhou;
    public ProvinceSpots Jinchang;
    public ProvinceSpots Zhangye;
    public ProvinceSpots Jiuquan;
    public ProvinceSpots Subei;
    public ProvinceSpots Guyuan;
    public ProvinceSpots Dunhuang;
    public ProvinceSpots Qingyang;
    [Space(15)]
    // Xinjiang
    public ProvinceSpots Urumqi;
    public ProvinceSpots Turfan;
    public ProvinceSpots Hami;
    public ProvinceSpots Karamay;
    public ProvinceSpots Altai;
    public ProvinceSpots Tarbaghatay;
    public ProvinceSpots Ili;
    public ProvinceSpots Korla;
    public ProvinceSpots Kucha;
    public ProvinceSpots Aksu;
    public ProvinceSpots Kachgar;
    public ProvinceSpots Yarkand;
    public ProvinceSpots Hotan;
    public ProvinceSpots Keriya;
    public ProvinceSpots Tchertchen;
    public ProvinceSpots MiranFort;
    public ProvinceSpots Loulan;
    public ProvinceSpots Zoungaria;
    public ProvinceSpots TaklamakanA;
    public ProvinceSpots TaklamakanB;
    public ProvinceSpots TaklamakanC;
    public ProvinceSpots TaklamakanD;
    public ProvinceSpots Barkol;
    public ProvinceSpots Irtych;
    [Space(15)]
    // Qinghai : Kokonor, Xining, Amdo ( Labrang & Madoi)
    public ProvinceSpots Xining;
    public ProvinceSpots Kumbum;
    public ProvinceSpots Biandukou;
    public ProvinceSpots Jiayuguan;
    public ProvinceSpots Qilian;
    public ProvinceSpots Delingha;
    public ProvinceSpots DangjinGap;
    public ProvinceSpots Qaidam;
    public ProvinceSpots Golmud;
    public ProvinceSpots KunlunGap;
    public ProvinceSpots AmnyeMachen;
    public ProvinceSpots Baima;
    public ProvinceSpots Rebkong;
    public ProvinceSpots Madoi;
    public ProvinceSpots Yushu;
    public ProvinceSpots Tanggula;
    public ProvinceSpots Qumalay;
    public ProvinceSpots Mangya;
    [Space(15)]
    // Xikang : Sichuan Ouest rural
    public ProvinceSpots Chamdo;
    public ProvinceSpots Derge;
    public ProvinceSpots Bathang;
    public ProvinceSpots Kangding;
    public ProvinceSpots Xichang;
    public ProvinceSpots Lhorong;
    public ProvinceSpots Riwoche;
    public ProvinceSpots Sok;
    public ProvinceSpots Lhari;
    public ProvinceSpots Gyamda;
    public ProvinceSpots Tsegang;
    [Space(15)]
    // Tibet
    public ProvinceSpots Lhasa;
    public ProvinceSpots Nagchu;
    public ProvinceSpots Gyantse;
    public ProvinceSpots Tingri;
    public ProvinceSpots Shigatse;
    #endregion

    #region Gouvernements
    /// <summary>
    /// Seven GovernmentManager fields follow this Header, PekinGovernment to CCPGovernment1927.
    /// CantonGovernment and CantonGovernment1920 are two distinct slots that can hold different
    /// objects.
    /// </summary>
    [Header("Gouvernements")]
    [Space(10)]
    public GovernmentManager PekinGovernment;
    public GovernmentManager CantonGovernment;
    public GovernmentManager CantonGovernment1920;
    public GovernmentManager WuhanGovernment;
    public GovernmentManager AnguoGovernment;
    public GovernmentManager NanjingGovernment;
    public GovernmentManager CCPGovernment1927;
    /// <summary>
    /// This extra Space(10) separates CantonManager, the only field typed ManageCantonCandidates,
    /// from the GovernmentManager list, so a designer sees it as its own entry.
    /// </summary>
    [Space(10)]  // Canton
    public ManageCantonCandidates CantonManager;
    #endregion

    #region Jump Boards
    /// <summary>
    /// The Jump Boards region has no Header or Space. Its seven GameObject fields draw right after
    /// CantonManager, still under the Gouvernements label, and the mix of jump_ and JumpBoard_
    /// prefixes must be matched exactly by any code that reads them.
    /// </summary>
    public GameObject jump_Hunan_Guilin;
    public GameObject jump_Hunan_Shaoguan;
    public GameObject jump_Hunan_Tongren;
    public GameObject jump_Hunan_Linxiang;
    public GameObject JumpBoard_Udinsk;
    public GameObject JumpBoard_Irtych;
    public GameObject JumpBoard_Dazhou;
    #endregion

}
