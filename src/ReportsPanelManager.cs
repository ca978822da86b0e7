/*
 * Runs the reports panel with three tabs: characters, units and districts. Each tab wipes the
 * current rows and spawns a fresh column of row prefabs from a list. The unit and district tabs
 * sort by report count, most first, and show a window of 7 rows starting at the startindex field;
 * the arrow buttons shift that field by 6 and feed it back into the active tab. The static
 * reportsPanelManager reference, set in Start, is what the row buttons use to write into
 * TextRapports and to reach the army panel and character screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class ReportsPanelManager : MonoBehaviour
{
    public static ReportsPanelManager reportsPanelManager;
    public Button BtnClosePanel;
    public GameObject Panel;
    public GameObject ReportPanel;
    public TextMeshProUGUI TextRapports;
    public SwitchPJ_Hub switchpjhub;
    public GameObject ObjReportChar;
    public GameObject ObjUnitReport;
    public GameObject ObjDistrictReport;
    [Space(10)]
    public Button ShowCharsReportsBtn;
    public Button ShowUnitsReportsBtn;
    public Button ShowDistrictsReportsBtn;
    [Space(2)]
    public GameObject SelectedChararcters;
    public GameObject SelectedUnits;
    public GameObject SelectedDistricts;
    [Space(2)]
    private int startindex;
    [Space(2)]
    public GameObject ArrowsHolder;
    public Button ArrowDown;
    public Button ArrowUp;
    [Space(2)]
    public ArmyPanel armypanel;
    public characterPanel character;
    public GameObject characterscreen;
   
    // Start is called before the first frame update
    void Start()
    {
        reportsPanelManager = this;
        BtnClosePanel.onClick.AddListener(CloseReportsPanel);

        ShowCharsReportsBtn.onClick.AddListener(CharactersReports);
        // Lambdas are used because these methods take an optional index, and a method group with a
        // parameter cannot convert to a parameterless UnityAction; the calls pass index 0.
        ShowUnitsReportsBtn.onClick.AddListener(() => UnitsReports());
        ShowDistrictsReportsBtn.onClick.AddListener(() => DistrictsReports());

        ArrowDown.onClick.AddListener(DefileDown);
        ArrowUp.onClick.AddListener(DefileUp);

    }

    /// <summary>
    /// Entry point that always opens on the characters tab.
    /// </summary>
    public void SetUpReports()
    {
        CharactersReports();
    }

    public void CharactersReports()
    {
        SelectedUnits.SetActive(false);
        SelectedDistricts.SetActive(false);
        SelectedChararcters.SetActive(true);

        SoundManager.manager.MakeClicSound();
        ArrowsHolder.SetActive(false);
        // Removes every object tagged GiantArmyBtn in the scene before building the new rows.
        foreach (GameObject t in GameObject.FindGameObjectsWithTag("GiantArmyBtn"))
        {
            Destroy(t);
        }

		// Rows start at local x -90, y 122 and step down 100 per row at three-quarter scale, so
		// the seventh row sits at y -478.
		float indexy;
		float startX;
		startX = -90;
		indexy = 122;

        // The character tab lists every character in the hub with no paging, which is why the
        // arrows are hidden above.
        foreach (PnjManager persochara in switchpjhub.listePersos)
		{
            GameObject ally = (GameObject)Instantiate(ObjReportChar, new Vector3(0, 0, 0), Quaternion.identity);
            ally.transform.SetParent(this.gameObject.transform);
            ally.GetComponent<RectTransform>().localPosition = new Vector3(startX, indexy, 0);
            ally.GetComponent<ReportsCharacterBtn>().SetUpAssociationListButton(persochara);
			ally.GetComponent<RectTransform>().localScale = new Vector3(.75f, .75f, 0);
            indexy -= 100;

        }
    }

    public void UnitsReports(int index = 0)
    {
        SelectedUnits.SetActive(true);
        SelectedDistricts.SetActive(false);
        SelectedChararcters.SetActive(false);
        SoundManager.manager.MakeClicSound();

        foreach (GameObject t in GameObject.FindGameObjectsWithTag("GiantArmyBtn"))
        {
            Destroy(t);
        }

        float indexy;
        float startX;
        startX = -90;
        indexy = 122;

        int compteur = 0;

        Debug.Log("START!" );
        // Only active armies of the player's subfaction are listed, with the most reported first.
        List<UniteCombattante> listetroupes = ListManager.manager.GetListActiveArmeesForSubfaction(GameSetUp.setup.PJ.subfaction);
        listetroupes = listetroupes.OrderByDescending(item => item.ListeRapports.Count).ToList();
        startindex = index;

        // A negative start is pulled back to 0; for example, pressing up on the first page gives 0
        // - 6.
        if(startindex < 0)
        {
            startindex = 0;
            index = 0;
        }

        // A start beyond the list size is moved to the last index, while a start equal to the
        // count passes through and builds no rows.
        if (startindex > listetroupes.Count)
        {
            startindex = listetroupes.Count-1;
            index = listetroupes.Count-1;
        }

        // Arrows appear only when there are more units than the 7 rows one page holds.
        if (listetroupes.Count > 7)
        {
            ArrowsHolder.SetActive(true);
            
        }
        else
        {
            ArrowsHolder.SetActive(false);
           
        }

        foreach (UniteCombattante UnitInList in listetroupes)
        {

            // Only positions startindex to startindex + 6 spawn a row; for example, with 10 units
            // and startindex 6, rows 6 to 9 are built.
            if (compteur >= startindex && compteur < startindex + 7)
            {
                Debug.Log("+1");
                GameObject ally = (GameObject)Instantiate(ObjUnitReport, new Vector3(0, 0, 0), Quaternion.identity);
                ally.transform.SetParent(this.gameObject.transform);
                ally.GetComponent<RectTransform>().localPosition = new Vector3(startX, indexy, 0);
                ally.GetComponent<ReportsUnitBtn>().SetUpAssociationListButton(UnitInList);
				ally.GetComponent<RectTransform>().localScale = new Vector3(.75f, .75f, 0);
				indexy -= 100;
            }
            compteur++;

            // Stops the loop once the counter passes the window, so long lists are not walked to
            // the end.
            if (compteur > startindex + 7)
            {
                return;
            }
        }
    }

    public void DistrictsReports(int index = 0)
    {
        SelectedUnits.SetActive(false);
        SelectedDistricts.SetActive(true);
        SelectedChararcters.SetActive(false);
        SoundManager.manager.MakeClicSound();


        foreach (GameObject t in GameObject.FindGameObjectsWithTag("GiantArmyBtn"))
        {
            Destroy(t);
        }

        float indexy;
        float startX;
        startX = -90;
        indexy = 122;

        int compteur = 0;

        Debug.Log("START!");
        // Same flow as the units tab, using the player's subfaction districts instead of its
        // armies.
        List<ProvinceSpots> listetroupes = ListManager.manager.GetListSubFactionProvinceSpot(GameSetUp.setup.PJ.subfaction);
        listetroupes = listetroupes.OrderByDescending(item => item.ListeRapports.Count).ToList();
        startindex = index;

        if (listetroupes.Count > 7)
        {
            ArrowsHolder.SetActive(true);
        }
        else
        {
            ArrowsHolder.SetActive(false);
        }

        if (startindex < 0)
        {
            startindex = 0;
            index = 0;
        }

        if (startindex > listetroupes.Count)
        {
            startindex = listetroupes.Count - 1;
            index = listetroupes.Count - 1;
        }

        foreach (ProvinceSpots spot in listetroupes)
        {
            
            if (compteur >= startindex && compteur < startindex + 7)
            {
                Debug.Log("+1");
                GameObject ally = (GameObject)Instantiate(ObjDistrictReport, new Vector3(0, 0, 0), Quaternion.identity);
                ally.transform.SetParent(this.gameObject.transform);
                ally.GetComponent<RectTransform>().localPosition = new Vector3(startX, indexy, 0);
                ally.GetComponent<ReportsDistrictBtn>().SetUpAssociationListButton(spot);
				ally.GetComponent<RectTransform>().localScale = new Vector3(.75f, .75f, 0);
				indexy -= 100;
            }
            compteur++;

            if (compteur > startindex + 7)
            {
                return;
            }
        }
    }

    void CloseReportsPanel()
    {
        Panel.SetActive(false);
        NavigationManager.manager.is_UI_Hover = false;
    }


    void DefileDown()
    {
        // Moves by 6 while a page shows 7, so the last row of one page reappears as the first row
        // of the next; going from 0 to 6 shows rows 6 to 12.
        startindex += 6;

        // The active tab is found from which selection marker is active; on the characters tab
        // nothing is rebuilt, though startindex still changes.
        if (SelectedUnits.activeInHierarchy)
        {
            UnitsReports(startindex);
        }
        else if (SelectedDistricts.activeInHierarchy)
        {
            DistrictsReports(startindex);
        }
    }
    void DefileUp()
    {
        startindex -= 6;

        if (SelectedUnits.activeInHierarchy)
        {
            UnitsReports(startindex);
        }
        else if (SelectedDistricts.activeInHierarchy)
        {
            DistrictsReports(startindex);
        }
    }
}
