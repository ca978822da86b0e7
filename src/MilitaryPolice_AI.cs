/*
 * Counter-intelligence AI for one character. It collects the units in the character's province
 * that belong to the character's faction, still have men, have a controller and are soldiers. If
 * there is at least one such unit and the character has 4 or more energy, it runs
 * counter-intelligence on the least loyal of them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MilitaryPolice_AI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Resolve(PnjManager pj)
    {
        
        List<UniteCombattante> listecounterintel = new List<UniteCombattante>();


        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {

            if (unit.province == pj.Localisation && unit.manpower > 0 && unit.Controller != null && unit.Soldats && unit.faction == pj.faction)
            {
                listecounterintel.Add(unit);
            }
        }

        if (listecounterintel.Count>0 && pj.Energie>=4)
        {
            // OrderBy sorts ascending and keeps ties in their original order, so index 0 is the
            // least loyal unit; loyalties 70, 30, 55 pick the unit with 30.
            listecounterintel = listecounterintel.OrderBy(c => c.loyaute).ToList();

            ActionsManager.manager.CounterIntelligence(pj, listecounterintel[0], false);
            Debug.Log("<color=blue><b>" + listecounterintel[0] + "<color=blue><b>");
        }
    }
// Update is called once per frame
void Update()
    {
        
    }
}
