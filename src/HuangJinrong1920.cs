/*
 * Runs one turn of a character's actions against factory associations. Resolve ranks ListeUsines
 * by each association's highest relation with the Communists faction and lets AIManager pick one.
 * It then runs a union raid test and at most one action from a priority chain on that association.
 * Finally it tests recruiting at Cornucopia and placing informants.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HuangJinrong1920 : MonoBehaviour
{
    public List<AssociationManager> ListeUsines = new List<AssociationManager>();

    public AssociationManager Cornucopia;
    public FactionManager Communists;

    void Start()
    {
    }

    public void Resolve(PnjManager perso)
    {
        int rd = Random.Range(1, 20);
        // Highest Communist relation comes first, and PickOrgaInList receives the list in this
        // order.
        ListeUsines = ListeUsines.OrderByDescending(op => op.GetFactionMaxRelation(Communists)).ToList();
        AssociationManager ass = AIManager.manager.PickOrgaInList(ListeUsines);
        if (ass != null)
        {
            // Tested on its own, so a raid can happen in the same turn as one of the chain actions
            // below.
            if (ass.CPPunion && ass.enGreve && ass.RelationsInfluenceurs[perso] >= 75 && perso.Energie > 0 && perso.Partisans >= 25)
            {
                ActionsManager.manager.RaidUnion(perso, ass);
            }
            // A character with fewer than 30 partisans takes this branch ahead of the
            // relation-based ones; only the first matching branch in the chain runs.
            if ((perso.Partisans < 30) && perso.Argent >= 5 && perso.Influence >= 5 && perso.Energie > 0)
            {
                ActionsManager.manager.GreenGangHenchmen(perso, ass);
            }
            else if (ass.RelationsInfluenceurs[perso] >= 75 && perso.Influence >= 5 && perso.Energie > 0 && ass.GetFactionMaxRelation(Communists) >= 25 && !ass.CCPswornBrothers)
            {
                ActionsManager.manager.CalmDownWorkers(perso, ass);
            }
            else if (ass.RelationsInfluenceurs[perso] >= 25 && perso.Argent >= 5 && perso.Energie > 0)
            {
                ActionsManager.manager.HelpTheWorkers(perso, ass);
            }
            else if (perso.Partisans >= 1 && perso.Energie > 0)
            {
                ActionsManager.manager.PlaceInformants(perso, ass);
            }
        }

        // Tested after the chain, so these can add to whatever action the chain chose.
        if (perso.Energie > 0 && perso.Partisans <= 25 && perso.Argent >= 25)
        {
            ActionsManager.manager.Recruthuanghenchmen(perso, Cornucopia);
        }
        if (perso.Energie > 0 && perso.Partisans >= 1)
        {
            ActionsManager.manager.PlaceInformants(perso, ass);
        }
    }
}
