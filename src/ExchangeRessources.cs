/*
 * One fixed exchange button: it spends set amounts of influence, money and partisans for money,
 * partisans and energy. After an exchange it marks the player's exchange as done and asks the
 * ExchangePanel to refresh, which re-evaluates and hides all exchange buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeRessources : MonoBehaviour
{
    [Header("Traded Ressources")]
    [Space(5)]
    public int FaceTraded;
    public int MoneyTraded;
    public int PartisansTraded;
    [Header("Ressource Gained")]
    [Space(5)]
    public int MoneyGained;
    public int PartisansGained;
    public int ActionsGained;

    public Button Btn;

    public ExchangePanel exchangepanel;

    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(DoExchange);
    }

    public void SetInteractable()
    {
        // The button starts enabled, and any failing rule turns it off: an exchange already done,
        // or any cost above what the player holds, such as MoneyTraded 5 against Argent 3.
        Btn.interactable = true;

        if(GameSetUp.setup.PJ.ExchangeDone)
        {
            Btn.interactable = false;
        }

        if (FaceTraded > GameSetUp
            .setup.PJ.Influence)
        {
            Btn.interactable = false;
        }
        if (MoneyTraded > GameSetUp
            .setup.PJ.Argent)
        {
            Btn.interactable = false;
        }
        if (PartisansTraded > GameSetUp
            .setup.PJ.Partisans)
        {
            Btn.interactable = false;
        }

        if(Btn.interactable == false)
        {
            // A disabled button is scaled to zero, so it disappears instead of showing greyed out.
            Btn.gameObject.transform.localScale = new Vector3(0, 0, 1);
        }
        else
        {
            Btn.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }
            

    }

    void DoExchange()
    {
        SoundManager.manager.MakePaySound();
        GameSetUp.setup.PJ.Influence -= FaceTraded;
        GameSetUp.setup.PJ.Argent -= MoneyTraded;
        GameSetUp.setup.PJ.Partisans -= PartisansTraded;

        GameSetUp.setup.PJ.Argent += MoneyGained;
        GameSetUp.setup.PJ.Partisans += PartisansGained;
        GameSetUp.setup.PJ.Energie += ActionsGained;

        // Setting the flag before the refresh makes every exchange button in the panel hide
        // itself.
        GameSetUp.setup.PJ.ExchangeDone = true;
        exchangepanel.RefreshPanel();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
