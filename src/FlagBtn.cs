/*
 * A faction flag button. SetUp stores the faction, shows its Drapeau sprite or hides the button
 * for a null faction, and makes it unclickable when the faction is not inGame. A click opens the
 * diplomacy panel if hidden and points its DiplomacyManager at the stored faction.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagBtn : MonoBehaviour
{
    public Button Btn;
    public FactionManager faction;
    public Image ImgDrapeau;


    private void Start()
    {
        Btn.onClick.AddListener(OpenDiploPanel);
    }

    public void OpenDiploPanel()
    {
        if (!NavigationManager.manager.DiplomacyPanel.activeInHierarchy)
        {
            NavigationManager.manager.DiplomacyPanel.SetActive(true);
        }


        NavigationManager.manager.DiplomacyPanel.GetComponent<DiplomacyManager>().SetFactionPanel(faction);
    }

    public void SetUp(FactionManager faktion)
    {

        faction = faktion;

        // IF THE FACTION IS NULL, THE BUTTON IS HIDDEN

        if (faktion == null)
        {
            ImgDrapeau.sprite = null;
         
            Btn.gameObject.SetActive(false);
        }

        else if (faktion.Drapeau != null)
        {
            ImgDrapeau.sprite = faktion.Drapeau;
            Btn.gameObject.SetActive(true);
        }

        // A faction with no Drapeau keeps its previous sprite and visibility. A shown flag of a
        // faction out of game stays visible but unclickable.
        if (faction == null || !faction.inGame)
        {
            Btn.interactable = false;
        }




    }

    // Update is called once per frame
    void Update()
    {

    }




}
