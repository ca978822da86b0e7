using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small army button of the operation and province panels: the army's logo and men; a click opens
/// the army in the given ArmyPanel.
/// </summary>
public class SetUpBtnArmeeSmall : MonoBehaviour
{
    public Button Btn;
    public UniteCombattante unit;
    public ArmyPanel armypanel;
    public Image LogoUnite;
    public TextMeshProUGUI txtNbremen;

    void Start()
    {
        Btn.onClick.AddListener(OpenArmyDetails);
    }

    public void SetUp()
    {
        LogoUnite.sprite = unit.logounite;
        txtNbremen.text = unit.manpower.ToString();
    }

    void OpenArmyDetails()
    {
        armypanel.RefreshDetails(unit);
    }
}
