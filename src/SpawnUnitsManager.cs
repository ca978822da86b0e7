/*
 * Creates the game's combat units from prefabs and starts their movement tokens on the province
 * map. Each Spawn method runs only when Photon is not connected. It instantiates a prefab under
 * ArmiesTransform and gives it a unique name from a shared counter. It then fills in the prefab's
 * UniteCombattante component from a district and a controlling PnjManager, and some methods use up
 * district stocks or reset district progress counters. SpawnMovingToken moves a unit to a new spot
 * and may raise local defenders there by calling back into the Spawn methods through the static
 * manager. SpawnMovingTokenFromJumpboard does the same move from a JumpBoard without raising
 * defenders.
 */
using UnityEngine;
using Photon.Pun;
using Photon;
using Photon.Realtime;
using Photon.Chat;

public class SpawnUnitsManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to this spawner, assigned in Start. SpawnMovingToken calls the spawn methods
    /// through it, and it stays null until this component's Start has run.
    /// </summary>
    public static SpawnUnitsManager manager;
    public FactionManager BanditsFaction;
    public FactionManager RebelFaction;
    public PnjManager Banditleader;
    public PnjManager Rebelleader;
    /// <summary>
    /// Running count of units created by the spawn methods. Each spawn method increments it before
    /// instantiating and appends it to the clone's name, so names differ between spawns. Nothing
    /// here ever decreases it.
    /// </summary>
    public int numberofspawned;
    /// <summary>
    /// Unit prefabs. Every spawn method reads a UniteCombattante component from the instantiated
    /// object with GetComponent, so each of these prefabs is expected to carry one at its root.
    /// </summary>
    public GameObject PrefabMerchantCorps;
    public GameObject PrefabPicket;
    public GameObject PrefabProvincePolice;
    public GameObject PrefabZhuangIrregulars;
    public GameObject PrefabNewArmy;
    public GameObject PrefabBandit;
    public GameObject PrefabMinutan;
    public GameObject PrefabPeasant;
    public GameObject PrefabPeasantCoalition;
    public GameObject PrefabSpiritSoldier;
    public GameObject PrefabBanditRiders;
    public GameObject PrefabMongolRiders;
    public GameObject PrefabNewCavalry;
    public GameObject PrefabWhiteRussians;
    public GameObject PrefabGolokRaiders;
    public GameObject PrefabGolokRebels;
    public GameObject PrefabMonks;

    [Space (10)]
    public GameObject prefabMovingUnit;

    [Space (10)]
    public Transform ArmiesTransform;
    /// <summary>
    /// Passed to each new unit's ListeFactions field by every spawn method.
    /// </summary>
    public Transform ListeFactions;

    public ProvinceSpots spotA;
    public ProvinceSpots spotB;
    public ProvinceSpots spotC;


    // Start is called before the first frame update
    void Start()
    {
        // Later instances overwrite this, so the last SpawnUnitsManager to start is the one
        // reached through manager.
        manager = this;
    }

    /// <summary>
    /// Turns the district's whole bandit pool (Bandits men and BanditGuns guns) into one unit
    /// controlled by Banditleader, then empties the pool. When Photon is connected it does nothing,
    /// and the pool is kept.
    /// </summary>
    public void SpawnBandits(ProvinceSpots district)
    {
        // Every spawn method is wrapped in this offline check. When connected, the methods that
        // return a unit return null.
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            // Taken after the increment, so the first unit gets suffix 1.
            string acc = numberofspawned.ToString();
            // Created at the world origin with no rotation; this method sets no other position.
            nova = Instantiate(PrefabBandit, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            // Unity names a clone after its prefab with "(Clone)" appended, so with the counter at
            // 7 the name gets a 7 after that. nom receives the same string.
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            // origine and province both start as the district's province. SpawnMovingToken later
            // changes province and provinceSpots but leaves origine and homedistrict as set here.
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Banditleader;
            nova.GetComponent<UniteCombattante>().faction = Banditleader.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            // The strength is copied from the pool before the pool is zeroed below. Reversing that
            // order would produce an empty unit.
            nova.GetComponent<UniteCombattante>().manpower = district.Bandits;
            nova.GetComponent<UniteCombattante>().guns = district.BanditGuns;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            // MuslimSoldiers is set when the district is Hui or Khanate, or when its ethnie equals
            // "ouighour" or "Kazakh". The comparison is case-sensitive and exact, so any other
            // spelling leaves the flag at its prefab value.
            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            // Emptying the pool means a second call on the same district creates a unit with 0 men
            // and 0 guns, unless the pool has refilled in between.
            district.Bandits = 0;
            district.BanditGuns = 0;
        }
    }

    /// <summary>
    /// Identical to SpawnBandits except for the riders prefab. It also takes and empties the
    /// district's bandit pool under Banditleader.
    /// </summary>
    public void SpawnBanditRiders(ProvinceSpots district)
    {
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabBanditRiders, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Banditleader;
            nova.GetComponent<UniteCombattante>().faction = Banditleader.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = district.Bandits;
            nova.GetComponent<UniteCombattante>().guns = district.BanditGuns;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            district.Bandits = 0;
            district.BanditGuns = 0;
        }
    }

    /// <summary>
    /// Raises the district's provincial militia for pj's faction and returns its UniteCombattante.
    /// It returns null when Photon is connected, and callers that use the result without checking
    /// will then throw.
    /// </summary>
    public UniteCombattante SpawnMinutan(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabMinutan, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            // Strength scales with the district's vitalite: a vitalite of 80 gives 8000 men. Guns
            // come from the district's MinutanGuns stock.
            nova.GetComponent<UniteCombattante>().manpower = district.vitalite * 100;
            nova.GetComponent<UniteCombattante>().guns = district.MinutanGuns;
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.MiliceIcon;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            // These three lines consume the district's militia: they clear the Minutan flag, its
            // gun stock and its progress counter, so the next militia needs the counter to build
            // up again.
            district.Minutan = false;
            district.MinutanGuns = 0;
            district.progression_MilicesProvinciales = 0;

            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a fresh army for pj with a fixed 250 men and no guns, using the faction's soldier
    /// icon. Unlike most spawns it sets no MuslimSoldiers flag and leaves the district's stocks
    /// unchanged.
    /// </summary>
    public UniteCombattante SpawnArmy(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabNewArmy, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 250;
            nova.GetComponent<UniteCombattante>().guns = 0;
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.SoldatsIcon;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;
            nova.GetComponent<UniteCombattante>().homedistrict = district;
            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a 250-man cavalry unit with no guns for pj. It sets no logounite itself and calls
    /// SetApparence on the new unit instead.
    /// </summary>
    public UniteCombattante SpawnCavalry(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabNewCavalry, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 250;
            nova.GetComponent<UniteCombattante>().guns = 0;

            // Runs after controller, faction and strength are assigned but before homedistrict and
            // MuslimSoldiers, so SetApparence sees the prefab values of those two fields.
            nova.GetComponent<UniteCombattante>().SetApparence();

            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh") 
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a 250-man, gunless army for pj from the Mongol riders prefab, which
    /// SpawnMongolRebels also uses. It calls SetApparence and applies no MuslimSoldiers check.
    /// </summary>
    public UniteCombattante SpawnMongolRidersArmy(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabMongolRiders, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 250;
            nova.GetComponent<UniteCombattante>().guns = 0;

            nova.GetComponent<UniteCombattante>().SetApparence();

            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Turns the district's bandit pool into a White Russian unit under Banditleader, adds
    /// artillery and machine guns according to size, and then empties the pool. It does not assign
    /// homedistrict.
    /// </summary>
    public UniteCombattante SpawnWhiteRussiansArmy(ProvinceSpots district)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabWhiteRussians, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Banditleader;
            nova.GetComponent<UniteCombattante>().faction = Banditleader.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = district.Bandits;
            nova.GetComponent<UniteCombattante>().guns = district.BanditGuns;

            // One artillery piece at 5000 men or more. Smaller units keep the prefab's artillerie
            // value.
            if (nova.GetComponent<UniteCombattante>().manpower >= 5000)
            {
                nova.GetComponent<UniteCombattante>().artillerie = 1;
            }

            // Below 500 men the prefab's mitrailleuses value is kept.
            if (nova.GetComponent<UniteCombattante>().manpower >= 500)
            {
                // This is integer ceiling division by 1000. For example, 1200 men give
                // (1200+999)/1000 = 2, so 3 machine guns; 500 men give 1499/1000 = 1, so 2 machine
                // guns.
                int target = (nova.GetComponent<UniteCombattante>().manpower + 999) / 1000;
                nova.GetComponent<UniteCombattante>().mitrailleuses = target + 1;
            }

            district.Bandits = 0;
            district.BanditGuns = 0;

            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a fixed 500-man, gunless peasant rebel unit under Rebelleader. It touches no
    /// district stock.
    /// </summary>
    public UniteCombattante SpawnPeasantRebels(ProvinceSpots district)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabPeasant, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Rebelleader;
            nova.GetComponent<UniteCombattante>().faction = Rebelleader.faction;
            nova.GetComponent<UniteCombattante>().homedistrict = district;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 500;
            nova.GetComponent<UniteCombattante>().guns = 0;
            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a 300-man, gunless rebel unit under Rebelleader from the Mongol riders prefab. It
    /// sets no homedistrict.
    /// </summary>
    public UniteCombattante SpawnMongolRebels(ProvinceSpots district)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabMongolRiders, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Rebelleader;
            nova.GetComponent<UniteCombattante>().faction = Rebelleader.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 300;
            nova.GetComponent<UniteCombattante>().guns = 0;
            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates a 2000-man, gunless spirit soldier unit under Rebelleader. SpawnPlayerRedSpear
    /// builds a player version from the same prefab.
    /// </summary>
    public UniteCombattante SpawnSpiritSoldiers(ProvinceSpots district)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabSpiritSoldier, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Rebelleader;
            nova.GetComponent<UniteCombattante>().faction = Rebelleader.faction;
            nova.GetComponent<UniteCombattante>().homedistrict = district;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 2000;
            nova.GetComponent<UniteCombattante>().guns = 0;
            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Creates Zhuang irregulars for pj. It assigns only ownership, location and faction list, so
    /// manpower, guns and icons keep whatever the prefab holds.
    /// </summary>
    public UniteCombattante SpawnZuangIrregulars(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabZhuangIrregulars, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().homedistrict = district;
            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Creates a provincial police unit for pj with a fixed 1000 men, 500 guns and the faction's
    /// police icon.
    /// </summary>
    public UniteCombattante SpawnProvincialPolice(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;

        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabProvincePolice, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 1000;
            nova.GetComponent<UniteCombattante>().guns = 500;
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.PoliceIcon;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;

            // Consumes the district's police build-up. SpawnMovingToken zeroes this same counter
            // again after calling here.
            district.progression_IncreasePoliceForces = 0;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }

        return script;
    }

    /// <summary>
    /// Builds a strike-picket unit for pj. It starts at 100 men and grows with the district's
    /// economy and with the workers' relation to pj's faction.
    /// </summary>
    public UniteCombattante SpawnPicket(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabPicket, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 100;
            nova.GetComponent<UniteCombattante>().guns = 0;

            // Example: mines 20, industry 30 and a workers relation of 50 give 100+20+30+50 = 200
            // men.
            nova.GetComponent<UniteCombattante>().manpower += district.Base_revenusMines;
            nova.GetComponent<UniteCombattante>().manpower += district.Base_revenusIndustrie;
            nova.GetComponent<UniteCombattante>().manpower += district.WorkersRelationsFactions[pj.faction];

            // A strike doubles the whole sum, base included, so the example above becomes 400 men.
            if (district.Strike == true)
            {
                nova.GetComponent<UniteCombattante>().manpower = nova.GetComponent<UniteCombattante>().manpower * 2;
            }

            nova.GetComponent<UniteCombattante>().homedistrict = district;
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.HenchmenIcon;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;

            // Picket raising is consumed. Only StrikePickets is cleared here; Strike itself is
            // left as it is.
            district.StrikePickets = false;
            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }


    /// <summary>
    /// Raises a merchant corps for pj. Strength builds on the prefab's own manpower and guns
    /// through +=, depending on the district's trade tax income and on the merchants' relation to
    /// pj's faction.
    /// </summary>
    public UniteCombattante SpawnMerchantCorps(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabMerchantCorps, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            // Trade tax income is added to manpower in every case, whatever the merchants'
            // relation.
            nova.GetComponent<UniteCombattante>().manpower += district.revenusTaxesCommerce;

            // The thresholds stack: a relation of 60 or more also passes this 50 check and earns
            // the 250 men.
            if (district.MerchantsRelationsFactions[pj.faction] >= 50)
            {
                nova.GetComponent<UniteCombattante>().manpower += 250;
            }

            // Example with relation 65, trade taxes 120, banking progress 100 and vitalite 80:
            // 120+250+500 men and 120+500 guns are added to the prefab values, plus 1 machine gun.
            // The second machine gun needs vitalite above 90.
            if (district.MerchantsRelationsFactions[pj.faction] >= 60)
            {
                if (district.revenusTaxesCommerce >= 100)
                {
                    nova.GetComponent<UniteCombattante>().guns += district.revenusTaxesCommerce;
                }

                if (district.progression_SystemBancaireProvincial >= 100)
                {
                    nova.GetComponent<UniteCombattante>().mitrailleuses += 1;
                }

                if (district.vitalite > 75)
                {
                    nova.GetComponent<UniteCombattante>().manpower += 500;
                    nova.GetComponent<UniteCombattante>().guns += 500;
                }
                if (district.vitalite > 90 && district.revenusTaxesCommerce >= 100)
                {
                    nova.GetComponent<UniteCombattante>().mitrailleuses += 1;
                }
            }

            // Uses the faction's henchmen icon and falls back to the militia icon when the faction
            // has none.
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.HenchmenIcon;
            if (pj.faction.HenchmenIcon == null)
            {
                nova.GetComponent<UniteCombattante>().logounite = pj.faction.MiliceIcon;
            }

            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;
            // Merchant corps start already paid, and their loyalty below equals the merchants'
            // current relation with the faction.
            nova.GetComponent<UniteCombattante>().Paid = true;

            if (district.OpiumPlague)
            {
                nova.GetComponent<UniteCombattante>().OpiumAddict = true;
            }

            nova.GetComponent<UniteCombattante>().loyaute = district.MerchantsRelationsFactions[pj.faction];

            if (district.Hui || district.Khanate || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
            {
                nova.GetComponent<UniteCombattante>().MuslimSoldiers = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Raises a peasant coalition for pj. Its manpower, added to the prefab's, is a weighted sum of
    /// district tradition, peasant and gentry relations, hardship (100 minus vitalite) and farm
    /// income, times ten.
    /// </summary>
    public UniteCombattante SpawnPeasantCoalition(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabPeasantCoalition, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            int target = 100;
            target += (district.tradition * 3);
            target += (district.PeasantsRelationsFactions[pj.faction] * 3);
            target += (district.GentryRelationsFactions[pj.faction] * 3);
            // Lower vitalite adds more men. A vitalite above 100 would make this term negative.
            target += (100 - district.vitalite) * 3;
            target += district.revenusAgriculture * 2;
            // Example: tradition 20, peasants 40, gentry 10, vitalite 60 and farm income 50 give
            // 100+60+120+30+120+100 = 530, times 10 = 5300 men.
            target *= 10;
            nova.GetComponent<UniteCombattante>().manpower += target;

            // Falls back to the militia icon when the faction has no peasant icon.
            nova.GetComponent<UniteCombattante>().logounite = pj.faction.PeasantIcon;
            if (pj.faction.PeasantIcon == null)
            {
                nova.GetComponent<UniteCombattante>().logounite = pj.faction.MiliceIcon;
            }
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;

            // An opium-plagued district passes its addiction to the new unit. The flag is never
            // cleared here.
            if (district.OpiumPlague)
            {
                nova.GetComponent<UniteCombattante>().OpiumAddict = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Creates a 2000-man, gunless unit for pj from the spirit soldier prefab. It uses the
    /// faction's mystical rebel icon and default army name, and enables only BoxingMaster among the
    /// four special traits.
    /// </summary>
    public UniteCombattante SpawnPlayerRedSpear(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabSpiritSoldier, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;

            nova.GetComponent<UniteCombattante>().logounite = pj.faction.MysticalRebelsIcon;
            nova.GetComponent<UniteCombattante>().nomUsage = pj.faction.defaultArmyName;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;

            nova.GetComponent<UniteCombattante>().BoxingMaster = true;
            nova.GetComponent<UniteCombattante>().InvicibilityCharms = false;
            nova.GetComponent<UniteCombattante>().JadeEmperor = false;
            nova.GetComponent<UniteCombattante>().DareToDie = false;

            nova.GetComponent<UniteCombattante>().homedistrict = district;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 2000;
            nova.GetComponent<UniteCombattante>().guns = 0;
            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Raises a peasant defence corps for pj from the coalition prefab. Its formula rewards low
    /// tradition, unlike the coalition's, applies no times-ten factor, and is multiplied by five in
    /// a peasant soviet.
    /// </summary>
    public UniteCombattante SpawnPeasantDefenceCorps(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabPeasantCoalition, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().nomUsage = "PeasantDefenseCorps";
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            int target = 100;
            // Example: tradition 30, peasants 40 and farm income 50 give 100+210+120+100 = 530
            // men, or 2650 with a peasant soviet. The total is added to the prefab's manpower.
            target += (100 - district.tradition) * 3;
            target += (district.PeasantsRelationsFactions[pj.faction] * 3);
            target += district.revenusAgriculture * 2;

            if (district.PeasantSoviet)
            {
                target *= 5;
            }

            nova.GetComponent<UniteCombattante>().manpower += target;

            nova.GetComponent<UniteCombattante>().logounite = pj.faction.PeasantIcon;
            if (pj.faction.PeasantIcon == null)
            {
                nova.GetComponent<UniteCombattante>().logounite = pj.faction.MiliceIcon;
            }
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;

            if (district.OpiumPlague)
            {
                nova.GetComponent<UniteCombattante>().OpiumAddict = true;
            }

            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Raises Golok raiders for pj. Their size comes from the gentry's relation to pj's faction, a
    /// bonus for a charismatic leader, and a bonus in the Amnye Machen district.
    /// </summary>
    public UniteCombattante SpawnGolokRaiders(ProvinceSpots district, PnjManager pj)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabGolokRaiders, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = pj;
            nova.GetComponent<UniteCombattante>().faction = pj.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            int target = 100;
            target += (district.GentryRelationsFactions[pj.faction] * 3);

            if (pj.charismatique == true)
            {
                target += 100;
            }

            // Compared by reference with the spot held by SetUpAssociations.setup, so that
            // instance must already be set up when this runs.
            if (district == SetUpAssociations.setup.AmnyeMachen)
            {
                target += 200;
                nova.GetComponent<UniteCombattante>().qualite = 2;
            }

            // Guns always equal men here. Example: gentry 20 gives 160, a charismatic leader adds
            // 100 and Amnye Machen adds 200, giving 460 men and 460 guns at quality 2.
            nova.GetComponent<UniteCombattante>().manpower = target;
            nova.GetComponent<UniteCombattante>().guns = target;
            nova.GetComponent<UniteCombattante>().logouniteZoomedOut = pj.faction.ZoomOutIcon;


            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Creates a Golok rebel unit under Rebelleader with 250 men and 250 guns, or 450 of each at
    /// quality 2 in Amnye Machen.
    /// </summary>
    public UniteCombattante SpawnGolokRebels(ProvinceSpots district)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabGolokRebels, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Rebelleader;
            nova.GetComponent<UniteCombattante>().faction = Rebelleader.faction;
            nova.GetComponent<UniteCombattante>().homedistrict = district;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 250;
            nova.GetComponent<UniteCombattante>().guns = 250;
            if (district == SetUpAssociations.setup.AmnyeMachen)
            {
                nova.GetComponent<UniteCombattante>().manpower += 200;
                nova.GetComponent<UniteCombattante>().guns += 200;
                nova.GetComponent<UniteCombattante>().qualite = 2;
            }
            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Creates a monk unit under Rebelleader whose size, cattle and special traits grow with the
    /// district's TibetanMonks count.
    /// </summary>
    public UniteCombattante SpawnMonks(ProvinceSpots district)
    {
        UniteCombattante script = null;
        if (PhotonNetwork.IsConnected == false)
        {
            numberofspawned += 1;
            GameObject nova;
            string acc = numberofspawned.ToString();
            nova = Instantiate(PrefabMonks, new Vector3(0, 0, 0), Quaternion.identity);
            nova.transform.SetParent(ArmiesTransform);
            nova.name = nova.name + acc;
            nova.GetComponent<UniteCombattante>().provinceSpots = district;
            nova.GetComponent<UniteCombattante>().origine = district.province;
            nova.GetComponent<UniteCombattante>().province = district.province;
            nova.GetComponent<UniteCombattante>().nom = nova.name;
            nova.GetComponent<UniteCombattante>().Controller = Rebelleader;
            nova.GetComponent<UniteCombattante>().faction = Rebelleader.faction;
            nova.GetComponent<UniteCombattante>().ListeFactions = ListeFactions;
            nova.GetComponent<UniteCombattante>().manpower = 50 + (district.TibetanMonks * 100);
            nova.GetComponent<UniteCombattante>().guns = 50 + (district.TibetanMonks * 100);
            // Cattle is three times manpower, taken before the 1500-man bonus below. With 30 monks
            // that is 3050 men, then 9150 cattle, then 4550 men.
            nova.GetComponent<UniteCombattante>().cattle = nova.GetComponent<UniteCombattante>().manpower * 3;
            nova.GetComponent<UniteCombattante>().homedistrict = district;

            // The two traits are cumulative: 20 or more monks gives DareToDie, and 30 or more also
            // gives charms and 1500 extra men.
            if (district.TibetanMonks >= 20)
            {
                nova.GetComponent<UniteCombattante>().DareToDie = true;
            }

            if (district.TibetanMonks >= 30)
            {
                nova.GetComponent<UniteCombattante>().InvicibilityCharms = true;
                nova.GetComponent<UniteCombattante>().manpower += 1500;
            }
            script = nova.GetComponent<UniteCombattante>();
        }
        return script;
    }

    /// <summary>
    /// Moves a unit to destinationSpot. It creates a token that animates the move on the starting
    /// province's map and reassigns the unit's location at once. If the unit is small and hostile,
    /// it may raise one defending force at the destination, and then it refreshes the start spot's
    /// display.
    /// </summary>
    public void SpawnMovingToken(ProvinceSpots StartingSpot,ProvinceSpots destinationSpot, UniteCombattante unit)
    {
        // Records the spot being left before provinceSpots is overwritten below.
        unit.movingFromSpot = StartingSpot;

        // The token is parented to the starting province's map and placed at the start spot's
        // local coordinates on that map.
        GameObject missile = Instantiate(prefabMovingUnit, StartingSpot.province.Map.transform);
        missile.transform.localPosition = StartingSpot.transform.localPosition;

        // For a move into another province, the token aims at a point on the starting map. That
        // point comes from a move entry in StartingSpot.movesList whose ArmyProvincialMove targets
        // this destination and has a mirrorDestinationSpot.
        if (destinationSpot.province != StartingSpot.province)
        {
            foreach (var target in StartingSpot.movesList)
            {
                if (target.GetComponent<ArmyProvincialMove>() && target.GetComponent<ArmyProvincialMove>().destinationSpot == destinationSpot)
                {
                    // When no entry matches, or the matching one has no mirror spot,
                    // coordDestination keeps the prefab's value. If several entries match, the
                    // last one checked wins.
                    if (target.GetComponent<ArmyProvincialMove>().mirrorDestinationSpot != null)
                    {
                        missile.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = target.GetComponent<ArmyProvincialMove>().mirrorDestinationSpot.transform.localPosition;
                    }
                }
            }
        }
        else
        {
            // Within one province the token heads straight for the destination spot.
            missile.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = destinationSpot.transform.localPosition;
        }

        // The token holds both spots and the unit, and shows the unit's current icon.
        missile.GetComponentInChildren<MovingArmyProvinceMap>().move = true;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().districtdepart = StartingSpot;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().districtdestination = destinationSpot;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().unit = unit;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().ImageUnite.sprite = unit.logounite;

        // The unit's location changes now, before the token has finished moving, so code that
        // checks provinceSpots already sees the destination.
        unit.provinceSpots = destinationSpot;
        unit.province = destinationSpot.province;

        // Failures while raising defenders are caught and logged below, so the start spot is still
        // refreshed afterwards.
        try
        {
            // Defenders are raised only if the destination's owner is not allied with the mover,
            // fewer than two units are already on the spot, and the mover has fewer than 1000 men.
            // At most one of the three forces below is raised, checked in order.
            if (destinationSpot.owner.CheckAlliance(unit.faction) == false && destinationSpot.GetListUnitsOnSpot().Count < 2 && unit.manpower < 1000)
            {
                // Merchant militia comes first. It needs poor merchant relations, full militia
                // progress, a free second army slot and a tax collector, who becomes the
                // controller.
                if (destinationSpot.MerchantsRelationsFactions[unit.faction] < 50 && destinationSpot.progression_MerchantMilitia >= 100 && destinationSpot.Armee2Token.unit == null && destinationSpot.TaxeCollector != null)
                {
                    destinationSpot.AddRapport(I18n.DisplayText("MobilizedLocalForces", true));

                    // Goes through the static manager rather than this. When Photon is connected
                    // the call returns null and the next line throws into the catch.
                    UniteCombattante zaza = manager.SpawnMerchantCorps(destinationSpot, destinationSpot.TaxeCollector);
                    zaza.UpdateUniteStrenght();
                    zaza.SetApparence();

                    // SpawnMerchantCorps does not reset this counter, so this reset is what uses
                    // up the merchant militia.
                    destinationSpot.progression_MerchantMilitia = 0;
                    destinationSpot.RefreshMapDisplay();
                }
                else if (destinationSpot.GentryRelationsFactions[unit.faction] < 50 && destinationSpot.progression_IncreasePoliceForces >= 100 && destinationSpot.Armee2Token.unit == null && destinationSpot.TaxeCollector != null)
                {
                    // Reached only when the merchant branch did not apply. It needs poor gentry
                    // relations, full police progress, a free slot and a tax collector.
                    destinationSpot.AddRapport(I18n.DisplayText("MobilizedLocalForces", true));

                    UniteCombattante zaza = manager.SpawnProvincialPolice(destinationSpot, destinationSpot.TaxeCollector);
                    zaza.UpdateUniteStrenght();
                    zaza.SetApparence();

                    destinationSpot.progression_IncreasePoliceForces = 0;
                    destinationSpot.RefreshMapDisplay();
                }
                else if (destinationSpot.GentryRelationsFactions[unit.faction] < 50 && destinationSpot.PeasantsRelationsFactions[unit.faction] < 50 && destinationSpot.progression_MilicesProvinciales >= 100 && destinationSpot.Armee2Token.unit == null && destinationSpot.TaxeCollector != null)
                {
                    // Last choice: poor gentry and peasant relations with full provincial militia
                    // progress, plus a free slot and a tax collector.
                    destinationSpot.AddRapport(I18n.DisplayText("MobilizedLocalForces", true));

                    UniteCombattante zaza = manager.SpawnMinutan(destinationSpot, destinationSpot.TaxeCollector);
                    zaza.UpdateUniteStrenght();
                    zaza.SetApparence();

                    destinationSpot.progression_MilicesProvinciales = 0;
                    destinationSpot.RefreshMapDisplay();
                }
            }
        }
        catch (System.Exception e)
        {
            // Logs the failing unit and the exception, and adds the same text to BugManager's
            // error report. The move itself has already been applied and is not undone.
            Debug.Log("<color=red><b>Levée des milices en défense a posé un problème</b></color> ==> " + unit + " " + e);
            Debug.LogError(e);
            BugManager.manager.errorReport.Add("<color=red><b>Levée des milices en défense a posé un problème</b></color> ==> " + unit + " " + e);
        }

        // Only the start spot is refreshed here. The destination is refreshed only when a
        // defending force was raised.
        StartingSpot.RefreshMapDisplay();

    }

    /// <summary>
    /// Moves a unit from a JumpBoard to destinationSpot. It creates the token on the jumpboard's
    /// map at the jumpboard's position, aims it straight at the destination, and raises no
    /// defenders.
    /// </summary>
    public void SpawnMovingTokenFromJumpboard(JumpBoard jumpboard, ProvinceSpots destinationSpot, UniteCombattante unit)
    {
        // The unit's current spot counts as the departure, even though the token starts at the
        // jumpboard.
        unit.movingFromSpot = unit.provinceSpots;

        // Parented to the jumpboard's own map, so local coordinates on that map are used for both
        // the start and the destination.
        GameObject missile = Instantiate(prefabMovingUnit, jumpboard.Carte.transform);
        missile.transform.localPosition = jumpboard.gameObject.transform.localPosition;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = destinationSpot.transform.localPosition;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().move = true;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().districtdepart = unit.provinceSpots;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().districtdestination = destinationSpot;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().unit = unit;
        missile.GetComponentInChildren<MovingArmyProvinceMap>().ImageUnite.sprite = unit.logounite;

        // As in SpawnMovingToken, the location switches immediately, before the animation ends.
        unit.provinceSpots = destinationSpot;
        unit.province = destinationSpot.province;


        // The token keeps the jumpboard, and the jumpboard's move object is hidden while the token
        // is travelling.
        missile.GetComponentInChildren<MovingArmyProvinceMap>().jumpboard = jumpboard;
        jumpboard.move.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
