/*
 * Holds a static reference to itself plus a tip panel, its title and description text fields, and
 * one flag per tutorial tip recording whether that tip has been shown.
 */
using System.Numerics;


using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TutoManager : MonoBehaviour
{

    /// <summary>
    /// This is assigned in Start, not Awake, so other scripts' Start methods may still see null
    /// depending on execution order. If there are several instances, the last one to start wins.
    /// </summary>
    public static TutoManager manager;


    public GameObject HeadOnTipPanel;
    public TextMeshProUGUI zoneTexteHeadOnTitle;
    public TextMeshProUGUI zoneTexteHeadOnDescription;

    /// <summary>
    /// Every flag starts false, and nothing in this class reads or sets them.
    /// </summary>
    public bool headOnAssociationTipDone;
    public bool headOnDiplomatieTipDone;
    public bool headOnDiplomatieTip2Done;
    public bool headOnForeignTipDone;
    public bool CommunistActivityTipDone;
    public bool PersonalBoundsTipDone;
    public bool TraitorsTipDone;
    public bool AutomaticDistrictControlTipDone;
    public bool SteppeTipDone;
    public bool RelationsMongolPrincesTipDOne;
    public bool CavalryTipDOne;
    public bool BuyTrucksTipDOne;
    public bool MonasterTipDone;

    // Start is called before the first frame update
    void Start()
    {
        manager=this;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
