/*
 * Portrait button for a character that opens that character's info panel on click and shows a
 * translated tooltip while hovered. It also prints a compatibility score colored by range.
 * ExecuteAlways makes its Unity callbacks run in edit mode as well.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

[ExecuteAlways]
public class BtnPnJ : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public Image Portrait;
    public TextMeshProUGUI scoreCompatibility;
    public GameObject infobulle;
    public string InfobulleValue = "";
    public TextMeshProUGUI Description;
    public Button ThisBtn;
    public PnjManager pnj;

    // Start is called before the first frame update
    void Start()
    {
        // The Button is taken from this object at start, replacing any value set in the inspector.
        ThisBtn = GetComponent<Button>();
        ThisBtn.onClick.AddListener(OpenPNJPanel);
    }

    public void setUpCompatibility(int score)
    {
        // Negative scores are colored, 0 to 2 show plain with a plus sign, and 3 and up are green:
        // -1 shows as colored "-1", 2 as "+2", 5 as green "+5".
        if(score < 0)
        {
            scoreCompatibility.text = "<color=#FF633D>" + score.ToString() + "</color>";
        }else if(score >= 0 && score <= 2)
        {
            scoreCompatibility.text = "+" + score.ToString();
        }else{
            scoreCompatibility.text = "<color=#00FF21>+" + score.ToString() + "</color>";
        }
    }

    public void OpenPNJPanel()
    {
        DisplayPNJPanel.manager.DisplayInfosLeftPanel(pnj);
    }

    public void OnPointerEnter(PointerEventData eventData){
        Debug.Log("survol");
        infobulle.SetActive(true);
        // The tooltip text is translated at each hover, so it follows the current language.
        Description.text = I18n.DisplayText(InfobulleValue, true);
    }
     public void OnPointerExit(PointerEventData eventData){

        infobulle.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
