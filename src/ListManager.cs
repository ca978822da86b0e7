/*
 * Keeps one scene-wide registry of game objects, grouped under container Transforms. Each Get
 * method walks a container's direct children and returns a new list of the components that pass
 * its filter, in sibling order. The lists are built fresh on every call and are snapshots that
 * later scene changes do not update. The static manager stays null until this component's Start
 * has run, so earlier readers of ListManager.manager get null.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ListManager : MonoBehaviour
{


    /// <summary>
    /// Static access point, assigned in Start.
    /// </summary>
    public static ListManager manager;

    /// <summary>
    /// Container whose children hold UniteCombattante components, read by all the army queries.
    /// </summary>
    public Transform listeArmeestranform;
    public Transform listeOperationstranform;
    public Transform listeProvincestranform;
    public Transform listePersostranform;
    /// <summary>
    /// Read only by GetListPersosNeutre, separate from the main character container.
    /// </summary>
    public Transform listeAutresPersostranform;
    public Transform listeFactionstranform;
    public Transform listeAssociationstranform;
    public Transform listeGovstranform;
    /// <summary>
    /// Kept apart from listeProvincestranform, so the ordinary province and district queries never
    /// include foreign provinces.
    /// </summary>
    public Transform listeForeignProvincestransform;





    void Start()
    {
        manager = this;
    }

    /// <summary>
    /// Returns every army component, including ones with no men, faction or province.
    /// </summary>
    public List<UniteCombattante> GetListArmees()
    {
        List<UniteCombattante> Armees = new List<UniteCombattante>();
        // Iterating a Transform visits only its direct children, so nested objects are not found.
        foreach (Transform n in listeArmeestranform)
        {
            if (n.GetComponent<UniteCombattante>())
            {
                Armees.Add(n.GetComponent<UniteCombattante>());
            }
        }
        return Armees;
    }
    /// <summary>
    /// An army counts as active only with positive manpower and both a faction and a province
    /// assigned.
    /// </summary>
    public List<UniteCombattante> GetListActiveArmees()
    {
        List<UniteCombattante> Armees = new List<UniteCombattante>();
        foreach (Transform n in listeArmeestranform)
        {
            if (n.GetComponent<UniteCombattante>() && n.GetComponent<UniteCombattante>().manpower > 0 && n.GetComponent<UniteCombattante>().faction != null && n.GetComponent<UniteCombattante>().province != null)
            {
                Armees.Add(n.GetComponent<UniteCombattante>());
            }
        }
        return Armees;
    }

    /// <summary>
    /// Adds a controller whose subfaction string matches exactly. The comparison is ordinal and
    /// case-sensitive.
    /// </summary>
    public List<UniteCombattante> GetListActiveArmeesForSubfaction(string subfaction)
    {
        List<UniteCombattante> Armees = new List<UniteCombattante>();
        foreach (Transform n in listeArmeestranform)
        {
            if (n.GetComponent<UniteCombattante>() && n.GetComponent<UniteCombattante>().manpower > 0 && n.GetComponent<UniteCombattante>().faction != null
                && n.GetComponent<UniteCombattante>().province != null && n.GetComponent<UniteCombattante>().Controller != null && n.GetComponent<UniteCombattante>().Controller.subfaction == subfaction)
            {
                Armees.Add(n.GetComponent<UniteCombattante>());
            }
        }
        return Armees;
    }
    /// <summary>
    /// Same filter as the subfaction query, narrowed to armies whose province equals the given one.
    /// </summary>
    public List<UniteCombattante> GetListActiveArmeesInProvinceForSubfaction(string subfaction, Province province)
    {
        List<UniteCombattante> Armees = new List<UniteCombattante>();
        foreach (Transform n in listeArmeestranform)
        {
            if (n.GetComponent<UniteCombattante>() && n.GetComponent<UniteCombattante>().manpower > 0 && n.GetComponent<UniteCombattante>().faction != null
                && n.GetComponent<UniteCombattante>().province != null && n.GetComponent<UniteCombattante>().Controller != null && n.GetComponent<UniteCombattante>().Controller.subfaction == subfaction
                && n.GetComponent<UniteCombattante>().province == province)
            {
                Armees.Add(n.GetComponent<UniteCombattante>());
            }
        }
        return Armees;
    }


    /// <summary>
    /// Matches on the controller's faction. The army's own faction is only checked for null, so an
    /// army serving another faction's controller is listed under the controller's.
    /// </summary>
    public List<UniteCombattante> GetListActiveArmeesForFaction(FactionManager faction)
    {
        List<UniteCombattante> Armees = new List<UniteCombattante>();
        foreach (Transform n in listeArmeestranform)
        {
            if (n.GetComponent<UniteCombattante>() && n.GetComponent<UniteCombattante>().manpower > 0 && n.GetComponent<UniteCombattante>().faction != null
                && n.GetComponent<UniteCombattante>().province != null && n.GetComponent<UniteCombattante>().Controller != null && n.GetComponent<UniteCombattante>().Controller.faction == faction)
            {
                Armees.Add(n.GetComponent<UniteCombattante>());
            }
        }
        return Armees;
    }


    public List<Province> GetListProvinces()
    {
        List<Province> Provinces = new List<Province>();
        foreach (Transform n in listeProvincestranform)
        {
            if (n.GetComponent<Province>())
            {
                Provinces.Add(n.GetComponent<Province>());
            }
        }
        return Provinces;
    }


    /// <summary>
    /// Keeps only provinces flagged playable.
    /// </summary>
    public List<Province> GetListinGameProvinces()
    {
        List<Province> Provinces = new List<Province>();
        foreach (Transform n in listeProvincestranform)
        {
            if (n.GetComponent<Province>() && n.GetComponent<Province>().playable == true)
            {
                Provinces.Add(n.GetComponent<Province>());
            }
        }
        return Provinces;
    }

    public List<Province> GetListForeignProvinces()
    {
        List<Province> Provinces = new List<Province>();
        foreach (Transform n in listeForeignProvincestransform)
        {
            if (n.GetComponent<Province>())
            {
                Provinces.Add(n.GetComponent<Province>());
            }
        }
        return Provinces;
    }

    public List<AssociationManager> GetListAssociations()
    {
        List<AssociationManager> Associations = new List<AssociationManager>();
        foreach (Transform n in listeAssociationstranform)
        {
            if (n.GetComponent<AssociationManager>())
            {
                Associations.Add(n.GetComponent<AssociationManager>());
            }
        }
        return Associations;
    }

    public List<FactionManager> GetListFactions()
    {
        List<FactionManager> Factions = new List<FactionManager>();
        foreach (Transform n in listeFactionstranform)
        {
            if (n.GetComponent<FactionManager>())
            {
                Factions.Add(n.GetComponent<FactionManager>());
            }
        }
        return Factions;
    }
    /// <summary>
    /// Excludes factions not in the game, marked false, or flagged as foreign powers.
    /// </summary>
    public List<FactionManager> GetListInGameFactions()
    {
        List<FactionManager> Factions = new List<FactionManager>();
        foreach (Transform n in listeFactionstranform)
        {
            if (n.GetComponent<FactionManager>() && n.GetComponent<FactionManager>().inGame && !n.GetComponent<FactionManager>().falseFaction && !n.GetComponent<FactionManager>().foreignpower)
            {
                Factions.Add(n.GetComponent<FactionManager>());
            }
        }
        return Factions;
    }
    /// <summary>
    /// Applies the in-game filter and also requires the faction's home province to equal the given
    /// one.
    /// </summary>
    public List<FactionManager> GetListInGameFactionsFromProvince(Province province)
    {
        List<FactionManager> Factions = new List<FactionManager>();
        foreach (Transform n in listeFactionstranform)
        {
            if (n.GetComponent<FactionManager>() && n.GetComponent<FactionManager>().inGame && !n.GetComponent<FactionManager>().falseFaction && !n.GetComponent<FactionManager>().foreignpower && n.GetComponent<FactionManager>().HomeProvince == province)
            {
                Factions.Add(n.GetComponent<FactionManager>());
            }
        }
        return Factions;
    }

    /// <summary>
    /// Living characters only.
    /// </summary>
    public List<PnjManager> GetListPersos()
    {
        List<PnjManager> Persos = new List<PnjManager>();
        foreach (Transform n in listePersostranform)
        {
            if (n.GetComponent<PnjManager>() && !n.GetComponent<PnjManager>().isDead)
            {
                Persos.Add(n.GetComponent<PnjManager>());
            }
        }
        return Persos;
    }

    /// <summary>
    /// Includes dead characters too.
    /// </summary>
    public List<PnjManager> GetListPersosDeadAndAlive()
    {
        List<PnjManager> Persos = new List<PnjManager>();
        foreach (Transform n in listePersostranform)
        {
            if (n.GetComponent<PnjManager>())
            {
                Persos.Add(n.GetComponent<PnjManager>());
            }
        }
        return Persos;
    }

    /// <summary>
    /// Living characters who are either in play or marked available. For example, one set HorsJeu
    /// and Available is kept, but one set HorsJeu and not Available is dropped.
    /// </summary>
    public List<PnjManager> GetListPersosInGame()
    {
        List<PnjManager> Persos = new List<PnjManager>();
        foreach (Transform n in listePersostranform)
        {
            if (n.GetComponent<PnjManager>() && !n.GetComponent<PnjManager>().isDead)
            {
                if (!n.GetComponent<PnjManager>().HorsJeu || n.GetComponent<PnjManager>().Available)
                {
                    Persos.Add(n.GetComponent<PnjManager>());
                }
            }
        }
        return Persos;
    }

    /// <summary>
    /// No death filter is applied to this container.
    /// </summary>
    public List<PnjManager> GetListPersosNeutre()
    {
        List<PnjManager> Persos = new List<PnjManager>();
        foreach (Transform n in listeAutresPersostranform)
        {
            if (n.GetComponent<PnjManager>())
            {
                Persos.Add(n.GetComponent<PnjManager>());
            }
        }
        return Persos;
    }





    public List<GovernmentManager> GetListGovernment()
    {
        List<GovernmentManager> Govs = new List<GovernmentManager>();
        foreach (Transform n in listeGovstranform)
        {
            if (n.GetComponent<GovernmentManager>())
            {
                Govs.Add(n.GetComponent<GovernmentManager>());
            }
        }
        return Govs;
    }

    /// <summary>
    /// Flattens the districts of every non-foreign province, playable or not, in province order.
    /// </summary>
    public List<ProvinceSpots> GetListProvinceSpot()
    {
        List<ProvinceSpots> Spots = new List<ProvinceSpots>();
        foreach (Province p in GetListProvinces())
        {
            foreach (ProvinceSpots district in p.ListeDistricts)
            {
                Spots.Add(district);
            }
        }

        return Spots;
    }
    /// <summary>
    /// Keeps districts of playable provinces whose tax collector belongs to the given subfaction.
    /// Districts with no collector are skipped.
    /// </summary>
    public List<ProvinceSpots> GetListSubFactionProvinceSpot(string subfaction)
    {
        List<ProvinceSpots> Spots = new List<ProvinceSpots>();
        foreach (Province p in GetListProvinces())
        {
            foreach (ProvinceSpots district in p.ListeDistricts)
            {
                if (district.province.playable && district.TaxeCollector != null && district.TaxeCollector.subfaction == subfaction)
                {
                    Spots.Add(district);
                }
            }
        }

        return Spots;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
