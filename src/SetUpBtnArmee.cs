using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of ArmyPanel's army list: the army's logo, name, men, commander and loyalty; a click
/// opens the army in ArmyPanel.
/// </summary>
public class SetUpBtnArmee : MonoBehaviour
{
    public Button Btn;
    public UniteCombattante unit;
    public Image LogoUnite;
    public Image Controller;
    public TextMeshProUGUI txtNomUnit;
    public TextMeshProUGUI txtNbremen;
    public TextMeshProUGUI txtLoyalty;

    void Start()
    {
        Btn.onClick.AddListener(OpenArmyDetails);
    }

    public void SetUp()
    {
        LogoUnite.sprite = unit.logounite;
        txtNomUnit.text = unit.GetDisplayedName();
        txtNbremen.text = unit.manpower.ToString();

        if (unit.Controller != null)
        {
            Controller.sprite = unit.Controller.miniPortrait;
        }
        else
        {
            Controller.gameObject.SetActive(false);
        }

        // Loyalty is only known for the player's own faction or an army it spies on, as in HQArmyBtn.
        if (unit.faction == GameSetUp.setup.PJ.faction || unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) || unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction))
        {
            txtLoyalty.text = I18n.DisplayText("loyalty", true) + ": " + unit.loyaute.ToString() + "%";
        }
        else
        {
            txtLoyalty.text = I18n.DisplayText("loyalty", true) + ": ?";
        }
    }

    void OpenArmyDetails()
    {
        ArmyPanel.panel.RefreshDetails(unit);
    }
}
