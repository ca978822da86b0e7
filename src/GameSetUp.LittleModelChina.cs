/*
 * Builds the starting state of a scenario by hand, with no loop or lookup table, in one long
 * method that runs top to bottom. It sets the turn window, then writes flags, subfactions, faction
 * links, IA keys, jobs and locations straight onto the character objects held by associationSetup.
 * A few branches reshape the roster depending on the player: PJ.subfaction, subFaction and pj are
 * three separate members and are read at different points. After that, one intro block chosen by
 * pj opens the context panel and may queue a dialogue. The method ends by marking the factions in
 * play, showing the China map and running the dialogue check.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Photon.Pun;
using Photon.Realtime;
using Photon.Chat;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public partial class GameSetUp: MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Order matters inside this method. Several characters copy icons or factions from another
    /// character, and later blocks overwrite values set by earlier ones. So moving a block can
    /// change the result even though no value is returned. It reads scenario, PJ, subFaction, pj
    /// and headOnTips, and it writes to associationSetup, the UI fields, DialoguesManager.manager
    /// and navigation.
    /// </summary>
    void SetUplittlemodelChina()
    {
        //1920
        Turn = 341;

        // 444 is only the default end turn. The scenario check just below can raise it.
        EndTurn = 444;
        // Turn is set just above, so the label is built from the key "turn" plus that number,
        // giving "turn341". If Turn is set after this line, the label would not match the starting
        // turn.
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString()); //The Turn in UI  		 

        // The comparison is exact and case-sensitive. With scenario "littlemodelChina" the game
        // keeps EndTurn 444, and the window runs from turn 341 to 444. With any other scenario
        // string, including an empty one, EndTurn becomes 836 while Turn stays at 341.
        if (scenario != "littlemodelChina")
        {
            EndTurn = 836;
        }
		
		 // Both flags are set before any character is configured and no branch below changes them.
		 // Every start of this setup therefore has bribing and assassination switched on.
		 BribeCharactersEnabled = true;
         AssassinateCharactersEnabled = true;

        // __________________________________________________________________________________________________________
        //                               
        //                              MODEL CHINA
        // __________________________________________________________________________________________________________
        //Bei Yang Government


        associationSetup.LiHouji.HorsJeu = false;
        // LiHouji gets the factionCliqueAnhui faction and the "LiHouji" subfaction. The
        // FujianGovernor job is added through AddJob rather than assigned, so it is added
        // alongside any jobs the character already holds.
        associationSetup.LiHouji.Available = false;
        associationSetup.LiHouji.faction = associationSetup.factionCliqueAnhui;
        associationSetup.LiHouji.subfaction = "LiHouji";
        associationSetup.LiHouji.AddJob("FujianGovernor");

        //Baoding
        //1920Guangxi.
        associationSetup.LuRongting.HorsJeu = false;
        // LuRongting's MainJobIcon is read from XuChongzhi at this point. XuChongzhi's own icon is
        // replaced by YeJu's further down, so LuRongting keeps the value XuChongzhi had before
        // that change. Moving this line below the Chen Jiongming block would give LuRongting
        // YeJu's icon instead.
        associationSetup.LuRongting.Available = false;
        associationSetup.LuRongting.subfaction = "Guangxi1920";
        associationSetup.LuRongting.MainJobIcon = associationSetup.XuChongzhi.MainJobIcon;
        associationSetup.LuRongting.IA = "LuRongtin1920";

        //Feng Family

        associationSetup.MoRongxin.HorsJeu = false;
        // MoRongxin joins the same "Guangxi1920" subfaction as LuRongting with both flags false.
        // Its IA key differs from the one shared by the Guangxi followers below.
        associationSetup.MoRongxin.Available = false;
        associationSetup.MoRongxin.subfaction = "Guangxi1920";
        associationSetup.MoRongxin.IA = "MoRongxin1920";

        // TanHaoming is the first Guangxi entry with both flags true. It shares the
        // "Guangxi1920Warlords" IA key with ChenBingkun and LinHu.
        associationSetup.TanHaoming.HorsJeu = true;
        associationSetup.TanHaoming.Available = true;
        associationSetup.TanHaoming.subfaction = "Guangxi1920";
        associationSetup.TanHaoming.IA = "Guangxi1920Warlords";

        associationSetup.LiFulin.HorsJeu = true;
        associationSetup.LiFulin.Available = true;
        associationSetup.LiFulin.subfaction = "Guangxi1920";
        // LiFulin is the first of several Guangxi entries whose faction is set explicitly to
        // OldGuangxiClique.
        associationSetup.LiFulin.faction = associationSetup.OldGuangxiClique;
        // The icon comes from LuRongting, whose iconeFaction is not assigned anywhere in this
        // method. Every Guangxi entry that copies it therefore gets whatever LuRongting already
        // carried.
        associationSetup.LiFulin.iconeFaction = associationSetup.LuRongting.iconeFaction;

        associationSetup.HuangMingtang.HorsJeu = true;
        associationSetup.HuangMingtang.Available = true;
        associationSetup.HuangMingtang.subfaction = "Guangxi1920";
        associationSetup.HuangMingtang.faction = associationSetup.OldGuangxiClique;
        associationSetup.HuangMingtang.iconeFaction = associationSetup.LuRongting.iconeFaction;

        associationSetup.ChenBingkun.HorsJeu = true;
        associationSetup.ChenBingkun.Available = true;
        associationSetup.ChenBingkun.subfaction = "Guangxi1920";
        associationSetup.ChenBingkun.faction = associationSetup.OldGuangxiClique;
        associationSetup.ChenBingkun.IA = "Guangxi1920Warlords";

        // LinHu gets both the shared LuRongting icon and the shared Guangxi warlord IA key. Its
        // MainJobIcon is later copied by HuangShaohong and LiZongren.
        associationSetup.LinHu.HorsJeu = true;
        associationSetup.LinHu.Available = true;
        associationSetup.LinHu.subfaction = "Guangxi1920";
        associationSetup.LinHu.faction = associationSetup.OldGuangxiClique;
        associationSetup.LinHu.iconeFaction = associationSetup.LuRongting.iconeFaction;
        associationSetup.LinHu.IA = "Guangxi1920Warlords";

        // ShenHongying stays in the Guangxi subfaction and faction with both flags false. Its
        // Localisation is Guangdong, not a province tied to the rest of the group.
        associationSetup.ShenHongying.HorsJeu = false;
        associationSetup.ShenHongying.Available = false;
        associationSetup.ShenHongying.subfaction = "Guangxi1920";
        associationSetup.ShenHongying.faction = associationSetup.OldGuangxiClique;
        associationSetup.ShenHongying.iconeFaction = associationSetup.LuRongting.iconeFaction;
        associationSetup.ShenHongying.Localisation = associationSetup.Guangdong;

        associationSetup.HuangShaohong.HorsJeu = true;
        associationSetup.HuangShaohong.Available = true;
        associationSetup.HuangShaohong.subfaction = "Guangxi1920";
        associationSetup.HuangShaohong.faction = associationSetup.OldGuangxiClique;
        // The four role flags are written explicitly, so HuangShaohong ends up with warlord set
        // and statesman, diplomat and police cleared, whatever it had before.
        associationSetup.HuangShaohong.warlord = true;
        associationSetup.HuangShaohong.statesman = false;
        associationSetup.HuangShaohong.diplomat = false;
        associationSetup.HuangShaohong.police = false;
        associationSetup.HuangShaohong.iconeFaction = associationSetup.LuRongting.iconeFaction;
        // LinHu's MainJobIcon is not changed anywhere in this method, so it does not matter
        // whether this copy comes before or after LinHu's own block.
        associationSetup.HuangShaohong.MainJobIcon = associationSetup.LinHu.MainJobIcon;

       


        associationSetup.LiZongren.HorsJeu = true;
        associationSetup.LiZongren.Available = true;
        associationSetup.LiZongren.subfaction = "Guangxi1920";
        associationSetup.LiZongren.faction = associationSetup.OldGuangxiClique;
        // Only generalissimo, statesman and politicalworker are cleared here. Any other role flags
        // LiZongren carries keep their earlier values.
        associationSetup.LiZongren.generalissimo = false;
        associationSetup.LiZongren.statesman = false;
        associationSetup.LiZongren.politicalworker = false;
        associationSetup.LiZongren.iconeFaction = associationSetup.LuRongting.iconeFaction;
        associationSetup.LiZongren.MainJobIcon = associationSetup.LinHu.MainJobIcon;

        associationSetup.ShenBaofan.HorsJeu = true;
        associationSetup.ShenBaofan.Available = true;
        associationSetup.ShenBaofan.subfaction = "Guangxi1920";
        associationSetup.ShenBaofan.faction = associationSetup.OldGuangxiClique;
        associationSetup.ShenBaofan.iconeFaction = associationSetup.LuRongting.iconeFaction;

        associationSetup.LiGenyuan.HorsJeu = true;
        associationSetup.LiGenyuan.Available = true;
        associationSetup.LiGenyuan.subfaction = "Guangxi1920";
        associationSetup.LiGenyuan.faction = associationSetup.OldGuangxiClique;
        associationSetup.LiGenyuan.iconeFaction = associationSetup.LuRongting.iconeFaction;

        associationSetup.LiLiejun.HorsJeu = true;
        associationSetup.LiLiejun.Available = true;
        associationSetup.LiLiejun.subfaction = "Guangxi1920";
        associationSetup.LiLiejun.faction = associationSetup.OldGuangxiClique;
        associationSetup.LiLiejun.iconeFaction = associationSetup.LuRongting.iconeFaction;
        // LiLiejun is the one Guangxi entry given the "SleepyProvinceDefender" IA key. ShenBaofan
        // and LiGenyuan get no IA key in this method.
        associationSetup.LiLiejun.IA = "SleepyProvinceDefender";


        //Chen Jiongming
        associationSetup.ChenJiongming.HorsJeu = false;
        // The Chen Jiongming group uses the lowercase subfaction "chenjiongming". Several of its
        // members are placed in Fujian through Localisation.
        associationSetup.ChenJiongming.Available = false;
        associationSetup.ChenJiongming.subfaction = "chenjiongming";
        associationSetup.ChenJiongming.Localisation = associationSetup.Fujian;
        associationSetup.ChenJiongming.IA = "ChenFederalistMarshall1920";

        associationSetup.YeJu.HorsJeu = false;
        associationSetup.YeJu.Available = false;
        associationSetup.YeJu.subfaction = "chenjiongming";
        associationSetup.YeJu.Localisation = associationSetup.Fujian;
        associationSetup.YeJu.IA = "Chen1920Officer";

        associationSetup.DengKeng.HorsJeu = false;
        associationSetup.DengKeng.Available = false;
        associationSetup.DengKeng.subfaction = "chenjiongming";
        associationSetup.DengKeng.Localisation = associationSetup.Fujian;
        associationSetup.DengKeng.IA = "Chen1920GuangzhouSpyGuardian";

        associationSetup.XuChongzhi.HorsJeu = false;
        associationSetup.XuChongzhi.Available = false;
        associationSetup.XuChongzhi.subfaction = "chenjiongming";
        // XuChongzhi is given FactionChenJiongming and ChenJiongming's icon, and generalissimo is
        // cleared.
        associationSetup.XuChongzhi.faction = associationSetup.FactionChenJiongming;
        associationSetup.XuChongzhi.generalissimo = false;
        associationSetup.XuChongzhi.iconeFaction = associationSetup.ChenJiongming.iconeFaction;
        // This overwrites XuChongzhi's MainJobIcon with YeJu's, after LuRongting has already
        // copied the old value further up.
        associationSetup.XuChongzhi.MainJobIcon = associationSetup.YeJu.MainJobIcon;
        associationSetup.XuChongzhi.Localisation = associationSetup.Fujian;
        associationSetup.XuChongzhi.IA = "Chen1920Officer";

        // MaYuhang joins the subfaction with both flags true. Unlike the other members of this
        // group, it gets no Localisation and keeps its current location.
        associationSetup.MaYuhang.HorsJeu = true;
        associationSetup.MaYuhang.Available = true;
        associationSetup.MaYuhang.subfaction = "chenjiongming";
        associationSetup.MaYuhang.IA = "MaYuhang1920altTresorier";

        associationSetup.HongZhaolin.HorsJeu = true;
        associationSetup.HongZhaolin.Available = true;
        associationSetup.HongZhaolin.subfaction = "chenjiongming";
        associationSetup.HongZhaolin.Localisation = associationSetup.Fujian;

        associationSetup.XuDonghai.HorsJeu = true;
        associationSetup.XuDonghai.Available = true;
        associationSetup.XuDonghai.subfaction = "chenjiongming";
        associationSetup.XuDonghai.Localisation = associationSetup.Fujian;

        // XuDonghai and DengBenYin get both the faction object and ChenJiongming's icon. MaYuhang
        // and HongZhaolin only get the subfaction string.
        associationSetup.XuDonghai.faction = associationSetup.FactionChenJiongming;
        associationSetup.XuDonghai.iconeFaction = associationSetup.ChenJiongming.iconeFaction;

        associationSetup.DengBenYin.HorsJeu = true;
        associationSetup.DengBenYin.Available = true;
        associationSetup.DengBenYin.subfaction = "chenjiongming";
        associationSetup.DengBenYin.Localisation = associationSetup.Fujian;

        associationSetup.DengBenYin.faction = associationSetup.FactionChenJiongming;
        associationSetup.DengBenYin.iconeFaction = associationSetup.ChenJiongming.iconeFaction;
        associationSetup.DengBenYin.generalissimo = false;
        // The icon is borrowed from TangShengzhi. TangShengzhi's MainJobIcon is not written in
        // this method, so DengBenYin, ZhaoHengti and JiangJieshi all end up with the same icon.
        associationSetup.DengBenYin.MainJobIcon = associationSetup.TangShengzhi.MainJobIcon;

        //Young Guizhou clique

        associationSetup.WangWenhua.HorsJeu = false;
        // Here and in many later blocks, only HorsJeu, Available and subfaction are written.
        // Faction, icons and IA keep the values the characters already held.
        associationSetup.WangWenhua.Available = false;
        associationSetup.WangWenhua.subfaction = "YoungGuizhou";

        associationSetup.HeYingqin.HorsJeu = false;
        associationSetup.HeYingqin.Available = false;
        associationSetup.HeYingqin.subfaction = "YoungGuizhou";

        associationSetup.LuTao.HorsJeu = true;
        associationSetup.LuTao.Available = true;
        associationSetup.LuTao.subfaction = "YoungGuizhou";

                // GuZhenglun joins the "YoungGuizhou" subfaction with both flags true, like LuTao.
                associationSetup.GuZhenglun.HorsJeu = true;
        associationSetup.GuZhenglun.Available = true;
        associationSetup.GuZhenglun.subfaction = "YoungGuizhou";

        //Old Guizhou clique

        associationSetup.LiuXianshi.HorsJeu = false;
        // The "OldGuizhou" subfaction is a separate string from "YoungGuizhou". Characters in
        // these two groups do not share a subfaction value.
        associationSetup.LiuXianshi.Available = false;
        associationSetup.LiuXianshi.subfaction = "OldGuizhou";

        associationSetup.YuanZuming.HorsJeu = true;
        associationSetup.YuanZuming.Available = true;
        associationSetup.YuanZuming.subfaction = "OldGuizhou";
        // Only generalissimo is cleared for YuanZuming. Its other role flags are left as they
        // were.
        associationSetup.YuanZuming.generalissimo = false;

            
        

        //nouveau Sichuan

        associationSetup.XiongKewu.HorsJeu = false;
        associationSetup.XiongKewu.Available = false;
        associationSetup.XiongKewu.subfaction = "XiongKewu";
        // XiongKewu gets the SichuanGovernor job through AddJob, added to whatever jobs it already
        // holds.
        associationSetup.XiongKewu.AddJob("SichuanGovernor");

        associationSetup.ZhouXicheng.HorsJeu = true;
        associationSetup.ZhouXicheng.Available = true;
        associationSetup.ZhouXicheng.subfaction = "XiongKewu";
        // ZhouXicheng takes XiongKewu's faction, and the next line reads .logo from that faction.
        // XiongKewu must already have a faction at this point, because its faction is not assigned
        // anywhere in this method.
        associationSetup.ZhouXicheng.faction = associationSetup.XiongKewu.faction;
        associationSetup.ZhouXicheng.iconeFaction = associationSetup.XiongKewu.faction.logo;


        //Liu Cunhou

        associationSetup.LiuCunhou.HorsJeu = false;
        // LiuCunhou, LuChao and LiuXiang each get a subfaction named after themselves, so they do
        // not share a subfaction string with one another.
        associationSetup.LiuCunhou.Available = false;
        associationSetup.LiuCunhou.subfaction = "LiuCunhou";

        associationSetup.LuChao.HorsJeu = false;
        associationSetup.LuChao.Available = false;
        associationSetup.LuChao.subfaction = "LuChao";

        associationSetup.LiuXiang.HorsJeu = false;
        associationSetup.LiuXiang.Available = false;
        associationSetup.LiuXiang.subfaction = "LiuXiang";

        // GuPinzhen and YangXimin share the "YunnanSichuanArmy" subfaction.
        associationSetup.GuPinzhen.HorsJeu = false;
        associationSetup.GuPinzhen.Available = false;
        associationSetup.GuPinzhen.subfaction = "YunnanSichuanArmy";

        associationSetup.YangXimin.HorsJeu = true;
        associationSetup.YangXimin.Available = true;
        associationSetup.YangXimin.subfaction = "YunnanSichuanArmy";
        // YangXimin copies GuPinzhen's faction object and that faction's logo. Like ZhouXicheng
        // above, this requires GuPinzhen to already hold a faction.
        associationSetup.YangXimin.faction = associationSetup.GuPinzhen.faction;
        associationSetup.YangXimin.iconeFaction = associationSetup.GuPinzhen.faction.logo;

        

        // TangJiyao gets an IA key and both flags false but no subfaction. WuXuexian below copies
        // whatever subfaction TangJiyao already had.
        associationSetup.TangJiyao.HorsJeu = false;
        associationSetup.TangJiyao.Available = false;
        associationSetup.TangJiyao.IA = "GuerillaBanditWarlord";

        // LongYun, HuRuoyu and ZhangBanghan only get their flags set. Their subfaction and faction
        // keep their existing values.
        associationSetup.LongYun.HorsJeu = true;
        associationSetup.LongYun.Available = true;                 

        associationSetup.HuRuoyu.HorsJeu = true;
        associationSetup.HuRuoyu.Available = true;

        associationSetup.ZhangBanghan.HorsJeu = true;
        associationSetup.ZhangBanghan.Available = true;

        associationSetup.WuXuexian.HorsJeu = true;
        associationSetup.WuXuexian.Available = true;
        // WuXuexian copies both faction and subfaction from TangJiyao, neither of which is written
        // in this method. The result therefore depends entirely on TangJiyao's state before this
        // setup runs.
        associationSetup.WuXuexian.faction = associationSetup.TangJiyao.faction;
        associationSetup.WuXuexian.subfaction = associationSetup.TangJiyao.subfaction;

        //Hunan
        associationSetup.ZhaoHengti.HorsJeu = false;
        associationSetup.ZhaoHengti.Available = false;
        // Every Hunan entry is set to factionHunan1920 and reads that faction's logo directly.
        // These entries do not depend on another character's fields, except ZhaoHengti's
        // MainJobIcon, which comes from TangShengzhi.
        associationSetup.ZhaoHengti.faction = associationSetup.factionHunan1920;
        associationSetup.ZhaoHengti.subfaction = "Hunan1920";
        associationSetup.ZhaoHengti.iconeFaction = associationSetup.factionHunan1920.logo;
        associationSetup.ZhaoHengti.MainJobIcon = associationSetup.TangShengzhi.MainJobIcon;
        associationSetup.ZhaoHengti.IA = "ZhaoHengti1920";

        associationSetup.TanYankai.HorsJeu = false;
        associationSetup.TanYankai.Available = false;

        // TanYankai is placed in Hunan through Localisation. The other Hunan entries keep their
        // current locations.
        associationSetup.TanYankai.faction = associationSetup.factionHunan1920;
        associationSetup.TanYankai.subfaction = "Hunan1920";
        associationSetup.TanYankai.iconeFaction = associationSetup.factionHunan1920.logo;
        associationSetup.TanYankai.Localisation = associationSetup.Hunan;
        associationSetup.TanYankai.IA = "TanYankai1920";

        associationSetup.TangShengzhi.HorsJeu = true;
        associationSetup.TangShengzhi.Available = true;
        associationSetup.TangShengzhi.faction = associationSetup.factionHunan1920;
        associationSetup.TangShengzhi.subfaction = "Hunan1920";
        associationSetup.TangShengzhi.iconeFaction = associationSetup.factionHunan1920.logo;
        // TangShengzhi's IA key is "AreaDefenderStayInProvince". SunChuanfang below gets the
        // related key "AreaDefender".
        associationSetup.TangShengzhi.IA = "AreaDefenderStayInProvince";

        // HeYaozu and YeKaixin get the same faction, subfaction and logo as TangShengzhi but no IA
        // key.
        associationSetup.HeYaozu.HorsJeu = true;
        associationSetup.HeYaozu.Available = true;
        associationSetup.HeYaozu.faction = associationSetup.factionHunan1920;
        associationSetup.HeYaozu.subfaction = "Hunan1920";
        associationSetup.HeYaozu.iconeFaction = associationSetup.factionHunan1920.logo;

        associationSetup.YeKaixin.HorsJeu = true;
        associationSetup.YeKaixin.Available = true;
        associationSetup.YeKaixin.faction = associationSetup.factionHunan1920;
        associationSetup.YeKaixin.subfaction = "Hunan1920";
        associationSetup.YeKaixin.iconeFaction = associationSetup.factionHunan1920.logo;

        //Old Zhili
        associationSetup.WuPeifu.HorsJeu = false;
        // In the zhili group, WuPeifu and CaoKun get both flags false. All other members start
        // true, and some of them are switched off again by the check on PJ.subfaction below.
        associationSetup.WuPeifu.Available = false;
        associationSetup.WuPeifu.subfaction = "zhiliclique";


        associationSetup.CaoKun.HorsJeu = false;
        associationSetup.CaoKun.Available = false;
        associationSetup.CaoKun.subfaction = "zhiliclique";
        associationSetup.CaoKun.AddJob("zhiligovernor");

        associationSetup.ChenGuangyuan.HorsJeu = true;
        associationSetup.ChenGuangyuan.Available = true;
        associationSetup.ChenGuangyuan.subfaction = "zhiliclique";
        // ChenGuangyuan gets the JiangxiGovernor job here. If the player's subfaction is not
        // "zhiliclique", both flags are later cleared and the IA key is replaced, but the job
        // added here remains.
        associationSetup.ChenGuangyuan.AddJob("JiangxiGovernor");

        associationSetup.SunChuanfang.HorsJeu = true;
        associationSetup.SunChuanfang.Available = true;
        associationSetup.SunChuanfang.subfaction = "zhiliclique";
        // SunChuanfang copies ChenGuangyuan's faction, which is not written in this method. It is
        // also placed in Hubei and gets a biography key containing a space, which is passed
        // exactly as written.
        associationSetup.SunChuanfang.faction = associationSetup.ChenGuangyuan.faction;
        associationSetup.SunChuanfang.Localisation = associationSetup.Hubei;
        associationSetup.SunChuanfang.AddJob("UpperYangtzeCommander");
        associationSetup.SunChuanfang.biographie = "bio_Sun Chuanfang20";
        associationSetup.SunChuanfang.IA = "AreaDefender";

        associationSetup.WangZhanyuan.HorsJeu = true;
        associationSetup.WangZhanyuan.Available = true;
        associationSetup.WangZhanyuan.subfaction = "zhiliclique";
        // WangZhanyuan, ZhaoTi and LiChun each get a governor job through AddJob. Only LiChun is
        // later affected by the zhili player check.
        associationSetup.WangZhanyuan.AddJob("HubeiGovernor");

        associationSetup.XiaoYaonan.HorsJeu = true;
        associationSetup.XiaoYaonan.Available = true;
        associationSetup.XiaoYaonan.subfaction = "zhiliclique";

        associationSetup.ZhaoTi.HorsJeu = true;
        associationSetup.ZhaoTi.Available = true;
        associationSetup.ZhaoTi.subfaction = "zhiliclique";
        associationSetup.ZhaoTi.AddJob("HenanGovernor");

        associationSetup.FengYuxiang.HorsJeu = true;
        associationSetup.FengYuxiang.Available = true;
        associationSetup.FengYuxiang.subfaction = "zhiliclique";
        // FengYuxiang and YanXiangwen share the "ShaanxiTakeOver" IA key while staying in the
        // zhili subfaction.
        associationSetup.FengYuxiang.IA = "ShaanxiTakeOver";

        associationSetup.YanXiangwen.HorsJeu = true;
        associationSetup.YanXiangwen.Available = true;
        associationSetup.YanXiangwen.subfaction = "zhiliclique";
        associationSetup.YanXiangwen.IA = "ShaanxiTakeOver";

        associationSetup.ZhangWensheng.HorsJeu = true;
        associationSetup.ZhangWensheng.Available = true;
        associationSetup.ZhangWensheng.subfaction = "zhiliclique";
        associationSetup.ZhangWensheng.AddJob("governorAnhui"); // Le gouverneur de Anhui prend sur lui de gérer le centre gouvernemental de Beijing

        associationSetup.CaiChengxun.HorsJeu = true;
        associationSetup.CaiChengxun.Available = true;
        associationSetup.CaiChengxun.subfaction = "zhiliclique";

        associationSetup.GaoLingqian.HorsJeu = true;
        associationSetup.GaoLingqian.Available = true;
        associationSetup.GaoLingqian.subfaction = "zhiliclique";

        associationSetup.LiChun.HorsJeu = true;
        associationSetup.LiChun.Available = true;
        associationSetup.LiChun.subfaction = "zhiliclique";
        // LiChun's JiangsuGovernor job is added before the player check, so it stays even if
        // LiChun is switched off below.
        associationSetup.LiChun.AddJob("JiangsuGovernor");

        associationSetup.QiXieyuan.HorsJeu = true;
        associationSetup.QiXieyuan.Available = true;
        associationSetup.QiXieyuan.subfaction = "zhiliclique";

        // TianZhongyu's IA key can be written twice more further down: once in the zhili branch
        // and once in the Fengtian branch. Which key remains depends on both checks.
        associationSetup.TianZhongyu.HorsJeu = true;
        associationSetup.TianZhongyu.Available = true;
        associationSetup.TianZhongyu.subfaction = "zhiliclique";
        

        // This check reads PJ.subfaction, not pj or subFaction. When it is anything other than
        // "zhiliclique", four zhili members set true just above are switched back to false and
        // given different IA keys. For a zhili player, those four stay true and keep the IA keys
        // they had before.
        if (PJ.subfaction != "zhiliclique")
        {
            // ZhangWensheng and ChenGuangyuan get the same "GuerillaBanditWarlord" key that
            // TangJiyao received earlier.
            associationSetup.ZhangWensheng.HorsJeu = false;
            associationSetup.ZhangWensheng.Available = false;
            associationSetup.ZhangWensheng.IA = "GuerillaBanditWarlord";

            associationSetup.ChenGuangyuan.HorsJeu = false;
            associationSetup.ChenGuangyuan.Available = false;
            associationSetup.ChenGuangyuan.IA = "GuerillaBanditWarlord";


            associationSetup.LiChun.HorsJeu = false;
            associationSetup.LiChun.Available = false;
            associationSetup.LiChun.IA = "LiChun1920";



            // If the Fengtian check below also passes, "ShandongPatroller" is replaced with
            // "BeijingVultureGuardian". The key set here only remains when PJ.subfaction is
            // "CliqueFengtian".
            associationSetup.TianZhongyu.HorsJeu = false;
            associationSetup.TianZhongyu.Available = false;
            associationSetup.TianZhongyu.IA = "ShandongPatroller";

        }

        //Yang Sen
        associationSetup.YangSen.HorsJeu = false;
        // YangSen gets a subfaction named after itself with both flags false.
        associationSetup.YangSen.Available = false;
        associationSetup.YangSen.subfaction = "YangSen";
        

        //GMD
        associationSetup.LiaoZhongkai.HorsJeu = false;
        associationSetup.LiaoZhongkai.Available = false;
        associationSetup.LiaoZhongkai.subfaction = "GMD1920";
        associationSetup.LiaoZhongkai.Localisation = associationSetup.Guangdong;
        // LiaoZhongkai's Argent and Influence are set directly to 100 and 50, not added to
        // existing values. Any earlier amounts are replaced.
        associationSetup.LiaoZhongkai.Argent = 100;
        associationSetup.LiaoZhongkai.Influence = 50;

        // This check uses subFaction rather than PJ.subfaction. If it is "GMD1920", LiaoZhongkai,
        // already configured above, is passed to SetNewPJ.
        if (subFaction == "GMD1920")
        {
            // SetNewPJ is called after the zhili check has already read PJ.subfaction and before
            // the Fengtian check reads it again. Any change this call makes to PJ is therefore
            // seen only by the later check.
            switchpjhub.SetNewPJ(associationSetup.LiaoZhongkai);
        }
        
        // The IA key is set after the SetNewPJ call, so LiaoZhongkai gets it whether or not that
        // branch ran. TangShaoyi shares the same key.
        associationSetup.LiaoZhongkai.IA = "LiaoZongkhai1920";
        associationSetup.TangShaoyi.IA = "LiaoZongkhai1920";

        associationSetup.SunYatSen.HorsJeu = true;
        // SunYatSen is the one entry here with HorsJeu true but Available false. This combination
        // differs from every other pair in the GMD block.
        associationSetup.SunYatSen.Available = false;
        associationSetup.SunYatSen.subfaction = "GMD1920";
        // The FatherOfRepublic job is added through AddJob, alongside any jobs SunYatSen already
        // holds.
        associationSetup.SunYatSen.AddJob("FatherOfRepublic");
        associationSetup.SunYatSen.IA = "SunYatSen1920";

        associationSetup.HuHanmin.HorsJeu = true;
        associationSetup.HuHanmin.Available = true;
        associationSetup.HuHanmin.subfaction = "GMD1920";
        associationSetup.HuHanmin.IA = "HuHanmin1920Script";

        associationSetup.WangJingwei.HorsJeu = true;
        associationSetup.WangJingwei.Available = true;
        associationSetup.WangJingwei.subfaction = "GMD1920";
        // Besides the subfaction, WangJingwei's status flags are written explicitly: terrorist and
        // HistoricalCharacter set, LegendaryCharacter and MainCharacter cleared.
        associationSetup.WangJingwei.terrorist = true;
        associationSetup.WangJingwei.LegendaryCharacter = false;
        associationSetup.WangJingwei.MainCharacter = false;
        associationSetup.WangJingwei.HistoricalCharacter = true;

        // JiangJieshi has no HorsJeu or Available written here, so it keeps its earlier state. It
        // does get the GMD subfaction, a cleared generalissimo flag and TangShengzhi's icon.
        associationSetup.JiangJieshi.subfaction = "GMD1920";
        associationSetup.JiangJieshi.generalissimo = false;
        associationSetup.JiangJieshi.MainJobIcon = associationSetup.TangShengzhi.MainJobIcon;
        associationSetup.JiangJieshi.LegendaryCharacter = false;
        associationSetup.JiangJieshi.HistoricalCharacter = true;

        // Only Available is set for these five. For PengPai and ChenDuxiu, a communist branch
        // further down sets Available back to false when pj is "CCPMMP" or "CCP".
        associationSetup.WuZhihui.Available = true;
        associationSetup.PengPai.Available = true;
        associationSetup.ChenDuxiu.Available = true;
        associationSetup.WangTianpei.Available = true;
        associationSetup.PengHanzhang.Available = true;

        // WangTianpei and PengHanzhang are detached from any group: their subfaction is set to an
        // empty string and their faction to FactionNone.
        associationSetup.WangTianpei.subfaction = "";
        associationSetup.PengHanzhang.subfaction = "";

        associationSetup.WangTianpei.faction = associationSetup.FactionNone;
        associationSetup.PengHanzhang.faction = associationSetup.FactionNone;

        //Shaanxi People Army
        associationSetup.YuYouren.HorsJeu = false;
        // YuYouren and HuJingyi share the "NationPacifyingArmy" subfaction. GuoJian and ChenShufan
        // below each get their own.
        associationSetup.YuYouren.Available = false;
        associationSetup.YuYouren.subfaction = "NationPacifyingArmy";

        associationSetup.HuJingyi.HorsJeu = false;
        associationSetup.HuJingyi.Available = false;
        associationSetup.HuJingyi.subfaction = "NationPacifyingArmy";

        associationSetup.GuoJian.HorsJeu = false;
        associationSetup.GuoJian.Available = false;
        associationSetup.GuoJian.subfaction = "GuoJian";

        associationSetup.ChenShufan.HorsJeu = false;
        associationSetup.ChenShufan.Available = false;
        associationSetup.ChenShufan.subfaction = "ChenShufan";


        //Spirit soldiers
        associationSetup.WangXijiu.HorsJeu = false;
        associationSetup.WangXijiu.Available = false;
        associationSetup.WangXijiu.subfaction = "SpiritSoldiers";
        // Each Spirit Soldiers member gets a different job through AddJob. Only WangXijiu has both
        // flags false.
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

        //LiTiancai

        associationSetup.LiTiancai.HorsJeu = false;
        // LiTiancai stands alone in its subfaction with both flags false.
        associationSetup.LiTiancai.Available = false;
        associationSetup.LiTiancai.subfaction = "LiTiancai";

        //Shanxi Clique

        associationSetup.YanXishan.HorsJeu = false;
        associationSetup.YanXishan.Available = false;
        associationSetup.YanXishan.subfaction = "CliqueShanxi";
        // YanXishan gets the shanxiGovernor job. The Shanxi members below can be switched off
        // depending on subFaction.
        associationSetup.YanXishan.AddJob("shanxiGovernor");

        associationSetup.HHKung.HorsJeu = true;
        associationSetup.HHKung.Available = true;
        associationSetup.HHKung.subfaction = "CliqueShanxi";

        associationSetup.ZhaoDaiwen.HorsJeu = true;
        associationSetup.ZhaoDaiwen.Available = true;
        associationSetup.ZhaoDaiwen.subfaction = "CliqueShanxi";

        associationSetup.NanGuixin.HorsJeu = true;
        associationSetup.NanGuixin.Available = true;
        associationSetup.NanGuixin.subfaction = "CliqueShanxi";

        // This check uses subFaction, not PJ.subfaction. Unless it is "CliqueShanxi", HHKung and
        // NanGuixin are cleared and given "GenericDudeAI". ZhaoDaiwen is not part of this check
        // and stays true.
        if (subFaction != "CliqueShanxi")
        {
            associationSetup.HHKung.HorsJeu = false;
            associationSetup.HHKung.Available = false;
            associationSetup.HHKung.IA = "GenericDudeAI";

            associationSetup.NanGuixin.HorsJeu = false;
            associationSetup.NanGuixin.Available = false;
            associationSetup.NanGuixin.IA = "GenericDudeAI";
        }

        //ZheJiang
        associationSetup.LuYongxiang.HorsJeu = false;
        // LuYongxiang gets the "CliqueZhejiang" subfaction and the zhejiangGovernor job. QiYaoshan
        // only gets its flags and keeps its current subfaction.
        associationSetup.LuYongxiang.Available = false;
        associationSetup.LuYongxiang.subfaction = "CliqueZhejiang";
        associationSetup.LuYongxiang.AddJob("zhejiangGovernor");

        associationSetup.QiYaoshan.HorsJeu = true;
        associationSetup.QiYaoshan.Available = true;

        //Cabinet
        associationSetup.DongKang.HorsJeu = true;
        // None of the cabinet entries gets a subfaction or faction here. They are only switched on
        // and given the jobs named in their AddJob calls.
        associationSetup.DongKang.Available = true;
        associationSetup.DongKang.AddJob("BeijingAttorneyGeneral");

        associationSetup.YeGongchuo.HorsJeu = true;
        associationSetup.YeGongchuo.Available = true;
        associationSetup.YeGongchuo.AddJob("BejingTrafficChief");

        associationSetup.ZhouZiqi.HorsJeu = true;
        associationSetup.ZhouZiqi.Available = true;
        associationSetup.ZhouZiqi.AddJob("Beijingfinanceminister");

        associationSetup.ZhangZhitan.HorsJeu = true;
        associationSetup.ZhangZhitan.Available = true;
        associationSetup.ZhangZhitan.AddJob("BeijingMinisterInterior");

        associationSetup.YanHuiqing.HorsJeu = true;
        associationSetup.YanHuiqing.Available = true;
        associationSetup.YanHuiqing.AddJob("BeijingForeignAffairs");

        associationSetup.XuShichang.HorsJeu = true;
        associationSetup.XuShichang.Available = true;
        associationSetup.XuShichang.AddJob("BeijingPresidentOfChina");

        associationSetup.JinYunpeng.HorsJeu = true;
        associationSetup.JinYunpeng.Available = true;
        associationSetup.JinYunpeng.AddJob("BeijingPrimeMinister");
        // JinYunpeng gets two jobs through two AddJob calls, so it holds both the PrimeMinister
        // and armychief jobs.
        associationSetup.JinYunpeng.AddJob("Beijingarmychief");

        //Ji rout
        associationSetup.JiangGuiti.HorsJeu = true;
        // JiangGuiti and ZhouDenghao get governor jobs and both flags true, with no subfaction
        // change.
        associationSetup.JiangGuiti.Available = true;
        associationSetup.JiangGuiti.AddJob("jeholGovernor");

        associationSetup.ZhouDenghao.HorsJeu = true;
        associationSetup.ZhouDenghao.Available = true;
        associationSetup.ZhouDenghao.AddJob("suiyuanGovernor");

        //Fengtien clique
        associationSetup.ZhangZuolin.HorsJeu = false;
        associationSetup.ZhangZuolin.Available = false;
        associationSetup.ZhangZuolin.subfaction = "CliqueFengtian";
        // ZhangZuolin gets the governorFengtian job with both flags false. Several of the Fengtian
        // members below can be switched off by the player check.
        associationSetup.ZhangZuolin.AddJob("governorFengtian");

        associationSetup.ZhangJinghui.HorsJeu = true;
        associationSetup.ZhangJinghui.Available = true;
        associationSetup.ZhangJinghui.subfaction = "CliqueFengtian";
        associationSetup.ZhangJinghui.AddJob("governorChahaer");

        associationSetup.BaoGuiqing.HorsJeu = true;
        associationSetup.BaoGuiqing.Available = true;
        associationSetup.BaoGuiqing.subfaction = "CliqueFengtian";
        // BaoGuiqing gets three jobs through separate AddJob calls. These stay even if the
        // Fengtian check below clears its flags.
        associationSetup.BaoGuiqing.AddJob("JilinGovernor");
        associationSetup.BaoGuiqing.AddJob("CERpresident");
        associationSetup.BaoGuiqing.AddJob("CERDefenceCorpsCommander");
       
        associationSetup.SunLiechen.HorsJeu = true;
        associationSetup.SunLiechen.Available = true;
        associationSetup.SunLiechen.subfaction = "CliqueFengtian";
        associationSetup.SunLiechen.AddJob("GouverneurHeilongjiang");

        associationSetup.WuJunsheng.HorsJeu = true;
        associationSetup.WuJunsheng.Available = true;
        associationSetup.WuJunsheng.subfaction = "CliqueFengtian";

        associationSetup.ZhangXueliang.HorsJeu = true;
        associationSetup.ZhangXueliang.Available = true;
        associationSetup.ZhangXueliang.subfaction = "CliqueFengtian";

        associationSetup.WangYongjiang.HorsJeu = true;
        associationSetup.WangYongjiang.Available = true;
        associationSetup.WangYongjiang.subfaction = "CliqueFengtian";

        // This reads PJ.subfaction after the GMD branch may have called SetNewPJ. Unless it is
        // "CliqueFengtian", three Fengtian members are cleared and only SunLiechen gets a new IA
        // key. WuJunsheng, ZhangXueliang and WangYongjiang are not affected.
        if (PJ.subfaction != "CliqueFengtian")
        {
            associationSetup.BaoGuiqing.HorsJeu = false;
            associationSetup.BaoGuiqing.Available = false;

            associationSetup.SunLiechen.HorsJeu = false;
            associationSetup.SunLiechen.Available = false;
            associationSetup.SunLiechen.IA = "ManchurianDefenseAI";

            associationSetup.ZhangJinghui.HorsJeu = false;
            associationSetup.ZhangJinghui.Available = false;

            // Worked case: if PJ.subfaction is neither "zhiliclique" nor "CliqueFengtian",
            // TianZhongyu first gets "ShandongPatroller" and is then overwritten here, ending with
            // "BeijingVultureGuardian". A zhili player also reaches this line and gets the same
            // key, with TianZhongyu still true.
            associationSetup.TianZhongyu.IA = "BeijingVultureGuardian"; //surcharge de l'IA zhili
        }

        //Mongolie 1920

        associationSetup.Ungern.HorsJeu = false;
        // Ungern and BayarGun share the "Ungern" subfaction with both flags false. Sipaylov and
        // Kazagrandi share it with both flags true.
        associationSetup.Ungern.Available = false;
        associationSetup.Ungern.subfaction = "Ungern";

        associationSetup.Sipaylov.HorsJeu = true;
        associationSetup.Sipaylov.Available = true;
        associationSetup.Sipaylov.subfaction = "Ungern";

        associationSetup.Kazagrandi.HorsJeu = true;
        associationSetup.Kazagrandi.Available = true;
        associationSetup.Kazagrandi.subfaction = "Ungern";

        associationSetup.BayarGun.HorsJeu = false;
        associationSetup.BayarGun.Available = false;
        associationSetup.BayarGun.subfaction = "Ungern";

        // BogdKhan only gets a job here. Its flags and subfaction are left as they were.
        associationSetup.BogdKhan.AddJob("BogdKhan");
        associationSetup.ChenYi.HorsJeu = false;
        associationSetup.ChenYi.Available = false;
        // ChenYi and JaLama each get both flags false and their own subfaction, which matches the
        // pj strings checked in the intro section.
        associationSetup.ChenYi.subfaction = "NortEasternArmy";
        associationSetup.JaLama.HorsJeu = false;
        associationSetup.JaLama.Available = false;
        associationSetup.JaLama.subfaction = "JaLama";

        // pj selects one of two near-identical communist setups. The two branches differ in the
        // subfaction string given to the members and match in all other writes. An else-if keeps
        // them exclusive, so for any other pj value neither runs.
        if (pj == "CCPMMP") //6 septembre 1920
        {
            //Preset
            associationSetup.Communists.inGame = true;
            // Shanghai is made playable and given to FactionCliqueZhili. SetColor is called only
            // after the owner is assigned, so it runs with the new owner already set.
            associationSetup.Shanghai.playable = true;
            associationSetup.Shanghai.owner = associationSetup.FactionCliqueZhili;
            associationSetup.Shanghai.SetColor();

            //specific to the 1920 PC of China comintern cell starting in Shanghai

            //presets
            //local cell boss
            associationSetup.ChenDuxiu.HorsJeu = false;
            associationSetup.ChenDuxiu.Available = false;
            associationSetup.ChenDuxiu.subfaction = "CCPMMP";
            associationSetup.ChenDuxiu.Localisation = associationSetup.Shanghai;
            // Partisans and Influence are set directly, replacing earlier values. Available is
            // cleared here even though the GMD section set it to true.
            associationSetup.ChenDuxiu.Partisans = 5;
            associationSetup.ChenDuxiu.Influence = 125; //taking care that Chen Du won't start a civil war in Shanghai at turn 2
            //The stalin agent
            associationSetup.Voitinsky.HorsJeu = true;
            associationSetup.Voitinsky.Available = true;
            associationSetup.Voitinsky.subfaction = "CCPMMP";
            //The trade union boss
            associationSetup.YangMingzhai.HorsJeu = true;
            associationSetup.YangMingzhai.Available = true;
            associationSetup.YangMingzhai.subfaction = "CCPMMP";
            //Librarian in Beijing Library
            associationSetup.LiDazhao.HorsJeu = true;
            associationSetup.LiDazhao.Available = true;
            associationSetup.LiDazhao.subfaction = "CCPMMP";

            //tlsc
            associationSetup.LiHanjun.HorsJeu = true;
            associationSetup.LiHanjun.Available = true;
            associationSetup.LiHanjun.subfaction = "CCPMMP";
            

            //Memebres

            associationSetup.PengPai.Available = false;
            // This overrides the Available = true that PengPai got in the GMD section. The
            // subfaction is assigned twice in a row with the same value, so the second write
            // changes nothing.
            associationSetup.PengPai.subfaction = "CCPMMP";
            
            associationSetup.PengPai.subfaction = "CCPMMP";
            associationSetup.TanPingshan.subfaction = "CCPMMP";
            associationSetup.WangJinmei.subfaction = "CCPMMP";
            associationSetup.MaoZedong.subfaction = "CCPMMP";
            associationSetup.MaoZedong.Localisation = associationSetup.Hunan;


            associationSetup.ZhangGuotao.subfaction = "CCPMMP";
            associationSetup.ChenGongbo.subfaction = "CCPMMP";
            associationSetup.ZhangTailei.subfaction = "CCPMMP";
            associationSetup.LiDa.subfaction = "CCPMMP";
            associationSetup.Maring.subfaction = "CCPMMP";
            associationSetup.XiaXi.subfaction = "CCPMMP";
            associationSetup.GuoLiang.subfaction = "CCPMMP";
            associationSetup.DengZhongxia.subfaction = "CCPMMP";
            associationSetup.DengZhongxia.Localisation = associationSetup.Zhili;
            associationSetup.LiSen.subfaction = "CCPMMP";
            associationSetup.LiSen.Localisation = associationSetup.Shanghai;
            // MaoZedong is placed in Hunan, and four traits are written explicitly: riche cleared,
            // and fourbe, charismatique and unionist set.
            associationSetup.MaoZedong.riche = false;
            associationSetup.MaoZedong.fourbe = true;
            associationSetup.MaoZedong.charismatique = true;
            associationSetup.MaoZedong.unionist = true;

            
            // DamdinSukhbaatar and HorloogiynChoybalsan get "CCPMMP" here, and they get "CCPMMP"
            // in the CCP branch as well.
            associationSetup.DamdinSukhbaatar.subfaction = "CCPMMP";
            associationSetup.HorloogiynChoybalsan.subfaction = "CCPMMP";

        }
        else if (pj == "CCP")
        {
            //Preset
            associationSetup.Communists.inGame = true;
            // This branch repeats the CCPMMP setup write for write. Only the members' subfaction
            // changes to "CCP", so a change made to one branch has to be made to the other to keep
            // them matching.
            associationSetup.Shanghai.playable = true;
            associationSetup.Shanghai.owner = associationSetup.FactionCliqueZhili;
            associationSetup.Shanghai.SetColor();

            //specific to the 1920 PC of China comintern cell starting in Shanghai

            //presets
            //local cell boss
            associationSetup.ChenDuxiu.HorsJeu = false;
            associationSetup.ChenDuxiu.Available = false;
            associationSetup.ChenDuxiu.subfaction = "CCP";
            associationSetup.ChenDuxiu.Localisation = associationSetup.Shanghai;
            associationSetup.ChenDuxiu.Partisans = 5;
            associationSetup.ChenDuxiu.Influence = 125; //taking care that Chen Du won't start a civil war in Shanghai at turn 2
            //The stalin agent
            associationSetup.Voitinsky.HorsJeu = true;
            associationSetup.Voitinsky.Available = true;
            associationSetup.Voitinsky.subfaction = "CCP";
            //The trade union boss
            associationSetup.YangMingzhai.HorsJeu = true;
            associationSetup.YangMingzhai.Available = true;
            associationSetup.YangMingzhai.subfaction = "CCP";
            //Librarian in Beijing Library
            associationSetup.LiDazhao.HorsJeu = true;
            associationSetup.LiDazhao.Available = true;
            associationSetup.LiDazhao.subfaction = "CCP";

            //tlsc
            associationSetup.LiHanjun.HorsJeu = true;
            associationSetup.LiHanjun.Available = true;
            associationSetup.LiHanjun.subfaction = "CCP";

            //Memebres

            associationSetup.PengPai.Available = false;
            associationSetup.PengPai.subfaction = "CCP";

            associationSetup.PengPai.subfaction = "CCP";
            associationSetup.TanPingshan.subfaction = "CCP";
            associationSetup.WangJinmei.subfaction = "CCP";
            associationSetup.MaoZedong.subfaction = "CCP";
            associationSetup.MaoZedong.Localisation = associationSetup.Hunan;


            associationSetup.ZhangGuotao.subfaction = "CCP";
            associationSetup.ChenGongbo.subfaction = "CCP";
            associationSetup.ZhangTailei.subfaction = "CCP";
            associationSetup.LiDa.subfaction = "CCP";
            associationSetup.Maring.subfaction = "CCP";
            associationSetup.XiaXi.subfaction = "CCP";
            associationSetup.GuoLiang.subfaction = "CCP";
            associationSetup.DengZhongxia.subfaction = "CCP";
            associationSetup.DengZhongxia.Localisation = associationSetup.Zhili;
            associationSetup.LiSen.subfaction = "CCP";
            associationSetup.LiSen.Localisation = associationSetup.Shanghai;
            associationSetup.MaoZedong.riche = false;
            associationSetup.MaoZedong.fourbe = true;
            associationSetup.MaoZedong.charismatique = true;
            associationSetup.MaoZedong.unionist = true;


            // Even in the CCP branch, these two entries get "CCPMMP", not "CCP". The other members
            // of this branch get "CCP".
            associationSetup.DamdinSukhbaatar.subfaction = "CCPMMP";
            associationSetup.HorloogiynChoybalsan.subfaction = "CCPMMP";

        }

        //Yang Zengxin
        associationSetup.YangZengxin.HorsJeu = false;
        // YangZengxin gets both flags false. MaShaowu and BurhanShahidi share its subfaction with
        // both flags true.
        associationSetup.YangZengxin.Available = false;
        associationSetup.YangZengxin.subfaction = "YangZengxin";

        associationSetup.MaShaowu.HorsJeu = true;
        associationSetup.MaShaowu.Available = true;
        associationSetup.MaShaowu.subfaction = "YangZengxin";

        associationSetup.BurhanShahidi.HorsJeu = true;
        associationSetup.BurhanShahidi.Available = true;
        associationSetup.BurhanShahidi.subfaction = "YangZengxin";

        associationSetup.MaFuxing.HorsJeu = false;
        associationSetup.MaFuxing.Available = false;
        associationSetup.MaFuxing.subfaction = "MaFuxing";

        // MaFuxing and MaqsudShah each get their own subfaction with both flags false.
        // "KumulKhanate" is the value later checked in pj for the intro.
        associationSetup.MaqsudShah.HorsJeu = false;
        associationSetup.MaqsudShah.Available = false;
        associationSetup.MaqsudShah.subfaction = "KumulKhanate";

        
        // AndreiBakich and BorisAnnenkov share "OrenburgWhiteRussians" with both flags false.
        // AlexanderDutov is the one member of that group left true.
        associationSetup.AndreiBakich.HorsJeu = false;
        associationSetup.AndreiBakich.Available = false;
        associationSetup.AndreiBakich.subfaction = "OrenburgWhiteRussians";

        
        associationSetup.BorisAnnenkov.HorsJeu = false;
        associationSetup.BorisAnnenkov.Available = false;
        associationSetup.BorisAnnenkov.subfaction = "OrenburgWhiteRussians";

        
        associationSetup.AlexanderDutov.HorsJeu = true;
        associationSetup.AlexanderDutov.Available = true;
        associationSetup.AlexanderDutov.subfaction = "OrenburgWhiteRussians";
        

        //Gansu
        associationSetup.WuTongren.HorsJeu = false;
        // WuTongren gets its own subfaction. MaQi shares "MaLinQi" with MaLin and MaWanfu, who
        // stay true while MaQi is cleared.
        associationSetup.WuTongren.Available = false;
        associationSetup.WuTongren.subfaction = "WuTongren";

        associationSetup.MaQi.HorsJeu = false;
        associationSetup.MaQi.Available = false;
        associationSetup.MaQi.subfaction = "MaLinQi";



        associationSetup.MaLin.HorsJeu = true;
        associationSetup.MaLin.Available = true;
        associationSetup.MaLin.subfaction = "MaLinQi";

        associationSetup.MaWanfu.HorsJeu = true;
        associationSetup.MaWanfu.Available = true;
        associationSetup.MaWanfu.subfaction = "MaLinQi";

        associationSetup.MaTingyu.HorsJeu = false;
        associationSetup.MaTingyu.Available = false;
        associationSetup.MaTingyu.subfaction = "MaTingyu";

        associationSetup.ZhangGuangjian.HorsJeu = false;
        associationSetup.ZhangGuangjian.Available = false;
        associationSetup.ZhangGuangjian.subfaction = "ZhangGuangjian";

        // MaFuxiang, LuHongtao, PeiJianzhun and KongFanjin each get their own subfaction and both
        // flags false. All four names appear in the Gansu intro check.
        associationSetup.MaFuxiang.HorsJeu = false;
        associationSetup.MaFuxiang.Available = false;
        associationSetup.MaFuxiang.subfaction = "MaFuxiang";
        associationSetup.LuHongtao.HorsJeu = false;
        associationSetup.LuHongtao.Available = false;
        associationSetup.LuHongtao.subfaction = "LuHongtao";
        associationSetup.PeiJianzhun.HorsJeu = false;
        associationSetup.PeiJianzhun.Available = false;
        associationSetup.PeiJianzhun.subfaction = "PeiJianzhun";
        associationSetup.KongFanjin.HorsJeu = false;
        associationSetup.KongFanjin.Available = false;
        associationSetup.KongFanjin.subfaction = "KongFanjin";

        
        // KluSdes and RaloDorje share the "Goloks" subfaction, with KluSdes cleared and RaloDorje
        // left true.
        associationSetup.KluSdes.HorsJeu = false;
        associationSetup.KluSdes.Available = false;
        associationSetup.KluSdes.subfaction = "Goloks";

        associationSetup.RaloDorje.HorsJeu = true;
        associationSetup.RaloDorje.Available = true;
        associationSetup.RaloDorje.subfaction = "Goloks";

        
        associationSetup.ChenXialing.HorsJeu = false;
        associationSetup.ChenXialing.Available = false;
        associationSetup.ChenXialing.subfaction = "ChenXialing";
        // DalaiLama13 and KalonLama get the "Tibet" subfaction with both flags false. The intro
        // check below compares pj with "Tibet1920", not "Tibet".
        associationSetup.DalaiLama13.HorsJeu = false;
        associationSetup.DalaiLama13.Available = false;
        associationSetup.DalaiLama13.subfaction = "Tibet";
        associationSetup.KalonLama.HorsJeu = false;
        associationSetup.KalonLama.Available = false;
        associationSetup.KalonLama.subfaction = "Tibet";

        associationSetup.TsarongDzasa.HorsJeu = true;
        associationSetup.TsarongDzasa.Available = true;
        associationSetup.TsarongDzasa.subfaction = "Tibet";

        associationSetup.Lungshar.HorsJeu = true;
        associationSetup.Lungshar.Available = true;
        associationSetup.Lungshar.subfaction = "Tibet";

        // The intro section is a chain of separate ifs on pj, not an else-if chain. Each compares
        // pj with different strings, so at most one block runs. If pj matches none of them, no
        // context panel opens here and no intro dialogue is queued.
        if (pj == "SunYatSen")
        {
            // The dialogue key is only added to ListDialogues here. The dialogue check runs once,
            // at the very end of the method, after every branch has had the chance to add its key.
            DialoguesManager.manager.ListDialogues.Add("SunOpeningDialogue1920");

            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaGMD_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaGMD_Content");
            // Every intro block follows the same sequence: set sprite, show the panel, set the
            // title, set textToType, then call CropContextText before Type. A new block should
            // keep this order.
            CropContextText();
            ContextMachine.Type();
            // The head-on panel is only shown when headOnTips is true. Without it, the context
            // panel still opens and the head-on fields keep their earlier text.
            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GMD1920Aheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GMD1920Aheadondescription");
            }
        }

        // LiHouji queues its own dialogue before opening the panel, with no head-on tips.
        if (pj == "LiHouji")
        {
            DialoguesManager.manager.ListDialogues.Add("LiHoujiChen1920");

            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaLiHouji_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaLiHouji_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // The zhili intro pairs a title key containing "Jiangxi" with a content key containing
        // "Zhili1920". These keys are passed to I18n exactly as written.
        if (pj == "zhiliclique")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaJiangxi_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaZhili1920");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("headonzhili1920Starttitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("headonzhili1920Startdescription");
            }
        }
        if (pj == "Hunan1920")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaHunan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaHunan_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // The Guangxi intro queues "OldGuangxiCliqueAout1920" and has no head-on panel.
        if(pj== "Guangxi1920")
        {
            DialoguesManager.manager.ListDialogues.Add("OldGuangxiCliqueAout1920");

            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaGuangxi_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaGuangxi_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // The pj value checked here is "ChenJiongming1920", while the Chen group's members were
        // given the subfaction "chenjiongming". The two strings differ.
        if (pj == "ChenJiongming1920")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaChen_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaChen_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // Five pj values share one Sichuan intro, so any of XiongKewu, LiuCunhou, LuChao, LiuXiang
        // or YangSen shows the same text.
        if (pj == "XiongKewu" || pj== "LiuCunhou" || pj == "LuChao" || pj == "LiuXiang" || pj == "YangSen")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaSichuaneseScrum_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaSichuaneseScrum_Content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "WangWenhua")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYoungGuizhou_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaYoungGuizhou_Content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "LiuXianshi")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaGuizhou_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaGuizhou_Content");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "GuPinzhen")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnanInSichuan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaYunnanInSichuan_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // This intro is keyed to "CliqueYunnan1925", a pj value not set anywhere in this method's
        // roster.
        if (pj == "CliqueYunnan1925")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaYunnan_Content");
            CropContextText();
            ContextMachine.Type();
        }
        // From here on, most blocks reuse the title key "ContextLittleModelChinaYunnan_Title" and
        // only change the content key. This block serves YuYouren, GuoJian and ChenShufan.
        if (pj == "YuYouren" || pj == "GuoJian" || pj == "ChenShufan")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaShaanxi");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "LiTiancai")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaLiTiancai");
            CropContextText();
            ContextMachine.Type();

            // LiTiancai shows a head-on panel with its own title and description keys after the
            // typed intro.
            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("LiTiancaiLittleModelChinaheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("LiTiancaiLittleModelChinaheadondescription");
            }

        }
        if (pj == "SpiritSoldiers")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaSpiritSoldiers");
            CropContextText();
            ContextMachine.Type();
        }
        // YanXishan1920's head-on panel uses the "FightFamine" keys. Its pj string differs from
        // the "CliqueShanxi" subfaction tested earlier.
        if (pj == "YanXishan1920")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaYanXishan1920");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips) {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("FightFamineheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("FightFamineheadondescription");
            }
        }
        if (pj == "LuYongxiang")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaZhejiang1920");
            CropContextText();
            ContextMachine.Type();
        }
        // The Fengtian intro queues "ZhangZuolinAfterVictoryOverAnhui" and is keyed to
        // "ZhangZuolin1920", not "CliqueFengtian".
        if (pj == "ZhangZuolin1920")
        {
            DialoguesManager.manager.ListDialogues.Add("ZhangZuolinAfterVictoryOverAnhui");

            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaFengtian1920");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "Ungern")
        {
            DialoguesManager.manager.ListDialogues.Add("UngernIntro");

            // The Ungern, NortEasternArmy, JaLama, Goloks and Tibet1920 intros use BuddhistPicture
            // instead of ProvincePicture.
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaUngern");
            CropContextText();
            ContextMachine.Type();
        }
        if (pj == "NortEasternArmy")
        {
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaNortEasternArmy");
            CropContextText();
            ContextMachine.Type();
            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("NorternFrontierDefenseheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("NorternFrontierDefenseheadondescription");
            }
        }
        if (pj == "JaLama")
        {
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaJaLama");
            CropContextText();
            ContextMachine.Type();

            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("JaLamaheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("JaLamaheadondescription");
            }

        }
        // One block serves both communist pj values: the content key is picked by the inner check,
        // and the title, dialogue and head-on keys are shared. For pj "CCP" this block and the
        // earlier CCP roster branch both run.
        if (pj == "CCPMMP" || pj == "CCP")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");

            // Worked case: pj "CCP" types "ContextLittleModelChinaCCP". pj "CCPMMP" reaches the
            // else and types "ContextLittleModelChinaComintern".
            if (pj == "CCP")
            {
                ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaCCP");
            }
            else
            {
                ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaComintern");
            }

            CropContextText();
            ContextMachine.Type();

            // Here the dialogue is queued after Type is called, while other blocks queue it before
            // opening the panel. Either way it is in the list before the final dialogue check.
            DialoguesManager.manager.ListDialogues.Add("VoitinskyChen1920");

            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("CCPShanghai1920headontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("CCPShanghai1920headondescription");
            }
        }
        if (pj == "YangZengxin")
        {
            DialoguesManager.manager.ListDialogues.Add("IntroYangZengzin");

            // The Xinjiang and Gansu intros use XinjiangCarpet as the sprite. YangZengxin also
            // queues its own intro dialogue.
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaXinjiang");
            CropContextText();
            ContextMachine.Type();
        }

        // MaFuxing and KumulKhanate share the minor Xinjiang text.
        if (pj == "MaFuxing" || pj == "KumulKhanate")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaXinjiangMinor");
            CropContextText();
            ContextMachine.Type();
        }

        // In this block the head-on panel is shown before the context panel. In the other blocks
        // with tips, it comes after Type.
        if (pj == "OrenburgWhiteRussians")
        {
            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("PlayingWhiteRussiansheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("PlayingWhiteRussiansheadondescription");
            }

            // RussianIcon is used only by this intro.
            ContextImage.sprite = RussianIcon;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaOrenburg");
            CropContextText();
            ContextMachine.Type();
        }

        // The Gansu intro matches a list of pj values compared with ||. ZhangGuangjian appears
        // twice in the list, which does not change the result.
        if (pj == "WuTongren" || pj == "MaTingyu" || pj == "ZhangGuangjian" || pj == "ZhangGuangjian" || pj == "MaFuxiang" || pj == "LuHongtao" || pj== "PeiJianzhun" || pj == "KongFanjin")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaGansu");
            CropContextText();
            ContextMachine.Type();
        }

        // MaLinQi has its own text, separate from the shared Gansu one.
        if (pj == "MaLinQi")
        {
            ContextImage.sprite = XinjiangCarpet;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaMaQi");
            CropContextText();
            ContextMachine.Type();
        }

        if (pj == "Goloks")
        {
            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaGolok");
            CropContextText();
            ContextMachine.Type();

            if (headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GolokBasicGameplayHeadonTitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GolokBasicGameplayHeadonTexte");
            }


        }

        // The Tibet intro is keyed to "Tibet1920" and queues "Tsarong15000menArmy" before the
        // panel opens.
        if (pj == "Tibet1920")
        {
            DialoguesManager.manager.ListDialogues.Add("Tsarong15000menArmy");

            ContextImage.sprite = BuddhistPicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaTibet");
            CropContextText();
            ContextMachine.Type();
        }

        // ChenXialing is the last intro block and uses ProvincePicture.
        if (pj == "ChenXialing")
        {
            ContextImage.sprite = ProvincePicture;
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYunnan_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaChenXialing");
            CropContextText();
            ContextMachine.Type();
        }
        
        // Factions acitvées

        associationSetup.FactionCliqueZhili.inGame = true;
        // Every faction switched on in this block is set to inGame = true with no condition, so
        // all of them are active whatever the player chose. Communists is switched on only in the
        // two communist branches above.
        associationSetup.factionHunan1920.inGame = true;
        associationSetup.factionYoungGuizhou.inGame = true;
        associationSetup.FactionLuChao.inGame = true;
        associationSetup.FactionXiongKewu.inGame = true;
        associationSetup.FactionLiuCunhou.inGame = true;
        associationSetup.CliqueYunnanSichuan.inGame = true;
        associationSetup.factionCliqueAnhui.inGame = true;
        associationSetup.factionGuizhou.inGame = true;
        associationSetup.FactionChenJiongming.inGame = true;
        associationSetup.OldGuangxiClique.inGame = true;
        associationSetup.CliqueYunnan.inGame = true;
       
        associationSetup.FactionLiuXiang.inGame = true;
        // GMD is switched on, and its politicalDepartment is cleared in the same setup.
        associationSetup.GMD.inGame = true;
        associationSetup.GMD.politicalDepartment = false;

        associationSetup.FactionShaanxiNationPacifyingArmy.inGame = true;
        associationSetup.FactionShaanxiPeopleArmy.inGame = true;
        associationSetup.FactionChenShufan.inGame = true;
        associationSetup.FactionSPiritSoldiers.inGame = true;
        associationSetup.FactionShanxiClique.inGame = true;
        associationSetup.FactionYangSen.inGame = true;

        associationSetup.FactionLiTiancai.inGame = true;
        associationSetup.FactionZhejiang.inGame = true;
        associationSetup.FactionFengtien.inGame = true;
        // FactionNone is also marked in game. This is the faction given to WangTianpei and
        // PengHanzhang earlier.
        associationSetup.FactionNone.inGame = true;
        associationSetup.FactionUngern.inGame = true;
        associationSetup.FactionNorthFronteerArmy.inGame = true;
        associationSetup.FactionJaLama.inGame = true;
        associationSetup.FactionYangZengxin.inGame = true;
        associationSetup.FactionMaFuxing.inGame = true;
        associationSetup.FactionOrenburgWhiteRussians.inGame = true;
        associationSetup.FactionWuTongren.inGame = true;
        associationSetup.FactionMaLinQi.inGame = true;
        associationSetup.FactionMaAnliang.inGame = true;
        associationSetup.FactionZhangGuangjian.inGame = true;
        associationSetup.FactionMaFuxiang.inGame = true;
        associationSetup.FactionLuHongtao.inGame = true;
        associationSetup.FactionPeiJian.inGame = true;
        associationSetup.FactionKongFanjin.inGame = true;
        associationSetup.FactionKumulKhanate.inGame = true;
        associationSetup.FactionGolog.inGame = true;
        associationSetup.FactionTibet.inGame = true;
        associationSetup.FactionChenXialing.inGame = true;

      

        // Carte chose jouées

        navigation.CarteChine.SetActive(true);
        // The China map is shown and scaled to navigation.ChinaSize before SetCartes is called.
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;

        //universal map settings for AI attack
        navigation.SetCartes();

        // This runs last, after every ListDialogues.Add in the method, so all intro dialogues
        // queued above are in the list when the check runs.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);

    }
}
