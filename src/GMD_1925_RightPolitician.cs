/*
 * Plays one turn for a right-wing party politician. A random case from 1 to 4 chooses between
 * organising Sun Yat-sen University, organising the Canton mechanics, or reordering the list of
 * Communist faction members to target. Whatever the case, the call then attacks the first member
 * of that list by smear campaign or ideological confrontation, and falls back to recruiting
 * partisans among the mechanics. The done flags and the student union and journal flags are kept
 * on the component, so each one-off action happens at most once across calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using System;
public class GMD_1925_RightPolitician : MonoBehaviour
{

    public FactionManager Communists;
    public FactionManager GMD;
    public AssociationManager StrikeCommittee;
    public AssociationManager SunYatSenUniversity;
    public AssociationManager MechanicsCanton;
    public bool StudentUnionCreated;
    public bool StudentJournal;
    public GameObject SendDelegate;

    public bool mechanicDone;
    public bool universityDone;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Resolve(PnjManager pj){
        // Targets are the Communists' selected members, shuffled with one random key from 1 to 99
        // per member.
        List<PnjManager>ListToList = new List<PnjManager>();
        foreach(PnjManager hq in Communists.GetListSelectedFactionMembers())
        {
            ListToList.Add(hq);
        }
        ListToList = ListToList.OrderByDescending(item=>UnityEngine.Random.Range(1,100)).ToList();
        // Range with integer bounds leaves out the upper one, so Cas is 1 to 4 with equal odds.
        int Cas = UnityEngine.Random.Range(1,5);
        // When universityDone is set, a roll of 1 matches no branch and the list stays shuffled;
        // the same holds for 2 when the mechanics are done or have no vitality.
        if(Cas == 1 && !universityDone)
        {
			
			// Delegates are sent only at a full standing of 100 and when the university's ninth
			// bonus action is the SendDelegate object; the flag prevents a repeat.
			if(SunYatSenUniversity.RelationsInfluenceurs[pj]>=100)
            {
            	if(SunYatSenUniversity.ActionBonus9 == SendDelegate)
            	{
            		if(pj.Energie >= 1 &&  pj.Influence >=25)
            		{
		            	ActionsManager.manager.SendDelegatesGuangzhou(pj, SunYatSenUniversity, false);
		            	universityDone = true;
	            	}
            	}
            }
			
            if(SunYatSenUniversity.RelationsInfluenceurs[pj]>=5 && SunYatSenUniversity.vitalite < 50 && pj.Energie >=3)
            {
            	ActionsManager.manager.militer(pj, SunYatSenUniversity, false);
            }
            
            // The union and then the journal are each created once; the journal requires the union
            // flag.
            if(!StudentUnionCreated
            && SunYatSenUniversity.RelationsInfluenceurs[pj]>=5 && pj.Energie >= 2 &&pj.Partisans>=5 && pj.Influence >=5 )
            {
            	ActionsManager.manager.CreateStudentsUnion(pj, SunYatSenUniversity, false);
            	StudentUnionCreated = true;
            }
            
            if(StudentUnionCreated && !StudentJournal && SunYatSenUniversity.RelationsInfluenceurs[pj]>=5 && pj.Energie >= 2 &&pj.Argent>=2 && pj.Influence >=2 )
            {
            	ActionsManager.manager.StudentJournal(pj, SunYatSenUniversity, false);
            	StudentJournal = true;
            }
            
            // Awareness raising goes on until standing reaches 100, the level needed for sending
            // delegates.
            if(SunYatSenUniversity.RelationsInfluenceurs[pj]<100 && pj.Energie >=3 && SunYatSenUniversity.vitalite > 0)
            {
            	ActionsManager.manager.SensibilisationPolitique(pj, SunYatSenUniversity, false);
            }
            
        }else if( Cas ==2 && MechanicsCanton.vitalite >0 && !mechanicDone)
        {
        	if(MechanicsCanton.RelationsInfluenceurs[pj]>=100)
            {
            	if(MechanicsCanton.ActionBonus9 == SendDelegate)
            	{
            		if(pj.Energie >= 1 &&  pj.Influence >=25)
            		{
		            	ActionsManager.manager.SendDelegatesGuangzhou(pj, MechanicsCanton, false);
		            	mechanicDone = true;
	            	}
            	}
            }
            
            
            // A standing from 50 to 99 brings demands forward; below 50, or when that is
            // unaffordable, awareness raising is tried instead.
            if(MechanicsCanton.RelationsInfluenceurs[pj]>=50  && MechanicsCanton.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 1 && pj.Influence >=10)
            {
            	ActionsManager.manager.PorterRevendications(pj, MechanicsCanton, false);
            }else if(MechanicsCanton.RelationsInfluenceurs[pj]<100 && pj.Energie >=3 && MechanicsCanton.vitalite > 0)
            {
            	ActionsManager.manager.SensibilisationPolitique(pj, MechanicsCanton, false);
            }
            
            if(MechanicsCanton.RelationsInfluenceurs[pj]>=25 && pj.Partisans < 20 && pj.Influence >=5)
            {
            	ActionsManager.manager.recruterpartisanspeu(pj, MechanicsCanton, false);
            }
            
        }else if (Cas ==3)
        {
            // Case 3 targets the member most tied to the strike committee, and case 4 the member
            // holding the most government posts.
            ListToList = ListToList.OrderByDescending(item=>StrikeCommittee.RelationsInfluenceurs[item]).ToList();
        }else if(Cas ==4)
        {
            ListToList = ListToList.OrderByDescending(item=>item.CountGovernmentPosts()).ToList();
        }

        // Returns after the first affordable attack; the mechanics recruiting runs only when
        // neither attack was affordable, so in case 2 it can run a second time.
        if(ListToList.Count>0)
        {
            if(pj.Energie>=3 && pj.Partisans >=5)
            {
                ActionsManager.manager.SmearCampaign(pj, ListToList[0], false);
                return;
            }
            else if(pj.Energie>=3 && pj.Influence >=10)
            {
            	ActionsManager.manager.IdeologicalConfrontation(pj, ListToList[0], false);
            	return;
            }
            
            
            if(MechanicsCanton.RelationsInfluenceurs[pj]>=25 && pj.Partisans < 20 && pj.Influence >=5 && MechanicsCanton.vitalite > 0)
            {
            	ActionsManager.manager.recruterpartisanspeu(pj, MechanicsCanton, false);
            }
            
        }
        
        
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
