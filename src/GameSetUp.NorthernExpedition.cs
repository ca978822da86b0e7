/*
 * Sets up the northern expedition scenario for GameSetUp, a Photon PUN callback behaviour, by
 * writing the starting state of leaders and factions and then opening the campaign.
 * setUpNorthernExpedition fixes the turn range and date label, marks every leader from ListManager
 * as HorsJeu, and then walks faction by faction through associationSetup. For each leader it sets
 * the HorsJeu and Available flags, subfaction string, faction, location, IA key, jobs and money.
 * Branches on pj and subFaction change some leaders after their defaults are written, so the order
 * of assignments decides the final state. It ends by flagging factions inGame, showing an intro
 * panel chosen by pj, and bringing up the China map and the dialogue check.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using I2.Loc;
using TMPro;
using System;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Writes the whole starting state in one pass and returns nothing. It reads the pj and
    /// subFaction strings and the headOnTips flag, and writes to associationSetup leaders and
    /// factions, to UI elements and to navigation. Many fields are assigned more than once, so the
    /// last assignment in source order wins: a leader first given HorsJeu = true can be switched
    /// back to false by a later pj test. Moving a conditional block above the defaults it overrides
    /// would lose that override.
    /// </summary>
    private void setUpNorthernExpedition()
    {
        // Turn and EndTurn bound the scenario: from 795 to 923 is a span of 128 turns. Only the
        // start value feeds the date label below, so EndTurn has to be changed on its own.
        Turn = 795;
        EndTurn = 923;
        // The localisation key is "turn" followed by the number, so Turn 795 looks up "turn795",
        // and every starting Turn used needs a matching turn key.
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString(), true);

        // Resetting every leader first makes HorsJeu = true the default for anyone the rest of the
        // method does not touch. Only leaders explicitly given HorsJeu = false below end up
        // otherwise. This loop must stay before all per-leader assignments, or it would overwrite
        // them.
        foreach (PnjManager leader in ListManager.manager.GetListPersos())  //Définit tous les personnages comme absent de la partie
        {
            leader.HorsJeu = true;
        }

        //KMT
        associationSetup.TangShengzhi.faction = associationSetup.GMD;
        // Two patterns recur through the method: HorsJeu = false paired with Available = false, as
        // for TangShengzhi here, and HorsJeu = true paired with Available = true for most other
        // leaders. The pj and subFaction branches move leaders from the second pattern to the
        // first. TangShengzhi gets the SneakaWayNorthAI key and generalissimo set.
        associationSetup.TangShengzhi.HorsJeu = false;
        associationSetup.TangShengzhi.Available = false;
        associationSetup.TangShengzhi.subfaction = "GMDGuangzhou";
        associationSetup.TangShengzhi.IA = "SneakaWayNorthAI";
        associationSetup.TangShengzhi.generalissimo = true;
        // MainJobIcon is taken from WuPeifu's current value rather than set directly.
        // SunChuanfang, also marked generalissimo, does the same further down, so both share
        // whatever icon WuPeifu carries at that point.
        associationSetup.TangShengzhi.MainJobIcon = associationSetup.WuPeifu.MainJobIcon;

        // JiangJieshi is put in play with ActifAsPnJ and LegendaryCharacter true and
        // HistoricalCharacter and MainCharacter false. His Localisation is written twice, first
        // Canton then Guangdong, and only the Guangdong value remains after this block.
        associationSetup.JiangJieshi.HorsJeu = false;
        associationSetup.JiangJieshi.Available = false;
        associationSetup.JiangJieshi.ActifAsPnJ = true;
        associationSetup.JiangJieshi.LegendaryCharacter = true;
        associationSetup.JiangJieshi.HistoricalCharacter = false;
        associationSetup.JiangJieshi.MainCharacter = false;
        associationSetup.JiangJieshi.Localisation = associationSetup.Canton;
        associationSetup.JiangJieshi.politicalworker = true;
        associationSetup.JiangJieshi.Localisation = associationSetup.Guangdong;
        associationSetup.JiangJieshi.subfaction = "GMDGuangzhou";
        // Of the three flags Right, Center and Left, only Right ends up true for JiangJieshi.
        associationSetup.JiangJieshi.Right = true;
        associationSetup.JiangJieshi.Center = false;
        associationSetup.JiangJieshi.Left = false;
        // Jobs are attached by string key through AddJob; JiangJieshi receives two keys here.
        associationSetup.JiangJieshi.AddJob("GuangzhouMinisterOfWar");
        associationSetup.JiangJieshi.AddJob("GMD_CECpermanentmember1");

        // LiZongren is in play with the NorthernExpeditionGuangxiAI key. BaiChongxi below starts
        // out of play with DefensiveGuangxiAI, and no branch in this method brings him back.
        associationSetup.LiZongren.HorsJeu = false;
        associationSetup.LiZongren.Available = false;
        associationSetup.LiZongren.faction = associationSetup.GMD;
        associationSetup.LiZongren.subfaction = "GMDGuangzhou";
        associationSetup.LiZongren.IA = "NorthernExpeditionGuangxiAI";

        // YangHu, MaChaojun and SunFo are only made Available here. Their HorsJeu stays at the
        // true set by the opening loop unless a later branch changes it, as the non-GMDrevbase
        // branch does for SunFo.
        associationSetup.YangHu.Available = true;
        associationSetup.MaChaojun.Available = true;
        associationSetup.SunFo.Available = true;
        associationSetup.LiLiejun.HorsJeu = true;
        associationSetup.NiuYongjian.HorsJeu = true;
        associationSetup.LiLiejun.HorsJeu = true;
        associationSetup.WuZhihui.HorsJeu = true;

        // NiuYongjian, LiLiejun and WuZhihui end this group with HorsJeu true and Available true.
        associationSetup.NiuYongjian.Available = true;
        associationSetup.LiLiejun.Available = true;
        associationSetup.WuZhihui.Available = true;
        associationSetup.LiLiejun.Available = true;

        //assigner les fiefs
        associationSetup.DaiJitao.Available = true;
        // DaiJitao and TanYankai are made Available without touching HorsJeu, so both keep the
        // loop's HorsJeu = true. Only TanYankai is pulled into play later, when pj is not
        // "GMDrevbase".
        associationSetup.TanYankai.Available = true;

        associationSetup.DaiJitao.subfaction = "GMDGuangzhou";
        associationSetup.TanYankai.subfaction = "GMDGuangzhou";
        associationSetup.LiLiejun.subfaction = "GMDGuangzhou";
        associationSetup.LiLiejun.Localisation = associationSetup.Guangdong;
        // Localisation points at associationSetup location objects such as Canton, HongKong and
        // Guangdong. These are object references, unlike subfaction, which is a plain string.
        associationSetup.YangHu.Localisation = associationSetup.Canton;
        associationSetup.MaChaojun.Localisation = associationSetup.HongKong;
        associationSetup.SunFo.Localisation = associationSetup.Canton;
        associationSetup.NiuYongjian.Localisation = associationSetup.Guangdong;
        associationSetup.LiLiejun.Localisation = associationSetup.Guangdong;
        associationSetup.WuZhihui.Localisation = associationSetup.Guangdong;

        //Assigner les subfactions
        associationSetup.YangHu.subfaction = "GMDGuangzhou";
        associationSetup.JiangJieshi.subfaction = "GMDGuangzhou";
        associationSetup.MaChaojun.subfaction = "GMDGuangzhou";
        associationSetup.SunFo.subfaction = "GMDGuangzhou";
        associationSetup.NiuYongjian.subfaction = "GMDGuangzhou";
        associationSetup.LiLiejun.subfaction = "GMDGuangzhou";
        associationSetup.WuZhihui.subfaction = "GMDGuangzhou";

        // From here to FangBenren, each KMT leader is given HorsJeu = true, Available = true and
        // subfaction "GMDGuangzhou", and some also get faction GMD or an IA key. YeTing, LiJishen,
        // LiuWendao and LiFulin are later moved into play when pj is not "GMDrevbase".
        associationSetup.FanShisheng.HorsJeu = true;
        associationSetup.FanShisheng.Available = true;
        associationSetup.FanShisheng.subfaction = "GMDGuangzhou";

        associationSetup.ZhangFakui.HorsJeu = true;
        associationSetup.ZhangFakui.Available = true;
        associationSetup.ZhangFakui.subfaction = "GMDGuangzhou";

        associationSetup.ChenMingshu.HorsJeu = true;
        associationSetup.ChenMingshu.Available = true;
        associationSetup.ChenMingshu.subfaction = "GMDGuangzhou";

        associationSetup.ZhuPeide.HorsJeu = true;
        associationSetup.ZhuPeide.Available = true;
        associationSetup.ZhuPeide.subfaction = "GMDGuangzhou";

        // WangJingwei and HuHanmin are also marked Exiled and placed in Canton. WangJingwei
        // carries the IA key "WangJingwei1925", although no branch here sets his HorsJeu to false.
        associationSetup.WangJingwei.HorsJeu = true;
        associationSetup.WangJingwei.Available = true;
        associationSetup.WangJingwei.IA = "WangJingwei1925";
        associationSetup.WangJingwei.Localisation = associationSetup.Canton;
        associationSetup.WangJingwei.subfaction = "GMDGuangzhou";
        associationSetup.WangJingwei.Exiled = true;

        associationSetup.HuHanmin.HorsJeu = true;
        associationSetup.HuHanmin.Available = true;
        associationSetup.HuHanmin.Exiled = true;
        associationSetup.HuHanmin.subfaction = "GMDGuangzhou";
        associationSetup.HuHanmin.Localisation = associationSetup.Canton;

        associationSetup.LiuWendao.HorsJeu = true;
        associationSetup.LiuWendao.Available = true;
        associationSetup.LiuWendao.subfaction = "GMDGuangzhou";

        associationSetup.LiJishen.HorsJeu = true;
        associationSetup.LiJishen.Available = true;
        associationSetup.LiJishen.subfaction = "GMDGuangzhou";
        // LiJishen's riche flag is cleared explicitly, the only use of riche in this method.
        associationSetup.LiJishen.riche = false;

        associationSetup.LiFulin.HorsJeu = true;
        associationSetup.LiFulin.Available = true;
        associationSetup.LiFulin.faction = associationSetup.GMD;
        associationSetup.LiFulin.subfaction = "GMDGuangzhou";

        associationSetup.HeYingqin.HorsJeu = true;
        associationSetup.HeYingqin.Available = true;
        associationSetup.HeYingqin.faction = associationSetup.GMD;
        associationSetup.HeYingqin.subfaction = "GMDGuangzhou";

        associationSetup.ChengQian.HorsJeu = true;
        associationSetup.ChengQian.Available = true;
        associationSetup.ChengQian.faction = associationSetup.GMD;
        associationSetup.ChengQian.subfaction = "GMDGuangzhou";

        // YeTing shares TangShengzhi's SneakaWayNorthAI key.
        associationSetup.YeTing.HorsJeu = true;
        associationSetup.YeTing.Available = true;
        associationSetup.YeTing.subfaction = "GMDGuangzhou";
        associationSetup.YeTing.faction = associationSetup.GMD;
        associationSetup.YeTing.IA = "SneakaWayNorthAI";

        // EugeneChen and TVSoong get their subfaction and jobs before their HorsJeu and Available
        // flags. Each line writes a different field, so that order does not change the outcome.
        associationSetup.EugeneChen.subfaction = "GMDGuangzhou";
        associationSetup.EugeneChen.AddJob("GuangzhouMinisterOfForeignAffairs");
        associationSetup.TVSoong.subfaction = "GMDGuangzhou";
        associationSetup.TVSoong.AddJob("GuangzhouFinanceMinistry");
        associationSetup.EugeneChen.HorsJeu = true;
        associationSetup.EugeneChen.Available = true;
        associationSetup.TVSoong.HorsJeu = true;
        associationSetup.TVSoong.Available = true;

        associationSetup.HuangShaohong.HorsJeu = true;
        associationSetup.HuangShaohong.Available = true;
        associationSetup.HuangShaohong.faction = associationSetup.GMD;
        associationSetup.HuangShaohong.subfaction = "GMDGuangzhou";

        // BaiChongxi is the one out-of-play KMT leader with ActifAsPnJ set, alongside a Guangxi
        // location and the DefensiveGuangxiAI key.
        associationSetup.BaiChongxi.HorsJeu = true;
        associationSetup.BaiChongxi.Available = true;
        associationSetup.BaiChongxi.ActifAsPnJ = true;
        associationSetup.BaiChongxi.faction = associationSetup.GMD;
        associationSetup.BaiChongxi.subfaction = "GMDGuangzhou";
        associationSetup.BaiChongxi.Localisation = associationSetup.Guangxi;
        associationSetup.BaiChongxi.IA = "DefensiveGuangxiAI";

        associationSetup.FangBenren.HorsJeu = true;
        associationSetup.FangBenren.Available = true;
        associationSetup.FangBenren.faction = associationSetup.GMD;
        associationSetup.FangBenren.subfaction = "GMDGuangzhou";

        // When pj is any string other than "GMDrevbase", for example "Fengtian1925", six GMD
        // leaders move into play with HorsJeu and Available both false: TanYankai, YeTing,
        // LiJishen, LiuWendao, SunFo and LiFulin. Four of them also get a new IA key. With pj
        // "GMDrevbase" they keep the out-of-play values set above.
        if (pj != "GMDrevbase") //Modifier les généraux avec IA GMD
        {
            associationSetup.TanYankai.Available = false;
            associationSetup.TanYankai.HorsJeu = false;
            associationSetup.TanYankai.IA = "NorthernExpeditionHunanPacification";
            associationSetup.YeTing.HorsJeu = false;
            associationSetup.YeTing.Available = false;
            associationSetup.LiJishen.HorsJeu = false;
            associationSetup.LiJishen.Available = false;
            associationSetup.LiJishen.IA = "NorthernExpeditionHunanAI";
            associationSetup.LiuWendao.HorsJeu = false;
            associationSetup.LiuWendao.Available = false;
            associationSetup.SunFo.HorsJeu = false;
            associationSetup.SunFo.Available = false;
            associationSetup.SunFo.IA = "TresorierRadinAI";
            // SunFo's money is raised by 1000 on top of what it already holds, while GuWeijun's
            // below is set to exactly 8000. With a starting Argent of 0, SunFo would hold 1000.
            associationSetup.SunFo.Argent += 1000;
            associationSetup.LiFulin.HorsJeu = false;
            associationSetup.LiFulin.Available = false;
            associationSetup.LiFulin.IA = "GiantArmySurvivalAI";
        }

        //CCP
        associationSetup.DengZhongxia.Available = false;
        // In the CCP block, DengZhongxia, Borodine and XiaXi are put in play whatever pj is.
        // Voitinsky, WangShouhua, ZhaoShiyan and LuoQiyuan get HorsJeu true without Available
        // being set, so their Available keeps whatever value it already held. SuZhaozheng and
        // TanPingshan get only Available true.
        associationSetup.DengZhongxia.HorsJeu = false;
        associationSetup.Borodine.HorsJeu = false;
        associationSetup.Borodine.Available = false;
        associationSetup.XiaXi.HorsJeu = false;
        associationSetup.XiaXi.Available = false;
        // "KominternCCP25" is also one of the pj values tested at the end, so for the CCP side the
        // subfaction string and the player choice string are the same text.
        associationSetup.XiaXi.subfaction = "KominternCCP25";
        associationSetup.Voitinsky.HorsJeu = true;
        associationSetup.WangShouhua.HorsJeu = true;
        associationSetup.ZhaoShiyan.HorsJeu = true;
        associationSetup.Galen.HorsJeu = true;
        associationSetup.Galen.Available = true;
        associationSetup.ZhouEnlai.HorsJeu = true;
        associationSetup.ChenDuxiu.HorsJeu = true;
        associationSetup.ChenDuxiu.Available = true;
        associationSetup.ChenYannian.HorsJeu = true;
        associationSetup.ChenYannian.Available = true;
        associationSetup.SuZhaozheng.Available = true;
        associationSetup.LiSen.HorsJeu = true;
        associationSetup.LiSen.Available = true;
        associationSetup.MaoZedong.Available = true;
        associationSetup.MaoZedong.HorsJeu = true;
        associationSetup.ZhouEnlai.Available = true;
        associationSetup.TanPingshan.Available = true;
        associationSetup.LuoQiyuan.HorsJeu = true;
        associationSetup.PengPai.HorsJeu = true;
        associationSetup.PengPai.Available = true;
        associationSetup.Borodine.subfaction = "KominternCCP25";
        associationSetup.Galen.subfaction = "KominternCCP25";
        associationSetup.ZhouEnlai.subfaction = "KominternCCP25";
        associationSetup.ChenDuxiu.subfaction = "KominternCCP25";
        associationSetup.SuZhaozheng.subfaction = "KominternCCP25";
        associationSetup.DengZhongxia.subfaction = "KominternCCP25";
        associationSetup.ChenYannian.subfaction = "KominternCCP25";
        associationSetup.LiSen.subfaction = "KominternCCP25";
        associationSetup.TanPingshan.subfaction = "KominternCCP25";
        associationSetup.LuoQiyuan.subfaction = "KominternCCP25";
        associationSetup.PengPai.subfaction = "KominternCCP25";
        associationSetup.MaoZedong.subfaction = "KominternCCP25";
        // LuoYinong is given the subfaction but no flags, so it keeps HorsJeu = true from the
        // opening loop and whatever Available value it had.
        associationSetup.LuoYinong.subfaction = "KominternCCP25";
        // Most CCP leaders are placed in Canton and SuZhaozheng in HongKong.
        associationSetup.ZhouEnlai.Localisation = associationSetup.Canton;
        associationSetup.Borodine.Localisation = associationSetup.Canton;
        associationSetup.Galen.Localisation = associationSetup.Canton;
        associationSetup.ChenDuxiu.Localisation = associationSetup.Canton;
        associationSetup.ChenYannian.Localisation = associationSetup.Canton;
        associationSetup.SuZhaozheng.Localisation = associationSetup.HongKong;
        associationSetup.DengZhongxia.Localisation = associationSetup.Canton;
        associationSetup.LiSen.Localisation = associationSetup.Canton;
        associationSetup.TanPingshan.Localisation = associationSetup.Canton;
        associationSetup.MaoZedong.Localisation = associationSetup.Canton;
        associationSetup.ZhouEnlai.AddJob("WhampoaPoliticalDptDirector");
        associationSetup.ChenDuxiu.AddJob("ChairmanCEC_CCP");
        associationSetup.Borodine.AddJob("HeadofSovietMissionInCanton");
        associationSetup.ChenYannian.AddJob("GuangdongCPCCommittee");

        // LiSen receives the same "Borodine_1925" IA key as Borodine and is marked ActifAsPnJ
        // while still having HorsJeu = true. DengZhongxia gets its own key.
        associationSetup.Borodine.IA = "Borodine_1925";
        associationSetup.Borodine.ActifAsPnJ = true;
        associationSetup.DengZhongxia.IA = "CCP_UnionCanton1925";
        associationSetup.DengZhongxia.ActifAsPnJ = true;
        associationSetup.LiSen.IA = "Borodine_1925";
        associationSetup.LiSen.ActifAsPnJ = true;

        //Fengtian
        associationSetup.FactionFengtien.JapaneseSupport += 750;
        // JapaneseSupport was just raised by 750. SettleManchuria and MukdenFoodFactory are
        // switched on for the Fengtian faction regardless of pj.
        associationSetup.FactionFengtien.SettleManchuria = true;
        associationSetup.FactionFengtien.MukdenFoodFactory = true;
        // ZhangZuolin is in play with the governorFengtian job and his own IA key whatever pj is.
        associationSetup.ZhangZuolin.HorsJeu = false;
        associationSetup.ZhangZuolin.Available = false;
        associationSetup.ZhangZuolin.subfaction = "CliqueFengtian";
        associationSetup.ZhangZuolin.AddJob("governorFengtian");
        associationSetup.ZhangZuolin.IA = "ZhangZuolin1925AI";

        associationSetup.WuJunsheng.HorsJeu = true;
        associationSetup.WuJunsheng.Available = true;
        associationSetup.WuJunsheng.subfaction = "CliqueFengtian";
        associationSetup.WuJunsheng.AddJob("GouverneurHeilongjiang");
        associationSetup.WuJunsheng.IA = "CERpatrol";
        associationSetup.WuJunsheng.Localisation = associationSetup.Heilongjiang;

        // For any pj other than "Fengtian1925", WuJunsheng moves into play and JapaneseSupport is
        // overwritten with 150, discarding the 750 added earlier. Example: a starting value of 100
        // becomes 850 after the addition, then 150 in this branch; with pj "Fengtian1925" it stays
        // at 850.
        if (pj != "Fengtian1925")
        {
            associationSetup.WuJunsheng.HorsJeu = false;
            associationSetup.WuJunsheng.Available = false;
            associationSetup.FactionFengtien.JapaneseSupport = 150;
        }

        associationSetup.ZhangXueliang.HorsJeu = true;
        associationSetup.ZhangXueliang.Available = true;
        associationSetup.ZhangXueliang.subfaction = "CliqueFengtian";

        associationSetup.WangYongjiang.HorsJeu = true;
        associationSetup.WangYongjiang.Available = true;
        associationSetup.WangYongjiang.subfaction = "CliqueFengtian";

        associationSetup.TangYulin.HorsJeu = true;
        associationSetup.TangYulin.Available = true;
        associationSetup.TangYulin.subfaction = "CliqueFengtian";

        associationSetup.ZhangZuoxiang.HorsJeu = true;
        associationSetup.ZhangZuoxiang.Available = true;
        associationSetup.ZhangZuoxiang.subfaction = "CliqueFengtian";
        associationSetup.ZhangZuoxiang.AddJob("JilinGovernor");
        // ZhangZuoxiang gets a job and an IA key but stays out of play in every case, since no
        // branch touches him.
        associationSetup.ZhangZuoxiang.IA = "CivilGovernorCounterInsurgency";

        // LiJinglin is in play with the "zhiligovernor" job. ChuYupu is given the same job key
        // further down.
        associationSetup.LiJinglin.HorsJeu = false;
        associationSetup.LiJinglin.Available = false;
        associationSetup.LiJinglin.subfaction = "CliqueFengtian";
        associationSetup.LiJinglin.AddJob("zhiligovernor");
        associationSetup.LiJinglin.IA = "BeijingDefender";

        associationSetup.YangYuting.HorsJeu = true;
        associationSetup.YangYuting.Available = true;
        associationSetup.YangYuting.subfaction = "CliqueFengtian";
        // YangYuting follows the same pattern as WuJunsheng: he starts out of play and is switched
        // into play with GiantArmySurvivalAI unless pj is "Fengtian1925".
        if (pj != "Fengtian1925")
        {
            associationSetup.YangYuting.HorsJeu = false;
            associationSetup.YangYuting.Available = false;
            associationSetup.YangYuting.IA = "GiantArmySurvivalAI";
        }

        // KanChaoxi and ZhangJinghui receive governor and army chief job keys but remain out of
        // play.
        associationSetup.KanChaoxi.HorsJeu = true;
        associationSetup.KanChaoxi.Available = true;
        associationSetup.KanChaoxi.subfaction = "CliqueFengtian";
        associationSetup.KanChaoxi.AddJob("jeholGovernor");

        associationSetup.ZhangJinghui.HorsJeu = true;
        associationSetup.ZhangJinghui.Available = true;
        associationSetup.ZhangJinghui.subfaction = "CliqueFengtian";
        associationSetup.ZhangJinghui.AddJob("Beijingarmychief");

        //Guominjun
        associationSetup.FactionGuominjun.politicalDepartment = true;

        // The Guominjun faction's politicalDepartment flag is set before its leaders. LiuYufen
        // holds two governor jobs and is in play in every case, as is LuZhonglin below.
        associationSetup.LiuYufen.HorsJeu = false;
        associationSetup.LiuYufen.Available = false;
        associationSetup.LiuYufen.subfaction = "Guominjun";
        associationSetup.LiuYufen.AddJob("GansuGovernor");
        associationSetup.LiuYufen.AddJob("suiyuanGovernor");
        associationSetup.LiuYufen.IA = "GiantArmySurvivalAI";

        // FengYuxiang1925 carries the "FengYuxiang1926" IA key while remaining out of play.
        associationSetup.FengYuxiang1925.HorsJeu = true;
        associationSetup.FengYuxiang1925.Available = true;
        associationSetup.FengYuxiang1925.subfaction = "Guominjun";
        associationSetup.FengYuxiang1925.IA = "FengYuxiang1926";

        associationSetup.LuZhonglin.HorsJeu = false;
        associationSetup.LuZhonglin.Available = false;
        associationSetup.LuZhonglin.subfaction = "Guominjun";
        associationSetup.LuZhonglin.AddJob("governorChahaer");

        associationSetup.LiMingzhong.HorsJeu = true;
        associationSetup.LiMingzhong.Available = true;
        // LiMingzhong, SongZheyuan and YueWeijun are placed in Gansu, Suiyuang and Shaanxi.
        // YueWeijun carries the "HuJingyi1925AI" key.
        associationSetup.LiMingzhong.Localisation = associationSetup.Gansu;
        associationSetup.LiMingzhong.subfaction = "Guominjun";

        associationSetup.SongZheyuan.HorsJeu = true;
        associationSetup.SongZheyuan.Available = true;
        associationSetup.SongZheyuan.subfaction = "Guominjun";
        associationSetup.SongZheyuan.Localisation = associationSetup.Suiyuang;

        associationSetup.YueWeijun.HorsJeu = true;
        associationSetup.YueWeijun.Available = true;
        associationSetup.YueWeijun.subfaction = "Guominjun";
        associationSetup.YueWeijun.IA = "HuJingyi1925AI";
        associationSetup.YueWeijun.Localisation = associationSetup.Shaanxi;

        associationSetup.SunYue.HorsJeu = true;
        associationSetup.SunYue.Available = true;
        associationSetup.SunYue.subfaction = "Guominjun";

        associationSetup.ZhengJinsheng.HorsJeu = true;
        associationSetup.ZhengJinsheng.Available = true;
        associationSetup.ZhengJinsheng.subfaction = "Guominjun";

        associationSetup.MaFuxiang.HorsJeu = true;
        associationSetup.MaFuxiang.Available = true;
        associationSetup.MaFuxiang.subfaction = "Guominjun";
        associationSetup.MaFuxiang.faction = associationSetup.FactionGuominjun;

        associationSetup.YangHucheng.HorsJeu = true;
        associationSetup.YangHucheng.Available = true;
        associationSetup.YangHucheng.subfaction = "Guominjun";
        associationSetup.YangHucheng.faction = associationSetup.FactionGuominjun;
        // YangHucheng's leadPersonally is set to the SecondGuominjunA object, the only
        // leadPersonally assignment in this method.
        associationSetup.YangHucheng.leadPersonally = associationSetup.SecondGuominjunA;

        associationSetup.ZhangZhijiang.HorsJeu = true;
        associationSetup.ZhangZhijiang.Available = true;
        associationSetup.ZhangZhijiang.subfaction = "Guominjun";
        associationSetup.ZhangZhijiang.faction = associationSetup.FactionGuominjun;
        associationSetup.ZhangZhijiang.IA = "GansuGreenPastures";

        associationSetup.HanFuju.HorsJeu = true;
        associationSetup.HanFuju.Available = true;
        associationSetup.HanFuju.subfaction = "Guominjun";

        associationSetup.ShiYousan.HorsJeu = true;
        associationSetup.ShiYousan.Available = true;
        associationSetup.ShiYousan.subfaction = "Guominjun";

        // This test reads subFaction, not pj. For any value other than "Guominjun", MaFuxiang and
        // YangHucheng move into play, and YangHucheng and LuZhonglin get new IA keys. LuZhonglin
        // was already in play, so for him only the IA key changes. MaFuxiang gets no IA key in
        // this method.
        if (subFaction != "Guominjun")
        {
            associationSetup.MaFuxiang.HorsJeu = false;
            associationSetup.MaFuxiang.Available = false;
            associationSetup.YangHucheng.HorsJeu = false;
            associationSetup.YangHucheng.Available = false;
            associationSetup.YangHucheng.IA = "GuerillaBanditWarlord";
            associationSetup.LuZhonglin.HorsJeu = false;
            associationSetup.LuZhonglin.Available = false;
            associationSetup.LuZhonglin.IA = "MaWarlord";
        }

        // In the Shanxi clique, YanXishan and ShangZhen are in play and ZhaoDaiwen and NanGuixin
        // are out of play; no branch changes them.
        associationSetup.YanXishan.HorsJeu = false;
        associationSetup.YanXishan.Available = false;
        associationSetup.YanXishan.subfaction = "CliqueShanxi";
        associationSetup.YanXishan.AddJob("shanxiGovernor");

        associationSetup.ShangZhen.HorsJeu = false;
        associationSetup.ShangZhen.Available = false;
        associationSetup.ShangZhen.subfaction = "CliqueShanxi";

        associationSetup.ZhaoDaiwen.HorsJeu = true;
        associationSetup.ZhaoDaiwen.Available = true;
        associationSetup.ZhaoDaiwen.subfaction = "CliqueShanxi";

        associationSetup.NanGuixin.HorsJeu = true;
        associationSetup.NanGuixin.Available = true;
        associationSetup.NanGuixin.subfaction = "CliqueShanxi";

        //ZhangZongchang
        associationSetup.ZhangZongchang.HorsJeu = false;
        // ZhangZongchang is placed in FactionZhangZongchang with the "CliqueShandong" subfaction.
        // The player choice tested later for this side is the different string "ZhangZongchang".
        associationSetup.ZhangZongchang.Available = false;
        associationSetup.ZhangZongchang.subfaction = "CliqueShandong";
        associationSetup.ZhangZongchang.faction = associationSetup.FactionZhangZongchang;
        associationSetup.ZhangZongchang.IA = "ZhangZhongchangTrainPatrols";
        associationSetup.ZhangZongchang.Localisation = associationSetup.Shandong;

        associationSetup.BiShusheng.HorsJeu = true;
        associationSetup.BiShusheng.Available = true;
        associationSetup.BiShusheng.subfaction = "CliqueShandong";
        associationSetup.BiShusheng.faction = associationSetup.FactionZhangZongchang;

        associationSetup.LinXianzu.HorsJeu = true;
        associationSetup.LinXianzu.Available = true;
        associationSetup.LinXianzu.subfaction = "CliqueShandong";
        associationSetup.LinXianzu.faction = associationSetup.FactionZhangZongchang;
        associationSetup.LinXianzu.AddJob("ShandongGovernor");

        associationSetup.ChuYupu.HorsJeu = true;
        associationSetup.ChuYupu.Available = true;
        associationSetup.ChuYupu.subfaction = "CliqueShandong";
        associationSetup.ChuYupu.faction = associationSetup.FactionZhangZongchang;
        associationSetup.ChuYupu.AddJob("zhiligovernor");
        // Unless pj is "ZhangZongchang", ChuYupu moves into play with GiantArmySurvivalAI, the
        // same key given to LiFulin, YangYuting and LiuYufen.
        if (pj != "ZhangZongchang")
        {
            associationSetup.ChuYupu.HorsJeu = false;
            associationSetup.ChuYupu.Available = false;
            associationSetup.ChuYupu.IA = "GiantArmySurvivalAI";
        }

        //SunChuanfang
        associationSetup.SunChuanfang.HorsJeu = false;
        // SunChuanfang is put in play in Zheijiang with a biographie key and the JiangsuGovernor
        // job. QiXieyuan is added to the existing personalBounds collection rather than replacing
        // it.
        associationSetup.SunChuanfang.Available = false;
        associationSetup.SunChuanfang.subfaction = "SunChuanfang1925";
        associationSetup.SunChuanfang.faction = associationSetup.WarlordSunChuanfang;
        associationSetup.SunChuanfang.Localisation = associationSetup.Zheijiang;
        associationSetup.SunChuanfang.personalBounds.Add(associationSetup.QiXieyuan);
        associationSetup.SunChuanfang.biographie = "bio_SunChuanfang1925";
        associationSetup.SunChuanfang.generalissimo = true;
        associationSetup.SunChuanfang.MainJobIcon = associationSetup.WuPeifu.MainJobIcon;
        associationSetup.SunChuanfang.IA = "SunChanfang1925AI";
        associationSetup.SunChuanfang.AddJob("JiangsuGovernor");


        associationSetup.YangRuxuan.HorsJeu = true;
        associationSetup.YangRuxuan.Available = true;
        associationSetup.YangRuxuan.subfaction = "SunChuanfang1925";
        associationSetup.YangRuxuan.faction = associationSetup.WarlordSunChuanfang;
        associationSetup.YangRuxuan.AddJob("JiangxiGovernor");

        associationSetup.ChenTiaoyuan.HorsJeu = true;
        associationSetup.ChenTiaoyuan.Available = true;
        associationSetup.ChenTiaoyuan.subfaction = "SunChuanfang1925";

        associationSetup.ZhouFengqi.HorsJeu = true;
        associationSetup.ZhouFengqi.Available = true;
        associationSetup.ZhouFengqi.subfaction = "SunChuanfang1925";

        associationSetup.ZhouYinren.HorsJeu = true;
        associationSetup.ZhouYinren.Available = true;
        associationSetup.ZhouYinren.subfaction = "SunChuanfang1925";
        associationSetup.ZhouYinren.AddJob("FujianGovernor");
        associationSetup.ZhouYinren.IA = "Fujian1926AggressiveAI";
        // ZhouYinren is the only SunChuanfang subordinate brought into play, and only when pj is
        // not "SunChuanfang1925". This branch leaves the Fujian1926AggressiveAI key set above in
        // place.
        if (pj != "SunChuanfang1925")
        {
            associationSetup.ZhouYinren.HorsJeu = false;
            associationSetup.ZhouYinren.Available = false;
        }

        associationSetup.XiaChao.HorsJeu = true;
        associationSetup.XiaChao.Available = true;
        associationSetup.XiaChao.subfaction = "SunChuanfang1925";
        associationSetup.XiaChao.AddJob("zhejiangGovernor");

        associationSetup.ChenYiZheijiang.HorsJeu = true;
        associationSetup.ChenYiZheijiang.Available = true;
        associationSetup.ChenYiZheijiang.subfaction = "SunChuanfang1925";

        // FuXiaoan and LiBaozhang get the WarlordSunChuanfang faction and a location.
        // ChenTiaoyuan, ZhouFengqi, ZhouYinren, XiaChao and ChenYiZheijiang get only the
        // subfaction string and, for some, a job.
        associationSetup.FuXiaoan.HorsJeu = true;
        associationSetup.FuXiaoan.Available = true;
        associationSetup.FuXiaoan.subfaction = "SunChuanfang1925";
        associationSetup.FuXiaoan.faction = associationSetup.WarlordSunChuanfang;
        associationSetup.FuXiaoan.Localisation = associationSetup.Jiangsu;
        associationSetup.FuXiaoan.biographie = "bio_FuXiaoan1925";

        associationSetup.LiBaozhang.HorsJeu = true;
        associationSetup.LiBaozhang.Available = true;
        associationSetup.LiBaozhang.subfaction = "SunChuanfang1925";
        associationSetup.LiBaozhang.faction = associationSetup.WarlordSunChuanfang;
        associationSetup.LiBaozhang.Localisation = associationSetup.Shanghai;

        //Wu Peifu
        associationSetup.WuPeifu.Exiled = false;
        // WuPeifu's Exiled flag is cleared explicitly, and he is put in play in Zhili with the
        // WuPeifuMainForce1926 key.
        associationSetup.WuPeifu.HorsJeu = false;
        associationSetup.WuPeifu.Available = false;
        associationSetup.WuPeifu.subfaction = "WuPeifu1925";
        associationSetup.WuPeifu.faction = associationSetup.factionWuPeifu;
        associationSetup.WuPeifu.Localisation = associationSetup.Zhili;
        associationSetup.WuPeifu.IA = "WuPeifuMainForce1926";

        associationSetup.ZhaoHengti.HorsJeu = true;
        associationSetup.ZhaoHengti.Available = true;
        associationSetup.ZhaoHengti.subfaction = "WuPeifu1925";
        associationSetup.ZhaoHengti.AddJob("HunanGovernor");
        associationSetup.ZhaoHengti.faction = associationSetup.factionWuPeifu;

        associationSetup.HeYaozu.HorsJeu = true;
        associationSetup.HeYaozu.Available = true;
        associationSetup.HeYaozu.subfaction = "WuPeifu1925";
        associationSetup.HeYaozu.faction = associationSetup.factionWuPeifu;

        associationSetup.YeKaixin.HorsJeu = true;
        associationSetup.YeKaixin.Available = true;
        associationSetup.YeKaixin.subfaction = "WuPeifu1925";
        associationSetup.YeKaixin.faction = associationSetup.factionWuPeifu;

        // LiuZhenhua is in play in every case; the subFaction branch below only swaps his IA key.
        associationSetup.LiuZhenhua.HorsJeu = false;
        associationSetup.LiuZhenhua.Available = false;
        associationSetup.LiuZhenhua.subfaction = "WuPeifu1925";
        associationSetup.LiuZhenhua.faction = associationSetup.factionWuPeifu;
        associationSetup.LiuZhenhua.Localisation = associationSetup.Shaanxi;

        associationSetup.ChenJiamo.HorsJeu = true;
        associationSetup.ChenJiamo.Available = true;
        associationSetup.ChenJiamo.subfaction = "WuPeifu1925";
        associationSetup.ChenJiamo.AddJob("HubeiGovernor");

        associationSetup.KouYingjie.HorsJeu = true;
        associationSetup.KouYingjie.Available = true;
        associationSetup.KouYingjie.subfaction = "WuPeifu1925";
        associationSetup.KouYingjie.AddJob("HenanGovernor");

        // Like the Guominjun test, this checks subFaction rather than pj. For any value other than
        // "WuPeifu1925", KouYingjie moves into play with DefendSecondCityAI and LiuZhenhua gets
        // GuerillaBanditWarlord.
        if (subFaction != "WuPeifu1925")
        {
            associationSetup.LiuZhenhua.HorsJeu = false;
            associationSetup.LiuZhenhua.Available = false;
            associationSetup.LiuZhenhua.IA = "GuerillaBanditWarlord";
            associationSetup.KouYingjie.HorsJeu = false;
            associationSetup.KouYingjie.Available = false;
            associationSetup.KouYingjie.IA = "DefendSecondCityAI";
        }

        // Red spears
        associationSetup.LouBaixun.HorsJeu = false;
        // LouBaixun, YuZhanghai and WangXijiu are each put in play, whatever pj is, as the head of
        // their own subfaction.
        associationSetup.LouBaixun.Available = false;
        associationSetup.LouBaixun.subfaction = "RedSpears1925";

        // Big Sword society
        associationSetup.YuZhanghai.HorsJeu = false;
        associationSetup.YuZhanghai.Available = false;
        associationSetup.YuZhanghai.subfaction = "BigSword1925";

        // Spirit Soldiers Society
        associationSetup.WangXijiu.HorsJeu = false;
        associationSetup.WangXijiu.Available = false;
        associationSetup.WangXijiu.subfaction = "SpiritSoldiers";
        associationSetup.WangXijiu.AddJob("SpiritSoldiersGrandMaster");

        // The remaining Spirit Soldiers leaders stay out of play but each receives a distinct job
        // key, so the master, jade emperor and camp commander jobs are all assigned at the start.
        associationSetup.LiuQingtai.HorsJeu = true;
        associationSetup.LiuQingtai.Available = true;
        associationSetup.LiuQingtai.subfaction = "SpiritSoldiers";
        associationSetup.LiuQingtai.AddJob("SpiritSoldiersMaster");


        associationSetup.YuanJadeEmperor.HorsJeu = true;
        associationSetup.YuanJadeEmperor.Available = true;
        associationSetup.YuanJadeEmperor.subfaction = "SpiritSoldiers";
        associationSetup.YuanJadeEmperor.AddJob("SpiritSoldiersJadeEmperor");

        associationSetup.ChangSpiritSoldiers.HorsJeu = true;
        associationSetup.ChangSpiritSoldiers.Available = true;
        associationSetup.ChangSpiritSoldiers.subfaction = "SpiritSoldiers";
        associationSetup.ChangSpiritSoldiers.AddJob("SpiritSoldiersCampCommander");

        //IPF
        associationSetup.WangYitang.HorsJeu = true;
        // WangYitang is given an empty subfaction and FactionNone, detaching him from any group.
        // LiSihao and WuGuangxin below get the same treatment.
        associationSetup.WangYitang.Available = true;
        associationSetup.WangYitang.subfaction = "";
        associationSetup.WangYitang.faction = associationSetup.FactionNone;

        //Beiyang gov
        associationSetup.DuXigui.HorsJeu = true;
        // All Beiyang government leaders here are out of play. DuXigui and JiangTianduo receive
        // the same "BeijingMinisterInterior" job key. Only LiSihao and WuGuangxin have their
        // subfaction set in this block.
        associationSetup.DuXigui.Available = true;
        associationSetup.DuXigui.AddJob("BeijingMinisterInterior");

        associationSetup.JiangTianduo.HorsJeu = true;
        associationSetup.JiangTianduo.Available = true;
        associationSetup.JiangTianduo.AddJob("BeijingMinisterInterior");

        associationSetup.GuWeijun.HorsJeu = true;
        associationSetup.GuWeijun.Available = true;
        associationSetup.GuWeijun.AddJob("Beijingfinanceminister");
        // GuWeijun's Argent is assigned outright, replacing any earlier amount, unlike SunFo's +=
        // 1000.
        associationSetup.GuWeijun.Argent = 8000;

        associationSetup.LiSihao.HorsJeu = true;
        associationSetup.LiSihao.Available = true;
        associationSetup.LiSihao.subfaction = "";
        associationSetup.LiSihao.faction = associationSetup.FactionNone;

        associationSetup.WuGuangxin.HorsJeu = true;
        associationSetup.WuGuangxin.Available = true;
        associationSetup.WuGuangxin.subfaction = "";
        associationSetup.WuGuangxin.faction = associationSetup.FactionNone;

        associationSetup.CaiTinggan.HorsJeu = true;
        associationSetup.CaiTinggan.Available = true;
        associationSetup.CaiTinggan.faction = associationSetup.FactionNone;
        associationSetup.CaiTinggan.AddJob("BeijingForeignAffairs");

        // ZhangShizhao, YanHuiqing, MaTingyu, MaLin and PeiJianzhun get only the two flags, with
        // no job or faction.
        associationSetup.ZhangShizhao.HorsJeu = true;
        associationSetup.ZhangShizhao.Available = true;

        associationSetup.ZhangGuogan.HorsJeu = true;
        associationSetup.ZhangGuogan.Available = true;
        associationSetup.ZhangGuogan.AddJob("BeijingAttorneyGeneral");

        associationSetup.ZhangZhitan.HorsJeu = true;
        associationSetup.ZhangZhitan.Available = true;
        associationSetup.ZhangZhitan.AddJob("BejingTrafficChief");

        associationSetup.YanHuiqing.HorsJeu = true;
        associationSetup.YanHuiqing.Available = true;

        associationSetup.MaTingyu.HorsJeu = true;
        associationSetup.MaTingyu.Available = true;

        associationSetup.MaLin.HorsJeu = true;
        associationSetup.MaLin.Available = true;

        associationSetup.PeiJianzhun.HorsJeu = true;
        associationSetup.PeiJianzhun.Available = true;

        //Gansu
        associationSetup.KongFanjin.HorsJeu = false;
        // KongFanjin and ZhangZhaojia are in play under "gansurebelssouth", but only KongFanjin's
        // faction is set to FactionGansuSouthernRebels. HongKongPoliceChief is also put in play
        // here, with no subfaction or faction.
        associationSetup.KongFanjin.Available = false;
        associationSetup.KongFanjin.faction = associationSetup.FactionGansuSouthernRebels;
        associationSetup.KongFanjin.subfaction = "gansurebelssouth";
        associationSetup.ZhangZhaojia.HorsJeu = false;
        associationSetup.ZhangZhaojia.Available = false;
        associationSetup.ZhangZhaojia.subfaction = "gansurebelssouth";
        associationSetup.HongKongPoliceChief.HorsJeu = false;
        associationSetup.HongKongPoliceChief.Available = false;


        ///////////////////////////Location's Faction reactivation/////////////////

        associationSetup.GMD.inGame = true;

        // Factions are only switched on here: each listed faction's inGame is set true and none is
        // set false, so a faction missing from this list keeps whatever inGame value it already
        // had. GMD and Communists also get politicalDepartment and promoteNorthernExpedition.
        associationSetup.Communists.inGame = true;
        associationSetup.FactionZhangZongchang.inGame = true;
        associationSetup.GMD.politicalDepartment = true;
        associationSetup.GMD.promoteNorthernExpedition = true;
        associationSetup.Communists.promoteNorthernExpedition = true;
        associationSetup.Communists.politicalDepartment = true;
        associationSetup.FactionGuominjun.inGame = true;
        associationSetup.WarlordSunChuanfang.inGame = true;
        associationSetup.factionWuPeifu.inGame = true;
        associationSetup.FactionFengtien.inGame = true;
        associationSetup.FactionHeavenlyGate.inGame = true;
        associationSetup.FactionRedSpears.inGame = true;
        associationSetup.FactionBigSword.inGame = true;
        associationSetup.FactionShanxiClique.inGame = true;
        associationSetup.FactionSPiritSoldiers.inGame = true;
        associationSetup.FactionMaAnliang.inGame = true;
        associationSetup.FactionMaLinQi.inGame = true;
        associationSetup.FactionPeiJian.inGame = true;
        associationSetup.FactionGansuSouthernRebels.inGame = true;

        // Each block below compares pj with one side's string and, on a match, opens ContextPanel
        // with the Fighting sprite and a localised title. It then sets textToType before calling
        // ContextMachine.Type, so the text must be assigned before typing starts. The tests are
        // separate ifs, but the strings differ, so at most one matches. A pj matching none of them
        // leaves the panel as it was.
        if (pj == "GMDrevbase")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextGMDNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextGMDNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        // The Guominjun side reuses the GMD title key with its own content key.
        if (pj == "Guominjun")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextGMDNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextGuominjunNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        if (pj == "WuPeifu1925")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        // From here on, each side reuses "ContextWuPeifuNorthernExpedition_Title" as its title and
        // differs only in the content key.
        if (pj == "ZhangZongchang")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextZhangZongchangNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        if (pj == "Fengtian1925")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextFengtianNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        if (pj == "SunChuanfang1925")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextSunChuanfangNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        // The CCP side also opens HeadOnPanel with a title and description when headOnTips is
        // true. With headOnTips false, only the context panel appears.
        if (pj == "KominternCCP25")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextCCPNorthernExpedition_Content", true);
            ContextMachine.Type();
            if(headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("CCPWhattoDoNow1926headontitle", true);
                zoneTexteHeadOnDescription.text = I18n.DisplayText("CCPWhattoDoNow1926headondescription", true);
            }
        }

        if (pj == "RedSpears1925")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextRedSpearsNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        if (pj == "BigSword1925")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextBigSwordsNorthernExpedition_Content", true);
            ContextMachine.Type();
        }

        // The Spirit Soldiers content key has no "_Content" suffix, unlike the others, so it has
        // to match the localisation entry exactly as written.
        if (pj == "SpiritSoldiers")
        {
            ContextPanel.SetActive(true);
            ContextImage.sprite = Fighting;
            ContextTitre.text = I18n.DisplayText("ContextWuPeifuNorthernExpedition_Title", true);
            ContextMachine.textToType = I18n.DisplayText("ContextSpiritSoldiersNorthernExpedition", true);
            ContextMachine.Type();
        }

        // After the intro, the China map is activated before its scale is set to
        // navigation.ChinaSize and SetCartes is called. The dialogue check with true runs last,
        // once all leaders and factions above hold their final values.
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
}
