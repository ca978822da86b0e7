/*
 * Each turn works on pj's standing with one association drawn from listAssocs. On even turns it
 * listens to or carries the association's demands, depending on how close pj is to it. On odd
 * turns it joins the association's activity and posts dazibao when Influence is low.
 * Radicalisation needs pj and the Communists both at 50 or more with the association. Its check
 * appears once inside the odd branch and once after the branches, so it can run twice on an odd
 * turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shanghai1920GMDmerchant : MonoBehaviour
{
    public List<AssociationManager> listAssocs;

    public FactionManager Communists;

    public void Resolve(PnjManager perso)
    {
        AssociationManager AssOrga = AIManager.manager.PickOrgaInList(listAssocs);
        if( GameSetUp.setup.Turn %2 == 0)
        {
            //First Year back to Shanghai : Claim Relations 0
             if (AssOrga.RelationsInfluenceurs[perso] < 15 && perso.Energie >0)
            {
               ActionsManager.manager.ecouterrevendications(perso, AssOrga, false);
                
                
            }
            //Second Year back to Shanghai : cross another relation in case didn't success
            if (AssOrga.RelationsInfluenceurs[perso] >=15 && AssOrga.RelationsInfluenceurs[perso] <100 && perso.Energie>0 && perso.Influence>=10)
            {
                
                    ActionsManager.manager.PorterRevendications(perso, AssOrga, false);
            }

        }else
        {
            // Joining continues until the relation reaches 100.
            if (AssOrga.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0 )
            {
               ActionsManager.manager.ParticiperFedSalutNat(perso, AssOrga, false);

            }

             if (perso.Influence < 10 && perso.Energie > 0 )
            {
                ActionsManager.manager.dazibao(perso, AssOrga, false);
            }
            if (AssOrga.RelationsInfluenceurs[perso] >= 50 && AssOrga.GetFactionMaxRelation(Communists) >= 50 && perso.Energie > 0 && perso.Influence >= 5)
            {
                ActionsManager.manager.Radicaliser(perso, AssOrga, false);
            }
        }
        //Turns up its ideology
            if (AssOrga.RelationsInfluenceurs[perso] >= 50 && AssOrga.GetFactionMaxRelation(Communists) >= 50 && perso.Energie > 0 && perso.Influence >= 5)
            {
                ActionsManager.manager.Radicaliser(perso, AssOrga, false);
            }
    }}
