/*
 * Per-turn AI for a character working with OldGuangxiClique. It first gives 100 money to
 * LuRongting, as long as he is still in play and in that faction. It then goes through that
 * faction's living, controlled soldier units placed in Guangdong. For each one it tries to raise
 * troops first and then to pay them.
 */
using UnityEngine;

public class MoRongxin1920 : MonoBehaviour
{
    public Province Guangdong;
    public FactionManager OldGuangxiClique;
    public PnjManager LuRongting;
    public AIManager ai;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
     {
        // The test is strict, so a character with exactly 100 money gives nothing; at most one
        // 100-money transfer happens per call.
        if(pj.Argent>100 && !LuRongting.HorsJeu && LuRongting.faction == OldGuangxiClique)
        { 
            pj.Argent -= 100;
            LuRongting.Argent += 100;
        }

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees())
        {
            if (unit.province == Guangdong && unit.faction==OldGuangxiClique && unit.manpower > 0 && unit.Controller != null && unit.Soldats && unit.provinceSpots != null)
            {
                // Troops are raised only for units under 5000 men with morale above 2 and loyalty
                // above 50. Because this check comes first, the pay check below sees whatever
                // energy and money remain afterward.
                if (unit.manpower < 5000 && unit.moral>2 && unit.loyaute>50 && pj.Energie >= 2 && pj.Argent>=100)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit, false);
                }

                // Pay needs at least 1 energy, enough money for calculatePay, and a unit not
                // already marked Paid.
                if (pj.Energie > 0 && pj.Argent >= unit.calculatePay() && !unit.Paid)
                {
                    ActionsManager.manager.PayTroops(pj, unit, false);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
