/*
 * Runs one turn for a character with ordinary armies and one rail patrol unit. Armies may reclaim
 * districts, the patrol is reinforced when small, and a money shortfall every fifth turn pulls 20
 * percent from the richest faction member. Every fourth turn each other army is paid if wavering,
 * reinforced and routed by whether Beijing, Shijiazhuang and Zhengzhou are held by allies. The
 * patrol then turns around at Nanjing or Anyang, is paid if needed and moved or pinned.
 */
using System.Collections.Generic;

using UnityEngine;

using System;

using System.Linq;



public class ZhangXueliang1927AI:MonoBehaviour

{



 public AIManager ai;



 /// <summary>
 /// The spots handed to GetRailPatrolDestination as the patrol's track.
 /// </summary>
 [Space(5)]

public List<ProvinceSpots> RailwaysPatrol;



public UniteCombattante patrol;



/// <summary>
/// The end the patrol is heading for; it keeps its value between turns and only changes when the
/// patrol stands on Nanjing or Anyang.
/// </summary>
[Space(5)]

public ProvinceSpots Terminus;

 public ProvinceSpots Anyang;

 public ProvinceSpots Nanjing;





 public ProvinceSpots Shijiazhuang;





 public ProvinceSpots Beijing;



 public ProvinceSpots Zhengzhou;





 [Space(5)]

 public Province Shanxi;

 public Province Henan;

 public Province Zhili;

 public Province Chahaer;





	public void Resolve(PnjManager pj)

	{



List<UniteCombattante> Armies = pj.GetListArmies();



Armies = Armies.OrderByDescending(item => UnityEngine.Random.Range(1,11)).ToList();





foreach (UniteCombattante item in Armies)

{

if(item.provinceSpots != null && item.provinceSpots.owner != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(patrol) && pj.Energie >= 3)

{



ActionsManager.manager.ReclaimDistrict(pj,item,false);



}

}







// Reinforces a patrol of 1 to 12000 men still controlled by this character.
if(patrol.manpower > 0 && patrol.manpower <= 12000 && patrol.Controller == pj && pj.Energie >= 2 && pj.Argent >= 100)

{

ActionsManager.manager.LeverTroupes(pj,patrol,false);

}





if(pj.Argent < patrol.calculatePay() && GameSetUp.setup.Turn %5 == 0)

{



PnjManager CapitalizingMan = pj.faction.GetRichestFactionCharacter();



if(CapitalizingMan != null && CapitalizingMan != pj)

{



// Floored 20 percent: a richest member with 1000 gives 200.
int Recuperation = (int)Mathf.Floor(CapitalizingMan.Argent * 0.20f);

pj.Argent += Recuperation;

CapitalizingMan.Argent -= Recuperation;



} 



}





if(GameSetUp.setup.Turn %4 == 0)

{



foreach (UniteCombattante item in Armies)

{





// The patrol is skipped here because it is moved separately below.
if(item != patrol && item.provinceSpots != null)



{



if(item.provinceSpots != null && !item.Paid)

{



if(item.loyaute < 50 || item.moral <= 3)

{



if(item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())

{



ActionsManager.manager.TurnIntoRegular(pj,item,false);



}

else if(pj.Energie >= 1 && pj.Argent >= item.calculatePay())

{



ActionsManager.manager.PayTroops(pj,item,false);



}







}

}



// Only non-cavalry soldier armies under 5000 men are reinforced here.
if(item.Soldats && !item.Cavalry && item.manpower < 5000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 2  && item.loyaute > 40)

{

ActionsManager.manager.LeverTroupes(pj,item,false);

}



ProvinceSpots Destination = null;

 

 // While Beijing or Shijiazhuang is not allied, Zhili armies head for the capital, Shanxi and
 // Henan armies go north and Chahaer armies go east; once both are held, Henan armies head for a
 // secondary city while Zhengzhou is not allied.
 if(!Beijing.owner.CheckAlliance(pj.faction) || !Shijiazhuang.owner.CheckAlliance(pj.faction) )

 {



if(item.provinceSpots.province == Zhili)

{



Destination = ai.GetSpotTowardCapital(item.provinceSpots,item);

}

else if(item.provinceSpots.province == Shanxi)

{

Destination = ai.GetDestinationMigration(item,"Nord");

}

else if(item.provinceSpots.province == Chahaer)

{

Destination = ai.GetDestinationMigration(item,"Est");

}

else if(item.provinceSpots.province == Henan)

{

Destination = ai.GetDestinationMigration(item,"Nord");

}



 }




else if(!Zhengzhou.owner.CheckAlliance(pj.faction) && item.provinceSpots.province == Henan)

{

Destination = ai.GetSpotTowardSecondaryCity(item.provinceSpots,item);

}







// Armies left without a route, including those outside the listed provinces, take an offensive
// destination.
if(Destination == null)

{

Destination = ai.GetDestinationOffensifSoldats(item);

}







if(Destination != null && item != null)

{



// A pinned army costs its controller 1 energy, plunders when a soldier army's morale is at most 2
// and recruits porters with 3 energy.
if(item.CalculateNoMoveChances() > item.loyaute)

{

item.Pinned = true;

item.Controller.Energie -= 1;





if(item.Soldats && pj.Energie >= 1 && item.moral <= 2)

{

ActionsManager.manager.Plunder(pj,item,false);

}





if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)

{



ActionsManager.manager.RecruitCoolies(pj,item,false);



}







}

else

{



if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)

{



ActionsManager.manager.RecruitCoolies(pj,item,false);



}



SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots,Destination,item);

}

}







}

}

}



if(patrol.manpower > 0 && patrol.faction == pj.faction)

{





// Standing on either end swaps the target to the other end.
if(patrol.provinceSpots == Nanjing)

{

Terminus = Anyang;

}

else if(patrol.provinceSpots == Anyang)

{

Terminus = Nanjing;

}





if(patrol.provinceSpots != null && !patrol.Paid)

{



if(patrol.loyaute < 50 || patrol.moral <= 3)

{









if(pj.Energie >= 1 && pj.Argent >= patrol.calculatePay())

{



ActionsManager.manager.PayTroops(pj,patrol,false);



}







}

}







ProvinceSpots Destination2 = ai.GetRailPatrolDestination(patrol,Terminus,RailwaysPatrol);


// While the patrol is bound for Anyang, the rail route is replaced by an offensive destination.
if(Terminus == Anyang)

{

Destination2 = ai.GetDestinationOffensifSoldats(patrol);



}





if(Destination2 != null)

{





// A pinned patrol costs its controller 1 energy; after the porter checks below, the second
// recruitment returns from Resolve.
if(patrol.CalculateNoMoveChances() > patrol.loyaute)

{

patrol.Pinned = true;

patrol.Controller.Energie -= 1;





if(patrol.Soldats && pj.Energie >= 1 && patrol.moral <= 2)

{

ActionsManager.manager.Plunder(pj,patrol,false);

}



if(patrol.coolies < patrol.manpower && patrol.Soldats && pj.Energie >= 1)

{



ActionsManager.manager.RecruitCoolies(pj,patrol,false);



}





if(patrol.coolies < patrol.manpower && patrol.Soldats && pj.Energie >= 1)

{



ActionsManager.manager.RecruitCoolies(pj,patrol,false);



return;

}





}

else

{



if(patrol.coolies < patrol.manpower && patrol.Soldats && pj.Energie >= 3)

{



ActionsManager.manager.RecruitCoolies(pj,patrol,false);



}



SpawnUnitsManager.manager.SpawnMovingToken(patrol.provinceSpots,Destination2,patrol);



}









}





}

	}



}
