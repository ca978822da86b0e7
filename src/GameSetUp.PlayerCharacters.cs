/*
 * Makes one character object in the loaded scene the player's character and answers faction
 * ownership queries for the GameSetUp component. Each SetUp method finds a scene object by a fixed
 * name, copies its PnjManager icon into three UI images, clears that object's ActifAsPnJ flag and
 * stores the PnjManager in PJ. setUpCharacter does the same for any name with a single lookup.
 * SetUpActions reads persoManager to attach bonus actions to location objects. The faction queries
 * scan lists filled in the inspector, and CropContextText trims ContextMachine.textToType at a
 * marker.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using Photon.Pun;
using UnityEngine.SceneManagement;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
	/// <summary>
	/// Public, so Unity serialises it and a value set in the inspector replaces the empty initial
	/// value when the scene loads.
	/// </summary>
	public string subFaction = "";

	/// <summary>
	/// Makes the scene object whose name matches the method the player character. Its PnjManager
	/// icon goes into the character button and both city influence images, ActifAsPnJ is cleared on
	/// it, and it is stored in PJ. GameObject.Find runs five times and only sees active objects.
	/// The object must therefore be active and carry a PnjManager, or the first statement throws
	/// NullReferenceException before any field changes.
	/// </summary>
	private void SetUpXiongKewu()
	{
		BtnPersonnage.sprite = GameObject.Find("XiongKewu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("XiongKewu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("XiongKewu").GetComponent<PnjManager>().icone;
		// Only the chosen object's flag is cleared and nothing sets it back. Calling two of these
		// methods leaves both flags false while PJ holds the second object.
		GameObject.Find("XiongKewu").GetComponent<PnjManager>().ActifAsPnJ = false;
		// PJ is overwritten, so whichever SetUp method runs last decides the player character.
		PJ = GameObject.Find("XiongKewu").GetComponent<PnjManager>();
	}
	/// <summary>
	/// Same five steps as SetUpXiongKewu, for the object named in the Find strings below.
	/// </summary>
	private void SetUpLiuCunhou()
	{
		BtnPersonnage.sprite = GameObject.Find("LiuCunhou").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiuCunhou").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiuCunhou").GetComponent<PnjManager>().icone;
		GameObject.Find("LiuCunhou").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LiuCunhou").GetComponent<PnjManager>();
	}
	private void SetUpLuChao()
	{
		BtnPersonnage.sprite = GameObject.Find("LuChao").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LuChao").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LuChao").GetComponent<PnjManager>().icone;
		GameObject.Find("LuChao").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LuChao").GetComponent<PnjManager>();
	}
	private void SetUpLiuXiang()
	{
		BtnPersonnage.sprite = GameObject.Find("LiuXiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiuXiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiuXiang").GetComponent<PnjManager>().icone;
		GameObject.Find("LiuXiang").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LiuXiang").GetComponent<PnjManager>();
	}

	private void SetUpGuPinzhen()
	{
		BtnPersonnage.sprite = GameObject.Find("GuPinzhen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("GuPinzhen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("GuPinzhen").GetComponent<PnjManager>().icone;
		GameObject.Find("GuPinzhen").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("GuPinzhen").GetComponent<PnjManager>();
	}

	private void SetUpTanYankai()
	{
		BtnPersonnage.sprite = GameObject.Find("TanYankai").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("TanYankai").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("TanYankai").GetComponent<PnjManager>().icone;
		GameObject.Find("TanYankai").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("TanYankai").GetComponent<PnjManager>();
	}

	private void SetUpChenGuangyuan()
	{
		BtnPersonnage.sprite = GameObject.Find("ChenGuangyuan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenGuangyuan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenGuangyuan").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenGuangyuan").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenGuangyuan").GetComponent<PnjManager>();
	}

	private void SetUpSunYatSen()
	{
		BtnPersonnage.sprite = GameObject.Find("SunYatSen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("SunYatSen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("SunYatSen").GetComponent<PnjManager>().icone;
		GameObject.Find("SunYatSen").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("SunYatSen").GetComponent<PnjManager>();
	}

	private void SetUpYuYouren()
	{
		BtnPersonnage.sprite = GameObject.Find("YuYouren").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("YuYouren").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("YuYouren").GetComponent<PnjManager>().icone;
		GameObject.Find("YuYouren").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("YuYouren").GetComponent<PnjManager>();
	}

	private void SetUpGuoJian()
	{
		BtnPersonnage.sprite = GameObject.Find("GuoJian").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("GuoJian").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("GuoJian").GetComponent<PnjManager>().icone;
		GameObject.Find("GuoJian").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("GuoJian").GetComponent<PnjManager>();
	}

	private void SetUpChenShufan()
	{
		BtnPersonnage.sprite = GameObject.Find("ChenShufan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenShufan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenShufan").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenShufan").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenShufan").GetComponent<PnjManager>();
	}

	/// <summary>
	/// The string passed to GameObject.Find here does not match the method name. Renaming the scene
	/// object or the method means updating this string by hand.
	/// </summary>
	private void SetUpSpiritSoldiers()
    {
		BtnPersonnage.sprite = GameObject.Find("WangXijiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("WangXijiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("WangXijiu").GetComponent<PnjManager>().icone;
		GameObject.Find("WangXijiu").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("WangXijiu").GetComponent<PnjManager>();
	}

	private void SetUpLiTiancai()
    {
  		BtnPersonnage.sprite = GameObject.Find("LiTiancai").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiTiancai").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiTiancai").GetComponent<PnjManager>().icone;
		GameObject.Find("LiTiancai").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LiTiancai").GetComponent<PnjManager>();
	}

	private void SetUpYangSen()
    {
		BtnPersonnage.sprite = GameObject.Find("YangSen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("YangSen").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("YangSen").GetComponent<PnjManager>().icone;
		GameObject.Find("YangSen").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("YangSen").GetComponent<PnjManager>();
	}

	private void SetUpWuPeifu()
    {
		BtnPersonnage.sprite = GameObject.Find("WuPeifu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("WuPeifu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("WuPeifu").GetComponent<PnjManager>().icone;
		GameObject.Find("WuPeifu").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("WuPeifu").GetComponent<PnjManager>();
	}

	/// <summary>
	/// The Find string is longer than the method name. Search by that string, not the method name,
	/// when locating the object in the scene.
	/// </summary>
	private void SetUpMao()
    {
		BtnPersonnage.sprite = GameObject.Find("MaoZedong").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaoZedong").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaoZedong").GetComponent<PnjManager>().icone;
		GameObject.Find("MaoZedong").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaoZedong").GetComponent<PnjManager>();
	}

	private void SetUpHeLong()
    {
		BtnPersonnage.sprite = GameObject.Find("HeLong").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("HeLong").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("HeLong").GetComponent<PnjManager>().icone;
		GameObject.Find("HeLong").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("HeLong").GetComponent<PnjManager>();
	}

	private void SetUpYanXishan()
    {
		BtnPersonnage.sprite = GameObject.Find("YanXishan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("YanXishan").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("YanXishan").GetComponent<PnjManager>().icone;
		GameObject.Find("YanXishan").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("YanXishan").GetComponent<PnjManager>();
	}

	private void SetUpLuYongxiang()
    {
		BtnPersonnage.sprite = GameObject.Find("LuYongxiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LuYongxiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LuYongxiang").GetComponent<PnjManager>().icone;
		GameObject.Find("LuYongxiang").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LuYongxiang").GetComponent<PnjManager>();
	}

	private void SetUpZhangZuolin()
    {
		BtnPersonnage.sprite = GameObject.Find("ZhangZuolin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ZhangZuolin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ZhangZuolin").GetComponent<PnjManager>().icone;
		GameObject.Find("ZhangZuolin").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ZhangZuolin").GetComponent<PnjManager>();
	}

	private void SetUpUngern()
    {
		BtnPersonnage.sprite = GameObject.Find("Ungern").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("Ungern").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("Ungern").GetComponent<PnjManager>().icone;
		GameObject.Find("Ungern").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("Ungern").GetComponent<PnjManager>();
	}

	private void SetUpChenYi()
    {
		BtnPersonnage.sprite = GameObject.Find("ChenYi").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenYi").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenYi").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenYi").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenYi").GetComponent<PnjManager>();
	}

	private void SetUpJaLama()
	{
		BtnPersonnage.sprite = GameObject.Find("JaLama").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("JaLama").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("JaLama").GetComponent<PnjManager>().icone;
		GameObject.Find("JaLama").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("JaLama").GetComponent<PnjManager>();
	}

	/// <summary>
	/// Looks up the same scene object as SetUpCCP. Either method leaves PJ and the three images in
	/// the same state.
	/// </summary>
	private void SetUpCCPMMP()
	{
		BtnPersonnage.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>();
	}

	/// <summary>
	/// The Find string differs from the method name, as with the other faction-named methods.
	/// </summary>
	private void SetUpMMP()
	{
		BtnPersonnage.sprite = GameObject.Find("DamdinSukhbaatar").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("DamdinSukhbaatar").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("DamdinSukhbaatar").GetComponent<PnjManager>().icone;
		GameObject.Find("DamdinSukhbaatar").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("DamdinSukhbaatar").GetComponent<PnjManager>();
	}

	/// <summary>
	/// Same object as SetUpCCPMMP, so changing the Find string in one and not the other makes the
	/// two diverge.
	/// </summary>
	private void SetUpCCP()
	{
		BtnPersonnage.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenDuxiu").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenDuxiu").GetComponent<PnjManager>();
	}

	/// <summary>
	/// From here down the methods start with a lowercase s but perform the same five steps.
	/// </summary>
	private void setUpYangZengxin()
    {
		BtnPersonnage.sprite = GameObject.Find("YangZengxin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("YangZengxin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("YangZengxin").GetComponent<PnjManager>().icone;
		GameObject.Find("YangZengxin").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("YangZengxin").GetComponent<PnjManager>();
    }
	/// <summary>
	/// This Find string differs by one letter from the one in setUpMaFuxiang. Keep the two apart
	/// when editing, since each must match its own scene object exactly.
	/// </summary>
	private void setUpMaFuxing()
    {
		BtnPersonnage.sprite = GameObject.Find("MaFuxing").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaFuxing").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaFuxing").GetComponent<PnjManager>().icone;
		GameObject.Find("MaFuxing").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaFuxing").GetComponent<PnjManager>();
    }

	private void setUpMaqsudShah()
    {
		BtnPersonnage.sprite = GameObject.Find("MaqsudShah").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaqsudShah").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaqsudShah").GetComponent<PnjManager>().icone;
		GameObject.Find("MaqsudShah").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaqsudShah").GetComponent<PnjManager>();
    }
	private void setUpAndreiBakich()
    {
		BtnPersonnage.sprite = GameObject.Find("AndreiBakich").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("AndreiBakich").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("AndreiBakich").GetComponent<PnjManager>().icone;
		GameObject.Find("AndreiBakich").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("AndreiBakich").GetComponent<PnjManager>();
    }
	private void setUpWuTongren()
    {
		BtnPersonnage.sprite = GameObject.Find("WuTongren").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("WuTongren").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("WuTongren").GetComponent<PnjManager>().icone;
		GameObject.Find("WuTongren").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("WuTongren").GetComponent<PnjManager>();
    }
	private void setUpMaLin()
    {
		BtnPersonnage.sprite = GameObject.Find("MaLin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaLin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaLin").GetComponent<PnjManager>().icone;
		GameObject.Find("MaLin").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaLin").GetComponent<PnjManager>();
    }
	private void setUpMaTingyu()
    {
		BtnPersonnage.sprite = GameObject.Find("MaTingyu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaTingyu").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaTingyu").GetComponent<PnjManager>().icone;
		GameObject.Find("MaTingyu").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaTingyu").GetComponent<PnjManager>();
    }
	private void setUpZhangGuangjian()
    {
		BtnPersonnage.sprite = GameObject.Find("ZhangGuangjian").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ZhangGuangjian").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ZhangGuangjian").GetComponent<PnjManager>().icone;
		GameObject.Find("ZhangGuangjian").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ZhangGuangjian").GetComponent<PnjManager>();
    }
	/// <summary>
	/// Counterpart of setUpMaFuxing; the Find string must match the scene object's name exactly.
	/// </summary>
	private void setUpMaFuxiang()
    {
		BtnPersonnage.sprite = GameObject.Find("MaFuxiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("MaFuxiang").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("MaFuxiang").GetComponent<PnjManager>().icone;
		GameObject.Find("MaFuxiang").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("MaFuxiang").GetComponent<PnjManager>();
    }
	private void setUpLuHongtao()
    {
		BtnPersonnage.sprite = GameObject.Find("LuHongtao").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LuHongtao").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("LuHongtao").GetComponent<PnjManager>().icone;
		GameObject.Find("LuHongtao").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("LuHongtao").GetComponent<PnjManager>();
    }
	private void setUpPeiJianzhun()
    {
		BtnPersonnage.sprite = GameObject.Find("PeiJianzhun").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("PeiJianzhun").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("PeiJianzhun").GetComponent<PnjManager>().icone;
		GameObject.Find("PeiJianzhun").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("PeiJianzhun").GetComponent<PnjManager>();
    }
	private void setUpKongFanjin()
    {
		BtnPersonnage.sprite = GameObject.Find("KongFanjin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("KongFanjin").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("KongFanjin").GetComponent<PnjManager>().icone;
		GameObject.Find("KongFanjin").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("KongFanjin").GetComponent<PnjManager>();
    }
	private void setUpKluSdes()
    {
		BtnPersonnage.sprite = GameObject.Find("KluSdes").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("KluSdes").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("KluSdes").GetComponent<PnjManager>().icone;
		GameObject.Find("KluSdes").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("KluSdes").GetComponent<PnjManager>();
    }
	private void setUpChenXialing()
    {
		BtnPersonnage.sprite = GameObject.Find("ChenXialing").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenXialing").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenXialing").GetComponent<PnjManager>().icone;
		GameObject.Find("ChenXialing").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("ChenXialing").GetComponent<PnjManager>();
	}
	/// <summary>
	/// The Find string carries a suffix that the method name lacks. Use the string when locating
	/// the object.
	/// </summary>
	private void setUpDalaiLama()
	{
		BtnPersonnage.sprite = GameObject.Find("DalaiLama13").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteShanghai.sprite = GameObject.Find("DalaiLama13").GetComponent<PnjManager>().icone;
		InfluencePersonnageCarteCanton.sprite = GameObject.Find("DalaiLama13").GetComponent<PnjManager>().icone;
		GameObject.Find("DalaiLama13").GetComponent<PnjManager>().ActifAsPnJ = false;
		PJ = GameObject.Find("DalaiLama13").GetComponent<PnjManager>();
	}

	/// <summary>
	/// Generic form of the per-character methods. One Find and one GetComponent are cached in pnj,
	/// so all four writes hit the same component. Passing the string one of the named methods uses
	/// gives the same end state as calling that method. A name with no active object makes Find
	/// return null, and the GetComponent call then throws before any field changes.
	/// </summary>
	void setUpCharacter(string character)
    {
		PnjManager pnj = GameObject.Find(character).GetComponent<PnjManager>();
		BtnPersonnage.sprite = pnj.icone;
		InfluencePersonnageCarteShanghai.sprite = pnj.icone;
		InfluencePersonnageCarteCanton.sprite = pnj.icone;
		pnj.ActifAsPnJ = false;
		PJ = pnj;
	}

	/// <summary>
	/// Unlocks extra actions from persoManager's profile by assigning methods to action slots on
	/// location objects. The slots are only ever assigned, never cleared here. A later call after
	/// the profile changes can add an action but cannot remove one.
	/// </summary>
	private void SetUpActions()
	{
		// Either condition suffices: the communist flag is true, or the social background is
		// exactly "ouvrier" (C# string == is ordinal and case-sensitive).
		if (persoManager.communiste == true || persoManager.MilieuSocial == "ouvrier") 
		{
			// The method group becomes a delegate bound to this GameSetUp instance.
			NagaiWata.ActionBonus3 = RecruterPartisansMoyen;
		}

		// Both inequalities must hold, so only the two listed education values are excluded. Any
		// other value, including null, unlocks Dazibao.
		if (persoManager.Education != "rue" && persoManager.Education != "primaire")
		{
			// The same method is assigned to the third action slot of both locations, so both
			// offer it.
			NagaiWata.Action3 = Dazibao;
			UniversiteShanghai.Action3 = Dazibao;
		}
	}

	/// <summary>
	/// Public flag, true by default; an inspector value overrides the initializer.
	/// </summary>
	[Header("Variables d'Aide, Tutos et Designer's Notes")]
	[Space(10)]
	public bool headOnTips = true;


	/// <summary>
	/// Factions controlled by people rather than the game, set in the inspector or elsewhere in the
	/// class; FactionIsPlayedByHuman scans this list.
	/// </summary>
	[Header("Liste of factions managed by Humans")]
	[Space(10)]
	public List<FactionManager> PlayedFactions = new List<FactionManager>();
	/// <summary>
	/// Sub-faction names that SubFactionIsPlayedByHuman compares by exact string equality.
	/// </summary>
	public List<string> PlayedSubFactions = new List<string>();
	/// <summary>
	/// Factions for which TestIfMultifaction returns true.
	/// </summary>
	public List<FactionManager> multifactions = new List<FactionManager>();

	/// <summary>
	/// Linear scan that does not stop at the first match. The result is true when at least one
	/// entry equals faction under ==, and false for an empty list. Duplicate entries do not change
	/// the answer, and the cost grows with the list length on every call.
	/// </summary>
	public bool FactionIsPlayedByHuman(FactionManager faction)
	{
		bool found = false;
		foreach (FactionManager faction_ in PlayedFactions)
		{
			if (faction_ == faction) { found = true; }
		}
		return found;
	}

	/// <summary>
	/// Same scan over PlayedSubFactions. C# string == compares by value, ordinally and
	/// case-sensitively, so "Abc" and "abc" do not match, and a null argument matches only a null
	/// entry.
	/// </summary>
	public bool SubFactionIsPlayedByHuman(string subfaction)
    {
		bool found = false;
		foreach (string subFaction_ in PlayedSubFactions)
		{
			if (subFaction_ == subfaction) { found = true; }
		}
		return found;
	}

	[Space(10)]

	public bool BribeCharactersEnabled = true;
	public bool AssassinateCharactersEnabled = true;

	/// <summary>
	/// Same scan pattern as FactionIsPlayedByHuman, over multifactions: true if any entry equals
	/// faction, false for an empty list.
	/// </summary>
	public bool TestIfMultifaction(FactionManager faction)
	{
		bool multi = false;
		foreach (FactionManager faction_ in multifactions)
		{
			if (faction == faction_) {multi = true;}
		}
		return multi;
	}

	/// <summary>
	/// Switches PJ to newpj with no scene lookup. Unlike the setUp methods, it updates only the
	/// button and the Shanghai image. It leaves the Canton image and newpj.ActifAsPnJ unchanged.
	/// With a null newpj, PJ is already set to null when the icone read throws.
	/// </summary>
	public void SetNexSelectedCharacter(PnjManager newpj)
	{
		PJ = newpj;
		BtnPersonnage.sprite = newpj.icone;
		InfluencePersonnageCarteShanghai.sprite = newpj.icone;
	}

	/// <summary>
	/// Cuts ContextMachine.textToType at the first "==&gt;" marker and keeps only the text before
	/// it. Two scenarios are exempt and keep their text whole.
	/// </summary>
	public void CropContextText()
	{
		// The scenario check is an exact, case-sensitive string match. Any other value, including
		// null, goes through the crop.
		if(scenario != "littlemodelChina" && scenario != "RevolutionaryBase1925"){ 
		string find = "==>";
			Debug.Log("longeur du text: "+ContextMachine.textToType.Length.ToString());
			Debug.Log("text: "+ContextMachine.textToType);
			// Searches the whole string from index 0, and an empty text gives -1. For
			// "Intro==>Details", start is 5 and Substring(0, 5) keeps "Intro".
			int start = ContextMachine.textToType.IndexOf(find, 0, ContextMachine.textToType.Length);
			Debug.Log("index text: " + ContextMachine.textToType.IndexOf(find, 0, ContextMachine.textToType.Length).ToString());
				// A marker at index 0 leaves an empty text. Calling again on cropped text finds no
				// marker, so repeated calls change nothing further.
				if (start != -1){
				ContextMachine.textToType = ContextMachine.textToType.Substring(0, start);
			}
			else { Debug.Log("WTF???  "+ start.ToString());
				Debug.Log("longeur du text: " + ContextMachine.textToType.Length.ToString());
			}
		}
	}
}
