/*
 * Runs one turn of a scripted AI for a character pj who works through three associations against
 * Communist unionists, issuing actions through ActionsManager.manager. Each call first picks the
 * Communist unionist in pj's location with the most titles and jobs: pj shadows until intelligence
 * reaches 70, then assassinates. Even turns work the strike committee and Culture Society bomb
 * making. Odd turns found or build the Culture Society, recruit partisans and canvass the
 * mechanics. Finally, a shortage of money or influence is covered from the faction's richest other
 * member.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TerroriseStrikeCommitteeAI : MonoBehaviour
{
    /// <summary>
    /// Only this faction's selected members are scanned for targets.
    /// </summary>
    public FactionManager Communist;

    //ASSOCIATIONS
    public AssociationManager GuangzhouHongkongStrikeCommittee;
    public AssociationManager CultureSociety;
    public AssociationManager MechanicsCanton;

    //ai actions 
    public void Resolve(PnjManager pj)
    {
        #region Vitaliser les comités de grève & associations
        List<PnjManager> listCibles = new List<PnjManager>();
        foreach (PnjManager unionist in Communist.GetListSelectedFactionMembers())
        {
            // A target must be in pj's location, be flagged unionist and hold at least two titles
            // or jobs.
            if (unionist.Localisation == pj.Localisation && unionist.unionist && unionist.TitlesAndJobs.Count >= 2)
            {
                listCibles.Add(unionist);
            }
        }
        listCibles = listCibles.OrderByDescending(pnj => pnj.TitlesAndJobs.Count).ToList();

        if (listCibles.Count > 0)
        {
            PnjManager cible = listCibles[0];

            // Tops partisans up from the Culture Society when they are below 3, since shadowing
            // needs 3 and assassination needs 5.
            if (CultureSociety.vitalite > 0 && pj.Partisans < 3 && pj.Energie >= 2 && CultureSociety.RelationsInfluenceurs[pj] >= 25)
            {
                ActionsManager.manager.recruterpartisanspeu(pj, CultureSociety);
            }
            // Below 70 intelligence on the target pj shadows; from 70, with 4 energy and 5
            // partisans, it assassinates.
            if(pj.IntelligencePJs[cible] < 70 && pj.Energie > 0 && pj.Partisans >= 3)
            {
                ActionsManager.manager.Shadow(pj, cible);
            }
            if (pj.IntelligencePJs[cible] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5)
            {
                ActionsManager.manager.Assassinate(pj, cible);
            }
        }

        if (GameSetUp.setup.Turn % 2 == 0)
        {
            #region GUANGZHOU & HONG KONG COMITTEE

            // Relations with the strike committee drive the mode. Below 25 pj militates; from 25
            // to under 100, with vitality above 15, it does entryism; at 100, with a weapon, it
            // targets hostile union bosses.
            if (GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 25 && pj.Energie >= 3)
            {
                ActionsManager.manager.militer(pj, GuangzhouHongkongStrikeCommittee);
            }

            #endregion

            #region CULTURE SOCIETY

            if (CultureSociety.vitalite > 0 && pj.Partisans == 0 && pj.Energie >= 2 && CultureSociety.RelationsInfluenceurs[pj] >= 25)
            {
                ActionsManager.manager.recruterpartisanspeu(pj, CultureSociety);
            }

            #endregion

            #region ACTIONS MILITANTES DE GUANGZHOU & HONG KONG

            if(GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 25 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 1 && pj.Partisans >= 1 && GuangzhouHongkongStrikeCommittee.vitalite > 15)
            {
                ActionsManager.manager.entrisme(pj, GuangzhouHongkongStrikeCommittee);
            }

            #endregion

            #region ACTIONS MILITANTES DE CULTURE SOCIETY

            // A bomb is made only when pj holds no weapons, relations are at least 75 and the
            // society offers the MakeABomb action.
            if (CultureSociety.vitalite > 0 && CultureSociety.TestIfAction("MakeABomb") && pj.Armes == 0 && pj.Armes == 0 && pj.Energie > 0 && CultureSociety.RelationsInfluenceurs[pj] >= 75)
            {
                ActionsManager.manager.MakeABomb(pj, CultureSociety);
            }

            #endregion

            #region ACTIONS DE GROUPE

            if (GuangzhouHongkongStrikeCommittee.vitalite > 0 && GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] >= 100 && pj.Energie >= 2 && pj.Partisans >= 1 && pj.Armes >= 1)
            {
                ActionsManager.manager.AssassinateHostileUnionBosses(pj, GuangzhouHongkongStrikeCommittee);
            }

            #endregion
        }
        else
        {
            #region CULTURE SOCIETY

            //ON CREE L'ASSOCIATION EN PRIORITE
            if (CultureSociety.RelationsInfluenceurs[pj] <= 0 && pj.Energie >= 3 && pj.Partisans >= 3 && pj.Influence >= 25)
            {
                // Founding comes first when pj's relations with the Culture Society are not
                // positive. The else-if chain then tries a bomb, the Hong Kong workshop, then
                // militating below 75, so at most one of these runs per odd turn.
                ActionsManager.manager.FoundAssociation(pj, CultureSociety);
            }

            //FABRICER UNE BOMBE
            else if (CultureSociety.TestIfAction("MakeABomb") && CultureSociety.vitalite > 0 && pj.Armes == 0 && pj.Energie > 0 && CultureSociety.RelationsInfluenceurs[pj] >= 75)
            {
                ActionsManager.manager.MakeABomb(pj, CultureSociety);
            }
            else if (CultureSociety.TestIfAction("ExplosiveWorkshopHongKong") && CultureSociety.vitalite > 0 && CultureSociety.RelationsInfluenceurs[pj] >= 75 && pj.Energie >= 4 && pj.Argent >= 10)
            {
                ActionsManager.manager.ExplosiveWorkshopHongKong(pj, CultureSociety);
            }
            //LANCER UN MILITANTISME DE L'ASSOCIATION
            else if (CultureSociety.RelationsInfluenceurs[pj] < 75 && pj.Energie >= 3 && CultureSociety.vitalite > 0)
            {
                ActionsManager.manager.militer(pj, CultureSociety);
            }

            //CONTRE-PROPAGANDE COMMUNISTES
            if(CultureSociety.RelationsInfluenceurs[pj] >= 50 && pj.Energie >= 2 && pj.Partisans >= 5 && CultureSociety.vitalite > 0)
            {
                // Counter-propaganda, at relations of 50 and 5 partisans, takes precedence over
                // recruiting partisans up to 10.
                ActionsManager.manager.CounterPropaganda(pj, CultureSociety);
            }
            //RECRUTER PARTISANS
            else if (pj.Partisans < 10 && pj.Energie >= 2 && CultureSociety.RelationsInfluenceurs[pj] >= 25 && CultureSociety.vitalite > 0)
            {
                ActionsManager.manager.recruterpartisanspeu(pj, CultureSociety);
            }

            #endregion

            #region RECRUTER CHEZ LES MECANICIENS

            if (MechanicsCanton.RelationsInfluenceurs[pj] < 25 && pj.Energie >= 3 && MechanicsCanton.vitalite > 0)
            {
                // The mechanics are first sensitised until relations reach 25, then used to
                // recruit partisans up to 20.
                ActionsManager.manager.SensibilisationPolitique(pj, MechanicsCanton);
            }
            if (pj.Partisans < 20 && pj.Energie >= 2 && MechanicsCanton.RelationsInfluenceurs[pj] >= 25 && MechanicsCanton.vitalite > 0)
            {
                ActionsManager.manager.recruterpartisanspeu(pj, MechanicsCanton);
            }                     

            #endregion
        }

        //GERER ARGENT ET INFLUENCE PJ AI
        if (pj.Argent < 10 || pj.Influence < 5)
        {
            // When money is under 10 or influence under 5, pj takes 5% of the richest other
            // member's money and 10% of that member's influence, rounded down. E.g. 250 money and
            // 45 influence give 12 and 4.
            PnjManager richDude = pj.faction.GetRichestFactionCharacter();
            if (richDude != null && richDude != pj)
            {
                int argent = (int)Mathf.Floor(richDude.Argent * 0.05f);
                pj.Argent += argent;
                richDude.Argent -= argent;

                argent = (int)Mathf.Floor(richDude.Influence * 0.1f);
                pj.Influence += argent;
                richDude.Influence -= argent;
            }
        }

        #endregion

    }

   
}
