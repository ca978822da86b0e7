/*
 * AI turn for a warlord holding Shanghai; Resolve does nothing unless perso's faction owns the
 * province. It first targets the best-known non-allied character at perso's location for arrest or
 * shadowing. It then works through informants and thugs, a random precinct, a random quarter, the
 * university, a union or the arsenal, and a random factory. Leftover energy goes to repeated
 * precinct inspections and executions, then a last shadowing attempt. One roll, AleaChoix, drives
 * several branches, so their chances are linked within a turn, and ListePnjArretes records
 * arrests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Warlord_Shanghai_Garrison : MonoBehaviour
{
    public Province Shanghai;
    public AssociationManager Zhabei;
    public AssociationManager Nandao;
    public AssociationManager Pudong;
    public AssociationManager Xiaoshadu;

    /// <summary>
    /// Fixed organisations used by specific actions; Cornucopia's relation with perso also gates
    /// informant and thug recruiting.
    /// </summary>
    public AssociationManager Cornucopia;
    public AssociationManager Universite;
    public AssociationManager SGT;
    public AssociationManager Arsenal;

    /// <summary>
    /// Pools from which PickOrgaInList draws one organisation per turn.
    /// </summary>
    public List<AssociationManager> ListeCommissariats = new List<AssociationManager>();
    public List<AssociationManager> ListeQuartiers = new List<AssociationManager>();
    public List<AssociationManager> ListeUsines = new List<AssociationManager>();

    /// <summary>
    /// Characters arrested by this script; entries are added here and are not removed in this
    /// class.
    /// </summary>
    public List<PnjManager> ListePnjArretes = new List<PnjManager>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager perso)
    {
        //if Warlord still owns Shanghai
        if (Shanghai.owner == perso.faction)
        {

            //First, detain the Communist/partisans/dissidents in the highest IntelligencePJs
            List<PnjManager> ListePJsPresentsDansLeMondeRevolutionnaire = new List<PnjManager>();
            foreach (PnjManager PJBERIE in ListManager.manager.GetListPersos())
            {
                // Candidates share perso's location, have a faction not allied with perso's, and
                // are not flagged as arrested.
                if (PJBERIE.faction != null && PJBERIE.Localisation != null && PJBERIE.Localisation == perso.Localisation && PJBERIE.Arrested == false && PJBERIE.faction.CheckAlliance(perso.faction) == false)
                {
                    ListePJsPresentsDansLeMondeRevolutionnaire.Add(PJBERIE);
                }
            }
            // Sorts candidates by perso's intelligence on each one, highest first, so index 0 is
            // the best-known character.
            ListePJsPresentsDansLeMondeRevolutionnaire = ListePJsPresentsDansLeMondeRevolutionnaire.OrderByDescending(op => perso.IntelligencePJs[op]).ToList();

            if (ListePJsPresentsDansLeMondeRevolutionnaire.Count > 0)
            {
                //Check wether the PJ is already identied and arrested
                if (testSiArrete(ListePJsPresentsDansLeMondeRevolutionnaire[0]) == false)
                {
                    //Arrest a high identified PJ
                    if (perso.IntelligencePJs[ListePJsPresentsDansLeMondeRevolutionnaire[0]] >= 50 && perso.Energie > 0 && ListePJsPresentsDansLeMondeRevolutionnaire[0].Arrested == false)
                    {
                        // Arrest needs intelligence of at least 50; the target is recorded before
                        // the call, so later turns skip them whatever the call's outcome.
                        ListePnjArretes.Add(ListePJsPresentsDansLeMondeRevolutionnaire[0]);
                        ActionsManager.manager.Arrest(perso, ListePJsPresentsDansLeMondeRevolutionnaire[0], false);
                    }
                    //Or shadow the highest identified PJ
                    else if (perso.Partisans >= 3 && perso.Energie > 0 && perso.IntelligencePJs[ListePJsPresentsDansLeMondeRevolutionnaire[0]] >= 30 && ListePJsPresentsDansLeMondeRevolutionnaire[0].Arrested == false)
                    {
                        // Otherwise, shadowing needs 3 partisans and intelligence of at least 30
                        // on the same target.
                        ActionsManager.manager.Shadow(perso, ListePJsPresentsDansLeMondeRevolutionnaire[0], false);
                    }
                }
            }


            //Recruiting himself HuangJinrong as an Agent
            int AleaChoix = Random.Range(1, 20);
            //Recruiting informants
            if (Cornucopia.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 2 && perso.Influence >= 10)
            {
                // Head of an else-if chain that does at most one recruiting action: the
                // introduction while Cornucopia's relation is 0 or less, otherwise informants in
                // the first of Nandao, Pudong, Xiaoshadu or Zhabei whose relation is 10 or less.
                ActionsManager.manager.IntroduceToHuangJinrong(perso, Cornucopia, false);
            }
            else if (Nandao.RelationsInfluenceurs[perso] <= 10 && perso.Energie > 0 && perso.Argent >= 10)
            {
                ActionsManager.manager.InformantsNandao(perso, Cornucopia, false);
            }
            else if (Pudong.RelationsInfluenceurs[perso] <= 10 && perso.Energie > 0 && perso.Argent >= 10)
            {
                ActionsManager.manager.InformantsPudong(perso, Cornucopia, false);
            }
            else if (Xiaoshadu.RelationsInfluenceurs[perso] <= 10 && perso.Energie > 0 && perso.Argent >= 10)
            {
                ActionsManager.manager.InformantsXiaoshadu(perso, Cornucopia, false);
            }
            else if (Zhabei.RelationsInfluenceurs[perso] <= 10 && perso.Energie > 0 && perso.Argent >= 10)
            {
                ActionsManager.manager.InformantsZhabei(perso, Cornucopia, false);
            }
            //Recruiting Thugs
            else if (AleaChoix <= 10 && Cornucopia.RelationsInfluenceurs[perso] >= 25 && perso.Argent >= 15 && perso.Partisans <= 30)
            {
                // Thugs are hired only when no informant step fired, the roll is 1 to 10
                // (Random.Range(1, 20) yields 1 to 19), the relation is at least 25 and partisans
                // number at most 30.
                ActionsManager.manager.Recruthuanghenchmen(perso, Cornucopia, false);
            }


            //Manage Precinct
            AssociationManager ZoneCommissariat = AIManager.manager.PickOrgaInList(ListeCommissariats);
            // A null pick skips the whole precinct block.
            if (ZoneCommissariat != null)
            {
                //Inspect
                if (ZoneCommissariat.RelationsInfluenceurs[perso] <= 40 && perso.Energie > 0)
                {
                    // The three precinct actions are independent ifs, so one turn can inspect, arm
                    // and recruit at the same precinct; the roll limits arming to 1 to 5 and
                    // detective recruiting to 18 or 19.
                    ActionsManager.manager.InspectPrecinct(perso, ZoneCommissariat, false);

                }
                //Mosern policing
                if (AleaChoix <= 5 && AIManager.manager.GetMaxInfluenceCoco(ZoneCommissariat) >= 20 && ZoneCommissariat.RelationsInfluenceurs[perso] >= 25 && perso.Energie > 0 && perso.Argent >= 15)
                {
                    ActionsManager.manager.PrimeMauserHolders(perso, ZoneCommissariat, false);
                }
                //Recruit Thugs
                if (AleaChoix >= 18 && AIManager.manager.GetMaxInfluenceCoco(ZoneCommissariat) >= 35 && ZoneCommissariat.RelationsInfluenceurs[perso] >= 25 && perso.Energie > 0 && perso.Partisans >= 20)
                {
                    ActionsManager.manager.GreenGangDetectives(perso, ZoneCommissariat, false);
                }
            }

            //Manage Districts
            AssociationManager ZoneQuartier = AIManager.manager.PickOrgaInList(ListeQuartiers);
            // An international settlement quarter can only get expulsion patrols, even when that
            // action's own conditions fail; the other two actions apply only to the remaining
            // quarters.
            if (ZoneQuartier != null && ZoneQuartier.InternationalSettlement == true)
            {
                if (ZoneQuartier.RelationsInfluenceurs[perso] > 0 && perso.Energie > 0 && perso.Influence >= 5)
                {
                    ActionsManager.manager.ExpulsionPatrols(perso, ZoneQuartier, false);
                }
            }
            else if ((ZoneQuartier != null && ZoneQuartier.CPPcell == true) && ZoneQuartier.RelationsInfluenceurs[perso] >= 25 && perso.Energie >= 2)
            {
                // Communist cell searches take priority over sidewalk executions, which need
                // communist influence of at least 75.
                ActionsManager.manager.SearchForCommunistCells(perso, ZoneQuartier, false);
            }
            else if (ZoneQuartier != null && AIManager.manager.GetMaxInfluenceCoco(ZoneQuartier) >= 75 && perso.Energie > 0)
            {
                ActionsManager.manager.SidewalkExecutions(perso, ZoneQuartier, ZoneQuartier.localization, false);
            }

            //Closedown University               
            if (perso.Energie > 0 && AleaChoix <= 7 && AIManager.manager.GetMaxInfluenceCoco(Universite) >= 75 && Universite.InternationalSettlement == false)
            {
                // Rolls of 1 to 7 can close the university and 1 to 14 a union at SGT; when energy
                // remains and neither fired, the turn falls through to the arsenal.
                ActionsManager.manager.CloseUniversity(perso, Universite, false);
            }
            //Unions
            else if (perso.Energie > 0 && AleaChoix <= 14 && SGT.CPPunion == true && perso.Influence >= 5)
            {
                ActionsManager.manager.CloseUnion(perso, SGT, false);
            }
            //Garrison
            else if (perso.Energie > 0)
            {
                //Inspect Garrison
                if (Arsenal.RelationsInfluenceurs[perso] <= 75)
                {
                    // Arsenal inspection and sanctions are independent ifs, so both can happen in
                    // one turn.
                    ActionsManager.manager.InspectGarrison(perso, Arsenal, false);
                }
                //Sanction Garrison
                if (AIManager.manager.GetMaxInfluenceCoco(Arsenal) >= 25 && perso.Energie > 0)
                {
                    ActionsManager.manager.SanctionsGarrison(perso, Arsenal, false);
                }
            }

            //Factory
            AssociationManager ZoneUsine = AIManager.manager.PickOrgaInList(ListeUsines);
            if (ZoneUsine != null)
            {
                //Strikes crackdown
                if (ZoneUsine.enGreve)
                {
                    if (perso.Energie > 0 && perso.Partisans >= 25)
                    {
                        // During a strike, a raid needs 25 partisans; otherwise a crackdown
                        // happens only on rolls of 7 to 15.
                        ActionsManager.manager.RaidUnion(perso, ZoneUsine, false);
                    }
                    else if (perso.Energie > 0 && AleaChoix >= 7 && AleaChoix <= 15)
                    {
                        ActionsManager.manager.CrackDownStrike(perso, ZoneUsine, false);
                    }
                }
                //Close down Union
                else if (perso.Energie > 0 && ZoneUsine.CPPunion == true && AIManager.manager.GetMaxInfluenceCoco(ZoneUsine) >= 60 && perso.Influence >= 5)
                {
                    // Unions are closed only at factories that are not on strike.
                    ActionsManager.manager.CloseUnion(perso, ZoneUsine, false);
                }
            }

            //Additional actions
            for (int alt = perso.Energie; alt > 0; alt--)
            {
                // The pass count is fixed from perso.Energie when the loop starts; each pass
                // re-checks energy, so once it runs out the remaining passes do nothing. A new
                // quarter is drawn each pass, while the precinct picked earlier is reused.
                ZoneQuartier = AIManager.manager.PickOrgaInList(ListeQuartiers);

                if (perso.Energie > 0 && ZoneCommissariat != null)
                {
                    ActionsManager.manager.InspectPrecinct(perso, ZoneCommissariat, false);
                }
                if (perso.Energie > 0 && ZoneQuartier != null && ZoneQuartier.InternationalSettlement == false)
                {
                    ActionsManager.manager.SidewalkExecutions(perso, ZoneQuartier, ZoneQuartier.localization, false);
                }

            }

            //Use Shadowing with any remaining actions
            if (perso.Partisans >= 3 && perso.Energie > 0 && ListePJsPresentsDansLeMondeRevolutionnaire.Count > 0)  //Shadow
            {
                // Picks a random candidate rather than the best-known one; anyone flagged as
                // arrested is skipped.
                PnjManager PJCiblé = AIManager.manager.PickPNJInList(ListePJsPresentsDansLeMondeRevolutionnaire);
                if (!PJCiblé.Arrested)
                {
                    ActionsManager.manager.Shadow(perso, PJCiblé, false);
                }
            }

        }

    }

    private bool testSiArrete(PnjManager perso)
    {
        // Linear scan comparing with ==; returns true if perso appears anywhere in
        // ListePnjArretes.
        bool reponse = false;
        foreach (PnjManager PJarretté in ListePnjArretes) {
            if (PJarretté == perso)
            {
                reponse = true;
            }
        }
        return reponse;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
