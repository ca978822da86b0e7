/*
 * Builds a scrollable list of association buttons for the player character's current location,
 * filtered by one category and ordered by one criterion. Start wires every filter, sort and arrow
 * button to a handler. Each handler updates type, sortby or ShowIndex and then calls
 * InstaniateOrgas, which destroys the previous buttons, rebuilds listorgas from the location's
 * associations and spawns up to five buttons starting at ShowIndex. The checkmark objects in
 * listeTypeChecked and listeSortByChecked act as radio groups: a handler hides every mark of its
 * group and then shows only its own.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PanelListesOrgas : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently started instance in Start, so it stays null until some instance's
    /// Start has run.
    /// </summary>
    public static PanelListesOrgas panel;


    public GameObject OrgasListPanel;

    public GameObject OrgasListBordure;
    public GameObject PanelAssociations;
    public List<GameObject> listeTypeChecked;
    public List<GameObject> listeSortByChecked;

    [Header("Critères de classement et de tri des personnages")]
    [Space(10)]
    public string type = "all";
    /// <summary>
    /// Sort key; a value other than the four tested in InstaniateOrgas keeps the associations in
    /// the location's own order.
    /// </summary>
    public string sortby = "influence";


    [Space(3)]
    public List<AssociationManager> listorgas = new List<AssociationManager>();
    [Space(3)]

    public Button ArrowUp;
    public Button ArrowDown;

    /// <summary>
    /// Index in listorgas of the first button shown; scrolling moves it by four and every filter or
    /// sort change resets it to zero.
    /// </summary>
    public int ShowIndex;
    [Space(10)]
    public Button All;
    public GameObject AllChecked;
    public Button Factory;
    public GameObject FactoryChecked;
    public Button District;
    public GameObject DistrictChecked;
    public Button Military;
    public GameObject MilitaryChecked;
    public Button Police;
    public GameObject PoliceChecked;

    public Button Underworld;
    public GameObject UnderworldChecked;

    public Button Civic;
    public GameObject CivicChecked;

    public Button Business;
    public GameObject BusinessChecked;

    [Space(10)]
    public Button byInfluence;
    public GameObject byInfluenceChecked;
    public Button byFactionInfluence;
    public GameObject byFactionInfluenceChecked;
    public Button byVitality;
    public GameObject byVitalityChecked;
    public Button byActions;
    public GameObject byActionsChecked;
    [Space(10)]
    public GameObject BtnOrga;

    // Start is called before the first frame update
    void Start()
    {
        panel = this;
        // Listeners are added once here, and each handler redraws the list itself, so nothing else
        // has to refresh the panel after a click.
        All.onClick.AddListener(SelectAll);
        Factory.onClick.AddListener(SelectFactory);
        District.onClick.AddListener(SelectDistrict);
        Military.onClick.AddListener(SelectMilitary);
        Police.onClick.AddListener(SelectPolice);
        Underworld.onClick.AddListener(SelectUnderworld);
        Civic.onClick.AddListener(SelectCivic);
        Business.onClick.AddListener(SelectBusiness);

        byInfluence.onClick.AddListener(SortByInfluence);
        byFactionInfluence.onClick.AddListener(SortByFactionInfluence);
        byVitality.onClick.AddListener(SortByVitality);
        byActions.onClick.AddListener(SortByActions);

        ArrowUp.onClick.AddListener(DefileUp);
        ArrowDown.onClick.AddListener(DefileDown);
    }

    /// <summary>
    /// Redraws without resetting ShowIndex, so reopening the panel keeps the last scroll position.
    /// </summary>
    public void SetPanel()
    {
        InstaniateOrgas();
    }

    /// <summary>
    /// Pages forward by four while five buttons are shown, so the last visible entry becomes the
    /// top one; with 7 entries ShowIndex goes 0, then 4, then 6, the last index, where only one
    /// button appears.
    /// </summary>
    void DefileDown()
    {
        ShowIndex += 4;
        if(ShowIndex >= listorgas.Count)
        {
            ShowIndex = listorgas.Count - 1;
        }
        // Reached when listorgas is empty, since Count - 1 is then -1.
        if (ShowIndex < 0)
        {
            ShowIndex = 0;
        }
        InstaniateOrgas();
    }

    /// <summary>
    /// Pages back by four and floors at zero, e.g. 6 becomes 2 and 2 becomes 0.
    /// </summary>
    void DefileUp()
    {
        ShowIndex -= 4;
        if (ShowIndex > listorgas.Count)
        {
            ShowIndex = listorgas.Count - 1;
        }
        if (ShowIndex < 0)
        {
            ShowIndex = 0;
        }
        InstaniateOrgas();
    }

    public void InstaniateOrgas()
    {
        // Only children tagged PrefabsToClean are removed, so other children of the border stay;
        // Destroy takes effect at the end of the frame, which keeps this child enumeration valid.
        foreach (Transform child in OrgasListBordure.transform)
        {
            GameObject childGo = child.gameObject;

            if (childGo.tag == "PrefabsToClean")
            {
                Destroy(childGo);
            }
        }

        // Local anchor of the first button; each shown button moves down 120 units, giving y
        // values of 244, 124, 4, -116 and -236 for the five rows.
        float posi = 10;
        float posj = 244;

        listorgas = new List<AssociationManager>();
        foreach (AssociationManager org in GameSetUp.setup.PJ.Localisation.listAssocs)
        {
            // Associations with no vitality, no map button, or a map button scaled to zero or less
            // on x are left out whatever the filter.
            if (org.vitalite > 0 && org.OnMapBtn != null && org.OnMapBtn.transform.localScale.x > 0)
            {
                if (type == "all")
                {
                    listorgas.Add(org);
                }
                else
                {
                    // Each category flag is tested only against the current type, so an
                    // association with several flags appears under each of those filters.
                    if (type == "factory" && org.factory)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "district" && org.district)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "military" && org.military)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "police" && org.police)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "underworld" && org.underworld)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "business" && org.business)
                    {
                        listorgas.Add(org);
                    }
                    else if (type == "civic" && org.civic)
                    {
                        listorgas.Add(org);
                    }
                }
            }
        }

        //sorting
        //influence, factioninfluence, vitality, actions
        if (sortby == "influence")
        {
            // OrderByDescending is stable, so ties keep their filtered order; this key is the
            // RelationsInfluenceurs value stored for the player character, while factioninfluence
            // uses GetFactionMaxRelation for that character's faction.
            listorgas = listorgas.OrderByDescending(op => op.RelationsInfluenceurs[GameSetUp.setup.PJ]).ToList();
        }
        else if (sortby == "factioninfluence")
        {
            listorgas = listorgas.OrderByDescending(op => op.GetFactionMaxRelation(GameSetUp.setup.PJ.faction)).ToList();
        }
        else if (sortby == "vitality")
        {
            listorgas = listorgas.OrderByDescending(op => op.vitalite).ToList();
        }
        else if (sortby == "actions")
        {
            listorgas = listorgas.OrderByDescending(op => op.CountActionsCurrentCharacter()).ToList();
        }

        // j counts every sorted entry, shown or not; buttons are spawned only from index ShowIndex
        // on and the loop returns once five have been placed, e.g. ShowIndex 4 spawns entries 4 to
        // 8.
        int j = 0;
        foreach (AssociationManager org in listorgas)
        {
            if (j >= ShowIndex)
            {
                GameObject pj = Instantiate(BtnOrga, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                // The button is parented before its local position is set, so the position is
                // measured in the border's space.
                pj.transform.SetParent(OrgasListBordure.transform);
                pj.GetComponent<RectTransform>().localPosition = new Vector3(posi, posj, 0);
                pj.GetComponent<SetUpAssociationListButton>().association = org;
                pj.GetComponent<SetUpAssociationListButton>().SetUp();
                posj -= 120;
            }

            j += 1;
            if (j >= ShowIndex + 5)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Clears every PrefabsToClean object in the whole scene, not only those under this panel, then
    /// shows the list panel and hides PanelAssociations.
    /// </summary>
    void CloseDetails()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject componant in objs)
        {
            Destroy(componant);
        }

        OrgasListPanel.SetActive(true);
        PanelAssociations.SetActive(false);
    }

    /// <summary>
    /// Each Select handler follows the same steps: click sound, hide every type checkmark, show its
    /// own, set type, return to the top with ShowIndex 0 and redraw.
    /// </summary>
    void SelectAll()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        AllChecked.SetActive(true);
        type = "all";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SelectFactory()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        FactoryChecked.SetActive(true);
        type = "factory";
        ShowIndex = 0;
        InstaniateOrgas();

    }

    void SelectDistrict()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        DistrictChecked.SetActive(true);
        type = "district";
        ShowIndex = 0;
        InstaniateOrgas();

    }

    void SelectMilitary()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        MilitaryChecked.SetActive(true);
        type = "military";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SelectPolice()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        PoliceChecked.SetActive(true);
        type = "police";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SelectUnderworld()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        UnderworldChecked.SetActive(true);
        type = "underworld";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SelectCivic()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        CivicChecked.SetActive(true);
        type = "civic";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SelectBusiness()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeTypeChecked)
        {
            go.SetActive(false);
        }

        BusinessChecked.SetActive(true);
        type = "business";
        ShowIndex = 0;
        InstaniateOrgas();
    }


    /// <summary>
    /// The sort handlers mirror the Select ones but work on listeSortByChecked and sortby, leaving
    /// type unchanged.
    /// </summary>
    void SortByInfluence()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeSortByChecked)
        {
            go.SetActive(false);
        }

        byInfluenceChecked.SetActive(true);
        sortby = "influence";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SortByFactionInfluence()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeSortByChecked)
        {
            go.SetActive(false);
        }

        byFactionInfluenceChecked.SetActive(true);
        sortby = "factioninfluence";
        ShowIndex = 0;
        InstaniateOrgas();

    }

    void SortByVitality()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeSortByChecked)
        {
            go.SetActive(false);
        }

        byVitalityChecked.SetActive(true);
        sortby = "vitality";
        ShowIndex = 0;
        InstaniateOrgas();
    }

    void SortByActions()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject go in listeSortByChecked)
        {
            go.SetActive(false);
        }

        byActionsChecked.SetActive(true);
        sortby = "actions";
        ShowIndex = 0;
        InstaniateOrgas();
    }


    // Update is called once per frame
    void Update()
    {

    }
}
