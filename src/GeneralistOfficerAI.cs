/*
 * Plays one AI turn for a general-purpose officer character. Every fifth turn, a character with
 * under 100 Argent takes a fifth of the money held by its faction's richest member. Armies are
 * ordered by loyaute plus artillerie on even turns and at random on odd turns. Each army then goes
 * through reclaiming, a small-army levy, pay, plunder and temple actions, coolies, offensive
 * movement, a larger levy and training. A character with no armies instead looks for bandit units
 * in its location's districts and recruits those it can afford.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GeneralistOfficerAI : MonoBehaviour
{
    // References
    public AIManager ai;

    /// <summary>
    /// Compared with the faction of units in district army slots to pick out bandit units for
    /// recruitment.
    /// </summary>
    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {

        if(pj.Argent < 100 && GameSetUp.setup.Turn % 5 == 0)
        {
            // Money moves directly between the two characters rather than through ActionsManager.
            PnjManager PnjDemande = pj.faction.GetRichestFactionCharacter();

            if (PnjDemande != null && PnjDemande != pj)
            {
                // The gift is the floored 20% of the donor's money; 457 Argent gives floor(91.4) =
                // 91, and anything below 5 gives 0.
                int gift = (int)Mathf.Floor(PnjDemande.Argent * 0.2f);
                pj.Argent = pj.Argent + gift ;
                PnjDemande.Argent = PnjDemande.Argent - gift;
            }

        }


        List<UniteCombattante> armies = pj.GetListArmies();

        // L'IA organisent les unitées par loyauté
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Same ordering rule as the other officer AIs: even turns rank by loyaute plus
            // artillerie, odd turns shuffle with one random key per army.
            armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1,11)).ToList();
        }

        //Reclaiming district
        foreach (var une_armee in armies)
        {
        // The province spot is null-checked first here, before its fields are read.
        if (une_armee.provinceSpots != null && une_armee.provinceSpots.Desert == false && une_armee.provinceSpots.owner.CheckAlliance(une_armee.faction) == false && une_armee.provinceSpots.TestIfEnemyUnit(une_armee) == false && pj.Energie >= 3 && une_armee.manpower > 0)
        {
            ActionsManager.manager.ReclaimDistrict(pj, une_armee);
        }
        
        //Lever des troupes

        
        if (une_armee.Soldats == true && une_armee.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && une_armee.moral > 2 && une_armee.loyaute > 40)
        {
                // This early levy targets small armies under 2000 men, with morale above 2 and
                // loyalty above 40. The second levy below allows up to 15000 men, so a small army
                // can trigger both if pj still has the resources.
                ActionsManager.manager.LeverTroupes(pj, une_armee);
        }
        
        if (une_armee.provinceSpots != null && une_armee.Paid == false)
        {
            if (une_armee.loyaute < 50 || une_armee.moral <= 3)
            {
                // Unhappy unpaid armies are handled as in the other AIs: bandits become regulars,
                // and others are paid if pj covers calculatePay().
                if (une_armee.Bandits == true && pj.Energie >= 1 && pj.Argent >= une_armee.calculatePay())
                {
                    ActionsManager.manager.TurnIntoRegular(pj, une_armee);
                }
                else if (pj.Energie >= 1 && pj.Argent >= une_armee.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, une_armee);
                }
            }
        }

        if (une_armee.Paid == false && une_armee.provinceSpots != null)
            {
                if (une_armee.moral < 3)
                {
                    // Plunder has no energy gate; it needs only morale below 3 on an unpaid army.
                    ActionsManager.manager.Plunder(pj, une_armee);
                }
                
                if(une_armee.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        ActionsManager.manager.TornDownBuddistTemple(pj, une_armee.provinceSpots);
                    }
               
            }

        //Coolies
        if (une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 1)
        {
            // Unlike the steppe AI, coolie recruitment here does not check the terrain.
            ActionsManager.manager.RecruitCoolies(pj, une_armee);
        }
        
        /// IA
        /// ///

        if (une_armee.provinceSpots != null && une_armee.Pinned == false)
        {
            // Movement prefers an offensive target; without one, the army steps toward the
            // capital.
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(une_armee);
            // Si pas de destination alors ou vas vers la capitale
            if (destination == null)
            {
                destination = ai.GetSpotTowardCapital(une_armee.provinceSpots, une_armee);
            }

            if (destination != null && une_armee != null)
            {
                // A no-move chance above loyalty pins the army and costs its Controller one
                // energy, for example 70 against loyaute 55. A chance of 40 lets it move.
                if (une_armee.CalculateNoMoveChances() > une_armee.loyaute)
                {
                    une_armee.Pinned = true;
                    une_armee.Controller.Energie--;

                    if (une_armee.Soldats == true && pj.Energie >= 1 && une_armee.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, une_armee);
                    }

                    if (une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, une_armee);
                    }
                    
                    if (une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, une_armee);
                    }
                }
                else
                {

                    if (une_armee.coolies < une_armee.manpower && une_armee.Soldats == true && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, une_armee);
                    }

                    // Before the token is spawned, the army may recruit coolies if pj has at least
                    // 3 energy.
                    SpawnUnitsManager.manager.SpawnMovingToken(une_armee.provinceSpots, destination, une_armee);
                                
                }
            }
        }
         //Lever des troupes

        
        if (une_armee.Soldats == true && une_armee.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && une_armee.moral > 3 && une_armee.loyaute > 50)
        {
                ActionsManager.manager.LeverTroupes(pj, une_armee);
        }
        


        // Training is limited to even turns and armies with qualite below 2.
        if (une_armee.qualite < 2 && pj.Energie >= 2 && GameSetUp.setup.Turn % 2 == 0)
        {
            ActionsManager.manager.TrainTroops(pj, une_armee);
        }
    }
    // Gerer les bandits a cote si l'IA en a pas assez // Faut les recruter
    if (armies.Count <= 0)
    {
        // Both army token slots of every district in the character's location are scanned for
        // units of the Bandits faction.
        List<UniteCombattante> bandits = new List<UniteCombattante>();

        foreach(ProvinceSpots prov in pj.Localisation.ListeDistricts)
        {
            if(prov.Armee1Token.unit != null && prov.Armee1Token.unit.faction == Bandits)
            {
                bandits.Add(prov.Armee1Token.unit);
            }
            if (prov.Armee2Token.unit != null && prov.Armee2Token.unit.faction == Bandits)
            {
                bandits.Add(prov.Armee2Token.unit);
            }
            
        }

        if (bandits.Count > 0)
        {
            foreach (var une_armee in bandits)
            {
                // Bandits are recruited at half their pay; a unit with calculatePay() of 300 needs
                // 150 Argent and 2 energy.
                if(pj.Energie >= 2 && pj.Argent >= une_armee.calculatePay() * 0.5)
                {
                    ActionsManager.manager.RecruitBandits(pj, une_armee);
                }
            }
        }
    }
} /// Appelle de l'IA
}
