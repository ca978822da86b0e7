/*
 * Fills one row of the association list and opens the association's detail panel when clicked.
 * SetUp reads texts, logos and status badges from association and the current player character
 * GameSetUp.setup.PJ. It needs association assigned before it is called. OpenOrga hands the same
 * association to the detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class SetUpAssociationListButton : MonoBehaviour
{
    public Button Btn;

    public AssociationManager association;

    public TextMeshProUGUI txtnom;
    public TextMeshProUGUI txtInfluence;
    public TextMeshProUGUI txtVitality;
    public TextMeshProUGUI txtActions;

    public Image LogoAssoc;
    public Image LogoPJ;

    public GameObject strike, news, union;
    public GameObject troupe;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenOrga);
    }

    public void SetUp()
    {
        txtnom.text = I18n.DisplayText(association.nom, true);

        // Indexes the influence table by the current player character, so that character must have
        // an entry.
        txtInfluence.text = association.RelationsInfluenceurs[GameSetUp.setup.PJ] + "%";
        txtVitality.text = association.vitalite + "%";

        txtActions.text = association.CountActionsCurrentCharacter().ToString();

        LogoAssoc.sprite = association.logo;
        LogoPJ.sprite = GameSetUp.setup.PJ.icone;

        if(association.enGreve == true)
        {
            strike.SetActive(true);
        }    
        else
        {
            strike.SetActive(false);
        }

        // Major reports always show the badge. Minor reports show it only at a faction relation of
        // at least 25. Example: no major reports, two minor ones and a relation of 30 gives true;
        // a relation of 20 gives false.
        if(association.ListeRapports.Count > 0 || (association.ListeRapportsMineurs.Count > 0 && association.GetFactionMaxRelation(GameSetUp.setup.PJ.faction) >= 25))
        {
            news.SetActive(true);
        }
        else
        {
            news.SetActive(false);
        }


        // The troop icon needs a recruited unit with positive manpower and a controller.
        if(association.unitRecrut1 != null && association.unitRecrut1.manpower > 0 && association.unitRecrut1.Controller != null)
        {
            troupe.GetComponent<Image>().sprite = association.unitRecrut1.logounite;
            troupe.SetActive(true);
        }
        else
        {
            troupe.SetActive(false);
        }

        if(association.CPPunion == true)
        {
            union.SetActive(true);
        }
        else
        {
            union.SetActive(false);
        }
    }

    void OpenOrga()
    {
        // The association is assigned before SetUp so the panel builds from this row's data, then
        // the list is swapped out for the panel.
        NavigationManager.manager.AssociationPanel.GetComponent<PanelAssociationManager>().association = association;
        NavigationManager.manager.AssociationPanel.GetComponent<PanelAssociationManager>().SetUp();

        NavigationManager.manager.AssociationPanel.SetActive(true);
        NavigationManager.manager.AssociationListPanel.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
