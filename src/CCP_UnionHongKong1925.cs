/*
 * Chooses one Hong Kong association per call and runs a chain of ActionsManager actions on it for
 * an AI union character, plus a separate track on SmallSociety. Resolve reorders ListAssocs in
 * place on each call, normally by descending relation with pj. When pj lacks Influence and the
 * current head already has relation 100, it sorts by ascending relation with random tie breaks
 * instead. Associations that sent delegates or were terrorized may be removed from ListAssocs, and
 * that removal persists, shrinking the pool for later calls. ListAssocs must hold at least one
 * entry, since element 0 is read before any other check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class CCP_UnionHongKong1925 : MonoBehaviour
{
    public List<AssociationManager> ListAssocs;
    public AssociationManager SmallSociety;

    public FactionManager GMD;
    public GameObject SendDelegatesGuangzhou, TerrorizeReluctantWorkers, CultivateTriadsLinks, OrganizeStrikersAccomodation;



    public void Resolve(PnjManager pj)
    {
        Debug.Log("******   " + pj + " energie " + pj.Energie);

        // ListAssocs[0] is the head left by the previous call's sort. For example, Influence 20
        // with that head at 100 gives the ascending sort, which brings the weakest relation to the
        // front.
        if (pj.Influence < 25 && ListAssocs[0].RelationsInfluenceurs[pj] >= 100)
        {
            // ThenBy draws one Random.Range(1, 11) key, from 1 to 10, per element, so associations
            // with equal relations come out in shuffled order.
            ListAssocs = ListAssocs.OrderBy(item => item.RelationsInfluenceurs[pj]).ThenBy(item => UnityEngine.Random.Range(1, 11)).ToList();
        }
        else
        {
            ListAssocs = ListAssocs.OrderByDescending(item => item.RelationsInfluenceurs[pj]).ToList();
        }
        // calledAssoc stays fixed for the rest of the call even if it is removed from ListAssocs
        // below.
        AssociationManager calledAssoc = ListAssocs[0];
        Debug.Log("<color=red>" + calledAssoc + "</color> Relation: " + calledAssoc.RelationsInfluenceurs[pj]);

        //Implanter une société secrète proche des CCP
        if (SmallSociety.vitalite > 0)
        {
            // Founding is tried at relation 0 or less, militating continues up to relation 5, and
            // the workshop needs relation 5 with no workshop yet.
            if (SmallSociety.RelationsInfluenceurs[pj] <= 0 && pj.Energie >= 3 && pj.Partisans >= 3 && pj.Influence >= 25)
            {
                ActionsManager.manager.FoundAssociation(pj, SmallSociety, false);
            }
            if (SmallSociety.RelationsInfluenceurs[pj] <= 5 && pj.Energie >= 3)
            {
                ActionsManager.manager.militer(pj, SmallSociety, false);
            }
            if (SmallSociety.RelationsInfluenceurs[pj] >= 5 && SmallSociety.ExplosiveWorkshop == false && pj.Energie >= 4 && pj.Argent >= 10)
            {
                ActionsManager.manager.ExplosiveWorkshopHongKong(pj, SmallSociety, false);
            }
        }

        // Random.Range(1, 101) yields 1 to 100, so the < 50 removal checks pass on 49 rolls in
        // 100.
        int randomAction = UnityEngine.Random.Range(1, 101);
        if (calledAssoc.vitalite > 0)
        {
            Debug.Log("<color=red>Action" + calledAssoc + "</color> Vitalité: " + calledAssoc.vitalite);
            //Envoyer délégués Canton

            if (calledAssoc.ActionBonus9 == SendDelegatesGuangzhou || calledAssoc.ActionBonus7 == SendDelegatesGuangzhou)
            {
                if (calledAssoc.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Influence >= 25)
                {
                    ActionsManager.manager.SendDelegatesGuangzhou(pj, calledAssoc, false);
                    if (randomAction < 50)
                    {
                        ListAssocs.Remove(calledAssoc);
                    }
                    Debug.Log("<color=red>SEND DELEGATES" + calledAssoc + "</color> Relation: " + calledAssoc.RelationsInfluenceurs[pj]);
                }
            }

            // Needs relation 100 and at least one unit of Armes.
            if (calledAssoc.ActionBonus10 == TerrorizeReluctantWorkers && calledAssoc.RelationsInfluenceurs[pj] >= 100 && pj.Energie > 0 && pj.Partisans >= 5 && pj.Armes > 0)
            {
                ActionsManager.manager.TerrorizeReluctantWorkers(pj, calledAssoc, false);
                if (randomAction < 50)
                {
                    ListAssocs.Remove(calledAssoc);
                }
            }

            if (calledAssoc.ActionBonus7 == OrganizeStrikersAccomodation && calledAssoc.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 3 && pj.Partisans >= 10 && pj.Argent >= 10)
            {
                ActionsManager.manager.OrganizeStrikersAccomodation(pj, calledAssoc, false);
            }

            //Assassiner chefs syndicats pro GMD
            if (calledAssoc.GetFactionMaxRelation(GMD) > 50 && calledAssoc.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 2 && pj.Partisans >= 2 && pj.Armes > 0)
            {
                ActionsManager.manager.AssassinateHostileUnionBosses(pj, calledAssoc, false);
            }

            //Implanter Cellules
            if (calledAssoc.CPPcell == false && calledAssoc.RelationsInfluenceurs[pj] >= 5 && pj.Energie >= 2 && pj.Partisans >= 2)
            {
                ActionsManager.manager.PartyCell(pj, calledAssoc, false);
            }

            //soulever les Triads
            if (calledAssoc.ActionBonus1 == CultivateTriadsLinks && calledAssoc.vitalite > 30 && pj.Energie >= 3 && pj.Influence >= 15)
            {
                ActionsManager.manager.CultivateTriadsLinks(pj, calledAssoc, false);
            }

            //Toucher membres généraux
            if (calledAssoc.RelationsInfluenceurs[pj] <= 0 && pj.Energie >= 3)
            {
                ActionsManager.manager.CanvassBoardingHouses(pj, calledAssoc, false);
            }

            //improve influence
            if (calledAssoc.RelationsInfluenceurs[pj] <= 5 && pj.Energie >= 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.SpreadingBranches(pj, calledAssoc, false);
            }
            else if (calledAssoc.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 3)
            {
                ActionsManager.manager.SensibilisationPolitique(pj, calledAssoc, false);
            }
        }
        // Runs after the association block, once the workshop flag is set and while Armes stays at
        // 5 or less.
        if (SmallSociety.RelationsInfluenceurs[pj] >= 5 && SmallSociety.ExplosiveWorkshop && pj.Armes <= 5 && pj.Energie > 0)
        {
            ActionsManager.manager.MakeABomb(pj, SmallSociety, false);
        }

    }

}
