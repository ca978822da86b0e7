/*
 * Runs one turn of decisions for a character acting for the ChenJiongming faction in the Guangdong
 * province. Resolve may first spend 275 influence to take MaYuhang out of play. It then draws a
 * random number that switches on a fixed mix of up to four action groups: development, logistics,
 * soldiers, police and rallying. A scan of Guangdong's districts picks the target districts. Each
 * enabled group then tries actions through ActionsManager, each gated on the character's energy,
 * influence and money. Start and Update do nothing.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ChenJiongminMarshall_AI : MonoBehaviour
{
    /// <summary>
    /// Supplies the list of safe districts from which the development and police target is drawn.
    /// </summary>
    public AIManager ai;
    
    /// <summary>
    /// Units of either GMD or GMDprotectors stationed in Guangdong are the candidates for the rally
    /// group.
    /// </summary>
    public FactionManager GMD;

    public FactionManager GMDprotectors;

    public FactionManager ChenJiongming;

    public Province Guangdong;

    /// <summary>
    /// Taken out of play once, on the first call where it is still available and the acting
    /// character holds at least 275 influence.
    /// </summary>
    public PnjManager MaYuhang;

    void Start()
    {
        
    }

    /// <summary>
    /// Called with the acting character, who pays for every action. The resource checks are
    /// repeated before each action, so actions taken earlier in the call can leave too little for
    /// later ones.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        // The 275 influence is deducted here directly, not through ActionsManager. Clearing
        // Available keeps later calls from paying again unless something else sets it back.
        if(MaYuhang.Available && pj.Influence >= 275)
        {
            MaYuhang.Available = false;
            MaYuhang.HorsJeu = false;
            pj.Influence -= 275;
        }

        List<ProvinceSpots> ListSafeProvinces = ai.GetListOfSafeProvinces(Guangdong, ChenJiongming);
        List<ProvinceSpots> ListMerchantsRelationsDistricts = new List<ProvinceSpots>();
        List<ProvinceSpots>ListSmugglingHubs = new List<ProvinceSpots>();
        ProvinceSpots provaroundforfood = null;
        ProvinceSpots provmerchants = null;
        ProvinceSpots provsmugglinghub = null;
        bool progression = false;
        bool logistique = false;
        bool soldats = false;
        bool police_minutan = false;
        bool rallier = false;
        // Integer Random.Range excludes its upper bound, so pick is 1 to 10. Each value enables a
        // fixed set of groups; for example, 8 enables logistics, soldiers, police and rallying
        // together.
        int pick = Random.Range(1, 11);

        switch (pick)
        {
            case 1:
                progression = true;
                logistique = true;
                break;
            case 2:
                logistique = true;
                soldats = true;
                break;
            case 3:
                logistique = true;
                police_minutan = true;
                break;
            case 4:
                logistique = true;
                rallier = true;
                break;
            case 5:
                soldats = true;
                rallier = true;
                break;
            case 6:
                progression = true;
                rallier = true;
                break;
            case 7:
                progression = true;
                soldats = true;
                break;
            case 8:
                logistique = true;
                soldats = true;
                police_minutan = true;
                rallier = true;
                break;
            case 9:
                progression = true;
                rallier = true;
                break;
            case 10:
                progression = true;
                soldats = true;
                police_minutan = true;
                break;
            default:
                soldats = true;
                break;
        }

        // One pass fills both candidate lists, and only districts owned by ChenJiongming qualify.
        // The merchant list also needs a provincial bank system at progression 100 or more.
        foreach(ProvinceSpots district in Guangdong.ListeDistricts)
        {
            if (district.progression_SystemBancaireProvincial >= 100 && district.owner == ChenJiongming)
            {
                ListMerchantsRelationsDistricts.Add(district);
            }
            if(district.SmugglingHub && district.owner == ChenJiongming)
            {
                ListSmugglingHubs.Add(district);
            }
        }

        if (ListMerchantsRelationsDistricts.Count > 0)
        {
            // Sorting by merchant relations with ChenJiongming, highest first, makes provmerchants
            // the owned banking district where those relations are strongest.
            ListMerchantsRelationsDistricts = ListMerchantsRelationsDistricts.OrderByDescending(item => item.MerchantsRelationsFactions[ChenJiongming]).ToList();
            provmerchants = ListMerchantsRelationsDistricts[0];
        }

        if (ListSmugglingHubs.Count > 0)
        {
            // The first hub in district order is used; hubs are not ranked.
            provsmugglinghub = ListSmugglingHubs[0];
        }

        if(ListSafeProvinces.Count > 0)
        {
            // Ordering by a fresh random key for each item shuffles the list, so provaroundforfood
            // is a random safe district. The police group reuses the same district.
            ListSafeProvinces = ListSafeProvinces.OrderBy(item => Random.Range(0,100)).ToList();
            provaroundforfood = ListSafeProvinces[0];
        }
        
        // Else-if ladder: only the first step whose prerequisites and costs are met is tried. The
        // order is chamber of commerce, roads, bank system, weights and measures, militia, police
        // reform, then police increase. The bank and measures steps need the chamber at 100, and
        // the police increase needs 500 faction weapons.
        if (progression && provaroundforfood != null)
        {
            if(provaroundforfood.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, provaroundforfood);
            }
            else if (!provaroundforfood.Roads && provaroundforfood.progression_Routes == 0 && pj.Energie >= 2)
            {
                ActionsManager.manager.RoadBuilding(pj, provaroundforfood);
            }
            else if (provaroundforfood.progression_SystemBancaireProvincial <= 0 && provaroundforfood.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
            {
                ActionsManager.manager.DistrictBankSystem(pj, provaroundforfood);
            }
            else if (provaroundforfood.progression_PoidsEtMesures <= 0 && provaroundforfood.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
            {
                ActionsManager.manager.UniformisationMesures(pj, provaroundforfood);
            }
            else if (provaroundforfood.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
            {
                ActionsManager.manager.FormerMintuan(pj, provaroundforfood);
            }
            else if (provaroundforfood.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
            {
                ActionsManager.manager.ReformePolice(pj, provaroundforfood);
            }
            else if (provaroundforfood.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && ChenJiongming.Armes >= 500)
            {
                ActionsManager.manager.IncreasePoliceForces(pj, provaroundforfood);
            }
        }

        // Both logistics actions can run in the same turn. The forced loan needs money under 1000;
        // rifle smuggling needs a faction weapon stock under 500 and 500 money on hand.
        if (logistique)
        {
            if (pj.Argent < 1000 && provmerchants != null && pj.Energie >= 2 && pj.Influence >= 25)
            {
                ActionsManager.manager.ForcedLoans(pj, provmerchants);
            }

            if (provsmugglinghub != null && ChenJiongming.Armes < 500 && pj.Energie >= 1 && pj.Argent >= 500)
            {
                ActionsManager.manager.Smugglingrifles(pj, provsmugglinghub);
            }
        }

        if (soldats)
        {
            // Every active, manned, controlled soldier unit of the faction is handled in list
            // order, so earlier units get first claim on the character's energy and money.
            foreach (UniteCombattante unit in ListManager.manager.GetListActiveArmees())
            {
                if (unit.faction == ChenJiongming && unit.manpower > 0 && unit.Controller != null && unit.Soldats)
                {
                    if(unit.manpower < 10000 && unit.moral > 2 && unit.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, unit);
                    }

                    if(pj.Energie > 0 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unit);
                    }

                    // A unit with more manpower than guns takes the faction's whole weapon stock,
                    // and the stock drops to 0. With Armes at 800 and two units short of guns, the
                    // first gets +800 and the second +0.
                    if(unit.manpower > unit.guns)
                    {
                        unit.guns += ChenJiongming.Armes;
                        ChenJiongming.Armes = 0;
                    }

                    // Machine guns follow the same pattern: the first unit with over 1000 men,
                    // loyalty above 50 and morale above 2 takes the whole faction stock.
                    if(unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2)
                    {
                        unit.mitrailleuses += ChenJiongming.mitrailleuses;
                        ChenJiongming.mitrailleuses = 0;
                    }
                }
            }
        }

        // Runs only when the chosen safe district has no unit in its second army slot.
        if (police_minutan && provaroundforfood != null && provaroundforfood.Armee2Token.unit == null)
        {
            // Mobilization needs the police increase in that district to be complete at 100 or
            // more. Otherwise, in a district with Minutan set, Smugglingrifles is called on that
            // district.
            if (provaroundforfood.progression_IncreasePoliceForces >= 100 && pj.Energie > 0 && pj.Influence >= 25)
            {
                ActionsManager.manager.MobilizeProvincialPolice(pj, provaroundforfood);
            }
            else if (provaroundforfood.Minutan && pj.Energie > 0 && pj.Influence >= 10 && pj.Partisans >= 10)
            {
                ActionsManager.manager.Smugglingrifles(pj, provaroundforfood);
            }
        }

        if (rallier)
        {
            // Candidates are manned, controlled soldier units in Guangdong with loyalty under 50
            // that belong to GMD or GMDprotectors.
            List<UniteCombattante> unitpicked = new List<UniteCombattante>();
            foreach (UniteCombattante tocheckorigins in ListManager.manager.GetListActiveArmees())
            {
                if (tocheckorigins.province == Guangdong && tocheckorigins.loyaute < 50 && tocheckorigins.manpower > 0 && tocheckorigins.Controller != null && tocheckorigins.Soldats)
                {
                    if(tocheckorigins.faction == GMD || tocheckorigins.faction == GMDprotectors)
                    {
                        unitpicked.Add(tocheckorigins);
                    }
                }
            }

            if (unitpicked.Count > 0)
            {
                // Only the least loyal candidate is targeted. At loyalty 20 or less, with
                // relations toward ChenJiongming of 70 or more and money covering its pay, the
                // character tries to switch its side. Failing that, it tries a money bribe, then
                // an honor bribe gated on influence.
                unitpicked = unitpicked.OrderBy(item => item.loyaute).ToList();
                UniteCombattante arm = unitpicked[0];

                if (arm.loyaute <= 20 && arm.RelationsFactions[ChenJiongming] >= 70 && pj.Argent >= arm.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)
                {
                    ActionsManager.manager.SwitchArmySide(pj, arm);
                }
                else if(pj.Argent >= 25 && pj.Energie >= 1)
                {
                    ActionsManager.manager.BribeWithMoney(pj, arm);
                }
                else if(pj.Influence >= 25 && pj.Energie >= 1)
                {
                    ActionsManager.manager.BribeWithHonor(pj, arm);
                }
            }
        }
    }

    void Update()
    {
        
    }
}
