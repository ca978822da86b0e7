using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of AutresPersosPanel's character list: portrait, faction, name and influence; a click
/// opens the character's details in that panel.
/// </summary>
public class SetUpBtnAutreJoueur : MonoBehaviour
{
    public Button Btn;
    public PnjManager pj;
    public Image Portrait;
    public Image Faction;
    public TextMeshProUGUI txtNom;
    public TextMeshProUGUI txtInfluence;

    void Start()
    {
        Btn.onClick.AddListener(OpenPersoDetails);
    }

    public void SetUp()
    {
        if (pj.miniPortrait != null) { Portrait.sprite = pj.miniPortrait; }
        else { Portrait.sprite = pj.portraitdialogue; }
        Faction.sprite = pj.iconeFaction;
        txtNom.text = I18n.DisplayText(pj.nom);
        // Hidden as in the details panel: known for one's own faction or above 5 intelligence.
        int intelligence;
        GameSetUp.setup.PJ.IntelligencePJs.TryGetValue(pj, out intelligence);
        if (pj.faction == GameSetUp.setup.PJ.faction || intelligence > 5) { txtInfluence.text = pj.Influence.ToString(); }
        else { txtInfluence.text = "?"; }
    }

    void OpenPersoDetails()
    {
        AutresPersosPanel.panel.SetPNJDetailsPanel(pj);
    }
}
