/*
 * Drives the battle report panel. It opens the panel, shows up to five report entries at a time
 * from the source list, pages through them, and shows long report texts in two halves. Entries not
 * on screen are parked under a storage transform. SetReports must run first, since it sets
 * source-dependent layout and resets the page index.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BattleRepportPanelManager : MonoBehaviour
{
    public BattleReportsManager source;
    public GameObject Panel;
    public Transform PanelBtnsTransform;
    public Transform RepportsStockageTransform;
    public TextMeshProUGUI txttitre;
    public TextMeshProUGUI txtDetails;
    /// <summary>
    /// Index in the source list of the first entry on screen.
    /// </summary>
    public int IndexAffichage;
    public Button close;
    public string FullReport;
    public GameObject DefileTextArrows;
    public Button DefileTextUp;
    public Button DefileTextDown;
    public Button ScrollRepportsDown;
    public Button ScrollRepportsUp;
    void Start()
    {
        close.onClick.AddListener(closeReports);
        DefileTextUp.onClick.AddListener(DefileUp);
        DefileTextDown.onClick.AddListener(DefileDown);
        ScrollRepportsDown.onClick.AddListener(RepportsDown);
        ScrollRepportsUp.onClick.AddListener(RepportsUp);
    }


    public void SetReports()
    {
        Panel.SetActive(true);

        // Every tagged report, whichever manager owns it, is parked and scaled to zero width and
        // height so none stays visible.
        foreach (GameObject battleReport in GameObject.FindGameObjectsWithTag("BattleReport"))
        {
            battleReport.transform.SetParent(RepportsStockageTransform);
            battleReport.transform.localScale = new Vector3(0, 0, 1);
        }

        txttitre.text = I18n.DisplayText("battlerecord", true);
        txtDetails.text = I18n.DisplayText("battlerecordclick", true);
        RapportADefiler(txtDetails.text);

        // Rows start at y 248 and step down 120, giving y values 248, 128, 8, -112 and -232 for
        // the five slots.
        float xloc = 11.3f;
        float yloc = 248;
        IndexAffichage = 0;

        int count = 0;
        //DIsplay UP arrow button
        if (source.ListeBattleRapports.Count <= 5)
        {
            ScrollRepportsUp.gameObject.SetActive(false);
        }
        else
        {
            ScrollRepportsUp.gameObject.SetActive(true);
        }


        foreach (GameObject report in source.ListeBattleRapports)
        {
            if (count < 5)
            {
                report.transform.SetParent(PanelBtnsTransform);
                report.GetComponent<RectTransform>().localPosition = new Vector3(xloc, yloc, 0f);
                report.transform.localScale = new Vector3(1, 1, 1);
                count++;
                yloc -= 120;
            }
        }
    }
    /// <summary>
    /// Clears the hover flag so the map accepts input again once the panel closes.
    /// </summary>
    void closeReports()
    {
        SoundManager.manager.MakeLightSwitchSound();
        NavigationManager.manager.is_UI_Hover = false;
        foreach (GameObject battleReport in GameObject.FindGameObjectsWithTag("BattleReport"))
        {
            battleReport.transform.SetParent(RepportsStockageTransform);
            battleReport.transform.localScale = new Vector3(0, 0, 1);
        }

        Panel.SetActive(false);
    }
    /// <summary>
    /// Texts over 900 characters are kept in FullReport and shown as their first 890 characters
    /// plus an ellipsis, with scroll arrows. Shorter texts hide the arrows and leave FullReport as
    /// it was. The input is returned unchanged.
    /// </summary>
    public string RapportADefiler(string rapport = "")
    {
        if (rapport.Length > 900)
        {
            FullReport = rapport;
            DefileTextArrows.SetActive(true);
            txtDetails.text = FullReport.Substring(0, 890) + "...";
        }
        else
        {
            DefileTextArrows.SetActive(false);
        }
        return rapport;
    }
    void DefileUp()
    {
        // Relies on FullReport having been set by a text longer than 900 characters.
        txtDetails.text = FullReport.Substring(0, 890) + "...";
    }
    void DefileDown()
    {
        // Example: for a 1200-character report this shows an ellipsis and characters 889 to 1199.
        // Character 889 therefore appears in both halves.
        txtDetails.text = "..." + FullReport.Substring(889, FullReport.Length - 889);
    }
    public void RepportsDown()
    {
        // Reports are reparented but keep their scale here; rows shown below are rescaled.
        foreach (GameObject battleReport in GameObject.FindGameObjectsWithTag("BattleReport"))
        {
            battleReport.transform.SetParent(RepportsStockageTransform);
        }

        // Example with 12 reports: the index goes 0 to 4, showing entries 4 to 8, then 8, showing
        // 8 to 11, then 12 clamped to 11, showing only the last.
        IndexAffichage += 4;
        // The clamp applies at or past the count, so the window always holds the last report.
        if (IndexAffichage >= source.ListeBattleRapports.Count) { IndexAffichage = source.ListeBattleRapports.Count - 1; }


        float xloc = 11.3f;
        float yloc = 248;
        int count = 0;
        foreach (GameObject report in source.ListeBattleRapports)
        {
            // IndexOf returns the first match, so this filter assumes each report object appears
            // once in the list.
            if (count < 5 && source.ListeBattleRapports.IndexOf(report) >= IndexAffichage)
            {
                report.transform.SetParent(PanelBtnsTransform);
                report.GetComponent<RectTransform>().localPosition = new Vector3(xloc, yloc, 0f);
                report.transform.localScale = new Vector3(1, 1, 1);
                count++;
                yloc -= 120;
            }
        }
    }
    public void RepportsUp()
    {
        foreach (GameObject battleReport in GameObject.FindGameObjectsWithTag("BattleReport"))
        {
            battleReport.transform.SetParent(RepportsStockageTransform);
        }

        // Steps back five, clamped at zero. Example: from 8 the view shows entries 3 to 7.
        IndexAffichage -=5;
        if (IndexAffichage < 0) { IndexAffichage = 0; }


        float xloc = 11.3f;
        float yloc = 248;
        int count = 0;
        foreach (GameObject report in source.ListeBattleRapports)
        {
            if (count < 5 && source.ListeBattleRapports.IndexOf(report) >= IndexAffichage)
            {
                report.transform.SetParent(PanelBtnsTransform);
                report.GetComponent<RectTransform>().localPosition = new Vector3(xloc, yloc, 0f);
                report.transform.localScale = new Vector3(1, 1, 1);
                count++;
                yloc -= 120;
            }
        }
    }
    void Update()
    {

    }
}
