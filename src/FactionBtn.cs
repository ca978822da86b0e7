/*
 * Shows one faction's flag, name, district count, manpower and relation with the player's faction,
 * and opens that faction's diplomacy panel when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class FactionBtn : MonoBehaviour
{
    public Button Btn;
    public FactionManager faction;
    public Image ImgDrapeau;
    public TextMeshProUGUI txtmanpower;
    public TextMeshProUGUI txtdistricts;
    public TextMeshProUGUI txtnom;

    public TextMeshProUGUI txtrelations;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenDiploPanel);
    }

    public void OpenDiploPanel()
    {
        DiplomacyManager.diplomacy.SetFactionPanel(faction);
    }

    public void SetUp(FactionManager faktion)
    {
        faction = faktion;
        ImgDrapeau.sprite = faktion.Drapeau;
        txtnom.text = I18n.DisplayText(faktion.nom);
        
        txtdistricts.text = faktion.CountFactionDistricts().ToString();

        int countmanpower = faktion.CountFactionManpower();
        string stringmanpower = countmanpower.ToString();
        // Spaces are inserted by position as thousand separators: 1234567 becomes 1 234 567,
        // 123456 becomes 123 456, 12345 becomes 12 345, and values up to 9999 stay as they are.
        if (countmanpower > 999999)
        {
            stringmanpower = stringmanpower.Insert(1, " ");
            stringmanpower = stringmanpower.Insert(5, " ");
        }
        else if (countmanpower > 99999)
        {
            stringmanpower = stringmanpower.Insert(3, " ");
        }
        else if (countmanpower > 9999)
        {
            stringmanpower = stringmanpower.Insert(2, " ");
        }
        txtmanpower.text = stringmanpower;

        // The relation is read from the player faction's relations using this faction as the key.
        txtrelations.text = GameSetUp.setup.PJ.faction.relationsFaction[faktion].ToString();
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
