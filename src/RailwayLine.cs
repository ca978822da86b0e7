/*
 * Keeps an ordered list of stations along a line and answers whether a spot can reach a given
 * terminus. It walks the list one index at a time from the spot toward the terminus and requires
 * every station it passes to be allied with the spot's owner.
 */
using System.Collections.Generic;
using UnityEngine;

public class RailwayLine : MonoBehaviour
{
    public List<ProvinceSpots> Stations;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    

    /// <summary>
    /// First, the terminus owner must be allied with the spot's owner and have MukdenFoodFactory,
    /// or the method returns false. The walk direction comes from comparing the two indices.
    /// Example: spot at 5 and terminus at 2 visits 4, 3, then 2. When spot and terminus are the
    /// same, the loop never runs and the precheck result stands.
    /// </summary>
    public bool testIfConnectedToTerminus(ProvinceSpots spot, ProvinceSpots terminus)
    {
        bool resultat = true;
        int d = Stations.IndexOf(spot);
        int e = Stations.IndexOf(terminus);
        ProvinceSpots node = spot;
        FactionManager fac = spot.owner;
        // cnt counts steps so the walk can be capped.
        int cnt = 0;

        if(!terminus.owner.CheckAlliance(fac) || !terminus.owner.MukdenFoodFactory)
        {
            resultat = false;
            return resultat;
        }

        while (node != terminus)
        {
            cnt++;
            // index is computed from d, which moves one station along each pass.
            int index = d;

                    // When moving toward lower indices, stepping below 0 leaves no station, so
                    // node is set to null.
                    if (d > e)
                    {
                        index = d - 1;
                        if (index< 0)
                        {
                            node = null;
                            Debug.Log("PROBLEM ITERATIF RAILWAYS <b>NULL</b> " + this.gameObject.name + " spot: " + spot);    
                        }
                        else
                        {
                            node = Stations[index];
                        }
                    }
                    else
                    {
                        index = d + 1;
                        if (index > Stations.Count-1)
                        {
                            node = null;
                        }
                        else
                        {
                            node = Stations[index];
                        }
                       
                    }
                    if (!node.owner.CheckAlliance(fac))
                    {
                        resultat = false;
                        break;
                    }

                    // d advances before the terminus test so the next step starts from the station
                    // just checked.
                    d = index;
                    if (node == terminus)
                    {
                        break;
                    }
                    
                    if (node == null)
                    {
                        Debug.Log("NODE NULL" + this.gameObject.name + " spot: " + spot);
                        break;
                    }
                    // A walk longer than 30 steps stops early and keeps the result as it stands at
                    // that point.
                    if (cnt>30)
                    {
                        Debug.Log("PROBLEM ITERATIF RAILWAYS" + this.gameObject.name + " spot: " + spot);
                        break;
                    }
                    

        }



        return resultat;
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
