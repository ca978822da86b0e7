/*
 * Drives one policing turn for a character in Shanghai. One neighbourhood, one factory and one
 * police precinct are drawn from the three lists by AIManager.PickOrgaInList, and each is checked
 * for a fitting action. Neighbourhoods and factories with a live, controlled recruited unit have
 * their pickets disarmed, or expelled when the neighbourhood is in the International Settlement,
 * and a second factory pick allows a second seizure. The precinct is inspected while the
 * character's standing there is low, and is used for Mauser or detective actions once communist
 * influence there grows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
public class GMDShanghaiPolicingAI : MonoBehaviour
{

		/// <summary>
		/// Lists to draw from; each branch below is skipped when the pick returns null.
		/// </summary>
		public List<AssociationManager> ListeQuartiers = new();
		public List<AssociationManager> ListeUsines = new();
		public List<AssociationManager> ListeCommissariats = new();
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Resolve(PnjManager perso){
        	AssociationManager Quartier = AIManager.manager.PickOrgaInList(ListeQuartiers);
        	AssociationManager Usine = AIManager.manager.PickOrgaInList(ListeUsines);
        	AssociationManager Commissariat = AIManager.manager.PickOrgaInList(ListeCommissariats);
        	// Acts only on a neighbourhood whose first recruited unit exists, has a controller and
        	// has men left; the Settlement flag decides between expulsion and seizure.
        	if(Quartier !=null)
            {
            	if(perso.Energie >0 && perso.Influence>=5)
            	{
            		if(Quartier.unitRecrut1 !=null)
            		{
            			
            			 if(Quartier.unitRecrut1.Controller!=null)
            			 {
            			 	if(Quartier.unitRecrut1.manpower > 0)
            				{
	            		
			            		if(Quartier.InternationalSettlement)
			            		{
			            			ActionsManager.manager.ExpulsionPatrols(perso, Quartier, false);
			            		}else{
			            			ActionsManager.manager.SeizePicketsWeapons(perso, Quartier, false);
			            		}
			            	}
			            }
            		}
            		
            	}
            }

            if(Usine!=null)
            {
            	if(perso.Energie >0 && perso.Influence>=5)
            	{
            		if(Usine.unitRecrut1 !=null)
            		{
            			
            			 if(Usine.unitRecrut1.Controller!=null)
            			 {
            			 	// Factories inside the International Settlement are skipped entirely.
            			 	if(Usine.unitRecrut1.manpower > 0 && !Usine.InternationalSettlement)
            				{
	            		
			            		
					            	ActionsManager.manager.SeizePicketsWeapons(perso, Usine, false);
					            
			            	}
			            }
            		}
            		
            	}
            }
            
            // A fresh pick for a second seizure attempt; nothing here stops it from returning the
            // factory already handled.
            Usine = AIManager.manager.PickOrgaInList(ListeUsines);
            if(Usine!=null)
            {
            	if(perso.Energie >0 && perso.Influence>=5)
            	{
            		if(Usine.unitRecrut1 !=null)
            		{
            			
            			 if(Usine.unitRecrut1.Controller!=null)
            			 {
            			 	if(Usine.unitRecrut1.manpower > 0 && !Usine.InternationalSettlement)
            				{
	            		
			            		
					            	ActionsManager.manager.SeizePicketsWeapons(perso, Usine, false);
					            
			            	}
			            }
            		}
            		
            	}
            }
            
            
           if(Commissariat !=null)
            {
            	// Inspection happens at a standing of 40 or less, while the two checks below need
            	// 25 or more, so standings from 25 to 40 can trigger both an inspection and a
            	// counter-action.
            	if(Commissariat.RelationsInfluenceurs[perso]<=40)
            	{
            		if(perso.Energie>0)
            		{
            			ActionsManager.manager.InspectPrecinct(perso, Commissariat, false);
            		}
            	}
            	
            	
            	// Mauser holders are primed once the strongest communist influence reaches 20 and
            	// detectives are sent at 35; at 35 or more both can run in one call if resources
            	// allow.
            	if(AIManager.manager.GetMaxInfluenceCoco(Commissariat) >=20 && Commissariat.RelationsInfluenceurs[perso]>=25)
            	{
            		if(perso.Energie >0 && perso.Argent>=15)
            		{
	            		
			            ActionsManager.manager.PrimeMauserHolders(perso, Commissariat, false);
		        	}
            	}
            	if(AIManager.manager.GetMaxInfluenceCoco(Commissariat) >=35 && Commissariat.RelationsInfluenceurs[perso]>=25)
            	{
            		if(perso.Energie >0 && perso.Partisans >=20 )
            		{
	            		
			            ActionsManager.manager.GreenGangDetectives(perso, Commissariat, false);
		        	}
            	}
            }


    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
