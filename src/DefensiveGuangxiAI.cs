/*
 * Plays a defensive turn for pj around one chosen army, arme1, and the safe districts of pj's
 * province. It first reclaims unowned spots and tops up a small arme1. A roll from 1 to 5 then
 * picks one focus: province works, intervention, movement, the bomb branch of bribes and
 * smuggling, or political sections. The flags chain forward: management leads into intervention,
 * and politics and bomb lead into movement. A starving-army sweep runs during intervention, and a
 * second reclaim pass closes the turn. Every use of arme1 is guarded, because PickArmyInList may
 * return null.
 */
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public class DefensiveGuangxiAI : MonoBehaviour
{
    public AIManager ai;

    private void Start()
    {
    }

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeArmies = pj.GetListArmies();
        UniteCombattante arme1 = ai.PickArmyInList(listeArmies);

        ai.PartProvinceControllee(pj.Localisation, pj.faction);
        // district stays null when no safe spot is listed, which blocks the management branch
        // below.
        List<ProvinceSpots> listeClaimableSpots = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots district = null;

        if (listeClaimableSpots.Count > 0)
        {
            district = ai.PickDistrictInList(listeClaimableSpots);
        }

        // These flags are read top to bottom, so a branch can only switch on one that appears
        // later.
        bool manageprovince = false;
        bool interven = false;
        bool mouvemen = false;
        bool politic = false;
        bool bomb = false;

        foreach (UniteCombattante armee in listeArmies)
        {
            // This first reclaim pass uses pj's Energie; at 3 Energie per claim, a pj with 7
            // Energie reclaims at most two spots.
            if (armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction) && !armee.provinceSpots.TestIfEnemyUnit(armee) && pj.Energie >= 3 && armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee);
            }
        }

        // Only an army under 1000 manpower gets this early levy.
        if (arme1 != null && arme1.manpower < 1000 && arme1.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
        {
            ActionsManager.manager.LeverTroupes(pj, arme1);
        }

        // Random.Range with ints excludes the upper bound, giving 1 to 5.
        int actionchance = Random.Range(1, 6);

        if (actionchance == 1)  // gestion de la province
        {
            manageprovince = true;
        }
        else if (actionchance == 2 && arme1 != null)  // intervention
        {
            interven = true;
        }
        else if (actionchance == 3 && arme1 != null)  //mouvement
        {
            mouvemen = true;
        }
        else if (actionchance == 4 && pj.Argent > 100)  // bomb
        {
            bomb = true;
        }
        else if (actionchance >= 5 && arme1 != null && !arme1.PartyAffairsSection && pj.politicalworker)
        {
            politic = true;
        }
        else
        {
            mouvemen = true;
        }

        if (manageprovince && district != null)
        {
            // At most one project per turn: roads first, then a chamber of commerce, and weights
            // and measures only once the chamber has reached 100.
            if (district.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
            {
                ActionsManager.manager.RoadBuilding(pj, district);
            }
            else if (district.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, district);
            }
            else if (district.progression_PoidsEtMesures <= 0 && district.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
            {
                ActionsManager.manager.UniformisationMesures(pj, district);
            }

            // After management, an existing arme1 also goes through intervention.
            if (arme1 != null)
            {
                interven = true;
            }
        }

        if (interven)
        {
            if (arme1 != null && arme1.manpower > 0)
            {
                // All of the faction's Armes, capped at 1000, go to arme1 regardless of how many
                // guns are missing; with Armes 2500, guns 900 and manpower 1000, guns become 1900
                // and Armes 1500.
                if (arme1.guns < arme1.manpower && pj.faction.Armes > 0)
                {
                    int assign = pj.faction.Armes;   // lui attribue toutes les armes qu'il a.
                    if (assign > 1000)
                    {
                        assign = 1000;
                    }
                    arme1.guns += assign;
                    pj.faction.Armes -= assign;

                    // Only online games send the new totals to other clients, keeping both the
                    // army's guns and the faction's Armes in step.
                    if (PhotonNetwork.IsConnected)
                    {
                        arme1.photonView.RPC("SetGuns", RpcTarget.Others, arme1.guns);
                        pj.faction.photonView.RPC("SetArmes", RpcTarget.Others, pj.faction.Armes);
                    }
                }

                // Low morale is treated by pay; only when pay is not chosen does low loyalty call
                // for TaketheSalute.
                if (arme1.Soldats && pj.Energie >= 1 && pj.Argent >= arme1.calculatePay() && arme1.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, arme1);
                } 
                else if (arme1.loyaute <= 50 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TaketheSalute(pj, arme1);
                }

                // Short of coolies, arme1 recruits twice if Energie allows; with enough coolies it
                // levies instead, up to 10000 manpower.
                if (arme1.coolies < arme1.manpower && arme1.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, arme1);

                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, arme1);
                    }
                }
                else if (arme1.Soldats && arme1.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, arme1);
                }

                if (arme1 != null && !arme1.DareToDie && arme1.Soldats && pj.Energie >= 1 && pj.Influence >= 5)
                {
                    ActionsManager.manager.DareToDie(pj, arme1);
                }
            }

            // The starving sweep covers every army of pj, not only arme1.
            MoveStarvingArmies(listeArmies);

            if (arme1 != null)
            {
                interven = true;
            }
        }

        if (politic)
        {
            // voir si activité possible comme agent politique
            if (arme1 != null && !arme1.DepartementPolitique && arme1.Soldats && pj.Energie >= 2 && pj.Influence >= 5 && pj.Partisans >= 5 && pj.politicalworker)
            {
                ActionsManager.manager.PoliticalDpt(pj, arme1);
            }
            if (arme1 != null && !arme1.PropagandaSection && arme1.Soldats && pj.Energie >= 2 && pj.Influence >= 5 && pj.Partisans >= 15 && pj.politicalworker)
            {
                ActionsManager.manager.PropagandaSection(pj, arme1);
            }
            if (arme1 != null && !arme1.AdministrativeSection && arme1.Soldats && pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 20 && pj.politicalworker)
            {
                ActionsManager.manager.AdministrationSection(pj, arme1);
            }
            if (arme1 != null && !arme1.PartyAffairsSection && arme1.Soldats && pj.Energie >= 2 && pj.Influence >= 50 && pj.Partisans >= 15 && pj.politicalworker)
            {
                ActionsManager.manager.PartyAffairsSection(pj, arme1);
            }

            if (arme1 != null && !arme1.DareToDie && arme1.Soldats && pj.Energie >= 1 && pj.Influence >= 5)
            {
                ActionsManager.manager.DareToDie(pj, arme1);
            }

            if (arme1 != null && arme1.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, arme1);
            }

            mouvemen = true;    //if no action possible, move
        }

        if (bomb)
        {
            // rallier une unité ennemie à la faction ou l'acheter
            UniteCombattante target = ai.GetLowestLoyaltyEnemyUnitInProvince(pj.Localisation, pj.faction);
            // Switching sides needs Influence 25 and Argent at least calculatePay(); failing that,
            // a 25 Argent bribe is tried.
            if (target != null && pj.Energie >= 1 && pj.Influence >= 25 && pj.Argent >= target.calculatePay())
            {
                ActionsManager.manager.SwitchArmySide(pj, target);
            }
            else if (target != null && pj.Energie >= 1 && pj.Argent >= 25)
            {
                ActionsManager.manager.BribeWithMoney(pj, target);
            }

            // tentative d'obtenir des armes
            ProvinceSpots target2 = ai.PickRandomControlledDistrictInProvince(pj.Localisation, pj.faction);
            // Smuggling needs a controlled smuggling hub and is skipped once the faction holds
            // more than 1000 Armes.
            if (target2 != null && target2.SmugglingHub && pj.Energie >= 1 && pj.Argent >= 100 && pj.faction.Armes <= 1000)
            {
                ActionsManager.manager.Smugglingrifles(pj, target2);
            }

            // quelle utilsation des 25$, acheter unité de faible loyauté afin de l'utiliser pendant un tour.
            if (target != null && target.loyaute < 40 && target.faction != pj.faction && pj.Energie >= 1 && pj.Argent >= 25)
            {
                ActionsManager.manager.BribeWithMoney(pj, target);
            }

            mouvemen = true;    //if no action possible, move
        }

        if (mouvemen && arme1 != null)
        {
            // Coolies are recruited before the move order, whatever its outcome.
            if (arme1 != null && arme1.coolies < arme1.manpower && arme1.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, arme1);
            }

            ProvinceSpots target = ai.GetDestinationOffensifSoldats(arme1);
            if (target != null)
            {
                // A failed move roll pins arme1 and charges its Controller one Energie, then turns
                // the turn into a levy if the spot can feed more troops, or into training.
                if (arme1.CalculateNoMoveChances() > arme1.loyaute)
                {
                    arme1.Pinned = true;
                    arme1.Controller.Energie--;

                    if (arme1.Soldats && arme1.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, arme1);
                    }
                    else if (arme1.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, arme1);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(arme1.provinceSpots, target, arme1);
                }
            }
            else
            {
                // With no offensive destination the army stays and builds up: each repeated check
                // rereads the current values, so the second recruit or training runs only if the
                // first left coolies or qualite still short.
                if (arme1.coolies < arme1.manpower && arme1.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, arme1);
                }

                if (arme1.coolies < arme1.manpower && arme1.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, arme1);
                }
                if (pj.Energie >= 2 && arme1.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, arme1);
                }
                if (pj.Energie >= 2 && arme1.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, arme1);
                }
            }
        }

        foreach (UniteCombattante armee in listeArmies)
        {
            // This closing reclaim pass rechecks every army after the actions above; unlike the
            // first pass, it skips armies with no manpower and charges the check against each
            // army's Controller's Energie.
            if (armee.manpower > 0 && armee.Controller != null && armee.provinceSpots != null && !armee.provinceSpots.owner.CheckAlliance(armee.faction) && !armee.provinceSpots.TestIfEnemyUnit(armee) && armee.Controller.Energie >= 3)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee);
            }
        }
    }

    /// <summary>
    /// Moves armies whose spot cannot feed them; pinned armies are skipped, so an army pinned
    /// earlier this turn stays put.
    /// </summary>
    private void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach (UniteCombattante army in listeUnites)
        {
            if (army.manpower > 0 && army.provinceSpots != null && !army.Pinned && !army.provinceSpots.SpotCanSupplyCurrentTroops() && army.Controller.Energie > 0)
            {
                // The same move roll as elsewhere: losing it pins the army for one Energie of its
                // Controller.
                if (army.CalculateNoMoveChances() > army.loyaute)
                {
                    army.Pinned = true;
                    army.Controller.Energie--;
                }
                else
                {
                    ProvinceSpots target = ai.GetBestSuppliedSpotVoisin(army.provinceSpots);
                    if (target != null)
                    {
                        // Moves only when the best-supplied neighbour still has a free army token
                        // slot; otherwise the army stays.
                        if (target.Armee1Token.unit == null || target.Armee2Token.unit == null)
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, target, army);
                        }
                    }
                }
            }
        }
    }

    private void Update()
    {
    }
}
