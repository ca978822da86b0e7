/*
 * Runs one scripted AI turn for a character, passed to Resolve, around a compound association. It
 * first decides whether to bring two other characters into play under named AI scripts. That
 * choice depends on deaths, the Communist faction size, a strike damage counter and whether the
 * acting character can afford a face price. Then, depending on which association action slots are
 * filled, it either buys compound committees or passes influence, partisans and money to other
 * characters. It finally tops up resources and launches a smear campaign on the most influential
 * right-flagged GMD member.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Borodine_1925 : MonoBehaviour
{
    public AssociationManager KominternCompound;
    public GameObject KominternPoliticalCommittee;
    public GameObject KominternPropagandaDepartement;
    public GameObject KominternMilitaryCommittee;
    public FactionManager Communists;
    public FactionManager GMD;
    public CharacterPoolManager characterpool;
    public PnjManager TaiPinshang;
    public PnjManager LiSen;
    public PnjManager DengZhongxia;

    void Start()
    {
        
    }

    /// <summary>
    /// Nothing is returned; every step reads the shared managers at call time and changes the
    /// passed character and others directly. Activations come first, so their Influence comparisons
    /// use the character's balance before any transfer in this call.
    /// </summary>
    public void Resolve(PnjManager pj) //action du PJ special IA script
    {

        // This path needs DengZhongxia dead, slot 4 empty and fewer than 6 selected faction
        // members. LiSen is activated only when the acting character cannot pay TaiPinshang's face
        // price. If LiSen is already unavailable, its AI script is set again whatever its death
        // state.
        if(DengZhongxia.isDead && KominternCompound.Action4 == null && Communists.GetListSelectedFactionMembers().Count < 6)
        {

            if(pj.Influence < characterpool.calculateFacePrice(TaiPinshang) && LiSen.isDead == false && LiSen.Available )
            {
                LiSen.Available = false;
                LiSen.HorsJeu = false;
                LiSen.IA = "CCP_UnionCanton1925";
            }else if(LiSen.Available == false){
                LiSen.IA = "CCP_UnionCanton1925";
            }
            
        }else if(LiSen.Available && VictoryManager.manager.HongKongStrikeDamages > 5)   //Lisen Strike
        {
            LiSen.Available = false;
            LiSen.HorsJeu = false;
            LiSen.IA = "GuangdongStrikeActivistAI";
        }

        // Same slot, faction-size and price tests as above but without needing DengZhongxia dead,
        // and it checks TaiPinshang's own state.
        if(KominternCompound.Action4 == null && Communists.GetListSelectedFactionMembers().Count < 6 && pj.Influence < characterpool.calculateFacePrice(TaiPinshang) && TaiPinshang.isDead == false && TaiPinshang.Available)
        {    

                    TaiPinshang.Available = false;
                    TaiPinshang.HorsJeu = false;
                    TaiPinshang.IA = "CCP_UnionCanton1925";
        
        }

        // A faction size below 3 or exactly 6 gives LiSen a second activation path; sizes 3 to 5
        // skip it.
        if(Communists.GetListSelectedFactionMembers().Count < 3 || Communists.GetListSelectedFactionMembers().Count == 6)
        {
            if(pj.Influence < characterpool.calculateFacePrice(TaiPinshang) && LiSen.isDead == false && LiSen.Available)
            {
                LiSen.Available = false;
                LiSen.HorsJeu = false;
                LiSen.IA = "CCP_UnionCanton1925";
            }
        }


        // Once the military committee fills slot 4, the character builds up the compound. It buys
        // advisors while its relation with the compound is under 1, then each committee whose slot
        // matches. Each committee needs 4 energy, 50 partisans and 50 influence, checked one after
        // another against what earlier purchases left.
        if(KominternCompound.Action4 == KominternMilitaryCommittee)
        {
            if(KominternCompound.RelationsInfluenceurs[pj] < 1 && pj.Energie >= 1 && pj.Influence >= 25)
            {
                ActionsManager.manager.MoreAdvisors(pj, KominternCompound, false);
            }
            if(KominternCompound.Action2 == KominternPoliticalCommittee && pj.Energie >= 4 && pj.Partisans >= 50 && pj.Influence >= 50)
            {
                ActionsManager.manager.KominternPoliticalCommittee(pj, KominternCompound, false);
            }
            if(KominternCompound.Action3 == KominternPropagandaDepartement && pj.Energie >= 4 && pj.Partisans >= 50 && pj.Influence >= 50)
            {
                ActionsManager.manager.KominternPropagandaDepartement(pj, KominternCompound, false);
            }
            if(KominternCompound.Action4 == KominternMilitaryCommittee && pj.Energie >= 4 && pj.Partisans >= 50 && pj.Influence >= 50)
            {
                ActionsManager.manager.KominternMilitaryCommittee(pj, KominternCompound, false);
            }

        }

        if(KominternCompound.Action4 == null )
        {
            // During the strike there is a 5-in-10 chance per turn, since Random.Range(1,11)
            // yields 1 to 10, to feed SuZhaozheng. Otherwise, or if SuZhaozheng is dead or out of
            // play, DengZhongxia is fed instead.
            if(SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve ) //while there is a strike, focus on strike
            {
                
                if(Random.Range(1,11) <= 5  && SetUpAssociations.setup.SuZhaozheng.isDead == false && SetUpAssociations.setup.SuZhaozheng.HorsJeu == false && pj.Energie > 0)
                {

                    // Influence above 5 moves entirely: 30 leaves the character at 0 and adds 30
                    // to the recipient. Partisans and money move 10 at a time, only while the
                    // recipient holds under 50, and the turn costs 1 energy.
                    if(pj.Influence > 5) //transfert influence points
                    {
                        SetUpAssociations.setup.SuZhaozheng.Influence += pj.Influence;
                        pj.Influence = 0;
                    }

                    if(pj.Partisans >= 10 && pj.Energie > 0 && SetUpAssociations.setup.SuZhaozheng.Partisans < 50) // transfert Partisans
                    {
                        pj.Partisans = pj.Partisans - 10;
                        SetUpAssociations.setup.SuZhaozheng.Partisans = SetUpAssociations.setup.SuZhaozheng.Partisans + 10;
                    }

                    if(pj.Argent >= 10 && pj.Energie > 0 && SetUpAssociations.setup.SuZhaozheng.Argent < 50) // transfert Argent
                    {
                        pj.Argent = pj.Argent - 10;
                        SetUpAssociations.setup.SuZhaozheng.Argent = SetUpAssociations.setup.SuZhaozheng.Argent + 10;
                    }

                    pj.Energie = pj.Energie - 1;
                
                }else if(SetUpAssociations.setup.DengZhongxia.isDead == false && SetUpAssociations.setup.DengZhongxia.HorsJeu == false && pj.Energie > 0)
                {
                    if(pj.Influence > 5) //transfert influence points
                    {
                        SetUpAssociations.setup.DengZhongxia.Influence += pj.Influence;
                        pj.Influence = 0;
                    }
                    if(pj.Partisans >= 10 && pj.Energie > 0 && SetUpAssociations.setup.DengZhongxia.Partisans < 50) // transfert Partisans
                    {
                        pj.Partisans = pj.Partisans - 10;
                        SetUpAssociations.setup.DengZhongxia.Partisans = SetUpAssociations.setup.DengZhongxia.Partisans + 10;
                    }
                    if(pj.Argent >= 10 && pj.Energie > 0 && SetUpAssociations.setup.DengZhongxia.Argent < 50) // transfert Argent
                    {
                        pj.Argent = pj.Argent - 10;
                        SetUpAssociations.setup.DengZhongxia.Argent = SetUpAssociations.setup.DengZhongxia.Argent + 10;
                    }

                    pj.Energie = pj.Energie - 1;

                }

            }else if(pj.Partisans > 50 || pj.Argent > 50 || pj.Influence > 50) //mailles
            {
            
                // Any of partisans, money or influence above 50 spreads 10 of each to every
                // selected Communist member not flagged sovietniki, up to that member's own 50.
                // Energy drops once per listed member, flagged or not. With 2 energy, only the
                // first two members can receive.
                foreach (PnjManager item in Communists.GetListSelectedFactionMembers())
                {
                    if(item.sovietniki == false)
                    {
                        if(pj.Influence > 10 && pj.Energie > 0 && item.Influence < 50) // transfert influence points
                        {
                            pj.Influence = pj.Influence - 10;
                            item.Influence = item.Influence + 10;
                        }
                        if(pj.Partisans >= 10 && pj.Energie > 0 && item.Partisans < 50) // transfert Partisans
                        {
                            pj.Partisans = pj.Partisans - 10;
                            item.Partisans = item.Partisans + 10;
                        }
                        if(pj.Argent >= 10 && pj.Energie > 0 && item.Argent < 50) // transfert Argent
                        {
                            pj.Argent = pj.Argent - 10;
                            item.Argent = item.Argent + 10;
                        }
                    }

                    pj.Energie = pj.Energie - 1;

                }
            }
                //recharger 50/50/50
            if(KominternCompound.Action4 == null )
            {
                // With slot 4 still empty, advisors are bought when partisans are under 50 and
                // funds when money is under 50. Each purchase needs 25 influence at the moment it
                // is checked.
                if(pj.Partisans < 50 && pj.Energie > 0 && pj.Influence >= 25)
                {
                    ActionsManager.manager.MoreAdvisors(pj, KominternCompound, false);
                }
                if(pj.Argent < 50 && pj.Energie > 0 && pj.Influence >= 25)
                {
                    ActionsManager.manager.MoreFunds(pj, KominternCompound, false);
                }

            }       



            List<PnjManager> ListProGMDs = new List<PnjManager>();
            foreach (var item in GMD.GetListSelectedFactionMembers())
            {
                if(item.Right)
                {
                    ListProGMDs.Add(item);        
                }
            }
            // Sorted by influence, highest first, so index 0 is the smear target; an empty list
            // skips the smear.
            ListProGMDs = ListProGMDs.OrderByDescending(item => item.Influence).ToList();



            // The smear needs more than 3 energy and 5 partisans, so it only uses what transfers
            // and recharges above have left.
            if(pj.Energie > 3 && ListProGMDs.Count > 0 && pj.Partisans >= 5 && KominternCompound.Action4 == null)
            {
                ActionsManager.manager.SmearCampaign(pj, ListProGMDs[0], false);
            }
        }
    }


    
    void Update()
    {
        
    }
}
