/*
 * While the Shanghai province is owned by perso's faction, runs a policing turn. It gathers the
 * CCP agents active in Shanghai and ranks them by perso's intelligence on them. It then arrests or
 * shadows the top agent and builds contacts and informant networks through the named associations.
 * It also acts on one random quarter, may close the university and acts on one random factory
 * union. When the faction does not own Shanghai, perso's IA is switched to "LocalBanditWarlord".
 * One random draw, LeastGeneralpossible, gates several optional actions.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ShanghaiWarlord1920 : MonoBehaviour
{

    public Province Shanghai;
     
    /// <summary>
    /// The pool for one random quarter action per turn.
    /// </summary>
    public  List<AssociationManager> ListeQuartiers = new List<AssociationManager>();

    /// <summary>
    /// The pool for one random union action per turn.
    /// </summary>
    public  List<AssociationManager> ListeUsines = new List<AssociationManager>();


    public AssociationManager Zhabei;
    public AssociationManager Nandao;
    public AssociationManager Pudong;
    public AssociationManager Xiaoshadu;
    public AssociationManager Cornucopia;
    public AssociationManager Universite;
   
    /// <summary>
    /// Every agent arrested by this class is added here; nothing in this class reads it.
    /// </summary>
    public  List<PnjManager> ListePnjArretes = new List<PnjManager>();

    /// <summary>
    /// Candidate pool for arrests and shadowing.
    /// </summary>
    public List<PnjManager> ListeCCPAgents = new List<PnjManager>();

    public void Resolve(PnjManager perso)
    {
        //Only stays in its offices to organize and relocate informants
        if(Shanghai.owner == perso.faction)
        {
             //1)Find an action against Arrested PNJ if any.
          
            //Get most famous arrested pnjs
            List<PnjManager> PnJarrestables = new List<PnjManager>();
            foreach(PnjManager op in ListeCCPAgents)
            {
                 // An agent qualifies only if it is in Shanghai, not arrested, alive and not
                 // HorsJeu.
                 if(op.Localisation==Shanghai && op.Arrested==false && op.isDead==false && op.HorsJeu==false)
                 {
                     PnJarrestables.Add(op);
                 }
            }
            // Highest intelligence first, so index 0 is the best-known agent.
            PnJarrestables=PnJarrestables.OrderByDescending(op => perso.IntelligencePJs[op]).ToList();
            // On every third turn the top agent is arrested at intelligence 50 or more, or else
            // shadowed at 30 or more when perso has 3 Partisans.
            if(PnJarrestables.Count>0 && GameSetUp.setup.Turn %3 == 0)
            {
               if(perso.IntelligencePJs[PnJarrestables[0]]>=50  && perso.Energie>0 && PnJarrestables[0].Arrested==false)
                 {
                     ListePnjArretes.Add(PnJarrestables[0]);
                     ActionsManager.manager.Arrest(perso, PnJarrestables[0], false); 
                 }else
               if(perso.Partisans>=3 && perso.Energie>0 && perso.IntelligencePJs[PnJarrestables[0]]>=30 && PnJarrestables[0].Arrested==false)
                 {
                     ActionsManager.manager.Shadow(perso, PnJarrestables[0], false); 
                 }
            }

            //Extremist
             if(GameSetUp.setup.Turn >=389 && GameSetUp.setup.Turn <=392 && perso.Argent >=15 &&  perso.Partisans <=30)
            {
                
                ActionsManager.manager.Recruthuanghenchmen (perso, Cornucopia, false);
            }
            //Anti-terrorist squad
            if(GameSetUp.setup.Turn >=392 && GameSetUp.setup.Turn <=394 )
            {
               foreach(PnjManager op in PnJarrestables)
                {
                if(perso.IntelligencePJs[op]>=50  && perso.Energie>0 && op.Arrested==false)
                    {
                        ListePnjArretes.Add(op);
                        ActionsManager.manager.Arrest(perso, op, false); 
                    }else
                if(perso.Partisans>=3 && perso.Energie>0 && perso.IntelligencePJs[op]>=30 && op.Arrested==false)
                    {
                        ActionsManager.manager.Shadow(perso, op, false); 
                    }
                }
            }
           
            
             //"COMBAT THEM WITH SECRECY FINEST FORCES"
             //Recruit least General possible
             int LeastGeneralpossible=Random.Range(1,20);

            // Only the first matching step runs: the introduction, then informants in Nandao,
            // Pudong, Xiaoshadu and Zhabei while each relation is 10 or less, then henchmen when
            // the draw is 10 or less (10 of 19 values).
            if(Cornucopia.RelationsInfluenceurs[perso]<=0 && perso.Energie>=2 && perso.Influence>=10)
            {
                ActionsManager.manager.IntroduceToHuangJinrong(perso, Cornucopia, false);
            }
            else if (Nandao.RelationsInfluenceurs[perso]<=10 && perso.Energie>0 && perso.Argent>=10)
            {
  
                ActionsManager.manager.InformantsNandao(perso, Cornucopia, false); 
            }
            else if (Pudong.RelationsInfluenceurs[perso]<=10 && perso.Energie>0 && perso.Argent>=10)
            {
                ActionsManager.manager.InformantsPudong(perso, Cornucopia, false);
            }
            else if (Xiaoshadu.RelationsInfluenceurs[perso]<=10 && perso.Energie>0 && perso.Argent>=10)
            {
                ActionsManager.manager.InformantsXiaoshadu(perso, Cornucopia, false);
            }
            else if (Zhabei.RelationsInfluenceurs[perso]<=10 && perso.Energie>0 && perso.Argent>=10)
            {
                ActionsManager.manager.InformantsZhabei(perso, Cornucopia, false);
            }
              else if (LeastGeneralpossible<=10 &&  Cornucopia.RelationsInfluenceurs[perso] >= 25   && perso.Argent >=15 &&  perso.Partisans <=30)
            {
                ActionsManager.manager.Recruthuanghenchmen (perso, Cornucopia, false);
            }

               //do they control the International Settlement : take a gamble : patrols to arrest, search for sabotage materiel or so
               AssociationManager AssOrga = AIManager.manager.PickOrgaInList(ListeQuartiers);
            // PickOrgaInList may return null here, which skips the quarter actions.
            if(AssOrga!=null)
            {
                 // International Settlement quarters only get expulsion patrols. In other quarters
                 // perso searches a CPP cell at relation 25, or else orders sidewalk executions
                 // once communist influence reaches 75.
                 if(AssOrga.InternationalSettlement)
                {
                    if(AssOrga.RelationsInfluenceurs[perso] >0 &&  perso.Energie>0 && perso.Influence>=5)
                    {
                        ActionsManager.manager.ExpulsionPatrols(perso, AssOrga, false);
                    }
                }else
                if(AssOrga.CPPcell && AssOrga.RelationsInfluenceurs[perso] >= 25  && perso.Energie>=2)
                {
                    ActionsManager.manager.SearchForCommunistCells(perso, AssOrga, false);
                }else
                //Sidewalk execution
                if( AIManager.manager.GetMaxInfluenceCoco(AssOrga)>=75 &&  perso.Energie>0)
                {
                    ActionsManager.manager.SidewalkExecutions(perso, AssOrga,AssOrga.localization, false);
                }
             }
             //Close the student  organisation
            if( perso.Energie>0 &&  LeastGeneralpossible<=7 && AIManager.manager.GetMaxInfluenceCoco(Universite)>=75 && !Universite.InternationalSettlement)
            {
                ActionsManager.manager.CloseUniversity(perso, Universite, false);
            }
             //CLOSE UNION
            AssociationManager AssUnion = AIManager.manager.PickOrgaInList(ListeUsines);
            if(AssUnion!=null)
            {
                 // In a striking union perso raids with 25 Partisans; otherwise officers crack
                 // down when the draw is 7 to 15.
                 if(AssUnion.enGreve )
                {
                    if(perso.Energie>0 && perso.Partisans>=25)
                    {
                        ActionsManager.manager.RaidUnion(perso, AssUnion, false);
                    }else
                    //By Officers
                    if( perso.Energie>0 && LeastGeneralpossible>=7 && LeastGeneralpossible<=15)
                    {
                        ActionsManager.manager.CrackDownStrike(perso, AssUnion, false);
                    }
                

                }else
                if(GameSetUp.setup.Turn %4 == 0 && perso.Energie>0 && AssUnion.CPPunion && AIManager.manager.GetMaxInfluenceCoco(AssUnion)>=60 && perso.Influence>=5)
                {
                    ActionsManager.manager.CloseUnion(perso, AssUnion, false);
                }
            }
           
            
              //Shadow them, arrest them
            if(perso.Partisans>=3 && perso.Energie>0 && PnJarrestables.Count>0)
            {
                PnjManager ennemy = AIManager.manager.PickPNJInList(PnJarrestables);
                if(ennemy.Arrested==false)
                {ActionsManager.manager.Shadow(perso, ennemy, false);
                }
               
            }
           
            
           
        }
        else
        {
            // Hands perso to a different AI routine for later turns.
            perso.IA="LocalBanditWarlord";
        }
    }
}
