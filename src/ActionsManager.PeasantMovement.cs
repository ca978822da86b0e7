/*
 * Applies the effects of nine district actions that a character (pj) takes for its faction. Each
 * method first spends the character's Energie and Partisans, Influence or Argent, then changes
 * that district's per-faction relations with workers, peasants, students, gentry or merchants and
 * sets the action's district flag. It calls SetAllRelationsWithFaction for each faction whose
 * relations changed. When dialogue is true it fills the shared dialogue panel with one choice
 * button (B) and rebuilds districtpanel. The map is refreshed either way, and when Photon is
 * connected the changed values go out by RPC.
 */
using UnityEngine;
using Photon.Pun;
using TMPro;
using System;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    #region CommunistActionsAndProvinceBonus

    /// <summary>
    /// Caps commodity prices in the district: costs 1 Energie and 15 Influence, cuts the drought
    /// countdown by 25 and trades gentry and merchant goodwill for worker and peasant goodwill.
    /// Returns an empty string; the result is in the shared state and UI.
    /// </summary>
    public string CommodityPricesCap(PnjManager pj,ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 1;
        pj.Influence -= 15;
        district.droughCountDown -= 25;
        district.CommodityPricesCap = true;
        // Net swing for pj.faction only: +10 workers and +10 peasants, -15 gentry and -15
        // merchants. No other faction's relations change.
        district.WorkersRelationsFactions[pj.faction] += 10;
        district.PeasantsRelationsFactions[pj.faction] += 10;
        district.GentryRelationsFactions[pj.faction] -= 15;
        district.MerchantsRelationsFactions[pj.faction] -= 15;
        // Called after all four group relations for pj.faction have changed, so it gets their
        // final values.
        district.SetAllRelationsWithFaction(pj.faction);
        // Revolt and catastrophe checks run after the drought countdown and relations changes, so
        // they use the new values.
        district.UpdateCheckRevolte(true);
        district.UpdateAllCatastrophes();
        // Only choice B is shown, so the player has a single button to close the result.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CommodityPricesCapDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CommodityPricesCapBtn", true);
        }
        // The map refresh sits outside the dialogue test, so a call with dialogue false still
        // updates the map.
        district.RefreshMapDisplay();
        if (dialogue)
        {
            // Rebuilding the economy action list and the district panel is UI work, so it only
            // happens with dialogue.
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }
        // The cap flag goes to Others because this client already holds it; Influence goes to All,
        // so every client, this one included, runs SetInfluencePJ with the new value.
        if (PhotonNetwork.IsConnected)
        {
            district.photonView.RPC("SetCommodityPricesCap", RpcTarget.Others, district.CommodityPricesCap);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }
        return res;

    }
        
    /// <summary>
    /// Sends food relief for 1 Energie and 10 Argent. The relief is stronger when the district has
    /// roads or railways. Refugee numbers are clamped at 0.
    /// </summary>
    public string SendReliefs(PnjManager pj, ProvinceSpots district,  bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 1;
        pj.Argent -= 10;
        district.foodreliefsent = true;

        // Roads or railways give the stronger relief: drought -25, plague -5, refugees -150, +5
        // workers and peasants. Otherwise the values are -10, -2, -75 and +1. Example: 100
        // refugees become 0 after the clamp with roads, and 25 without.
        if (district.Roads == true || district.Railways == true)
        {
            district.droughCountDown -= 25;
            district.WorkersRelationsFactions[pj.faction] += 5;
            district.PeasantsRelationsFactions[pj.faction] += 5;
            district.plagueCountDown -= 5;
            district.Refugees -= 150;
            // Refugees never go below 0, so subtracting more than remain leaves 0.
            if (district.Refugees < 0)
            {
                district.Refugees = 0;
            }

        }
        else
        {
            district.droughCountDown -= 10;
            district.WorkersRelationsFactions[pj.faction] += 1;
            district.PeasantsRelationsFactions[pj.faction] += 1;
            district.plagueCountDown -= 2;
            district.Refugees -= 75;
            if (district.Refugees < 0)
            {
                district.Refugees = 0;
            }
        }

        district.SetAllRelationsWithFaction(pj.faction);

        district.UpdateAllCatastrophes();



        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            // The text is chosen by the same road or railway test as the effects, so the message
            // matches the relief that was applied. One of two extra lines is then appended to it.
            if (district.Roads == true || district.Railways == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SendReliefsDoneMotorRoads", true);

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("AskForeignReliefDoneB", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SendReliefsDone", true);

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("AskForeignReliefDoneC", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SendReliefsBtn", true);


        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        // The countdowns and relations went out with UpdateAllCatastrophes and
        // SetAllRelationsWithFaction above; the relief flag and the refugees go out here.
        if (PhotonNetwork.IsConnected)
        {
            // Argent goes to All, so every client runs SetArgentPJ; the flag and the clamped
            // refugee count go only to Others.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setfoodreliefsent", RpcTarget.Others, district.foodreliefsent);
            district.photonView.RPC("SetRefugees", RpcTarget.Others, district.Refugees);
        }

        return res;

    }

    /// <summary>
    /// Opens a branch of the strike committee: costs 1 Energie and 10 Partisans and gives +20 with
    /// workers, students and merchants. The district's vitality drops by 5, while the committee
    /// association gains 5 vitality and 5 relation with pj.
    /// </summary>
    public string StrikeCommitteeBranch(PnjManager pj,ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 1;
        pj.Partisans -= 10;
        district.strikeCommitteeBranche = true;
        district.WorkersRelationsFactions[pj.faction] += 20;
        district.StudentsRelationsFactions[pj.faction] += 20;
        district.MerchantsRelationsFactions[pj.faction] += 20;

        // The vitality change goes through ChangeVitalite, not a direct field write like the other
        // values.
        district.ChangeVitalite(-5);
        district.SetAllRelationsWithFaction(pj.faction);
        // The committee is one shared association object reached through SetUpAssociations.setup,
        // so every branch opened from any district adds to the same vitality and relation.
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite += 5;
        SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj] += 5;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StrikeCommitteeBranchDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StrikeCommitteeBranchBtn", true);
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            // RelationsInfluenceurs is keyed by the character object on this client, but over the
            // network the relation is sent with pj.nom as the key.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pj.nom, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite);
            district.photonView.RPC("SetstrikeCommitteeBranche", RpcTarget.Others, true);

        }

        return res;

    }

    

    /// <summary>
    /// Spreads propaganda for 2 Energie and 5 Partisans. It builds a separate bonus for workers,
    /// peasants and students from the character's traits and the district. The propaganda can be
    /// rejected, which costs 2 with every group. If accepted, each bonus is added to its group's
    /// relation.
    /// </summary>
    public string PropagandaToMasses(PnjManager pj,ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 2;
        pj.Partisans -= 5;
        // Every bonus starts at 1, and each modifier below adds to it. Worked case: a charismatic
        // "ouvrier" unionist gets workers 1+3+2+3=9, peasants 1+3-1=3, students 1+3-1=3 before
        // district modifiers.
        int workersbonus = 1;
        int peasantsbonus = 1;
        int studentbonus = 1;
        bool correctlyreceived = true;
        bool strangersRefused = false;
        if(pj.charismatique == true)
        {
            workersbonus += 3;
            peasantsbonus += 3;
            studentbonus += 3;

        }
        // The social milieu strings are exact matches. A value other than the three tested here
        // adds nothing.
        if(pj.MilieuSocial == "ouvrier")
        {
            workersbonus += 2;
            peasantsbonus -= 1;
            studentbonus -= 1;
        }
        if (pj.MilieuSocial == "paysan")
        {
            workersbonus -= 1;
            peasantsbonus += 2;
            studentbonus -= 1;
        }
        if (pj.MilieuSocial == "lettre")
        {
            workersbonus -= 1;
            peasantsbonus -= 1;
            studentbonus += 2;
        }
        if (pj.fade == true)
        {
            workersbonus -= 1;
            peasantsbonus -= 1;
            studentbonus -= 1;
        }


        if (pj.peasantleader == true)
        {
            peasantsbonus += 3;
        }

        if (pj.unionist == true)
        {
            workersbonus += 3;
        }

        if (pj.theorist == true)
        {
            studentbonus += 3;
        }


        // Workers and peasants take -3 unless their relation with pj.faction lies between 21 and
        // 49. Very low relations and already high ones both cut the gain.
        if (district.WorkersRelationsFactions[pj.faction] <= 20 || district.WorkersRelationsFactions[pj.faction] >= 50 )
        {
            workersbonus -= 3;
        }
        if (district.PeasantsRelationsFactions[pj.faction] <= 20 || district.PeasantsRelationsFactions[pj.faction] >= 50)
        {
            peasantsbonus -= 3;
        }

        // These two steps test the peasants' relation but lower both the peasant and the worker
        // bonus. At 75 or more both apply, for -2 each, on top of the -3 above.
        if (district.PeasantsRelationsFactions[pj.faction] >= 60)
        {
            peasantsbonus -= 1;
            workersbonus -= 1;
            
        }
        if (district.PeasantsRelationsFactions[pj.faction] >= 75)
        {
            peasantsbonus -= 1;
            workersbonus -= 1;

        }
        // A different ethnicity or province lowers only the worker and peasant bonuses. Either one
        // sets strangersRefused, which later adds the stranger line to the text.
        if (pj.ethnie != district.ethnie)
        {
            workersbonus -= 2;
            peasantsbonus -= 2;
            strangersRefused = true;

        }
        if (pj.province != district.province)
        {
            workersbonus -= 1;
            peasantsbonus -= 1;
            strangersRefused = true;

        }

        // Low tradition (below 50) helps all three groups. Continuing the worked case in a
        // district where workers sit at 30, peasants at 55, same ethnicity but another province,
        // and tradition 40: workers 9-1+2=10, peasants 3-3-1+2=1, students 3+2=5.
        if (district.tradition <50)
        {
            workersbonus += 2;
            peasantsbonus += 2;
            studentbonus += 2;

        }


        if (district.Desert == true)
        {
            workersbonus -= 5;
            peasantsbonus -= 5;
            studentbonus -= 5;

        }

        
        if (district.MongolBanner == true)
        {
            workersbonus -= 1;
            peasantsbonus -= 1;
            studentbonus -= 1;
        }
        
        // A negative bonus becomes 1 for workers and peasants but 0 for students. A bonus of
        // exactly 0 is left as it is.
        if (workersbonus < 0)
        {
            workersbonus = 1;
        }

        
        if (peasantsbonus < 0)
        {
            peasantsbonus = 1;
        }

      


        if (studentbonus < 0)
        {
            studentbonus = 0;
        }


        // An enemy unit in the district always makes the propaganda fail, whatever happens below.
        if (district.TestIfEnemyUnit(pj.faction) == true )
        {
            correctlyreceived = false;

        }
        // The remaining failure checks apply only when pj.faction has no friendly unit there and
        // is not allied with the owner. Minutan then always fails, and strong owner gentry (75 or
        // more) or weak pj gentry (25 or less) gives a random chance to fail.
        if (district.TestIfFriendlyUnit(pj.faction)== false && district.owner.CheckAlliance(pj.faction) == false)
        {
            if (district.Minutan == true)
            {
                correctlyreceived = false;
            }
            if (district.GentryRelationsFactions[district.owner] >= 75 || district.GentryRelationsFactions[pj.faction] <= 25 )
            {
                // Random.Range with ints excludes the upper bound, so rd is 1 to 99 and rd < 10
                // fails on 9 of 99 rolls.
                int rd = UnityEngine.Random.Range(1, 100);
                if (rd < 10)
                {
                    correctlyreceived = false;

                }
            }
        }




        // Rejection costs 2 with all five groups, gentry and merchants included. The computed
        // bonuses are then discarded.
        if (correctlyreceived == false)
        {
            district.WorkersRelationsFactions[pj.faction] -= 2;
            district.StudentsRelationsFactions[pj.faction] -= 2;
            district.MerchantsRelationsFactions[pj.faction] -= 2;
            district.PeasantsRelationsFactions[pj.faction] -= 2;
            district.GentryRelationsFactions[pj.faction] -= 2;
        }
        else {
        district.PeasantsRelationsFactions[pj.faction] += peasantsbonus;
        district.WorkersRelationsFactions[pj.faction] += workersbonus;
        district.StudentsRelationsFactions[pj.faction] += studentbonus;
        }

        district.SetAllRelationsWithFaction(pj.faction);
       
       
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (correctlyreceived == false)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PropagandaToMassesDoneChased", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PropagandaToMassesBtnChased", true);
            }
            else
            {
                if (district.MongolBanner == true)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PropagandaToMassesMongolBannersDone", true);
                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PropagandaToMassesDone", true);
                }
                // The stranger line and the three bonus numbers appear only on success. The
                // numbers shown are the values after the clamp, the same ones added above.
                if(strangersRefused == true)
                {
                    TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                    text.text += I18n.DisplayText("PropagandaToMassesDoneseenasstranger", true);
                }
                TextMeshProUGUI text2 = DialoguesManager.manager.TextePrincipal;
                text2.text += I18n.DisplayText("PropagandaToMassesDonepeasant", true) + peasantsbonus.ToString(); 
                TextMeshProUGUI text3 = DialoguesManager.manager.TextePrincipal;
                text3.text += I18n.DisplayText("PropagandaToMassesDoneworkers", true) + workersbonus.ToString();
                TextMeshProUGUI text4 = DialoguesManager.manager.TextePrincipal;
                text4.text += I18n.DisplayText("PropagandaToMassesDonestudents", true) + studentbonus.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PropagandaToMassesBtn", true);
            }


        }
        
        // The report is added whether or not dialogue is on, so the outcome is recorded even
        // without the panel.
        if (correctlyreceived == false)
        {
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PropagandaToMassesRapportechec", true));
        }
        else
        {
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PropagandaToMassesRapport", true));
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            // Unlike the economy actions, these rebuild the masses action list.
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

        }

        return res;

    }

    /// <summary>
    /// Founds a peasant association for 4 Energie and 5 Influence. Peasants gain 20 if the faction
    /// has troops backed by an owner alliance there, or 5 otherwise. There is an optional +5 for
    /// the GMD.
    /// </summary>
    public string PeasantAssociation(PnjManager pj,ProvinceSpots district,bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 4;
        pj.Influence -= 5;
        bool havingTroops = false;
        bool GMDBonus = false;

        // Both tests must pass for the troop bonus: a friendly unit alone, or an alliance alone,
        // gives only +5.
        if (district.TestIfFriendlyUnit(pj.faction) == true && district.owner.CheckAlliance(pj.faction) == true)
        {
            havingTroops = true;
            district.PeasantsRelationsFactions[pj.faction] += 20;
        }
        else
        {
            district.PeasantsRelationsFactions[pj.faction] += 5;
        }


        // When the Communists recognise the Canton government and are allied with GMD, GMD also
        // gains 5 with the peasants. This same test and bonus appear in the clinic, conciliation
        // board and rural school actions.
        if(SetUpAssociations.setup.Communists.recognizedGovernment == SetUpAssociations.setup.CantonGovernment && SetUpAssociations.setup.Communists.CheckAlliance(GMD))
        {
            district.PeasantsRelationsFactions[SetUpAssociations.setup.GMD] += 5;
            GMDBonus = true;
        }



        district.peasantAssociation = true;
       
       

        district.SetAllRelationsWithFaction(pj.faction);

        

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (havingTroops == false)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantAssociationDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantAssociationBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantAssociationDoneTroups", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantAssociationBtn", true);
            }

            // The GMD line is appended to whichever main text was chosen, with or without troops.
            if (GMDBonus == true)
            {

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("PeasantAssociationDoneGMD", true);
            }
        }
         

        
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PeasantAssociationrapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        // Tradition is sent even though this method does not change it, so other clients receive
        // this client's current value.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            district.photonView.RPC("SetpeasantAssociation", RpcTarget.Others, true);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);


        }

        return res;

    }

    /// <summary>
    /// Opens a peasant clinic: costs 2 Energie and 5 Argent but gains 10 Influence. It lowers
    /// plague risk by 1 and tradition by 2, and gives +15 with peasants.
    /// </summary>
    public string PeasantClinique(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 2;
        pj.Argent -= 5;
        pj.Influence += 10;
        bool GMDBonus = false;

        if (SetUpAssociations.setup.Communists.recognizedGovernment == SetUpAssociations.setup.CantonGovernment && SetUpAssociations.setup.Communists.CheckAlliance(GMD))
        {
            district.PeasantsRelationsFactions[SetUpAssociations.setup.GMD] += 5;
            GMDBonus = true;
        }
        district.plagueRisk -= 1;
        district.tradition -= 2;
        district.PeasantsRelationsFactions[pj.faction] += 15;
        // Tradition is clamped at 0. Example: tradition 1 minus 2 gives -1, which becomes 0.
        if (district.tradition < 0)
        {
            district.tradition = 0;
        }

        district.peasantclinic = true;



        district.SetAllRelationsWithFaction(pj.faction);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            


            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantCliniqueDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantCliniqueBtn", true);
            if (GMDBonus == true)
            {

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("PeasantAssociationDoneGMD", true);
            }
        }

    
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PeasantCliniquerapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Influence and Argent go to All. The district's vitality, plague risk, flag and
            // tradition go to Others, since this client already holds them.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("SetVitalite", RpcTarget.Others, district.vitalite);
            district.photonView.RPC("SetplagueRisk", RpcTarget.Others, district.plagueRisk);
            district.photonView.RPC("Setpeasantclinic", RpcTarget.Others, district.peasantclinic);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);


        }

        return res;

    }

    /// <summary>
    /// Sets up a conciliation board: costs 2 Energie and 5 Partisans, gains 10 Influence and lowers
    /// tradition by 2. Every other faction loses 5 with the peasants, while pj.faction gains 15.
    /// </summary>
    public string ConciliationBoard(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 2;
        pj.Partisans -= 5;
        pj.Influence += 10;
        bool GMDBonus = false;

        if (SetUpAssociations.setup.Communists.recognizedGovernment == SetUpAssociations.setup.CantonGovernment && SetUpAssociations.setup.Communists.CheckAlliance(GMD))
        {
            district.PeasantsRelationsFactions[SetUpAssociations.setup.GMD] += 5;
            GMDBonus = true;
        }

        district.tradition -= 2;
        // Factions with no entry in the peasants dictionary are skipped, so the decrement never
        // reads a missing key. Each affected faction gets its own SetAllRelationsWithFaction call
        // right after its change.
        foreach (FactionManager x in ListManager.manager.GetListFactions())
        {
            if(x != pj.faction && district.PeasantsRelationsFactions.ContainsKey(x))
            {
                district.PeasantsRelationsFactions[x] -= 5;
                district.SetAllRelationsWithFaction(x);

            }
           
        }
        // pj.faction's +15 comes after the loop. Example: a rival at 40 drops to 35 while
        // pj.faction at 40 rises to 55, a gap of 20.
        district.PeasantsRelationsFactions[pj.faction] += 15;
        if (district.tradition < 0)
        {
            district.tradition = 0;
        }

        district.peasantconciliation = true;



        district.SetAllRelationsWithFaction(pj.faction);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ConciliationBoardDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ConciliationBoardBtn", true);
            if (GMDBonus == true)
            {

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("PeasantAssociationDoneGMD", true);
            }
        }

      
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("ConciliationBoardrapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            district.photonView.RPC("SetVitalite", RpcTarget.Others, district.vitalite);
            district.photonView.RPC("Setpeasantconciliation", RpcTarget.Others, district.peasantconciliation);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);


        }

        return res;

    }

    /// <summary>
    /// Opens a rural school: costs 2 Energie and 5 Partisans, gains 10 Influence and lowers
    /// tradition by 5. Other factions lose 5 with the peasants, and the gentry lose 5 with
    /// pj.faction and, if different, with the owner.
    /// </summary>
    public string ruralSchool(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string res = "";
        pj.Energie -= 2;
        pj.Partisans -= 5;
        pj.Influence += 10;
        bool GMDBonus = false;

        if (SetUpAssociations.setup.Communists.recognizedGovernment == SetUpAssociations.setup.CantonGovernment && SetUpAssociations.setup.Communists.CheckAlliance(GMD))
        {
            district.PeasantsRelationsFactions[SetUpAssociations.setup.GMD] += 5;
            GMDBonus = true;
        }

        district.tradition -= 5;
        foreach (FactionManager x in ListManager.manager.GetListFactions())
        {
            if (x != pj.faction && district.PeasantsRelationsFactions.ContainsKey(x))
            {
                district.PeasantsRelationsFactions[x] -= 5;
                district.SetAllRelationsWithFaction(x);

            }
            // Factions with no peasants entry are only logged, not changed.
            if (!district.PeasantsRelationsFactions.ContainsKey(x))
            {
                Debug.Log("******************************=========>" + x);
            }
        }
        district.PeasantsRelationsFactions[pj.faction] += 5;
        district.GentryRelationsFactions[pj.faction] -= 5;
        // The owner's gentry penalty applies only when the owner is another faction, so pj.faction
        // is not charged -5 twice when it owns the district.
        if(district.owner != pj.faction)
        {
            district.GentryRelationsFactions[district.owner] -= 5;
        }
        if (district.tradition < 0)
        {
            district.tradition = 0;
        }

        district.peasantruralschool = true;



        // The owner is refreshed too, because its gentry relation may have changed; when the owner
        // is pj.faction this repeats the previous call.
        district.SetAllRelationsWithFaction(pj.faction);
        district.SetAllRelationsWithFaction(district.owner);


        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ruralSchoolDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ruralSchoolBtn", true);
            if (GMDBonus == true)
            {

                TextMeshProUGUI text = DialoguesManager.manager.TextePrincipal;
                text.text += I18n.DisplayText("PeasantAssociationDoneGMD", true);
            }
        }

        
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("ruralSchoolrapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            district.photonView.RPC("SetVitalite", RpcTarget.Others, district.vitalite);
            district.photonView.RPC("Setpeasantruralschool", RpcTarget.Others, district.peasantruralschool);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);


        }

        return res;

    }


    /// <summary>
    /// Runs a peasant training institute: costs 1 Energie and 5 Influence, gains 5 Partisans and
    /// gives +5 with the peasants.
    /// </summary>
    public string PeasantTrainingInstitute(PnjManager pj, ProvinceSpots district, bool dialogue = true)

    {
        string res = "";
        pj.Energie -= 1;
        pj.Influence -= 5;
        pj.Partisans += 5;
        district.PeasantsRelationsFactions[pj.faction] += 5;

        if (district.tradition < 0)
        {
            district.tradition = 0;
        }
        
        district.SetAllRelationsWithFaction(pj.faction);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;



            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantTrainingInstituteDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantTrainingInstituteBtn", true);
        }

        
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PeasantTrainingInstituterapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Partisans and Influence go to All, and the current tradition goes to Others.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);


        }

        return res;

    }
    #endregion
}
