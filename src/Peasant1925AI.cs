/*
 * Chooses what a character does each time Resolve is called: it shuffles the districts of the
 * character's location, picks one target, and then tries a series of ActionsManager actions on it.
 * Each action's condition depends on the character's energy, partisans and influence and on the
 * district's state, such as its peasant association and its peasants' relation with the
 * character's faction.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Peasant1925AI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        List<ProvinceSpots> listeprov = pj.Localisation.ListeDistricts;
        ProvinceSpots TargetDistrict = null;
        // Each district gets a random key from 0 to 99 and the list is sorted on it, giving a
        // shuffled copy; the location's own list is not reordered.
        listeprov = listeprov.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();

        if(listeprov.Count > 0)
        {
            // Takes the first district not owned by a foreign power among the first three; if
            // every one checked is foreign-owned, the last one checked is kept, so a lone
            // foreign-owned district is still targeted.
            TargetDistrict = listeprov[0];
            if(TargetDistrict.owner.foreignpower)
            {
                if (listeprov.Count > 1)
                {
                    TargetDistrict = listeprov[1];
                    if (TargetDistrict.owner.foreignpower)
                    {
                        if (listeprov.Count > 2)
                        {
                            TargetDistrict = listeprov[2];
                        }
                    }
                }
            }

            // Only a unit flagged both Peasants and Rebels, of the factionPeasantRebels faction,
            // in the first army slot of a district at 90 or more relation with this faction, can
            // be taken over.
            if(TargetDistrict.Armee1Token.unit != null && TargetDistrict.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && TargetDistrict.Armee1Token.unit.Peasants && TargetDistrict.Armee1Token.unit.Rebels && TargetDistrict.Armee1Token.unit.faction.nom == "factionPeasantRebels")
            {
                ActionsManager.manager.TakeOverRevolt(pj, TargetDistrict.Armee1Token.unit,false);
            }

            if (!TargetDistrict.peasantAssociation && pj.Energie >=4 && pj.Influence >= 5) {
                ActionsManager.manager.PeasantAssociation(pj, TargetDistrict, false);
            }

            // Propaganda is tried only while the relation is between 20 and 50 inclusive.
            if (TargetDistrict.PeasantsRelationsFactions[pj.faction] >= 20 && TargetDistrict.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.PropagandaToMasses(pj, TargetDistrict, false);
            }

            // The checks run one after another and each reads pj's values at that moment, so
            // several actions can be attempted in the same call.
            if (TargetDistrict.peasantAssociation && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans < 10)
            {
                ActionsManager.manager.PeasantTrainingInstitute(pj, TargetDistrict, false);
            }

            //bonus
            if (TargetDistrict.peasantAssociation && !TargetDistrict.peasantconciliation && pj.Energie >= 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.ConciliationBoard(pj, TargetDistrict,false);
            }

            if (TargetDistrict.peasantAssociation && !TargetDistrict.peasantruralschool && pj.Energie >= 2 && pj.Partisans >= 5)
            {
                ActionsManager.manager.ruralSchool(pj, TargetDistrict,false);
            }

            if (TargetDistrict.peasantAssociation && pj.Energie >= 3 && pj.Partisans >= 10)
            {
                ActionsManager.manager.PeasantAssociationShowOfForce(pj, TargetDistrict,false);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
