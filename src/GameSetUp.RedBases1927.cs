/*
 * Prepares the starting state of one scenario in a single method. It fixes the turn span, shows an
 * intro panel and sets government and faction switches. It then assigns, member by member, the
 * characters held on associationSetup: their HorsJeu and Available pair, subfaction string,
 * province, faction, IA string and jobs. Two fields that this method reads but never writes steer
 * the result: subFaction decides which groups keep extra members in their first state, and pj
 * picks one intro text, dialogue set and tip panel from an else-if chain. Last, the listed
 * factions are marked inGame, the China map is shown and scaled, and DialoguesManager is asked to
 * check its queue.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Photon.Pun;
using Random = UnityEngine.Random;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Everything here is plain field assignment in a fixed order, so later writes win. Each
    /// group's block writes defaults, and a following subFaction check may overwrite the same
    /// HorsJeu, Available and IA fields for some members. The intro panel is filled once near the
    /// top and may be filled again by the pj chain. Nothing is returned. associationSetup, the UI
    /// references, navigation and DialoguesManager.manager are all dereferenced without a check, so
    /// each must be assigned before this runs.
    /// </summary>
    private void SetUp1927RedBases()
	{
		// Turn is the starting step and also forms the DateUI localisation key: 850 becomes the
		// key "turn850" a few statements below.
		this.Turn = 850;
		// EndTurn defaults to 923, a span of 73 from the starting Turn of 850; the sandbox check
		// below may raise it.
		this.EndTurn = 923;
		// The five sandbox scenario names are compared with ordinary C# string equality, so
		// spelling and case must match exactly, and any other scenario keeps 923. Example:
		// scenario "RedBasessandboxModel" lifts EndTurn to 1150, a span of 300 from Turn 850
		// instead of 73.
		if (this.scenario == "RedBasessandboxHistorical" || this.scenario == "RedBasessandboxModel" || this.scenario == "RedBasessandboxModern" || this.scenario == "RedBasessandboxConquest" || this.scenario == "RedBasessandboxTrdition")
		{
			this.EndTurn = 1150;
		}
		// The shown date is looked up in localisation, not computed as a calendar value. The key
		// is "turn" plus Turn, so a new Turn value needs its own "turn" key in the localisation
		// data.
		this.DateUI.text = I18n.DisplayText("turn" + this.Turn.ToString(), true);
		// The general intro panel is filled first: picture, title and typed body. If pj matches a
		// branch further down, that branch replaces the sprite, title and text and calls Type
		// again. If pj matches none, this general intro is what stays on the panel.
		this.ContextImage.sprite = this.WarscenariosPicture;
		this.ContextPanel.SetActive(true);
		// The title goes straight into a text field, while the body is handed to ContextMachine
		// through textToType. Every branch below keeps this order: assign textToType first, then
		// call Type.
		this.ContextTitre.text = I18n.DisplayText("ContextSichuaneseScrum_Title", true);
		this.ContextMachine.textToType = I18n.DisplayText("ContextSichuaneseScrum_Content", true);
		this.ContextMachine.Type();
		// Scenario-wide switches come first: the Communists policy flags, the Rupture_KMT_CPP
		// flag, and FactionAnguojun's BorrowedMoneyTotal. BorrowedMoneyTotal is assigned 10000
		// outright, which replaces any earlier value rather than adding to it.
		this.associationSetup.Communists.killLandlords = true;
		this.associationSetup.Communists.politicalDepartment = true;
		this.Rupture_KMT_CPP = true;
		this.associationSetup.FactionAnguojun.BorrowedMoneyTotal = 10000;
		// PekinGovernment and both Canton governments go inactive, while AnguoGovernment and
		// NanjingGovernment become active. The seat of each city is set to match: Guangzhou's
		// SiegeGouvernement becomes null, Beijing takes AnguoGovernment and Nanjing takes
		// NanjingGovernment. Any code that reads Guangzhou's seat after this setup must cope with
		// null.
		this.associationSetup.PekinGovernment.isActive = false;
		this.associationSetup.AnguoGovernment.isActive = true;
		this.associationSetup.NanjingGovernment.isActive = true;
		this.associationSetup.CantonGovernment.isActive = false;
		this.associationSetup.CantonGovernment1920.isActive = false;
		this.associationSetup.Guangzhou.SiegeGouvernement = null;
		this.associationSetup.Beijing.SiegeGouvernement = this.associationSetup.AnguoGovernment;
		this.associationSetup.Nanjing.SiegeGouvernement = this.associationSetup.NanjingGovernment;
		// Recognition is set per faction. GMD, FactionGuominjun and FactionShanxiClique all point
		// to NanjingGovernment, while Communists point to CCPGovernment1927. CCPGovernment1927 is
		// neither activated nor deactivated in this method, so it keeps whatever isActive value it
		// already had.
		this.associationSetup.GMD.recognizedGovernment = this.associationSetup.NanjingGovernment;
		this.associationSetup.FactionGuominjun.recognizedGovernment = this.associationSetup.NanjingGovernment;
		this.associationSetup.FactionShanxiClique.recognizedGovernment = this.associationSetup.NanjingGovernment;
		this.associationSetup.Communists.recognizedGovernment = this.associationSetup.CCPGovernment1927;
		this.associationSetup.GMD.OpiumSuppressionBureau = true;
		this.associationSetup.Communists.politicalDepartment = true;
		this.associationSetup.Communists.killLandlords = true;
		// Each character block follows the same pattern. Some members start with HorsJeu and
		// Available both false plus an IA string; others start with both true and no IA written.
		// MaoZedong1927 takes the first form in the "Mao1927" group, placed in Hunan. The same
		// literal "Mao1927" reappears in the subFaction check below, which decides whether
		// PengGongda joins that false/false state.
		this.associationSetup.MaoZedong1927.HorsJeu = false;
		this.associationSetup.MaoZedong1927.Available = false;
		this.associationSetup.MaoZedong1927.subfaction = "Mao1927";
		this.associationSetup.MaoZedong1927.Localisation = this.associationSetup.Hunan;
		this.associationSetup.MaoZedong1927.IA = "MaoZedong1927AI";
		// GuoLiang, ZhuShaolian and PengGongda start true/true with no IA assigned at this point.
		// GuoLiang is placed in Jiangxi; the other two are placed in Hunan.
		this.associationSetup.GuoLiang.HorsJeu = true;
		this.associationSetup.GuoLiang.Available = true;
		this.associationSetup.GuoLiang.subfaction = "Mao1927";
		this.associationSetup.GuoLiang.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.ZhuShaolian.HorsJeu = true;
		this.associationSetup.ZhuShaolian.Available = true;
		this.associationSetup.ZhuShaolian.subfaction = "Mao1927";
		this.associationSetup.ZhuShaolian.Localisation = this.associationSetup.Hunan;
		this.associationSetup.PengGongda.HorsJeu = true;
		this.associationSetup.PengGongda.Available = true;
		this.associationSetup.PengGongda.subfaction = "Mao1927";
		this.associationSetup.PengGongda.Localisation = this.associationSetup.Hunan;
		// With subFaction "Mao1927" the test is false, so PengGongda keeps the true/true state set
		// above and no IA is written. With any other value, for example "Nanchang1927", PengGongda
		// switches to false/false and receives "Hunan1927peasantleaderAI". GuoLiang and
		// ZhuShaolian are never switched, whatever subFaction holds.
		bool flag3 = this.subFaction != "Mao1927";
		if (flag3)
		{
			this.associationSetup.PengGongda.HorsJeu = false;
			this.associationSetup.PengGongda.Available = false;
			this.associationSetup.PengGongda.IA = "Hunan1927peasantleaderAI";
		}
		// HeLong is the false/false member of "Nanchang1927", with an IA string. Its
		// leadPersonally is tied to the CCP20Army reference; YeTing1927 below gets CCP11Army the
		// same way. Both references are read from associationSetup at the moment these lines run.
		this.associationSetup.HeLong.HorsJeu = false;
		this.associationSetup.HeLong.Available = false;
		this.associationSetup.HeLong.subfaction = "Nanchang1927";
		this.associationSetup.HeLong.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.HeLong.leadPersonally = this.associationSetup.CCP20Army;
		this.associationSetup.HeLong.IA = "HeLong1927AI";
		// The remaining "Nanchang1927" members all start true/true. No later subFaction check
		// names this group, so they keep this state whichever group the player belongs to.
		this.associationSetup.ZhuDe.HorsJeu = true;
		this.associationSetup.ZhuDe.Available = true;
		this.associationSetup.ZhuDe.subfaction = "Nanchang1927";
		this.associationSetup.ZhuDe.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.LinBiao.HorsJeu = true;
		this.associationSetup.LinBiao.Available = true;
		this.associationSetup.LinBiao.subfaction = "Nanchang1927";
		this.associationSetup.LinBiao.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.ZhouEnlai.HorsJeu = true;
		this.associationSetup.ZhouEnlai.Available = true;
		this.associationSetup.ZhouEnlai.subfaction = "Nanchang1927";
		this.associationSetup.ZhouEnlai.Localisation = this.associationSetup.Jiangxi;
		// Influence is assigned outright on only four characters: 100 for ZhouEnlai and
		// ZhangTailei1927, 50 for TanPingshan and 25 for DengZhongxia. Characters without such a
		// line keep whatever Influence they already had.
		this.associationSetup.ZhouEnlai.Influence = 100;
		this.associationSetup.YeTing1927.HorsJeu = true;
		this.associationSetup.YeTing1927.Available = true;
		// YeTing1927's faction is set explicitly to Communists. The other members of this group
		// keep the faction they already hold, since none is written here.
		this.associationSetup.YeTing1927.faction = this.associationSetup.Communists;
		this.associationSetup.YeTing1927.subfaction = "Nanchang1927";
		this.associationSetup.YeTing1927.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.YeTing1927.leadPersonally = this.associationSetup.CCP11Army;
		this.associationSetup.LiLisan.HorsJeu = true;
		this.associationSetup.LiLisan.Available = true;
		this.associationSetup.LiLisan.subfaction = "Nanchang1927";
		this.associationSetup.LiLisan.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.TanPingshan.HorsJeu = true;
		this.associationSetup.TanPingshan.Available = true;
		this.associationSetup.TanPingshan.subfaction = "Nanchang1927";
		this.associationSetup.TanPingshan.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.TanPingshan.Influence = 50;
		this.associationSetup.XiaXi.HorsJeu = true;
		this.associationSetup.XiaXi.Available = true;
		this.associationSetup.XiaXi.subfaction = "Nanchang1927";
		this.associationSetup.XiaXi.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.QuQiubai.HorsJeu = true;
		this.associationSetup.QuQiubai.Available = true;
		this.associationSetup.QuQiubai.subfaction = "Nanchang1927";
		this.associationSetup.QuQiubai.Localisation = this.associationSetup.Jiangxi;
		// AddJob attaches the "ChairmanCEC_CCP" job key to QuQiubai. AddJob is called again
		// further down with other keys for other characters, and this method never removes a job.
		this.associationSetup.QuQiubai.AddJob("ChairmanCEC_CCP");
		this.associationSetup.GuShunzhang.HorsJeu = true;
		this.associationSetup.GuShunzhang.Available = true;
		this.associationSetup.GuShunzhang.subfaction = "Nanchang1927";
		// GuShunzhang, DengZhongxia and LiuShaoqi are placed in Jiangsu. The other members of this
		// group are placed in Jiangxi.
		this.associationSetup.GuShunzhang.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.ZhangGuotao.HorsJeu = true;
		this.associationSetup.ZhangGuotao.Available = true;
		this.associationSetup.ZhangGuotao.subfaction = "Nanchang1927";
		this.associationSetup.ZhangGuotao.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.DengZhongxia.HorsJeu = true;
		this.associationSetup.DengZhongxia.Available = true;
		this.associationSetup.DengZhongxia.subfaction = "Nanchang1927";
		this.associationSetup.DengZhongxia.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.DengZhongxia.Influence = 25;
		this.associationSetup.LiuShaoqi.HorsJeu = true;
		this.associationSetup.LiuShaoqi.Available = true;
		this.associationSetup.LiuShaoqi.subfaction = "Nanchang1927";
		this.associationSetup.LiuShaoqi.Localisation = this.associationSetup.Jiangsu;
		// ZhangTailei1927 is the false/false member of "CCPGuangdong1927", placed in Canton. It
		// gets Influence 100, Partisans 10, the "GuangdongCommitteeSecretary" job and IA
		// "GuanzhouUprisingAI". The true/true members of the group are spread over Hainan,
		// Guangdong and Fujian.
		this.associationSetup.ZhangTailei1927.HorsJeu = false;
		this.associationSetup.ZhangTailei1927.Available = false;
		this.associationSetup.ZhangTailei1927.subfaction = "CCPGuangdong1927";
		this.associationSetup.ZhangTailei1927.Localisation = this.associationSetup.Canton;
		this.associationSetup.ZhangTailei1927.Influence = 100;
		this.associationSetup.ZhangTailei1927.Partisans = 10;
		this.associationSetup.ZhangTailei1927.AddJob("GuangdongCommitteeSecretary");
		this.associationSetup.ZhangTailei1927.IA = "GuanzhouUprisingAI";
		this.associationSetup.WangWenming.HorsJeu = true;
		this.associationSetup.WangWenming.Available = true;
		this.associationSetup.WangWenming.subfaction = "CCPGuangdong1927";
		this.associationSetup.WangWenming.Localisation = this.associationSetup.Hainan;
		this.associationSetup.LinDaowen.HorsJeu = true;
		this.associationSetup.LinDaowen.Available = true;
		this.associationSetup.LinDaowen.subfaction = "CCPGuangdong1927";
		this.associationSetup.LinDaowen.Localisation = this.associationSetup.Guangdong;
		this.associationSetup.DengZihui.HorsJeu = true;
		this.associationSetup.DengZihui.Available = true;
		this.associationSetup.DengZihui.subfaction = "CCPGuangdong1927";
		this.associationSetup.DengZihui.Localisation = this.associationSetup.Fujian;
		this.associationSetup.LuoQiyuan.HorsJeu = true;
		this.associationSetup.LuoQiyuan.Available = true;
		this.associationSetup.LuoQiyuan.subfaction = "CCPGuangdong1927";
		this.associationSetup.LuoQiyuan.Localisation = this.associationSetup.Guangdong;
		// LuoQiyuan is the only character given the theorist flag in this method. The subFaction
		// check that follows does not clear it.
		this.associationSetup.LuoQiyuan.theorist = true;
		// When the player is not in "CCPGuangdong1927", three members switch to false/false.
		// WangWenming and LinDaowen get "RedGuerilla1927", and LuoQiyuan gets
		// "Hunan1927peasantleaderAI". DengZihui is left true/true in every case.
		bool flag4 = this.subFaction != "CCPGuangdong1927";
		if (flag4)
		{
			this.associationSetup.WangWenming.HorsJeu = false;
			this.associationSetup.WangWenming.Available = false;
			this.associationSetup.WangWenming.IA = "RedGuerilla1927";
			this.associationSetup.LinDaowen.HorsJeu = false;
			this.associationSetup.LinDaowen.Available = false;
			this.associationSetup.LinDaowen.IA = "RedGuerilla1927";
			this.associationSetup.LuoQiyuan.HorsJeu = false;
			this.associationSetup.LuoQiyuan.Available = false;
			this.associationSetup.LuoQiyuan.IA = "Hunan1927peasantleaderAI";
		}
		// In the "CCPHubei1927" group, FuXiangyi is the only member started false/false with an IA
		// string. All other members start true/true in Hubei, and no subFaction check for this
		// group follows, so their state here is final for this method.
		this.associationSetup.FuXiangyi.HorsJeu = false;
		this.associationSetup.FuXiangyi.Available = false;
		this.associationSetup.FuXiangyi.subfaction = "CCPHubei1927";
		this.associationSetup.FuXiangyi.Localisation = this.associationSetup.Hubei;
		this.associationSetup.FuXiangyi.IA = "Hunan1927peasantleaderAI";
		this.associationSetup.LuoYinong.HorsJeu = true;
		this.associationSetup.LuoYinong.Available = true;
		this.associationSetup.LuoYinong.subfaction = "CCPHubei1927";
		this.associationSetup.LuoYinong.Localisation = this.associationSetup.Hubei;
		this.associationSetup.WuDefeng.HorsJeu = true;
		this.associationSetup.WuDefeng.Available = true;
		this.associationSetup.WuDefeng.subfaction = "CCPHubei1927";
		this.associationSetup.WuDefeng.Localisation = this.associationSetup.Hubei;
		this.associationSetup.XuHaidong.HorsJeu = true;
		this.associationSetup.XuHaidong.Available = true;
		this.associationSetup.XuHaidong.subfaction = "CCPHubei1927";
		this.associationSetup.XuHaidong.Localisation = this.associationSetup.Hubei;
		this.associationSetup.SuZhaozheng.HorsJeu = true;
		this.associationSetup.SuZhaozheng.Available = true;
		this.associationSetup.SuZhaozheng.subfaction = "CCPHubei1927";
		this.associationSetup.SuZhaozheng.Localisation = this.associationSetup.Hubei;
		this.associationSetup.LiHanjun.HorsJeu = true;
		this.associationSetup.LiHanjun.Available = true;
		this.associationSetup.LiHanjun.subfaction = "CCPHubei1927";
		this.associationSetup.LiHanjun.Localisation = this.associationSetup.Hubei;
		// From here the GMD roster sets faction to GMD and subfaction to "GMDNanjing" explicitly
		// for each character. Four members start false/false with no IA written at this point:
		// LiZongren, LiJishen, BaiChongxi and JiangJieshi.
		this.associationSetup.ChenTiaoyuan.Localisation = this.associationSetup.Anhui;
		this.associationSetup.ChenTiaoyuan.HorsJeu = true;
		this.associationSetup.ChenTiaoyuan.Available = true;
		this.associationSetup.ChenTiaoyuan.faction = this.associationSetup.GMD;
		this.associationSetup.ChenTiaoyuan.subfaction = "GMDNanjing";
		this.associationSetup.LiZongren.Localisation = this.associationSetup.Anhui;
		this.associationSetup.LiZongren.HorsJeu = false;
		this.associationSetup.LiZongren.Available = false;
		this.associationSetup.LiZongren.faction = this.associationSetup.GMD;
		this.associationSetup.LiZongren.subfaction = "GMDNanjing";
		this.associationSetup.SunDianying.Localisation = this.associationSetup.Anhui;
		this.associationSetup.SunDianying.HorsJeu = true;
		this.associationSetup.SunDianying.Available = true;
		this.associationSetup.SunDianying.faction = this.associationSetup.GMD;
		this.associationSetup.SunDianying.subfaction = "GMDNanjing";
		this.associationSetup.ZhuPeide.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.ZhuPeide.HorsJeu = true;
		this.associationSetup.ZhuPeide.Available = true;
		this.associationSetup.ZhuPeide.faction = this.associationSetup.GMD;
		this.associationSetup.ZhuPeide.subfaction = "GMDNanjing";
		this.associationSetup.LiJishen.Localisation = this.associationSetup.Guangdong;
		this.associationSetup.LiJishen.HorsJeu = false;
		this.associationSetup.LiJishen.Available = false;
		this.associationSetup.LiJishen.faction = this.associationSetup.GMD;
		this.associationSetup.LiJishen.subfaction = "GMDNanjing";
		this.associationSetup.HuangShaohong.Localisation = this.associationSetup.Guangxi;
		this.associationSetup.HuangShaohong.HorsJeu = true;
		this.associationSetup.HuangShaohong.Available = true;
		this.associationSetup.HuangShaohong.faction = this.associationSetup.GMD;
		this.associationSetup.HuangShaohong.subfaction = "GMDNanjing";
		this.associationSetup.FanShisheng.Localisation = this.associationSetup.Guangxi;
		this.associationSetup.FanShisheng.HorsJeu = true;
		this.associationSetup.FanShisheng.Available = true;
		this.associationSetup.FanShisheng.faction = this.associationSetup.GMD;
		this.associationSetup.FanShisheng.subfaction = "GMDNanjing";
		this.associationSetup.YuYouren.Localisation = this.associationSetup.Shaanxi;
		this.associationSetup.YuYouren.HorsJeu = true;
		this.associationSetup.YuYouren.Available = true;
		this.associationSetup.YuYouren.faction = this.associationSetup.GMD;
		this.associationSetup.YuYouren.subfaction = "GMDNanjing";
		// YuYouren has generalissimo cleared. TangShengzhi, further down, is the character given
		// generalissimo true in this method.
		this.associationSetup.YuYouren.generalissimo = false;
		this.associationSetup.ZhouFengqi.Localisation = this.associationSetup.Zheijiang;
		this.associationSetup.ZhouFengqi.HorsJeu = true;
		this.associationSetup.ZhouFengqi.Available = true;
		this.associationSetup.ZhouFengqi.faction = this.associationSetup.GMD;
		this.associationSetup.ZhouFengqi.subfaction = "GMDNanjing";
		// biographie is pointed at the key "ZhouFengqi1927", replacing whatever key the character
		// held. HuRuoyu gets "bio_HuRuoyu1927" the same way later.
		this.associationSetup.ZhouFengqi.biographie = "ZhouFengqi1927";
		this.associationSetup.BaiChongxi.Localisation = this.associationSetup.Anhui;
		this.associationSetup.BaiChongxi.HorsJeu = false;
		this.associationSetup.BaiChongxi.Available = false;
		this.associationSetup.BaiChongxi.faction = this.associationSetup.GMD;
		this.associationSetup.BaiChongxi.subfaction = "GMDNanjing";
		this.associationSetup.HeYingqin.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.HeYingqin.HorsJeu = true;
		this.associationSetup.HeYingqin.Available = true;
		this.associationSetup.HeYingqin.faction = this.associationSetup.GMD;
		this.associationSetup.HeYingqin.subfaction = "GMDNanjing";
		this.associationSetup.ChengQian.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.ChengQian.HorsJeu = true;
		this.associationSetup.ChengQian.Available = true;
		this.associationSetup.ChengQian.faction = this.associationSetup.GMD;
		this.associationSetup.ChengQian.subfaction = "GMDNanjing";
		this.associationSetup.HeYaozu.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.HeYaozu.HorsJeu = true;
		this.associationSetup.HeYaozu.Available = true;
		this.associationSetup.HeYaozu.faction = this.associationSetup.GMD;
		this.associationSetup.HeYaozu.subfaction = "GMDNanjing";
		this.associationSetup.ZhangRenjie.Localisation = this.associationSetup.Zheijiang;
		this.associationSetup.ZhangRenjie.HorsJeu = true;
		this.associationSetup.ZhangRenjie.Available = true;
		this.associationSetup.ZhangRenjie.faction = this.associationSetup.GMD;
		this.associationSetup.ZhangRenjie.subfaction = "GMDNanjing";
		this.associationSetup.NiuYongjian.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.NiuYongjian.HorsJeu = true;
		this.associationSetup.NiuYongjian.Available = true;
		this.associationSetup.NiuYongjian.faction = this.associationSetup.GMD;
		this.associationSetup.NiuYongjian.subfaction = "GMDNanjing";
		// The committee jobs go out one AddJob call each: "CommitteeMember1" to HuHanmin,
		// "CommitteeMember2" to NiuYongjian, "CommitteeMember3" to WuZhihui and "CommitteeMember4"
		// to JiangJieshi.
		this.associationSetup.NiuYongjian.AddJob("CommitteeMember2");
		// Four characters get HuangJinrong and DuYuesheng added to personalBounds: NiuYongjian,
		// JiangJieshi, DaiJitao and YangHu. This method appends without clearing the collection
		// first. Running it twice on the same objects would therefore add each pair again, unless
		// the collection itself ignores duplicates.
		this.associationSetup.NiuYongjian.personalBounds.Add(this.associationSetup.HuangJinrong);
		this.associationSetup.NiuYongjian.personalBounds.Add(this.associationSetup.DuYuesheng);
		this.associationSetup.HuHanmin.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.HuHanmin.HorsJeu = true;
		this.associationSetup.HuHanmin.Available = true;
		this.associationSetup.HuHanmin.faction = this.associationSetup.GMD;
		this.associationSetup.HuHanmin.subfaction = "GMDNanjing";
		this.associationSetup.HuHanmin.AddJob("CommitteeMember1");
		this.associationSetup.WuZhihui.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.WuZhihui.HorsJeu = true;
		this.associationSetup.WuZhihui.Available = true;
		this.associationSetup.WuZhihui.faction = this.associationSetup.GMD;
		this.associationSetup.WuZhihui.subfaction = "GMDNanjing";
		this.associationSetup.WuZhihui.AddJob("CommitteeMember3");
		// WuZhihui is the only character whose partimer flag is written here, and it is set to
		// false.
		this.associationSetup.WuZhihui.partimer = false;
		// JiangJieshi starts false/false with two jobs, "CommitteeMember4" and "CommanderinChief".
		// Its Center flag is off, Right is on and loyaltofaction is GMD. No IA string is written
		// for it in this method.
		this.associationSetup.JiangJieshi.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.JiangJieshi.HorsJeu = false;
		this.associationSetup.JiangJieshi.Available = false;
		this.associationSetup.JiangJieshi.faction = this.associationSetup.GMD;
		this.associationSetup.JiangJieshi.subfaction = "GMDNanjing";
		this.associationSetup.JiangJieshi.AddJob("CommitteeMember4");
		this.associationSetup.JiangJieshi.AddJob("CommanderinChief");
		this.associationSetup.JiangJieshi.Center = false;
		this.associationSetup.JiangJieshi.Right = true;
		this.associationSetup.JiangJieshi.personalBounds.Add(this.associationSetup.HuangJinrong);
		this.associationSetup.JiangJieshi.personalBounds.Add(this.associationSetup.DuYuesheng);
		this.associationSetup.JiangJieshi.loyaltofaction = this.associationSetup.GMD;
		this.associationSetup.DaiJitao.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.DaiJitao.HorsJeu = true;
		this.associationSetup.DaiJitao.Available = true;
		this.associationSetup.DaiJitao.faction = this.associationSetup.GMD;
		this.associationSetup.DaiJitao.subfaction = "GMDNanjing";
		this.associationSetup.DaiJitao.personalBounds.Add(this.associationSetup.HuangJinrong);
		this.associationSetup.DaiJitao.personalBounds.Add(this.associationSetup.DuYuesheng);
		this.associationSetup.YangHu.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.YangHu.HorsJeu = true;
		this.associationSetup.YangHu.Available = true;
		this.associationSetup.YangHu.faction = this.associationSetup.GMD;
		this.associationSetup.YangHu.subfaction = "GMDNanjing";
		this.associationSetup.YangHu.personalBounds.Add(this.associationSetup.HuangJinrong);
		this.associationSetup.YangHu.personalBounds.Add(this.associationSetup.DuYuesheng);
		this.associationSetup.ChenMingshu.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.ChenMingshu.HorsJeu = true;
		this.associationSetup.ChenMingshu.Available = true;
		this.associationSetup.ChenMingshu.faction = this.associationSetup.GMD;
		this.associationSetup.ChenMingshu.subfaction = "GMDNanjing";
		this.associationSetup.YangShuzhuang.Localisation = this.associationSetup.Fujian;
		this.associationSetup.YangShuzhuang.HorsJeu = true;
		this.associationSetup.YangShuzhuang.Available = true;
		this.associationSetup.YangShuzhuang.faction = this.associationSetup.GMD;
		this.associationSetup.YangShuzhuang.subfaction = "GMDNanjing";
		// When subFaction is not "GMDNanjing", eleven members switch to false/false, each with an
		// IA string. BaiChongxi is already false/false and only gains its IA here. Members not
		// named in this block, such as HuHanmin or DaiJitao, stay true/true either way.
		bool flag5 = this.subFaction != "GMDNanjing";
		if (flag5)
		{
			this.associationSetup.HuangShaohong.HorsJeu = false;
			this.associationSetup.HuangShaohong.Available = false;
			this.associationSetup.HuangShaohong.IA = "GuerillaBanditWarlord";
			this.associationSetup.YangShuzhuang.HorsJeu = false;
			this.associationSetup.YangShuzhuang.Available = false;
			this.associationSetup.YangShuzhuang.IA = "CivilGovernorCounterInsurgency";
			this.associationSetup.HeYingqin.HorsJeu = false;
			this.associationSetup.HeYingqin.Available = false;
			this.associationSetup.HeYingqin.IA = "GeneralistOfficerAI";
			this.associationSetup.BaiChongxi.HorsJeu = false;
			this.associationSetup.BaiChongxi.Available = false;
			this.associationSetup.BaiChongxi.IA = "GeneralistOfficerAI";
			this.associationSetup.ZhuPeide.HorsJeu = false;
			this.associationSetup.ZhuPeide.Available = false;
			this.associationSetup.ZhuPeide.IA = "ImprovedWarlord";
			this.associationSetup.ZhangRenjie.HorsJeu = false;
			this.associationSetup.ZhangRenjie.Available = false;
			this.associationSetup.ZhangRenjie.IA = "ImprovedWarlord";
			this.associationSetup.ZhouFengqi.HorsJeu = false;
			this.associationSetup.ZhouFengqi.Available = false;
			// Several IA strings are shared. ZhouFengqi and ChengQian share "NanchangChase1927AI",
			// and HeYaozu and FanShisheng share "SleepyProvinceDefender". "GeneralistOfficerAI"
			// goes to HeYingqin and BaiChongxi here, and to ZhangZongchang and ShangZhen in other
			// groups.
			this.associationSetup.ZhouFengqi.IA = "NanchangChase1927AI";
			this.associationSetup.ChengQian.HorsJeu = false;
			this.associationSetup.ChengQian.Available = false;
			this.associationSetup.ChengQian.IA = "NanchangChase1927AI";
			this.associationSetup.ChenTiaoyuan.HorsJeu = false;
			this.associationSetup.ChenTiaoyuan.Available = false;
			this.associationSetup.ChenTiaoyuan.IA = "ShandongGMDCampaignAI";
			this.associationSetup.HeYaozu.HorsJeu = false;
			this.associationSetup.HeYaozu.Available = false;
			this.associationSetup.HeYaozu.IA = "SleepyProvinceDefender";
			this.associationSetup.FanShisheng.HorsJeu = false;
			this.associationSetup.FanShisheng.Available = false;
			this.associationSetup.FanShisheng.IA = "SleepyProvinceDefender";
		}
		// The "WangJingwei" group belongs to the GMDWuhan faction. WangJingwei and ZhangFakui
		// start false/false. Only WangJingwei gets loyaltofaction, pointed at GMDWuhan.
		this.associationSetup.WangJingwei.Localisation = this.associationSetup.Hubei;
		this.associationSetup.WangJingwei.HorsJeu = false;
		this.associationSetup.WangJingwei.Available = false;
		this.associationSetup.WangJingwei.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.WangJingwei.subfaction = "WangJingwei";
		this.associationSetup.WangJingwei.loyaltofaction = this.associationSetup.GMDWuhan;
		this.associationSetup.ZhangFakui.Localisation = this.associationSetup.Jiangxi;
		this.associationSetup.ZhangFakui.HorsJeu = false;
		this.associationSetup.ZhangFakui.Available = false;
		this.associationSetup.ZhangFakui.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.ZhangFakui.subfaction = "WangJingwei";
		this.associationSetup.XuQian.Localisation = this.associationSetup.Hubei;
		this.associationSetup.XuQian.HorsJeu = true;
		this.associationSetup.XuQian.Available = true;
		this.associationSetup.XuQian.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.XuQian.subfaction = "WangJingwei";
		this.associationSetup.ChenGongbo1925.Localisation = this.associationSetup.Hubei;
		this.associationSetup.ChenGongbo1925.HorsJeu = true;
		this.associationSetup.ChenGongbo1925.Available = true;
		this.associationSetup.ChenGongbo1925.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.ChenGongbo1925.subfaction = "WangJingwei";
		this.associationSetup.LiFulin.Localisation = this.associationSetup.Guangdong;
		this.associationSetup.LiFulin.HorsJeu = true;
		this.associationSetup.LiFulin.Available = true;
		this.associationSetup.LiFulin.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.LiFulin.subfaction = "WangJingwei";
		this.associationSetup.MaChaojun.Localisation = this.associationSetup.Canton;
		this.associationSetup.MaChaojun.HorsJeu = true;
		this.associationSetup.MaChaojun.Available = true;
		this.associationSetup.MaChaojun.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.MaChaojun.subfaction = "WangJingwei";
		this.associationSetup.EugeneChen.Localisation = this.associationSetup.Hubei;
		this.associationSetup.EugeneChen.HorsJeu = true;
		this.associationSetup.EugeneChen.Available = true;
		this.associationSetup.EugeneChen.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.EugeneChen.subfaction = "WangJingwei";
		// EugeneChen is marked Exiled. TsarongDzasa in the "Tibet" group is the only other
		// character given this flag here.
		this.associationSetup.EugeneChen.Exiled = true;
		this.associationSetup.HHKung.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.HHKung.HorsJeu = true;
		this.associationSetup.HHKung.Available = true;
		this.associationSetup.HHKung.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.HHKung.subfaction = "WangJingwei";
		this.associationSetup.TVSoong.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.TVSoong.HorsJeu = true;
		this.associationSetup.TVSoong.Available = true;
		this.associationSetup.TVSoong.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.TVSoong.subfaction = "WangJingwei";
		this.associationSetup.SunFo.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.SunFo.HorsJeu = true;
		this.associationSetup.SunFo.Available = true;
		this.associationSetup.SunFo.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.SunFo.subfaction = "WangJingwei";
		this.associationSetup.TanYankai.Localisation = this.associationSetup.Hubei;
		this.associationSetup.TanYankai.HorsJeu = true;
		this.associationSetup.TanYankai.Available = true;
		this.associationSetup.TanYankai.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.TanYankai.subfaction = "WangJingwei";
		this.associationSetup.GuMengyu.Localisation = this.associationSetup.Hubei;
		this.associationSetup.GuMengyu.HorsJeu = true;
		this.associationSetup.GuMengyu.Available = true;
		this.associationSetup.GuMengyu.faction = this.associationSetup.GMDWuhan;
		this.associationSetup.GuMengyu.subfaction = "WangJingwei";
		// For a player outside "WangJingwei", ZhangFakui only gains an IA string, since it is
		// already false/false. LiFulin and MaChaojun switch to false/false with their own strings.
		// WangJingwei itself never receives an IA string in this method, whichever path runs.
		bool flag6 = this.subFaction != "WangJingwei";
		if (flag6)
		{
			this.associationSetup.ZhangFakui.IA = "ZhangFakui1927AI";
			this.associationSetup.LiFulin.HorsJeu = false;
			this.associationSetup.LiFulin.Available = false;
			this.associationSetup.LiFulin.IA = "Fulin1927PatrolAI";
			this.associationSetup.MaChaojun.HorsJeu = false;
			this.associationSetup.MaChaojun.Available = false;
			this.associationSetup.MaChaojun.IA = "MaChaojun1927AI";
		}
		// TangShengzhi is the false/false head of factionTangShengzhi. It gets generalissimo on
		// and an IA string set whatever subFaction holds.
		this.associationSetup.TangShengzhi.Localisation = this.associationSetup.Hubei;
		this.associationSetup.TangShengzhi.HorsJeu = false;
		this.associationSetup.TangShengzhi.Available = false;
		this.associationSetup.TangShengzhi.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.TangShengzhi.subfaction = "TangShengzhi";
		this.associationSetup.TangShengzhi.IA = "TangShengzhi1927AI";
		this.associationSetup.TangShengzhi.generalissimo = true;
		// MainJobIcon is copied from WuPeifu at this moment, so TangShengzhi takes whatever icon
		// WuPeifu holds when this runs. Reassigning WuPeifu's field later does not change
		// TangShengzhi's.
		this.associationSetup.TangShengzhi.MainJobIcon = this.associationSetup.WuPeifu.MainJobIcon;
		this.associationSetup.ChenQuzhen.Localisation = this.associationSetup.Hunan;
		this.associationSetup.ChenQuzhen.HorsJeu = true;
		this.associationSetup.ChenQuzhen.Available = true;
		this.associationSetup.ChenQuzhen.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.ChenQuzhen.subfaction = "TangShengzhi";
		this.associationSetup.ZhouLan.Localisation = this.associationSetup.Hunan;
		this.associationSetup.ZhouLan.HorsJeu = true;
		this.associationSetup.ZhouLan.Available = true;
		this.associationSetup.ZhouLan.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.ZhouLan.subfaction = "TangShengzhi";
		this.associationSetup.LiPinxian.Localisation = this.associationSetup.Hubei;
		this.associationSetup.LiPinxian.HorsJeu = true;
		this.associationSetup.LiPinxian.Available = true;
		this.associationSetup.LiPinxian.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.LiPinxian.subfaction = "TangShengzhi";
		this.associationSetup.HeJian.Localisation = this.associationSetup.Anhui;
		this.associationSetup.HeJian.HorsJeu = true;
		this.associationSetup.HeJian.Available = true;
		this.associationSetup.HeJian.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.HeJian.subfaction = "TangShengzhi";
		this.associationSetup.LiuXing.Localisation = this.associationSetup.Anhui;
		this.associationSetup.LiuXing.HorsJeu = true;
		this.associationSetup.LiuXing.Available = true;
		this.associationSetup.LiuXing.faction = this.associationSetup.factionTangShengzhi;
		this.associationSetup.LiuXing.subfaction = "TangShengzhi";
		// Outside "TangShengzhi", all five true/true members switch to false/false with IA
		// strings. For example, ChenQuzhen gets "GiantArmySurvivalAI", the same string LiuYufen
		// receives in the "Guominjun" group.
		bool flag7 = this.subFaction != "TangShengzhi";
		if (flag7)
		{
			this.associationSetup.ZhouLan.HorsJeu = false;
			this.associationSetup.ZhouLan.Available = false;
			this.associationSetup.ZhouLan.IA = "ZhouLan1927AI";
			this.associationSetup.ChenQuzhen.HorsJeu = false;
			this.associationSetup.ChenQuzhen.Available = false;
			this.associationSetup.ChenQuzhen.IA = "GiantArmySurvivalAI";
			this.associationSetup.LiPinxian.HorsJeu = false;
			this.associationSetup.LiPinxian.Available = false;
			this.associationSetup.LiPinxian.IA = "CivilGovernorCounterInsurgency";
			this.associationSetup.LiuXing.HorsJeu = false;
			this.associationSetup.LiuXing.Available = false;
			this.associationSetup.LiuXing.IA = "LocalBanditWarlord";
			this.associationSetup.HeJian.HorsJeu = false;
			this.associationSetup.HeJian.Available = false;
			this.associationSetup.HeJian.IA = "HeJian1927AI";
		}
		// HuangJinrong and DuYuesheng, already added to four personalBounds above, are set up
		// here. Both get true/true, Jiangsu and the terrorist and spy flags, and their IA field is
		// overwritten. No faction or subfaction is written for either.
		this.associationSetup.HuangJinrong.HorsJeu = true;
		this.associationSetup.DuYuesheng.HorsJeu = true;
		this.associationSetup.HuangJinrong.Available = true;
		this.associationSetup.DuYuesheng.Available = true;
		this.associationSetup.DuYuesheng.IA = "";
		this.associationSetup.HuangJinrong.IA = "";
		this.associationSetup.DuYuesheng.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.HuangJinrong.Localisation = this.associationSetup.Jiangsu;
		this.associationSetup.DuYuesheng.terrorist = true;
		this.associationSetup.HuangJinrong.terrorist = true;
		this.associationSetup.DuYuesheng.spy = true;
		this.associationSetup.HuangJinrong.spy = true;
		// ZhangXiaolin is the one character set with HorsJeu true but Available false. Every other
		// character in this method gets the same value for both fields.
		this.associationSetup.ZhangXiaolin.HorsJeu = true;
		this.associationSetup.ZhangXiaolin.Available = false;
		// The "Anguojun" roster follows the GMD pattern under FactionAnguojun. SunChuanfang,
		// ZhangZongchang, ZhangXueliang and ZhangZuolin start false/false with IA strings.
		// ZhangXueliang and ZhangZuolin also get loyaltofaction FactionAnguojun, and ZhangZuolin
		// gets the "GrandMarshall" job.
		this.associationSetup.SunChuanfang.Localisation = this.associationSetup.Shandong;
		this.associationSetup.SunChuanfang.HorsJeu = false;
		this.associationSetup.SunChuanfang.Available = false;
		this.associationSetup.SunChuanfang.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.SunChuanfang.subfaction = "Anguojun";
		this.associationSetup.SunChuanfang.IA = "SunChanfangLastPushAI";
		this.associationSetup.ZhangZongchang.Localisation = this.associationSetup.Shandong;
		this.associationSetup.ZhangZongchang.HorsJeu = false;
		this.associationSetup.ZhangZongchang.Available = false;
		this.associationSetup.ZhangZongchang.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangZongchang.subfaction = "Anguojun";
		this.associationSetup.ZhangZongchang.IA = "GeneralistOfficerAI";
		this.associationSetup.ZhangXueliang.Localisation = this.associationSetup.Henan;
		this.associationSetup.ZhangXueliang.HorsJeu = false;
		this.associationSetup.ZhangXueliang.Available = false;
		this.associationSetup.ZhangXueliang.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangXueliang.subfaction = "Anguojun";
		this.associationSetup.ZhangXueliang.loyaltofaction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangXueliang.IA = "ZhangXueliang1927AI";
		this.associationSetup.ZhangZuolin.Localisation = this.associationSetup.Zhili;
		this.associationSetup.ZhangZuolin.HorsJeu = false;
		this.associationSetup.ZhangZuolin.Available = false;
		this.associationSetup.ZhangZuolin.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangZuolin.subfaction = "Anguojun";
		this.associationSetup.ZhangZuolin.AddJob("GrandMarshall");
		this.associationSetup.ZhangZuolin.loyaltofaction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangZuolin.IA = "ZhangZuolin1927";
		this.associationSetup.TangYulin.Localisation = this.associationSetup.Jehol;
		this.associationSetup.TangYulin.HorsJeu = true;
		this.associationSetup.TangYulin.Available = true;
		this.associationSetup.TangYulin.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.TangYulin.subfaction = "Anguojun";
		this.associationSetup.YangYuting.Localisation = this.associationSetup.Fengtien;
		this.associationSetup.YangYuting.HorsJeu = true;
		this.associationSetup.YangYuting.Available = true;
		this.associationSetup.YangYuting.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.YangYuting.subfaction = "Anguojun";
		this.associationSetup.ChuYupu.Localisation = this.associationSetup.Zhili;
		this.associationSetup.ChuYupu.HorsJeu = true;
		this.associationSetup.ChuYupu.Available = true;
		this.associationSetup.ChuYupu.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ChuYupu.subfaction = "Anguojun";
		this.associationSetup.ZhangZuoxiang.Localisation = this.associationSetup.Jilin;
		this.associationSetup.ZhangZuoxiang.HorsJeu = true;
		this.associationSetup.ZhangZuoxiang.Available = true;
		this.associationSetup.ZhangZuoxiang.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangZuoxiang.subfaction = "Anguojun";
		this.associationSetup.WuJunsheng.Localisation = this.associationSetup.Heilongjiang;
		this.associationSetup.WuJunsheng.HorsJeu = true;
		this.associationSetup.WuJunsheng.Available = true;
		this.associationSetup.WuJunsheng.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.WuJunsheng.subfaction = "Anguojun";
		this.associationSetup.JiJinchun.Localisation = this.associationSetup.Suiyuang;
		this.associationSetup.JiJinchun.HorsJeu = true;
		this.associationSetup.JiJinchun.Available = true;
		this.associationSetup.JiJinchun.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.JiJinchun.subfaction = "Anguojun";
		// Government posts go out as jobs to characters that get no Localisation here. PanFu holds
		// two, "BeijingPrimeMinister" and "AngoTrafficChief". WangYintai, YanZepu, HeFenglin,
		// YaoZhen and ZhangJinghui hold one each.
		this.associationSetup.PanFu.HorsJeu = true;
		this.associationSetup.PanFu.Available = true;
		this.associationSetup.PanFu.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.PanFu.subfaction = "Anguojun";
		this.associationSetup.PanFu.AddJob("BeijingPrimeMinister");
		this.associationSetup.PanFu.AddJob("AngoTrafficChief");
		this.associationSetup.WangYintai.HorsJeu = true;
		this.associationSetup.WangYintai.Available = true;
		this.associationSetup.WangYintai.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.WangYintai.subfaction = "Anguojun";
		this.associationSetup.WangYintai.AddJob("BeijingForeignAffairs");
		this.associationSetup.YanZepu.HorsJeu = true;
		this.associationSetup.YanZepu.Available = true;
		this.associationSetup.YanZepu.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.YanZepu.subfaction = "Anguojun";
		this.associationSetup.YanZepu.AddJob("Anguofinanceminister");
		this.associationSetup.HeFenglin.HorsJeu = true;
		this.associationSetup.HeFenglin.Available = true;
		this.associationSetup.HeFenglin.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.HeFenglin.subfaction = "Anguojun";
		this.associationSetup.HeFenglin.AddJob("Beijingarmychief");
		this.associationSetup.YaoZhen.HorsJeu = true;
		this.associationSetup.YaoZhen.Available = true;
		this.associationSetup.YaoZhen.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.YaoZhen.subfaction = "Anguojun";
		this.associationSetup.YaoZhen.AddJob("BeijingAttorneyGeneral");
		this.associationSetup.ZhangJinghui.HorsJeu = true;
		this.associationSetup.ZhangJinghui.Available = true;
		this.associationSetup.ZhangJinghui.faction = this.associationSetup.FactionAnguojun;
		this.associationSetup.ZhangJinghui.subfaction = "Anguojun";
		this.associationSetup.ZhangJinghui.AddJob("AnguoMinisterIndustry");
		// Outside "Anguojun", ChuYupu, ZhangZuoxiang and WuJunsheng switch to false/false, and
		// ChuYupu and WuJunsheng receive "AreaDefender". The Anguo post holders above stay
		// true/true either way.
		bool flag8 = this.subFaction != "Anguojun";
		if (flag8)
		{
			this.associationSetup.ChuYupu.HorsJeu = false;
			this.associationSetup.ChuYupu.Available = false;
			this.associationSetup.ChuYupu.IA = "AreaDefender";
			this.associationSetup.ZhangZuoxiang.HorsJeu = false;
			this.associationSetup.ZhangZuoxiang.Available = false;
			this.associationSetup.WuJunsheng.HorsJeu = false;
			this.associationSetup.WuJunsheng.Available = false;
			this.associationSetup.WuJunsheng.IA = "AreaDefender";
		}
		// FactionGuominjun gets politicalDepartment on, as the Communists did above. LiuYufen
		// starts true/true yet already carries the IA string "GiantArmySurvivalAI" and the
		// "GansuGovernor" job. If the later check switches it to false/false, it keeps that
		// string.
		this.associationSetup.FactionGuominjun.politicalDepartment = true;
		this.associationSetup.LiuYufen.HorsJeu = true;
		this.associationSetup.LiuYufen.Available = true;
		this.associationSetup.LiuYufen.subfaction = "Guominjun";
		this.associationSetup.LiuYufen.AddJob("GansuGovernor");
		this.associationSetup.LiuYufen.IA = "GiantArmySurvivalAI";
		this.associationSetup.FengYuxiang1925.HorsJeu = false;
		this.associationSetup.FengYuxiang1925.Available = false;
		this.associationSetup.FengYuxiang1925.subfaction = "Guominjun";
		this.associationSetup.FengYuxiang1925.IA = "FengYuxiang1926";
		this.associationSetup.FengYuxiang1925.Localisation = this.associationSetup.Henan;
		// Argent is increased by 3000, not assigned, so the result depends on the value held
		// before setup. Example: 500 beforehand gives 3500, and running this method twice on the
		// same object adds 6000 in total. BorrowedMoneyTotal, by contrast, is overwritten with
		// 10000.
		this.associationSetup.FengYuxiang1925.Argent += 3000;
		this.associationSetup.LuZhonglin.HorsJeu = false;
		this.associationSetup.LuZhonglin.Available = false;
		// LuZhonglin reuses "ShandongGMDCampaignAI", the string ChenTiaoyuan receives in the GMD
		// block, and gets the "governorChahaer" job. No Localisation is written for it.
		this.associationSetup.LuZhonglin.IA = "ShandongGMDCampaignAI";
		this.associationSetup.LuZhonglin.subfaction = "Guominjun";
		this.associationSetup.LuZhonglin.AddJob("governorChahaer");
		this.associationSetup.LiMingzhong.HorsJeu = true;
		this.associationSetup.LiMingzhong.Available = true;
		this.associationSetup.LiMingzhong.Localisation = this.associationSetup.Gansu;
		this.associationSetup.LiMingzhong.subfaction = "Guominjun";
		this.associationSetup.SongZheyuan.HorsJeu = true;
		this.associationSetup.SongZheyuan.Available = true;
		this.associationSetup.SongZheyuan.subfaction = "Guominjun";
		this.associationSetup.SongZheyuan.Localisation = this.associationSetup.Shaanxi;
		this.associationSetup.YueWeijun.HorsJeu = true;
		this.associationSetup.YueWeijun.Available = true;
		this.associationSetup.YueWeijun.subfaction = "Guominjun";
		this.associationSetup.YueWeijun.IA = "GuominjunZhiliPushAI";
		this.associationSetup.YueWeijun.Localisation = this.associationSetup.Shaanxi;
		this.associationSetup.SunYue.HorsJeu = true;
		this.associationSetup.SunYue.Available = true;
		this.associationSetup.SunYue.subfaction = "Guominjun";
		this.associationSetup.SunYue.Localisation = this.associationSetup.Shaanxi;
		this.associationSetup.SunYue.AddJob("ShaanxiGovernor");
		this.associationSetup.ZhengJinsheng.HorsJeu = true;
		this.associationSetup.ZhengJinsheng.Available = true;
		this.associationSetup.ZhengJinsheng.subfaction = "Guominjun";
		this.associationSetup.ZhengJinsheng.Localisation = this.associationSetup.Henan;
		this.associationSetup.YangHucheng.HorsJeu = true;
		this.associationSetup.YangHucheng.Available = true;
		this.associationSetup.YangHucheng.subfaction = "Guominjun";
		this.associationSetup.YangHucheng.faction = this.associationSetup.FactionGuominjun;
		// YangHucheng and LiuZhenhua are the only members of this roster whose faction is written,
		// both to FactionGuominjun. YangHucheng also gets leadPersonally set to the
		// SecondGuominjunA reference.
		this.associationSetup.YangHucheng.leadPersonally = this.associationSetup.SecondGuominjunA;
		this.associationSetup.YangHucheng.Localisation = this.associationSetup.Shaanxi;
		this.associationSetup.HanFuju.HorsJeu = true;
		this.associationSetup.HanFuju.Available = true;
		this.associationSetup.HanFuju.subfaction = "Guominjun";
		this.associationSetup.HanFuju.Localisation = this.associationSetup.Henan;
		this.associationSetup.ShiYousan.HorsJeu = true;
		this.associationSetup.ShiYousan.Available = true;
		this.associationSetup.ShiYousan.subfaction = "Guominjun";
		this.associationSetup.ShiYousan.Localisation = this.associationSetup.Henan;
		this.associationSetup.SunLiangcheng.HorsJeu = true;
		this.associationSetup.SunLiangcheng.Available = true;
		this.associationSetup.SunLiangcheng.subfaction = "Guominjun";
		this.associationSetup.SunLianzhong.HorsJeu = true;
		this.associationSetup.SunLianzhong.Available = true;
		this.associationSetup.SunLianzhong.subfaction = "Guominjun";
		this.associationSetup.FangZhenwu.HorsJeu = true;
		this.associationSetup.FangZhenwu.Available = true;
		this.associationSetup.FangZhenwu.subfaction = "Guominjun";
		this.associationSetup.ShiJingting.HorsJeu = true;
		this.associationSetup.ShiJingting.Available = true;
		this.associationSetup.ShiJingting.subfaction = "Guominjun";
		this.associationSetup.LiuZhenhua.HorsJeu = true;
		this.associationSetup.LiuZhenhua.Available = true;
		this.associationSetup.LiuZhenhua.faction = this.associationSetup.FactionGuominjun;
		this.associationSetup.LiuZhenhua.subfaction = "Guominjun";
		// Outside "Guominjun", eight members switch to false/false. LiuYufen keeps the IA string
		// it got above, and YueWeijun keeps "GuominjunZhiliPushAI", which SunLiangcheng,
		// SunLianzhong and FangZhenwu now also get. SongZheyuan, ShiJingting and LiuZhenhua get
		// their own strings. LiMingzhong, ZhengJinsheng, SunYue, YangHucheng, HanFuju and
		// ShiYousan remain true/true.
		bool flag9 = this.subFaction != "Guominjun";
		if (flag9)
		{
			this.associationSetup.LiuYufen.HorsJeu = false;
			this.associationSetup.LiuYufen.Available = false;
			this.associationSetup.SongZheyuan.HorsJeu = false;
			this.associationSetup.SongZheyuan.Available = false;
			this.associationSetup.SongZheyuan.IA = "GuerillaBanditWarlord";
			this.associationSetup.ShiJingting.HorsJeu = false;
			this.associationSetup.ShiJingting.Available = false;
			this.associationSetup.ShiJingting.IA = "ShaanxiBeijing1927AI";
			this.associationSetup.LiuZhenhua.HorsJeu = false;
			this.associationSetup.LiuZhenhua.Available = false;
			this.associationSetup.LiuZhenhua.IA = "HenanZhili1927AI";
			this.associationSetup.YueWeijun.HorsJeu = false;
			this.associationSetup.YueWeijun.Available = false;
			this.associationSetup.SunLiangcheng.HorsJeu = false;
			this.associationSetup.SunLiangcheng.Available = false;
			this.associationSetup.SunLiangcheng.IA = "GuominjunZhiliPushAI";
			this.associationSetup.SunLianzhong.HorsJeu = false;
			this.associationSetup.SunLianzhong.Available = false;
			this.associationSetup.SunLianzhong.IA = "GuominjunZhiliPushAI";
			this.associationSetup.FangZhenwu.HorsJeu = false;
			this.associationSetup.FangZhenwu.Available = false;
			this.associationSetup.FangZhenwu.IA = "GuominjunZhiliPushAI";
		}
		// The groups from here on have no subFaction check, so their starting state is the same
		// for every player. In "CliqueShanxi", YanXishan (with the "shanxiGovernor" job) and
		// ShangZhen are false/false. Only ShangZhen gets an IA string here.
		this.associationSetup.YanXishan.HorsJeu = false;
		this.associationSetup.YanXishan.Available = false;
		this.associationSetup.YanXishan.subfaction = "CliqueShanxi";
		this.associationSetup.YanXishan.AddJob("shanxiGovernor");
		this.associationSetup.ShangZhen.HorsJeu = false;
		this.associationSetup.ShangZhen.Available = false;
		this.associationSetup.ShangZhen.subfaction = "CliqueShanxi";
		this.associationSetup.ShangZhen.IA = "GeneralistOfficerAI";
		this.associationSetup.ZhaoDaiwen.HorsJeu = true;
		this.associationSetup.ZhaoDaiwen.Available = true;
		this.associationSetup.ZhaoDaiwen.subfaction = "CliqueShanxi";
		this.associationSetup.NanGuixin.HorsJeu = true;
		this.associationSetup.NanGuixin.Available = true;
		this.associationSetup.NanGuixin.subfaction = "CliqueShanxi";
		// The Yunnan and Sichuan characters are split into many small subfactions, each with its
		// own faction object where one is written. For example, LiuWenhui and LiuXiang share
		// "LiuWenhui" and FactionLiuWenhui; LiuWenhui is false/false and LiuXiang true/true.
		// TangJiyu and ZhangRuji get a subfaction but no faction here.
		this.associationSetup.LongYun.HorsJeu = false;
		this.associationSetup.LongYun.Available = false;
		this.associationSetup.LongYun.subfaction = "CliqueYunnan";
		this.associationSetup.LongYun.Localisation = this.associationSetup.Yunnan;
		this.associationSetup.LuHan.HorsJeu = false;
		this.associationSetup.LuHan.Available = false;
		this.associationSetup.LuHan.subfaction = "CliqueYunnan";
		this.associationSetup.LuHan.Localisation = this.associationSetup.Yunnan;
		this.associationSetup.TangJiyu.HorsJeu = false;
		this.associationSetup.TangJiyu.Available = false;
		this.associationSetup.TangJiyu.subfaction = "TangJiyu";
		this.associationSetup.TangJiyu.Localisation = this.associationSetup.Yunnan;
		this.associationSetup.ZhangRuji.HorsJeu = false;
		this.associationSetup.ZhangRuji.Available = false;
		this.associationSetup.ZhangRuji.subfaction = "ZhangRuji";
		this.associationSetup.ZhangRuji.Localisation = this.associationSetup.Yunnan;
		this.associationSetup.HuRuoyu.HorsJeu = false;
		this.associationSetup.HuRuoyu.Available = false;
		this.associationSetup.HuRuoyu.subfaction = "HuRuoyu";
		this.associationSetup.HuRuoyu.faction = this.associationSetup.FactionHuRuoyu;
		this.associationSetup.HuRuoyu.Localisation = this.associationSetup.Yunnan;
		this.associationSetup.HuRuoyu.biographie = "bio_HuRuoyu1927";
		this.associationSetup.LiuWenhui.HorsJeu = false;
		this.associationSetup.LiuWenhui.Available = false;
		this.associationSetup.LiuWenhui.subfaction = "LiuWenhui";
		this.associationSetup.LiuWenhui.faction = this.associationSetup.FactionLiuWenhui;
		this.associationSetup.LiuWenhui.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.LiuXiang.HorsJeu = true;
		this.associationSetup.LiuXiang.Available = true;
		this.associationSetup.LiuXiang.subfaction = "LiuWenhui";
		this.associationSetup.LiuXiang.faction = this.associationSetup.FactionLiuWenhui;
		this.associationSetup.LiuXiang.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.YangSen.HorsJeu = false;
		this.associationSetup.YangSen.Available = false;
		this.associationSetup.YangSen.subfaction = "YangSen";
		this.associationSetup.YangSen.faction = this.associationSetup.FactionYangSen;
		this.associationSetup.YangSen.Localisation = this.associationSetup.Hubei;
		// YangSen is placed in Hubei rather than Sichuan. It is the only member of the Yunnan,
		// Sichuan and Guizhou set given an IA string, "YangSen1927AI".
		this.associationSetup.YangSen.IA = "YangSen1927AI";
		this.associationSetup.DengXihou.HorsJeu = false;
		this.associationSetup.DengXihou.Available = false;
		this.associationSetup.DengXihou.subfaction = "DengXihou";
		this.associationSetup.DengXihou.faction = this.associationSetup.FactionDengXihou;
		this.associationSetup.DengXihou.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.TianSongyao.HorsJeu = false;
		this.associationSetup.TianSongyao.Available = false;
		this.associationSetup.TianSongyao.subfaction = "TianSongyao";
		this.associationSetup.TianSongyao.faction = this.associationSetup.FactionTianSongyao;
		this.associationSetup.TianSongyao.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.LiuCunhou.HorsJeu = true;
		this.associationSetup.LiuCunhou.Available = true;
		this.associationSetup.LiuCunhou.subfaction = "TianSongyao";
		this.associationSetup.LiuCunhou.faction = this.associationSetup.FactionTianSongyao;
		this.associationSetup.LiuCunhou.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.LiuChengxun.HorsJeu = false;
		this.associationSetup.LiuChengxun.Available = false;
		this.associationSetup.LiuChengxun.subfaction = "LiuChengxun";
		this.associationSetup.LiuChengxun.faction = this.associationSetup.FactionLiuChengxun;
		this.associationSetup.LiuChengxun.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.LaiXinhui.HorsJeu = true;
		this.associationSetup.LaiXinhui.Available = true;
		this.associationSetup.LaiXinhui.subfaction = "LiuChengxun";
		this.associationSetup.LaiXinhui.faction = this.associationSetup.FactionLiuChengxun;
		this.associationSetup.LaiXinhui.Localisation = this.associationSetup.Sichuan;
		this.associationSetup.ZhouXicheng.HorsJeu = false;
		this.associationSetup.ZhouXicheng.Available = false;
		this.associationSetup.ZhouXicheng.subfaction = "ZhouXicheng";
		// Guizhou has two separate subfactions, each with a false/false member placed in Guizhou:
		// ZhouXicheng under factionGuizhou and LiShen under FactionLiShen.
		this.associationSetup.ZhouXicheng.faction = this.associationSetup.factionGuizhou;
		this.associationSetup.ZhouXicheng.Localisation = this.associationSetup.Guizhou;
		this.associationSetup.LiShen.HorsJeu = false;
		this.associationSetup.LiShen.Available = false;
		this.associationSetup.LiShen.subfaction = "LiShen";
		this.associationSetup.LiShen.faction = this.associationSetup.FactionLiShen;
		this.associationSetup.LiShen.Localisation = this.associationSetup.Guizhou;
		// MaTingyu gets subfaction "MaTingyu" but no faction write. The MaZhongying block below
		// therefore copies whatever faction MaTingyu already held before this method.
		this.associationSetup.MaTingyu.HorsJeu = false;
		this.associationSetup.MaTingyu.Available = false;
		this.associationSetup.MaTingyu.subfaction = "MaTingyu";
		// MaZhongying is set up only when pj names one of two groups. With pj "MaTingyu", it gets
		// subfaction "MaTingyu" and MaTingyu's faction. With pj "MaLinQi", it gets subfaction
		// "MaLinQi" and MaQi's faction. Any other pj leaves it untouched by this method, and since
		// pj holds one value, at most one of the two blocks runs.
		bool flag10 = this.pj == "MaTingyu";
		if (flag10)
		{
			this.associationSetup.MaZhongying.HorsJeu = true;
			this.associationSetup.MaZhongying.Available = true;
			this.associationSetup.MaZhongying.subfaction = "MaTingyu";
			this.associationSetup.MaZhongying.faction = this.associationSetup.MaTingyu.faction;
		}
		this.associationSetup.MaLin.HorsJeu = true;
		this.associationSetup.MaLin.Available = true;
		this.associationSetup.MaLin.subfaction = "MaLinQi";
		this.associationSetup.MaQi.HorsJeu = false;
		this.associationSetup.MaQi.Available = false;
		this.associationSetup.MaQi.subfaction = "MaLinQi";
		// The "MaLinQi" copy also reads MaQi's faction, which this method never writes, so it
		// takes the value MaQi already held. KluSdes below copies the same value unconditionally.
		bool flag11 = this.pj == "MaLinQi";
		if (flag11)
		{
			this.associationSetup.MaZhongying.HorsJeu = true;
			this.associationSetup.MaZhongying.Available = true;
			this.associationSetup.MaZhongying.subfaction = "MaLinQi";
			this.associationSetup.MaZhongying.faction = this.associationSetup.MaQi.faction;
		}
		this.associationSetup.MaWanfu.HorsJeu = true;
		this.associationSetup.MaWanfu.Available = true;
		this.associationSetup.MaWanfu.subfaction = "MaLinQi";
		this.associationSetup.KluSdes.HorsJeu = true;
		this.associationSetup.KluSdes.Available = true;
		this.associationSetup.KluSdes.subfaction = "MaLinQi";
		this.associationSetup.KluSdes.faction = this.associationSetup.MaQi.faction;
		// PeiJianzhun and MaFuxiang are only set false/false; neither their subfaction nor their
		// faction is written here. YangZengxin is the false/false member of "YangZengxin", with
		// four true/true members.
		this.associationSetup.PeiJianzhun.HorsJeu = false;
		this.associationSetup.PeiJianzhun.Available = false;
		this.associationSetup.MaFuxiang.HorsJeu = false;
		this.associationSetup.MaFuxiang.Available = false;
		this.associationSetup.YangZengxin.HorsJeu = false;
		this.associationSetup.YangZengxin.Available = false;
		this.associationSetup.YangZengxin.subfaction = "YangZengxin";
		this.associationSetup.MaShaowu.HorsJeu = true;
		this.associationSetup.MaShaowu.Available = true;
		this.associationSetup.MaShaowu.subfaction = "YangZengxin";
		this.associationSetup.BurhanShahidi.HorsJeu = true;
		this.associationSetup.BurhanShahidi.Available = true;
		this.associationSetup.BurhanShahidi.subfaction = "YangZengxin";
		this.associationSetup.JinShuren.HorsJeu = true;
		this.associationSetup.JinShuren.Available = true;
		this.associationSetup.JinShuren.subfaction = "YangZengxin";
		this.associationSetup.FanYaonan.HorsJeu = true;
		this.associationSetup.FanYaonan.Available = true;
		this.associationSetup.FanYaonan.subfaction = "YangZengxin";
		// MaqsudShah alone forms "KumulKhanate" here. DalaiLama13 is the false/false member of
		// "Tibet" with IA "KalonLamaAI", and RaloDorje alone forms "Goloks".
		this.associationSetup.MaqsudShah.HorsJeu = false;
		this.associationSetup.MaqsudShah.Available = false;
		this.associationSetup.MaqsudShah.subfaction = "KumulKhanate";
		this.associationSetup.DalaiLama13.HorsJeu = false;
		this.associationSetup.DalaiLama13.Available = false;
		this.associationSetup.DalaiLama13.subfaction = "Tibet";
		this.associationSetup.DalaiLama13.IA = "KalonLamaAI";
		this.associationSetup.TsarongDzasa.HorsJeu = true;
		this.associationSetup.TsarongDzasa.Available = true;
		this.associationSetup.TsarongDzasa.subfaction = "Tibet";
		this.associationSetup.TsarongDzasa.Exiled = true;
		this.associationSetup.Lungshar.HorsJeu = true;
		this.associationSetup.Lungshar.Available = true;
		this.associationSetup.Lungshar.subfaction = "Tibet";
		this.associationSetup.RaloDorje.HorsJeu = false;
		this.associationSetup.RaloDorje.Available = false;
		this.associationSetup.RaloDorje.subfaction = "Goloks";
		// Four subfactions each get one false/false member: LouBaixun in "RedSpears1925",
		// YuZhanghai in "BigSword1925", WangXijiu in "SpiritSoldiers" and HanYuming in
		// "Heavenlygate1925". Only "SpiritSoldiers" has further members here, and AddJob gives
		// each of them a job of its own.
		this.associationSetup.LouBaixun.HorsJeu = false;
		this.associationSetup.LouBaixun.Available = false;
		this.associationSetup.LouBaixun.subfaction = "RedSpears1925";
		this.associationSetup.YuZhanghai.HorsJeu = false;
		this.associationSetup.YuZhanghai.Available = false;
		this.associationSetup.YuZhanghai.subfaction = "BigSword1925";
		this.associationSetup.WangXijiu.HorsJeu = false;
		this.associationSetup.WangXijiu.Available = false;
		this.associationSetup.WangXijiu.subfaction = "SpiritSoldiers";
		this.associationSetup.WangXijiu.AddJob("SpiritSoldiersGrandMaster");
		this.associationSetup.LiuQingtai.HorsJeu = true;
		this.associationSetup.LiuQingtai.Available = true;
		this.associationSetup.LiuQingtai.subfaction = "SpiritSoldiers";
		this.associationSetup.LiuQingtai.AddJob("SpiritSoldiersMaster");
		this.associationSetup.YuanJadeEmperor.HorsJeu = true;
		this.associationSetup.YuanJadeEmperor.Available = true;
		this.associationSetup.YuanJadeEmperor.subfaction = "SpiritSoldiers";
		this.associationSetup.YuanJadeEmperor.AddJob("SpiritSoldiersJadeEmperor");
		this.associationSetup.ChangSpiritSoldiers.HorsJeu = true;
		this.associationSetup.ChangSpiritSoldiers.Available = true;
		this.associationSetup.ChangSpiritSoldiers.subfaction = "SpiritSoldiers";
		this.associationSetup.ChangSpiritSoldiers.AddJob("SpiritSoldiersCampCommander");
		this.associationSetup.HanYuming.HorsJeu = false;
		this.associationSetup.HanYuming.Available = false;
		this.associationSetup.HanYuming.subfaction = "Heavenlygate1925";
		// ShandongJapanOfficer is false/false in "KwangtungArmy". The Japan faction object is one
		// of those marked inGame at the end.
		this.associationSetup.ShandongJapanOfficer.HorsJeu = false;
		this.associationSetup.ShandongJapanOfficer.Available = false;
		this.associationSetup.ShandongJapanOfficer.subfaction = "KwangtungArmy";
		// GuWeijun and DuXigui share the "neutralofficials" subfaction. WangYitang, LiSihao and
		// CaiTinggan are given FactionNone. The remaining characters only have HorsJeu and
		// Available set true, keeping any subfaction and faction they already held.
		this.associationSetup.GuWeijun.HorsJeu = true;
		this.associationSetup.GuWeijun.Available = true;
		this.associationSetup.GuWeijun.subfaction = "neutralofficials";
		this.associationSetup.DuXigui.HorsJeu = true;
		this.associationSetup.DuXigui.Available = true;
		this.associationSetup.DuXigui.subfaction = "neutralofficials";
		this.associationSetup.WangYitang.HorsJeu = true;
		this.associationSetup.WangYitang.Available = true;
		this.associationSetup.WangYitang.subfaction = "";
		this.associationSetup.WangYitang.faction = this.associationSetup.FactionNone;
		this.associationSetup.JiangTianduo.HorsJeu = true;
		this.associationSetup.JiangTianduo.Available = true;
		this.associationSetup.LiSihao.HorsJeu = true;
		this.associationSetup.LiSihao.Available = true;
		this.associationSetup.LiSihao.subfaction = "";
		this.associationSetup.LiSihao.faction = this.associationSetup.FactionNone;
		this.associationSetup.CaiTinggan.HorsJeu = true;
		this.associationSetup.CaiTinggan.Available = true;
		this.associationSetup.CaiTinggan.faction = this.associationSetup.FactionNone;
		this.associationSetup.ZhangShizhao.HorsJeu = true;
		this.associationSetup.ZhangShizhao.Available = true;
		this.associationSetup.ZhangGuogan.HorsJeu = true;
		this.associationSetup.ZhangGuogan.Available = true;
		this.associationSetup.ZhangZhitan.HorsJeu = true;
		this.associationSetup.ZhangZhitan.Available = true;
		this.associationSetup.YanHuiqing.HorsJeu = true;
		this.associationSetup.YanHuiqing.Available = true;
		// The pj chain selects one intro. Each test uses exact string equality, so at most one
		// branch runs, and the first match ends the chain. A branch may queue dialogue keys, pick
		// a sprite and overwrite the title and text set at the top before calling Type. pj values
		// are separate from the subfaction strings: the Guominjun branch, for example, tests
		// "Guominjun1927", not "Guominjun".
		bool flag12 = this.pj == "Nanchang1927";
		if (flag12)
		{
			// Two dialogue keys are added to DialoguesManager's ListDialogues. They are queued
			// before verifierSiNouveauDialogue runs at the very end of the method.
			DialoguesManager.manager.ListDialogues.Add("QuQiubaiZhouEnlaiNanchangOpening");
			DialoguesManager.manager.ListDialogues.Add("ZhouEnlaiHeLongHunanAlternative");
			// Fighting replaces the WarscenariosPicture set at the top. The same panel writes and
			// Type call as the general intro follow, so the Nanchang text replaces the general
			// one.
			this.ContextImage.sprite = this.Fighting;
			this.ContextPanel.SetActive(true);
			this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
			this.ContextMachine.textToType = I18n.DisplayText("Context1927RedBasesCCPNanchang_AddedContent", true);
			this.ContextMachine.Type();
			// HeadOnPanel is shown and filled only when headOnTips is true; otherwise its texts
			// are left unchanged. Only the Nanchang, Guangdong and Golog branches touch this
			// panel.
			bool flag13 = this.headOnTips;
			if (flag13)
			{
				this.HeadOnPanel.SetActive(true);
				this.zoneTexteHeadOnTitle.text = I18n.DisplayText("RedBaseNanchangSPoilerheadontitle", true);
				this.zoneTexteHeadOnDescription.text = I18n.DisplayText("RedBaseNanchangSPoilerheadondescription", true);
			}
		}
		else
		{
			// The "Mao1927" branch queues one dialogue key and uses ProvincePicture. It shows no
			// head-on tips.
			bool flag14 = this.pj == "Mao1927";
			if (flag14)
			{
				DialoguesManager.manager.ListDialogues.Add("MaoPengGondaHarvestUprising");
				this.ContextImage.sprite = this.ProvincePicture;
				this.ContextPanel.SetActive(true);
				this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
				this.ContextMachine.textToType = I18n.DisplayText("Context1927RedBasesCCPHunan_AddedContent", true);
				this.ContextMachine.Type();
			}
			else
			{
				// The Guangdong branch queues its own opening dialogue key. Under headOnTips it
				// uses the same head-on title key as the Nanchang branch, with a description key
				// of its own.
				bool flag15 = this.pj == "CCPGuangdong1927";
				if (flag15)
				{
					DialoguesManager.manager.ListDialogues.Add("ZhangTailei1927Ouverture");
					this.ContextImage.sprite = this.ProvincePicture;
					this.ContextPanel.SetActive(true);
					this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
					this.ContextMachine.textToType = I18n.DisplayText("Context1927RedBasesCCPGuangdong_AddedContent", true);
					this.ContextMachine.Type();
					bool flag16 = this.headOnTips;
					if (flag16)
					{
						this.HeadOnPanel.SetActive(true);
						this.zoneTexteHeadOnTitle.text = I18n.DisplayText("RedBaseNanchangSPoilerheadontitle", true);
						this.zoneTexteHeadOnDescription.text = I18n.DisplayText("RedBaseGuangzhouSpoilerheadondescription", true);
					}
				}
				else
				{
					// Hubei gets only context text: no dialogue key and no head-on tips.
					bool flag17 = this.pj == "CCPHubei1927";
					if (flag17)
					{
						this.ContextImage.sprite = this.ProvincePicture;
						this.ContextPanel.SetActive(true);
						this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
						this.ContextMachine.textToType = I18n.DisplayText("Context1927RedBasesCCPHubei_AddedContent", true);
						this.ContextMachine.Type();
					}
					else
					{
						// Golog1927 and Tibet1920 use BuddhistPicture. Golog also fills the
						// head-on panel under headOnTips, using its own gameplay keys.
						bool flag18 = this.pj == "Golog1927";
						if (flag18)
						{
							this.ContextImage.sprite = this.BuddhistPicture;
							this.ContextPanel.SetActive(true);
							this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
							this.ContextMachine.textToType = I18n.DisplayText("ContextRedBaseGolok", true);
							this.ContextMachine.Type();
							bool flag19 = this.headOnTips;
							if (flag19)
							{
								this.HeadOnPanel.SetActive(true);
								this.zoneTexteHeadOnTitle.text = I18n.DisplayText("GolokBasicGameplayHeadonTitle", true);
								this.zoneTexteHeadOnDescription.text = I18n.DisplayText("GolokBasicGameplayHeadonTexte", true);
							}
						}
						else
						{
							bool flag20 = this.pj == "Tibet1920";
							if (flag20)
							{
								this.ContextImage.sprite = this.BuddhistPicture;
								this.ContextPanel.SetActive(true);
								this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
								this.ContextMachine.textToType = I18n.DisplayText("ContextRedBasesTibet", true);
								this.ContextMachine.Type();
							}
							else
							{
								// Most branches from here on share one shape: a sprite, the shared
								// "Context1927RedBases_Title" title and a group-specific content
								// key, then Type. The sect groups and WangJingwei use
								// ProvincePicture; the government and warlord branches use
								// Fighting.
								bool flag21 = this.pj == "SpiritSoldiers";
								if (flag21)
								{
									this.ContextImage.sprite = this.ProvincePicture;
									this.ContextPanel.SetActive(true);
									this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
									this.ContextMachine.textToType = I18n.DisplayText("ContextRedBasesSpiritSoldiers", true);
									this.ContextMachine.Type();
								}
								else
								{
									bool flag22 = this.pj == "RedSpears1925";
									if (flag22)
									{
										this.ContextImage.sprite = this.ProvincePicture;
										this.ContextPanel.SetActive(true);
										this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
										this.ContextMachine.textToType = I18n.DisplayText("ContextRedSpearsRedBases_Content", true);
										this.ContextMachine.Type();
									}
									else
									{
										bool flag23 = this.pj == "BigSword1925";
										if (flag23)
										{
											this.ContextImage.sprite = this.ProvincePicture;
											this.ContextPanel.SetActive(true);
											this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
											this.ContextMachine.textToType = I18n.DisplayText("ContextBigSwordsRedBases_Content", true);
											this.ContextMachine.Type();
										}
										else
										{
											bool flag24 = this.pj == "Heavenlygate1927";
											if (flag24)
											{
												this.ContextImage.sprite = this.ProvincePicture;
												this.ContextPanel.SetActive(true);
												this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
												this.ContextMachine.textToType = I18n.DisplayText("ContextHeavenlyGatesRedBases_Content", true);
												this.ContextMachine.Type();
											}
											else
											{
												// GMDNanjing uses the Fighting picture. Its pj
												// literal is the same string as the subfaction
												// written for the GMD roster.
												bool flag25 = this.pj == "GMDNanjing";
												if (flag25)
												{
													this.ContextImage.sprite = this.Fighting;
													this.ContextPanel.SetActive(true);
													this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
													this.ContextMachine.textToType = I18n.DisplayText("ContextGMDRedBases_content", true);
													this.ContextMachine.Type();
												}
												else
												{
													bool flag26 = this.pj == "WangJingwei";
													if (flag26)
													{
														this.ContextImage.sprite = this.ProvincePicture;
														this.ContextPanel.SetActive(true);
														this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
														this.ContextMachine.textToType = I18n.DisplayText("ContextWangJingweiRedBases_content", true);
														this.ContextMachine.Type();
													}
													else
													{
														bool flag27 = this.pj == "TangShengzhi1927";
														if (flag27)
														{
															this.ContextImage.sprite = this.Fighting;
															this.ContextPanel.SetActive(true);
															this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
															this.ContextMachine.textToType = I18n.DisplayText("ContextTangShengzhiRedBases_content", true);
															this.ContextMachine.Type();
														}
														else
														{
															bool flag28 = this.pj == "Guominjun1927";
															if (flag28)
															{
																this.ContextImage.sprite = this.Fighting;
																this.ContextPanel.SetActive(true);
																this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																this.ContextMachine.textToType = I18n.DisplayText("ContextGuominjunRedBases_content", true);
																this.ContextMachine.Type();
															}
															else
															{
																bool flag29 = this.pj == "YanXishan1925";
																if (flag29)
																{
																	this.ContextImage.sprite = this.Fighting;
																	this.ContextPanel.SetActive(true);
																	this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																	this.ContextMachine.textToType = I18n.DisplayText("ContextShanxiRedBases_content", true);
																	this.ContextMachine.Type();
																}
																else
																{
																	// Anguojun1927 is the only branch after the three
																	// CCP branches that queues a dialogue key,
																	// "FengtianMonetaryCrisis".
																	bool flag30 = this.pj == "Anguojun1927";
																	if (flag30)
																	{
																		DialoguesManager.manager.ListDialogues.Add("FengtianMonetaryCrisis");
																		this.ContextImage.sprite = this.Fighting;
																		this.ContextPanel.SetActive(true);
																		this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																		this.ContextMachine.textToType = I18n.DisplayText("ContextAnguojunRedBases_content", true);
																		this.ContextMachine.Type();
																	}
																	else
																	{
																		// Guizhou1927 and LiShen are separate branches with
																		// their own content keys, in line with the two
																		// Guizhou subfactions set up earlier.
																		bool flag31 = this.pj == "Guizhou1927";
																		if (flag31)
																		{
																			this.ContextImage.sprite = this.Fighting;
																			this.ContextPanel.SetActive(true);
																			this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																			this.ContextMachine.textToType = I18n.DisplayText("ContextGuizhouRedBases_content", true);
																			this.ContextMachine.Type();
																		}
																		else
																		{
																			// YangZengxin uses XinjiangCarpet, the picture also
																			// used by the Kumul and Ma branches below.
																			bool flag32 = this.pj == "YangZengxin";
																			if (flag32)
																			{
																				this.ContextImage.sprite = this.XinjiangCarpet;
																				this.ContextPanel.SetActive(true);
																				this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																				this.ContextMachine.textToType = I18n.DisplayText("ContextXinjiangRedBases_content", true);
																				this.ContextMachine.Type();
																			}
																			else
																			{
																				bool flag33 = this.pj == "Yunnan1927";
																				if (flag33)
																				{
																					this.ContextImage.sprite = this.Fighting;
																					this.ContextPanel.SetActive(true);
																					this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																					this.ContextMachine.textToType = I18n.DisplayText("ContextYunnanRedBases_content", true);
																					this.ContextMachine.Type();
																				}
																				else
																				{
																					bool flag34 = this.pj == "TangJiyu";
																					if (flag34)
																					{
																						this.ContextImage.sprite = this.Fighting;
																						this.ContextPanel.SetActive(true);
																						this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																						this.ContextMachine.textToType = I18n.DisplayText("ContextTangJiyuRedBases_content", true);
																						this.ContextMachine.Type();
																					}
																					else
																					{
																						bool flag35 = this.pj == "ZhangRuji";
																						if (flag35)
																						{
																							this.ContextImage.sprite = this.Fighting;
																							this.ContextPanel.SetActive(true);
																							this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																							this.ContextMachine.textToType = I18n.DisplayText("ContextZhangRujiRedBases_content", true);
																							this.ContextMachine.Type();
																						}
																						else
																						{
																							bool flag36 = this.pj == "HuRuoyu";
																							if (flag36)
																							{
																								this.ContextImage.sprite = this.Fighting;
																								this.ContextPanel.SetActive(true);
																								this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																								this.ContextMachine.textToType = I18n.DisplayText("ContextHuRuoyuRedBases_content", true);
																								this.ContextMachine.Type();
																							}
																							else
																							{
																								bool flag37 = this.pj == "LiuWenhui";
																								if (flag37)
																								{
																									this.ContextImage.sprite = this.Fighting;
																									this.ContextPanel.SetActive(true);
																									this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																									this.ContextMachine.textToType = I18n.DisplayText("ContextLiuWenhuiRedBases_content", true);
																									this.ContextMachine.Type();
																								}
																								else
																								{
																									bool flag38 = this.pj == "YangSen";
																									if (flag38)
																									{
																										this.ContextImage.sprite = this.Fighting;
																										this.ContextPanel.SetActive(true);
																										this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																										this.ContextMachine.textToType = I18n.DisplayText("ContextYangSenRedBases_content", true);
																										this.ContextMachine.Type();
																									}
																									else
																									{
																										bool flag39 = this.pj == "DengXihou";
																										if (flag39)
																										{
																											this.ContextImage.sprite = this.Fighting;
																											this.ContextPanel.SetActive(true);
																											this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																											this.ContextMachine.textToType = I18n.DisplayText("ContextDengXihouRedBases_content", true);
																											this.ContextMachine.Type();
																										}
																										else
																										{
																											bool flag40 = this.pj == "TianSongyao";
																											if (flag40)
																											{
																												this.ContextImage.sprite = this.Fighting;
																												this.ContextPanel.SetActive(true);
																												this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																												this.ContextMachine.textToType = I18n.DisplayText("ContextTianSongyaoRedBases_content", true);
																												this.ContextMachine.Type();
																											}
																											else
																											{
																												bool flag41 = this.pj == "LiuChengxun";
																												if (flag41)
																												{
																													this.ContextImage.sprite = this.Fighting;
																													this.ContextPanel.SetActive(true);
																													this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																													this.ContextMachine.textToType = I18n.DisplayText("ContextLiuChengxunRedBases_content", true);
																													this.ContextMachine.Type();
																												}
																												else
																												{
																													bool flag42 = this.pj == "LiShen";
																													if (flag42)
																													{
																														this.ContextImage.sprite = this.Fighting;
																														this.ContextPanel.SetActive(true);
																														this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																														this.ContextMachine.textToType = I18n.DisplayText("ContextGuizhouLiShenRedBases_content", true);
																														this.ContextMachine.Type();
																													}
																													else
																													{
																														bool flag43 = this.pj == "PeiJianzhun";
																														if (flag43)
																														{
																															this.ContextImage.sprite = this.Fighting;
																															this.ContextPanel.SetActive(true);
																															this.ContextTitre.text = I18n.DisplayText("Context1927RedBases_Title", true);
																															this.ContextMachine.textToType = I18n.DisplayText("ContextPeiJianRedBases_content", true);
																															this.ContextMachine.Type();
																														}
																														else
																														{
																															// The last four branches, KumulKhanate, MaTingyu,
																															// MaFuxiang and MaLinQi, take their title from
																															// "ContextLittleModelChinaYunnan_Title" instead of
																															// the shared RedBases title.
																															bool flag44 = this.pj == "KumulKhanate";
																															if (flag44)
																															{
																																this.ContextImage.sprite = this.XinjiangCarpet;
																																this.ContextPanel.SetActive(true);
																																this.ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title", true);
																																this.ContextMachine.textToType = I18n.DisplayText("ContextKumulKhanateRedBases_content", true);
																																this.ContextMachine.Type();
																															}
																															else
																															{
																																bool flag45 = this.pj == "MaTingyu";
																																if (flag45)
																																{
																																	this.ContextImage.sprite = this.XinjiangCarpet;
																																	this.ContextPanel.SetActive(true);
																																	this.ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title", true);
																																	this.ContextMachine.textToType = I18n.DisplayText("ContextMaAnliangRedBases_content", true);
																																	this.ContextMachine.Type();
																																}
																																else
																																{
																																	// MaFuxiang shows the same content key as the
																																	// MaTingyu branch,
																																	// "ContextMaAnliangRedBases_content".
																																	bool flag46 = this.pj == "MaFuxiang";
																																	if (flag46)
																																	{
																																		this.ContextImage.sprite = this.XinjiangCarpet;
																																		this.ContextPanel.SetActive(true);
																																		this.ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title", true);
																																		this.ContextMachine.textToType = I18n.DisplayText("ContextMaAnliangRedBases_content", true);
																																		this.ContextMachine.Type();
																																	}
																																	else
																																	{
																																		// If pj matches none of the literals, no branch
																																		// runs. The general intro set at the top stays, and
																																		// this method queues no dialogue.
																																		bool flag47 = this.pj == "MaLinQi";
																																		if (flag47)
																																		{
																																			this.ContextImage.sprite = this.XinjiangCarpet;
																																			this.ContextPanel.SetActive(true);
																																			this.ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title", true);
																																			this.ContextMachine.textToType = I18n.DisplayText("ContextMaQiRedBases_content", true);
																																			this.ContextMachine.Type();
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Each listed faction gets inGame true after all character setup. This method never sets
		// inGame false, so faction objects not listed keep whatever value they had.
		this.associationSetup.GMD.inGame = true;
		this.associationSetup.Communists.inGame = true;
		this.associationSetup.GMDWuhan.inGame = true;
		this.associationSetup.factionTangShengzhi.inGame = true;
		this.associationSetup.FactionRedSpears.inGame = true;
		this.associationSetup.FactionHeavenlyGate.inGame = true;
		this.associationSetup.FactionBigSword.inGame = true;
		this.associationSetup.FactionSPiritSoldiers.inGame = true;
		this.associationSetup.FactionGuominjun.inGame = true;
		this.associationSetup.FactionShanxiClique.inGame = true;
		this.associationSetup.GreenGang.inGame = true;
		this.associationSetup.FactionAnguojun.inGame = true;
		this.associationSetup.FactionMaLinQi.inGame = true;
		this.associationSetup.FactionGolog.inGame = true;
		this.associationSetup.FactionMaAnliang.inGame = true;
		this.associationSetup.FactionMaFuxiang.inGame = true;
		this.associationSetup.FactionPeiJian.inGame = true;
		this.associationSetup.FactionLiuWenhui.inGame = true;
		this.associationSetup.FactionDengXihou.inGame = true;
		this.associationSetup.FactionTianSongyao.inGame = true;
		this.associationSetup.FactionLiuChengxun.inGame = true;
		this.associationSetup.FactionLiShen.inGame = true;
		this.associationSetup.factionGuizhou.inGame = true;
		this.associationSetup.CliqueYunnan.inGame = true;
		this.associationSetup.FactionHuRuoyu.inGame = true;
		this.associationSetup.FactionTangJingyu.inGame = true;
		this.associationSetup.FactionZhangRuji.inGame = true;
		this.associationSetup.FactionYangZengxin.inGame = true;
		this.associationSetup.FactionKumulKhanate.inGame = true;
		// Japan and FactionTibet are flagged inGame alongside the Chinese factions, as are
		// GreenGang and the sect factions.
		this.associationSetup.Japan.inGame = true;
		this.associationSetup.FactionTibet.inGame = true;
		// The China map object is activated, then scaled, and only then is SetCartes called.
		// SetCartes therefore runs on an active map that already has its final size.
		this.navigation.CarteChine.SetActive(true);
		// localScale comes from navigation.ChinaSize rather than a literal, so the map size is
		// held in one field on the navigation object.
		this.navigation.CarteChine.transform.localScale = this.navigation.ChinaSize;
		this.navigation.SetCartes();
		// verifierSiNouveauDialogue is called last, with true, after every dialogue key above has
		// been added. Whatever check it makes therefore sees the full queue for the chosen pj.
		DialoguesManager.manager.verifierSiNouveauDialogue(true);
	}
}
