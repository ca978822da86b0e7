/*
 * Runs one turn for a character acting on neighbourhood associations. It recruits from the
 * mechanics association, then walks the neighbourhood list with union-held entries first, choosing
 * at most one main action per association from the character's relation level. Finally, when the
 * character is short of money, it draws a subsidy from the richest member of the faction.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class MaChaojun1927AI : MonoBehaviour
{
    public ProvinceSpots Guangzhou;
    public AssociationManager Mechanics;
    public List<AssociationManager> ListeQuartiers;
    public SetUpAssociations setup;


    public void Resolve(PnjManager perso)
    {
        if (Mechanics.RelationsInfluenceurs[perso] >= 25 && perso.Energie >= 1 && perso.Influence >= 5 && perso.Partisans <= 50)
        {
            ActionsManager.manager.recruterpartisanspeu(perso, Mechanics, false);
        }

        // Sorting by CPPunion descending puts union associations first, and the random tie-break
        // shuffles within each group; the field itself is replaced by the sorted list.
        ListeQuartiers = ListeQuartiers.OrderByDescending(item => item.CPPunion).ThenBy(item => Random.Range(1, 11)).ToList();
        foreach (AssociationManager item in ListeQuartiers)
        {
            if (!item.InShamble)
            {
                if (item.CPPunion || item.CPPcell)
                {
                    // Relation at or below 0 leads to awareness work; above 5 with a union leads
                    // to a raid; 5 or more while the faction owns Guangzhou leads to a massacre;
                    // under 30 leads to militancy. Partisan hiring at 5 or more is checked
                    // separately and can run as well.
                    if (item.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 3)
                    {
                        ActionsManager.manager.SensibilisationPolitique(perso, item, false);
                    }

                    else if (item.RelationsInfluenceurs[perso] > 5 && item.CPPunion && perso.Energie >= 1 &&
                      perso.Partisans >= 25)
                    {
                        ActionsManager.manager.RaidUnion(perso, item, false);
                    }

                    else if (Guangzhou.owner == perso.faction && item.RelationsInfluenceurs[perso] >= 5 && perso.Energie >= 2 &&
                      perso.Partisans >= 25)
                    {
                        ActionsManager.manager.MassacreCommunistes(perso, item, false);
                    }
                    else if (item.RelationsInfluenceurs[perso] < 30 && perso.Energie >= 3)
                    {
                        ActionsManager.manager.militer(perso, item, false);
                    }

                    if (item.RelationsInfluenceurs[perso] >= 5 && perso.Energie >= 1 && perso.Argent >= 10)
                    {
                        ActionsManager.manager.EmbaucherPartisansMoyen(perso, item, false);
                    }
                }
            }
        }

        if (perso.Argent <= 10)
        {
            PnjManager plusriche = perso.faction.GetRichestFactionCharacter();

            if (plusriche != null && plusriche != perso)
            {
                // For example, a richest member holding 300 Argent gives floor(15) = 15, and with
                // 80 Influence gives 8 more if the character's Influence is 25 or less.
                int subside = (int)Mathf.Floor(plusriche.Argent * 0.05F);
                perso.Argent += subside;
                plusriche.Argent -= subside;

                if (perso.Influence <= 25)
                {
                    int influence = (int)Mathf.Floor(plusriche.Influence * 0.10F);
                    perso.Influence += influence;
                    plusriche.Influence -= influence;
                }
            }
        }
    }
}
