/*
 * Runs one faction member's turn. The member shuttles between the CantonVille and Guangdong
 * provinces, then picks actions from the game state. While a GMD-allied faction holds the
 * Guangzhou district and the GovCanton1920 government is inactive, the member may pull money and
 * partisans from other GMD members and use the Govassoc association's bonus action. Otherwise,
 * with few partisans, the member works the MechanicsCanton association. From turn 387 on, the
 * member may shadow or assassinate FactionChenJiongming members sharing its location, and once the
 * government is active or that turn is reached it may smear or confront a random member of that
 * faction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HuHanmin1920Script : MonoBehaviour
{
    /// <summary>
    /// Faction whose alliance with the Guangzhou owner selects the parliament branch, and whose
    /// members act as donors of money and partisans.
    /// </summary>
    public FactionManager GMD;
    public FactionManager FactionChenJiongming;

    public Province CantonVille;
    public Province Guangdong;

    /// <summary>
    /// District whose owner, when not null and allied with GMD, selects the parliament branch
    /// instead of the MechanicsCanton branch.
    /// </summary>
    public ProvinceSpots Guangzhou;

    public AIManager ai;

    public AssociationManager Govassoc;
    public AssociationManager MechanicsCanton;

    public GovernmentManager GovCanton1920;

    //NPC resolution method runs every turn
    public void Resolve(PnjManager pj)
    {
        //_______AI TRAVELS BACK AND FORTH TO GUANGZHOU TO PERFORM ACTIONS._____
        if (pj.Localisation == CantonVille && GovCanton1920.isActive && pj.Partisans > 25)
        {
            // Leaves CantonVille only once the government is active and partisans exceed 25. For
            // example, 30 partisans with an active government sends pj to Guangdong, while 25 does
            // not.
            ActionsManager.manager.Voyager(pj, Guangdong);
        }
        else if (pj.Localisation == Guangdong && pj.Partisans <= 5)
        {
            // Returns only when partisans drop to 5 or fewer, so with 6 to 25 partisans pj stays
            // where it is.
            ActionsManager.manager.Voyager(pj, CantonVille);
        }
        else if (pj.Localisation != CantonVille && pj.Localisation != Guangdong)
        {
            // A member anywhere else is sent back to CantonVille, since both association branches
            // below require pj.Localisation to be CantonVille.
            ActionsManager.manager.Voyager(pj, CantonVille);
        }

        //_________________ IF GMD CONTROLS GUANGZHOU AND 1920 PARLIAMENT IS NOT ACTIVE___________
        //__________AI PERFORM ACTIONS TO GET THE PARLIAMENT TO ACTIVATE--------

        if (Guangzhou.owner != null && Guangzhou.owner.CheckAlliance(GMD) && GovCanton1920.isActive == false && pj.Localisation == CantonVille)
        {

            //----- EXERT INFLUENCE OVER GMD MEMBERS ------
            if (Govassoc.RelationsInfluenceurs[pj] >= 25 && Govassoc.RelationsInfluenceurs[pj] < 100 && pj.Partisans < 10 && pj.Argent < 10)
            {
                // Entered only with relations in [25,100) and with both partisans and money under
                // 10. Each other GMD member holding more than 20 money gives 10 money, plus 10
                // partisans if it has more than 15, for 1 of pj's energy per donor. Energy is
                // rechecked per member, so with 2 energy only the first two qualifying donors
                // give. The entry thresholds are not rechecked inside the loop, so pj can end
                // above 10 money.
                foreach (var pnj in GMD.GetListSelectedFactionMembers())
                {
                    //Pass money if needed.
                    if (pnj != pj && pnj.Argent > 20 && pj.Energie > 0)
                    {
                        pj.Argent += 10;
                        pnj.Argent -= 10;
                        if (pnj.Partisans > 15)
                        {
                            pj.Partisans += 10;
                            pnj.Partisans -= 10;
                        }
                        pj.Energie -= 1;
                    }
                }
            }

            //----------- EXERT INFLUENCE OVER MPs ------------
            if (Govassoc.RelationsInfluenceurs[pj] >= 25 && Govassoc.RelationsInfluenceurs[pj] < 100 && Govassoc.ActionBonus3 == SetUpAssociations.setup.AmbushParliamentaryOpponents && pj.Energie >= 4 && pj.Partisans >= 10 && pj.Argent >= 10)
            {
                // Govassoc.ActionBonus3 decides which bonus action runs. The ambush needs 10 money
                // on top of 4 energy and 10 partisans, while the TraitorAnnihilationCorps branch
                // does not need money. Resources gained from the transfers just above count here
                // in the same call.
                ActionsManager.manager.AmbushParliamentaryOpponents(pj, Govassoc);
            }
            else if (Govassoc.RelationsInfluenceurs[pj] >= 25 && Govassoc.RelationsInfluenceurs[pj] < 100 && Govassoc.ActionBonus3 == SetUpAssociations.setup.TraitorAnnihilationCorps && pj.Energie >= 4 && pj.Partisans >= 10)
            {
                ActionsManager.manager.TraitorAnnihilationCorps(pj, Govassoc);
            }
        }
        else if (pj.Localisation == CantonVille && pj.Partisans < 10)
        {

            //-------- IF THE GMD DOES NOT CONTROL GUANGZHOU 
            //---------- MOBILIZE TO WORK AROUND YOUTH UNION INFLUENCE------------
            if (MechanicsCanton.RelationsInfluenceurs[pj] < 25 && pj.Energie >= 3)
            {
                // Reached when the first branch fails because Guangzhou is unowned, not
                // GMD-allied, or the government is already active, while pj is in CantonVille with
                // under 10 partisans. Below 25 relations both outreach actions can run in the same
                // turn if energy allows.
                ActionsManager.manager.SensibilisationPolitique(pj, MechanicsCanton);
            }

            if (MechanicsCanton.RelationsInfluenceurs[pj] < 25 && pj.Energie >= 1)
            {
                ActionsManager.manager.dazibao(pj, MechanicsCanton);
            }

            if (MechanicsCanton.RelationsInfluenceurs[pj] >= 25 && MechanicsCanton.GMDunion == false && pj.Energie >= 3 && pj.Influence >= 10 && pj.Partisans >= 5)
            {
                // Union creation needs relations of at least 25 and happens only while
                // MechanicsCanton.GMDunion is false. Recruiting below can follow in the same turn.
                ActionsManager.manager.CreateUnions(pj, MechanicsCanton);
            }

            if (MechanicsCanton.RelationsInfluenceurs[pj] >= 25 && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans < 25)
            {
                ActionsManager.manager.recruterpartisanspeu(pj, MechanicsCanton);
            }
        }


        //_________AI STARTS TO FOCUS ON ATTACKING CHEN JIONGMING AND HIS MEN__________
        //_____________ WHEN THE 1920 EXPEDITION STARTS_______________
        if (GameSetUp.setup.Turn >= 387)
        {
            // From turn 387 on, this collects FactionChenJiongming members at pj's location,
            // excluding the one whose nom is "ChenJiongming". They are then sorted by pj's
            // IntelligencePJs value, highest first, so the best-known member becomes the target.
            List<PnjManager> lesPersoEnnemis = new List<PnjManager>();
            foreach (var item in FactionChenJiongming.GetListSelectedFactionMembers())
            {
                if (item.Localisation == pj.Localisation && item.nom != "ChenJiongming") { lesPersoEnnemis.Add(item); }
            }
            lesPersoEnnemis = lesPersoEnnemis.OrderByDescending(pnj => pj.IntelligencePJs[pnj]).ToList();

            //Shadow, Assassinate
            if (lesPersoEnnemis.Count > 0)
            {
                PnjManager target = lesPersoEnnemis[0];
                // Intelligence below 70 leads to Shadow and 70 or more to Assassinate. For
                // example, 65 shadows, while 70 with 4 energy and 5 partisans assassinates.
                if (pj.IntelligencePJs[target] < 70 && pj.Energie > 0 && pj.Partisans >= 3) { ActionsManager.manager.Shadow(pj, target); }
                if (pj.IntelligencePJs[target] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5) { ActionsManager.manager.Assassinate(pj, target); }
            }
        }

        // ------ RADICAL STRATEGIES AGAINST CHEN JIONGMING AND HIS MEN -----

        List<PnjManager> lesPersos = FactionChenJiongming.GetListSelectedFactionMembers();
        //--------Create a list of the men of the faction
        lesPersos = lesPersos.OrderByDescending(item => UnityEngine.Random.Range(0, 100)).ToList();
        //--------Sorting the list--------

        //-----SMEAR CAMPAIGN-----
        if (lesPersos.Count > 0)
        {
            // lesPersos keeps every member, the leader included. Sorting by a random key, which
            // OrderByDescending computes once per element, shuffles the list, so lesPersos[0] is a
            // random member.
            if (GovCanton1920.isActive || GameSetUp.setup.Turn >= 387)
            {
                if (pj.Energie >= 3 && pj.Partisans >= 5)
                {
                    // The smear takes priority and ends the turn. The confrontation runs only when
                    // the smear fails for lack of partisans and pj has 10 influence instead.
                    ActionsManager.manager.SmearCampaign(pj, lesPersos[0]);
                    return;
                }
                else if (pj.Energie >= 3 && pj.Influence >= 10)
                {
                    ActionsManager.manager.IdeologicalConfrontation(pj, lesPersos[0]);
                }
            }
        }
    }
}
