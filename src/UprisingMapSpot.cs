/*
 * Acts as one node of a city-scale uprising map, showing which move, attack, shelling and ferry
 * actions a selected unit may take from it. SetActionsFromSpot first clears every icon in the
 * province, then asks neighbouring spots, the spot itself, spots across the river and, when the
 * province allows, concession spots to light their own icons via ToggleOnActions or
 * ToggleOnCrossing. Icons receive the acting unit through their MoveOnCityMap, attack or
 * BombardOnCityMap components. GetNearerUprisingSpot resolves a position to the closest linked
 * spot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UprisingMapSpot : MonoBehaviour {

    public Province province;
    public bool BarricadesEnabled;
    public bool FortificationsEnabled;
    public bool canTargetBoat;
    public bool Barricades;
    public bool Fortifications;
    public int RiflesStock;
    public bool precinct;
    public bool arsenal;
    /// <summary>
    /// Neighbouring spots that are offered move or attack actions and are searched first by
    /// GetNearerUprisingSpot.
    /// </summary>
    public List<UprisingMapSpot> MapSpotsVoisins;
    [Space(5)]
    public GunboatOnCityMap gunboat;
    /// <summary>
    /// Spots reached by ferry; when non-empty, they also make the gunboat a possible artillery
    /// target.
    /// </summary>
    public List<UprisingMapSpot> MapSpotsAcrossRiver;
    [Space(5)]
    public List<UprisingMapSpot> MapSpotsConcessions;

    [Space(10)]
    [Header("Icones")]
    public GameObject IconeMove;
    public GameObject IconeAttack;
    public GameObject IconeFerry;
    [Space(3)]
    public SpriteRenderer SpotImage;
    public Sprite emptysprite;
    public Sprite defensessprite;

    public List<UniteCombattante> ListeUnites;


    // Use this for initialization
    void Start () {
	
	}

    public void SetActionsFromSpot(UniteCombattante unit)
    {
        // Clearing runs first so icons left by a previously selected unit do not stay visible
        // alongside the new ones.
        ToggleOffActionsOnMap();
        // The bombard target appears only for a unit with artillery, a gunboat that is not
        // leaving, and a gunboat faction not allied with the unit.
        if (MapSpotsAcrossRiver.Count > 0 && unit.artillerie > 0 && !gunboat.isleaving && !gunboat.gunboatFaction.CheckAlliance(unit.faction))
        {
            gunboat.BombardBoat.SetActive(true);
        }
        foreach (UprisingMapSpot spot in MapSpotsVoisins)
        {
            spot.ToggleOnActions(unit);
        }
        // The spot itself is offered only while the unit's token sits more than 0.05 from it, i.e.
        // the token has not yet settled here.
        if (unit.pionInsurrection != null && Vector3.Distance(this.gameObject.transform.localPosition, unit.pionInsurrection.transform.parent.gameObject.transform.localPosition) > 0.05f)
        {
            ToggleOnActions(unit);
        }
        foreach (UprisingMapSpot spot in MapSpotsAcrossRiver)
        {
            spot.ToggleOnCrossing(unit);
        }
        if (province != null)
        {
            // Concession spots become reachable only during a concessions invasion or after
            // concessions are returned.
            if (province.InvasionConessionsEnCours || province.ConcessionsReturned)
            {
                foreach (UprisingMapSpot spot in MapSpotsConcessions)
                {
                    spot.ToggleOnActions(unit);
                }
            }
        }
        
    }

    public void ToggleOffActionsOnMap()
    {
        if (gunboat != null && gunboat.BombardBoat != null){ gunboat.BombardBoat.SetActive(false); }
        
        // Walks every spot of the province, so province must be set on any spot this is called on.
        foreach (UprisingMapSpot child in province.listUprisingSpots)
        {
            child.GetComponent<UprisingMapSpot>().ToggleOffActions();
        }
    }

    public void ToggleOffActions()
    {
        IconeMove.SetActive(false);
        IconeAttack.SetActive(false);
        if (IconeFerry != null) { IconeFerry.SetActive(false); }
        
    }

    /// <summary>
    /// Acts only for units whose controller shares the player's subfaction; other units light
    /// nothing here.
    /// </summary>
    public void ToggleOnActions(UniteCombattante unit)
    { 
        bool enCourse = false;
        bool enemyUnit = false;
        bool unithere = false;
        if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            foreach (UniteCombattante u in province.ListeUnitesUprising)
            {
                // Only manned units with a controller and a token on this spot count as occupants.
                if (u.uprisingSpot == this && u.manpower > 0 && u.Controller != null && u.pionInsurrection != null)
                {
                    if (!u.moving)
                    {
                        enCourse = true;
                        // A stationary occupant whose token is within 0.25 of the spot marks the
                        // spot as physically taken, which blocks a move later.
                        if (Vector3.Distance(u.uprisingSpot.gameObject.transform.localPosition, u.pionInsurrection.transform.parent.gameObject.transform.localPosition) < .25f) { unithere = true; };
                    }
                    
                    if (u.faction != unit.faction && !u.faction.CheckAlliance(unit.faction)) { enemyUnit = true; 
                    if (u.faction.CheckAlliance(unit.faction)) { enemyUnit = false; }
                    }
                }
            }
            // An attack needs both a stationary occupant and an enemy; with no enemy, the move
            // branch below is tried instead.
            if (enCourse == true && enemyUnit != false)
            {
                foreach (UniteCombattante u in province.ListeUnitesUprising)
                {
                    if (u.pionInsurrection != null && u.uprisingSpot == this)
                    {
                        // An armored train shells enemy tokens rather than attacking, and only
                        // with ammunition left and while not already shelling.
                        if (u != unit && unit.TrainBlinde && !u.faction.CheckAlliance(unit.faction) && u.manpower > 0 && u.pionInsurrection != null && !unit.pionInsurrection.isShelling)
                        {
                            if (unit.uprisingAmmos > 0)
                            {
                                u.pionInsurrection.ShellAction.SetActive(true);
                                // Clearing gunboat means this bombard is credited to the train via
                                // shellingunit.
                                u.pionInsurrection.ShellAction.GetComponent<BombardOnCityMap>().gunboat = null;
                                u.pionInsurrection.ShellAction.GetComponent<BombardOnCityMap>().shellingunit = unit;
                            }
                        }
                        else if (u != unit && !u.faction.CheckAlliance(unit.faction) && u.manpower > 0 && u.pionInsurrection != null && !unit.TrainBlinde)
                        {
                            u.pionInsurrection.AttackMethode.unit = unit;
                            u.pionInsurrection.AttackAction.SetActive(true);
                        }
                        
                    }
                }
            }
            else if (!unithere && !unit.TrainBlinde)
            {
                IconeMove.SetActive(true);
                if (IconeMove.GetComponent<MoveOnCityMap>())
                {
                    IconeMove.GetComponent<MoveOnCityMap>().unit = unit;
                }
            }
        }
    }

    public void ToggleOnCrossing(UniteCombattante unit)
    {
        bool DoIt = true;
        // The ferry is blocked by any gunboat not allied with the player's faction, not the
        // unit's, unless the gunboat is leaving.
        if(gunboat != null && !gunboat.gunboatFaction.CheckAlliance(GameSetUp.setup.PJ.faction) && !gunboat.isleaving)
        {
            DoIt = false;
        }

        if (DoIt)
        {
            IconeFerry.SetActive(true);
            if (IconeFerry.GetComponent<MoveOnCityMap>())
            {
                IconeFerry.GetComponent<MoveOnCityMap>().unit = unit;
            }
        }
    }

    /// <summary>
    /// Picks the neighbour with the smallest local-space distance to coords; starting at 10000
    /// means spots farther than that are never chosen.
    /// </summary>
    public UprisingMapSpot GetNearerUprisingSpot(Vector3 coords)
    {
        UprisingMapSpot NearerSpot = null;
        float distance = 10000;
        float dist = 0;
        foreach (UprisingMapSpot spot in MapSpotsVoisins)
        {
            dist = Vector3.Distance(spot.gameObject.transform.localPosition, coords);
            if (dist < distance)
            {
                distance = dist;
                NearerSpot = spot;
            }
            
        }
        // Concession spots are searched only when no neighbour qualified, e.g. an empty
        // MapSpotsVoisins; null is returned if both lists fail.
        if (NearerSpot == null)
        {
            foreach (UprisingMapSpot spot in MapSpotsConcessions)
            {
                dist = Vector3.Distance(spot.gameObject.transform.localPosition, coords);
                if (dist < distance)
                {
                    distance = dist;
                    NearerSpot = spot;
                }
            }
        }
        return NearerSpot;
    }
}
