/*
 * Each public method scores one scenario's victory conditions and returns a rich-text report built
 * from `I18n.DisplayText` labels, with `<b>` and `<u>` tags and `VCMet` or `VCnotMet` prefixes.
 * The methods share one pattern. They count districts in chosen provinces owned by a target
 * faction, add fixed bonuses for held towns or averages that pass a threshold, and subtract
 * penalties for enemy armies, hostile provinces or enemy manpower. The game state comes from
 * `SetUpAssociations.setup`, `GameSetUp.setup`, `ListManager.manager` and this class's own
 * province and faction fields. Every method writes its integer total to `VP` before appending the
 * `VictoryType()` text. Scores can go negative, because penalties are subtracted without a floor.
 */
using System.Runtime.CompilerServices;
using Photon.Realtime;
using UnityEngine;

public partial class VictoryManager : MonoBehaviour
{
	#region Victory Conditions

	/// <summary>
	/// Scores one point per player-owned district in Hubei, Guizhou, Hunan and Shaanxi and
	/// subtracts two per enemy army token in those same provinces. Example: 9 owned districts and 3
	/// enemy armies give VP = 9 − 3 × 2 = 3.
	/// </summary>
	public string  SpiritSoldiers_GuangdongRevolutionaryBase()
	{
		string VCtext = "";
		int  Victory = 0;

		#region VERSION GENERATION

		// This assignment replaces the empty initial string with the bold header; every later
		// piece is appended after it.
		VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";

		#endregion

		#region FreeDistrict
		// Free District  : numéro de district propre finaux
		int DistrictNbre = 0;
		// Only districts whose owner equals the player faction count, so districts held by allied
		// factions add nothing here.
		foreach (ProvinceSpots item in SetUpAssociations.setup.Hubei.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Guizhou.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Hunan.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Shaanxi.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		//Number of Free districts
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCFreedDistrictsB", true) + "</u>\n";
		VCtext += VCMet + I18n.DisplayText("VCFreeddistrictsdone", true) + " " + DistrictNbre + "\n";

		// Each owned district is worth exactly one point.
		Victory += DistrictNbre;
		#endregion

		#region Ennemy

		// Ennemis présents dans Hubei + Guizhou + Shaanxi + Hunan
		int EnemyArmyNbre = 0;
		// Each district has two army slots, `Armee1Token` and `Armee2Token`, and each slot is
		// checked on its own. One district can therefore add zero, one or two enemies.
		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Hubei.ListeDistricts) 
		{	
			// These `Debug.Log` calls write only to the Unity console and do not change the count.
			Debug.Log("from VC refresh maj"); 
			// When the province map object is inactive in the hierarchy, `RefreshMapDisplay` runs
			// on each district before that district's tokens are read in the same iteration.
			if(!SetUpAssociations.setup.Hubei.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	

			if(item2.Armee1Token.unit != null)
			{ 
				Debug.Log("SPOT : " + item2.Armee1Token.unit.faction);
				Debug.Log("PLAYER FACTION : " + GameSetUp.setup.PJ.faction);
			}
			// `unit` is tested for null before `faction` is read, so an empty slot is skipped
			// without a `NullReferenceException`. A unit with a null faction is also ignored, and
			// only a non-null faction different from the player's adds one.
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null)
			{
				Debug.Log("ARMY : " + item2.Armee1Token.unit);
				if(item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
				{
					EnemyArmyNbre++;
				}
				
			}

			// The second slot uses the same three-part test folded into one condition. Because
			// `&&` short-circuits, the later tests are never reached on an empty slot.
			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Guizhou.ListeDistricts) 
		{
			
			if(!SetUpAssociations.setup.Guizhou.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Shaanxi.ListeDistricts) 
		{
			
			if(!SetUpAssociations.setup.Shaanxi.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Hunan.ListeDistricts) 
		{
			
			if(!SetUpAssociations.setup.Hunan.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		Debug.Log("ENEMIES: " + EnemyArmyNbre);

		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCSpiritSoldiersEnemyArmies", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCSpiritSoldiersEnemyArmiesdone", true) + " " + EnemyArmyNbre + "\n";

		// Each enemy army costs two points, so the result can fall below zero when armies
		// outnumber half the owned districts.
		Victory -= EnemyArmyNbre * 2;

		#endregion

		// `VP` receives the final total before the `VictoryType()` text is appended.
		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}

	/// <summary>
	/// Uses the same scoring rules as the method above but over Anhui, Shandong, Henan and Jiangsu,
	/// with its own heading keys (`VCFreedDistrictsC`, `VCSpiritSoldiersEnemyArmiesB`). Example: 12
	/// owned districts and 4 enemy armies give 12 − 8 = 4.
	/// </summary>
	public string  BigSword1925_GuangdongRevolutionaryBase()
	{
		string VCtext = "";
		int  Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";

		#endregion

		#region FreeDistrict
		// Free District  : numéro de district propre finaux
		int DistrictNbre = 0;
		foreach (ProvinceSpots item in SetUpAssociations.setup.Anhui.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Shandong.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Henan.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		foreach (ProvinceSpots item in SetUpAssociations.setup.Jiangsu.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
			    DistrictNbre++;
			}
		}

		//Number of Free districts
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCFreedDistrictsC", true) + "</u>\n";
		VCtext += VCMet + I18n.DisplayText("VCFreeddistrictsdone", true) + " " + DistrictNbre + "\n";

		Victory += DistrictNbre;
		#endregion

		#region Ennemy

		int EnemyArmyNbre = 0;
		
		// The enemy loops visit the provinces in a different order than the district loops, which
		// does not change the total because each loop only adds to `EnemyArmyNbre`.
		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Henan.ListeDistricts) 
		{
			if(!SetUpAssociations.setup.Henan.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction != null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Shandong.ListeDistricts) 
		{
			if(!SetUpAssociations.setup.Shandong.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction != null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Jiangsu.ListeDistricts) 
		{
			
			if(!SetUpAssociations.setup.Jiangsu.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		foreach (ProvinceSpots item2 in SetUpAssociations.setup.Anhui.ListeDistricts) 
		{
			
			if(!SetUpAssociations.setup.Anhui.Map.activeInHierarchy)
			{
				item2.RefreshMapDisplay();
			}	
			if(item2.Armee1Token.unit != null && item2.Armee1Token.unit.faction!= null && item2.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}

			if(item2.Armee2Token.unit != null && item2.Armee2Token.unit.faction != null && item2.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
			{
				EnemyArmyNbre++;
			}
		}

		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCSpiritSoldiersEnemyArmiesB", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCSpiritSoldiersEnemyArmiesdone", true) + " " + EnemyArmyNbre + "\n";

		// Two points are lost per enemy army, as in the previous scenario.
		Victory -= EnemyArmyNbre * 2;

		#endregion

		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}

	/// <summary>
	/// Scores one point per player-owned Sichuan district, plus three each for holding Chengdu and
	/// Chongqing. Example: 7 districts and Chengdu only give 7 + 3 = 10. Here Sichuan is read from
	/// this class's own field, not from `SetUpAssociations.setup`.
	/// </summary>
	public string SichuaneseScrumVP()
    {
	    string VCtext = "";
	    int Victory = 0;
	    
	    #region VERSION GENERATION

	    VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

	    #endregion
	    
	    VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumNbreDistricts", true) + "</u>\n";
	    int DistrictNbre = 0;
	    foreach (ProvinceSpots item in this.Sichuan.ListeDistricts)
	    {
		    if(item.owner == GameSetUp.setup.PJ.faction)
		    {
			    DistrictNbre++;
		    }
	    }

	    // The count is written directly before the localized label with no separating space.
	    VCtext += VCMet + DistrictNbre.ToString() + I18n.DisplayText("VCSichuanDistrictsdone", true) + "\n";

	    Victory += DistrictNbre;
	    
	    #region Chengdu & Chongqing

	    // Both branches show the same localized label; only the `VCMet` or `VCnotMet` prefix and
	    // the three-point bonus differ.
	    if(SetUpAssociations.setup.Chengdu.owner == GameSetUp.setup.PJ.faction)
		{
			VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>\n";
		}

	    if(SetUpAssociations.setup.Chongqing.owner == GameSetUp.setup.PJ.faction)
		{
			VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>\n";
		}
	    
	    #endregion

	    VP = Victory;
	    VCtext += "\n" + VCMet + this.VictoryType();
	    return VCtext;
    }
    
	/// <summary>
	/// The tutorial score is binary: 15 when the player owns Changsha, otherwise 0.
	/// </summary>
	public string TutoVP()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion

		if (SetUpAssociations.setup.Changsha.owner == GameSetUp.setup.PJ.faction)
		{
			VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCTutorial", true) + "</u>\n";
			Victory += 15;
		}
		else
		{
			VCtext += VCnotMet + "\n\n<u>" + I18n.DisplayText("VCTutorial", true) + "</u>\n";

		}

		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}

	/// <summary>
	/// Counts Hunan districts held by any of three factions (`FactionTangShengzhi`, `Communists`,
	/// `GMD`) and adds 3 when both Communist peasant and worker support average at least 70. It
	/// adds 3 more for full control within a turn window. The `TangShengzhi` section only adds a
	/// line of text.
	/// </summary>
	public string HunanCCPGMD()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion
		#region Hunan Control
		VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartHunanControled", true) + "</u>\n";
		int HunanCOntrolPoints = 0;

		foreach (ProvinceSpots item in Hunan.ListeDistricts)
		{
			// A district counts if its owner is any one of the three factions, so the total is the
			// number of Hunan districts held by that group as a whole.
			if(item.owner == FactionTangShengzhi || item.owner == Communists || item.owner == GMD)
			{
				HunanCOntrolPoints++;
			}
		}
		
		VCtext += VCMet + I18n.DisplayText("VCHunanFalseStartHunanControledDone", true) + " " + HunanCOntrolPoints + "\n";
		Victory += HunanCOntrolPoints;

		#endregion
		#region Support from People

		int PeasantSupport = 0;
		int WorkersSupport = 0;

		foreach (ProvinceSpots item in Hunan.ListeDistricts)
		{
			// The relation tables are indexed by faction, and only the `Communists` entry of each
			// district is summed.
			PeasantSupport += item.PeasantsRelationsFactions[Communists];
			WorkersSupport += item.WorkersRelationsFactions[Communists];
		}

		// The sums are divided by a fixed 14 with integer truncation, not by the list's length.
		// Example: a peasant total of 1000 gives 71 and meets the 70 threshold, while 979 gives 69
		// and does not.
		PeasantSupport = PeasantSupport/14;
		WorkersSupport = WorkersSupport / 14;
		
		VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartHunanSupportPeasants", true) + "</u>\n";

		// Peasant and worker support are each reported as met or not met on their own, but neither
		// gives points alone.
		if (PeasantSupport >= 70)
		{
			VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartHunanSupportPeasantsDone", true) + " " + PeasantSupport + I18n.DisplayText("VCHunanFalseStartHunanSupportNeeded", true);
		}
		else
		{
			VCtext += VCnotMet + "\n" + I18n.DisplayText("VCHunanFalseStartHunanSupportPeasantsDone", true) + " " + PeasantSupport + I18n.DisplayText("VCHunanFalseStartHunanSupportNeeded", true);
		}
		
		if (WorkersSupport >= 70)
		{
			VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartHunanSupportWorkersDone", true) + " " + WorkersSupport + I18n.DisplayText("VCHunanFalseStartHunanSupportNeeded", true);
		}
		else
		{
			VCtext += VCnotMet + "\n" + I18n.DisplayText("VCHunanFalseStartHunanSupportWorkersDone", true) + " " + WorkersSupport + I18n.DisplayText("VCHunanFalseStartHunanSupportNeeded", true);
		}

		// The three-point bonus requires both averages to reach 70; the boundary value 70 counts
		// as met.
		if (PeasantSupport >= 70 && WorkersSupport >= 70)
		{
			Victory += 3;
		}
		#endregion

		#region EarlyVictory

		// Requires at least 14 controlled districts and `GameSetUp.setup.Turn` from 783 up to but
		// not including 803. Turn 803 or later, or fewer districts, shows the line as not met and
		// adds nothing.
		if (HunanCOntrolPoints >= 14 && GameSetUp.setup.Turn >= 783 && GameSetUp.setup.Turn < 803)
		{
			VCtext += VCMet + "\n\n" + I18n.DisplayText("VCHunanEarlyVictory", true) + "\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + "\n\n" + I18n.DisplayText("VCHunanEarlyVictory", true) + "\n";
		}
		#endregion

		#region TangShengzhi

		// `Victory` is unchanged in both branches. Only the prefix and the localized key differ
		// depending on `isDead`.
		if (SetUpAssociations.setup.TangShengzhi.isDead)
		{
			VCtext += VCMet + "\n\n" + I18n.DisplayText("VCHunanTangShengziDone", true) + "\n";
		}
		else
		{
			VCtext += VCnotMet + "\n\n" + I18n.DisplayText("VCHunanTangShengziDead", true) + "\n";
		}

		#endregion

		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}
		
	/// <summary>
	/// Counts Hunan districts owned by `YeKaixin`'s faction, then adds 3 for Changsha and 5 for
	/// holding both Changde and Yueyang. It subtracts one point per started thousand of manpower
	/// among factions allied with `GMD`, and 20 if `YeKaixin` is dead. Example: 10 districts, both
	/// bonuses and 2500 enemy manpower give 10 + 3 + 5 − 3 = 15.
	/// </summary>
	public string HunanZhaoHengti()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion
		#region Hunan Control
		VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartHunanControled", true) + "</u>\n";
		int HunanCOntrolPoints = 0;
		
		foreach (ProvinceSpots item in Hunan.ListeDistricts)
		{
			// Ownership is compared against `YeKaixin`'s current faction, read on every iteration.
			if(item.owner == SetUpAssociations.setup.YeKaixin.faction)
			{
				HunanCOntrolPoints++;
			}
		}
		
		VCtext += VCMet + I18n.DisplayText("VCHunanFalseStartHunanControledDone", true) + " " + HunanCOntrolPoints + "\n";
		Victory += HunanCOntrolPoints;

		#endregion
		#region  Towns

		if (SetUpAssociations.setup.Changsha.owner == SetUpAssociations.setup.YeKaixin.faction)
		{
			VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartChangsha", true)+ "</u>\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartChangsha", true)+ "</u>\n";
		}
		#endregion

		#region  Roads to the north
		
		// The five points need both towns. When either is missing, each town's status is still
		// listed separately but no partial points are given.
		if (SetUpAssociations.setup.Changde.owner == SetUpAssociations.setup.YeKaixin.faction && SetUpAssociations.setup.Yueyang.owner == SetUpAssociations.setup.YeKaixin.faction)
		{
			VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartRoadsToNorth", true) +"</u>\n";
			VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthChangde", true) ;
			VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthYueYang", true);
			Victory += 5;
		}
		else
		{
			VCtext += VCnotMet + "\n<u>" + I18n.DisplayText("VCHunanFalseStartRoadsToNorth", true)+"</u>\n";
			if (SetUpAssociations.setup.Changde.owner == SetUpAssociations.setup.YeKaixin.faction)
			{
				VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthChangde", true) ;
			}
			else
			{
				VCtext += VCnotMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthChangde", true) ;

			}
			if (SetUpAssociations.setup.Yueyang.owner == SetUpAssociations.setup.YeKaixin.faction)
			{
				VCtext += VCMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthYueYang", true);
			}
			else
			{
				VCtext += VCnotMet + "\n" + I18n.DisplayText("VCHunanFalseStartRoadsToNorthYueYang", true);
			}
		}
		#region EnemyArmies
		int DragonsFaction = 0; 
		int DragonsManpower = 0;
		
		// on fait le décompte des effectifs des factions alliées au GMD dans ListFactions
		foreach(FactionManager item2 in ListManager.manager.GetListFactions()) 
		{
			// Every faction from `GetListFactions()` for which `CheckAlliance(GMD)` returns true
			// adds its `CountFactionManpower()` to the running total.
			if (item2.CheckAlliance(GMD))
			{
				DragonsFaction += item2.CountFactionManpower();
			}
		}

		// chaque tranche entamée de 1000 manpower = -1p
		DragonsManpower = (DragonsFaction + 999) / 1000;

		// The penalty computed above is a ceiling division: 2500 manpower gives (2500 + 999) /
		// 1000 = 3, 1 gives 1, and 0 gives 0. Zero takes the else branch with no penalty.
		if (DragonsManpower > 0) 
		{
			VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCHunanFalseStartEnnemy", true) + "</u>\n";
			// The line shows the raw manpower total, not the point penalty derived from it.
			VCtext += VCMet + I18n.DisplayText("VCHunanFalseStartEnnemyNbre", true) + " " + DragonsFaction + "\n";
			Victory -= DragonsManpower;
		} 
		else 
		{
			VCtext += VCnotMet + "\n\n<u>" + I18n.DisplayText("VCHunanFalseStartEnnemy", true)+"</u>\n";
		}

		#endregion
		#region Yekaixin
		
		// `YeKaixin`'s death costs 20 points, more than most other conditions in this method can
		// earn.
		if (SetUpAssociations.setup.YeKaixin.isDead)
		{
			VCtext += VCMet + "\n\n"+I18n.DisplayText("VCHunanYeKaixinDone", true)+"\n";
			Victory -= 20;
		}
		else
		{
			VCtext += VCnotMet + "\n\n"+I18n.DisplayText("VCHunanYeKaixinDead", true) + "\n";

		}
		#endregion

		#endregion
		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}

	/// <summary>
	/// Scores Fujian districts owned by `factionCliqueAnhui`, adds 5 each when average vitality
	/// exceeds 80 and average `factionWuPeifu` influence exceeds 70, then subtracts two per hostile
	/// province.
	/// </summary>
	public string littlemodelChinaLiHouji()
    {
	    string VCtext = "";
	    int Victory = 0;

	    #region VERSION GENERATION

	    VCtext = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
	    #endregion

	    int ProvinceVitality = 0;
	    int FujianInfluence = 0;

	    #region 11 Provinces
	    VCtext += VCMet + "\n<u>" + I18n.DisplayText("Fujian1920provinces", true) + "</u>\n";

	    int FactionFujian = 0;
	    // One pass over the Fujian districts fills three values: the owned-district count, the
	    // vitality sum and the influence sum.
	    foreach (ProvinceSpots item in SetUpAssociations.setup.Fujian.ListeDistricts)
	    {
		    if(item.owner == SetUpAssociations.setup.factionCliqueAnhui)
		    {
			    FactionFujian++;
		    }
		    ProvinceVitality += item.vitalite;
		    FujianInfluence += item.GetMediumInfluence(SetUpAssociations.setup.factionWuPeifu);
	    }

	    VCtext += VCMet + I18n.DisplayText("Fujian1920provincesdone", true) + " " + FactionFujian + "\n";
	    Victory += FactionFujian;
	    #endregion

	    #region Vitality
	    
	    VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("Fujian1920provincesVitality", true) + "</u>\n";

	    // The sum is divided by a fixed 11 with truncation, and the test is strictly greater than
	    // 80. Example: a total of 891 gives 81 and passes, while 880 gives exactly 80 and fails.
	    int FujianVitality = ProvinceVitality / 11;

	    if(FujianVitality > 80)
	    {
		    
		    VCtext += VCMet + "\n" + I18n.DisplayText("Fujian1920provincesVitalityDone", true) + " " +FujianVitality+"\n";
		    Victory +=  5;
	    }
	    else
	    {
		    
		    VCtext += VCnotMet + "\n" + I18n.DisplayText("Fujian1920provincesVitalityDone", true) + " " +FujianVitality+"\n"; 
	    }
	    #endregion
	    
	    #region Influence
	    VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("Fujian1920provincesInfluence", true) + "</u>\n";
	    
	    // The same fixed divisor of 11 applies. A total of 781 gives 71 and passes; 770 gives 70
	    // and fails the strict test.
	    int FujianInfluencePoints = FujianInfluence / 11;
	    
	    if(FujianInfluencePoints > 70)
	    {
		    VCtext += VCMet + "\n<u>" + I18n.DisplayText("Fujian1920provincesInfluencedone", true) + "</u> " + FujianInfluencePoints + "\n";
		    Victory +=  5;
	    }
	    else
	    {
		    
		    VCtext += VCnotMet + "\n<u>" + I18n.DisplayText("Fujian1920provincesInfluencedone", true) + "</u> " + FujianInfluencePoints + "\n";
	    }

	    #endregion
	    
	    int ProvinceNumber = 0;
	    #region Hostiles
	    // A province is hostile when it is playable, is not a town, and its owner does not report
	    // an alliance with the player faction via `CheckAlliance`. Each hostile province costs two
	    // points.
	    foreach (Province item1 in ListManager.manager.GetListProvinces()) 
		{
			if(item1.playable && !item1.owner.CheckAlliance(GameSetUp.setup.PJ.faction) && !item1.isTown)
			{
				ProvinceNumber ++;
			}	
		}
		
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + ProvinceNumber + "\n";

		Victory -= ProvinceNumber * 2;

	    #endregion
		
	    VP = Victory;
	    VCtext += "\n" + VCMet + this.VictoryType();
	    return VCtext;
    }
    
	/// <summary>
	/// Scores Jiangxi districts owned by `FactionCliqueZhili` and adds 5 when `ChenGuangyuan` holds
	/// at least 10000 `Argent`. It adds 3 when average Communist worker relations in Jiangxi stay
	/// below 50, then subtracts two per hostile province.
	/// </summary>
	public string littlemodelChinaJiangxi1920()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>"  + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion				

		#region 13 Provinces
		VCtext += VCMet + "\n<u>" + I18n.DisplayText("Jiangxi1920provinces", true) + "</u>\n";

		int FactionJiangsu = 0;
		int CommunistInfluence = 0;
		foreach (ProvinceSpots item in SetUpAssociations.setup.Jiangxi.ListeDistricts)
		{
			if(item.owner == SetUpAssociations.setup.FactionCliqueZhili)
			{
				FactionJiangsu++;
			}
			// Only the worker relations toward the Communists are summed; peasant relations play
			// no part in this scenario.
			CommunistInfluence += item.WorkersRelationsFactions[SetUpAssociations.setup.Communists];
		}

		// This average divides by the real district count, so it assumes a non-empty list; integer
		// division by zero would throw. Example: 6 districts totalling 290 give 48, which passes
		// the later test of below 50.
		int CommunistLevel = CommunistInfluence / (SetUpAssociations.setup.Jiangxi.ListeDistricts.Count);

		VCtext += VCMet + I18n.DisplayText("Jiangxi1920provincesdone", true) + " " + FactionJiangsu + "\n";
		Victory += FactionJiangsu;
		#endregion
		#region Money

		// The threshold is inclusive: exactly 10000 earns the five points. The current amount is
		// printed only in the not-met branch.
		if (SetUpAssociations.setup.ChenGuangyuan.Argent >= 10000)
		{
			VCtext += "\n\n" + VCMet + I18n.DisplayText("Jiangxi1920personalFortune", true) + "\n";
			Victory += 5;
		}
		else
		{
			VCtext += "\n\n" + VCnotMet + I18n.DisplayText("Jiangxi1920personalFortune", true) + "\n";
			VCtext +=  VCnotMet+ I18n.DisplayText("Jiangxi1920personalFortunedone", true) + SetUpAssociations.setup.ChenGuangyuan.Argent + "\n";
		}
		#endregion
		#region Communist

		// The heading always carries the `VCMet` prefix. The met or not-met status is shown on the
		// detail line below it.
		VCtext += "\n\n<u>" + VCMet + I18n.DisplayText("Jiangxi1920LowCoco", true)+ "</u>\n";
		if (CommunistLevel < 50)
		{
			VCtext +=VCMet + I18n.DisplayText("Jiangxi1920LowCocoCCP", true) + " " +CommunistLevel + "\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + I18n.DisplayText("Jiangxi1920LowCocoCCP", true) + " " +CommunistLevel + "\n";
		}
		#endregion

		int ProvinceNumber = 0;

		#region Hostiles
		foreach (Province item1 in ListManager.manager.GetListProvinces())
		{
			if(item1.playable && !item1.owner.CheckAlliance(GameSetUp.setup.PJ.faction) && !item1.isTown)
			{
				ProvinceNumber ++;
			}	
		}
		
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + ProvinceNumber + "\n";

		// Two points are lost per hostile province, counted with the same rule as the other 1920
		// scenarios.
		Victory -= ProvinceNumber * 2;
		#endregion

		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}
    
	/// <summary>
	/// Scores Hunan districts owned by `factionHunan1920`, adds 5 when average vitality exceeds 90
	/// and 3 when average Communist worker relations stay below 50, then subtracts two per hostile
	/// province. Example: 8 districts, both bonuses and 3 hostile provinces give 8 + 5 + 3 − 6 =
	/// 10.
	/// </summary>
	public string littlemodelChinaHunan1920()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext =  "<b>"  + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion				
		
		#region 10 Provinces

		VCtext += VCMet + "\n<u>" + I18n.DisplayText("Hunan1920provinces", true) + "</u>\n";

		int FactionHunan = 0;
		int CommunistInfluence = 0;
		int ProvinceVitality = 0;
		foreach (ProvinceSpots item in SetUpAssociations.setup.Hunan.ListeDistricts)
		{
			if(item.owner == SetUpAssociations.setup.factionHunan1920)
			{
				FactionHunan++;
			}
			CommunistInfluence += item.WorkersRelationsFactions[SetUpAssociations.setup.Communists];
			ProvinceVitality += item.vitalite;
		}

		// Both averages divide by the real Hunan district count with truncation, so an empty list
		// would throw `DivideByZeroException`.
		int CommunistLevel = CommunistInfluence / (SetUpAssociations.setup.Hunan.ListeDistricts.Count);
		
		int HunanVitality = ProvinceVitality / (SetUpAssociations.setup.Hunan.ListeDistricts.Count);

		VCtext += VCMet + I18n.DisplayText("Hunan1920provincesdone", true) + " " + FactionHunan + "\n";
		Victory += FactionHunan;

		#endregion
		#region Vitality
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("Hunan1920provincesVitality", true) + "</u>\n";

		// The test is strict: an average of exactly 90 does not earn the bonus.
		if (HunanVitality >  90)
		{
			VCtext += VCMet + "\n" + I18n.DisplayText("Hunan1920provincesVitalityDone", true) + " " + HunanVitality + "\n";
			Victory +=  5;
		}
		else
		{
			VCtext += VCnotMet + "\n" + I18n.DisplayText("Hunan1920provincesVitalityDone", true) + " " + HunanVitality + "\n";
		}
		#endregion
		#region Communist
		// This section reuses the Jiangxi 1920 text keys for the low-Communist condition.
		VCtext += "\n\n<u>" + VCMet + I18n.DisplayText("Jiangxi1920LowCoco", true)+ "</u>\n";

		if (CommunistLevel < 50)
		{
			VCtext +=VCMet + I18n.DisplayText("Jiangxi1920LowCocoCCP", true) + " " +CommunistLevel + "\n";
			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + I18n.DisplayText("Jiangxi1920LowCocoCCP", true) + " " +CommunistLevel + "\n";
		}
		#endregion

		int ProvinceNumber = 0;
		
		#region Hostiles
		foreach (Province item1 in ListManager.manager.GetListProvinces())
		{
			if(item1.playable && !item1.owner.CheckAlliance(GameSetUp.setup.PJ.faction) && !item1.isTown)
			{
				ProvinceNumber ++;
			}	
		}
		
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + ProvinceNumber + "\n";

		Victory -= ProvinceNumber * 2;
		#endregion

		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;
	}

	/// <summary>
	/// Scores player-owned Guangxi districts, adds 5 for Guangzhou and 3 for Zhangzhou, then
	/// subtracts two per hostile province. Example: 8 districts, Guangzhou only and 2 hostile
	/// provinces give 8 + 5 − 4 = 9.
	/// </summary>
	public string littlemodelChinaGuangxi1920()
	{
		string VCtext = "";
		int Victory = 0;

		#region VERSION GENERATION

		VCtext = "<b>"  + I18n.DisplayText("VC", true) + "</b>\n\n";
		#endregion			
		
		#region Unify Guangdong and Guangxi

		VCtext += VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts", true) + "</u>\n";
		int DistrictNbre = 0;
		// Guangxi is read from this class's own field, as Sichuan is in the Sichuan scenario.
		foreach (ProvinceSpots item in this.Guangxi.ListeDistricts)
		{
			if(item.owner == GameSetUp.setup.PJ.faction)
			{
				DistrictNbre++;
			}
		}

		VCtext += VCMet + DistrictNbre + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone", true) + "\n";

		Victory += DistrictNbre;
		#endregion

		#region Guangzhou

		if(SetUpAssociations.setup.Guangzhou.owner == GameSetUp.setup.PJ.faction)
		{
			VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCOldGuangxiControlledGuangdong", true) + "</u>\n";

			Victory += 5;
		}
		else
		{
			VCtext += VCnotMet + "\n\n<u>" + I18n.DisplayText("VCOldGuangxiControlledGuangdong", true) + "</u>\n";

		}

		#endregion

		#region Zhangzhou

		if (SetUpAssociations.setup.ZhangZhou.owner == GameSetUp.setup.PJ.faction)
		{
			VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCOldGuangxiControlledZhangzhou", true) + "</u>\n";

			Victory += 3;
		}
		else
		{
			VCtext += VCnotMet + "\n\n<u>" + I18n.DisplayText("VCOldGuangxiControlledZhangzhou", true) + "</u>\n";

		}

		#endregion
		int ProvinceNumber = 0;
		
		#region Hostiles
		// Hostile provinces are counted over the whole province list, not just Guangxi, so fronts
		// elsewhere also lower this score.
		foreach (Province item1 in ListManager.manager.GetListProvinces())
		{
			if(item1.playable && !item1.owner.CheckAlliance(GameSetUp.setup.PJ.faction) && !item1.isTown)
			{
				ProvinceNumber ++;
			}	
		}
		
		VCtext += VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>\n";
		VCtext +=VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + ProvinceNumber + "\n";

		Victory -= ProvinceNumber * 2;

		#endregion
		
		VP = Victory;
		VCtext += "\n" + VCMet + this.VictoryType();
		return VCtext;

	}
	
	#endregion

}
