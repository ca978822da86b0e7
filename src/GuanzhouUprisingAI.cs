/*
 * Plays one turn for a character working toward a Guangzhou uprising through associations. Resolve
 * shuffles the neighbourhood associations and then, once only, launches the uprising. The launch
 * needs the character's relation with the Guangdong committee to reach 100, Guangzhou to hold 3000
 * men or fewer for supply, and its owner not to be allied with the character. Until the relation
 * reaches 100, the character instead takes at most one committee action per turn. It then works
 * each neighbourhood that is not in shambles, spending Energie, Influence, Argent and Partisans on
 * clubs, committees, activism, unions, recruitment and party cells.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using System;
using System.Linq;

public class GuanzhouUprisingAI : MonoBehaviour
{
    public ProvinceSpots Guangzhou;

    public AssociationManager GuangdongCommittee;
    /// <summary>
    /// The list is reordered on every call, so which neighbourhood gets resources first changes
    /// from turn to turn.
    /// </summary>
    public List<AssociationManager> ListeQuartiers;
    public SetUpAssociations setup;

    /// <summary>
    /// Once set, the launch branch never runs again on this component.
    /// </summary>
    public bool uprisingDone;

    public void Resolve(PnjManager perso)
    {

        ListeQuartiers = ListeQuartiers.OrderBy(item => UnityEngine.Random.Range(1, 11)).ToList();

        if (!uprisingDone  && GuangdongCommittee.RelationsInfluenceurs[perso] >= 100 && Guangzhou.NumberOfMenOnSpotForSupply() <= 3000 && !Guangzhou.owner.CheckAlliance(perso.faction))
        {
            uprisingDone = true;
            // The uprising's faction is stored before LaunchCantonUprising is called.
            UprisingManager.manager.CantonUprisingFaction = perso.faction;
            ActionsManager.manager.LaunchCantonUprising();
        }
        else if (GuangdongCommittee.RelationsInfluenceurs[perso] < 100)
        {
            // Only the first committee action that fits is taken. The general programme comes
            // first, then the four bonus slots, each needing a relation of at least 5 and the slot
            // to hold that action. If none fits, PlanUprising runs on every third turn.
            if (GuangdongCommittee.Action1 == setup.CantonGeneralPoliticalProgram && perso.Energie >= 1 && perso.Influence >= 50)
            {
                ActionsManager.manager.CantonGeneralPoliticalProgram(perso, GuangdongCommittee);
            }
            else if (GuangdongCommittee.RelationsInfluenceurs[perso] >= 5 && GuangdongCommittee.ActionBonus1 == setup.CantonPropagandasection && perso.Energie >= 3 && perso.Influence >= 10 && perso.Partisans >= 10)
            {
                ActionsManager.manager.CantonPropagandasection(perso, GuangdongCommittee);
            }
            else if (GuangdongCommittee.RelationsInfluenceurs[perso] >= 5 && GuangdongCommittee.ActionBonus2 == setup.CantonRedFederationOfTradeUnions && perso.Energie >= 4 && perso.Influence >= 10 && perso.Partisans >= 10)
            {
                ActionsManager.manager.CantonRedFederationOfTradeUnions(perso, GuangdongCommittee);
            }
            else if (GuangdongCommittee.RelationsInfluenceurs[perso] >= 5 && GuangdongCommittee.ActionBonus3 == setup.CantonCommitteeMilitaryCommittee && perso.Energie >= 4 && perso.Influence >= 10 && perso.Partisans >= 10)
            {
                ActionsManager.manager.CantonCommitteeMilitaryCommittee(perso, GuangdongCommittee);
            }
            else if (GuangdongCommittee.RelationsInfluenceurs[perso] >= 5 && GuangdongCommittee.ActionBonus4 == setup.CantonClandestinePeasantSchools && perso.Energie >= 2 && perso.Influence >= 25)
            {
                ActionsManager.manager.CantonClandestinePeasantSchools(perso, GuangdongCommittee);
            }
            else
            {
                if (GameSetUp.setup.Turn % 3 == 0)
                {
                    ActionsManager.manager.PlanUprising(perso, GuangdongCommittee);
                }
            }

        }

        foreach (AssociationManager item in ListeQuartiers)
        {
            if (!item.InShamble)
            {
                if (item.Action1 == setup.ClubsOuvriers)
                {
                    if (perso.Energie >= 3 && perso.Argent >= 1 && perso.Influence >= 5)
                    {
                        ActionsManager.manager.ClubsOuvriers(perso, item);
                    }
                }

                if (item.ActionBonus4 == setup.DistrictsMilitaryCommitee)
                {
                    if (perso.Energie >= 3 && perso.Partisans >= 15 && perso.Influence >= 15)
                    {
                        ActionsManager.manager.DistrictsMilitaryCommitee(perso, item);
                    }
                }

                // Each neighbourhood gets at most one action from this chain, based on the
                // character's relation. At 0 or below it gets militer, and up to 50 (with 3
                // Energie) SensibilisationPolitique. Above that, CreateUnions runs if the
                // committee relation is at least 30, the Red Federation is not in the committee's
                // second bonus slot and the neighbourhood has no union yet. Otherwise, partisans
                // are recruited at relation 25 or more while Partisans is 50 or fewer.
                if (item.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 2)
                {
                    ActionsManager.manager.militer(perso, item);
                }
                else if (perso.Energie >= 3 && item.RelationsInfluenceurs[perso] <= 50)
                {
                    ActionsManager.manager.SensibilisationPolitique(perso, item);
                }
                else if (GuangdongCommittee.RelationsInfluenceurs[perso] >= 30 && GuangdongCommittee.ActionBonus2 != setup.CantonRedFederationOfTradeUnions && !item.CPPunion && perso.Energie >= 3 && perso.Influence >= 10 && perso.Partisans >= 5 && item.RelationsInfluenceurs[perso] >= 50)
                {
                    ActionsManager.manager.CreateUnions(perso, item);
                }
                else if (perso.Energie >= 1 && item.RelationsInfluenceurs[perso] >= 25 && perso.Influence >= 5 && perso.Partisans <= 50)
                {
                    ActionsManager.manager.recruterpartisanspeu(perso, item);
                }
                

                // Where the club action isn't set, a party cell is founded if the neighbourhood is
                // not on strike and either its vitalite is 40 or less or the relation is under
                // 100. The continue then skips the partisan recruitment below for that
                // neighbourhood.
                if (item.Action1 != setup.ClubsOuvriers)
                {
                    if (item.vitalite <= 40 || item.RelationsInfluenceurs[perso] < 100)
                    {
                        if (perso.Energie >= 2 && perso.Influence >= 2 && perso.Partisans >= 2 && !item.enGreve)
                        {
                            ActionsManager.manager.PartyCell(perso, item);
                            continue;
                        }
                    }
                }

                // This is a second recruitment check, so one neighbourhood can yield partisans
                // twice in a turn.
                if (perso.Energie >= 1 && item.RelationsInfluenceurs[perso] >= 25 && perso.Influence >= 5 && perso.Partisans <= 50)
                {
                    ActionsManager.manager.recruterpartisanspeu(perso, item);
                }
            }
        }

    }
}
