using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scripted turn for this character: gets funds and advisers, strengthens Guangdong GMD armies and
/// shares surplus with faction allies.
/// </summary>
public class LiaoZonghkai1925 : MonoBehaviour
{
    public FactionManager GMD;
    public Province Guangdong;
    public AssociationManager KominternCompound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        // Asks for funds only when money is short and at least 2 energy remain.
        if (pj.Argent < 100 && pj.Energie >= 2) //Si pas assez d'argent, requérir soutien financier
        {
            ActionsManager.manager.RequestFunds(pj, KominternCompound, false);
        }

        foreach (UniteCombattante unit in ListManager.manager.GetListArmees()) //Upgrade les troupes associées au personnage
        {
            // Only GMD combat units with soldiers and a controller placed in Guangdong are
            // upgraded.
            if (unit.faction == GMD && unit.manpower > 0 && unit.Controller != null && unit.Soldats && unit.provinceSpots && unit.province == Guangdong)
            {
                if (unit.manpower < 10000 && unit.moral > 2 && unit.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100) //Augmenter les troupes
                {
                    ActionsManager.manager.LeverTroupes(pj, unit, false);
                }
                if (pj.Energie > 0 && pj.Argent >= unit.calculatePay())//Payer les troupes                
                {
                    ActionsManager.manager.PayTroops(pj, unit, false);
                }
                if (unit.manpower > unit.guns) //Armer
                {
                    // The whole faction stock of arms goes to the first matching unit; later units
                    // get 0.
                    unit.guns += GMD.Armes;
                    GMD.Armes = 0;
                }
                if (unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2)
                {
                    // Machine guns are moved all at once too, so only the first unit that
                    // qualifies receives them.
                    unit.mitrailleuses += GMD.mitrailleuses; //Distriubtion de la réserve des transferts
                    GMD.mitrailleuses = 0;
                }
            }

        }
        if (pj.Partisans < 50 && pj.Energie >= 2 && pj.faction != null) //Si pas assez de Soviétniks, requérir des renforts encadrements
        {
            ActionsManager.manager.RequestSovietniki(pj, KominternCompound, false);
        }

        // Each other member with less than 50 receives 10 partisans and/or 10 money, each transfer
        // costing 1 energy, until energy or stock runs out.
        if (pj.Partisans > 50 || pj.Argent > 50)
        {
            foreach (PnjManager pjs in GMD.GetListSelectedFactionMembers()) //Distribuer les fonds excéédentaires y compris militaires
            {
                if (pjs != pj)
                {
                    if (pj.Partisans >= 10 && pj.Energie > 0 && pjs.Partisans < 50)
                    {
                        pj.Partisans -= 10;
                        pjs.Partisans += 10;
                        pj.Energie -= 1;
                    }
                    if (pj.Argent >= 10 && pj.Energie > 0 && pjs.Argent < 50)
                    {
                        pj.Argent -= 10;
                        pjs.Argent += 10;
                        pj.Energie -= 1;
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
