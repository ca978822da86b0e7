/*
 * Plays a Hunan character each time Resolve is called. It starts from the character's own armies,
 * sorted from most to least loyal, and one random district of its current province. Armies may
 * reclaim districts or be paid, and during a turn window the random district may be promoted for
 * the Northern Expedition. Bandit units in the province may be paid to move, hired or recruited,
 * depending on the turn. The least loyal qualifying factionWuPeifu army in the province is then
 * offered a side switch or a bribe. Each action goes through ActionsManager.manager and is guarded
 * by Energie, Argent or Influence.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System.Linq;

public class GMD_Hunan1926Agent : MonoBehaviour
{

    /// <summary>
    /// Units of this faction are gathered as bandit bands; Rebels serves only to rule out
    /// destination owners.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Rebels;
    public AIManager ai;

    public FactionManager factionWuPeifu;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> Bandies = new List<UniteCombattante>();

        //UNITES NRA
        List<UniteCombattante> ListeUnitesPJ = pj.GetListArmies();
        Province ChangshaProvince = pj.Localisation;
        // Most loyal armies are reached first, before later armies' actions run.
        ListeUnitesPJ = ListeUnitesPJ.OrderByDescending(item => item.loyaute).ToList();

        //Define districts
        List<ProvinceSpots> districtslist = pj.Localisation.ListeDistricts;
        ProvinceSpots targetdistrict = null;
        // A random key from 0 to 99 per district, then the first item, picks one district; an
        // empty ListeDistricts makes [0] throw.
        targetdistrict = districtslist.OrderBy(item => Random.Range(0, 100)).ToList()[0];



        // Each district has two army tokens, and both are checked so a bandit unit in either slot
        // is collected.
        foreach (ProvinceSpots ps in ChangshaProvince.ListeDistricts)
        {
            if (ps.Armee1Token.unit != null && ps.Armee1Token.unit.faction == Bandits)
            {
                Bandies.Add(ps.Armee1Token.unit);
            }
            if (ps.Armee2Token.unit != null && ps.Armee2Token.unit.faction == Bandits)
            {
                Bandies.Add(ps.Armee2Token.unit);
            }
        }

        foreach (UniteCombattante armee in ListeUnitesPJ)
        {
            // Reclaiming needs the army on a district whose owner is not allied with the army's
            // faction and holds no enemy unit, plus positive manpower.
            if (armee.provinceSpots != null && !(armee.provinceSpots.owner.CheckAlliance(armee.faction)) && !(armee.provinceSpots.TestIfEnemyUnit(armee)) && pj.Energie >= 3 && armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee, false);
            }

            // Pay goes only to unpaid soldier units at morale 4 or less, and only if Argent covers
            // calculatePay in full.
            if (armee.Soldats == true && pj.Energie >= 1 && pj.Argent >= armee.calculatePay() && armee.moral <= 4 && armee.Paid == false)
            {
                ActionsManager.manager.PayTroops(pj, armee, false);
            }

        }

        //NORTHERN EXPEDITION

        if (!targetdistrict.NorthernExpeditionPromoted && pj.Energie >= 4 && !targetdistrict.RadicalSuppression && GameSetUp.setup.Turn >= 782 && GameSetUp.setup.Turn <= 791)
        {
            // The window is turns 782 to 791 inclusive; the district must be neither promoted
            // already nor under radical suppression, and only the one random district is tried.
            ActionsManager.manager.PromoteNorthernExpedition(pj, targetdistrict, false);
        }

        //BANDIES

        if (Bandies.Count > 0 && GameSetUp.setup.Turn <= 782) //Bandies recovery in exchange of benefits of war
        {
            // Through turn 782, each bandit is pushed toward the first neighbour, checked north,
            // east, west then south, that exists, is held by neither Bandits nor Rebels, is not
            // allied with the character's faction and is playable; at most one move per bandit.
            foreach (UniteCombattante bandie in Bandies)
            {
                if (pj.Energie > 0 && pj.Argent >= 10)
                {
                    if (bandie.provinceSpots.Nord != null && bandie.provinceSpots.Nord.owner != Bandits && bandie.provinceSpots.Nord.owner != Rebels && !(bandie.provinceSpots.Nord.owner.CheckAlliance(pj.faction)) && bandie.provinceSpots.Nord.province.playable == true)
                    {
                        ActionsManager.manager.PayBanditsToMoveNorth(pj, bandie, false);
                    }
                    else if (bandie.provinceSpots.Est != null && bandie.provinceSpots.Est.owner != Bandits && bandie.provinceSpots.Est.owner != Rebels && !(bandie.provinceSpots.Est.owner.CheckAlliance(pj.faction)) && bandie.provinceSpots.Est.province.playable == true)
                    {
                        ActionsManager.manager.PayBanditsToMoveEst(pj, bandie, false);
                    }
                    else if (bandie.provinceSpots.Ouest != null && bandie.provinceSpots.Ouest.owner != Bandits && bandie.provinceSpots.Ouest.owner != Rebels && !(bandie.provinceSpots.Ouest.owner.CheckAlliance(pj.faction)) && bandie.provinceSpots.Ouest.province.playable == true)
                    {
                        ActionsManager.manager.PayBanditsToMoveWest(pj, bandie, false);
                    }
                    else if (bandie.provinceSpots.Sud != null && bandie.provinceSpots.Sud.owner != Bandits && bandie.provinceSpots.Sud.owner != Rebels && !(bandie.provinceSpots.Sud.owner.CheckAlliance(pj.faction)) && bandie.provinceSpots.Sud.province.playable == true)
                    {
                        ActionsManager.manager.PayBanditsToMoveSouth(pj, bandie, false);
                    }
                }

                // Hiring is checked per bandit, separately from the move, while the character has
                // 20 Partisans or fewer.
                if (pj.Partisans <= 20 && pj.Argent >= 5 && pj.Energie > 0)
                {
                    ActionsManager.manager.HireBanditsHenchmen(pj, bandie, false);
                }
            }

        }

        // Turn 782 falls in both windows, so on that turn a character with no armies may both pay
        // bandits to move and recruit them.
        if (ListeUnitesPJ.Count == 0 && Bandies.Count > 0 && GameSetUp.setup.Turn >= 782 && GameSetUp.setup.Turn <= 790) //Bandies recovery when PJ got no units and Northern Expedition starts
        {
            foreach (UniteCombattante bandie in Bandies)
            {
                // Cost is checked at half of calculatePay: a unit whose pay is 30 needs Argent 15.
                if (pj.Energie >= 2 && pj.Argent >= bandie.calculatePay() * 0.5)
                {
                    ActionsManager.manager.RecruitBandits(pj, bandie, false, false);
                }
            }
        }


        List<UniteCombattante> listeArmeesWupeifu = new List<UniteCombattante>();

        // Collects factionWuPeifu soldier units in the character's province with loyalty under 50,
        // positive manpower and a controller.
        foreach (UniteCombattante item in ListManager.manager.GetListArmees())
        {
            if (item.province == pj.Localisation && item.loyaute < 50 && item.manpower > 0 && item.Controller != null
             && item.Soldats == true && item.faction == factionWuPeifu)
            {
                listeArmeesWupeifu.Add(item);
            }
        }

        if (listeArmeesWupeifu.Count > 0)
        {
            // Ascending loyalty puts the least loyal unit first, and only that unit is approached.
            listeArmeesWupeifu = listeArmeesWupeifu.OrderBy(item => item.loyaute).ToList();

            UniteCombattante hq = listeArmeesWupeifu[0];

            // A switch needs loyalty 20 or less, faction relation 70, full pay and Influence 25;
            // failing that a money bribe at Argent 25, then an honour bribe at Influence 25, so at
            // most one runs.
            if (hq.loyaute <= 20 && hq.RelationsFactions[pj.faction] >= 70 && pj.Argent >= hq.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.SwitchArmySide(pj, hq, false);
            }
            else if (pj.Argent >= 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.BribeWithMoney(pj, hq, false);
            }
            else if (pj.Influence >= 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.BribeWithHonor(pj, hq, false);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
