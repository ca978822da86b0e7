/*
 * Button that opens the HQ panel: it plays a click, hides the arrow hint on the army button, shows
 * the panel and sets it up starting from the first army.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnArmee : MonoBehaviour
{
    public Button Btn;
    public ArmyPanel armypanel;
    public GameObject Panel;
    [Space(10)]
    public HQpanel hqmanagement;
    public GameObject HQPanel;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenHQPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        NavigationManager.manager.ArmyBtnArrow.SetActive(false);
        Panel.SetActive(true);
        armypanel.SetArmyPanel();
    }

    void OpenHQPanel()
    {
        SoundManager.manager.MakeClicSound();
        NavigationManager.manager.ArmyBtnArrow.SetActive(false);
        HQPanel.SetActive(true);
        // The index is reset before SetUp(null), so the panel starts at army 0 each time it opens.
        hqmanagement.IndexListeArmees = 0;
        hqmanagement.SetUp(null);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
