/*
 * Runs one turn for a character tied to the Guangxi faction. When the faction's total manpower is
 * 500 or less, it recruits a bandit unit found in a Guangxi district. It then moves, or pins and
 * plunders with, the character's first army. Finally it equips, pays and reinforces every faction
 * army in Guangxi.
 */
using System.Collections.Generic;
using UnityEngine;

public class LuRongtin1920 : MonoBehaviour
{
    public Province Guangxi;
    public FactionManager OldGuangxiClique;
    public FactionManager Bandits;
    public AIManager ai;



    void Start()
    {

    }


    public void Resolve(PnjManager pj)
    {
        if (OldGuangxiClique.CountFactionManpower() <= 500)
        {
            // Bandit units are gathered from both army slots of every district, but only the first
            // one found is recruited, for at least half its pay.
            List<UniteCombattante> ListeBandits = new List<UniteCombattante>();

            foreach (ProvinceSpots item in Guangxi.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(item.Armee1Token.unit);
                }

                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(item.Armee2Token.unit);
                }
            }

            if (ListeBandits.Count > 0 && pj.Energie >= 2 && pj.Argent >= ListeBandits[0].calculatePay() * 0.5)
            {
                ActionsManager.manager.RecruitBandits(pj, ListeBandits[0], false, false);
            }
        }

        List<UniteCombattante> Unites = pj.GetListArmies();

        if (Unites.Count > 0)
        {
            // Only the first army in the list is considered for reclaiming and for movement.
            if (Unites[0].Soldats && Unites[0].provinceSpots != null && !Unites[0].provinceSpots.owner.CheckAlliance(Unites[0].faction) &&
            !Unites[0].provinceSpots.TestIfEnemyUnit(Unites[0]) && pj.Energie >= 3 && Unites[0].manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, Unites[0], false);
            }

            ProvinceSpots Destination = null;

            UniteCombattante Unite = null;

            if (Unites.Count > 0)
            {
                Unite = Unites[0];
                // The army moves only toward a spot where it can counter an enemy; when there is
                // none, it stays put this turn.
                Destination = ai.GetDestinationContrerEnemy(Unite);
            }

            if (Destination != null && Unite != null)
            {
                if (Unite.CalculateNoMoveChances() > Unite.loyaute)
                {
                    Unite.Pinned = true;
                    Unite.Controller.Energie--;
                    // A pinned army has already cost its controller one Energie; it plunders only
                    // if the character still has some left.
                    if (pj.Energie > 0)
                    {
                        ActionsManager.manager.Plunder(pj, Unite, false);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(Unite.provinceSpots, Destination, Unite);
                }
            }
        }


        //Manage troops
        foreach (UniteCombattante unite in ListManager.manager.GetListArmees())
        {
            if (unite.province == Guangxi && unite.faction == OldGuangxiClique &&
              unite.manpower > 0 && unite.Controller != null && unite.Soldats &&
              unite.provinceSpots != null)
            {
                //give guns
                if (unite.manpower > unite.guns && unite.moral > 2 && unite.loyaute > 50 && unite.Soldats)
                {
                    // The whole faction stock is handed to this unit and the pool is zeroed, so
                    // later units in the same pass receive nothing more. The same applies to
                    // machine guns below.
                    unite.guns += OldGuangxiClique.Armes;
                    OldGuangxiClique.Armes = 0;
                }

                if (unite.manpower > 1000 && unite.loyaute > 50 && unite.moral > 2 && unite.Soldats)
                {
                    unite.mitrailleuses += OldGuangxiClique.mitrailleuses;
                    OldGuangxiClique.mitrailleuses = 0;
                }

                // Bandit units are made regular when affordable; other units are paid only when
                // unpaid and either loyalty is under 50 or morale is under 4.
                if (unite.Bandits && pj.Energie >= 1 && pj.Argent >= unite.calculatePay())
                {
                    ActionsManager.manager.TurnIntoRegular(pj, unite, false);
                }
                else if (pj.Energie > 0 && pj.Argent >= unite.calculatePay() && !unite.Paid)
                {
                    if (unite.loyaute < 50 || unite.moral < 4)
                    {
                        ActionsManager.manager.PayTroops(pj, unite, false);
                    }
                }

                // Levying continues while a unit has fewer than 8000 men and stays loyal and in
                // good morale.
                if (unite.manpower < 8000 && unite.moral > 2 && unite.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, unite, false);
                }
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
