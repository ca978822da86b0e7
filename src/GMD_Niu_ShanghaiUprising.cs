/*
 * Plays a character preparing the Shanghai uprising each time Resolve is called, in three turn
 * phases. Up to turn 825 it cultivates the party committee, street merchants, the Huangpu navy and
 * Cornucopia. From 826 to 829, while Shanghai is neither held by nor allied with GMD, it bribes
 * garrison units and keeps working the merchants. Otherwise it turns to the Western Hills
 * association and NRA militia. In every phase it then retries the navy steps and PlanUprising,
 * with each call guarded by Energie, Influence or Argent and relation values.
 */
using System.Collections.Generic;
using UnityEngine;

public class GMD_Niu_ShanghaiUprising : MonoBehaviour
{

    public AssociationManager NavyHuangpu;
    public AssociationManager FedMarchandsRue;
    public AssociationManager JiangsuPartyAffairsCommittee;
    public AssociationManager Cornucopia;
    public AssociationManager FactionCollinesOuestShanghai;
    /// <summary>
    /// Resolve only reads this flag; while it is false, phase three offers
    /// AssocierLiberationShanghai instead of militia work.
    /// </summary>
    public bool associerWesternHills;

    /// <summary>
    /// NRA units are scanned for militia work; garrison units are the bribe targets of the middle
    /// phase.
    /// </summary>
    public List<UniteCombattante> ListeUnitesNRA;
    public List<UniteCombattante> ListeUnitesGarrison;

    public Province Shanghai;

    public FactionManager GMD;
    public FactionManager Communists;

    // Start is called before the first frame update
    void Start()
    {
      
    }

    public void Resolve(PnjManager perso)
    {
        // At relation below 5 PlanUprising runs here, and it can run again at the end of the same
        // call, where the bound is 100.
        if ((JiangsuPartyAffairsCommittee.RelationsInfluenceurs[perso] < 5) && perso.Energie > 0)
        {
            ActionsManager.manager.PlanUprising(perso, JiangsuPartyAffairsCommittee, false);
        }

        // The propaganda office is created while the PropagandaBureau flag is false, once relation
        // reaches 5.
        if (JiangsuPartyAffairsCommittee.PropagandaBureau == false && JiangsuPartyAffairsCommittee.RelationsInfluenceurs[perso] >= 5 && perso.Energie >= 4 && perso.Argent >= 5 && perso.Influence >= 5)
        {
            ActionsManager.manager.CreateShanghaiPropagandaOffice(perso, JiangsuPartyAffairsCommittee, false);
        }

        if (GameSetUp.setup.Turn <= 825)
        {
            // The merchant ladder moves by relation: below 5 listen, below 75 raise awareness
            // (Energie above 3, vitality 50), from 75 raise funds; the last two are skipped once
            // Argent reaches 50.
            if ((FedMarchandsRue.RelationsInfluenceurs[perso] < 5) && perso.Energie > 0)
            {
                ActionsManager.manager.ecouterrevendications(perso, FedMarchandsRue, false);
            }
            else if (FedMarchandsRue.RelationsInfluenceurs[perso] < 75 && perso.Energie > 3 && FedMarchandsRue.vitalite >= 50 && perso.Argent < 50)
            {
                ActionsManager.manager.SensibilisationPolitique(perso, FedMarchandsRue, false);
            }
            else if (FedMarchandsRue.RelationsInfluenceurs[perso] >= 75 && perso.Energie > 0 && perso.Influence >= 25 && perso.Argent < 50)
            {
                ActionsManager.manager.LeverFondsMoyen(perso, FedMarchandsRue, false);
            }

            //3. NavyHuangpu
            if (NavyHuangpu.RelationsInfluenceurs[perso] < 5 && perso.Energie >= 2 && perso.Influence >= 5)
            {
                // Approach at relation under 5, then from 5 to 75 corrupt sailors if Argent is 5,
                // otherwise negotiate on Influence 10; the approach and corruption checks repeat
                // after the phases, so either can run twice in a call.
                ActionsManager.manager.ApproachHuangpuGunboats(perso, NavyHuangpu, false);
            }
            else if (NavyHuangpu.RelationsInfluenceurs[perso] >= 5 && NavyHuangpu.RelationsInfluenceurs[perso] <= 75 && perso.Energie >= 1 && perso.Argent >= 5)
            {
                ActionsManager.manager.CorruptSailors(perso, NavyHuangpu, false);
            }
            else if (NavyHuangpu.RelationsInfluenceurs[perso] >= 5 && NavyHuangpu.RelationsInfluenceurs[perso] <= 75 && perso.Energie >= 1 && perso.Influence >= 10)
            {
                ActionsManager.manager.NegociateWithAdmiral(perso, NavyHuangpu, false);
            }

            //4.
            if (Cornucopia.RelationsInfluenceurs[perso] < 5 && perso.Energie >= 2 && perso.Influence >= 10)
            {
                // Cornucopia work stops once relation reaches 25.
                ActionsManager.manager.IntroduceToHuangJinrong(perso, Cornucopia, false);
            }
            else if (Cornucopia.RelationsInfluenceurs[perso] >= 5 && Cornucopia.RelationsInfluenceurs[perso] < 25 && perso.Energie >= 1 && perso.Argent >= 5)
            {
                ActionsManager.manager.InformantsNandao(perso, Cornucopia, false);
            }

        }
        else if (GameSetUp.setup.Turn <= 829 && Shanghai.owner != GMD && !(Shanghai.owner.CheckAlliance(GMD)))
        {
            // Each listed garrison unit in Shanghai with a controller and manpower gets an honour
            // bribe while Influence stays at 25 and Energie lasts.
            foreach (UniteCombattante u in ListeUnitesGarrison)
            {
                if (u.province == Shanghai && u.Controller != null && u.manpower > 0 && perso.Energie > 0 && perso.Influence >= 25)
                {
                    ActionsManager.manager.BribeWithHonor(perso, u, false);
                }
            }


            if ((FedMarchandsRue.RelationsInfluenceurs[perso] < 5) && perso.Energie > 0)
            {
                ActionsManager.manager.ecouterrevendications(perso, FedMarchandsRue, false);
            }
            else if (FedMarchandsRue.RelationsInfluenceurs[perso] < 75 && perso.Energie > 3 && FedMarchandsRue.vitalite >= 50)
            {
                ActionsManager.manager.SensibilisationPolitique(perso, FedMarchandsRue, false);
            }
            else if (FedMarchandsRue.RelationsInfluenceurs[perso] >= 75 && perso.Energie > 0 && perso.Influence >= 25 && perso.Argent < 50)
            {
                ActionsManager.manager.LeverFondsMoyen(perso, FedMarchandsRue, false);
            }
        }
        else
        {
            //FLESHING THE ARMY
            if (FactionCollinesOuestShanghai.RelationsInfluenceurs[perso] < 5 && perso.Energie > 0 && perso.Influence >= 10)
            {
                // The else branch needs Influence 25 and Energie 3, which this test's failure
                // leaves possible only at relation 5 or more.
                ActionsManager.manager.RenouerContactWesternHills(perso, FactionCollinesOuestShanghai, false);
            }
            else if (!associerWesternHills && perso.Energie >= 3 && perso.Influence >= 25)
            {
                ActionsManager.manager.AssocierLiberationShanghai(perso, FactionCollinesOuestShanghai, false);
            }

            if (associerWesternHills)
            {
                foreach (UniteCombattante u in ListeUnitesNRA)
                {
                    // A unit with no controller triggers NRAirregularMilitia on its
                    // ParentAssociation at Argent 50; then any unit under 100 manpower gets
                    // RecruitUprisingMilitia, so one unit may get both.
                    if (u.Controller == null && perso.Energie > 0 && perso.Argent >= 50 && perso.Influence >= 10)
                    {
                        ActionsManager.manager.NRAirregularMilitia(perso, u.ParentAssociation, false);
                    }

                    if (u.manpower < 100 && perso.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitUprisingMilitia(perso, u, false);
                    }
                }
            }
        }


        //ACCELERATE URPRISING
        if (NavyHuangpu.RelationsInfluenceurs[perso] < 5 && perso.Energie >= 2 && perso.Influence >= 5)
        {
            ActionsManager.manager.ApproachHuangpuGunboats(perso, NavyHuangpu, false);
        }
        else if (NavyHuangpu.RelationsInfluenceurs[perso] >= 5 && NavyHuangpu.RelationsInfluenceurs[perso] <= 75 && perso.Energie >= 1 && perso.Argent >= 5)
        {
            ActionsManager.manager.CorruptSailors(perso, NavyHuangpu, false);
        }



        // With the bound at 100, PlanUprising keeps running every call until relation reaches 100.
        if (JiangsuPartyAffairsCommittee.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0)
        {
            ActionsManager.manager.PlanUprising(perso, JiangsuPartyAffairsCommittee, false);
        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
