/*
 * Resolves one AI trade unionist's turn in Canton through a fixed series of ActionsManager calls
 * against three associations assigned in the inspector: the Guangzhou-Hongkong strike committee,
 * MechanicsCanton and ShameenConcessions. Strike committee actions run from turn 739 on, and only
 * while that committee has vitality. Many of those actions are offered only when a given
 * GameObject sits in one of the committee's action slots, compared by reference. The other two
 * associations are pushed toward relation 100 and then used for delegates and party cells.
 * Political workers finish by smearing a GMD union figure in Canton. The class changes none of its
 * own fields, so nothing carries over between calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class CCP_UnionCanton1925 : MonoBehaviour
{
    public AssociationManager GuangzhouHongkongStrikeCommittee, MechanicsCanton, ShameenConcessions;


    public FactionManager GMD;


    /// <summary>
    /// Each GameObject is compared by reference with an association's Action or ActionBonus slot to
    /// tell whether that action is currently on offer.
    /// </summary>
    public GameObject TemporaryStrikeCommittee, CommitteeSecretariat, OrganizeStrikersAccomodation, FinanceCommittee, OrganizedArmedPicketCorps, SendDelegatesGuangzhou;
    public Province Canton;

    // Use this for initialization
    void Start()
    {

    }

    public void Resolve(PnjManager pj)
    {
        if (GameSetUp.setup.Turn >= 739 && GuangzhouHongkongStrikeCommittee.vitalite > 0)
        {

            if (GuangzhouHongkongStrikeCommittee.Action0 == TemporaryStrikeCommittee && pj.Energie >= 4 && pj.Influence >= 15)
            {
                ActionsManager.manager.TemporaryStrikeCommittee(pj, GuangzhouHongkongStrikeCommittee, false);
            }
            // Everything in this block needs a relation above 0 with the committee. At 0 or below,
            // only the temporary committee above and the militer call near the end are tried.
            if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] > 0)
            {
                // Militating here fills the range from just above 0 to under 5.
                if (GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 5 && pj.Energie >= 3)
                {
                    ActionsManager.manager.militer(pj, GuangzhouHongkongStrikeCommittee, false);
                }
                // Secretariat and accommodation need Influence 75 but no relation floor beyond the
                // outer one; finance and armed pickets below also need relation 75.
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

                // Bureaucracy is pursued only when the committee has vitality of 50 or more and
                // GMD holds a relation above 50 with it.
                if (GuangzhouHongkongStrikeCommittee.vitalite >= 50 && GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(GMD) > 50 && pj.Energie > 0 && pj.Partisans >= 15 && pj.Influence >= 15)
                {
                    ActionsManager.manager.StrikeCommitteeBureaucracy(pj, GuangzhouHongkongStrikeCommittee, false);

                }

                if (GuangzhouHongkongStrikeCommittee.vitalite >= 50 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0)
                {
                    ActionsManager.manager.GiantStrikeMeeting(pj, GuangzhouHongkongStrikeCommittee, false);

                }
            }
        }

        //Envoyer délégués
        if (MechanicsCanton.ActionBonus9 == SendDelegatesGuangzhou && MechanicsCanton.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Influence >= 25)
        {
            ActionsManager.manager.SendDelegatesGuangzhou(pj, MechanicsCanton, false);
        }

        //Implanter Cellules
        if (MechanicsCanton.CPPcell == false && MechanicsCanton.RelationsInfluenceurs[pj] > 0 && pj.Energie >= 2 && pj.Partisans >= 2)
        {
            // Needs only a positive relation. CPPcell is read here but not set.
            ActionsManager.manager.PartyCell(pj, MechanicsCanton, false);
        }

        if (ShameenConcessions.ActionBonus9 == SendDelegatesGuangzhou && ShameenConcessions.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Influence >= 25)
        {
            ActionsManager.manager.SendDelegatesGuangzhou(pj, ShameenConcessions, false);
        }

        //Implanter Cellules
        if (ShameenConcessions.CPPcell == false && ShameenConcessions.RelationsInfluenceurs[pj] > 0 && pj.Energie >= 2 && pj.Partisans >= 2)
        {
            ActionsManager.manager.PartyCell(pj, ShameenConcessions, false);
        }

        //Subvertir CPM
        if (MechanicsCanton.RelationsInfluenceurs[pj] < 100)
        {
            // From 50 to 99 the character presses demands; below 50 it raises awareness instead.
            // At 100 neither runs, which leaves Energie for later steps.
            if (MechanicsCanton.RelationsInfluenceurs[pj] >= 50 && pj.Energie > 0 && pj.Influence >= 10)
            {
                ActionsManager.manager.PorterRevendications(pj, MechanicsCanton, false);
            }
            else if (pj.Energie >= 3)
            {
                ActionsManager.manager.SensibilisationPolitique(pj, MechanicsCanton, false);
            }
        }
        //Subvertir CSC
        if (ShameenConcessions.RelationsInfluenceurs[pj] < 100)
        {
            if (ShameenConcessions.RelationsInfluenceurs[pj] >= 50 && pj.Energie > 0 && pj.Influence >= 10)
            {
                ActionsManager.manager.PorterRevendications(pj, ShameenConcessions, false);
            }
            else if (pj.Energie >= 3)
            {
                ActionsManager.manager.SensibilisationPolitique(pj, ShameenConcessions, false);
            }
        }
        // Runs after the slot actions, so with Energie 3 or more left it keeps working on the
        // committee until relation reaches 100, once per call.
        if (GameSetUp.setup.Turn >= 739 && GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 3)
        {
            // subversion
            ActionsManager.manager.militer(pj, GuangzhouHongkongStrikeCommittee, false);
        }

        //Ouvriers politiques : Smear campaign contre GMD ldrs
        if (pj.politicalworker && pj.Energie > 0)
        {
            List<PnjManager> listTargets = new List<PnjManager>();
            foreach (PnjManager item in GMD.GetListFactionMembersInProvince(Canton))
            {
                if (item.unionist || item.politicalworker)
                {
                    listTargets.Add(item);
                }
            }
            // GMD unionists and political workers in Canton are ranked by their relation with
            // MechanicsCanton, not with the strike committee.
            listTargets = listTargets.OrderByDescending(item => MechanicsCanton.RelationsInfluenceurs[item]).ToList();

            // Unlike CCP_Political1925 there is no ideological fallback here; without 5 Partisans
            // nothing is attempted.
            if (listTargets.Count > 0 && pj.Energie >= 3 && pj.Partisans >= 5)
            {
                ActionsManager.manager.SmearCampaign(pj, listTargets[0], false);
            }
        }




    }

    // Update is called once per frame
    void Update()
    {

    }
}
