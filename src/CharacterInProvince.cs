/*
 * Shows one character as a clickable card with a portrait, faction flag, localized name, an
 * optional AI-delegated marker and up to five role icons. SetUp fills the card from a PnjManager.
 * It must run before the hover or click handlers, because both read the stored perso. Hovering
 * shows an info panel with the character's name, biography and traits, and clicking opens the
 * shared character list panel on this character.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class CharacterInProvince : MonoBehaviour , IPointerExitHandler , IPointerEnterHandler
{
    public Button PnjBtn;
    public TextMeshProUGUI PnjNameTxt;
    public Image Flag;
    public Image Portrait;
    /// <summary>
    /// Start passes this to SetUp, which reads it without a null check, so it must be assigned
    /// before Start runs.
    /// </summary>
    public PnjManager perso;

    public GameObject PanelInfo;
    public TextMeshProUGUI PanelInfoTxt;

    /// <summary>
    /// These five icon slots each need an Image component. SetRoles fills them in order.
    /// </summary>
    [Space(20)]
    public GameObject Role1;
    public GameObject Role2;
    public GameObject Role3;
    public GameObject Role4;
    public GameObject Role5;

    // Roles Icons
    public Sprite warlord;
    public Sprite statesman;
    public Sprite politicalworker;
    public Sprite unionist;
    public Sprite officer;
    public Sprite generalissimo;
    public Sprite diplomat;
    public Sprite spy;
    public Sprite gamgman;
    public Sprite terrorist;
    public Sprite police;
    public Sprite gentry;
    public Sprite theorist;
    public Sprite bandit;
    public Sprite peasantleader;
    public Sprite playboy;

    [Space(2)]
    public GameObject Aidelegated;
    
    // Start is called before the first frame update
    void Start()
    {
        PnjBtn.onClick.AddListener( OpenCharacter );

        SetUp(perso);
    }

    public void SetUp(PnjManager pnj)
    {
        perso = pnj;
        Portrait.sprite = pnj.miniPortrait;
        Flag.sprite = pnj.faction.Drapeau;
        PnjNameTxt.text = I18n.DisplayText(pnj.nom, true);

        // Aidelegated is optional, and both branches check it for null. The else branch hides a
        // marker left on from a character bound earlier.
        if(pnj.AI_delegated && Aidelegated != null)
            Aidelegated.SetActive(true);
        else if(Aidelegated != null)
            Aidelegated.SetActive(false);

        // When the language setting is ZH, auto sizing is turned off and a fixed size of 24 is
        // used.
        if (PlayerPrefs.GetString("langue") == "ZH")
        {
            PnjNameTxt.enableAutoSizing = false;
            PnjNameTxt.fontSize = 24;
        }

        SetRoles();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        PanelInfo.SetActive(true);

        // The text is rebuilt on each enter: the bold name, the biography, then a dashed separator
        // and the trait list.
        PanelInfoTxt.text = "<b>" + I18n.DisplayText(perso.nom, true) + "</b>" +
        "\n\n" + I18n.DisplayText(perso.biographie, true);

        PanelInfoTxt.text +=  "\n\n---\n\n" + perso.GetListTraits();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        PanelInfo.SetActive(false);
    }

    void OpenCharacter()
    {
        // The panel is activated first. Its component then resets the list, shows this character's
        // details and builds its actions.
        NavigationManager.manager.CharacterListPanel.SetActive(true);
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(perso);

        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().InstantiateActions(perso);
    }

    // parse every role in teh character, check if the character has it, then we add it to a lit
    // then  we parse the list that will contaain all the roles, more that one is ok ands set the rolescards (up to five)
    private void SetRoles()
    {
        List<Sprite> ListRole = new List<Sprite>();

        // Roles are checked in this fixed order, not in field order, so statesman comes after
        // terrorist among the icons.
        if(perso.warlord)
            ListRole.Add(warlord);
        if(perso.politicalworker)
            ListRole.Add(politicalworker);
        if(perso.unionist)
            ListRole.Add(unionist);
        if(perso.officer)
            ListRole.Add(officer);
        if(perso.generalissimo)
            ListRole.Add(generalissimo);
        if(perso.diplomat)
            ListRole.Add(diplomat);
        if(perso.spy)
            ListRole.Add(spy);
        if(perso.gamgman)
            ListRole.Add(gamgman);
        if(perso.terrorist)
            ListRole.Add(terrorist);
        if(perso.statesman)
            ListRole.Add(statesman);
        if(perso.police)
            ListRole.Add(police);
        if(perso.gentry)
            ListRole.Add(gentry);
        if(perso.theorist)
            ListRole.Add(theorist);
        if(perso.bandit)
            ListRole.Add(bandit);
        if(perso.peasantleader)
            ListRole.Add(peasantleader);
        if(perso.playboy)
            ListRole.Add(playboy);


        // Every slot is hidden first, so rebinding to a character with fewer roles leaves no old
        // icons showing.
        Role1.SetActive(false);
        Role2.SetActive(false);
        Role3.SetActive(false);
        Role4.SetActive(false);
        Role5.SetActive(false);

        // A slot shows only if enough roles exist. With three roles, slots 1 to 3 show. With
        // seven, only the first five in check order appear.
        if(ListRole.Count > 0)
        {
            Role1.SetActive(true);
            Role1.GetComponent<Image>().sprite = ListRole[0];
        }

        if(ListRole.Count > 1)
        {
            Role2.SetActive(true);
            Role2.GetComponent<Image>().sprite = ListRole[1];
        }

        if(ListRole.Count > 2)
        {
            Role3.SetActive(true);
            Role3.GetComponent<Image>().sprite = ListRole[2];
        }

        if(ListRole.Count > 3)
        {
            Role4.SetActive(true);
            Role4.GetComponent<Image>().sprite = ListRole[3];
        }
        if(ListRole.Count > 4)
        {
            Role5.SetActive(true);
            Role5.GetComponent<Image>().sprite = ListRole[4];
        }

    }
}
