/*
 * Runs one turn for a character building up forces. With no armies, fewer than 20000 soldiers or
 * any unpaid army, and less than 100 money, a fifth of the richest faction member's money moves to
 * this character. Without armies the character tries to recruit bandit units in its province. Each
 * shuffled army then picks a destination from the soldier total and turn number, moves or is
 * pinned, and goes through reclaiming, merging, pay or fund-raising, recruitment and receiving the
 * faction's stored weapons.
 */
using System.Collections.Generic;

using UnityEngine;

using System;

using System.Linq;



public class ZhangFakuiBuildUpAI:MonoBehaviour

{



 public AIManager ai;





public FactionManager Bandits;

public void Resolve(PnjManager pj)

{



List<UniteCombattante> Armies = pj.GetListArmies();



Armies = Armies.OrderByDescending(item => UnityEngine.Random.Range(1,11)).ToList();

// Becomes true as soon as any army is unpaid.
bool NoPaidTroops = false;

int ControllerArmyNumber = pj.GetNumberOfSoldiers();



foreach (UniteCombattante unit in Armies)

{

if(!unit.Paid)

{

NoPaidTroops = true;



}

}





if(pj.GetListArmies().Count <= 0 || ControllerArmyNumber < 20000 || NoPaidTroops)

{





if(pj.Argent < 100)



{

PnjManager CapitalizingMan = pj.faction.GetRichestFactionCharacter();



if(CapitalizingMan != null && CapitalizingMan != pj)

{



// Floored 20 percent: a richest member holding 457 gives 91 and keeps 366.
int Recuperation = (int)Mathf.Floor(CapitalizingMan.Argent * 0.20f);

pj.Argent += Recuperation;

CapitalizingMan.Argent -= Recuperation;



} 

}



}

if(Armies.Count <= 0)

{

List<UniteCombattante> BanditsInProvince = new List<UniteCombattante>();



foreach (var item in pj.Localisation.ListeDistricts)

{



if(item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)

{

BanditsInProvince.Add(item.Armee1Token.unit);

}



if(item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)

{

BanditsInProvince.Add(item.Armee2Token.unit);

}









}





if(BanditsInProvince.Count > 0)

{



foreach (var Bandit in BanditsInProvince)

{

if(pj.Energie >= 2 && pj.Argent >= Bandit.calculatePay() * 0.5 )

{

ActionsManager.manager.RecruitBandits(pj,Bandit,false,false);

}



}



}







}











foreach (var item in Armies)

{

ProvinceSpots Destination = null;



// Below 15000 soldiers every army heads for a secondary city; otherwise every third turn is
// offensive and other turns migrate north-east, with the best-supplied spot as fallback.
if(ControllerArmyNumber < 15000)

{

Destination = ai.GetSpotTowardSecondaryCity(item.provinceSpots,item);



}

 

 

 else if(GameSetUp.setup.Turn % 3 == 0)

 {

  Destination = ai.GetDestinationOffensifSoldats(item);

 }

else

{

Destination = ai.GetDestinationMigration(item,"NordEst");

}









if(Destination == null)

{

Destination = ai.GetDestinationBestSupplied(item);

}



if(Destination != null)

{



// A pinned army costs its controller 1 energy, still recruits porters and plunders when morale is
// under 3.
if(item.CalculateNoMoveChances() > item.loyaute)

{

item.Pinned = true;

item.Controller.Energie -= 1;



ActionsManager.manager.RecruitCoolies(pj,item,false);



if(item.moral < 3)

{

ActionsManager.manager.Plunder(pj,item,false);

}







}

else

{

SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots,Destination,item);

}



}

else

{



// With no destination the army stays and may be reinforced under lower morale and loyalty bars
// than the later check.
if(item.Soldats && item.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 2 && item.loyaute > 40)

{

ActionsManager.manager.LeverTroupes(pj,item,false);

}





if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 1 )

{

ActionsManager.manager.RecruitCoolies(pj,item,false);

}







}



if(item.provinceSpots != null && !item.provinceSpots.Desert && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)

{

ActionsManager.manager.ReclaimDistrict(pj,item,false);

}



// Two CitizenSoldiers units of one controller sharing a district are merged, and Resolve then
// returns, so armies later in the shuffled list get no actions this turn.
if(item.nomUsage == "CitizenSoldiers" && item.provinceSpots != null && item.provinceSpots.Armee1Token.unit != null && item.provinceSpots.Armee2Token.unit != null && item.provinceSpots.Armee1Token.unit.Controller == item.provinceSpots.Armee2Token.unit.Controller && item.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && item.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10)

{

ActionsManager.manager.MergeUnits(pj,item,false,true);



return;



}



// At most one money action per unpaid army: pay or convert when loyalty is under 60, else tear
// down a temple when money is under 500, else collect next year's taxes where this character
// collects taxes and vitality exceeds 25.
if(item.provinceSpots != null && !item.Paid && item.loyaute < 60)



{



if(item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())

{

ActionsManager.manager.TurnIntoRegular(pj,item,false);

}

else if(pj.Energie >= 1 && pj.Argent >= item.calculatePay())

{

ActionsManager.manager.PayTroops(pj,item,false);

item.Tresorier = pj;



}







}

else if(!item.Paid && item.provinceSpots != null && !item.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)

{



if(!item.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)

{

ActionsManager.manager.TornDownBuddistTemple(pj,item.provinceSpots,false);

}







}

else if(!item.Paid && item.provinceSpots != null && item.provinceSpots.TaxeCollector == pj && item.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)

{

ActionsManager.manager.CollectNextyearsTaxes(pj,item.provinceSpots,false);



}







if(item.Soldats && item.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)

{

ActionsManager.manager.LeverTroupes(pj,item,false);

}





if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 1 )

{

ActionsManager.manager.RecruitCoolies(pj,item,false);

}





// The first army in shuffled order with more men than guns takes the faction's whole gun stock,
// which is then zeroed.
if( item.manpower > item.guns)

{

item.guns += pj.faction.Armes;

pj.faction.Armes = 0;

}



// Machine guns and artillery go the same way, but only to armies over 4000 men with loyalty above
// 50 and morale above 2.
if( item.manpower > 4000 && item.loyaute > 50 && item.moral > 2)

{

item.mitrailleuses += pj.faction.mitrailleuses;

pj.faction.mitrailleuses = 0;

item.artillerie += pj.faction.artillerie;

pj.faction.artillerie = 0;

}









}

}



}
