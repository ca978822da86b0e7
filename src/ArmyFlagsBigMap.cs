/*
 * Every frame, counts the player subfaction's active armies in this province, writes the count to
 * the label, and hides the flag when the count is zero.
 */
using TMPro;
using UnityEngine;

public class ArmyFlagsBigMap : MonoBehaviour
{
    public Province province;
    public TextMeshPro nbreArmees;

    private void Update()
    {
        var armees = ListManager.manager.GetListActiveArmeesInProvinceForSubfaction(GameSetUp.setup.PJ.subfaction, province);
        int nbr = armees.Count;
        nbreArmees.text = nbr.ToString();

        if (nbr <= 0)
        {
            // Scaling to zero hides the flag but keeps the object active, so Update keeps running
            // and can restore it.
            gameObject.transform.localScale = new Vector3(0, 0, 1);
            return;
        }
        gameObject.transform.localScale = new Vector3(.5f, .5f, 1);

    }
}
