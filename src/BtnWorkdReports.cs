using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the world reports panel and rebuilds its reports; unlike the other buttons it plays no
/// click sound.
/// </summary>
public class BtnWorkdReports : MonoBehaviour
{
    public Button Btn;
    public GameObject ReportPanel;
    public ReportsPanelManager manager;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(DisplayReports);
    }

    void DisplayReports()
    {
        ReportPanel.SetActive(true);
        manager.SetUpReports();
    }
}
