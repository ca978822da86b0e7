/*
 * Holds a province spot's upkeep costs for each improvement, its relation scores per social group
 * keyed by faction, and its report strings. Each frame, Update reads the main camera's
 * orthographic size and sorts it into three zoom bands: up to 8, up to 10, and above 10. For each
 * band it sets the scale of the name label and the visibility and tint of the coloured zone
 * sprite. It also shows the battle-report marker only while that marker's report list has entries.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{

    public string ethnie = "han"; //ethnie
    [Space(10)] 
    public int UpkeepRoads =1;
    public int UpkeepPavedRoads=2;
    public int UpkeepPrimarySchooling =1;
    public int UpkeepSecondarySchooling =2;
    public int UpkeepGirlsVocationalSchools=1;
    public int UpkeepFormationPaysans =1;
    public int UpkeepWaterBureau = 1;
    public int UpkeepProvincialePolice=20;
    public int UpkeepIncreasePoliceForces=5;
    public int UpkeepWeaponRepareShop=1;
    public int UpkeepArsenal=5;
    public int UpkeepArsenal2=10;
    public int UpkeepArsenal3=30;
    public int UpkeepMagistrates = 2;
    public int UpkeepAntiSmugglingBrigade =5;
    [Header("Relations")]
    [Space(10)] 
    public Dictionary<FactionManager, int> WorkersRelationsFactions = new Dictionary<FactionManager, int>();
    public Dictionary<FactionManager, int> PeasantsRelationsFactions = new Dictionary<FactionManager, int>();
    public Dictionary<FactionManager, int> GentryRelationsFactions = new Dictionary<FactionManager, int>();
    public Dictionary<FactionManager, int> MerchantsRelationsFactions = new Dictionary<FactionManager, int>();
    public Dictionary<FactionManager, int> StudentsRelationsFactions = new Dictionary<FactionManager, int>();

    [Header("Rapports")] 
    [Space(10)] 
    public List<string> ListeRapports = new List<string>();

        /// <summary>
        /// The zone and label logic runs only when cartouchenom is set, because every zoom branch
        /// requires it. Example: a size of 9 fails the first test and takes the second branch, and
        /// a size of 12 takes the third.
        /// </summary>
        private void Update()
        {
            if (Camera.main.orthographicSize<=8f && cartouchenom != null)
            {
                cartouchenom.transform.localScale = new Vector3(0.25f, 0.25f, 0);
                // At the closest zoom the zone is hidden when the preference is 0.
                // PlayerPrefs.GetInt also returns 0 when the key was never saved. Otherwise the
                // zone gets the faction colour at 0.25 alpha.
                if (Zone!=null && PlayerPrefs.GetInt("KeepColoredAreas")==0)
                {
                    Zone.SetActive(false);
                }
                else if (Zone != null)
                {
                    Color c = owner.factionColor;
                    c.a = 0.25f;
                    Zone.GetComponent<SpriteRenderer>().color = c;
                }
            }
            else if (Camera.main.orthographicSize <= 10f  && cartouchenom != null)
            {
                cartouchenom.transform.localScale = new Vector3(0.25f, 0.25f, 0);
                if (Zone!=null)
                {
                    Color c = owner.factionColor;
                    // In the middle band the preference lowers alpha to 0.1 rather than hiding the
                    // zone. SetActive(true) brings back a zone that was hidden at the closest
                    // zoom.
                    if (PlayerPrefs.GetInt("KeepColoredAreas")==0)
                    {
                        c.a = 0.1f;
                    }
                    Zone.GetComponent<SpriteRenderer>().color = c;
                    Zone.SetActive(true);
                }
            }
            else if (Camera.main.orthographicSize > 10f && cartouchenom != null)
            {
                // At the widest zoom the label is drawn larger and the zone uses the faction
                // colour unchanged.
                cartouchenom.transform.localScale = new Vector3(0.33f, 0.33f, 0);
                if (Zone != null)
                {
                    Zone.GetComponent<SpriteRenderer>().color = owner.factionColor;
                    Zone.SetActive(true);
                }
            }
            
            // GetComponent runs every frame. The marker stays visible only while the report list
            // is non-empty.
            if (Battlerapport!=null && Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count > 0)
            {
                Battlerapport.SetActive(true);
                
                
            }
            else if (Battlerapport != null)
            {
                Battlerapport.SetActive(false);
            }
        }
}
