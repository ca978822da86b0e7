/*
 * Sets up the 1925 start in one pass. It fixes the opening and closing turns and sets HorsJeu =
 * true on every persona. It then hand-sets flags, faction, subfaction, Localisation, jobs, IA and
 * biography keys for each named character, and marks the parties and factions in play with inGame.
 * Last, it shows an intro panel chosen by the pj string, turns on the China map and asks
 * DialoguesManager to check dialogues. All writes go straight into the shared associationSetup
 * objects and GameSetUp's UI fields, so a later assignment wins over an earlier one. Several
 * characters get a default state that a later test on pj or PJ.subfaction overrides, so each
 * override must stay after its defaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using TMPro;
using UnityEngine.Rendering;
using UnityEngine.Networking;
using ExitGames.Client.Photon.StructWrapping;
using UnityEngine.AddressableAssets.Initialization;

#nullable enable
public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Builds the world state for the 1925 start and returns nothing; all of its effect lands on
    /// associationSetup, the personas from ListManager, DialoguesManager's queue and the UI fields
    /// of GameSetUp. It reads scenario, pj, PJ.subfaction and headOnTips to choose between
    /// variants. The order is fixed: turn values, the blanket HorsJeu reset, per-character edits,
    /// inGame flags, the intro panel, then the map and the dialogue check. Moving a per-character
    /// block above the reset loop, or an override above its defaults, changes the result.
    /// </summary>
    private void SetUpRevolutionaryBase1925()
    {
        // Opening turn for this start. The date label a few lines down and the turn span implied
        // by EndTurn are both measured from this value.
        Turn = 727;

        // Default limit for the named scenario: from turn 727 to 769 leaves 769 - 727 = 42 turns
        // of play.
        EndTurn = 769;
        // Exact, case-sensitive string match. Any other scenario value, including null, takes the
        // branch and raises the limit to 1150, which is 1150 - 727 = 423 turns from the same
        // start.
        if (scenario != "RevolutionaryBase1925")
        {
            EndTurn = 1150;
        }
        // The localization key is "turn" followed by the turn number, so Turn = 727 looks up
        // "turn727". This line has to follow the Turn assignment, or the label would show the text
        // for whatever turn was stored before.
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString());
        // Sets HorsJeu = true on every persona returned by GetListPersos, before any per-character
        // edit. The HorsJeu = false lines further down only hold because they come after this
        // loop; running the loop later would overwrite all of them with true. A persona not named
        // anywhere in this method keeps the true set here.
        foreach (PnjManager persoObject in ListManager.manager.GetListPersos())
        {
            persoObject.HorsJeu = true;
        }
        // TangJiyao, LongYun and HuRuoyu are switched back to false after the blanket reset.
        // ZhangBanghan keeps true and is also marked Available.
        associationSetup.TangJiyao.HorsJeu = false;
        associationSetup.LongYun.HorsJeu = false;
        associationSetup.HuRuoyu.HorsJeu = false;
        associationSetup.ZhangBanghan.HorsJeu = true;
        associationSetup.ZhangBanghan.Available = true;
        // TangJiyu copies TangJiyao's current faction and subfaction instead of naming them, so
        // this depends on TangJiyao's values already being right when the method runs. The same
        // copy pattern is used for LuHan and ZhangRuji right below.
        associationSetup.TangJiyu.faction = associationSetup.TangJiyao.faction;
        associationSetup.TangJiyu.subfaction = associationSetup.TangJiyao.subfaction;
        associationSetup.TangJiyu.HorsJeu = true;
        associationSetup.TangJiyu.Available = true;

        // LuHan joins TangJiyao's faction and subfaction with HorsJeu and Available both true. Its
        // biographie key is replaced with the 1925-specific "bio_LuHan1925".
        associationSetup.LuHan.faction = associationSetup.TangJiyao.faction;
        associationSetup.LuHan.subfaction = associationSetup.TangJiyao.subfaction;
        associationSetup.LuHan.HorsJeu = true;
        associationSetup.LuHan.Available = true;
        associationSetup.LuHan.biographie = "bio_LuHan1925";

        // ZhangRuji also copies TangJiyao's faction pair, is placed in the Yunnan location of
        // associationSetup and gets its own 1925 biography key.
        associationSetup.ZhangRuji.HorsJeu = true;
        associationSetup.ZhangRuji.Available = true;
        associationSetup.ZhangRuji.faction = associationSetup.TangJiyao.faction;
        associationSetup.ZhangRuji.subfaction = associationSetup.TangJiyao.subfaction;
        associationSetup.ZhangRuji.Localisation = associationSetup.Yunnan;
        associationSetup.ZhangRuji.biographie = "bio_ZhangRuji1925";
        // JiangJieshi is returned to HorsJeu = false and also flagged ActifAsPnJ. BaiChongxi gets
        // the same pair further down, while Borodine, DengZhongxia and LiSen get ActifAsPnJ
        // together with an IA string.
        associationSetup.JiangJieshi.HorsJeu = false;
        associationSetup.JiangJieshi.ActifAsPnJ = true;
        // Characters that are only made Available here, such as YangHu, MaChaojun, SunFo and
        // LinSen, keep HorsJeu = true from the reset loop.
        associationSetup.YangHu.Available = true;
        associationSetup.LiaoZhongkai.HorsJeu = false;
        associationSetup.WangJingwei.HorsJeu = false;
        associationSetup.MaChaojun.Available = true;
        associationSetup.SunFo.Available = true;
        associationSetup.HuHanmin.HorsJeu = false;
        associationSetup.LinSen.Available = true;
        associationSetup.XuChongzhi.HorsJeu = false;
        // NiuYongjian, LiLiejun and WuZhihui stay at HorsJeu = true and are made Available below.
        // Further down they are placed in Guangdong and given the "GMDGuangzhou" subfaction.
        associationSetup.LiLiejun.HorsJeu = true;
        associationSetup.NiuYongjian.HorsJeu = true;
        associationSetup.LiLiejun.HorsJeu = true;
        associationSetup.WuZhihui.HorsJeu = true;

        associationSetup.NiuYongjian.Available = true;
        associationSetup.LiLiejun.Available = true;
        associationSetup.WuZhihui.Available = true;
        associationSetup.LiLiejun.Available = true;
        associationSetup.DaiJitao.Available = true;
        associationSetup.TanYankai.Available = true;

        // Subfactions are plain strings. The only test on them in this method is an exact
        // comparison of PJ.subfaction with "Fengtian1925", so a value meant to match another must
        // be spelled identically, case included.
        associationSetup.EugeneChen.subfaction = "GMDGuangzhou";
        associationSetup.TVSoong.subfaction = "GMDGuangzhou";
        associationSetup.DaiJitao.subfaction = "GMDGuangzhou";
        associationSetup.TanYankai.subfaction = "GMDGuangzhou";
        associationSetup.LiLiejun.subfaction = "GMDGuangzhou";

        // Most of the Guangzhou group is placed at associationSetup.Canton. MaChaojun goes to
        // HongKong, and XuChongzhi, NiuYongjian, LiLiejun and WuZhihui go to Guangdong.
        associationSetup.LiLiejun.Localisation = associationSetup.Guangdong;
        associationSetup.YangHu.Localisation = associationSetup.Canton;
        associationSetup.JiangJieshi.Localisation = associationSetup.Canton;
        associationSetup.LiaoZhongkai.Localisation = associationSetup.Canton;
        associationSetup.WangJingwei.Localisation = associationSetup.Canton;
        associationSetup.MaChaojun.Localisation = associationSetup.HongKong;
        associationSetup.SunFo.Localisation = associationSetup.Canton;
        associationSetup.HuHanmin.Localisation = associationSetup.Canton;
        associationSetup.LinSen.Localisation = associationSetup.Canton;
        associationSetup.XuChongzhi.Localisation = associationSetup.Guangdong;
        associationSetup.NiuYongjian.Localisation = associationSetup.Guangdong;
        associationSetup.LiLiejun.Localisation = associationSetup.Guangdong;
        associationSetup.WuZhihui.Localisation = associationSetup.Guangdong;

        // After these lines every name in the Guangzhou block above, plus EugeneChen and TVSoong,
        // carries the subfaction "GMDGuangzhou".
        associationSetup.YangHu.subfaction = "GMDGuangzhou";
        associationSetup.JiangJieshi.subfaction = "GMDGuangzhou";
        associationSetup.LiaoZhongkai.subfaction = "GMDGuangzhou";
        associationSetup.WangJingwei.subfaction = "GMDGuangzhou";
        associationSetup.MaChaojun.subfaction = "GMDGuangzhou";
        associationSetup.SunFo.subfaction = "GMDGuangzhou";
        associationSetup.HuHanmin.subfaction = "GMDGuangzhou";
        associationSetup.LinSen.subfaction = "GMDGuangzhou";
        associationSetup.XuChongzhi.subfaction = "GMDGuangzhou";
        associationSetup.NiuYongjian.subfaction = "GMDGuangzhou";
        associationSetup.LiLiejun.subfaction = "GMDGuangzhou";
        associationSetup.WuZhihui.subfaction = "GMDGuangzhou";
        // AddJob takes a job key string, and one character can receive several: LiaoZhongkai gets
        // three here, and JiangJieshi and HuHanmin two each. HuHanmin and XuChongzhi are both
        // given "GuangdongPartyAffairsComittee", so that key ends up on two characters.
        associationSetup.DaiJitao.AddJob("GuangzhouPropaganda");
        associationSetup.LinSen.AddJob("GuangzhouMinisterOfForeignAffairs");
        associationSetup.WangJingwei.AddJob("GMD_CECpermanentmember2");
        associationSetup.LiaoZhongkai.AddJob("GuangzhouFinanceMinistry");
        associationSetup.LiaoZhongkai.AddJob("GuangdongGovernor");
        associationSetup.LiaoZhongkai.AddJob("GMD_CECpermanentmember1");
        associationSetup.HuHanmin.AddJob("GMDCECchairman");
        associationSetup.HuHanmin.AddJob("GuangdongPartyAffairsComittee");

        associationSetup.XuChongzhi.AddJob("GuangdongPartyAffairsComittee");
        associationSetup.XuChongzhi.AddJob("GuangzhouMinisterOfWar");
        associationSetup.JiangJieshi.AddJob("WhampoaSuperIntendent");
        associationSetup.JiangJieshi.AddJob("CantonGarrisonCommander");




        // JiangJieshi gets politicalworker = true and generalissimo = false. His MainJobIcon is
        // set from the GameSetUp field iconofficer, whereas SunChuanfang further down copies
        // WuPeifu's icon instead.
        associationSetup.JiangJieshi.politicalworker = true;
        associationSetup.JiangJieshi.generalissimo = false;
        associationSetup.JiangJieshi.MainJobIcon = iconofficer;

        // IA holds a string key per character. Keys are shared freely: "Borodine_1925" goes to
        // both Borodine and LiSen, and "GiantArmySurvivalAI" goes to ZhangZongchang and, when pj
        // is not "Fengtian1925", to YangYuting.
        associationSetup.JiangJieshi.IA = "GMDGeneral1925";
        associationSetup.WangJingwei.IA = "WangJingwei1925";
        associationSetup.LiaoZhongkai.IA = "LiaoZonghkai1925";



        // BaiChongxi, LiZongren and HuangShaohong are returned to HorsJeu = false. BaiChongxi also
        // gets ActifAsPnJ.
        associationSetup.BaiChongxi.HorsJeu = false;
        associationSetup.BaiChongxi.ActifAsPnJ = true;
        associationSetup.LiZongren.HorsJeu = false;
        associationSetup.HuangShaohong.HorsJeu = false;

        // BaiChongxi copies LiZongren's faction and subfaction rather than naming them, and is
        // placed in Guangxi with its own IA. LiZongren only gets HorsJeu = false and an IA here,
        // so it keeps the faction values it already holds.
        associationSetup.BaiChongxi.faction = associationSetup.LiZongren.faction;
        associationSetup.BaiChongxi.subfaction = associationSetup.LiZongren.subfaction;
        associationSetup.BaiChongxi.Localisation = associationSetup.Guangxi;
        associationSetup.BaiChongxi.IA = "DefensiveGuangxiAI";
        associationSetup.LiZongren.IA = "GuerillaBanditWarlord";


        // DengBenYin leads the "factionDengBenYin" subfaction in Guangdong. XuDonghai and
        // ShenBaofan start in the true/true state, which the pj test below may undo.
        associationSetup.DengBenYin.Localisation = associationSetup.Guangdong;
        associationSetup.DengBenYin.subfaction = "factionDengBenYin";
        associationSetup.DengBenYin.HorsJeu = false;

        associationSetup.XuDonghai.Localisation = associationSetup.Guangdong;
        associationSetup.XuDonghai.subfaction = "factionDengBenYin";
        associationSetup.XuDonghai.HorsJeu = true;
        associationSetup.XuDonghai.Available = true;
        associationSetup.ShenBaofan.Localisation = associationSetup.Guangdong;
        associationSetup.ShenBaofan.subfaction = "factionDengBenYin";
        associationSetup.ShenBaofan.HorsJeu = true;
        associationSetup.ShenBaofan.Available = true;

        // XuDonghai and ShenBaofan keep the true/true state set above only when pj is exactly
        // "DengBenYin25". For every other pj, both flags on both characters flip to false. The
        // defaults must come first for this override to take effect.
        if (pj != "DengBenYin25")
        {
            associationSetup.XuDonghai.HorsJeu = false;
            associationSetup.XuDonghai.Available = false;
            associationSetup.ShenBaofan.HorsJeu = false;
            associationSetup.ShenBaofan.Available = false;
        }

        // The Guizhou group shares the subfaction "factionGuizhou". WangTianpei and ZhouXicheng
        // are true/true, PengHanzhang is false/false and holds "GuizhouGovernor", and YuanZuming
        // belongs to the same subfaction but is placed in Sichuan.
        associationSetup.WangTianpei.Localisation = associationSetup.Guizhou;
        associationSetup.WangTianpei.subfaction = "factionGuizhou";
        associationSetup.WangTianpei.HorsJeu = true;
        associationSetup.WangTianpei.Available = true;
        associationSetup.PengHanzhang.Localisation = associationSetup.Guizhou;
        associationSetup.PengHanzhang.subfaction = "factionGuizhou";
        associationSetup.PengHanzhang.HorsJeu = false;
        associationSetup.PengHanzhang.Available = false;
        associationSetup.PengHanzhang.AddJob("GuizhouGovernor");


        associationSetup.ZhouXicheng.Localisation = associationSetup.Guizhou;
        associationSetup.ZhouXicheng.subfaction = "factionGuizhou";
        associationSetup.ZhouXicheng.HorsJeu = true;
        associationSetup.ZhouXicheng.Available = true;

        associationSetup.YuanZuming.Localisation = associationSetup.Sichuan;
        associationSetup.YuanZuming.subfaction = "factionGuizhou";
        associationSetup.YuanZuming.Available = false;
        associationSetup.YuanZuming.HorsJeu = false;

        // ChenJiongming, HongZhaolin, LinHu and ShenHongying are set to HorsJeu = false.
        // ShenHongying is also made unavailable and given a 1925 biography key. MaYuhang is only
        // made Available, so it keeps HorsJeu = true from the loop.
        associationSetup.ChenJiongming.HorsJeu = false;

        associationSetup.HongZhaolin.HorsJeu = false;
        associationSetup.LinHu.HorsJeu = false;
        associationSetup.MaYuhang.Available = true;
        associationSetup.ShenHongying.HorsJeu = false;
        associationSetup.ShenHongying.Available = false;
        associationSetup.ShenHongying.biographie = "bio_ShenHongying1925";

        // Communists
        associationSetup.Voitinsky.HorsJeu = true;


        // Among the Communists, Borodine, ChenYannian and LuoQiyuan are set to HorsJeu = false.
        // All the others here have HorsJeu = true, and most of those are also made Available.
        associationSetup.WangShouhua.HorsJeu = true;
        associationSetup.ZhaoShiyan.HorsJeu = true;

        associationSetup.Borodine.HorsJeu = false;

        associationSetup.Galen.HorsJeu = true;
        associationSetup.Galen.Available = true;
        associationSetup.ZhouEnlai.HorsJeu = true;
        associationSetup.ChenDuxiu.HorsJeu = true;
        associationSetup.ChenDuxiu.Available = true;
        associationSetup.ChenYannian.HorsJeu = false;
        associationSetup.ChenYannian.Available = false;
        associationSetup.SuZhaozheng.Available = true;
        associationSetup.DengZhongxia.Available = true;
        associationSetup.LiSen.HorsJeu = true;
        associationSetup.LiSen.Available = true;
        associationSetup.MaoZedong.Available = true;

        associationSetup.MaoZedong.HorsJeu = true;
        associationSetup.ZhouEnlai.Available = true;
        associationSetup.TanPingshan.Available = true;
        associationSetup.LuoQiyuan.HorsJeu = false;
        associationSetup.PengPai.HorsJeu = true;
        associationSetup.PengPai.Available = true;

        // All thirteen names here share the subfaction "KominternCCP25", the same string the CCP
        // intro branch tests pj against further down. LuoYinong gets only this subfaction in the
        // method, so its HorsJeu stays true from the loop.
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
        associationSetup.LuoYinong.subfaction = "KominternCCP25";

        // Every Communist placed here goes to Canton except SuZhaozheng, who goes to HongKong.
        // LuoQiyuan, PengPai and LuoYinong get no Localisation in this method.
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


        // Communist posts are attached with AddJob. TanPingshan's key "GMDOrganization" gives a
        // Communist a party post in the GMD structure.
        associationSetup.ZhouEnlai.AddJob("WhampoaPoliticalDptDirector");
        associationSetup.ChenDuxiu.AddJob("ChairmanCEC_CCP");
        associationSetup.Borodine.AddJob("HeadofSovietMissionInCanton");
        associationSetup.TanPingshan.AddJob("GMDOrganization");

        associationSetup.ChenYannian.AddJob("GuangdongCPCCommittee");

        // Borodine and LiSen share the IA key "Borodine_1925", and DengZhongxia gets
        // "CCP_UnionCanton1925". All three are flagged ActifAsPnJ, whichever HorsJeu value they
        // hold: false for Borodine, true for LiSen, and true from the loop for DengZhongxia.
        associationSetup.Borodine.IA = "Borodine_1925";
        associationSetup.Borodine.ActifAsPnJ = true;
        associationSetup.DengZhongxia.IA = "CCP_UnionCanton1925";
        associationSetup.DengZhongxia.ActifAsPnJ = true;
        associationSetup.LiSen.IA = "Borodine_1925";
        associationSetup.LiSen.ActifAsPnJ = true;
        // Guangdong Southeast
        associationSetup.YangXimin.HorsJeu = false;
        associationSetup.LiuZhenhuan.HorsJeu = false;

        // YangXimin and LiuZhenhuan, both returned to HorsJeu = false just above, share the
        // subfaction "factionGMDprotectors". That faction is marked inGame further down.
        associationSetup.YangXimin.subfaction = "factionGMDprotectors";
        associationSetup.LiuZhenhuan.subfaction = "factionGMDprotectors";

        // Manchurian Fengtien
        associationSetup.ZhangZuolin.HorsJeu = false;
        // ZhangZuolin is false/false in the "CliqueFengtian" subfaction, holds "governorFengtian"
        // and has his own IA key.
        associationSetup.ZhangZuolin.Available = false;
        associationSetup.ZhangZuolin.subfaction = "CliqueFengtian";
        associationSetup.ZhangZuolin.AddJob("governorFengtian");
        associationSetup.ZhangZuolin.IA = "ZhangZuolin1925AI";

        // WuJunsheng starts true/true in Heilongjiang with the "GouverneurHeilongjiang" job and IA
        // "CERpatrol". The next test may switch his flags.
        associationSetup.WuJunsheng.HorsJeu = true;
        associationSetup.WuJunsheng.Available = true;
        associationSetup.WuJunsheng.subfaction = "CliqueFengtian";
        associationSetup.WuJunsheng.AddJob("GouverneurHeilongjiang");
        associationSetup.WuJunsheng.IA = "CERpatrol";
        associationSetup.WuJunsheng.Localisation = associationSetup.Heilongjiang;

        // This test reads PJ.subfaction, not pj. When it is anything but "Fengtian1925",
        // WuJunsheng flips to false/false and FactionFengtien.JapaneseSupport is set to 150. When
        // it matches, this method leaves JapaneseSupport untouched.
        if (PJ.subfaction != "Fengtian1925")
        {
            associationSetup.WuJunsheng.HorsJeu = false;
            associationSetup.WuJunsheng.Available = false;
            associationSetup.FactionFengtien.JapaneseSupport = 150;
        }
        // ZhangXueliang, WangYongjiang and TangYulin are true/true CliqueFengtian members with no
        // later override, so they look the same whichever side pj or PJ names.
        associationSetup.ZhangXueliang.HorsJeu = true;
        associationSetup.ZhangXueliang.Available = true;
        associationSetup.ZhangXueliang.subfaction = "CliqueFengtian";
        associationSetup.WangYongjiang.HorsJeu = true;
        associationSetup.WangYongjiang.Available = true;
        associationSetup.WangYongjiang.subfaction = "CliqueFengtian";
        associationSetup.TangYulin.HorsJeu = true;
        associationSetup.TangYulin.Available = true;
        associationSetup.TangYulin.subfaction = "CliqueFengtian";
        // ZhangZuoxiang starts true/true, holding "JilinGovernor" with IA
        // "CivilGovernorCounterInsurgency". The PJ.subfaction test below may change both.
        associationSetup.ZhangZuoxiang.HorsJeu = true;
        associationSetup.ZhangZuoxiang.Available = true;
        associationSetup.ZhangZuoxiang.subfaction = "CliqueFengtian";
        associationSetup.ZhangZuoxiang.AddJob("JilinGovernor");
        associationSetup.ZhangZuoxiang.IA = "CivilGovernorCounterInsurgency";
        // There are three outcomes. With "Fengtian1925", ZhangZuoxiang stays true/true with
        // CivilGovernorCounterInsurgency. With "Guominjun", he is false/false with IA
        // "ManchurianDefenseAI". With any other value, he is false/false and keeps
        // CivilGovernorCounterInsurgency.
        if (PJ.subfaction != "Fengtian1925")
        {
            associationSetup.ZhangZuoxiang.HorsJeu = false;
            associationSetup.ZhangZuoxiang.Available = false;
            if (PJ.subfaction == "Guominjun")
            {
                associationSetup.ZhangZuoxiang.IA = "ManchurianDefenseAI";
            }
        }

        // LiJinglin is false/false in CliqueFengtian, holding "zhiligovernor" with IA
        // "BeijingDefender". Nothing below overrides this.
        associationSetup.LiJinglin.HorsJeu = false;
        associationSetup.LiJinglin.Available = false;
        associationSetup.LiJinglin.subfaction = "CliqueFengtian";
        associationSetup.LiJinglin.AddJob("zhiligovernor");
        associationSetup.LiJinglin.IA = "BeijingDefender";

        associationSetup.YangYuting.HorsJeu = true;
        associationSetup.YangYuting.Available = true;
        associationSetup.YangYuting.subfaction = "CliqueFengtian";
        // YangYuting's override tests pj, not PJ.subfaction. For any pj other than "Fengtian1925"
        // he goes to false/false and takes IA "GiantArmySurvivalAI". Otherwise this method leaves
        // his IA as it was.
        if (pj != "Fengtian1925")
        {
            associationSetup.YangYuting.HorsJeu = false;
            associationSetup.YangYuting.Available = false;
            associationSetup.YangYuting.IA = "GiantArmySurvivalAI";
        }

        associationSetup.GuoSongling.HorsJeu = true;
        associationSetup.GuoSongling.Available = true;
        associationSetup.GuoSongling.subfaction = "CliqueFengtian";
        // ZhangZongchang is the only CliqueFengtian member here whose faction object is set
        // explicitly, to FactionFengtien. The others only get the subfaction string and keep
        // whatever faction they already hold.
        associationSetup.ZhangZongchang.HorsJeu = false;
        associationSetup.ZhangZongchang.Available = false;
        associationSetup.ZhangZongchang.subfaction = "CliqueFengtian";
        associationSetup.ZhangZongchang.faction = associationSetup.FactionFengtien;
        associationSetup.ZhangZongchang.IA = "GiantArmySurvivalAI";

        associationSetup.KanChaoxi.HorsJeu = true;
        associationSetup.KanChaoxi.Available = true;
        associationSetup.KanChaoxi.subfaction = "CliqueFengtian";
        associationSetup.KanChaoxi.AddJob("jeholGovernor");

        // FengYuxiang1925 is false/false with "governorChahaer" and leads the "Guominjun"
        // subfaction. Most other members are true/true, spread over Suiyuang, Zhili and Chahaer.
        associationSetup.FengYuxiang1925.HorsJeu = false;
        associationSetup.FengYuxiang1925.Available = false;
        associationSetup.FengYuxiang1925.subfaction = "Guominjun";
        associationSetup.FengYuxiang1925.AddJob("governorChahaer");
        associationSetup.LiMingzhong.HorsJeu = true;
        associationSetup.LiMingzhong.Available = true;
        associationSetup.LiMingzhong.subfaction = "Guominjun";
        associationSetup.LiMingzhong.AddJob("suiyuanGovernor");
        associationSetup.SongZheyuan.HorsJeu = true;
        associationSetup.SongZheyuan.Available = true;
        associationSetup.SongZheyuan.subfaction = "Guominjun";
        // HuJingyi is false/false with faction FactionGuominjun set explicitly. YueWeijun, though
        // true/true, shares the IA key "HuJingyi1925AI" with him.
        associationSetup.HuJingyi.HorsJeu = false;
        associationSetup.HuJingyi.Available = false;
        associationSetup.HuJingyi.subfaction = "Guominjun";
        associationSetup.HuJingyi.faction = associationSetup.FactionGuominjun;
        associationSetup.HuJingyi.IA = "HuJingyi1925AI";
        associationSetup.YueWeijun.HorsJeu = true;
        associationSetup.YueWeijun.Available = true;
        associationSetup.YueWeijun.subfaction = "Guominjun";
        associationSetup.YueWeijun.IA = "HuJingyi1925AI";
        associationSetup.SunYue.HorsJeu = true;
        associationSetup.SunYue.Available = true;
        associationSetup.SunYue.subfaction = "Guominjun";
        associationSetup.LiuYufen.HorsJeu = true;
        associationSetup.LiuYufen.Available = true;
        associationSetup.LiuYufen.subfaction = "Guominjun";
        associationSetup.LiuYufen.Localisation = associationSetup.Suiyuang;
        // LuZhonglin is the other false/false Guominjun member, and is placed in Zhili rather than
        // in Chahaer or Suiyuang with the rest.
        associationSetup.LuZhonglin.HorsJeu = false;
        associationSetup.LuZhonglin.Available = false;
        associationSetup.LuZhonglin.subfaction = "Guominjun";
        associationSetup.LuZhonglin.Localisation = associationSetup.Zhili;

        associationSetup.ZhangZhijiang.HorsJeu = true;
        associationSetup.ZhangZhijiang.Available = true;
        associationSetup.ZhangZhijiang.subfaction = "Guominjun";

        associationSetup.ZhengJinsheng.HorsJeu = true;
        associationSetup.ZhengJinsheng.Available = true;
        associationSetup.ZhengJinsheng.subfaction = "Guominjun";
        associationSetup.ZhengJinsheng.Localisation = associationSetup.Chahaer;

        associationSetup.YangHucheng.HorsJeu = true;
        associationSetup.YangHucheng.Available = true;
        associationSetup.YangHucheng.subfaction = "Guominjun";
        // YangHucheng and HuJingyi are the only Guominjun members given the faction object
        // explicitly; the others get only the subfaction string.
        associationSetup.YangHucheng.faction = associationSetup.FactionGuominjun;
        associationSetup.YangHucheng.Localisation = associationSetup.Suiyuang;

        associationSetup.SunLiangcheng.HorsJeu = true;
        associationSetup.SunLiangcheng.Available = true;
        associationSetup.SunLiangcheng.subfaction = "Guominjun";
        associationSetup.SunLiangcheng.Localisation = associationSetup.Chahaer;

        associationSetup.SunLianzhong.HorsJeu = true;
        associationSetup.SunLianzhong.Available = true;
        associationSetup.SunLianzhong.subfaction = "Guominjun";
        associationSetup.SunLianzhong.Localisation = associationSetup.Chahaer;

        associationSetup.ShiJingting.HorsJeu = true;
        associationSetup.ShiJingting.Available = true;
        associationSetup.ShiJingting.subfaction = "Guominjun";
        associationSetup.ShiJingting.Localisation = associationSetup.Chahaer;

        // YanXishan is false/false and holds "shanxiGovernor". ZhaoDaiwen, NanGuixin and ShangZhen
        // are true/true members of the same "CliqueShanxi" subfaction.
        associationSetup.YanXishan.HorsJeu = false;
        associationSetup.YanXishan.Available = false;
        associationSetup.YanXishan.subfaction = "CliqueShanxi";
        associationSetup.YanXishan.AddJob("shanxiGovernor");

        associationSetup.ZhaoDaiwen.HorsJeu = true;
        associationSetup.ZhaoDaiwen.Available = true;
        associationSetup.ZhaoDaiwen.subfaction = "CliqueShanxi";

        associationSetup.NanGuixin.HorsJeu = true;
        associationSetup.NanGuixin.Available = true;
        associationSetup.NanGuixin.subfaction = "CliqueShanxi";

        associationSetup.ShangZhen.HorsJeu = true;
        associationSetup.ShangZhen.Available = true;
        associationSetup.ShangZhen.subfaction = "CliqueShanxi";

        // SunChuanfang is false/false, leading faction WarlordSunChuanfang from Zheijiang as
        // generalissimo with his own IA and biography key.
        associationSetup.SunChuanfang.HorsJeu = false;
        associationSetup.SunChuanfang.Available = false;
        associationSetup.SunChuanfang.subfaction = "SunChuanfang1925";
        associationSetup.SunChuanfang.faction = associationSetup.WarlordSunChuanfang;
        associationSetup.SunChuanfang.Localisation = associationSetup.Zheijiang;
        // QiXieyuan is added to SunChuanfang's personalBounds, though QiXieyuan is placed in the
        // "WuPeifu1925" subfaction below, so this bond links across the two groups.
        associationSetup.SunChuanfang.personalBounds.Add(associationSetup.QiXieyuan);
        associationSetup.SunChuanfang.biographie = "bio_SunChuanfang1925";
        associationSetup.SunChuanfang.generalissimo = true;
        // Copies WuPeifu's current MainJobIcon. WuPeifu's icon is not set anywhere in this method,
        // so SunChuanfang gets whatever value it held beforehand.
        associationSetup.SunChuanfang.MainJobIcon = associationSetup.WuPeifu.MainJobIcon;
        associationSetup.SunChuanfang.IA = "SunChanfang1925AI";

        // FangBenren, ZhouYinren and XiaChao are true/true SunChuanfang1925 members who each get a
        // provincial governor job: Jiangxi, Fujian and Zhejiang.
        associationSetup.FangBenren.HorsJeu = true;
        associationSetup.FangBenren.Available = true;
        associationSetup.FangBenren.subfaction = "SunChuanfang1925";
        associationSetup.FangBenren.AddJob("JiangxiGovernor");

        associationSetup.ZhouYinren.HorsJeu = true;
        associationSetup.ZhouYinren.Available = true;
        associationSetup.ZhouYinren.subfaction = "SunChuanfang1925";
        associationSetup.ZhouYinren.AddJob("FujianGovernor");

        associationSetup.XiaChao.HorsJeu = true;
        associationSetup.XiaChao.Available = true;
        associationSetup.XiaChao.subfaction = "SunChuanfang1925";
        associationSetup.XiaChao.AddJob("zhejiangGovernor");

        associationSetup.ChenYiZheijiang.HorsJeu = true;
        associationSetup.ChenYiZheijiang.Available = true;
        associationSetup.ChenYiZheijiang.subfaction = "SunChuanfang1925";

        // FuXiaoan and LiBaozhang get the faction object set explicitly, besides the subfaction,
        // and are placed in Jiangsu and Zheijiang respectively.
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
        associationSetup.LiBaozhang.Localisation = associationSetup.Zheijiang;

        // XiaoYaonan is false/false, marked maladif, and holds "HubeiGovernor" under
        // factionWuPeifu with its own IA key.
        associationSetup.XiaoYaonan.HorsJeu = false;
        associationSetup.XiaoYaonan.Available = false;
        associationSetup.XiaoYaonan.subfaction = "WuPeifu1925";
        associationSetup.XiaoYaonan.faction = associationSetup.factionWuPeifu;
        associationSetup.XiaoYaonan.Localisation = associationSetup.Hubei;
        associationSetup.XiaoYaonan.maladif = true;
        associationSetup.XiaoYaonan.IA = "XiaoYaonan1925AI";
        associationSetup.XiaoYaonan.AddJob("HubeiGovernor");

        // WuPeifu is both Exiled and true/true, placed in Hubei with IA "WuPeifuComeBackAI".
        // QiXieyuan right below gets the same Exiled plus true/true combination, placed in
        // Jiangsu.
        associationSetup.WuPeifu.Exiled = true;
        associationSetup.WuPeifu.HorsJeu = true;
        associationSetup.WuPeifu.Available = true;
        associationSetup.WuPeifu.subfaction = "WuPeifu1925";
        associationSetup.WuPeifu.faction = associationSetup.factionWuPeifu;
        associationSetup.WuPeifu.Localisation = associationSetup.Hubei;
        associationSetup.WuPeifu.IA = "WuPeifuComeBackAI";

        associationSetup.QiXieyuan.Exiled = true;
        associationSetup.QiXieyuan.HorsJeu = true;
        associationSetup.QiXieyuan.Available = true;
        associationSetup.QiXieyuan.subfaction = "WuPeifu1925";
        associationSetup.QiXieyuan.faction = associationSetup.factionWuPeifu;
        associationSetup.QiXieyuan.Localisation = associationSetup.Jiangsu;

        // ZhaoHengti holds "HunanGovernor". ZhaoHengti, HeYaozu, YeKaixin and TangShengzhi all get
        // factionWuPeifu explicitly, and TangShengzhi reuses the IA key also given to
        // ZhangZuoxiang.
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

        associationSetup.TangShengzhi.HorsJeu = true;
        associationSetup.TangShengzhi.Available = true;
        associationSetup.TangShengzhi.subfaction = "WuPeifu1925";
        associationSetup.TangShengzhi.faction = associationSetup.factionWuPeifu;
        associationSetup.TangShengzhi.IA = "CivilGovernorCounterInsurgency";

        // LiuZhenhua is false/false in Shaanxi with "ShaanxiGovernor". HanYukun is false/false in
        // the same faction but placed in Henan.
        associationSetup.LiuZhenhua.HorsJeu = false;
        associationSetup.LiuZhenhua.Available = false;
        associationSetup.LiuZhenhua.subfaction = "LiuZhenhua";
        associationSetup.LiuZhenhua.faction = associationSetup.FactionLiuZhenhua;
        associationSetup.LiuZhenhua.Localisation = associationSetup.Shaanxi;
        associationSetup.LiuZhenhua.AddJob("ShaanxiGovernor");
        associationSetup.HanYukun.HorsJeu = false;
        associationSetup.HanYukun.Available = false;
        associationSetup.HanYukun.subfaction = "LiuZhenhua";
        associationSetup.HanYukun.faction = associationSetup.FactionLiuZhenhua;
        associationSetup.HanYukun.Localisation = associationSetup.Henan;

        // LouBaixun, ZhuHongdeng and YuZhanghai are the false/false leaders of "RedSpears1925",
        // "Heavenlygate1925" and "BigSword1925". Those strings are also pj values of intro
        // branches below.
        associationSetup.LouBaixun.HorsJeu = false;
        associationSetup.LouBaixun.Available = false;
        associationSetup.LouBaixun.subfaction = "RedSpears1925";

        associationSetup.ZhuHongdeng.HorsJeu = false;
        associationSetup.ZhuHongdeng.Available = false;
        associationSetup.ZhuHongdeng.subfaction = "Heavenlygate1925";
        associationSetup.HanYuming.HorsJeu = true;
        associationSetup.HanYuming.Available = true;
        associationSetup.HanYuming.subfaction = "Heavenlygate1925";

        associationSetup.YuZhanghai.HorsJeu = false;
        associationSetup.YuZhanghai.Available = false;
        associationSetup.YuZhanghai.subfaction = "BigSword1925";

        // The SpiritSoldiers group has one false/false leader and three true/true members. Each of
        // the four gets a distinct SpiritSoldiers job key.
        associationSetup.WangXijiu.HorsJeu = false;
        associationSetup.WangXijiu.Available = false;
        associationSetup.WangXijiu.subfaction = "SpiritSoldiers";
        associationSetup.WangXijiu.AddJob("SpiritSoldiersGrandMaster");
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

        // ZhengShiqi is false/false and holds "ShandongGovernor". The rest of "Anhui1925" is
        // true/true with factionCliqueAnhui set explicitly and, except XuShiying, a Beijing or
        // Anhui post.
        associationSetup.ZhengShiqi.HorsJeu = false;
        associationSetup.ZhengShiqi.Available = false;
        associationSetup.ZhengShiqi.subfaction = "Anhui1925";
        associationSetup.ZhengShiqi.AddJob("ShandongGovernor");
        associationSetup.WangYitang.HorsJeu = true;
        associationSetup.WangYitang.Available = true;
        associationSetup.WangYitang.subfaction = "Anhui1925";
        associationSetup.WangYitang.faction = associationSetup.factionCliqueAnhui;
        associationSetup.WangYitang.AddJob("governorAnhui");
        associationSetup.DuanQirui.HorsJeu = true;
        associationSetup.DuanQirui.Available = true;
        associationSetup.DuanQirui.subfaction = "Anhui1925";
        associationSetup.DuanQirui.faction = associationSetup.factionCliqueAnhui;
        associationSetup.DuanQirui.AddJob("BeijingPresidentOfChina");
        associationSetup.GongXinzhan.HorsJeu = true;
        associationSetup.GongXinzhan.Available = true;
        associationSetup.GongXinzhan.subfaction = "Anhui1925";
        associationSetup.GongXinzhan.faction = associationSetup.factionCliqueAnhui;
        associationSetup.GongXinzhan.AddJob("BeijingMinisterInterior");
        associationSetup.LiSihao.HorsJeu = true;
        associationSetup.LiSihao.Available = true;
        associationSetup.LiSihao.subfaction = "Anhui1925";
        associationSetup.LiSihao.faction = associationSetup.factionCliqueAnhui;
        associationSetup.LiSihao.AddJob("Beijingfinanceminister");
        // Assignment, not an addition: LiSihao's Argent becomes exactly 8000 whatever it held
        // before.
        associationSetup.LiSihao.Argent = 8000;
        associationSetup.WuGuangxin.HorsJeu = true;
        associationSetup.WuGuangxin.Available = true;
        associationSetup.WuGuangxin.subfaction = "Anhui1925";
        associationSetup.WuGuangxin.faction = associationSetup.factionCliqueAnhui;
        associationSetup.WuGuangxin.AddJob("Beijingarmychief");
        associationSetup.XuShiying.HorsJeu = true;
        associationSetup.XuShiying.Available = true;
        associationSetup.XuShiying.subfaction = "Anhui1925";
        associationSetup.XuShiying.faction = associationSetup.factionCliqueAnhui;
        // TangShaoyi is put in FactionNone with no subfaction set. ZhangShizhao and YeGongchuo get
        // Beijing posts but no faction or subfaction in this method.
        associationSetup.TangShaoyi.HorsJeu = true;
        associationSetup.TangShaoyi.Available = true;
        associationSetup.TangShaoyi.faction = associationSetup.FactionNone;
        associationSetup.TangShaoyi.AddJob("BeijingForeignAffairs");


        associationSetup.ZhangShizhao.HorsJeu = true;
        associationSetup.ZhangShizhao.Available = true;
        associationSetup.ZhangShizhao.AddJob("BeijingAttorneyGeneral");
        associationSetup.YeGongchuo.HorsJeu = true;
        associationSetup.YeGongchuo.Available = true;
        associationSetup.YeGongchuo.AddJob("BejingTrafficChief");
        // ZhangZhitan, YanHuiqing and XuShichang are only flagged true/true, with no faction,
        // subfaction or job here.
        associationSetup.ZhangZhitan.HorsJeu = true;
        associationSetup.ZhangZhitan.Available = true;
        associationSetup.YanHuiqing.HorsJeu = true;
        associationSetup.YanHuiqing.Available = true;
        associationSetup.XuShichang.HorsJeu = true;
        associationSetup.XuShichang.Available = true;

        // HongKongPoliceChief is switched to false/false with no other field changed.
        associationSetup.HongKongPoliceChief.HorsJeu = false;
        associationSetup.HongKongPoliceChief.Available = false;


        // Each Sichuan leader gets a subfaction named after himself, the matching faction object
        // and the Sichuan location. YangSen's IA key is "YangSen1927AI".
        associationSetup.YangSen.HorsJeu = false;
        associationSetup.YangSen.Available = false;
        associationSetup.YangSen.subfaction = "YangSen";
        associationSetup.YangSen.faction = associationSetup.FactionYangSen;
        associationSetup.YangSen.Localisation = associationSetup.Sichuan;
        associationSetup.YangSen.IA = "YangSen1927AI";

        associationSetup.LiuChengxun.HorsJeu = false;
        associationSetup.LiuChengxun.Available = false;
        associationSetup.LiuChengxun.subfaction = "LiuChengxun";
        associationSetup.LiuChengxun.faction = associationSetup.FactionLiuChengxun;
        associationSetup.LiuChengxun.Localisation = associationSetup.Sichuan;
        // LaiXinhui is a true/true member under LiuChengxun's subfaction and faction, also in
        // Sichuan.
        associationSetup.LaiXinhui.HorsJeu = true;
        associationSetup.LaiXinhui.Available = true;
        associationSetup.LaiXinhui.subfaction = "LiuChengxun";
        associationSetup.LaiXinhui.faction = associationSetup.FactionLiuChengxun;
        associationSetup.LaiXinhui.Localisation = associationSetup.Sichuan;

        associationSetup.TianSongyao.HorsJeu = false;
        associationSetup.TianSongyao.Available = false;
        associationSetup.TianSongyao.subfaction = "TianSongyao";
        associationSetup.TianSongyao.faction = associationSetup.FactionTianSongyao;
        associationSetup.TianSongyao.Localisation = associationSetup.Sichuan;

        associationSetup.LiuCunhou.HorsJeu = false;
        associationSetup.LiuCunhou.Available = false;
        associationSetup.LiuCunhou.subfaction = "LiuCunhou";
        associationSetup.LiuCunhou.faction = associationSetup.FactionLiuCunhou;
        associationSetup.LiuCunhou.Localisation = associationSetup.Sichuan;
        // LiuXiang gets only false/false and its subfaction string here; no faction object or
        // Localisation is assigned to him, unlike the other Sichuan leaders.
        associationSetup.LiuXiang.HorsJeu = false;
        associationSetup.LiuXiang.Available = false;
        associationSetup.LiuXiang.subfaction = "LiuXiang";
        associationSetup.LiuWenhui.HorsJeu = false;
        associationSetup.LiuWenhui.Available = false;
        associationSetup.LiuWenhui.subfaction = "LiuWenhui";
        associationSetup.LiuWenhui.faction = associationSetup.FactionLiuWenhui;
        associationSetup.LiuWenhui.Localisation = associationSetup.Sichuan;

        associationSetup.DengXihou.HorsJeu = false;
        associationSetup.DengXihou.Available = false;
        associationSetup.DengXihou.subfaction = "DengXihou";
        associationSetup.DengXihou.faction = associationSetup.FactionDengXihou;
        associationSetup.DengXihou.Localisation = associationSetup.Sichuan;


        // DalaiLama13 is the false/false Tibet leader with IA "KalonLamaAI". TsarongDzasa is
        // true/true and Exiled, and Lungshar true/true.
        associationSetup.DalaiLama13.HorsJeu = false;
        associationSetup.DalaiLama13.Available = false;
        associationSetup.DalaiLama13.subfaction = "Tibet";
        associationSetup.DalaiLama13.IA = "KalonLamaAI";
        associationSetup.TsarongDzasa.HorsJeu = true;
        associationSetup.TsarongDzasa.Available = true;
        associationSetup.TsarongDzasa.subfaction = "Tibet";
        associationSetup.TsarongDzasa.Exiled = true;
        associationSetup.Lungshar.HorsJeu = true;
        associationSetup.Lungshar.Available = true;
        associationSetup.Lungshar.subfaction = "Tibet";


        associationSetup.RaloDorje.HorsJeu = false;
        associationSetup.RaloDorje.Available = false;
        associationSetup.RaloDorje.subfaction = "Goloks";

        // MaQi is the false/false leader of "MaLinQi". MaLin, MaWanfu and KluSdes are true/true
        // members.
        associationSetup.MaQi.HorsJeu = false;
        associationSetup.MaQi.Available = false;
        associationSetup.MaQi.subfaction = "MaLinQi";

        associationSetup.MaLin.HorsJeu = true;
        associationSetup.MaLin.Available = true;
        associationSetup.MaLin.subfaction = "MaLinQi";

        associationSetup.MaWanfu.HorsJeu = true;
        associationSetup.MaWanfu.Available = true;
        associationSetup.MaWanfu.subfaction = "MaLinQi";

        associationSetup.KluSdes.HorsJeu = true;
        associationSetup.KluSdes.Available = true;
        associationSetup.KluSdes.subfaction = "MaLinQi";
        // KluSdes copies MaQi's faction object. MaQi's faction is not set anywhere in this method,
        // so KluSdes receives whatever MaQi already holds.
        associationSetup.KluSdes.faction = associationSetup.MaQi.faction;

        // WuTongren, MaTingyu, MaFuxiang, LuHongtao and KongFanjin each lead a subfaction of their
        // own name. These same five strings are the pj values that share the Gansu intro further
        // down.
        associationSetup.WuTongren.HorsJeu = false;
        associationSetup.WuTongren.Available = false;
        associationSetup.WuTongren.subfaction = "WuTongren";

        associationSetup.MaTingyu.HorsJeu = false;
        associationSetup.MaTingyu.Available = false;
        associationSetup.MaTingyu.subfaction = "MaTingyu";

        associationSetup.MaFuxiang.HorsJeu = false;
        associationSetup.MaFuxiang.Available = false;
        associationSetup.MaFuxiang.subfaction = "MaFuxiang";

        associationSetup.LuHongtao.HorsJeu = false;
        associationSetup.LuHongtao.Available = false;
        associationSetup.LuHongtao.subfaction = "LuHongtao";
        associationSetup.LuHongtao.maladif = true;

        associationSetup.KongFanjin.HorsJeu = false;
        associationSetup.KongFanjin.Available = false;
        associationSetup.KongFanjin.subfaction = "KongFanjin";
        // ZhangZhaojia is a true/true member of "KongFanjin" with FactionKongFanjin set
        // explicitly.
        associationSetup.ZhangZhaojia.HorsJeu = true;
        associationSetup.ZhangZhaojia.Available = true;
        associationSetup.ZhangZhaojia.subfaction = "KongFanjin";
        associationSetup.ZhangZhaojia.faction = associationSetup.FactionKongFanjin;


        associationSetup.RaloDorje.HorsJeu = false;
        associationSetup.RaloDorje.Available = false;
        associationSetup.RaloDorje.subfaction = "Goloks";

        // YangZengxin is the false/false leader. MaShaowu, BurhanShahidi, JinShuren and FanYaonan
        // are true/true in his subfaction.
        associationSetup.YangZengxin.HorsJeu = false;
        associationSetup.YangZengxin.Available = false;
        associationSetup.YangZengxin.subfaction = "YangZengxin";

        associationSetup.MaShaowu.HorsJeu = true;
        associationSetup.MaShaowu.Available = true;
        associationSetup.MaShaowu.subfaction = "YangZengxin";

        associationSetup.BurhanShahidi.HorsJeu = true;
        associationSetup.BurhanShahidi.Available = true;
        associationSetup.BurhanShahidi.subfaction = "YangZengxin";

        associationSetup.JinShuren.HorsJeu = true;
        associationSetup.JinShuren.Available = true;
        associationSetup.JinShuren.subfaction = "YangZengxin";

        associationSetup.FanYaonan.HorsJeu = true;
        associationSetup.FanYaonan.Available = true;
        associationSetup.FanYaonan.subfaction = "YangZengxin";

        // MaqsudShah is the false/false leader of "KumulKhanate", which is also a pj value with
        // its own intro below.
        associationSetup.MaqsudShah.HorsJeu = false;
        associationSetup.MaqsudShah.Available = false;
        associationSetup.MaqsudShah.subfaction = "KumulKhanate";
        // Political parties
        associationSetup.GMD.inGame = true;
        // inGame is set on each party and faction object that takes part in this start. Any
        // faction object not flagged in this block keeps whatever inGame value it already had.
        associationSetup.Communists.inGame = true;
        associationSetup.CliqueYunnan.inGame = true;
        associationSetup.FactionShenHongying.inGame = true;
        associationSetup.NewGuangxiClique.inGame = true;
        associationSetup.FactionChenJiongming.inGame = true;
        associationSetup.factionDengBenYin.inGame = true;
        associationSetup.factionGuizhou.inGame = true;

        associationSetup.factionGMDprotectors.inGame = true;
        // GMD and NewGuangxiClique also get politicalDepartment = true. They are the only two
        // parties given this flag here.
        associationSetup.GMD.politicalDepartment = true;
        associationSetup.NewGuangxiClique.politicalDepartment = true;

        // Factions
        associationSetup.FactionFengtien.SettleManchuria = true;
        // FactionFengtien is flagged MukdenFoodFactory, beside SettleManchuria just above.
        associationSetup.FactionFengtien.MukdenFoodFactory = true;

        // Warlord factions follow; each one named in the character blocks above is switched to
        // inGame here.
        associationSetup.FactionGuominjun.inGame = true;



        associationSetup.WarlordSunChuanfang.inGame = true;
        associationSetup.factionWuPeifu.inGame = true;
        associationSetup.FactionFengtien.inGame = true;

        associationSetup.FactionLiuZhenhua.inGame = true;

        associationSetup.FactionHeavenlyGate.inGame = true;
        associationSetup.FactionRedSpears.inGame = true;
        associationSetup.FactionBigSword.inGame = true;
        associationSetup.FactionShanxiClique.inGame = true;
        associationSetup.FactionSPiritSoldiers.inGame = true;
        associationSetup.factionCliqueAnhui.inGame = true;
        associationSetup.FactionLiuWenhui.inGame = true;
        associationSetup.FactionDengXihou.inGame = true;
        associationSetup.FactionTianSongyao.inGame = true;
        associationSetup.FactionLiuChengxun.inGame = true;
        associationSetup.FactionLiuXiang.inGame = true;
        associationSetup.FactionYangSen.inGame = true;
        associationSetup.FactionLiuCunhou.inGame = true;
        associationSetup.FactionTibet.inGame = true;
        associationSetup.FactionMaLinQi.inGame = true;
        associationSetup.FactionGolog.inGame = true;
        associationSetup.FactionLuHongtao.inGame = true;
        associationSetup.FactionWuTongren.inGame = true;
        associationSetup.FactionMaFuxiang.inGame = true;
        associationSetup.FactionMaAnliang.inGame = true;
        associationSetup.FactionKongFanjin.inGame = true;
        associationSetup.FactionYangZengxin.inGame = true;
        associationSetup.FactionKumulKhanate.inGame = true;
        // The intro panel is chosen by an else-if chain on pj, followed by separate if blocks.
        // Each branch shows ContextPanel, sets the title and the text to type, then starts typing.
        // A pj that matches no branch shows no panel, but the map setup and the dialogue check at
        // the end still run.
        if (pj == "GMDrevbase")
        {
            // Only six pj values queue an opening dialogue key: "GMDrevbase", "KominternCCP25",
            // "CliqueYunnan1925", "CliqueGuizhou25", "NewGuangxi1924" and "DengBenYin25". The
            // check at the end of the method runs for every pj.
            DialoguesManager.manager.ListDialogues.Add("HUHANMIN727");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextGMDRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGMDRevolutionaryBase_Content");
            // CropContextText is called after textToType is set and before Type. Every branch
            // keeps this order except the KumulKhanate one, which calls Type directly.
            CropContextText();
            ContextMachine.Type();
            // The extra HeadOnPanel with tip title and description only appears when headOnTips is
            // true. Four branches offer it: GMDrevbase, KominternCCP25, Guominjun and Golog1927.
            if (headOnTips == true)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GMDGuangdong25WhatToDoNowheadontips");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GMDGuangdong25WhatToDoNowdescription");
            }
        }
        else if (pj == "KominternCCP25")
        {
            DialoguesManager.manager.ListDialogues.Add("BorodinGalen727");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextCCPRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextCCPRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips == true)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("CCPGuangdong25WhatToDoNowheadontips");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("CCPGuangdong25WhatToDoNowdescription");

            }

        }
        else if (pj == "CliqueYunnan1925")
        {
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_TangJiyao25");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextYunnanRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "CliqueGuizhou25")
        {
            // The Guizhou branch reuses the Yunnan title key with its own content key and
            // dialogue.
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_PengHanzhang25");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGuizhouRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "NewGuangxi1924")
        {
            // NewGuangxi1924 shares both the title and the content key with the Guizhou branch,
            // and differs only in the queued dialogue.
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_HuHanmin25");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGuizhouRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "DengBenYin25")
        {
            DialoguesManager.manager.ListDialogues.Add("WarlordDengBenYinRevolutionaryBaseIntro");
            ContextPanel.SetActive(true);
            // From here on every branch uses "ContextYunnanRevolutionaryBase_Title" as its title
            // key, whatever the faction, and varies only the content key, sprite and tips.
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextDengBenYinRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }

        else if (pj == "YangXiminrevbase")
        {
            // YangXiminrevbase and the branches after it queue no dialogue, so only the final
            // verifierSiNouveauDialogue call can start one for them.
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextYangXiminRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "ShenHongyingFaction")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextShenHongyingRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Fengtian1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextFengtianRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Guominjun")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGuominjunRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips == true)
            {
                HeadOnPanel.SetActive(true);
                // Guominjun is the only branch in the chain whose head-on tip keys are not tied to
                // a region name.
                zoneTexteHeadOnTitle.text = I18n.DisplayText("RabbleArmiesheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("RabbleArmiesheadondescription");
            }


        }
        else if (pj == "SunChuanfang1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextSunChuanfangRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "WuPeifu1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextWuPeifuRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "LiuZhenhua")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLiuZhenhuaRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }

        else if (pj == "RedSpears1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextRedSpearsRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Heavenlygate1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextHeavenlyGatesRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "BigSword1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextBigSwordsRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Anhui1925")
        {
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextAnhuiRevolutionaryBase_Content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "YangZengxin")
        {
            // Branches that set ContextImage.sprite do it before showing the panel. Branches that
            // don't set it leave ContextImage with whatever sprite it already showed.
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextXinjiangGRB_content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "MaLinQi")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextMaQiGRB_content");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Tibet1920")
        {
            // Tibet1920 and Golog1927 both use BuddhistPicture, with their own content keys.
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBTibet");
            CropContextText();
            ContextMachine.Type();
        }
        else if (pj == "Golog1927")
        {
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBGolok");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips == true)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GolokBasicGameplayHeadonTitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GolokBasicGameplayHeadonTexte");
            }
        }

        // These are separate if statements, not part of the else-if chain. pj can equal only one
        // string, and none of the strings tested from here on appears in the chain, so at most one
        // intro block runs. All five Gansu leaders share the "ContextGRBGansu" text with the
        // XinjiangCarpet sprite.
        if (pj == "WuTongren" || pj == "MaTingyu" || pj == "MaFuxiang" || pj == "KongFanjin" || pj == "LuHongtao")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBGansu");
            CropContextText();
            ContextMachine.Type();
        }

        // LiuWenhui, YangSen, DengXihou, TianSongyao and LiuChengxun each have their own block,
        // but all five set the Fighting sprite and the same "ContextGRBSichuan_content" key.
        if (pj == "LiuWenhui")
        {
            ContextImage.sprite = Fighting;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }

        if (pj == "YangSen")
        {
            ContextImage.sprite = Fighting;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "DengXihou")
        {
            ContextImage.sprite = Fighting;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "TianSongyao")
        {
            ContextImage.sprite = Fighting;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "LiuChengxun")
        {
            ContextImage.sprite = Fighting;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }
        // LiuCunhou and LiuXiang share the same Sichuan text but show ProvincePicture instead of
        // Fighting.
        if (pj == "LiuCunhou" || pj == "LiuXiang")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextGRBSichuan_content");
            CropContextText();
            ContextMachine.Type();
        }
        // KumulKhanate uses the XinjiangCarpet sprite like the Xinjiang and Gansu branches, with
        // its own content key.
        if (pj == "KumulKhanate")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextYunnanRevolutionaryBase_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextKumulKhanateGRB_content");
            ContextMachine.Type();
        }


        // The map object is activated first, then scaled to navigation.ChinaSize, and then
        // SetCartes is called. This runs for every pj, after whichever intro panel was shown.
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        // It checks for a new dialogue straight away, so the opening dialogue
        // queued above can start without waiting for a later turn.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
}
