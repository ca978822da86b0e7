/*
 * One clickable entry in the battle report list. A click selects it and pushes its title and text
 * into the shared report panel. Two helpers reuse the battle layout to show a movement report or a
 * unit-creation report by swapping sprites and hiding the opponent, casualty and flash elements.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class BattleReportsButton : MonoBehaviourPunCallbacks
{
    public string rapportTitle;
    public string rapportTexte;
    [Space(3)]
    public Image AttaquantLogo;
    public Image DefenseurLogo;
    [Space(3)]
    public GameObject flashes;
    public GameObject selected;
    [Space(3)]
    public GameObject retreatAttaquant;
    public GameObject retreatDefenseur;
    [Space(3)]
    public GameObject skullAttaquant;
    public GameObject skullDefenseur;
    [Space(3)]
    public TextMeshProUGUI txtmoralAttaquant;
    public TextMeshProUGUI txtmoralDefenseur;
    [Space(3)]
    public TextMeshProUGUI txtpertesAttaquant;
    public TextMeshProUGUI txtpertesDefenseur;
    [Space(3)]
    public string factionAttaquant;
    public string factionDefenseur;
    public UniteCombattante Attaquant;
    public UniteCombattante Defenseur;
    public BattleRepportPanelManager reportManager;
    public Button reportbtn;
    [Header("Rapports de mouvement")]
    [Space(10)]
    public Image flecheDeplacement;
    public Sprite BlueArrow;
    public Image CoeurDefenseur;
    public Sprite Coolies;
    public GameObject txtVs;
    public GameObject pertesDefenseur;
    [Space(3)]
    public int ordre;
    void Start()
    {
        reportbtn.onClick.AddListener(DisplayReports);
    }
    void DisplayReports()
    {
        // Only one entry is highlighted at a time, so every sibling under the panel's button
        // container is deselected first.
        foreach(Transform panel in reportManager.PanelBtnsTransform)
        {
            // Uses Unity's object-to-bool conversion, so children without this component are
            // skipped.
            if (panel.gameObject.GetComponent<BattleReportsButton>() == true)
            {
                panel.gameObject.GetComponent<BattleReportsButton>().selected.SetActive(false);
            }
        }
        this.selected.SetActive(true);

        reportManager.txttitre.text = rapportTitle;
        // The text must be written before RapportADefiler reads it back, because that call may
        // replace it with a truncated version.
        reportManager.txtDetails.text = rapportTexte;
        reportManager.RapportADefiler(reportManager.txtDetails.text);
        SoundManager.manager.MakeLightSwitchSound();
    }
    public void turnIntoToMoveReport()
    {
        flecheDeplacement.sprite = BlueArrow;
        txtVs.SetActive(false);
        // The defender slot shows the sprite of the attacker's current map spot, so Attaquant must
        // be placed on a spot when this is called.
        DefenseurLogo.sprite = Attaquant.provinceSpots.gameObject.GetComponent<SpriteRenderer>().sprite;
        CoeurDefenseur.sprite = Coolies;
        pertesDefenseur.SetActive(false);

        flashes.SetActive(false);
    }
    public void turnIntoCreationReport()
    {

        txtVs.SetActive(false);
        flecheDeplacement.gameObject.SetActive(false);
        // Reuses the attacker's retreat icon as the image on the defender side.
        DefenseurLogo.sprite = retreatAttaquant.GetComponent<Image>().sprite;
        CoeurDefenseur.gameObject.SetActive(false);
        pertesDefenseur.SetActive(false);

        flashes.SetActive(false);
    }
    void Update()
    {

    }
}
