/*
 * Scripted turn for one character in Guangdong. Resolve moves the character there if needed,
 * spends their resources on reforms in one randomly chosen safe district, and then tries to win
 * over the least loyal non-GMD army in the province. District actions come from three independent
 * groups: peasant training, one pick from an ordered chain of administrative reforms, and one
 * school action, so a single call can start up to three. Each condition reads pj's values when it
 * is reached, so whatever earlier calls in the turn changed on pj is seen by later checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WangJingwei1925 : MonoBehaviour
{
    /// <summary>
    /// Inspector references: ai supplies the safe-district list, Guangdong is the operating
    /// province, and GMD is the faction used for safety, arms and army checks.
    /// </summary>
    public AIManager ai;
    public Province Guangdong;
    public FactionManager GMD;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        // Travel needs more than 1 energy; the rest of the turn runs whether or not the move
        // happened.
        if (pj.Localisation != Guangdong && pj.Energie >1)
        {
            ActionsManager.manager.Voyager(pj, Guangdong, false);
        }

        //Get district with low Info
        List<ProvinceSpots> ListeDistrictsSafe = ai.GetListOfSafeProvinces(Guangdong, GMD);
        ProvinceSpots districtCible = null;
        if (ListeDistrictsSafe.Count >0 )
        {
            // Sorting on random keys shuffles the list, and the first entry becomes the target; an
            // empty list leaves districtCible null and skips all district actions.
            ListeDistrictsSafe = ListeDistrictsSafe.OrderBy(item => Random.Range(0, 100)).ToList();
            districtCible = ListeDistrictsSafe[0];
        }

        //Do District Actions
        if (districtCible != null)
        {
            //Baojia
            if (districtCible.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
            {
                ActionsManager.manager.FormationPaysans(pj, districtCible, false);
            }
            //Chambres de Commerce
            if (districtCible.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
            {
                // Head of an else-if chain that starts at most one reform: the first whose
                // progress is unstarted and whose costs pj can meet. The bank and
                // weights-and-measures reforms also need a completed chamber of commerce (progress
                // 100).
                ActionsManager.manager.DistrictChamberCommerce(pj, districtCible, false);
            }
            //Routes
            else if (districtCible.Roads==false && districtCible.progression_Routes == 0  && pj.Energie >= 2 )
            {
                ActionsManager.manager.RoadBuilding(pj, districtCible, false);
            }
            //Système bancaire
            else if (districtCible.progression_SystemBancaireProvincial <= 0 && districtCible.progression_ChambresCommercesDistrict >= 100  && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
            {
                ActionsManager.manager.DistrictBankSystem(pj, districtCible, false);
            }
            //Poids et mesures
            else if (districtCible.progression_PoidsEtMesures <= 0 && districtCible.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
            {
                ActionsManager.manager.UniformisationMesures(pj, districtCible, false);
            }
            //Formation mintuan
            else if (districtCible.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
            {
                ActionsManager.manager.FormerMintuan(pj, districtCible, false);
            }
            //Réforme de la police 
            else if (districtCible.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
            {
                ActionsManager.manager.ReformePolice(pj, districtCible, false);
            }
            //Troupes de Police
            else if (districtCible.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && GMD.Armes >= 500)
            {
                ActionsManager.manager.IncreasePoliceForces(pj, districtCible, false);
            }
            //Ecoles primaires
            if (districtCible.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10 )
            {
                // Separate school chain: girls' vocational schools can be started only once
                // primary schooling has reached 100.
                ActionsManager.manager.PrimarySchooling(pj, districtCible, false);
            }
            //Ecoles fille
            else if (districtCible.progression_PrimarySchooling >= 100 && districtCible.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
            {
                ActionsManager.manager.GirlsVocationalSchools(pj, districtCible, false);
            }
        }
        
        //Army Inspecitions
        if (pj.Energie > 0 )
        {
            List<UniteCombattante> ListUnitésDissidentes = new List<UniteCombattante>();
            // Gathers this province's armies that have a controller, soldiers, positive manpower,
            // loyalty under 50 and a faction other than GMD.
            foreach (UniteCombattante unité in ListManager.manager.GetListArmees())
            {
                if (unité.province == Guangdong && unité.loyaute<50 && unité.manpower >0 && unité.Controller != null && unité.Soldats == true && unité.faction != GMD )
                {
                    ListUnitésDissidentes.Add(unité);
                }
            }
            if (ListUnitésDissidentes.Count > 0)
            {
                // The ascending sort puts the least loyal unit first, and only that unit is acted
                // on.
                ListUnitésDissidentes = ListUnitésDissidentes.OrderBy(item => item.loyaute).ToList();
                UniteCombattante UnitéCibléeParJW = ListUnitésDissidentes[0];

                //Unité avec loyauté < 20 : Bribe with Money or Honor if affinity 
                if (UnitéCibléeParJW.loyaute <= 20 && UnitéCibléeParJW.RelationsFactions[GMD] >= 70  && pj.Argent >= UnitéCibléeParJW.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)
                {
                    // Switching sides needs loyalty of at most 20, GMD relations of at least 70,
                    // money covering calculatePay(), 25 influence and 1 energy. A unit that fails
                    // any of these falls through to the bribes, money first and then honor.
                    ActionsManager.manager.SwitchArmySide(pj, UnitéCibléeParJW, false);
                }
                //Unité avec loyauté 21 à 49 : Bribe with Money if enough money / Bribe with Honor if enough Influence
                else if (pj.Argent >= 25 &&  pj.Energie >= 1)
                {
                    ActionsManager.manager.BribeWithMoney(pj, UnitéCibléeParJW, false);
                }
                else if (pj.Influence >= 25 && pj.Energie >= 1)
                {
                    ActionsManager.manager.BribeWithHonor(pj, UnitéCibléeParJW, false);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
