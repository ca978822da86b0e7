/*
 * Chooses actions for a union organiser each time Resolve is called with that character. The
 * association list is reshuffled and its first entry becomes the turn's focus. The character works
 * inside that association only while it is alive, strike damages stay under 550 and the committee
 * held by SetUpAssociations.setup is on strike. Inside it, which actions are open depends on which
 * action object sits in the association's ActionBonus slots. Otherwise the character heads for
 * Canton and, from turn 739, works in the strike committee field. Every action goes through
 * ActionsManager.manager with false last, guarded by Energie, Influence, Partisans, Armes or
 * Argent and by relation values.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GMD_HongKong_Unionist : MonoBehaviour
{

    /// <summary>
    /// Reordered and reassigned on every Resolve call; an empty list makes the [0] read throw.
    /// </summary>
    public List<AssociationManager> ListAssocs;
    public FactionManager Communists;

    /// <summary>
    /// These GameObject fields are only compared by reference against an association's ActionBonus
    /// and Action0 slots, to tell which special actions it offers.
    /// </summary>
    public GameObject SendDelegatesGuangzhou;
    public GameObject TerrorizeReluctantWorkers;

    public GameObject CultivateTriadsLinks;

    public GameObject OrganizeStrikersAccomodation;

    public GameObject TemporaryStrikeCommittee;
    public GameObject CommitteeSecretariat;
    public GameObject FinanceCommittee;
    public GameObject OrganizedArmedPicketCorps;

    /// <summary>
    /// Destination whenever the shuffled association is not worked on.
    /// </summary>
    public Province Canton;

    /// <summary>
    /// The else path works on this field, while the entry test reads the strike flag from
    /// SetUpAssociations.setup instead.
    /// </summary>
    public AssociationManager GuangzhouHongkongStrikeCommittee;

    /// <summary>
    /// Used only to recruit partisans while the character has fewer than 5.
    /// </summary>
    public AssociationManager MechanicsCanton;

    public FactionManager GMD;

    public void Resolve(PnjManager pj)
    {
        // OrderBy with a random key from 1 to 10 shuffles the list; ties are common with ten key
        // values, and since OrderBy is stable, tied items keep their prior relative order, which
        // the reassignment carries into the next call.
        ListAssocs = ListAssocs.OrderBy(item => Random.Range(1, 11)).ToList();

        AssociationManager firstassoc = ListAssocs[0];

        // The damage ceiling and strike flag decide the whole turn: below 550 during the strike,
        // effort goes to the shuffled association; otherwise to Canton and the strike committee.
        if (firstassoc.vitalite > 0 && VictoryManager.manager.HongKongStrikeDamages < 550 && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve == true)
        {
            // SendDelegatesGuangzhou may sit in slot 9 or slot 7, so both are checked.
            if (firstassoc.ActionBonus9 == SendDelegatesGuangzhou || firstassoc.ActionBonus7 == SendDelegatesGuangzhou)
            {
                if (firstassoc.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Influence >= 25 )
                {
                    ActionsManager.manager.SendDelegatesGuangzhou(pj, firstassoc, false);
                    Debug.Log("<color=red>SEND DELEGATE</color>");
                }          
            }

            if (firstassoc.ActionBonus10 == TerrorizeReluctantWorkers)
            {
                if (firstassoc.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Partisans >= 5 && pj.Armes > 0 )
                {
                    ActionsManager.manager.TerrorizeReluctantWorkers(pj, firstassoc, false);
                }
            }

            // When slot 7 holds the boardinghouse action, accommodation is preferred and
            // assassination is the fallback; otherwise the same assassination test runs through
            // the else branch, so it is reached on either path.
            if(firstassoc.ActionBonus7 == OrganizeStrikersAccomodation ) //Boardinghouses
            {
                if (firstassoc.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 3 && pj.Partisans >= 10 && pj.Argent >= 10 )
                {
                    ActionsManager.manager.OrganizeStrikersAccomodation(pj, firstassoc, false);
                }
                else if ((firstassoc.GetFactionMaxRelation(Communists) > 50) && firstassoc.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 2 && pj.Partisans >= 2 && pj.Armes > 0)
                {
                    ActionsManager.manager.AssassinateHostileUnionBosses(pj, firstassoc, false );
                }
            }
            else if ((firstassoc.GetFactionMaxRelation(Communists) > 50) && firstassoc.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 2 && pj.Partisans >= 2 && pj.Armes > 0)
            {
                ActionsManager.manager.AssassinateHostileUnionBosses(pj, firstassoc, false );
            }

            // A party cell is founded only where none exists, at a relation as low as 5.
            if(!firstassoc.CPPcell && firstassoc.RelationsInfluenceurs[pj] >= 5 && pj.Energie >= 2 && pj.Partisans >= 2)
            {
                ActionsManager.manager.PartyCell(pj, firstassoc, false);
            }

            if (firstassoc.ActionBonus1 == CultivateTriadsLinks && firstassoc.vitalite > 30 && pj.Energie >= 3 && pj.Influence >= 15)
            {
                ActionsManager.manager.CultivateTriadsLinks(pj, firstassoc, false);
            }

            // A relation of 0 or less also meets the next test's bound of 5, so with enough
            // Energie and 5 Partisans both CanvassBoardingHouses and SpreadingBranches may run in
            // one call.
            if (firstassoc.RelationsInfluenceurs[pj] <= 0 && pj.Energie >= 3)
            {
                ActionsManager.manager.CanvassBoardingHouses(pj, firstassoc, false);
            }
            

            // SpreadingBranches covers relation up to 5 when Partisans allow; otherwise
            // SensibilisationPolitique takes any relation below 100, low relations included.
            if (firstassoc.RelationsInfluenceurs[pj] <= 5 && pj.Energie >= 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.SpreadingBranches(pj, firstassoc, false);
            }
            else if (firstassoc.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 3)
            {
                ActionsManager.manager.SensibilisationPolitique(pj, firstassoc, false);
            }
        }
        else
        {
            // Travel is tried on every such turn the character is outside Canton, with no Energie
            // test here.
            if(pj.Localisation != Canton)
            {
                ActionsManager.manager.Voyager(pj, Canton, false);
            }

            //Hong Kong Strike Committee
            if (GameSetUp.setup.Turn >= 739 && GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.enGreve == true)
            {
                if (GuangzhouHongkongStrikeCommittee.Action0 == TemporaryStrikeCommittee && pj.Energie >= 4 && pj.Influence >= 15)
                {
                    ActionsManager.manager.TemporaryStrikeCommittee(pj, GuangzhouHongkongStrikeCommittee, false);
                }

                // Everything inside needs a positive relation first; at 0 or below, only
                // TemporaryStrikeCommittee above and the final militer are open.
                if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] > 0)
                {
                    if (GuangzhouHongkongStrikeCommittee.vitalite >= 50 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0)
                    {
                        ActionsManager.manager.GiantStrikeMeeting(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    // The two entrisme checks differ only in the vitality floor, so above 90
                    // entrisme can run twice in one call, and above 15 but not above 90 once.
                    if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 25 && pj.Energie >= 1 && pj.Partisans >= 1 && GuangzhouHongkongStrikeCommittee.vitalite > 15)
                    {
                        ActionsManager.manager.entrisme(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 25 && pj.Energie >= 1 && pj.Partisans >= 1 && GuangzhouHongkongStrikeCommittee.vitalite > 90)
                    {
                        ActionsManager.manager.entrisme(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (MechanicsCanton.RelationsInfluenceurs[pj] > 25 && pj.Energie > 0 && pj.Influence > 5 && pj.Partisans < 5)
                    {
                        ActionsManager.manager.recruterpartisanspeu(pj, MechanicsCanton, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] > 50 && pj.Energie > 0 && pj.Influence > 5)
                    {
                        ActionsManager.manager.Radicaliser(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 25 && pj.Energie >= 3)
                    {
                        ActionsManager.manager.militer(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    // The four slot-based actions below share an Influence floor of 75, and the
                    // last two also need relation 75.
                    if (GuangzhouHongkongStrikeCommittee.ActionBonus1 == CommitteeSecretariat && pj.Energie >= 1 && pj.Influence >= 75)
                    {
                        ActionsManager.manager.CommitteeSecretariat(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.ActionBonus2 == OrganizeStrikersAccomodation && pj.Energie >= 1 && pj.Influence >= 75)
                    {
                        ActionsManager.manager.OrganizeStrikersAccomodation(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.ActionBonus7 == FinanceCommittee && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 1 && pj.Influence >= 75)
                    {
                        ActionsManager.manager.FinanceCommittee(pj, GuangzhouHongkongStrikeCommittee, false);
                    }

                    if (GuangzhouHongkongStrikeCommittee.ActionBonus8 == OrganizedArmedPicketCorps && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 1 && pj.Influence >= 75)
                    {
                        ActionsManager.manager.OrganizedArmedPicketCorps(pj, GuangzhouHongkongStrikeCommittee, false);
                    }


                    // Needs the GMD's best relation with the committee above 50, vitality 50, and
                    // 15 each of Partisans and Influence.
                    if (GuangzhouHongkongStrikeCommittee.vitalite >= 50 && GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(GMD) > 50 && pj.Energie > 0 && pj.Partisans >= 15 && pj.Influence >= 15)
                    {
                        ActionsManager.manager.StrikeCommitteeBureaucracy(pj, GuangzhouHongkongStrikeCommittee, false);
                    }
                }
            }

            //Guangzhou Hong Kong Strike Committee
            if (GameSetUp.setup.Turn >= 739 && GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 3)
            {
                // Apart from TemporaryStrikeCommittee, this is the only committee action open at
                // relation 0 or below; for a positive relation under 25 it follows the inner
                // militer, so up to two calls run.
                ActionsManager.manager.militer(pj, GuangzhouHongkongStrikeCommittee, false);
            }
        }
        
    }
}
