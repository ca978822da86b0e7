/*
 * Represents one offensive between an owner faction and a defender faction across two provinces,
 * with a progress counter. Setup values arrive through Photon RPCs that resolve scene objects by
 * name, and ActivateOperation advances progress on each client that receives it. Clicking the
 * object opens the operation panel bound to it. The list methods scan a shared army list and
 * filter units by operation, faction and reserve flag, and the opponent and friendly variants
 * choose a side from the given unit's faction.
 */
using Photon.Pun;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using static TMPro.SpriteAssetUtilities.TexturePacker_JsonArray;
using Debug = UnityEngine.Debug;

public class Operation : MonoBehaviourPunCallbacks
{
    public string nom;
    /// <summary>
    /// Each call adds one to progression, which the panel shows followed by a percent sign, and
    /// sets the scale to 0.3 on X and Y with Z at 1, so repeated calls leave the scale unchanged.
    /// </summary>
    [PunRPC]
    public void ActivateOperation()
    {
        progression++;
        gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
    }
    /// <summary>
    /// No upper bound is enforced here; only ActivateOperation raises it.
    /// </summary>
    public int progression;
    public Province Origin;
    public Province Goal;
    public FactionManager ownerFaction;
    public FactionManager defenderFaction;

    [Header("RAPPORTS")]
    [Space(10)]
    public GameObject rapports;
    public List<string> ListeRapports = new List<string>();
    public List<string> ListeRapportsMineurs = new List<string>();

    [Header("PANELS & DISPLAYS")]
    [Space(10)]
    public GameObject PanelOperations;

    void Start()
    {

    }
    /// <summary>
    /// Unity calls this only for a clicked object that has a collider. activeOperation is assigned
    /// before Setup because Setup reads every header value and unit list from it.
    /// </summary>
    void OnMouseDown()
    {
        PanelOperations.SetActive(true);
        PanelOperations.GetComponent<OperationPanelManager>().activeOperation = this;
        PanelOperations.GetComponent<OperationPanelManager>().Setup();
    }
    /// <summary>
    /// Keeps every unit in the shared army list whose operation is this one and whose faction is
    /// the defender, reserves included. Transforms without a UniteCombattante, or with a null
    /// operation or faction, are skipped, and an empty list comes back when nothing matches.
    /// </summary>
    public List<UniteCombattante> GetListDefenseurUnits()
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        foreach (Transform armee in ListManager.manager.listeArmeestranform)
        {


            if (armee.GetComponent<UniteCombattante>() && armee.GetComponent<UniteCombattante>().operation != null && armee.GetComponent<UniteCombattante>().faction != null)
            {
                if (armee.GetComponent<UniteCombattante>().operation == this && armee.GetComponent<UniteCombattante>().faction == defenderFaction)
                {
                    list.Add(armee.GetComponent<UniteCombattante>());

                }
            }

        }
        return list;


    }

    /// <summary>
    /// Same scan as GetListDefenseurUnits, but units flagged Reserve are dropped.
    /// </summary>
    public List<UniteCombattante> GetListDefenseurUnitsAuFront()
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        foreach (Transform armee in ListManager.manager.listeArmeestranform)
        {


            if (armee.GetComponent<UniteCombattante>() && armee.GetComponent<UniteCombattante>().operation != null && armee.GetComponent<UniteCombattante>().faction != null)
            {
                if (armee.GetComponent<UniteCombattante>().operation == this && armee.GetComponent<UniteCombattante>().faction == defenderFaction && !armee.GetComponent<UniteCombattante>().Reserve)
                {
                    list.Add(armee.GetComponent<UniteCombattante>());

                }
            }

        }
        return list;


    }
    /// <summary>
    /// Matches ownerFaction instead of defenderFaction, reserves included.
    /// </summary>
    public List<UniteCombattante> GetListAttaquantUnits()
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        foreach (Transform armee in ListManager.manager.listeArmeestranform)
        {

            if (armee.GetComponent<UniteCombattante>() && armee.GetComponent<UniteCombattante>().operation != null && armee.GetComponent<UniteCombattante>().faction != null)
            {
                if (armee.GetComponent<UniteCombattante>().operation == this && armee.GetComponent<UniteCombattante>().faction == ownerFaction)
                {
                    list.Add(armee.GetComponent<UniteCombattante>());

                }
            }

        }
        return list;


    }
    public List<UniteCombattante> GetListAttaquantUnitsAuFront()
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        foreach (Transform armee in ListManager.manager.listeArmeestranform)
        {

            if (armee.GetComponent<UniteCombattante>() && armee.GetComponent<UniteCombattante>().operation != null && armee.GetComponent<UniteCombattante>().faction != null)
            {
                if (armee.GetComponent<UniteCombattante>().operation == this && armee.GetComponent<UniteCombattante>().faction == ownerFaction && !armee.GetComponent<UniteCombattante>().Reserve)
                {
                    list.Add(armee.GetComponent<UniteCombattante>());

                }
            }

        }
        return list;


    }

    /// <summary>
    /// The side is chosen only by comparing with ownerFaction: a unit of the owner faction gets the
    /// defenders, and any other unit, even one of a third faction, gets the attackers.
    /// </summary>
    public List<UniteCombattante> GetListOpponentUnits(UniteCombattante unit)
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        if (unit.faction == ownerFaction)
        {
            list = GetListDefenseurUnits();

        }
        else
        {
            list = GetListAttaquantUnits();
        }
        return list;
    }


    /// <summary>
    /// Uses the same owner-faction test, but returns only units not in reserve.
    /// </summary>
    public List<UniteCombattante> GetListOpponentUnitsAuFront(UniteCombattante unit)
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        if (unit.faction == ownerFaction)
        {
            list = GetListDefenseurUnitsAuFront();

        }
        else
        {
            list = GetListAttaquantUnitsAuFront();
        }
        return list;
    }


    /// <summary>
    /// Owner-faction units get the attackers and every other unit gets the defenders, so the result
    /// includes the given unit itself when it is part of this operation.
    /// </summary>
    public List<UniteCombattante> GetListFriendlyUnits(UniteCombattante unit)
    {
        List<UniteCombattante> list = new List<UniteCombattante>();
        if (unit.faction == ownerFaction)
        {
            list = GetListAttaquantUnits();

        }
        else
        {
            list = GetListDefenseurUnits();
        }
        return list;
    }

    /// <summary>
    /// A name crosses the RPC so each client looks up its own scene object. If no object has that
    /// name, or it has no Province, Goal keeps its previous value.
    /// </summary>
    [PunRPC]
    public void SetGoal(string nom)
    {

        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<Province>())
        {
            Goal = GameObject.Find(nom).GetComponent<Province>();
        }
    }
    [PunRPC]
    public void SetOrigin(string nom)
    {
        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<Province>())
        {
            Origin = GameObject.Find(nom).GetComponent<Province>();
        }

    }
    /// <summary>
    /// An unknown name leaves ownerFaction unchanged, and the unit lists keep matching the previous
    /// owner.
    /// </summary>
    [PunRPC]
    public void SetFactionOwner(string nom)
    {

        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<FactionManager>())
        {
            ownerFaction = GameObject.Find(nom).GetComponent<FactionManager>();
        }
    }
    /// <summary>
    /// The defender lists and the panel's Setup both rely on this being set.
    /// </summary>
    [PunRPC]
    public void SetFactionDefender(string nom)
    {

        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<FactionManager>())
        {
            defenderFaction = GameObject.Find(nom).GetComponent<FactionManager>();
        }
    }







    // Update is called once per frame
    void Update()
    {

    }
}
