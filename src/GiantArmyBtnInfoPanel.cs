/*
 * Shows a hover tooltip for an army button: when the pointer enters, it fills and activates the
 * shared info panel on HQpanel.hq with the unit's name, province, manpower, equipment counts and
 * total pay cost, and when the pointer leaves, it hides the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GiantArmyBtnInfoPanel : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// Can be set ahead of time; otherwise RefreshPanel takes it from the HQArmyBtn on the same
    /// object the first time it runs.
    /// </summary>
    public UniteCombattante unit;
    
    private void Start()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        RefreshPanel();

    }

    public void RefreshPanel()
    {
        // When no unit is assigned, the HQArmyBtn component must be present on this object for the
        // lookup to succeed.
        if (unit == null)
        {
            unit = gameObject.GetComponent<HQArmyBtn>().unit;
        }
        HQpanel.hq.PanelInfo.SetActive(true);

        // Name priority: a custom name is shown as typed, then the translated usage name, then the
        // translated base name.
        if (unit.nomCustom != "")
        {
            HQpanel.hq.nomArmy.text = unit.nomCustom;
        }
        else if (unit.nomUsage != null && unit.nomUsage != "")
        {
            HQpanel.hq.nomArmy.text = I18n.DisplayText(unit.nomUsage);
        }
        else
        {
            HQpanel.hq.nomArmy.text = I18n.DisplayText(unit.nom);
        }


        // This assignment replaces the previous text and every later line appends to it. Coolies
        // appear only for soldier units, and the other optional rows appear only when their count
        // is above zero.
        HQpanel.hq.infosArmy.text = "<color=green>" + I18n.DisplayText("thisunitis") + " " + I18n.DisplayText(unit.province.nom) + "</color>\n\n";
        HQpanel.hq.infosArmy.text += I18n.DisplayText("manpower") + ": " + unit.manpower.ToString() + "\n\n";

        if (unit.Soldats)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("coolies") + ": " + unit.coolies.ToString() + "\n\n";
        }
        if (unit.cattle > 0)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("livestock") + ": " + unit.cattle.ToString() + "\n\n";
        }
        HQpanel.hq.infosArmy.text += I18n.DisplayText("guns") + ": " + unit.guns.ToString() + "\n\n";
        if (unit.mitrailleuses > 0)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("mitrailleuses") + ": " + unit.mitrailleuses.ToString() + "\n\n";
        }
        if (unit.artillerie > 0)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("artillery") + ": " + unit.artillerie.ToString() + "\n\n";
        }
        if (unit.automitrailleuse > 0)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("tanks") + ": " + unit.automitrailleuse.ToString() + "\n\n";
        }
        if (unit.armoredTrain > 0)
        {
            HQpanel.hq.infosArmy.text += I18n.DisplayText("armoredtrain") + ": " + unit.armoredTrain.ToString() + "\n\n";
        }
        HQpanel.hq.infosArmy.text += "---------------------------------\n";
        // The total comes from calculatePay, the same figure the chase AI compares with the
        // character's money before paying troops.
        HQpanel.hq.infosArmy.text += "<color=yellow>" + I18n.DisplayText("costtopayall") + ":  $" + unit.calculatePay().ToString() + "</color>\n\n";


    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HQpanel.hq.PanelInfo.SetActive(false);

    }


    void Update()
    {
        
    }
}
