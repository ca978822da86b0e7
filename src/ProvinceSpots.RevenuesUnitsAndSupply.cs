/*
 * Works out a district's upkeep and its five sector revenues, stores them in the revenus fields,
 * TotalUpkeep and TotalRevenues, and returns a rich-text breakdown for display. It also answers
 * questions about the two army slots, Armee1Token and Armee2Token: manpower totals, enemy or
 * friendly presence, supply capacity against troops, rail links and whether a unit may enter.
 * CalculateRevenus reads TestIfStrike and GetMediumInfluence and calls SetAllRevenues once the
 * fields are final. GetNumberOfTroopsCanSupport and SpotCanSupplyCurrentTroops read
 * revenusAgriculture, so they reflect the most recent CalculateRevenus run.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.Serialization;
using Photon.Pun;
using Random = UnityEngine.Random;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Runs in a fixed order: upkeep, base revenues scaled by owner type, flat bonuses, then
    /// vitality/tradition loss, opium addiction, strike, corruption, bandits, disasters and port
    /// boycott. It then clamps each sector at zero, sums the sectors minus upkeep and builds the
    /// breakdown text from the same intermediate values.
    /// </summary>
    public string CalculateRevenus()
    {
        // Accumulates the breakdown text; the <b>, <u> and \n markup is rich text for the display
        // label.
        string a = "";


        //Test if the tax collector is always in charge of the entretien 

        if (TaxeCollector == null || TaxeCollector.isDead || TaxeCollector.Exiled)
        {
            // A missing, dead or exiled collector is replaced by the owner's faction leader. With
            // no owner the old collector stays, and the bandit, warlord, gamgman and statesman
            // checks further down still read its flags.
            if(owner != null)
            {
                TaxeCollector = owner.GetFactionLeader();
            }
            
        }


        //Entretien
        int z = 0;
        // Paved roads replace basic road upkeep rather than adding to it. Roads alone charge
        // UpkeepRoads, and PavedRoads without Roads charges nothing.
        if (Roads && PavedRoads)
        {
            z += UpkeepPavedRoads;
        }
        else
        {
            if (Roads)
            {
                z += UpkeepRoads;
            }
        }

        // Each project counts as built once its progression reaches 100, and each built project
        // adds its own upkeep.
        if (progression_PrimarySchooling >= 100)
        {
            z += UpkeepPrimarySchooling;
        }

        if (progression_SecondarySchooling >= 100)
        {
            z += UpkeepSecondarySchooling;
        }

        if (progression_ScolariserFemmes1 >= 100)
        {
            z += UpkeepGirlsVocationalSchools;
        }

        if (progression_FormationPaysans >= 100)
        {
            z += UpkeepFormationPaysans;
        }

        if (progression_WaterBureau >= 100)
        {
            z += UpkeepWaterBureau;
        }

        if (progression_reformePolice >= 100)
        {
            z += UpkeepProvincialePolice;
        }

        if (progression_IncreasePoliceForces >= 100)
        {
            z += UpkeepIncreasePoliceForces;
        }

        if (progression_FormationMagistrats >= 100)
        {
            z += UpkeepMagistrates;
        }

        // Arsenal tiers are exclusive. Only the highest completed tier is charged, checked in the
        // order Arsenal3, Arsenal2, DevelopperArsenal, WeaponRepareShop.
        if(progression_Arsenal3 >= 100)
        {
            z += UpkeepArsenal3;
        }
        else
        {
            if (progression_Arsenal2 >= 100)
            {
                z += UpkeepArsenal2;
            }
            else
            {
                if (progression_DevelopperArsenal >= 100)
                {
                    z += UpkeepArsenal;
                }
                else
                {
                    if (progression_WeaponRepareShop >= 100)
                    {
                        z += UpkeepWeaponRepareShop;
                    }
                }

            }
        }



        if (progression_AntiSmugglingBrigade >= 100)
        {
            z += UpkeepAntiSmugglingBrigade;
        }

        // z is kept after this line because it is subtracted again from the displayed total and
        // from TotalRevenues.
        TotalUpkeep = z;

        //Revenus
        int opium = Base_revenusOpium;
        // Each sector starts from its unscaled base; the branches below may replace these values.
        int agri = Base_revenusAgriculture;
        int trade = Base_revenusTaxesCommerce;
        int mines = Base_revenusMines;
        int ind = Base_revenusIndustrie;

        // Mystical-rebel owners keep 10% rounded up (base 25 gives ceil(2.5) = 3). This branch is
        // tested first, so it wins over self-government, which keeps 50% rounded up (25 gives 13).
        if (owner != null && owner.mysticalRebelsFaction)
        {
            opium = Mathf.CeilToInt(Base_revenusOpium * 0.1f);
            agri = Mathf.CeilToInt(Base_revenusAgriculture * 0.1f);
            trade = Mathf.CeilToInt(Base_revenusTaxesCommerce * 0.1f);
            mines = Mathf.CeilToInt(Base_revenusMines * 0.1f);
            ind = Mathf.CeilToInt(Base_revenusIndustrie * 0.1f);

        }
        else
        {
            if (selfgovernment)
            {
                opium = Mathf.CeilToInt(Base_revenusOpium * 0.5f);
                agri = Mathf.CeilToInt(Base_revenusAgriculture * 0.5f);
                trade = Mathf.CeilToInt(Base_revenusTaxesCommerce * 0.5f);
                mines = Mathf.CeilToInt(Base_revenusMines * 0.5f);
                ind = Mathf.CeilToInt(Base_revenusIndustrie * 0.5f);

            }
        }


        // A flat deduction applied before the bonuses, so trade can be negative at this point.
        if (progression_CampagneVertu >= 100)
        {
            trade -= LostTradeRevenuesDuToVirtuePolicies;
        }


        //Bonus mines, agri, commerce, industrie

        if (Roads)
        {
            // The roads bonus applies whether or not the roads are paved.
            trade += BonusTradeRoads;
        }

        if(progression_Telegraph >= 100)
        {
            trade += BonusTelegraph;
        }

        // The bonuses are flat additions made after the owner scaling, so the 10% and 50% rules do
        // not shrink them.
        if (progression_ChambresCommercesDistrict >= 100)
        {
            trade += BonusChambreCommerceTrade;
            mines += BonusChambreCommerceMines;
            ind += BonusChambreCommerceIndustrie;


        }

        if (progression_PoidsEtMesures >= 100)
        {
            trade += BonusPoidsEtMesuresTrade;
        }

        if (progression_SystemBancaireProvincial >= 100)
        {
            trade += BonusBankTrade;
            mines += BonusBankMines;
            ind += BonusBankIndustrie;
            agri += BonusBankAgriculture;
        }

        if (progression_AgriculturalExperimentations >= 100)
        {
            agri += BonusExperimentationAgriculture;
        }

        if (progression_WaterBureau >= 100)
        {
            agri += BonusAgricultureWaterBureau;
        }

        if (progression_PlanterArbres >= 100)
        {
            agri += BonusAgricultureArbres;
        }

 

        // The kept share is vitalite% times (100 − tradition/2, truncated)%, rounded up; the loss
        // is the rest. Example: agri 40, vitalite 80, tradition 30 gives (int)85, so 40 × 0.8 ×
        // 0.85 = 27.2, ceil 28 kept and 12 lost. At vitalite 100 and tradition 0 nothing is lost.
        int lostagri = agri - Mathf.CeilToInt(agri * (vitalite * 0.01f) * ((int)(100 - tradition * 0.5f) * 0.01f));
        int losttrade = trade - Mathf.CeilToInt(trade * (vitalite * 0.01f) * ((int)(100 - tradition * 0.5f) * 0.01f));
        int lostmines = mines - Mathf.CeilToInt(mines * (vitalite * 0.01f) * ((int)(100 - tradition * 0.5f) * 0.01f));
        int lostind = ind - Mathf.CeilToInt(ind * (vitalite * 0.01f) * ((int)(100 - tradition * 0.5f) * 0.01f));


        int lostopiumaddict = 0;
        int mineopiumaddict = 0;
        int indopiumaddict = 0;

        //Opium Plague
        if (OpiumPlague)
        {
            // Takes half of what survives the vitality loss, truncated, in agriculture, mines and
            // industry only. Continuing the example, (40 − 12) × 0.5 = 14.
            lostopiumaddict = (int)((agri - lostagri) * 0.5f );
            mineopiumaddict = (int)((mines - lostmines) * 0.5f );
            indopiumaddict = (int)((ind - lostind) * 0.5f );
        }


        //Réduction due aux grèves

        int lostgreve = 0;
        int lostminegreve = 0;
        int lostindgreve = 0;


        // Each strike loss is computed from the post-vitality amount, independently of the
        // addiction loss. Combined with the opium plague, mines and industry can lose 50% + 90% of
        // the same remainder; the clamp at zero further down absorbs the excess.
        if (TestIfStrike())
        {
            lostgreve = (int)((trade - losttrade) * 0.5f);
            lostindgreve = (int)((ind - lostind) * 0.9f);
            lostminegreve = (int)((mines - lostmines) * 0.9f);
        }


        //Réduction Corruption

        float corr = 0.2f;
        //10% de perte en revenus en plus si le percepteur est bandit
        if (TaxeCollector != null && TaxeCollector.bandit)
        {
            // Corruption starts at 20% and each listed condition adds 10 points (the Khanate adds
            // 20). With every penalty and no reform it reaches 110%, and there is no upper cap.
            corr += 0.1f;
        }
        //10% de perte en revenus en plus si le percepteur est lord de guerre
        if (TaxeCollector != null && TaxeCollector.warlord)
        {
            corr += 0.1f;
        }
        //10% de perte en revenus en plus si le percepteur est adepte du faction karma
        if (TaxeCollector != null && TaxeCollector.gamgman)
        {
            corr += 0.1f;
        }

        if (vitalite <= 25)
        {
            corr += 0.1f;
        }

        // Low influence and low merchant relations each add 10 points only when the district has
        // an owner.
        if (owner != null && GetMediumInfluence(owner) <= 30)
        {
            //10% de perte en revenus en plus si pas de soutien moyen et élite
            corr += 0.1f;
        }

        if (owner != null && MerchantsRelationsFactions[owner] <= 30)
        {
            //10% de perte en revenus en plus si pas de soutien des marchands
            corr += 0.1f;
        }

        if (SmugglingHub)
        {
            //10% de perte en revenus en plus si zone de contrebande
            corr += 0.1f;
        }

        if (Khanate)
        {
            //20% de perte en revenus en plus si khanat mongol l'organisation est mal gérée et la corruption est omniprésente
            corr += 0.2f;
        }

        if (TaxeCollector != null && TaxeCollector.statesman)
        {
            // The reforms below subtract 10 points each.
            corr -= 0.1f;
        }
        if (progression_AssembleesVillageoises >= 100)
        {
            corr -= 0.1f;
        }
        if (progression_reformePolice >= 100)
        {
            corr -= 0.1f;
        }
        if (progression_FormationMagistrats >= 100)
        {
            corr -= 0.1f;
        }

        // The anti-smuggling brigade lowers corruption only in a smuggling hub, where it offsets
        // the hub's own penalty.
        if (SmugglingHub && progression_AntiSmugglingBrigade >= 100)
        {
            corr -= 0.1f;
        }

        if (progression_OpiumSuppressionOffice >= 100)
        {
            corr -= 0.1f;
        }

        // Floors the rate at zero, for example a statesman collector plus four reforms from the
        // 0.2 start gives −0.3, clamped to 0. At zero every corruption line is hidden from the
        // breakdown.
        if(corr < 0.0f)
        {
            corr = 0.0f;
        }
        



        // Corruption applies to what remains after earlier losses, rounded down. Opium has no
        // vitality loss, so it uses the scaled base. Trade and the strike-hit sectors do not have
        // the strike loss deducted first. Example: trade 40, losttrade 12, corr 0.3 gives floor(28
        // × 0.3) = 8.
        int lostcorropium = Mathf.FloorToInt(opium * corr);

        int lostcorragri = Mathf.FloorToInt((agri - lostagri - lostopiumaddict) * corr);

        int lostcorrtrade = Mathf.FloorToInt((trade - losttrade) * corr);

        int lostcorrmines = Mathf.FloorToInt((mines - lostmines - mineopiumaddict) * corr);

        int lostcorrind = Mathf.FloorToInt((ind - lostind - indopiumaddict) * corr);



        //Perte à cause des bandits

        int bandidage = (Bandits + 999) / 1000;

        // Bandits are counted in thousands, rounded up (1 or 1000 give 1, 1001 gives 2, 0 gives
        // 0). A bandit army in either slot adds its own manpower the same way, and the result is
        // subtracted from every sector separately.
        if ((Armee1Token.unit != null) && (Armee1Token.unit.Bandits))
        {
            bandidage += (Armee1Token.unit.manpower + 999) / 1000;
        }

        if ((Armee2Token.unit != null) && (Armee2Token.unit.Bandits))
        {
            bandidage += (Armee2Token.unit.manpower + 999) / 1000;
        }


        int lostopiumdisasters = 0;
        int lostagridisasters = 0;
        int lostcommercedisasters = 0;
        int lostminesdisasters = 0;
        int lostinddisasters = 0;

        // Disaster losses are taken from the post-bonus sector values, before any other loss,
        // rounded up. Concurrent disasters stack additively: flood plus earthquake removes 160% of
        // trade, and the final clamp keeps it at zero.
        if (drough)
        {
            lostopiumdisasters += Mathf.CeilToInt(opium * 0.5f);
            lostagridisasters += Mathf.CeilToInt(agri * 0.5f);
        }

        if(flood)
        {
            lostopiumdisasters += Mathf.CeilToInt(opium * 0.3f);
            lostagridisasters += Mathf.CeilToInt(agri * 0.3f);
            lostcommercedisasters += Mathf.CeilToInt(trade * 0.8f);
            lostminesdisasters += Mathf.CeilToInt(mines * 0.3f);
            lostinddisasters += Mathf.CeilToInt(ind * 0.3f);
        }

        if (hearthquake)
        {
            lostopiumdisasters += Mathf.CeilToInt(opium * 0.2f);
            lostagridisasters += Mathf.CeilToInt(agri * 0.2f);
            lostcommercedisasters += Mathf.CeilToInt(trade * 0.8f);
            lostminesdisasters += Mathf.CeilToInt(mines * 0.5f);
            lostinddisasters += Mathf.CeilToInt(ind * 0.3f); 
        }

        if (plague)
        {
            lostopiumdisasters += Mathf.CeilToInt(opium * 0.1f);
            lostagridisasters += Mathf.CeilToInt(agri * 0.1f);
            lostcommercedisasters += Mathf.CeilToInt(trade * 0.1f);
            lostminesdisasters += Mathf.CeilToInt(mines * 0.1f);
            lostinddisasters += Mathf.CeilToInt(ind * 0.1f);
        }



        // Boycotte des ports 

        int trademinusboycott = 0;

        // The boycott hits only the two named factions, in any spot of the Guangdong province,
        // while the strike committee is on strike.
        if(SetUpAssociations.setup)
        {
            if (owner != null)
            {
                if ((owner.nom == "factionRevolutionnaires") || (owner.nom == "factionCommuniste"))
                {
                    if ((province == SetUpAssociations.setup.Guangdong) && (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve))
                    {
                        // revenusTaxesCommerce is used here as scratch space for trade net of
                        // corruption, bandits, disasters and vitality loss. The field is
                        // overwritten with the final value below.
                        revenusTaxesCommerce = trade - lostcorrtrade - bandidage - lostcommercedisasters - losttrade;



                        // The boycott takes 60% of that net, rounded up; a net of 30 loses 18.
                        trademinusboycott += Mathf.CeilToInt(revenusTaxesCommerce*0.6f);
 
                    }
                }

            }           
        }

        

        // Each sector subtracts only the losses computed for it. Opium has no vitality, addiction
        // or strike loss, and TibetanMonks reduce agriculture only.
        revenusOpium = opium - bandidage- lostopiumdisasters- lostcorropium;
        revenusAgriculture = agri - lostagri - lostopiumaddict - bandidage- lostagridisasters - lostcorragri- TibetanMonks;
        revenusTaxesCommerce = trade - losttrade - bandidage - lostcommercedisasters - trademinusboycott - lostgreve - lostcorrtrade;
        revenusMines = mines - lostmines - mineopiumaddict - bandidage - lostminesdisasters - lostcorrmines - lostminegreve;
        revenusIndustrie = ind - lostind - indopiumaddict - bandidage - lostinddisasters - lostcorrind - lostindgreve ;

        // Stacked percentage losses can exceed a sector's value, so each sector is clamped to zero
        // on its own.
        if(revenusOpium < 0)
        {
            revenusOpium = 0;
        }

        if (revenusAgriculture < 0)
        {
            revenusAgriculture = 0;
        }

        if (revenusTaxesCommerce < 0)
        {
            revenusTaxesCommerce = 0;
        }

        if (revenusMines < 0)
        {
            revenusMines = 0;
        }

        if(revenusIndustrie < 0)
        {
            revenusIndustrie = 0;
        }


        // Upkeep is subtracted after the clamping, so the total can still be negative.
        TotalRevenues = revenusOpium + revenusAgriculture + revenusTaxesCommerce + revenusMines + revenusIndustrie - z;

        // Runs only after the five revenue fields and both totals hold their final values for this
        // turn.
        SetAllRevenues();

        // Recomputes the same figure as TotalRevenues for the headline.
        int total = revenusAgriculture + revenusTaxesCommerce + revenusOpium + revenusMines + revenusIndustrie-z;
        a += "<b><u>" + I18n.DisplayText("districtrevenustotal", true) + "</u>" + total + "</b>";





        // The upkeep line appears only when something is being maintained.
        if (z > 0)
        {
            a = a + "\n<b>" + I18n.DisplayText("EntretienBase", true) + z + "</b>\n";
            a += "<b>----------</b>";
        }







        // The agriculture and trade sections are always shown, and their vitality line is shown
        // even when its value is 0.
        a = a + "\n<b>" + I18n.DisplayText("districtrevenusagriculture", true) + revenusAgriculture + "</b>\n";

        a = a + I18n.DisplayText("AgricultureBase", true) + agri + "\n";


        a = a + I18n.DisplayText("LosttoVitalityTradition", true) + lostagri + "\n";


        if (OpiumPlague)
        {
            a = a + I18n.DisplayText("LosttoOpiumAddiction", true) + lostopiumaddict + "\n";
        }


        // Shown whenever the rate is positive, even if the rounded-down amount for this sector is
        // 0.
        if (corr > 0.0f)
        {
            a = a + I18n.DisplayText("LosttoCorruption", true) + lostcorragri + "\n";
        }


        if (bandidage > 0)
        {
            a = a + I18n.DisplayText("LosttoBandits", true) + bandidage + "\n";
        }

        if (lostagridisasters > 0)
        {
            a = a + I18n.DisplayText("LostToDisasters", true) + lostagridisasters + "\n";
        }
        if (TibetanMonks > 0)
        {
            a = a + I18n.DisplayText("LosttoMonks", true) + TibetanMonks + "\n";
        }




        a += "<b>----------</b>\n";




        a = a + "<b>" + I18n.DisplayText("districtrevenuscommerce", true) + revenusTaxesCommerce + "</b>\n";

        a = a + I18n.DisplayText("TradeBase", true) + trade + "\n";


        a = a + I18n.DisplayText("LosttoVitalityTradition", true) + losttrade + "\n";


        if (corr > 0.0f)
        {
            a = a + I18n.DisplayText("LosttoCorruption", true) + lostcorrtrade + "\n";
        }


        if (bandidage > 0)
        {
            a = a + I18n.DisplayText("LosttoBandits", true) + bandidage + "\n";
        }

        if (lostcommercedisasters > 0)
        {
            a = a + I18n.DisplayText("LostToDisasters", true) + lostcommercedisasters + "\n";
        }

        if (trademinusboycott > 0)
        {
            a = a + I18n.DisplayText("LostToBoycott", true) + trademinusboycott + "\n";
        }

        if (lostgreve > 0)
        {
            a = a + I18n.DisplayText("LostToStrike", true) + lostgreve + "\n";
        }

        a += "<b>----------</b>\n";

        // The opium, mines and industry sections depend on the unscaled base. A sector whose base
        // is 0 but that gains bonuses still adds to the total, yet gets no section here.
        if (Base_revenusOpium > 0)
        {
            a = a + "<b>" + I18n.DisplayText("districtrevenusopium", true) + revenusOpium + "</b>\n";

            a = a + I18n.DisplayText("OpiumBase", true) + opium + "\n";


            if (corr > 0.0f)
            {
                a = a + I18n.DisplayText("LosttoCorruption", true) + lostcorropium + "\n";
            }


            if (bandidage > 0)
            {
                a = a + I18n.DisplayText("LosttoBandits", true) + bandidage + "\n";
            }

            if (lostopiumdisasters > 0)
            {
                a = a + I18n.DisplayText("LostToDisasters", true) + lostopiumdisasters + "\n";
            }


            a += "<b>----------</b>\n";
        }

        

        if (Base_revenusMines > 0)
        {
            a = a + "<b>" + I18n.DisplayText("districtrevenusmines", true) + revenusMines + "</b>\n";

            a = a + I18n.DisplayText("MineBase", true) + mines + "\n";


            a = a + I18n.DisplayText("LosttoVitalityTradition", true) + lostmines + "\n";

            if (OpiumPlague)
            {
                a = a + I18n.DisplayText("LosttoOpiumAddiction", true) + mineopiumaddict + "\n";
            }


            if (corr > 0.0f)
            {
                a = a + I18n.DisplayText("LosttoCorruption", true) + lostcorrmines + "\n";
            }

            if (lostminesdisasters > 0)
            {
                a = a + I18n.DisplayText("LostToDisasters", true) + lostminesdisasters + "\n";
            }


            if (bandidage > 0)
            {
                a = a + I18n.DisplayText("LosttoBandits", true) + bandidage + "\n";
            }


            if (lostminegreve > 0)
            {
                a = a + I18n.DisplayText("LostToStrike", true) + lostminegreve + "\n";
            }


            // Unlike the other sections, this separator starts with its own blank line.
            a += "\n<b>----------</b>\n";
        }

        // The industry section is last and gets no closing separator.
        if (Base_revenusIndustrie > 0)
        {
            a = a + "<b>" + I18n.DisplayText("districtrevenusindustrie", true) + revenusIndustrie + "</b>\n";

            a = a + I18n.DisplayText("IndustrieBase", true) + ind + "\n";


            a = a + I18n.DisplayText("LosttoVitalityTradition", true) + lostind + "\n";

            if(OpiumPlague)
            {
                a = a + I18n.DisplayText("LosttoOpiumAddiction", true) + indopiumaddict + "\n";
            }


            if (corr > 0.0f)
            {
                a = a + I18n.DisplayText("LosttoCorruption", true) + lostcorrind + "\n";
            }

            if (lostinddisasters > 0)
            {
                a = a + I18n.DisplayText("LostToDisasters", true) + lostinddisasters + "\n";
            }

            if (bandidage > 0)
            {
                a = a + I18n.DisplayText("LosttoBandits", true) + bandidage + "\n";
            }


            if (lostindgreve > 0)
            {
                a = a + I18n.DisplayText("LostToStrike", true) + lostindgreve + "\n";
            }


        }


        return a;
    }

    /// <summary>
    /// Returns true when the spot has its own strike. Otherwise it requires every condition: the
    /// spot is in the Guangdong province, HongKongStrikeDamages is positive, and the committee is
    /// on strike with vitality above 0. The spot must also be a committee branch or the Guangzhou
    /// spot itself.
    /// </summary>
    public bool TestIfStrike()
    {
        bool a = false;

        if(Strike)
        {
            a = true;
        }
        else
        {
            if((province == GameSetUp.setup.associationSetup.Guangdong) && (GameSetUp.setup.victorymanager.HongKongStrikeDamages > 0) && (GameSetUp.setup.associationSetup.GuangzhouHongkongStrikeCommittee.enGreve) && (GameSetUp.setup.associationSetup.GuangzhouHongkongStrikeCommittee.vitalite > 0))
            {
                if (strikeCommitteeBranche || this == GameSetUp.setup.associationSetup.Guangzhou)
                {
                    
                    a = true;
                }
            }
        }

        return a;
    }


    /// <summary>
    /// The relation and organisation tests run only when the workers' dictionary holds the
    /// Communists key. Any of workers, peasants or students at 70 or more, or any of the four
    /// organisation flags, gives true. A local Strike gives true regardless of the key.
    /// </summary>
    public bool CheckIfCommunistAgitation()
    {
        bool a = false;


        if (WorkersRelationsFactions.ContainsKey(SetUpAssociations.setup.Communists))
        {
            if (WorkersRelationsFactions[SetUpAssociations.setup.Communists] >= 70)
            {
                a = true;
            }
            else
            {
                if (PeasantsRelationsFactions[SetUpAssociations.setup.Communists] >= 70)
                {
                    a = true;
                }
                else
                {
                    if (StudentsRelationsFactions[SetUpAssociations.setup.Communists] >= 70)
                    {
                        a = true;
                    }
                    else
                    {
                        if (CCPcell || strikeCommitteeBranche || peasantAssociation || CCPunion)
                        {
                            a = true;
                        }

                    }
                }
            }

        }


        if(Strike)
        {
            a = true;
        }



        return a;
    }


    /// <summary>
    /// True when at least one of the five interest flags is set.
    /// </summary>
    public bool CheckIfForeignInterest()
    {
        bool a = false;

        if(InterestUK)
        {
           a = true;
        }else
        {
            if (InterestFrance)
            {
                a = true;
            }
            else
            {
                if (InterestJapan)
                {
                    a = true;
                }
                else
                {
                    if (InterestUSA)
                    {
                        a = true;
                    }
                    else
                    {
                        if (InterestURSS)
                        {
                            a = true;
                        }
                    }
                }
            }
        }

        return a;
    }

    /// <summary>
    /// Takes the first set flag in the order UK, France, Japan, USA, URSS, so only one power is
    /// returned even if several flags are set. Returns null exactly when CheckIfForeignInterest is
    /// false.
    /// </summary>
    public FactionManager GetFactionForeignInterest()
    {
        FactionManager a = null;

        if (InterestUK)
        {
            a = SetUpAssociations.setup.UK;
        }
        else
        {
            if (InterestFrance)
            {
                a = SetUpAssociations.setup.France;
            }
            else
            {
                if (InterestJapan)
                {
                    a = SetUpAssociations.setup.Japan;
                }
                else
                {
                    if (InterestUSA)
                    {
                        a = SetUpAssociations.setup.USA;
                    }
                    else
                    {
                        if (InterestURSS)
                        {
                            a = SetUpAssociations.setup.URSS;
                        }
                    }
                }
            }
        }

        return a;
    }

    /// <summary>
    /// Adds the manpower of whatever occupies either slot, of any faction; empty slots add 0.
    /// </summary>
    public int NumberOfMenOnSpot()
    {
        int a = 0;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                a += Armee1Token.unit.manpower;
            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                a += Armee2Token.unit.manpower;
            }
        }

        return a;

    }

    /// <summary>
    /// Counts the manpower in each slot whose faction fails CheckAlliance with testedfaction. Units
    /// with no faction are never counted, and a null testedfaction gives 0.
    /// </summary>
    public int NumberOfEnemyMenOnSPot(FactionManager testedfaction)
    {
        int a = 0;

        if(testedfaction != null)
        {
            if (Armee1Token != null)
            {
                if (Armee1Token.unit != null)
                {
                    if (Armee1Token.unit.faction != null)
                    {
                        if (!Armee1Token.unit.faction.CheckAlliance(testedfaction))
                        {
                            a += Armee1Token.unit.manpower;
                        }
                    }
                    
                }
            }

            if (Armee2Token != null)
            {
                if (Armee2Token.unit != null)
                {
                    if (Armee2Token.unit.faction != null)
                    {
                        if (!Armee2Token.unit.faction.CheckAlliance(testedfaction))
                        {
                            a += Armee2Token.unit.manpower;

                        }
                    }

                }
            }
        }



        return a;

    }

    /// <summary>
    /// Used for supply. A slot's manpower counts at 20%, truncated, in three cases: a rebel unit
    /// whose faction has peasant relations of 75 or more; the communist faction in a Soviet spot
    /// with peasant relations of 75 or more; or the Tibet faction owning a Tibetan-highland spot
    /// whose ethnie is "tibetan". Otherwise it counts in full. Example: 12345 men become
    /// (int)2469.0 = 2469.
    /// </summary>
    public int NumberOfMenOnSpotForSupply()
    {
        int a = 0;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {

                if(Armee1Token.unit.Rebels && Armee1Token.unit.faction != null && PeasantsRelationsFactions[Armee1Token.unit.faction] >= 75)
                {
                    a += (int)(Armee1Token.unit.manpower * 0.2);
                }
                else
                {
                    if(Armee1Token.unit.faction != null && Armee1Token.unit.faction.nom == "factionCommuniste" && Soviet && PeasantsRelationsFactions[Armee1Token.unit.faction] >= 75)
                    {
                        a += (int)(Armee1Token.unit.manpower * 0.2);
                    }

                    else
                    {
                        if (Armee1Token.unit.faction != null && Armee1Token.unit.faction.nom == "FactionTibet" && owner == Armee1Token.unit.faction && TibetanHighlands && ethnie == "tibetan")
                        {
                            a += (int)(Armee1Token.unit.manpower * 0.2);
                        }
                        else
                        {
                            a += Armee1Token.unit.manpower;
                        }
                    }                   


                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.Rebels && Armee2Token.unit.faction != null && PeasantsRelationsFactions[Armee2Token.unit.faction] >= 75)
                {
                    a += (int)(Armee2Token.unit.manpower * 0.2);
                }
                else
                {
                    if (Armee2Token.unit.faction != null && Armee2Token.unit.faction.nom == "factionCommuniste" && Soviet && PeasantsRelationsFactions[Armee2Token.unit.faction] >= 75)
                    {
                        a += (int)(Armee2Token.unit.manpower * 0.2);
                    }
                    else
                    {
                        if (Armee2Token.unit.faction != null && Armee2Token.unit.faction.nom == "FactionTibet" && owner == Armee2Token.unit.faction && TibetanHighlands && ethnie == "tibetan")
                        {
                            a += (int)(Armee2Token.unit.manpower * 0.2);
                        }
                        else
                        {
                            a += Armee2Token.unit.manpower;
                        }
                    }


                }
            }
        }

        return a;

    }


    /// <summary>
    /// First checks both slots for a unit whose faction fails CheckAlliance with the given unit's
    /// faction. Only if neither qualifies does it scan every army in the list manager placed on
    /// this spot with positive manpower. Units with no faction are skipped in both passes.
    /// </summary>
    public bool TestIfEnemyUnit(UniteCombattante unit)
    {
        bool a = false;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                if (Armee1Token.unit.faction != null)
                {
                    if (!Armee1Token.unit.faction.CheckAlliance(unit.faction))
                    {
                        a = true;
                    }
                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.faction != null)
                {
                    if (!Armee2Token.unit.faction.CheckAlliance(unit.faction))
                    {
                        a = true;
                    }
                }

            }
        }

        if (!a)
        {
            foreach(UniteCombattante i in GameSetUp.setup.listmanager.GetListArmees())
            {
                if (i.provinceSpots == this)
                {
                    if (i.manpower > 0)
                    {
                        if (i.faction != null)
                        {
                            if (!i.faction.CheckAlliance(unit.faction))
                            {
                                a = true;
                            }
                        }
                    }
                    
                }
            }
        }


        return a;

    }

    /// <summary>
    /// Checks the two slots only, without the scan of the global army list used by the unit
    /// overload.
    /// </summary>
    public bool TestIfEnemyUnit(FactionManager faction)
    {
        bool a = false;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                if (Armee1Token.unit.faction != null)
                {
                    if (!Armee1Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }


                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.faction != null)
                {
                    if (!Armee2Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }
                }

            }
        }


        return a;

    }

    /// <summary>
    /// Each ArmyProvincialMove component in movesList leads to a neighbouring spot; moves that
    /// point back to this spot are skipped. The loop stops at the first neighbour holding a
    /// non-allied unit.
    /// </summary>
    public bool TestIfEnemyUnitInAdjacentSpots(FactionManager faction)
    {
        bool a = false;

        foreach (GameObject i in movesList)
        {
            if (i.GetComponent<ArmyProvincialMove>())
            {
                if (i.GetComponent<ArmyProvincialMove>().destinationSpot != this)
                {
                    if (i.GetComponent<ArmyProvincialMove>().destinationSpot.TestIfEnemyUnit(faction))
                    {
                        a = true;
                        break;
                    }
                }
            }

        }

        return a;

    }

    /// <summary>
    /// True if either slot holds a unit whose faction passes CheckAlliance with the given unit's
    /// faction.
    /// </summary>
    public bool TestIfFriendlyUnit(UniteCombattante unit)
    {
        bool a = false;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                if (Armee1Token.unit.faction != null)
                {
                    if (Armee1Token.unit.faction.CheckAlliance(unit.faction))
                    {
                        a = true;
                    }
                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.faction != null)
                {
                    if (Armee2Token.unit.faction.CheckAlliance(unit.faction))
                    {
                        a = true;
                    }
                }

            }
        }


        return a;

    }

    public bool TestIfFriendlyUnit(FactionManager faction)
    {
        bool a = false;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                if (Armee1Token.unit.faction != null)
                {
                    if (Armee1Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }
                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.faction != null)
                {
                    if (Armee2Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }
                }

            }
        }


        return a;

    }

    /// <summary>
    /// Uses the same CheckAlliance test as TestIfFriendlyUnit(FactionManager), so units of allied
    /// factions also make it true.
    /// </summary>
    public bool TestIfUnitFromFaction(FactionManager faction)
    {
        bool a = false;

        if (Armee1Token != null)
        {
            if (Armee1Token.unit != null)
            {
                if (Armee1Token.unit.faction != null)
                {
                    if (Armee1Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }
                }

            }
        }

        if (Armee2Token != null)
        {
            if (Armee2Token.unit != null)
            {
                if (Armee2Token.unit.faction != null)
                {
                    if (Armee2Token.unit.faction.CheckAlliance(faction))
                    {
                        a = true;
                    }
                }

            }
        }


        return a;

    }

    /// <summary>
    /// Capacity in thousands of men. It starts at half the agriculture revenue, truncated, then
    /// adds 20 for a major port and, with railways, 20 per neighbour reached through movesList that
    /// has railways and the same owner. Another 20 is added when a rail line reaches Mukden and the
    /// faction of GameSetUp.setup.PJ has MukdenFoodFactory. Example: agriculture 45 gives 22, then
    /// 42 with a port and 82 with two rail neighbours.
    /// </summary>
    public int GetNumberOfTroopsCanSupport()
    {
        int a = (int)(revenusAgriculture * 0.5f);

        if (PortMajeur)
        {
            a += 20;
        }

        if (Railways)
        {
            foreach (GameObject i in movesList)
            {
                if (i.GetComponent<ArmyProvincialMove>())
                {
                    if(i.GetComponent<ArmyProvincialMove>().destinationSpot.owner != null)
                    {
                        if ((i.GetComponent<ArmyProvincialMove>().destinationSpot.owner == owner) && (i.GetComponent<ArmyProvincialMove>().destinationSpot.Railways))
                        {
                            a += 20;
                        }
                    }

                }

            }

            if (testIfRailToMukden())
            {
                if(GameSetUp.setup.PJ.faction.MukdenFoodFactory)
                {
                    a += 20;
                }
            }


        }

        // Converts thousands to men so the result compares directly with manpower; 82 becomes
        // 82000.
        a = a * 1000;

        return a;
    }

    /// <summary>
    /// True as soon as any line in MukdenRaillines connects this spot to the Mukden spot. Gives
    /// false when SetUpAssociations.setup is absent.
    /// </summary>
    public bool testIfRailToMukden()
    {
        bool a = false;

        if(SetUpAssociations.setup)
        {
            ProvinceSpots mukden = SetUpAssociations.setup.Mukden;

            foreach (RailwayLine i in MukdenRaillines)
            {
                if (i.testIfConnectedToTerminus(this, mukden))
                {
                    a = true;
                    break;
                }
            }
        }



        return a;
    }

    /// <summary>
    /// Compares capacity with the supply-weighted troops, both in thousands. Troops are truncated,
    /// so 20999 men count as 20 and pass against a capacity of 20; equality passes. The capacity
    /// formula matches GetNumberOfTroopsCanSupport, except for the Mukden bonus.
    /// </summary>
    public bool SpotCanSupplyCurrentTroops()
    {
        bool a = true;

        int armytroops = (int)(NumberOfMenOnSpotForSupply() * 0.001f);

        int canSupply = (int)(revenusAgriculture * 0.5f);

        if (PortMajeur)
        {
            canSupply += 20;
        }

        if (Railways)
        {
            foreach (GameObject i in movesList)
            {
                if (i.GetComponent<ArmyProvincialMove>())
                {

                    if ((i.GetComponent<ArmyProvincialMove>().destinationSpot.owner != null) && (i.GetComponent<ArmyProvincialMove>().destinationSpot.owner == owner))
                    {
                        if (i.GetComponent<ArmyProvincialMove>().destinationSpot.Railways)
                        {
                            canSupply += 20;
                        }
                    }

                }

            }

            // Here the Mukden factory is checked on the faction of the army in slot 1, and on slot
            // 2 only when slot 1 is empty.
            if (testIfRailToMukden())
            {
                if (Armee1Token.unit != null)
                {
                    if (Armee1Token.unit.faction != null)
                    {
                        if(Armee1Token.unit.faction.MukdenFoodFactory)
                        {
                            canSupply += 20;
                        }
                    }
                }
                else
                {
                    if (Armee2Token.unit != null)
                    {
                        if (Armee2Token.unit.faction != null)
                        {
                            if (Armee2Token.unit.faction.MukdenFoodFactory)
                            {
                                canSupply += 20;
                            }


                        }
                    }
                }

            }
        }

        if (canSupply < armytroops)
        {
            a = false;
        }

        return a;
    }


    /// <summary>
    /// True only when the faction owns this spot, the spot has railways, and at least one neighbour
    /// from GetListSpotsVoisins is owned by the same faction and has railways.
    /// </summary>
    public bool testRailSUpplyOk(FactionManager faction)
    {
        bool a = false;


        if (owner == faction)
        {
            if (Railways)
            {
                foreach (ProvinceSpots i in GetListSpotsVoisins())
                {
                    if(i.owner == faction)
                    {
                        if (i.Railways)
                        {
                            a = true;
                            break;
                        }
                    }

                    
                }
            }
        }

        return a;
    }

    /// <summary>
    /// Three independent blocks, all evaluated: armoured-train units need railways, floods block
    /// every unit, and unplayable provinces block every unit. The debug messages are written only
    /// for units currently on the Beijing spot.
    /// </summary>
    public bool testIfUnitCanGoToSpot(UniteCombattante unit)
    {
        bool a = true;

        if(!Railways)
        {
            if(unit.armoredTrain > 0)
            {
                a = false;

                if(unit.provinceSpots == SetUpAssociations.setup.Beijing)
                {
                    Debug.Log("<color=orange><b>PAS DE RAIL!</b></color>");
                }
            }

        }

        if(flood)
        {
            a = false;

            if (unit.provinceSpots == SetUpAssociations.setup.Beijing)
            {
                Debug.Log("<color=orange><b>FLOOD!</b></color>");
            }
        }

        if(!province.playable)
        {
            a = false;

            if (unit.provinceSpots == SetUpAssociations.setup.Beijing)
            {
                Debug.Log("<color=orange><b>PROVINCE PAS JOUABLE!</b></color>");
            }
        }


        return a;
    }

}
