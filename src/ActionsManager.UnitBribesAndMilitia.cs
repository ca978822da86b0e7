/*
 * Applies four actions that a character (PnjManager) can take toward a fighting unit
 * (UniteCombattante). Two bribes lower the unit's loyalty and raise its relation with the
 * character's faction, a militia recruitment adds men drawn from the unit's parent association,
 * and a salute raises loyalty. Each method spends the character's Energie first, computes its
 * effect from unit and character fields, and writes the result onto the unit. When dialogue is
 * true, it also fills the shared DialoguesManager text, background and choice buttons with
 * localized I18n strings. When PhotonNetwork is connected, the changed values go to the master
 * client by RPC, and every method returns the empty resultat string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using ExitGames.Client.Photon.StructWrapping;
using Photon.Pun;
using Photon.Realtime;
using System.Linq;
using System;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{



    //-------------------------------------------------------------------------------------------------------
    //Bribe with honor
    //-------------------------------------------------------------------------------------------------------

    public string BribeWithHonor(PnjManager pj, UniteCombattante unit, bool dialogue = true) //Association
    {
        // Costs 1 Energie and 25 Influence, then builds two scores that both start at 1.
        // lossOfLoyalty is subtracted from unit.loyaute, and addedRelationsLevel is added to the
        // unit's relation with pj.faction. Morale, origin, size, traits and special unit flags
        // shift both scores before they are clamped and applied.
        string resultat = "";
        pj.Energie -= 1;

        // Influence is spent before the Influence >= 100 test further down, so that bonus reads
        // the value left after this cost. For example, 120 Influence drops to 95 and earns no
        // bonus.
        pj.Influence -= 25;

        int lossOfLoyalty = 1;
        int addedRelationsLevel = 1;

        // The morale bands are exclusive, so only the first matching bound applies: moral 1 adds 4
        // loss and 2 relations, and nothing from the bands above. Morale above 3 takes none of
        // these additions.
        if (unit.moral <= 0) //Near mutiny
        {
            lossOfLoyalty += 6;
            addedRelationsLevel += 3;
        }
        else if (unit.moral <= 1) //Very low
        {
            lossOfLoyalty += 4;
            addedRelationsLevel += 2;
        }
        else if (unit.moral <= 2) //Low
        {
            lossOfLoyalty += 2;
            addedRelationsLevel += 1;
        }
        else if (unit.moral <= 3) //Mediocre
        {
            lossOfLoyalty += 1;
        }


        // This chain starts at 4, so it never stacks with the low bands. Moral 3 gets neither a
        // reduction here nor more than +1 above; 4 and 5 subtract 1, and 6 or more subtract 5.
        if (unit.moral >= 6) //high morale
        {
            lossOfLoyalty -= 5;
        }
        else if (unit.moral >= 4) //good morale
        {
            lossOfLoyalty -= 1;
        }



        // Being in the unit's origin province and having a character from that origin are separate
        // tests, so both can apply and add +5 to each score.
        if (unit.origine == unit.province) //Home province
        {
            lossOfLoyalty += 3;
            addedRelationsLevel += 3;
        }

        if (pj.province == unit.origine)
        {
            lossOfLoyalty += 2;
            addedRelationsLevel += 2;
        }


        // Size bands: 1000 men or fewer add 3 to both scores, 6000 to 9999 subtract 1, and 10000
        // or more subtract 3. Units of 1001 to 5999 are unaffected.
        if (unit.manpower <= 1000) //Small unit
        {
            lossOfLoyalty += 3;
            addedRelationsLevel += 3;
        }

        if (unit.manpower >= 10000) //Big unit
        {
            lossOfLoyalty -= 3;
            addedRelationsLevel -= 3;
        }
        else if (unit.manpower >= 6000) //Fairly big unit
        {
            lossOfLoyalty -= 1;
            addedRelationsLevel -= 1;
        }

        if (unit.Bandits)
        {
            lossOfLoyalty += 3;
        }

        if (unit.qualite >= 2)
        {
            lossOfLoyalty -= 2;
            addedRelationsLevel -= 2;
        }

        if (unit.RedGuards)
        {
            lossOfLoyalty -= 3;
            addedRelationsLevel -= 3;
        }

        if (unit.Outflanked || unit.Isolee)
        {
            lossOfLoyalty += 2;
        }

        if (pj.fourbe)
        {
            lossOfLoyalty += 3;
        }

        if (pj.charismatique)
        {
            addedRelationsLevel += 3;
        }

        if (pj.sociable)
        {
            addedRelationsLevel += 1;
        }

        if (pj.Influence >= 100) //have a lot of influence
        {
            addedRelationsLevel += 3;
        }

        // This reads loyalty before this call's loss is applied, so a unit already at zero or
        // below gets +5 relations.
        if (unit.loyaute <= 0) //Mutiny
        {
            addedRelationsLevel += 5;
        }

        if (unit.ChristianSoldiers && pj.Spiritualite != "chretienne")
        {
            addedRelationsLevel -= 5;
            lossOfLoyalty -= 5;
        }

        // The ethnie test is an exact, case-sensitive string comparison against four values. Any
        // other value gets the -5 on both scores.
        if (unit.MuslimSoldiers && pj.ethnie != "hui" && pj.ethnie != "tatar" && pj.ethnie != "ouighour" && pj.ethnie != "Kazakh")
        {
            addedRelationsLevel -= 5;
            lossOfLoyalty -= 5;
        }

        // Before this penalty, loss can reach at most 23 and relations at most 24. After the -25,
        // the clamps below therefore always give loss 0 and a relations gain of 1 for these
        // factions.
        if (unit.WhiteRussian)
        {
            if (pj.faction == SetUpAssociations.setup.Communists || pj.faction == SetUpAssociations.setup.GMD || pj.faction == SetUpAssociations.setup.URSS || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
            {
                addedRelationsLevel -= 25;
                lossOfLoyalty -= 25;
            }
        }

        if (unit.PartyAffairsSection)
        {
            addedRelationsLevel -= 3;
            lossOfLoyalty -= 3;
        }

        if (unit.Imams)
        {
            addedRelationsLevel -= 3;
            lossOfLoyalty -= 3;
        }

        // The clamps mean a bribe never raises loyalty and always adds at least 1 relation.
        // Example: a 6000-man crack unit at moral 4 gives 1-1-1-2 = -3 loss, clamped to 0, and
        // 1-1-2 = -2 relations, raised to 1.
        if (lossOfLoyalty < 0)
            lossOfLoyalty = 0;

        if(addedRelationsLevel < 1)
            addedRelationsLevel = 1;

        // The clamped scores are applied here, and the dialogue later reports these same clamped
        // numbers. The results are then floored at 0, with no upper cap in this method.
        unit.loyaute -= lossOfLoyalty;
        unit.RelationsFactions[pj.faction] += addedRelationsLevel;

        if (unit.loyaute < 0)
        {
            unit.loyaute = 0;
        }

        if (unit.RelationsFactions[pj.faction] < 0)
        {
            unit.RelationsFactions[pj.faction] = 0;
        }

        // The report is matched by its localized text, so repeated bribes add EnemyAgents to the
        // unit only once.
        if (!unit.ListeRapports.Contains(I18n.DisplayText("EnemyAgents")))
        {
            unit.AddRapport(I18n.DisplayText("EnemyAgents"));
        }

        // Choice C is offered only for outflanked or isolated units, the same condition that
        // appends the BribeOutflankedOrIsolated text below.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            if(unit.Outflanked || unit.Isolee)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
            }
        }

        // The message is built by appending localized fragments in a fixed order. The morale lines
        // use thresholds 2 and 5 rather than the scoring bands, so moral 3 and 4 add no morale
        // line.
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BribeWithHonorDone");

            if (unit.PartyAffairsSection)  //Party Affairs Section
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDonePartyAffairsSection");
            }

            if (unit.Bandits)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorBandits");
            }

            if (unit.moral <= 2) //low morale
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneLowMoral");
            }

            if (unit.moral >= 5)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneHighMoral");
            }


            if (unit.origine == unit.province) //Home province
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneHomeProvince");
            }

            if (pj.province == unit.origine)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneFellowProvince");
            }

            // The crack-army and huge-army lines are exclusive. A crack unit that is not Bandits
            // gets the crack line even at 10000 men or more, while a crack Bandits unit can still
            // get the huge-army line.
            if (unit.qualite >= 2 && !unit.Bandits)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeCrackArmy");
            }
            else if (unit.manpower >= 10000)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeHugeArmy");
            }

            if (unit.Outflanked || unit.Isolee)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeOutflankedOrIsolated");
            }

            // These show the clamped deltas computed above, not the unit's loyalty or relation
            // totals.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyLoyaltyChange") + lossOfLoyalty.ToString();
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyFactionRelationShipChange") + addedRelationsLevel.ToString();
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyFinalWords");


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BribeArmyBtn");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("BribeArmyBtnC");
        }



        // The new relation, loyalty and Influence are sent as absolute values after clamping, not
        // as deltas. This happens after the local changes so the master client receives the final
        // numbers.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.MasterClient, pj.faction.nom, unit.RelationsFactions[pj.faction]);
            unit.photonView.RPC("SetLoyalty", RpcTarget.MasterClient, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
        }


        // The army panel is redrawn only with the dialogue, so silent calls leave it showing the
        // old values.
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        return resultat;
    }


    public string BribeWithMoney(PnjManager pj, UniteCombattante unit, bool dialogue = true) //Association
    {
        // Follows the same steps as BribeWithHonor but costs 25 Argent instead of Influence. Its
        // weights differ: larger size and Bandits penalties, a doubled fourbe loss, and bigger
        // trait bonuses. It adds empathique, bandit-to-bandit and diplomat bonuses and has no
        // Muslim or White Russian checks.
        string resultat = "";
        pj.Energie -= 1;

        pj.Argent -= 25;

        int lossOfLoyalty = 1;
        int addedRelationsLevel = 1;

        if (unit.moral <= 0) //Near mutiny
        {
            lossOfLoyalty += 6;
            addedRelationsLevel += 3;
        }
        else if (unit.moral <= 1) //Very low
        {
            lossOfLoyalty += 4;
            addedRelationsLevel += 2;
        }
        else if (unit.moral <= 2) //Low
        {
            lossOfLoyalty += 2;
            addedRelationsLevel += 1;
        }
        else if (unit.moral <= 3) //Mediocre
        {
            lossOfLoyalty += 1;
        }


        if (unit.moral >= 6) //high morale
        {
            lossOfLoyalty -= 5;
        }
        else if (unit.moral >= 4) //good morale
        {
            lossOfLoyalty -= 1;
        }



        if (unit.origine == unit.province) //Home province
        {
            lossOfLoyalty += 3;
            addedRelationsLevel += 3;
        }

        if (pj.province == unit.origine)
        {
            lossOfLoyalty += 2;
            addedRelationsLevel += 2;
        }


        if (unit.manpower <= 1000) //Small unit
        {
            lossOfLoyalty += 3;
            addedRelationsLevel += 3;
        }

        // The size reductions are larger than in the honor bribe: 10000 or more men subtract 5
        // from both scores, and 6000 to 9999 subtract 3.
        if (unit.manpower >= 10000) //Big unit
        {
            lossOfLoyalty -= 5;
            addedRelationsLevel -= 5;
        }
        else if (unit.manpower >= 6000) //Fairly big unit
        {
            lossOfLoyalty -= 3;
            addedRelationsLevel -= 3;
        }

        if (unit.Bandits)
        {
            lossOfLoyalty += 6;
        }

        if (unit.qualite >= 2)
        {
            lossOfLoyalty -= 2;
            addedRelationsLevel -= 2;
        }

        if (unit.RedGuards)
        {
            lossOfLoyalty -= 3;
            addedRelationsLevel -= 3;
        }

        if (unit.Outflanked || unit.Isolee)
        {
            lossOfLoyalty += 2;
        }

        // A fourbe character costs the unit 6 loyalty here, against 3 in the honor bribe.
        if (pj.fourbe)
        {
            lossOfLoyalty += 6;
        }

        if (pj.charismatique)
        {
            addedRelationsLevel += 5;
        }

        if (pj.sociable)
        {
            addedRelationsLevel += 3;
        }

        if (pj.empathique)
        {
            addedRelationsLevel += 3;
        }

        // This bribe does not spend Influence, so the threshold reads the character's current
        // value.
        if (pj.Influence >= 100) //have a lot of influence
        {
            addedRelationsLevel += 3;
        }

        // The +5 applies only when both the unit and the character are bandits.
        if (unit.Bandits && pj.bandit)
        {
            addedRelationsLevel += 5;
        }

        if (pj.diplomat)
        {
            addedRelationsLevel += 10;
        }

        if (unit.loyaute <= 0) //Mutiny
        {
            addedRelationsLevel += 5;
        }

        if (unit.PartyAffairsSection)
        {
            addedRelationsLevel -= 3;
            lossOfLoyalty -= 3;
        }

        if (unit.Imams)
        {
            addedRelationsLevel -= 3;
            lossOfLoyalty -= 3;
        }

        if (unit.ChristianSoldiers && pj.Spiritualite != "chretienne")
        {
            addedRelationsLevel -= 5;
            lossOfLoyalty -= 5;
        }

        // Example: a diplomat bribing a 10000-man unit at moral 6, with no other modifiers, gives
        // loss 1-5-5 = -9, clamped to 0, and relations 1-5+10 = 6.
        if (lossOfLoyalty < 0)
            lossOfLoyalty = 0;

        if (addedRelationsLevel < 1)
            addedRelationsLevel = 1;


        // Loyalty is reduced whether or not the faction has a relation entry.
        unit.loyaute -= lossOfLoyalty;

        // The relation changes only when pj.faction already has an entry. The zero floor on
        // loyalty sits inside this branch, so it applies only in that case too.
        if (unit.RelationsFactions.ContainsKey(pj.faction))
        {
            unit.RelationsFactions[pj.faction] += addedRelationsLevel;

            if (unit.loyaute < 0)
            {
                unit.loyaute = 0;
            }

            if (unit.RelationsFactions[pj.faction] < 0)
            {
                unit.RelationsFactions[pj.faction] = 0;
            }
        }


        if (!unit.ListeRapports.Contains(I18n.DisplayText("EnemyAgents")))
        {
            unit.AddRapport(I18n.DisplayText("EnemyAgents"));
        }


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            if (unit.Outflanked || unit.Isolee)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
            }
        }

        if (dialogue)
        {
            // This reuses the honor bribe's intro and most of its fragments; only the Bandits line
            // uses a money-specific key.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BribeWithHonorDone");

            if (unit.PartyAffairsSection)  //Party Affairs Section
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDonePartyAffairsSection");
            }

            if (unit.Bandits)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithMoneyBandits");
            }

            if (unit.moral <= 2) //low morale
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneLowMoral");
            }

            if (unit.moral >= 5)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneHighMoral");
            }


            if (unit.origine == unit.province) //Home province
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneHomeProvince");
            }

            if (pj.province == unit.origine)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeWithHonorDoneFellowProvince");
            }

            if (unit.qualite >= 2 && !unit.Bandits)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeCrackArmy");
            }
            else if (unit.manpower >= 10000)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeHugeArmy");
            }

            if (unit.Outflanked || unit.Isolee)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeOutflankedOrIsolated");
            }

            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyLoyaltyChange") + lossOfLoyalty.ToString();
            // Here the relation gain is shown with a leading plus sign.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyFactionRelationShipChange") + " +" + addedRelationsLevel.ToString();
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("BribeArmyFinalWords");


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BribeArmyBtn");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("BribeArmyBtnC");
        }



        if (PhotonNetwork.IsConnected)
        {
            // Relations are sent only when the faction already has an entry.
            if (unit.RelationsFactions.ContainsKey(pj.faction))
                unit.photonView.RPC("SetRelationsFaction", RpcTarget.MasterClient, pj.faction.nom, unit.RelationsFactions[pj.faction]);
            unit.photonView.RPC("SetLoyalty", RpcTarget.MasterClient, unit.loyaute);
            // Argent, the stat this bribe spends, is sent back instead of Influence.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.MasterClient, pj.Argent);
        }


        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        return resultat;
    }




    //-------------------------------------------------------------------------------------------------------
    //Recruit Militia
    //-------------------------------------------------------------------------------------------------------

    public string RecruitUprisingMilitia(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        // Costs 2 Energie and adds recruits to unit.manpower. The count starts at the parent
        // association's vitalite and is scaled by traits, by the character's relation with the
        // association, and by Green Gang ties for Communists. It is then capped for units of 600
        // men or more.
        string resultat = "";
        pj.Energie -= 2;

        UnityEngine.Debug.Log("<color=green>"+ unit + "</color>   Parent=" + unit.ParentAssociation);
        int RecruitedMen = unit.ParentAssociation.vitalite;


        if(pj.charismatique) //with traits & relations
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 1.25f);
        }

        if(pj.pragmatique)
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 1.1f);
        }

        // Officer and unionist share one 1.1 factor, so having both traits does not apply it
        // twice.
        if(pj.officer || pj.unionist)
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 1.1f);
        }

        
        // The relation bands are exclusive and only cut the count; a relation above 75 keeps it
        // whole. Example: 55 men at relation 40 become ceil(27.5) = 28.
        if(unit.ParentAssociation.RelationsInfluenceurs[pj] <= 25)
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.25f);
        }
        else if(unit.ParentAssociation.RelationsInfluenceurs[pj] <= 50)
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.5f);
        }
        else if(unit.ParentAssociation.RelationsInfluenceurs[pj] <= 75)
        {
            RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.75f);
        }


        // For Communists whose association lacks CCPswornBrothers, the highest BandeVerte relation
        // cuts the count. At 75 or more they keep a quarter, at 50 half, and at 25 three quarters.
        if(pj.faction == Communists && !unit.ParentAssociation.CCPswornBrothers)
        {
            if(unit.ParentAssociation.GetFactionMaxRelation(BandeVerte) >= 75)
            {
                RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.25f);
            }
            else if(unit.ParentAssociation.GetFactionMaxRelation(BandeVerte) >= 50)
            {
                RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.5f);
            }
            else if(unit.ParentAssociation.GetFactionMaxRelation(BandeVerte) >= 25)
            {
                RecruitedMen = (int)Mathf.Ceil(RecruitedMen * 0.75f);
            }
        }


        // Units of 600 men or more are capped. During a strike or soviet, with vitalite above 50
        // and fewer than 1000 men, the count is limited to a random 20 to 49 (the int Random.Range
        // excludes its maximum).
        if(unit.manpower >= 600)
        {
            if((unit.ParentAssociation.enGreve || unit.ParentAssociation.SovietCreated) && unit.ParentAssociation.vitalite > 50 && unit.manpower < 1000)
            {
                int nb = UnityEngine.Random.Range(20, 50);
                if(RecruitedMen > nb)
                {
                    RecruitedMen = nb;
                }
            }
            else
            {
                // Otherwise the count is replaced outright by 1 to 4, which can even raise it when
                // scaling had brought it to 0.
                RecruitedMen = UnityEngine.Random.Range(1, 5);
            }

        }



        // The quality checks compare against manpower before recruits are added at the end.
        // Recruiting more than the current strength costs 2 morale, all training and one quality
        // level. More than a quarter costs 1 morale and all training, and morale is floored at 1,
        // not 0.
        if(RecruitedMen > unit.manpower)
        {
            unit.moral -= 2;
            if(unit.moral < 1)
            {
                unit.moral = 1;
            }

            unit.entrainement = 0;
            unit.qualite--;
            if(unit.qualite < 0)
            {
                unit.qualite = 0;
            }
        }
        else if(RecruitedMen > (int)(unit.manpower*0.25))
        {
            unit.moral -= 1;
            if(unit.moral < 1)
            {
                unit.moral = 1;
            }

            unit.entrainement = 0;
        }


        
        if(dialogue)
        {
            // This dialogue shows a worker interlocutor with its tooltip, unlike the bribes, which
            // hide the interlocutor.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = Worker;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("worker");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("worker", "bio_worker");

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }


        if(dialogue)
        {
            

            // Manpower 600 is checked first, so a capped unit always gets the Max text whatever
            // the count. Otherwise 25 or fewer recruits is poor, 26 to 75 is medium, and more is
            // high.
            if (unit.manpower >= 600)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitUprisingMilitiaDoneMax");
            }
            else if (RecruitedMen <= 25)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitUprisingMilitiaDonePoor");
            }
            else if (RecruitedMen <= 75)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitUprisingMilitiaDoneMedium");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitUprisingMilitiaDoneHigh");
            }

            // This uses the same condition as the reduction above, at its lowest band, so the
            // Green Gang line appears whenever any cut was applied.
            if(pj.faction == Communists && !unit.ParentAssociation.CCPswornBrothers && unit.ParentAssociation.GetFactionMaxRelation(BandeVerte) >= 25)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitUprisingMilitiaMenGreenGang");
            }


            // These repeat the penalty comparisons and still see the old manpower, because the
            // addition comes only after the dialogue.
            if (RecruitedMen > unit.manpower)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitUprisingMilitiaLostOfQuality2");
            }
            else if (RecruitedMen > (int)(unit.manpower *0.25))
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitUprisingMilitiaLostOfQuality");
            }

            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitUprisingMilitiaMen") + RecruitedMen.ToString();

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitUprisingMilitiaBtnB");
        }


        // Manpower is raised only here, after every check and message that needs the
        // pre-recruitment value.
        unit.manpower += RecruitedMen;


        if (PhotonNetwork.IsConnected)
        {
            // All four stats are sent even when no penalty applied, as absolute values after the
            // manpower increase.
            unit.photonView.RPC("SetMoral", RpcTarget.MasterClient, unit.moral);
            unit.photonView.RPC("SetQualite", RpcTarget.MasterClient, unit.qualite);
            unit.photonView.RPC("SetManpower", RpcTarget.MasterClient, unit.manpower);
            unit.photonView.RPC("SetEntrainement", RpcTarget.MasterClient, unit.entrainement);
        }


        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }

        return resultat;
    }




    //-------------------------------------------------------------------------------------------------------
    //Take the Salute
    //-------------------------------------------------------------------------------------------------------


    public string TaketheSalute(PnjManager pj, UniteCombattante unit, bool dialogue = true) //Association
    {
        // Costs 2 Energie in both outcomes. A unit with moral 3 or less gains nothing and instead
        // opens a three-choice conversation; otherwise loyalty rises by 10, capped at 100.
        string resultat = "";
        pj.Energie -= 2;

        if (unit.moral <= 3) //Demand other actions
        {
            if (dialogue)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
                DialoguesActions.conv.ObjetChoixA.SetActive(true);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);

                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                // Choice C is shown only in the ShanghaiUprising scenario, although its text,
                // tooltip and node code below are set in every scenario.
                if (GameSetUp.setup.scenario == "ShanghaiUprising")
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TaketheSaluteDoneBadDiscipline");
                DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("TaketheSaluteDoneBadDisciplineBtnA");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TaketheSaluteDoneBadDisciplineBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("TaketheSaluteDoneBadDisciplineBtnC");

                DialoguesManager.manager.SetInfobulleA("TaketheSaluteDoneBadDisciplineBtnAInfobulle", true);
                DialoguesManager.manager.SetInfobulleB("TaketheSaluteDoneBadDisciplineBtnBInfobulle", true);
                DialoguesManager.manager.SetInfobulleC("TaketheSaluteDoneBadDisciplineBtnCInfobulle", true);


                // Each choice gets its own node code, while the success path below points choice B
                // at "fin".
                DialoguesManager.manager.codeNoeudConversationA = "TaketheSaluteDoneBadDisciplineA";
                DialoguesManager.manager.codeNoeudConversationB = "TaketheSaluteDoneBadDisciplineB";
                DialoguesManager.manager.codeNoeudConversationC = "TaketheSaluteDoneBadDisciplineC";
            }
        }
        else //+10 loyalty
        {
            // Example: loyalty 95 becomes 105 and is cut back to 100.
            unit.loyaute += 10;
            if(unit.loyaute > 100)
            {
                unit.loyaute = 100;
            }

            if (dialogue)
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TaketheSaluteDoneGoodDiscipline");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TaketheSaluteDoneBadDisciplineBBtn");

                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
        }


        if (PhotonNetwork.IsConnected)
        {
            // Loyalty is sent on both paths, including the bad-discipline one where it did not
            // change.
            unit.photonView.RPC("SetLoyalty", RpcTarget.MasterClient, unit.loyaute);
        }

        // The panel is refreshed only on the success path, the only path that changes loyalty.
        if (dialogue && unit.moral > 3)
        {
            armypanel.RefreshDetails(unit);
        }

        return resultat;
    }



}
