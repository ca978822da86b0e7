/*
 * Per-turn decision routine for one AI character around Shanghai. It first works the ratepayers'
 * association, then picks a factory and chooses labour actions there. It then rolls again among
 * the opium dens, the SGT union and the ratepayers, and finally tops up henchmen and informants.
 * Every action goes through ActionsManager, and each branch checks the character's Energie,
 * Partisans, Influence or Argent before calling.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class GreenGang_Shanghai_AI : MonoBehaviour
{
    // Start is called before the first frame update

    public AssociationManager OpiumDens;
    public AssociationManager SGT;
    public AssociationManager ChineseRatePayerAssociation;
    public AssociationManager ShanghaiChamberOfCommerce;
    public AssociationManager Cornucopia;
    public List<AssociationManager> ListeUsines = new List<AssociationManager>();
    /// <summary>
    /// While true, the seat and advisor requests on the ratepayers' association are skipped.
    /// </summary>
    public bool sitOptained;
    public FactionManager Communists;
    void Start()
    {
        
    }



    public void Resolve(PnjManager perso)
    {
        // Integer Random.Range excludes the upper bound, so a runs from 1 to 19; the tests a >= 15
        // and a <= 10 pass on 5 and 10 of those 19 values.
        int a = Random.Range(1, 20);

        // Founding comes first; the seat and advisor branches only run once the association
        // exists.
        if (ChineseRatePayerAssociation.notCreated && perso.Energie >= 3 && perso.Partisans >= 3 && perso.Influence >= 25)
        {
            ActionsManager.manager.FoundAssociation(perso, ChineseRatePayerAssociation, false);
        }
        else if (a >= 15 && !ChineseRatePayerAssociation.notCreated && !sitOptained && ChineseRatePayerAssociation.RelationsInfluenceurs[perso] >= 75 && ChineseRatePayerAssociation.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 20)
        {
            // The seat needs relations of 75 to 99 and is tested before advisors, so relations of
            // 50 to 74 fall through to the advisor request.
            ActionsManager.manager.ProvisionalCommissionSeat(perso, ChineseRatePayerAssociation, false);
        }
        else if (a >= 15 && !ChineseRatePayerAssociation.notCreated && !sitOptained && ChineseRatePayerAssociation.RelationsInfluenceurs[perso] >= 50 && ChineseRatePayerAssociation.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 20)
        {
            ActionsManager.manager.ProvisionalCommissionAdvisors(perso, ChineseRatePayerAssociation, false);
        }

        // Factories most courted by the communists come first; when a is 10 or less, the top one
        // replaces whatever PickOrgaInList chose.
        ListeUsines = ListeUsines.OrderByDescending(op => op.GetFactionMaxRelation(Communists)).ToList();
        AssociationManager Usine = AIManager.manager.PickOrgaInList(ListeUsines);
        if (a <= 10)
            Usine = ListeUsines[0];
        if (Usine != null)
        {
            
            // The raid is a separate test, so a raid on a striking communist union can be followed
            // by one of the actions below on the same factory.
            if (Usine.CPPunion && Usine.enGreve && Usine.RelationsInfluenceurs[perso] >= 75 && perso.Energie > 0 && perso.Partisans >= 25)
            {
                ActionsManager.manager.RaidUnion(perso, Usine, false);
            }
            // Recruiting henchmen takes priority while Partisans are under 30 and its costs are
            // met; calming, helping and informants come only after it.
            if (perso.Partisans < 30 && perso.Argent >= 5 && perso.Influence >= 5 && perso.Energie > 0)
            {
                ActionsManager.manager.GreenGangHenchmen(perso, Usine, false);
            }
            else if (Usine.RelationsInfluenceurs[perso] >= 75 && perso.Influence >= 5 && perso.Energie > 0 && Usine.GetFactionMaxRelation(Communists) >= 25 && !Usine.CCPswornBrothers)
            {
                ActionsManager.manager.CalmDownWorkers(perso, Usine, false);
            }
            else if (Usine.RelationsInfluenceurs[perso] >= 25 && perso.Argent >= 5 && perso.Energie > 0)
            {
                ActionsManager.manager.HelpTheWorkers(perso, Usine, false);
            }
            else if (perso.Partisans >= 1 && perso.Energie > 0)
            {
                ActionsManager.manager.PlaceInformants(perso, Usine, false);
            }

        }


        // Fresh roll: 1 to 7 goes to the opium dens; 8 to 15 goes to the SGT when its vitalite
        // exceeds 5; anything else goes to the ratepayers' claims, including 8 to 15 when the SGT
        // is weak.
        a = Random.Range(1, 20);
        if (a <= 7)
        {
            if (OpiumDens.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0 && perso.Argent >= 25)
            {
                ActionsManager.manager.OpiumDen(perso, OpiumDens, false);
            }
        }
        else if (a <= 15 && SGT.vitalite > 5)
        {
            // Relations of 0 or less also pass the raid test, so informants are placed there only
            // when Partisans are under 25.
            if (SGT.RelationsInfluenceurs[perso] <= 10 && perso.Energie > 0 && perso.Partisans >= 25)
            {
                ActionsManager.manager.RaidUnion(perso, SGT, false);
            }
            else if (SGT.RelationsInfluenceurs[perso] <= 0 && perso.Energie > 0 && perso.Partisans >= 1)
            {
                ActionsManager.manager.PlaceInformants(perso, SGT, false);
            }
            else if (SGT.RelationsInfluenceurs[perso] <= 50 && perso.Energie > 0 && perso.Partisans >= 1)
            {
                ActionsManager.manager.entrisme(perso, SGT, false);
            }
            else if (SGT.RelationsInfluenceurs[perso] >= 25 && SGT.GetFactionMaxRelation(Communists) >= 75 && perso.Energie > 0 && perso.Influence >= 25)
            {
                ActionsManager.manager.creerdissensions(perso, SGT, false);
            }
        }
        else if (!ChineseRatePayerAssociation.notCreated && ChineseRatePayerAssociation.RelationsInfluenceurs[perso] <= 50 && perso.Energie > 0 && perso.Influence >= 10)
        {
            ActionsManager.manager.PorterRevendications(perso, ChineseRatePayerAssociation, false);
        }

        // Independent of both rolls, henchmen are recruited at Cornucopia whenever Partisans are
        // 25 or fewer and Argent reaches 25.
        if (perso.Energie > 0 && perso.Partisans <= 25 && perso.Argent >= 25)
        {
            ActionsManager.manager.Recruthuanghenchmen(perso, Cornucopia, false);
        }

        // A last informant placement at the chosen factory, which can repeat one made above if
        // Energie remains.
        if( Usine != null && perso.Energie > 0 && perso.Partisans >= 1)
        {
            ActionsManager.manager.PlaceInformants(perso, Usine, false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
