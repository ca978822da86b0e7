/*
 * Runs one AI turn for a character in the Shanghai uprising. Resolve is the only method with a
 * body: it takes the acting PnjManager and issues every action through ActionsManager.manager,
 * passing false as the last argument. One roll from 1 to 5 decides which association the turn
 * focuses on. The same roll decides whether the character sponsors or funds weaker peers of its
 * subfaction from hubpj.listePersos. Before the branch it may create the provisional municipality,
 * and after the branch a fixed tail of guarded propaganda and participation checks runs whatever
 * the roll.
 */
using UnityEngine;

public class GMD_GentryShanghaiUprising : MonoBehaviour
{
    public AssociationManager AssocDizaineSalutNat;
    public AssociationManager AssocFedMarchandRue;
    public AssociationManager AssocFedSalutNat;
    public AssociationManager ShanghaiChamberOfCommerce;
    public AssociationManager GouvernementProvisoirShanghai;

    /// <summary>
    /// Serves two roles: it is the target of CreateprovisionalMunicipality, and its
    /// provisionalMunicipality flag gates the delegate actions of branches 1 to 4 and both bribes
    /// of branch 5.
    /// </summary>
    public AssociationManager JiangsuPartyAffairsCommittee;

    /// <summary>
    /// Read only through AssocDizaineSalutNat.GetFactionMaxRelation, to gate Radicaliser in branch
    /// 1.
    /// </summary>
    public FactionManager Communists;

    /// <summary>
    /// Its listePersos is the pool scanned for sponsorship and gift recipients; the boss != perso
    /// test skips the acting character if it is listed.
    /// </summary>
    public SwitchPJ_Hub hubpj;

    void Start()
    {
        
    }

    public void Resolve(PnjManager perso)
    {
        // Unity's integer Random.Range leaves out the upper bound, so i is 1, 2, 3, 4 or 5, each with
        // equal chance.
        int i = Random.Range(1, 6);

        // Runs only when i is 1 or 2, so about two turns in five. Influence must stay above 25 for
        // each sponsorship, which keeps the sponsor from draining itself below the level it helps
        // others up to.
        if(perso.Influence > 50 && i <= 2)
        {
            // The guard is re-read for each candidate, so any change a Sponsor call makes to
            // perso's Energie or Influence applies to the next one; recipients need a different IA
            // value and the same subfaction.
            foreach(PnjManager boss in hubpj.listePersos)
            {
                if(perso.Energie > 0 && perso.Influence > 25 && boss != perso && boss.Influence <= 25 && perso.IA != boss.IA && boss.subfaction == perso.subfaction)
                {
                    ActionsManager.manager.Sponsor(perso, boss, false);
                }    
            }            
        }

        // Runs only when i is 4 or 5, so about two turns in five. Each gift needs at least 5 money and
        // goes only to same-subfaction characters holding under 50.
        if (perso.Argent > 50 && i >= 4)
        {
            // Same scan as sponsorship, keyed on Argent: with two eligible peers, the second is
            // reached only if perso still holds at least 5 after the first gift.
            foreach (PnjManager boss in hubpj.listePersos)
            {
                if (perso.Energie > 0 && perso.Argent >= 5 && boss != perso && boss.Argent < 50 && perso.IA != boss.IA && boss.subfaction == perso.subfaction)
                {
                    ActionsManager.manager.GiveMoney(perso, boss, false);
                }
            }
        }

        // Checked before the roll's branch, so that once the flag is true the delegate actions
        // below can run in the same call; it needs Energie 4 and Influence 25 and is skipped once
        // the flag is set.
        if(JiangsuPartyAffairsCommittee.provisionalMunicipality== false && perso.Energie >= 4 && perso.Influence >= 25)
        {
            ActionsManager.manager.CreateprovisionalMunicipality(perso, JiangsuPartyAffairsCommittee, false);
        }

        // Branches 1 to 4 share a pattern: while the association has sent no delegate and the
        // municipality exists, PickGovMember is tried at relation 100 or more and
        // PromotePeoplesAssemblee below 100, so at most one of the two runs.
        if (i == 1 )
        {
            if (AssocDizaineSalutNat.DelegateSent == false && JiangsuPartyAffairsCommittee.provisionalMunicipality == true)
            {
                // Example: relation 100 with Energie 0 fails this test and, not being below 100,
                // also the next, so neither delegate action runs.
                if (AssocDizaineSalutNat.RelationsInfluenceurs[perso] >= 100 && perso.Energie > 0 && perso.Influence >= 10 )
                {
                    ActionsManager.manager.PickGovMember(perso, AssocDizaineSalutNat, false);
                }
                else if (AssocDizaineSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 2)
                {
                    ActionsManager.manager.PromotePeoplesAssemblee(perso, AssocDizaineSalutNat, false);
                }
            }

            if (AssocDizaineSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0)
            {
                ActionsManager.manager.ParticiperFedSalutNat(perso, AssocDizaineSalutNat, false);
            }

            if (perso.Influence < 10 && perso.Energie > 0)
            {
                ActionsManager.manager.dazibao(perso, AssocDizaineSalutNat, false);
            }

            // Needs perso's relation and the Communists' best relation with the association both
            // at 50 or more, plus Influence 5.
            if (AssocDizaineSalutNat.RelationsInfluenceurs[perso] >= 50 && AssocDizaineSalutNat.GetFactionMaxRelation(Communists) >= 50 && perso.Energie > 0 && perso.Influence >= 5)
            {
                ActionsManager.manager.Radicaliser(perso, AssocDizaineSalutNat, false);
            }
        }
        else if (i == 2)
        {
            if (AssocFedMarchandRue.DelegateSent == false && JiangsuPartyAffairsCommittee.provisionalMunicipality == true)
            {
                if (AssocFedMarchandRue.RelationsInfluenceurs[perso] >= 100 && perso.Energie > 0 && perso.Influence >= 10)
                {
                    ActionsManager.manager.PickGovMember(perso, AssocFedMarchandRue, false);
                }
                else if (AssocFedMarchandRue.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 2)
                {
                    ActionsManager.manager.PromotePeoplesAssemblee(perso, AssocFedMarchandRue, false);
                }
            }

            // The listening range (below 15) and PorterRevendications' range (15 up to 100) do not
            // overlap on the relation value read at each check.
            if (AssocFedMarchandRue.RelationsInfluenceurs[perso] < 15 && perso.Energie > 0)
            {
                ActionsManager.manager.ecouterrevendications(perso, AssocFedMarchandRue, false);
            }

            if (AssocFedMarchandRue.RelationsInfluenceurs[perso] >= 15 && AssocFedMarchandRue.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0 && perso.Influence >= 10)
            {
                ActionsManager.manager.PorterRevendications(perso, AssocFedMarchandRue, false);
            }

            if (perso.Influence < 10 && perso.Energie > 0)
            {
                ActionsManager.manager.dazibao(perso, AssocFedMarchandRue, false);
            }
        }
        else if (i == 3)
        {
            if (AssocFedSalutNat.DelegateSent == false && JiangsuPartyAffairsCommittee.provisionalMunicipality == true)
            {
                if (AssocFedSalutNat.RelationsInfluenceurs[perso] >= 100 && perso.Energie > 0 && perso.Influence >= 10)
                {
                    ActionsManager.manager.PickGovMember(perso, AssocFedSalutNat, false);
                }
                else if (AssocFedSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 2)
                {
                    ActionsManager.manager.PromotePeoplesAssemblee(perso, AssocFedSalutNat, false);
                }
            }

            // The same participation check runs three times in a row; each re-reads relation and
            // Energie, so up to three calls happen, and the later ones stop once either condition
            // fails.
            if (AssocFedSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0)
            {
                ActionsManager.manager.ParticiperFedSalutNat(perso, AssocFedSalutNat, false);
            }          

            if (AssocFedSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0)
            {
                ActionsManager.manager.ParticiperFedSalutNat(perso, AssocFedSalutNat, false);
            }

            if (AssocFedSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0)
            {
                ActionsManager.manager.ParticiperFedSalutNat(perso, AssocFedSalutNat, false);
            }
        }
        else if (i == 4)
        {
            if (ShanghaiChamberOfCommerce.DelegateSent == false && JiangsuPartyAffairsCommittee.provisionalMunicipality == true)
            {
                if (ShanghaiChamberOfCommerce.RelationsInfluenceurs[perso] >= 100 && perso.Energie > 0 && perso.Influence >= 10)
                {
                    ActionsManager.manager.PickGovMember(perso, ShanghaiChamberOfCommerce, false);
                }
                else if (ShanghaiChamberOfCommerce.RelationsInfluenceurs[perso] < 100 && perso.Energie >= 2 && perso.Influence >= 2)
                {
                    ActionsManager.manager.PromotePeoplesAssemblee(perso, ShanghaiChamberOfCommerce, false);
                }
            }

            // Fund raising is tied to being short of money (under 25) while holding Influence 25
            // and relation 75.
            if (perso.Argent < 25 && perso.Energie >= 2  && perso.Influence >= 25 && ShanghaiChamberOfCommerce.RelationsInfluenceurs[perso] >= 75)
            {
                ActionsManager.manager.LeverFondsMoyen(perso, ShanghaiChamberOfCommerce, false);
            }

            // Only characters flagged gentry rally merchants here.
            if (perso.gentry == true && perso.Energie >= 2 && perso.Influence >= 5 && ShanghaiChamberOfCommerce.RelationsInfluenceurs[perso] < 100)
            {
                ActionsManager.manager.RallyMerchants(perso, ShanghaiChamberOfCommerce, false);
            }
        }
        else if (i == 5)
        {
            // Branch 5 acts only once the municipality exists; the two identical checks allow up
            // to two bribes, each needing Argent 10 at the moment it is checked.
            if (JiangsuPartyAffairsCommittee.provisionalMunicipality == true)
            {
                if (perso.Argent >= 10 && perso.Energie > 0)
                {
                    ActionsManager.manager.BribeProvisionalGov(perso, GouvernementProvisoirShanghai, false);
                }

                if (perso.Argent >= 10 && perso.Energie > 0)
                {
                    ActionsManager.manager.BribeProvisionalGov(perso, GouvernementProvisoirShanghai, false);
                }
            }
        }

        // The tail below runs whatever the roll and after the branch, so its Energie guards see
        // whatever the earlier steps left.
        if(perso.Influence < 20 && perso.Energie > 0)
        {
            ActionsManager.manager.dazibao(perso, AssocDizaineSalutNat, false);
        }

        if (AssocDizaineSalutNat.RelationsInfluenceurs[perso] < 100 && perso.Energie > 0 )
        {
            ActionsManager.manager.ParticiperFedSalutNat(perso, AssocDizaineSalutNat, false);
        }

        if (AssocFedMarchandRue.RelationsInfluenceurs[perso] < 25 && perso.Energie > 0)
        {
            ActionsManager.manager.ecouterrevendications(perso, AssocFedMarchandRue, false);
        }

        // Influence under 100 makes this the broadest check, and as the last step it can use any
        // Energie that remains.
        if (perso.Influence < 100 && perso.Energie > 0)
        {
            ActionsManager.manager.dazibao(perso, AssocFedMarchandRue, false);
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
