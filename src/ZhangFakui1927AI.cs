/*
 * Runs one turn of decisions for a character. It shuffles the character's armies and collects
 * bandit-faction units standing in the character's current province. On every third turn, while
 * the character is in Guangdong, it scans that province's owned districts for strikes, communist
 * agitation and finished police build-up, then spends energy and resources on crackdowns, trusted
 * men and bandit henchmen. Each army is then considered for reclaiming, raising troops, pay,
 * porters and a move picked through AIManager and spawned as a moving token. A character left with
 * no armies travels to Guangdong and tries to recruit the bandits found earlier.
 */
using System.Collections.Generic;

using UnityEngine;

using System;

using System.Linq;



public class ZhangFakui1927AI:MonoBehaviour

{



 public AIManager ai;





 public Province Jiangxi;


public Province Guangdong;

public FactionManager Bandits;

public FactionManager Communists;





	public void Resolve(PnjManager pj)

	{



List<UniteCombattante> Armies = pj.GetListArmies();



// Each army gets a random key from 1 to 10 (the int overload of Range excludes 11), so sorting by
// it shuffles which armies act first; equal keys keep their listed order.
Armies = Armies.OrderByDescending(item => UnityEngine.Random.Range(1,11)).ToList();





// Both army slots of every district are checked, so a district can contribute two bandit units.
List<UniteCombattante> BanditsInProvince = new List<UniteCombattante>();



foreach (var item in pj.Localisation.ListeDistricts)

{



if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)

{

BanditsInProvince.Add(item.Armee1Token.unit);

}



if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)

{

BanditsInProvince.Add(item.Armee2Token.unit);

}









}





// Province management runs only on turns divisible by 3 (3, 6, 9...) and only while the character
// stands in Guangdong.
if(pj.Localisation == Guangdong && GameSetUp.setup.Turn % 3 == 0)

{





List<ProvinceSpots> SpotsControlled = new List<ProvinceSpots>();



List<ProvinceSpots> ProvincialTaxed = new List<ProvinceSpots>();



List<ProvinceSpots> StrikesInDistrict = new List<ProvinceSpots>();





List<ProvinceSpots> RadicalActivists = new List<ProvinceSpots>();



List<ProvinceSpots> EnquiryOffice = new List<ProvinceSpots>();



foreach (var item in Guangdong.ListeDistricts)

{



if(item.owner == pj.faction)

{

SpotsControlled.Add(item);



if(item.TaxeCollector == pj)

{

ProvincialTaxed.Add(item);

}



// A strike qualifies only when no enemy of the faction is in the district.
if(item.Strike && !item.TestIfEnemyUnit(pj.faction))



{

StrikesInDistrict.Add(item);



}





if(item.CheckIfCommunistAgitation())

{



RadicalActivists.Add(item);

}



// Districts whose police build-up has reached 100 are candidates, and only the first one found is
// used below.
if(item.progression_IncreasePoliceForces >= 100)

{



EnquiryOffice.Add(item);



}



}

}





if(StrikesInDistrict.Count > 0)

{

// The strike in the district with the highest base commerce revenue is crushed first, and at most
// one crackdown is made per turn.
StrikesInDistrict = StrikesInDistrict.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();

if(pj.Energie >= 2  && pj.Influence >= 20)

{

ActionsManager.manager.CrackDownDistrictStrike(pj,StrikesInDistrict[0],false);

}

}

if(RadicalActivists.Count > 0)

{

// The district whose peasants favour the Communists most is targeted first.
RadicalActivists = RadicalActivists.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();



if(pj.Energie >= 2 && pj.Partisans >= 20)

{

ActionsManager.manager.CrackDownRadicalActivists(pj,RadicalActivists[0],false);

}



}





if(EnquiryOffice.Count > 0 && pj.Energie >= 1 && pj.Influence >= 25)

{





ActionsManager.manager.MobilizeProvincialPolice(pj,EnquiryOffice[0],false);



}









if(pj.Partisans <= 20)

{

foreach (var unit in Armies)

{

if(pj.Partisans <= 25)

{

if(pj.Energie > 0 && pj.Influence >= 5)

{

ActionsManager.manager.HandpickTrustedMen(pj,unit,false);



}



}

}

}







// Each bandit unit in the province is offered henchman work while energy is at least 1 and money
// at least 5.
foreach (var bandit in BanditsInProvince)

{

if(pj.Energie >= 1 && pj.Argent >= 5)

{

ActionsManager.manager.HireBanditsHenchmen(pj,bandit,false);

}

}



}



foreach (var item in Armies)

{



// Reclaiming needs a non-desert district not owned by an ally of the army's faction, with no enemy
// unit there, a non-empty army and at least 3 energy.
if(item.provinceSpots != null && !item.provinceSpots.Desert && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)

{

ActionsManager.manager.ReclaimDistrict(pj,item,false);

}



if(item.Soldats && item.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50 && item.provinceSpots != null)

{

ActionsManager.manager.LeverTroupes(pj,item,false);

}



// On even turns, an unpaid army with loyalty under 50 or morale at most 3 is paid; a bandit army
// is turned into regulars instead, at the same cost check.
if(GameSetUp.setup.Turn %2 == 0 && item.provinceSpots != null && !item.Paid)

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





if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 1 )

{

ActionsManager.manager.RecruitCoolies(pj,item,false);

}









if(item.provinceSpots != null && !item.Pinned)

{



ProvinceSpots Destination = ai.GetDestinationBestSupplied(item);





// Turn 12, for example, takes the offensive branch even for an army inside Guangdong.
if(GameSetUp.setup.Turn %6 == 0)

{

Destination = ai.GetDestinationOffensifSoldats(item);

}

else if(item.provinceSpots.province == Guangdong)

{

Destination = ai.GetSpotTowardCapital(item.provinceSpots,item);

}



else 

{



Destination = ai.GetDestinationMigration(item,"SudEst");

}







if(Destination == null)

{

Destination = ai.GetRandomDestination(item);

}







if(Destination != null && item != null)

{



// A no-move roll above the army's loyalty pins it instead of moving and costs its controller 1
// energy; a pinned army with morale under 3 plunders.
if(item.CalculateNoMoveChances() > item.loyaute)

{

item.Pinned = true;

item.Controller.Energie -= 1;



if(item.moral < 3)

{

ActionsManager.manager.Plunder(pj,item,false);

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



// After moving, armies under 15000 men may raise troops again with the same morale, loyalty, money
// and energy bars.
if(item.Soldats && item.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)

{

ActionsManager.manager.LeverTroupes(pj,item,false);

}

 







}





if(Armies.Count <= 0)

{



if(pj.Localisation !=  Guangdong)

{

ActionsManager.manager.Voyager(pj,Guangdong,false);



}





if(BanditsInProvince.Count > 0)

{



foreach (var Bandit in BanditsInProvince)

{

// A bandit unit is recruited for half its pay: one paid 30 needs at least 15 money.
if(pj.Energie >= 2 && pj.Argent >= Bandit.calculatePay() * 0.5 )

{

ActionsManager.manager.RecruitBandits(pj,Bandit,false,false);

}



}



}

}



	}



}
