/*
 * Chooses, in one call, which political actions an AI-controlled character takes in Canton. It
 * walks a fixed sequence of checks and calls an ActionsManager method for each check that passes.
 * Resolve reads the turn from GameSetUp, the character's Energie, Influence, Partisans and Argent,
 * and relations held by the associations and the faction assigned in the inspector. It then moves
 * through an anti-British protest, resource transfers to the DengZhongxia character, attacks on
 * GMD members, and student organising at SunYatSenUniversity. The two student flags persist on the
 * component, so those one-off actions fire once per instance, and the journal only after the
 * union. Later checks read Energie again, so actions earlier in the sequence take priority when it
 * runs short.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Photon.Pun;
using TMPro;

public class CCP_Political1925 : MonoBehaviour
{
    public FactionManager GMD;
    public AssociationManager StrikeCommittee;
    public AssociationManager SunYatSenUniversity;
    public Province Canton;
    /// <summary>
    /// Set by Resolve right after the matching student action is issued, without checking any
    /// result; nothing in this class clears them.
    /// </summary>
    public bool StudentUnionCreated, StudentJournal;

    public GameObject SendDelegate;
    /// <summary>
    /// Resolve reassigns this field to a re-sorted copy, so its order carries over between calls.
    /// On the protest turns it must hold at least one association, since element 0 is read.
    /// </summary>
    public List<AssociationManager> listAssocsCanton;

    // Use this for initialization
    void Start()
    {

    }

    public void Resolve(PnjManager pj)
    {
        List<PnjManager> listTargets = new List<PnjManager>();
        //20 et 21 novembre 1925 ==> 737 et 738
        if (GameSetUp.setup.Turn == 737 || GameSetUp.setup.Turn == 738)
        {
            // Sorting by descending max relation with pj's faction puts the most favourable
            // association first; for relations 30, 70 and 55 the 70 one is picked and passes the
            // 50 threshold.
            listAssocsCanton = listAssocsCanton.OrderByDescending(item => item.GetFactionMaxRelation(pj.faction)).ToList();
            //Si il y a une relation positive avec les autonomistes : manif anti Britannique
            if (listAssocsCanton[0].GetFactionMaxRelation(pj.faction) >= 50 && pj.Energie > 0)
            {
                ActionsManager.manager.AntiBritishProtest(pj, listAssocsCanton[0], false);
            }
        }

        //Si grève en cours : transférer ressources à Deng Zhongxia
        if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && SetUpAssociations.setup.DengZhongxia.isDead == false && SetUpAssociations.setup.DengZhongxia.HorsJeu == false && pj.Energie > 0)
        {
            // Influence moves all at once, not in steps. With pj.Influence at 12 the receiver
            // gains 12 and pj drops to 0; at 5 or below nothing moves.
            if (pj.Influence > 5)
            {
                SetUpAssociations.setup.DengZhongxia.Influence = SetUpAssociations.setup.DengZhongxia.Influence + pj.Influence;
                pj.Influence = 0;
            }
            // Partisans and money move in blocks of 10, and only while the receiver holds under
            // 50, so one call can lift the receiver to 59 at most (49 + 10).
            if (pj.Partisans >= 10 && pj.Energie > 0 && SetUpAssociations.setup.DengZhongxia.Partisans < 50)
            {
                pj.Partisans = pj.Partisans - 10;
                SetUpAssociations.setup.DengZhongxia.Partisans = SetUpAssociations.setup.DengZhongxia.Partisans + 10;
            }
            if (pj.Argent >= 10 && pj.Energie > 0 && SetUpAssociations.setup.DengZhongxia.Argent < 50)
            {
                pj.Argent = pj.Argent - 10;
                SetUpAssociations.setup.DengZhongxia.Argent = SetUpAssociations.setup.DengZhongxia.Argent + 10;
            }
            // The transfer block costs one Energie however many of the three transfers actually
            // happened.
            pj.Energie = pj.Energie - 1;
        }

        // When the strike committee leans toward GMD (max relation above 50) and still has
        // vitality, a GMD unionist or political worker in Canton is attacked.
        if (StrikeCommittee.GetFactionMaxRelation(GMD) > 50 && StrikeCommittee.vitalite > 0)
        {
            listTargets = new List<PnjManager>();
            foreach (PnjManager item in GMD.GetListFactionMembersInProvince(Canton))
            {
                if (item.unionist || item.politicalworker)
                {
                    listTargets.Add(item);
                }
            }
            // The candidate with the highest relation to the strike committee comes first, so the
            // attack hits the GMD member with most sway there.
            listTargets = listTargets.OrderByDescending(item => StrikeCommittee.RelationsInfluenceurs[item]).ToList();

            if (listTargets.Count > 0)
            {
                // A smear campaign is preferred when Partisans allow it. Ideological confrontation
                // is the fallback and needs Influence instead. Only one of the two is tried, and
                // only on the top target.
                if (pj.Energie >= 3 && pj.Partisans >= 5)
                {
                    ActionsManager.manager.SmearCampaign(pj, listTargets[0], false);
                }

                else if (pj.Energie >= 3 && pj.Influence >= 10)
                {
                    ActionsManager.manager.IdeologicalConfrontation(pj, listTargets[0], false);
                }
            }

        }
        // Militates only while committee vitality is above 1 and below 50.
        if (StrikeCommittee.vitalite > 1 && StrikeCommittee.vitalite < 50 && pj.Energie >= 3)
        {
            ActionsManager.manager.militer(pj, StrikeCommittee, false);
        }
        //GMD : Smear campaign contre gouvernment members
        listTargets = new List<PnjManager>();
        // Second target pool: selected GMD members flagged Right, ranked by the number of
        // government posts they hold, so the holder of the most posts is targeted.
        foreach (PnjManager item in GMD.GetListSelectedFactionMembers())
        {
            if (item.Right)
            {
                listTargets.Add(item);
            }
        }
        listTargets = listTargets.OrderByDescending(item => item.CountGovernmentPosts()).ToList();

        if (listTargets.Count > 0)
        {
            if (pj.Energie >= 3 && pj.Partisans >= 5)
            {
                ActionsManager.manager.SmearCampaign(pj, listTargets[0], false);
            }

            else if (pj.Energie >= 3 && pj.Influence >= 10)
            {
                ActionsManager.manager.IdeologicalConfrontation(pj, listTargets[0], false);
            }
        }

        // Militating needs a foothold of relation 5 and stops once university vitality reaches 50.
        if (SunYatSenUniversity.RelationsInfluenceurs[pj] >= 5 && SunYatSenUniversity.vitalite < 50 && pj.Energie >= 3)
        {
            ActionsManager.manager.militer(pj, SunYatSenUniversity, false);
        }
        // The union is created once; the flag is set after the call whatever happened inside it.
        if (!StudentUnionCreated && SunYatSenUniversity.RelationsInfluenceurs[pj] >= 5 && pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5)
        {
            ActionsManager.manager.CreateStudentsUnion(pj, SunYatSenUniversity, false);
            StudentUnionCreated = true;
        }
        // Because the union flag is set just above, the journal can follow in the same call if
        // resources remain.
        if (StudentUnionCreated && !StudentJournal && SunYatSenUniversity.RelationsInfluenceurs[pj] >= 5 && pj.Energie >= 2 && pj.Argent >= 2 && pj.Influence >= 2)
        {
            ActionsManager.manager.StudentJournal(pj, SunYatSenUniversity, false);
            StudentJournal = true;
        }
        // Awareness raising continues until relation reaches 100, which is also the floor for
        // sending delegates below.
        if (SunYatSenUniversity.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 3 && SunYatSenUniversity.vitalite > 0)
        {
            ActionsManager.manager.SensibilisationPolitique(pj, SunYatSenUniversity, false);
        }
        // ActionBonus9 is compared by reference with SendDelegate, so delegates are sent only
        // while that exact GameObject fills the slot.
        if (SunYatSenUniversity.RelationsInfluenceurs[pj] >= 100 && SunYatSenUniversity.ActionBonus9 == SendDelegate && pj.Energie >= 1 && pj.Influence >= 25)
        {
            ActionsManager.manager.SendDelegatesGuangzhou(pj, SunYatSenUniversity, false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
