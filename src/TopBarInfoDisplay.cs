/*
 * Top bar for the player character's energy, money, influence and partisans. Update rewrites the
 * four texts every frame from GameSetUp.setup.PJ. Each of the four buttons opens and refreshes the
 * exchange panel, and the first opening also shows the resources tip when tips are enabled and the
 * tip panel is hidden.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Photon.Pun;

public class TopBarInfoDisplay : MonoBehaviour, IPointerEnterHandler
{
    public TextMeshProUGUI Qi;
    public TextMeshProUGUI Argent;
    public TextMeshProUGUI Face;
    public TextMeshProUGUI Partisans;

    public GameObject PanelExchange;
    public ExchangePanel exchange;

    public Button QiBtn;
    public Button ArgentBtn;
    public Button FaceBtn;
    public Button PartisansBtn;

    public bool headontooltipshown = false;
    // Start is called before the first frame update
    void Start()
    {
        QiBtn.onClick.AddListener(OpenExchange);
        ArgentBtn.onClick.AddListener(OpenExchange);
        FaceBtn.onClick.AddListener(OpenExchange);
        PartisansBtn.onClick.AddListener(OpenExchange);
    }
    void SetScores()
    {
        Qi.text = FormatScoreDisplay(GameSetUp.setup.PJ.Energie);
        Argent.text = FormatScoreDisplay(GameSetUp.setup.PJ.Argent);
        Face.text = FormatScoreDisplay(GameSetUp.setup.PJ.Influence);
        Partisans.text = FormatScoreDisplay(GameSetUp.setup.PJ.Partisans);
    }
    void OpenExchange()
    {
        PanelExchange.SetActive(true);
        exchange.RefreshPanel();

        if(GameSetUp.setup.headOnTips && !headontooltipshown && !GameSetUp.setup.HeadOnPanel.activeInHierarchy)
        {
            // Set before showing the tip, so it appears at most once per instance of this bar.
            headontooltipshown = true;
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("Ressourcesheadontitle");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("Ressourcesheadondescription");
        }
    }
    string FormatScoreDisplay(int score)
    {
        string sc = "";
        // Values of 1000 and up show as whole thousands, rounded down, with a k suffix: 1999
        // becomes "1k" and 999 stays "999".
        if (score >= 1000)
        {
            score = (int)Mathf.Floor((float)score * 0.001f);
            sc = score.ToString() + "k";
        }
        else
        {
            sc = score.ToString();
        }
        return sc;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    // Update is called once per frame
    void Update()
    {
        SetScores();
    }
   
}
