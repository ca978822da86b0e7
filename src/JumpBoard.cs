/*
 * Each frame, SetTokens rescans every army and shows at most two of the armies standing on this
 * board's district, those with manpower above zero, in two token slots. Empty slots have their
 * token objects hidden.
 */
using UnityEngine;
using TMPro;

public class JumpBoard : MonoBehaviour
{
    public ProvinceSpots district;

    [Space(10)]
    public GameObject Armee1;
    public ArmyToken Armee1Token;

    public GameObject Armee2;
    public ArmyToken Armee2Token;

    public ArmyProvincialMove move;

    [Space(10)]
    public GameObject Carte;
    public Province province;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetTokens()
    {
        // Both slots are cleared first, so an army that has left the district or lost all its men
        // disappears from its slot.
        Armee1Token.unit = null;
        Armee2Token.unit = null;

        foreach(UniteCombattante unit in GameSetUp.setup.listmanager.GetListArmees())
        {
            // The first matching army fills slot one and the second fills slot two. Any further
            // armies on the district are not shown.
            if(unit.provinceSpots == district && Armee1Token.unit == null && unit.manpower >0)
            {
                Armee1Token.unit = unit;
            }
            else if(unit.provinceSpots == district && Armee2Token.unit == null && unit.manpower >0)
            {
                Armee2Token.unit = unit;
            }
        }

        if(Armee1Token.unit != null)
        {
            Armee1.SetActive(true);
            Armee1Token.Refresh();
        }
        else
        {
            Armee1.SetActive(false);
        }
        if(Armee2Token.unit != null)
        {
            Armee2.SetActive(true);
            Armee2Token.Refresh();
        }
        else
        {
            Armee2.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Calling SetTokens every frame keeps the tokens in step with armies as they move.
        SetTokens();
    }
}
