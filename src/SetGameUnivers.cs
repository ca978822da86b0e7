/*
 * Holds scene references to seven factions and four non-player characters and publishes itself
 * through the static manager field in Start. SetNewDefautGame forwards to PopulateFactions.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGameUnivers : MonoBehaviour
{
    public static SetGameUnivers manager;

    public FactionManager Faction_Independant;
    public FactionManager Faction_Revolutionnaire;
    public FactionManager Faction_PartiPrince;
    public FactionManager Faction_Militaires;
    public FactionManager Faction_Regionalistes;
    public FactionManager Faction_CliqueYunnan;
    public FactionManager Faction_Parlementaires;

    public PnjManager PNJ1;
    public PnjManager PNJ2;
    public PnjManager PNJ3;
    public PnjManager PNJ4;




    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so callers reading manager before this object's Start see null.
        manager = this;
    }

    public void SetNewDefautGame()
    {
       PopulateFactions();
    }

    void PopulateFactions()
    {
        

    }







    // Update is called once per frame
    void Update()
    {

    }
}
