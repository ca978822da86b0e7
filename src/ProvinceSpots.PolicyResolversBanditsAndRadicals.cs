/*
 * Computes the per-turn progress amount for a set of provincial policies, and resolves bandit and
 * radical activity for one province spot. Each Resolve_ policy method starts from a base value and
 * adjusts it by the spot's flags, revenues, and its promoter's traits. It then rebuilds that
 * policy's rich-text report around the amount and returns the amount. Several of these methods
 * also add the report and, when online, send the stored progression field and the report to the
 * other Photon clients. ResolveBandits moves the Bandits count up and down, may spawn bandit or
 * defensive units, and syncs the count. ResolveRadicals rolls random political events that depend
 * on turn, region, owner and relations with URSS.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Photon.Pun;
using Photon.Realtime;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Returns an Arsenal2 progress amount from 1 to 6. The base is 1, with one point each for
    /// railways or a major port, mines revenue over 15, industry over 25, industry over 50 and an
    /// officer promoter. Industry of 60 passes both industry checks and gives 2 points. For
    /// example, railways, mines 20 and industry 60 without a promoter give 1+1+1+1+1 = 5.
    /// </summary>
    public int Resolve_Arsenal2()
    {

        int result = 1;




        if (Railways || PortMajeur)
        {
            result++;
        }


        if (Base_revenusMines > 15)
        {
            result++;
        }

        if (Base_revenusIndustrie > 25)
        {
            result++;
        }

        if (Base_revenusIndustrie > 50)
        {
            result++;
        }

        // The promoter's name line is appended to rapport_DevelopperArsenal, a separate report
        // field, so it does not appear in the Arsenal2 report built below.
        if (promoteur_DevelopperArsenal != null && promoteur_DevelopperArsenal.officer)
        {
            result++;
            rapport_DevelopperArsenal += I18n.DisplayText(promoteur_DevelopperArsenal.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
        }




        
        // Assignment rather than += starts the report fresh on every call, so text from earlier
        // turns does not pile up.
        rapport_Arsenal2 = "<color=yellow>" + I18n.DisplayText("Arsenal2") + "</color>\n";
        
        rapport_Arsenal2 += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_Arsenal2);


        // Offline, nothing is sent. The progression value sent is the stored field as it stands,
        // because this method never changes it.
        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_Arsenal2", RpcTarget.Others, progression_Arsenal2);
            photonView.RPC("Setrapport_Arsenal2", RpcTarget.Others, rapport_Arsenal2);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_Arsenal2);

        }



        return result;




    }



    /// <summary>
    /// Same scheme as Resolve_Arsenal2, but it has no industry-over-25 step and needs mines over
    /// 25. The amount ranges from 1 to 5.
    /// </summary>
    public int Resolve_Arsenal3()
    {

        int result = 1;




        if (Railways || PortMajeur)
        {
            result++;
        }


        if (Base_revenusMines > 25)
        {
            result++;
        }

       

        if (Base_revenusIndustrie > 50)
        {
            result++;
        }

        if (promoteur_DevelopperArsenal != null && promoteur_DevelopperArsenal.officer)
        {
            result++;
            rapport_DevelopperArsenal += I18n.DisplayText(promoteur_DevelopperArsenal.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
        }




        
        rapport_Arsenal3 = "<color=yellow>" + I18n.DisplayText("Arsenal3") + "</color>\n";
        
        rapport_Arsenal3 += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_Arsenal3);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_Arsenal3", RpcTarget.Others, progression_Arsenal3);
            photonView.RPC("Setrapport_Arsenal3", RpcTarget.Others, rapport_Arsenal3);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_Arsenal3);

        }



        return result;




    }



    /// <summary>
    /// Returns 5, or 1 when the promoter is a bandit or a gamgman. A null promoter keeps the full
    /// 5, and no trait raises the amount above 5.
    /// </summary>
    public int Resolve_ReformeJustice()
    {

        int result = 5;
        rapport_ReformeJustice = "<color=yellow>" + I18n.DisplayText("ReformeJustice") + "</color>\n";

        if (promoteur_ReformeJustice != null)
        {
            if (promoteur_ReformeJustice.bandit || promoteur_ReformeJustice.gamgman)
            {
                result -= 4;
                // The mocking text follows the promoter's name only in the penalised case.
                rapport_ReformeJustice += " " + I18n.DisplayText(promoteur_ReformeJustice.nom) + " " + I18n.DisplayText("CampagneVertuJoke");



            }
        }

        rapport_ReformeJustice += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_ReformeJustice);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_ReformeJustice", RpcTarget.Others, progression_ReformeJustice);
            photonView.RPC("Setrapport_ReformeJustice", RpcTarget.Others, rapport_ReformeJustice);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_ReformeJustice);

        }



        return result;




    }

    /// <summary>
    /// Same rules as Resolve_ReformeJustice: 5 by default, or 1 with a bandit or gamgman promoter.
    /// </summary>
    public int Resolve_FormationMagistrats()
    {

        int result = 5;
        rapport_FormationMagistrats = "<color=yellow>" + I18n.DisplayText("FormationMagistrats") + "</color>\n";

        if (promoteur_FormationMagistrats != null)
        {
            if (promoteur_FormationMagistrats.bandit || promoteur_FormationMagistrats.gamgman)
            {
                result -= 4;
                rapport_FormationMagistrats += " " + I18n.DisplayText(promoteur_FormationMagistrats.nom) + " " + I18n.DisplayText("CampagneVertuJoke");



            }
        }

        rapport_FormationMagistrats += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_FormationMagistrats);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_FormationMagistrats", RpcTarget.Others, progression_FormationMagistrats);
            photonView.RPC("Setrapport_FormationMagistrats", RpcTarget.Others, rapport_FormationMagistrats);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_FormationMagistrats);

        }



        return result;




    }

    /// <summary>
    /// Always returns 5 and has no modifiers. It still rebuilds, records and broadcasts its report.
    /// </summary>
    public int Resolve_Telegraph()
    {

        int result = 5;
        rapport_Telegraph = "<color=yellow>" + I18n.DisplayText("Telegraph") + "</color>\n";

        rapport_Telegraph += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_Telegraph);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_Telegraph", RpcTarget.Others, progression_Telegraph);
            photonView.RPC("Setrapport_Telegraph", RpcTarget.Others, rapport_Telegraph);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_Telegraph);

        }


        return result;




    }



    /// <summary>
    /// Base 5. A statesman promoter adds 2 and a police promoter adds 5, so a promoter with both
    /// traits gives 12. The promoter's line is written once if either trait is present.
    /// </summary>
    public int Resolve_AntiSmugglingBrigade()
    {

        int result = 5;
        rapport_AntiSmugglingBrigade = "<color=yellow>" + I18n.DisplayText("AntiSmugglingBrigade") + "</color>\n";

        if (promoteur_AntiSmugglingBrigade != null)
        {
            if (promoteur_AntiSmugglingBrigade.statesman || promoteur_AntiSmugglingBrigade.police)
            {
                if (promoteur_AntiSmugglingBrigade.statesman)
                {
                    result += 2;
                }

                if (promoteur_AntiSmugglingBrigade.police)
                {
                    result += 5;
                }

                rapport_AntiSmugglingBrigade += I18n.DisplayText(promoteur_AntiSmugglingBrigade.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");

            }
        }


        rapport_AntiSmugglingBrigade += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_AntiSmugglingBrigade);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_AntiSmugglingBrigade", RpcTarget.Others, progression_AntiSmugglingBrigade);
            photonView.RPC("Setrapport_AntiSmugglingBrigade", RpcTarget.Others, rapport_AntiSmugglingBrigade);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_AntiSmugglingBrigade);

        }


        return result;




    }

    /// <summary>
    /// Base 15, or 20 with an officer promoter.
    /// </summary>
    public int Resolve_ArmoredTrain()
    {

        int result = 15;
        rapport_ArmoredTrain = "<color=yellow>" + I18n.DisplayText("ArmorTrainConstruction") + "</color>\n";

        if (promoteur_ArmoredTrain != null && promoteur_ArmoredTrain.officer)
        {
            result += 5;

            rapport_ArmoredTrain += I18n.DisplayText(promoteur_ArmoredTrain.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");



        }

        rapport_ArmoredTrain += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_ArmoredTrain);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_ArmoredTrain", RpcTarget.Others, progression_ArmoredTrain);
            photonView.RPC("Setrapport_ArmoredTrain", RpcTarget.Others, rapport_ArmoredTrain);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_ArmoredTrain);

        }





        return result;




    }

    /// <summary>
    /// Base 15. A gentry or comprador promoter adds 10 and can add 5 more for police, for up to 30.
    /// A police-only promoter adds 5 for 20.
    /// </summary>
    public int Resolve_MerchantMilitia()
    {

        int result = 15;
        rapport_MerchantMilitia = "<color=yellow>" + I18n.DisplayText("MerchantMilitia") + "</color>\n";

        if (promoteur_MerchantMilitia != null)
        {
            // MilieuSocial is compared as an exact string, so "comprador" must match in case and
            // spelling.
            if (promoteur_MerchantMilitia.gentry || promoteur_MerchantMilitia.MilieuSocial == "comprador")
            {
                result += 10;

                if (promoteur_MerchantMilitia.police)
                {
                    result += 5;
                }

                rapport_MerchantMilitia += I18n.DisplayText(promoteur_MerchantMilitia.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
            }

            else if (promoteur_MerchantMilitia.police)
            {
                result += 5;

                rapport_MerchantMilitia += I18n.DisplayText(promoteur_MerchantMilitia.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
            }

        }        





        rapport_MerchantMilitia += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";

        AddRapport(rapport_MerchantMilitia);


        if (PhotonNetwork.IsConnected)
        {

            photonView.RPC("Setprogression_MerchantMilitia", RpcTarget.Others, progression_MerchantMilitia);
            photonView.RPC("Setrapport_MerchantMilitia", RpcTarget.Others, rapport_MerchantMilitia);
            photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_MerchantMilitia);

        }





        return result;




    }


    /// <summary>
    /// Returns the colonisation progress amount. All modifiers apply only when a promoter is set;
    /// without one the amount stays at the base 5. Unlike the policies above, it builds the report
    /// but does not add it or send anything over the network.
    /// </summary>
    public int Resolve_HanColonists()
    {

        int result = 5;

        // Records that any disaster hit, so the calamity note is added once however many disasters
        // are active.
        bool calamity = false;

        rapport_HanColonists = "<color=yellow>" + I18n.DisplayText("HanColonists") + "</color>\n";

        if (promoteur_HanColonists != null)
        {
            // Each active disaster (drought, plague, earthquake, flood) subtracts 10, so all four
            // together take 40 off the base.
            if (drough)
            {
                result -= 10;
                calamity = true;
            }
               
            if (plague)
            {
                result -= 10;
                calamity = true;
            }
               
            if (hearthquake)
            {
                result -= 10;
                calamity = true;
            }
               
            if (flood)
            {
                result -= 10;
                calamity = true;
            }
            
            if (promoteur_HanColonists.statesman)
            {
                result += 3;
            }
            if (promoteur_HanColonists.peasantleader)
            {
                result += 5;
            }

            // The promoter is named only if one of the two traits actually added points.
            if((promoteur_HanColonists.statesman || promoteur_HanColonists.peasantleader))
            {
                rapport_HanColonists += I18n.DisplayText(promoteur_HanColonists.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
            }

            if (Base_revenusAgriculture > 25)
            {
                result += 5;
            }
            if (Roads)
            {
                result += 5;
            }
            if (Railways)
            {
                result += 5;
            }

            if(vitalite > 90)
            {
                result++;
            }

            // Very low vitality costs 3 points and adds a no-opportunity note. Vitality over 90
            // adds only 1 point.
            if(vitalite <=25)
            {
                result -= 3;
                rapport_HanColonists += I18n.DisplayText("settlersnoOpportunity");
            }

        }

        


        // Clamps the amount so the running progression never goes below 1: result becomes 1 -
        // progression. For example, with progression 12 and a drought plus a plague, the amount is
        // 5 - 20 = -15. Because 12 - 15 < 0, the amount becomes -11, which leaves progression at
        // 1.
        if (progression_HanColonists + result < 0)
        {
            result = -(progression_HanColonists - 1);
        }


        // The calamity note is added after the clamp, so it still appears when the amount was
        // clamped.
        if (calamity)
        {
            rapport_HanColonists += I18n.DisplayText("settlerscalamity");
        }

        rapport_HanColonists += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";








        return result;




    }



    /// <summary>
    /// Same as Resolve_HanColonists, except only a peasantleader promoter adds points (5) and a
    /// statesman gives none. The same clamp keeps the running progression at 1 or more.
    /// </summary>
    public int Resolve_SettlingManchuria()
    {

        int result = 5;

        bool calamity = false;

        rapport_SettlingManchuria = "<color=yellow>" + I18n.DisplayText("SettlingManchuria") + "</color>\n";

        if (promoteur_SettlingManchuria != null)
        {
            if (drough)
            {
                result -= 10;
                calamity = true;
            }
               
            if (plague)
            {
                result -= 10;
                calamity = true;
            }
               
            if (hearthquake)
            {
                result -= 10;
                calamity = true;
            }
               
            if (flood)
            {
                result -= 10;
                calamity = true;
            }
           
            if (promoteur_SettlingManchuria.peasantleader)
            {
                result += 5;
            }

            if (promoteur_SettlingManchuria.peasantleader)
            {
                rapport_SettlingManchuria += I18n.DisplayText(promoteur_SettlingManchuria.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
            }

            if (Base_revenusAgriculture > 25)
            {
                result += 5;
            }
            if (Roads)
            {
                result += 5;
            }
            if (Railways)
            {
                result += 5;
            }

            if (vitalite > 90)
            {
                result++;
            }

            if (vitalite <= 25)
            {
                result -= 3;
                rapport_SettlingManchuria += I18n.DisplayText("settlersnoOpportunity");
            }

        }




        if (progression_SettlingManchuria + result < 0)
        {
            result = -(progression_SettlingManchuria - 1);
        }

        if (calamity)
        {
            rapport_SettlingManchuria += I18n.DisplayText("settlerscalamity");
        }


        rapport_SettlingManchuria += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";
        





        return result;




    }


    /// <summary>
    /// Returns 5, or 8 with a statesman promoter. The promoter is read with no null check, so it
    /// must be set before the call; a null value throws a NullReferenceException.
    /// </summary>
    public int Resolve_AbolishBeg()
    {

        int result = 5;

        
        if (promoteur_AbolishBeg.statesman)
        {
            result += 3;
        }

        rapport_AbolishBeg = "<color=yellow>" + I18n.DisplayText("AbolishBeg") + "</color>\n";

        rapport_AbolishBeg += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";







        return result;




    }


    public int Resolve_RevenueInvestigationOffice()
    {

        int result = 1;


        if (promoteur_RevenueInvestigationOffice.statesman)
        {
            result += 3;
        }


        if (promoteur_RevenueInvestigationOffice.pragmatique)
        {
            result += 1;
        }

        if (promoteur_RevenueInvestigationOffice.fourbe)
        {
            result += 1;
        }

        rapport_RevenueInvestigationOffice = "<color=yellow>" + I18n.DisplayText("RevenueInvestigationOffice") + "</color>\n";

        rapport_RevenueInvestigationOffice += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";





        return result;




    }

    public int Resolve_OpiumSuppressionOffice()
    {

        int result = 3;


        if (promoteur_OpiumSuppressionOffice.police)
        {
            result += 3;
        }

        if (promoteur_OpiumSuppressionOffice.gamgman)
        {
            result += 3;
        }


        if (promoteur_OpiumSuppressionOffice.pragmatique)
        {
            result += 1;
        }

        if (promoteur_OpiumSuppressionOffice.fourbe)
        {
            result += 1;
        }

        rapport_OpiumSuppressionOffice = "<color=yellow>" + I18n.DisplayText("OpiumSuppressionOffice") + "</color>\n";

        rapport_OpiumSuppressionOffice += "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + result.ToString() + "%</color>";





        return result;




    }


   



    /// <summary>
    /// Runs only for a playable spot that has a province and is not JumpBoard. It first lowers and
    /// raises Bandits with local conditions. If the count stays above 1000, it may spawn bandits
    /// and then possibly one defensive unit. Finally it clamps the count, ticks the campaign
    /// countdown and syncs Bandits to other clients.
    /// </summary>
    public void ResolveBandits()
    {

        if (!JumpBoard && province != null && province.playable)
        {



            // Vitality suppresses banditry by half its value, rounded down; vitality 45 removes
            // 22.
            Bandits -= (int)Mathf.Floor(vitalite * 0.5f);


            // This clamp comes before the additions below, so growth from refugees and drought
            // starts from zero rather than a negative count.
            if (Bandits < 0)
            {
                Bandits = 0;
            }


            // White Russian influx window, turns 354 to 405 inclusive. The roll is 1 to 10 and
            // succeeds at 3 or less, a 30% chance. In Mongolie the +2 leaves only a roll of 1
            // succeeding, 10%. Manzhouli succeeds on every turn in the window.
            if (WhiteRussians && GameSetUp.setup.Turn >= 354 && GameSetUp.setup.Turn <= 405)
            {
                int perc = UnityEngine.Random.Range(1, 11);

                if (province == SetUpAssociations.setup.Mongolie)
                {
                    perc += 2;
                }

                if (perc <= 3 || nom == "Manzhouli")
                {
                    string rapport = I18n.DisplayText("WhiteRussiansAfflux");
                    AddRapport(rapport);

                    // Each influx adds 150 bandits and 150 bandit guns and costs 2 vitality,
                    // floored at 0.
                    BanditGuns += 150;
                    Bandits += 150;
                    vitalite -= 2;
                    if (vitalite < 0)
                    {
                        vitalite = 0;
                    }
                }

            }



            if (drough)
            {

                // An ongoing drought adds droughCountDown bandits each turn.
                Bandits += droughCountDown;

            }


            if (Refugees > 0)
            {
                // 2% of refugees, rounded down, become bandits and leave the refugee count. With
                // 260 refugees, 5 move; under 50, none move.
                int increase = (int)Mathf.Floor(Refugees * 0.02f);
                Bandits += increase;
                Refugees -= increase;
            }



            // This and the following blocks each run only while Bandits is still positive, but a
            // single block can push the count below zero. The clamp further down restores zero.
            if (Bandits > 0 && Minutan)
            {
                Bandits -= vitalite;
                Bandits -= MinutanGuns;

                // A completed telegraph doubles the deduction from Minutan guns.
                if (progression_Telegraph >= 100)
                {
                    Bandits -= MinutanGuns;
                }
            }

            // Completed police forces remove 250 bandits, 150 more with a telegraph and 150 more
            // with a police tax collector. A police tax collector is counted again in the separate
            // block below.
            if (Bandits > 0 && progression_IncreasePoliceForces >= 100)
            {

                Bandits -= 250;

                if (progression_Telegraph >= 100)
                {
                    Bandits -= 150;
                }
                if (TaxeCollector != null && TaxeCollector.police)
                {
                    Bandits -= 150;
                }
            }

            if (Bandits > 0 && progression_MerchantMilitia >= 100)
            {
                Bandits -= 250;

                if (progression_Telegraph >= 100)
                {
                    Bandits -= 150;
                }
            }

            if (Bandits > 0 && TaxeCollector != null && TaxeCollector.police)
            {
                Bandits -= 100;

                if (progression_Telegraph >= 100)
                {
                    Bandits -= 50;
                }
            }






            // Spawning needs over 1000 bandits, both army slots empty, no anti-bandit campaign in
            // progress and a spot outside the bandit-free zone.
            if (Bandits > 1000 && Armee2Token.unit == null && Armee1Token.unit == null && AntiBanditCampaignCountDown <= 0 && testIfBanditFreeZone() == false)
            {
                // Integer division gives one level per full thousand. The 0 to 20 roll succeeds
                // when it is at or below that level. With 3500 bandits the level is 3, so 4 of 21
                // rolls succeed, about 19%.
                int lvl = Bandits / 1000;

                int perc = UnityEngine.Random.Range(0, 21);

                if (perc <= lvl)
                {

                    // This window starts at turn 341, earlier than the influx window above. The
                    // White Russian army takes over the spot by setting the owner to Brigands.
                    if (WhiteRussians && GameSetUp.setup.Turn >= 341 && GameSetUp.setup.Turn <= 405)
                    {
                        SpawnUnitsManager.manager.SpawnWhiteRussiansArmy(this);
                        owner = SetUpAssociations.setup.Brigands;
                    }
                    else if (MongolBanner || Desert || Steppe || OasisTown)
                    {
                        SpawnUnitsManager.manager.SpawnBanditRiders(this);
                    }
                    else if (perc % 2 == 0 && province.North)
                    {
                        SpawnUnitsManager.manager.SpawnBanditRiders(this);
                    }
                    else
                    {
                        SpawnUnitsManager.manager.SpawnBandits(this);
                    }




                    string rapport = I18n.DisplayText("BanditsAppearing");

                    AddRapport(rapport);






                    RefreshMapDisplay();
                    // The whole bandit pool turns into the spawned unit, so the count restarts
                    // from zero.
                    Bandits = 0;




                    if (PhotonNetwork.IsConnected)
                    {
                        photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);
                        photonView.RPC("TriggerRefreshedMapDisplay", RpcTarget.Others);
                    }
                }

                // This block sits outside the roll but inside the spawn conditions, so it runs
                // whenever bandits exceed 1000 and the slots were empty, whether or not bandits
                // spawned. At most one of police, merchant corps or Minutan is raised, in that
                // order. Each raise uses up its trigger: progress resets to 0, or Minutan is
                // cleared. No unit is raised for a spot owned by Rebels or Brigands, which
                // includes one just taken by White Russians.
                if (progression_IncreasePoliceForces >= 100 && Armee2Token.unit == null && TaxeCollector != null && owner != SetUpAssociations.setup.Rebels && owner != SetUpAssociations.setup.Brigands)
                {
                    UniteCombattante police = SpawnUnitsManager.manager.SpawnProvincialPolice(this, TaxeCollector);
                    police.UpdateUniteStrenght();
                    police.SetApparence();
                    progression_IncreasePoliceForces = 0;
                    RefreshMapDisplay();

                }
                else if (progression_MerchantMilitia >= 100 && Armee2Token.unit == null && TaxeCollector != null && owner != SetUpAssociations.setup.Rebels && owner != SetUpAssociations.setup.Brigands)
                {
                    progression_MerchantMilitia = 0;
                    UniteCombattante militia = SpawnUnitsManager.manager.SpawnMerchantCorps(this, TaxeCollector);
                    militia.SetApparence();
                    militia.UpdateUniteStrenght();
                    RefreshMapDisplay();
                }
                else if (Minutan && Armee2Token.unit == null && TaxeCollector != null && owner != SetUpAssociations.setup.Rebels && owner != SetUpAssociations.setup.Brigands)
                {


                    UniteCombattante minutan = SpawnUnitsManager.manager.SpawnMinutan(this, TaxeCollector);
                    minutan.UpdateUniteStrenght();
                    minutan.SetApparence();
                    Minutan = false;
                    RefreshMapDisplay();
                }

            }


            // Final clamp, needed because the deductions above can overshoot.
            if (Bandits < 0)
            {
                Bandits = 0;
            }

            

            // The campaign countdown ticks down once per call and stops at 0, which allows
            // spawning again.
            if (AntiBanditCampaignCountDown > 0)
            {
                AntiBanditCampaignCountDown--;
            }

            if (PhotonNetwork.IsConnected)
            {

                photonView.RPC("SetBandits", RpcTarget.Others, Bandits);

            }
        }


    }




    /// <summary>
    /// Rolls up to three independent random events: Bolshevik agents and strikes along White
    /// Russian railways, Soviet agents in Xinjiang, and a Lamaist conspiracy in Soviet-aligned
    /// Mongol banners. Each can add reports and change flags, and the Xinjiang and Mongol events
    /// can set checkRevolte.
    /// </summary>
    public void ResolveRadicals()
    {

        //rail ways white russians

        if (WhiteRussians && Railways && GameSetUp.setup.Turn <= 405)
        {

            // Roll from 1 to 10, succeeding at 1 or less. The -1 from turn 354 onward raises the
            // chance from 10% to 20%.
            int perc = UnityEngine.Random.Range(1, 11);


            if (GameSetUp.setup.Turn >= 354)
            {
                perc -= 1;
            }




            if (!RadicalSuppression && perc <= 1 && GameSetUp.setup.Turn <= 405)
            {

                // The first success plants a party cell and a later success triggers a strike.
                // Once both are set, further successes only refresh the map.
                if (CCPcell == false)
                {
                    CCPcell = true;

                    string rapport = I18n.DisplayText("CERBolshevikAgents");

                    AddRapport(rapport);



                }
                else if (Strike == false)
                {
                    Strike = true;


                    string rapport = I18n.DisplayText("CERStrike");

                    AddRapport(rapport);
                }



                // The map refreshes on every success, including ones that change nothing.
                RefreshMapDisplay();

            }
        }

        if (!RadicalSuppression && province == SetUpAssociations.setup.Xinjiang && GameSetUp.setup.Turn >= 350)
        {

            // Roll from 1 to 500. The event fires when the adjusted roll is at or below the spot's
            // medium URSS influence, so subtractions make it more likely and additions less
            // likely.
            int perc = UnityEngine.Random.Range(1, 501);


            // The three named cities and White Russian presence each subtract 25.
            if (this == SetUpAssociations.setup.Kachgar)
            {
                perc -= 25;
            }

            if (this == SetUpAssociations.setup.Ili)
            {
                perc -= 25;
            }

            if (this == SetUpAssociations.setup.Urumqi)
            {
                perc -= 25;
            }

            if (WhiteRussians)
            {
                perc -= 25;
            }

            // The +1000 for desert puts the roll far above its normal 1 to 500 range.
            if (Desert)
            {
                perc += 1000;
            }

            if (Steppe)
            {
                perc += 50;
            }


            if (owner == SetUpAssociations.setup.FactionOrenburgWhiteRussians)
            {
                perc += 50;
            }

            if (owner == SetUpAssociations.setup.FactionUngern)
            {
                perc += 100;
            }

            // Poor relations with URSS make agents more likely: relations of 25 or less subtract
            // 50, under 50 subtract 25, and 75 or more add 50, while 50 to 74 changes nothing. A
            // null owner skips this step. For example, Kachgar with relations 20 and a roll of 100
            // ends at 25, and fires if the influence is 25 or more.
            if (owner != null && owner.relationsFaction[SetUpAssociations.setup.URSS] <= 25)
            {
                perc -= 50;

            }
            else if (owner != null && owner.relationsFaction[SetUpAssociations.setup.URSS] < 50)
            {
                perc -= 25;
            }
            else if (owner != null && owner.relationsFaction[SetUpAssociations.setup.URSS] >= 75)
            {
                perc += 50;
            }




            // The first success sets the cell. Later successes in the else branch shift every
            // class toward URSS.
            if (perc <= GetMediumInfluence(SetUpAssociations.setup.URSS) && CCPcell == false)
            {
                CCPcell = true;

                string rapport = I18n.DisplayText("XinjiangBolshevikAgents");
                // The extra warning is shown only when the player's own faction owns the spot and
                // has relations below 50.
                if (owner == GameSetUp.setup.PJ.faction && owner.relationsFaction[SetUpAssociations.setup.URSS] < 50)
                {
                    rapport += I18n.DisplayText("XinjiangBolshevikAgentsLowRelUSSR");
                }

                AddRapport(rapport);



            }
            else if (perc <= GetMediumInfluence(SetUpAssociations.setup.URSS) && CCPcell == true)
            {
                ChangeRelationWithAllClasses(SetUpAssociations.setup.URSS, 2);
                // Tradition loses 1 per repeat success and is floored at 0.
                tradition -= 1;

                if (tradition < 0)
                {
                    tradition = 0;
                }

                string rapport = I18n.DisplayText("XinjiangBolshevikAgentsB");
                if (owner == GameSetUp.setup.PJ.faction && owner.relationsFaction[SetUpAssociations.setup.URSS] < 50)
                {
                    rapport += I18n.DisplayText("XinjiangBolshevikAgentsLowRelUSSR");
                }

                AddRapport(rapport);

                // Strong Soviet influence, 50 or more, flags the spot for a revolt check.
                if (GetMediumInfluence(SetUpAssociations.setup.URSS) >= 50)
                {
                    checkRevolte = true;
                }


            }

        }



        // Needs turn 375 or later, Urga held by the Mongol People's Party or URSS, and this spot
        // owned by one of the two.
        if (MongolBanner && GameSetUp.setup.Turn >= 375)
        {
            if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionMongolPeoplesParty || SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.URSS)
            {
                if (owner == SetUpAssociations.setup.FactionMongolPeoplesParty || owner == SetUpAssociations.setup.URSS)
                {
                    // Roll from 0 to 200, succeeding below tradition. URSS ownership subtracts 75,
                    // which makes a conspiracy more likely. For example, tradition 40 under the
                    // party gives 40 of 201 rolls, about 20%.
                    int perc = UnityEngine.Random.Range(0, 201);


                    if (owner == SetUpAssociations.setup.URSS)
                    {
                        perc -= 75;
                    }

                    if (perc < tradition)
                    {
                        string rapport = I18n.DisplayText("LamaistConspiracy");
                        AddRapport(rapport);
                        // The conspiracy turns every class 5 against the party, and gentry
                        // relations of 30 or less flag a revolt check.
                        ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionMongolPeoplesParty, -5);

                        if (GentryRelationsFactions[SetUpAssociations.setup.FactionMongolPeoplesParty] <= 30)
                        {
                            checkRevolte = true;
                        }
                    }
                }
            }




        }

    }


}
