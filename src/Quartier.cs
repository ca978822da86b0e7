/*
 * Plain data for a city district: neighbouring districts kept in separate lists by link kind,
 * waypoints toward neighbours, concession flags and a centre position. The component has no
 * behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quartier : MonoBehaviour
{
    public string nom;
    [Space(10)] 
    public List<Quartier> ListeQuartiersVoisins = new List<Quartier>();
    public List<Quartier> ListeQuartiersVoisinsPont = new List<Quartier>();
    public List<Quartier> ListeQuartiersVoisinsHangpu = new List<Quartier>();
    public List<Vector3> ListeWayPointsQuartiersVoisins = new List<Vector3>();
    [Space(10)] 
    public bool ConcessionJaponaise;
    public bool ConcessionAnglaise;
    public bool ConcessionFrancaise;
    public bool ConcessionAutre;
    public Vector3 CenterCoords;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
