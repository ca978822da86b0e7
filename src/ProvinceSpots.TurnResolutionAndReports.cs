/*
 * Runs a province's per-turn upkeep: garrison supply and desertion, tax and arsenal income,
 * natural disasters, and vitality growth with self-government projects, plus the report log that
 * records all of it. ResolveGarrisons, ResolveRevenus, ResolveCatastrophe and ResolveGainVitalite
 * all read and write the same province fields (vitalite, plague, flood, drough, hearthquake,
 * Refugees, TaxeCollector, owner). A disaster flag set in one method therefore decides whether
 * garrisons shrink or vitality grows in another. Reports pass through AddRapport or
 * AddRapportAndSetMultiplayerRapports into ListeRapports and make the report icon blink; when
 * PhotonNetwork is connected, major reports and new values are also sent to all clients by RPC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Settles one turn for the up to two armies held in Armee1Token and Armee2Token: unpaid
    /// upkeep, desertion of demoralised troops into Bandits, plague losses, ethnic unrest, food
    /// shortage when the spot cannot supply them, and Long March progress. Each slot has its own
    /// block, which ends with the unit's own pay, strength and disband steps. The province-wide
    /// supply report and the vitality cost come after both slots.
    /// </summary>
    public void ResolveGarrisons()
    {
        // Vitality cost of unpaid upkeep; each unpaid army overwrites it, and it is applied once
        // after both slots.
        int backPay = 0;
        int plunder = 0;
        int LootWealth = 0;
        int guns = 0;
        // Keeps the province famine report to one per turn even when both armies go hungry;
        // rapportHui lets the second army's Hui unrest skip a repeated province report.
        bool rapportCoolieFamine = false;
        bool rapportHui = false;

        // A province that cannot feed its garrison broadcasts the hunger report to every client
        // first, before either army is processed.
        if (SpotCanSupplyCurrentTroops() == false)
        {
            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("SetMajorReport", RpcTarget.All, I18n.DisplayText("cooliehunger"));
            }
        }
        

    if (Armee1Token.unit != null)
    {
        // The unit's report list is rebuilt each turn, so it holds only this turn's events.
        Armee1Token.unit.ListeRapports = new List<string>();
        // Keeps the unit's province field in step with the spot it stands on.
        Armee1Token.unit.province = Armee1Token.unit.provinceSpots.province;
        // Rebels or RedGuards skip upkeep only while the spot can supply them and peasant
        // relations with their faction are at least 75; every other unit passes this test.
        if ((Armee1Token.unit.Rebels == false && Armee1Token.unit.RedGuards == false) || (SpotCanSupplyCurrentTroops() == false || PeasantsRelationsFactions[Armee1Token.unit.faction] < 75))
        {
            // Communist units get the same exemption in a Soviet province that can supply them and
            // has peasant relations of 75 or more; the block runs unless the faction is the
            // Communists and all three of those hold.
            if (Armee1Token.unit.faction != SetUpAssociations.setup.Communists || SpotCanSupplyCurrentTroops() == false || Soviet == false || PeasantsRelationsFactions[Armee1Token.unit.faction] < 75)
            {
                        if (Armee1Token.unit.Paid == false)
                        {
                            if (Armee1Token.unit.SkilledWorkers && Armee1Token.unit.ChristianSoldiers)
                            {
                                // Both SkilledWorkers and ChristianSoldiers: one point per 10,000
                                // men, rounded up, so 25,000 men cost ceil(2.5) = 3.
                                backPay = (int) Mathf.Ceil(Armee1Token.unit.manpower * 0.0001f);
                            }
                            else if (Armee1Token.unit.SkilledWorkers || Armee1Token.unit.ChristianSoldiers)
                            {
                                // Either trait alone: one point per 4,000 men, rounded up; 2,500
                                // men give ceil(0.625) = 1.
                                backPay = (int)Mathf.Ceil(Armee1Token.unit.manpower * 0.00025f);
                            }
                            else
                            {
                                // Integer ceiling of manpower / 1000: 2,500 men give (2500 + 999)
                                // / 1000 = 3, and 0 men give 0.
                                backPay = (Armee1Token.unit.manpower + 999) / 1000;
                            }
                            // An unpaid army in a spot that cannot supply it costs its faction
                            // standing with every class, peasants twice as much;
                            // SetAllRelationsWithFaction then applies the new values.
                            if (SpotCanSupplyCurrentTroops() == false)
                            {
                                WorkersRelationsFactions[Armee1Token.unit.faction] -= 10;
                                PeasantsRelationsFactions[Armee1Token.unit.faction] -= 20;
                                GentryRelationsFactions[Armee1Token.unit.faction] -= 10;
                                MerchantsRelationsFactions[Armee1Token.unit.faction] -= 10;
                                StudentsRelationsFactions[Armee1Token.unit.faction] -= 10;
                                SetAllRelationsWithFaction(Armee1Token.unit.faction);
                            }

                            // Morale of 2 or less makes unpaid troops desert; Bandits units are
                            // left out, since deserters join the province's Bandits pool.
                            if (Armee1Token.unit.moral <= 2 && Armee1Token.unit.Bandits == false && Armee1Token.unit.Paid == false)
                            {
                                if (Armee1Token.unit.RedGuards && SpotCanSupplyCurrentTroops() && PeasantsRelationsFactions[Armee1Token.unit.faction] >= 75)
                                {
                                    plunder = (int) Mathf.Ceil(Armee1Token.unit.manpower * 0.0025f);
                                }
                                else if (Armee1Token.unit.SkilledWorkers)
                                {
                                    // Skilled workers lose 0.25% rounded up: 2,000 men give
                                    // ceil(5) = 5 deserters.
                                    LootWealth = (int)Mathf.Ceil(Armee1Token.unit.manpower * 0.0025f);
                                }
                                else
                                {
                                    // All other units lose 10% rounded up: 2,500 men give 250
                                    // deserters.
                                    LootWealth = (int)Mathf.Ceil(Armee1Token.unit.manpower * 0.1f);
                                }

                                // Deserters leave the unit and raise the province's Bandits count
                                // by the same number.
                                Armee1Token.unit.manpower -= LootWealth;
                                Bandits += LootWealth;
                                guns = LootWealth;
                                // Each deserter takes at most one gun: 250 deserters from a unit
                                // holding 100 guns move 100 guns to BanditGuns and leave the unit
                                // with none.
                                if (LootWealth > Armee1Token.unit.guns)
                                {
                                    guns = Armee1Token.unit.guns;
                                }

                                BanditGuns += guns;
                                Armee1Token.unit.guns -= guns;

                                string rapport = "";
                                // Skilled worker units get the milder "some desertions" wording,
                                // matching their smaller loss rate.
                                if (Armee1Token.unit.SkilledWorkers)
                                {
                                    rapport = "<color=orange><b>" + Armee1Token.unit.GetDisplayedName() + "</b></color> " + I18n.DisplayText("somedesertions") +
                                              "\n" + I18n.DisplayText("numberofDeserters") + " " +
                                              LootWealth;
                                }
                                else
                                {
                                    rapport = "<color=orange><b>" + Armee1Token.unit.GetDisplayedName() + "</b></color> " + I18n.DisplayText("massdesertions") +
                                              "\n" + I18n.DisplayText("numberofDeserters") + " " +
                                              LootWealth;
                                }

                                // The desertion report goes into both the province and the unit
                                // logs, and also to all clients as a major report when online.
                                AddRapport(rapport);
                                Armee1Token.unit.AddRapport(rapport);
                                if (PhotonNetwork.IsConnected)
                                {
                                    photonView.RPC("SetMajorReport", RpcTarget.All, rapport);
                                }
                            }
                        }
            }
        }

        

        if (plague)
        {
            // Plague kills 30% of the men, rounding the survivors up, and sets coolies to half the
            // survivors whatever their earlier count: 1,000 men become 700 with 350 coolies.
            Armee1Token.unit.manpower = (int)Mathf.Ceil(Armee1Token.unit.manpower * 0.7f);
            Armee1Token.unit.coolies = (int)Mathf.Ceil(Armee1Token.unit.manpower * 0.5f);
            Armee1Token.unit.AddRapport(I18n.DisplayText("plagueUnit"));
        }

        // Muslim troops in a non-Hui province can cause unrest unless its ethnie is "ouighour" or
        // "Kazakh" or it is a Khanate; the else branch covers non-Muslim troops in a Hui province.
        if (Armee1Token.unit.MuslimSoldiers && Hui == false && ethnie != "ouighour" && ethnie != "Kazakh" && Khanate == false)
        {
            // The roll is 1 to 200, since the int overload of Random.Range excludes its upper
            // bound, and unrest happens when the roll is below tradition. With tradition 100 an
            // unpaid unit triggers on rolls 1–99 (49.5%); pay adds 25, which narrows it to rolls
            // 1–74 (37%).
            int inquietude = UnityEngine.Random.Range(1, 201);
            if (Armee1Token.unit.Paid)
            {
                inquietude += 25;
            }

            if (inquietude < tradition)
            {
                ChangeRelationWithAllClasses(Armee1Token.unit.faction, -2);
                rapportHui = true;
                AddRapport(I18n.DisplayText("HuiInquietude"));
                Armee1Token.unit.AddRapport(I18n.DisplayText("HuiInquietude"));
                // Provinces with tradition above 90 also flag a revolt check.
                if (tradition > 90)
                {
                    checkRevolte = true;
                }
            }
        }
        else if (Hui && Armee1Token.unit.MuslimSoldiers == false)
        {
            int inquietude = UnityEngine.Random.Range(1, 201);
            if (Armee1Token.unit.Paid)
            {
                inquietude += 25;
            }

            if (inquietude < tradition)
            {
                ChangeRelationWithAllClasses(Armee1Token.unit.faction, -2);
                rapportHui = true;
                AddRapport(I18n.DisplayText("HanInquietude"));
                Armee1Token.unit.AddRapport(I18n.DisplayText("HanInquietude"));
                if (tradition > 90)
                {
                    checkRevolte = true;
                }
            }
        }

        // The shortage applies unless the spot is a major port whose owner is allied with the
        // army's faction.
        if (SpotCanSupplyCurrentTroops() == false)
        {
            if (PortMajeur == false ||
                (PortMajeur && owner.CheckAlliance(Armee1Token.unit.faction) == false))
            {
                // Hunger is met in order: each truck covers 500 men, then cattle, then coolies.
                // Any men still unfed cost the unit half their number in manpower.
                int coolieHunger = Armee1Token.unit.manpower;
                int coolieFamine = 0;
                // Example: 3,000 men with 2 trucks leave 2,000 to feed after trucks.
                coolieHunger -= (Armee1Token.unit.trucks * 500);
                Armee1Token.unit.MechanicalReliabilityCheck();
                if (coolieHunger < 0)
                {
                    coolieHunger = 0;
                }

                if (coolieHunger > 0)
                {
                    // coolieFamine holds the demand that cattle must meet; below, it is
                    // overwritten with the demand left for coolies if cattle fall short.
                    coolieFamine = coolieHunger;
                    coolieHunger -= Armee1Token.unit.cattle;
                }

                // Continuing with 500 cattle and 1,000 coolies: 1,500 remain after cattle, so
                // coolies drop by 1,500 (clamped to 0 below) and cattle go to 0. Hunger ends at
                // 500, and 250 men are lost.
                if (coolieHunger > 0)
                {
                    coolieFamine = coolieHunger;
                    coolieHunger -= Armee1Token.unit.coolies;
                    Armee1Token.unit.coolies -= coolieFamine;
                    Armee1Token.unit.cattle = 0;

                }
                else
                {
                    // Cattle alone were enough: 400 hungry men with 500 cattle leave 100 cattle.
                    Armee1Token.unit.cattle -= coolieFamine;
                }

                if (coolieHunger > 0)
                {
                    if (rapportCoolieFamine == false)
                    {
                        AddRapport(I18n.DisplayText("cooliehunger"));
                        Armee1Token.unit.AddRapport(I18n.DisplayText("cooliehunger"));
                        rapportCoolieFamine = true;
                    }

                    // The cast truncates, so 501 unfed men cost 250.
                    Armee1Token.unit.manpower -= (int) (coolieHunger * 0.5f);
                }

                if (Armee1Token.unit.cattle < 0)
                {
                    Armee1Token.unit.cattle = 0;
                }

                if (Armee1Token.unit.coolies < 0)
                {
                    Armee1Token.unit.coolies = 0;
                }

                // Hunger never removes a unit; at least one man is kept.
                if (Armee1Token.unit.manpower <= 0)
                {
                    Armee1Token.unit.manpower = 1;
                }

                // The shortage feeds into the province's revolt check.
                UpdateCheckRevolte(true);
            }
        }

        // A Long March unit that reaches its destination spot ends the march with morale 6 and
        // loyalty 100. Any other turn on the march costs 1 morale (floor 0) and 20% of the men,
        // rounded up, so 1,000 become 800.
        if (Armee1Token.unit.DestinationLongueMarch != null)
        {
            if (Armee1Token.unit.DestinationLongueMarch == this)
            {
                Armee1Token.unit.DestinationLongueMarch = null;
                Armee1Token.unit.LongueMarche = false;
                Armee1Token.unit.moral = 6;
                Armee1Token.unit.loyaute = 100;
                AddRapport( I18n.DisplayText("longmarchended"));
                Armee1Token.unit.AddRapport(I18n.DisplayText("longmarchended"));
            }
            else
            {
                Armee1Token.unit.moral -= 1;
                if (Armee1Token.unit.moral < 0)
                {
                    Armee1Token.unit.moral = 0;
                }

                Armee1Token.unit.manpower = (int) Mathf.Ceil(Armee1Token.unit.manpower * 0.8f);
                Armee1Token.unit.AddRapport(I18n.DisplayText("longmarchprogress"));
            }
        }

        // Pay, strength and temporary disbanding run after all the losses above, so they see this
        // turn's final manpower.
        Armee1Token.unit.ResolvePay();
        Armee1Token.unit.UpdateUniteStrenght();
        Armee1Token.unit.DisbandTemporary();

        RefreshMapDisplay();
    }
    
    
     // The second slot repeats the same steps, but its upkeep block is entered by every unpaid
     // unit, with no Rebels, RedGuards or Communist exemption, and it counts deserters in plunder.
     if (Armee2Token.unit != null)
     {
         Armee2Token.unit.ListeRapports = new List<string>();
         Armee2Token.unit.province = Armee2Token.unit.provinceSpots.province;

        if (Armee2Token.unit.Paid == false)
        {
            if (Armee2Token.unit.SkilledWorkers)
            {
                // SkilledWorkers: 0.025% of manpower rounded up, so 4,000 men cost 1;
                // ChristianSoldiers is not considered here.
                backPay = (int) Mathf.Ceil(Armee2Token.unit.manpower * 0.00025f);
            }
            else
            {
                backPay = (Armee2Token.unit.manpower + 999) / 1000;
            }

            if (SpotCanSupplyCurrentTroops() == false)
            {
                WorkersRelationsFactions[Armee2Token.unit.faction] -= 10;
                PeasantsRelationsFactions[Armee2Token.unit.faction] -= 20;
                GentryRelationsFactions[Armee2Token.unit.faction] -= 10;
                MerchantsRelationsFactions[Armee2Token.unit.faction] -= 10;
                StudentsRelationsFactions[Armee2Token.unit.faction] -= 10;
                SetAllRelationsWithFaction(Armee2Token.unit.faction);
            }


            if (Armee2Token.unit.moral <= 2 && Armee2Token.unit.Bandits == false && Armee2Token.unit.Paid == false)
            {
                if (Armee2Token.unit.RedGuards && SpotCanSupplyCurrentTroops() && PeasantsRelationsFactions[Armee2Token.unit.faction] >= 75)
                {
                    plunder = (int)Mathf.Ceil(Armee2Token.unit.manpower * 0.0025f);
                }
                else if (Armee2Token.unit.SkilledWorkers)
                {
                    plunder = (int)Mathf.Ceil(Armee2Token.unit.manpower * 0.0025f);
                }
                else
                {
                    // 10% rounded up, as in the first slot: 2,500 men give 250 deserters.
                    plunder = (int)Mathf.Ceil(Armee2Token.unit.manpower * 0.1f);
                }

                Armee2Token.unit.manpower -= plunder;
                Bandits += plunder;
                guns = plunder;
                if (plunder > Armee2Token.unit.guns)
                {
                    guns = Armee2Token.unit.guns;
                }

                BanditGuns += guns;
                Armee2Token.unit.guns -= guns;

                string rapport = "";
                if (Armee2Token.unit.SkilledWorkers)
                {
                    rapport = "<color=orange><b>" + Armee2Token.unit.GetDisplayedName() + "</b></color> " + I18n.DisplayText("somedesertions") +
                             "\n" + I18n.DisplayText("numberofDeserters") + " " +
                             plunder;
                }
                else
                {
                    rapport = "<color=orange><b>" + Armee2Token.unit.GetDisplayedName() + "</b></color> " + I18n.DisplayText("massdesertions") +
                             "\n" + I18n.DisplayText("numberofDeserters") + " " +
                             plunder;
                }

                AddRapport(rapport);
                Armee2Token.unit.AddRapport(rapport);
                if (PhotonNetwork.IsConnected)
                {
                    photonView.RPC("SetMajorReport", RpcTarget.All, rapport);
                }
            }
        }

        if (plague)
        {
            Armee2Token.unit.manpower = (int)Mathf.Ceil(Armee2Token.unit.manpower * 0.7f);
            Armee2Token.unit.coolies = (int)Mathf.Ceil(Armee2Token.unit.manpower * 0.5f);
            Armee2Token.unit.AddRapport(I18n.DisplayText("plagueUnit"));
        }

        if (Armee2Token.unit.MuslimSoldiers && Hui == false && ethnie != "ouighour" && ethnie != "Kazakh" && Khanate == false)
        {
            int inquietude = UnityEngine.Random.Range(1, 201);
            if (Armee2Token.unit.Paid)
            {
                inquietude += 25;
            }

            if (inquietude < tradition)
            {
                ChangeRelationWithAllClasses(Armee2Token.unit.faction, -2);
                // The province log gets the Hui message only if the first army has not already
                // added it.
                if (rapportHui == false)
                {
                    AddRapport(I18n.DisplayText("HuiInquietude"));
                }

                Armee2Token.unit.AddRapport(I18n.DisplayText("HuiInquietude"));
                if (tradition > 90)
                {
                    checkRevolte = true;
                }
            }
        }
        else if (Hui && Armee2Token.unit.MuslimSoldiers == false)
        {
            int inquietude = UnityEngine.Random.Range(1, 201);
            if (Armee2Token.unit.Paid)
            {
                inquietude += 25;
            }

            if (inquietude < tradition)
            {
                ChangeRelationWithAllClasses(Armee2Token.unit.faction, -2);
                rapportHui = true;
                AddRapport(I18n.DisplayText("HanInquietude"));
                Armee2Token.unit.AddRapport(I18n.DisplayText("HanInquietude"));
                if (tradition > 90)
                {
                    checkRevolte = true;
                }
            }
        }

        if (SpotCanSupplyCurrentTroops() == false)
        {
            if (PortMajeur == false ||
                (PortMajeur && owner.CheckAlliance(Armee2Token.unit.faction) == false))
            {
                int coolieHunger = Armee2Token.unit.manpower;
                int coolieFamine = 0;
                coolieHunger -= (Armee2Token.unit.trucks * 500);
                Armee2Token.unit.MechanicalReliabilityCheck();
                if (coolieHunger < 0)
                {
                    coolieHunger = 0;
                }

                if (coolieHunger > 0)
                {
                    coolieFamine = coolieHunger;
                    coolieHunger -= Armee2Token.unit.cattle;
                }

                if (coolieHunger > 0)
                {
                    coolieFamine = coolieHunger;
                    coolieHunger -= Armee2Token.unit.coolies;
                    Armee2Token.unit.coolies -= coolieFamine;
                    Armee2Token.unit.cattle = 0;

                }
                else
                {
                    Armee2Token.unit.cattle -= coolieFamine;
                }

                if (coolieHunger > 0)
                {
                    if (rapportCoolieFamine == false)
                    {
                        AddRapport(I18n.DisplayText("cooliehunger"));
                        rapportCoolieFamine = true;
                    }

                    // Here the unit always gets its own hunger report, even when the province
                    // report was already written this turn.
                    Armee2Token.unit.AddRapport(I18n.DisplayText("cooliehunger"));
                    Armee2Token.unit.manpower -= (int) (coolieHunger * 0.5f);
                }

                if (Armee2Token.unit.cattle < 0)
                {
                    Armee2Token.unit.cattle = 0;
                }

                if (Armee2Token.unit.coolies < 0)
                {
                    Armee2Token.unit.coolies = 0;
                }

                if (Armee2Token.unit.manpower <= 0)
                {
                    Armee2Token.unit.manpower = 1;
                }

                UpdateCheckRevolte(true);
            }
        }

        if (Armee2Token.unit.DestinationLongueMarch != null)
        {
            if (Armee2Token.unit.DestinationLongueMarch == this)
            {
                Armee2Token.unit.DestinationLongueMarch = null;
                Armee2Token.unit.LongueMarche = false;
                Armee2Token.unit.moral = 6;
                Armee2Token.unit.loyaute = 100;
                AddRapport( I18n.DisplayText("longmarchended"));
                Armee2Token.unit.AddRapport(I18n.DisplayText("longmarchended"));
            }
            else
            {
                Armee2Token.unit.moral -= 1;
                if (Armee2Token.unit.moral < 0)
                {
                    Armee2Token.unit.moral = 0;
                }

                Armee2Token.unit.manpower = (int) Mathf.Ceil(Armee2Token.unit.manpower * 0.8f);
                Armee2Token.unit.AddRapport(I18n.DisplayText("longmarchprogress"));
            }
        }

        Armee2Token.unit.ResolvePay();
        Armee2Token.unit.UpdateUniteStrenght();
        Armee2Token.unit.DisbandTemporary();

        RefreshMapDisplay();
     }

        // Applies the upkeep cost to vitality once for the whole garrison; it is 0 when neither
        // army was unpaid.
        ChangeVitalite(-backPay);

        

        // The "land suffers" report goes to each army present, to the province log and, when
        // online, to all clients.
        if (SpotCanSupplyCurrentTroops() == false)
        {
            string rapport = I18n.DisplayText("LandsufferfromGarrison");
            if (Armee1Token.unit != null)
            {
                Armee1Token.unit.AddRapport(rapport);
            }
            
            if (Armee2Token.unit != null)
            {
                Armee2Token.unit.AddRapport(rapport);
            }

            AddRapport(rapport);
            RefreshMapDisplay();
            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("SetMajorReport", RpcTarget.All, rapport);
            }
          
        }
        if (PhotonNetwork.IsConnected)
        {

            // Tells every client to redraw the map after the garrison changes.
            photonView.RPC("TriggerRefreshedMapDisplay", RpcTarget.All);

        }
    }

    /// <summary>
    /// Pays the province's five income streams to its tax collector and adds arsenal output to the
    /// owner's stock.
    /// </summary>
    public void ResolveRevenus()
    {
        // With no collector set, the owner's faction leader is assigned and kept for later turns.
        if (TaxeCollector == null && owner != null)
        {
            TaxeCollector = owner.GetFactionLeader();
        }

        // A dead collector receives none of this turn's income.
        if (TaxeCollector != null && TaxeCollector.isDead == false)
        {
            TaxeCollector.Argent += revenusAgriculture;
            TaxeCollector.Argent += revenusTaxesCommerce;
            TaxeCollector.Argent += revenusOpium;
            TaxeCollector.Argent += revenusMines;
            TaxeCollector.Argent += revenusIndustrie;
        }

        // Only the highest finished arsenal tier produces; tiers are not added together. A
        // finished third arsenal gives 350 weapons, 1 artillery and 5 machine guns, not 350 + 150
        // + 50 + 1 weapons.
        if (progression_Arsenal3 >= 100 && owner != null)
        {
            owner.Armes += 350;
            owner.artillerie += 1;
            owner.mitrailleuses += 5;
        }
        else if (progression_Arsenal2 >= 100 && owner != null)
        {
            owner.Armes += 150;
        }
        else if (progression_DevelopperArsenal >= 100 && owner != null)
        {
            owner.Armes += 50;
        }
        else if (progression_WeaponRepareShop >= 100 && owner != null)
        {
            owner.Armes += 1;
        }
        else if (progression_WeaponRepareShop >= 100)
        {
            // A finished repair shop in a province with no owner produces nothing, and the case is
            // only logged.
            Debug.Log("BEN ALORS????" + this);
        }
    }
    
    
    /// <summary>
    /// Rolls this turn's natural disasters. Each roll is 1 to 2999, and a disaster starts when its
    /// roll is at or below the province's risk value, so anything subtracted from a roll makes that
    /// disaster more likely.
    /// </summary>
    public void ResolveCatastrophe()
    {
        // Food relief can be sent again each turn.
        foodreliefsent = false;
        int floodRoll = UnityEngine.Random.Range(1, 3000);
        int earthquakeRoll = UnityEngine.Random.Range(1, 3000);
        int drowRoll = UnityEngine.Random.Range(1, 3000);
        int plaguerisk = UnityEngine.Random.Range(1, 3000);
        bool floodFromArmy = false;
        bool drowFromArmy = false;

        // Army moves toward stricken spots spread disaster here: a flooded destination makes a
        // flood likelier, and each move to a plague spot lowers the plague roll by this province's
        // trade tax income.
        foreach (GameObject move in movesList)
        {
            if (move.GetComponent<ArmyProvincialMove>() != null && move.GetComponent<ArmyProvincialMove>().destinationSpot != null)
            {
                
                if (move.GetComponent<ArmyProvincialMove>().destinationSpot.flood == true)
                {
                    floodFromArmy = true;
                }

                // Only a fresh drought at the destination counts, one whose countdown is still at
                // 300 or 299.
                if (move.GetComponent<ArmyProvincialMove>().destinationSpot.drough == true && move.GetComponent<ArmyProvincialMove>().destinationSpot.droughCountDown >= 299)
                {
                    drowFromArmy = true;
                }

                if (move.GetComponent<ArmyProvincialMove>().destinationSpot.plague == true)
                {
                    plaguerisk -= revenusTaxesCommerce;
                }
            }
        }

        if (floodFromArmy == true)
        {
            floodRoll -= 750;
        }

        if (drowFromArmy == true)
        {
            drowRoll -= 500;
        }

        // An ongoing flood ends now and lowers the plague roll by 750. Because of the else-if, no
        // new flood can start on the same turn, so floods never last two turns in a row. A drought
        // also blocks new floods.
        if (flood)
        {
            plaguerisk -= 750;
            flood = false;
        }
        
        else if (floodRoll <= floodRisk && drough == false)
        {
            // A new flood costs 20 vitality (floor 0) and lowers the plague roll by 500; unless
            // roads are paved, it also wipes all road progress.
            flood = true;
            plaguerisk -= 500;
            vitalite -= 20;
            if (vitalite < 0)
            {
                vitalite = 0;
            }
            AddRapportAndSetMultiplayerRapports(I18n.DisplayText("floodrepport"));

            if (progression_Routes > 0 && PavedRoads == false)
            {
                progression_Routes = 0;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("floodroads"));
            }
        }
        else
        {
            flood = false;
        }

        // Earthquakes follow the same one-turn pattern as floods, without the drought condition.
        if (hearthquake)
        {
            plaguerisk -= 750;
            hearthquake = false;
        }
        else if (earthquakeRoll <= earthquakeRisk)
        {
            hearthquake = true;
            plaguerisk -= 500;
            vitalite -= 20;
            if (vitalite < 0)
            {
                vitalite = 0;
            }
            AddRapportAndSetMultiplayerRapports(I18n.DisplayText("earthquakerepport"));

            if (progression_Routes > 0 && PavedRoads == false)
            {
                progression_Routes = 0;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("earthquakeroads"));
            }
        }
        else
        {
            hearthquake = false;
        }

        if (Refugees > 0)
        {
            // Refugees fall by 1% a turn, rounded down: 1,000 become 990.
            Refugees = (int)Mathf.Floor(Refugees * 0.99f);
        }

        // A running drought counts down 1 a turn, 2 with foreign relief, or 6 with relief plus
        // roads or railways, in which case a 300-turn drought lasts 50 turns. At 0, relief and
        // price caps end, but drough stays true until the next turn.
        if (droughCountDown > 0)
        {
            droughCountDown -= 1;
            
            if (ForeignRelief == true)
            {
                if (Roads == true || Railways == true)
                {
                    droughCountDown -= 5;
                }
                else
                {
                    droughCountDown -= 1;
                }
            }
            
            if (droughCountDown <= 0)
            {
                droughCountDown = 0;
                ForeignRelief = false;
                CommodityPricesCap = false;
            }

            drough = true;
        }
        else if (drowRoll <= droughRisk && flood == false && drough == false)
        {
            // A new drought needs no flood this turn and no drought already running; it sets a
            // 300-turn countdown and costs 5 vitality.
            drough = true;
            droughCountDown = 300;
            vitalite -= 5;
            if (vitalite < 0)
            {
                vitalite = 0;
            }
            AddRapportAndSetMultiplayerRapports(I18n.DisplayText("droughrepport"));
        }
        else
        {
            // This is reached once the countdown is 0 and drough is false again, so there is
            // always one dry-free turn before a new drought can start.
            drough = false;
        }

        // A drought raises plague odds only while no plague is running.
        if (drough == true && plague == false)
        {
            plaguerisk -= 100;
        }

        if (Refugees > 0)
        {
            // Each 100 refugees lower the plague roll by 1: 5,000 refugees subtract 10 × 5 = 50.
            plaguerisk -= (int) (10f * (Refugees * 0.001f));
        }

        // A new plague runs through 12 more countdown turns. It then gets one forced clear turn,
        // because plague is still true when the countdown reaches 0 and the else-if needs it
        // false.
        if (plagueCountDown > 0)
        {
            plagueCountDown -= 1;
            plague = true;
        }
        else if (plaguerisk <= plagueRisk && plague == false)
        {
            plague = true;
            plagueCountDown = 12;
            vitalite -= 5;
            if (vitalite < 0)
            {
                vitalite = 0;
            }
                
            AddRapportAndSetMultiplayerRapports(I18n.DisplayText("plaguerepport"));
        }
        else
        {
            plague = false;
        }
        // UpdateAllCatastrophes runs only after every disaster flag is final for the turn.
        UpdateAllCatastrophes();

        if (PhotonNetwork.IsConnected)
        {
            // Syncs relief and vitality to all clients, then asks them to redraw.
            photonView.RPC("SetForeignRelief", RpcTarget.All, ForeignRelief);
            photonView.RPC("SetVitalite", RpcTarget.All, vitalite);

            photonView.RPC("TriggerRefreshedMapDisplay", RpcTarget.All);

        }
        RefreshMapDisplay();
    }

    /// <summary>
    /// Grows vitality in peaceful provinces and, under self-government, starts the next local
    /// development project.
    /// </summary>
    public void ResolveGainVitalite()
    {
        int gainVitalite = 0;
        bool battleZone = false;
        
        // Bandits, or any army not of the owner's faction, make the spot a battle zone; that
        // blocks both growth and projects.
        if (Armee1Token.unit != null && Armee1Token.unit.Bandits)
        {
            battleZone = true;
        }
        
        if (Armee2Token.unit != null && Armee2Token.unit.Bandits)
        {
            battleZone = true;
        }
        
        if (Armee1Token.unit != null && Armee1Token.unit.faction != owner)
        {
            battleZone = true;
        }
        
        if (Armee2Token.unit != null && Armee2Token.unit.faction != owner)
        {
            battleZone = true;
        }
        
        // Growth needs no disaster, no battle zone and vitality below 100.
        if (flood == false && drough == false && plague == false && hearthquake == false && battleZone == false && vitalite < 100)
        {
            // vitality
            if (vitalite < 25)
            {
                // Poorer provinces catch up faster: +3 below 25, +2 below 50, +1 below 80, and
                // nothing from this step at 80 or above.
                gainVitalite += 3;
            }
            else if (vitalite < 50)
            {
                gainVitalite += 2;
            }
            else if (vitalite < 80)
            {
                gainVitalite += 1;
            }

            //tradition
            if (tradition >= 100)
            {
                // High tradition slows growth (−2 at 100 or more, −1 above 80), while tradition
                // below 50 adds 1.
                gainVitalite -= 2;
            }
            else if (tradition > 80)
            {
                gainVitalite -= 1;

            }
            else if (tradition < 50)
            {
                gainVitalite += 1;

            }
            
            // bad things
            if (OpiumPlague == true)
            {
                gainVitalite -= 2;
            }

            if (OpiumCulture == true)
            {
                gainVitalite -= 1;
            }

            if (Strike == true)
            {
                gainVitalite -= 5;
            }

            if (Refugees > 10000)
            {
                // Refugees drag growth down in bands: −5 above 10,000, −3 above 5,000, −1 for any.
                gainVitalite -= 5;
            }
            else if (Refugees > 5000)
            {
                gainVitalite -= 3;
            }
            else if (Refugees > 0)
            {
                gainVitalite -= 1;
            }
            
            if (Railways)
            {
                gainVitalite += 1;
            }
            
            if (Roads)
            {
                gainVitalite += 1;
            }
            
            if (SmugglingHub)
            {
                gainVitalite += 1;
            }
            
            if (CapitaleProvince)
            {
                gainVitalite += 1;
            }

            if (PortMajeur)
            {
                gainVitalite += 3;
            }
            
            if (progression_ChambresCommercesDistrict >=100)
            {
                gainVitalite += 1;
            }
            
            if (progression_SystemBancaireProvincial >= 100)
            {
                gainVitalite += 1;
            }

            //report
                if (gainVitalite < 0)
                {
                    if (Strike == true)
                    {
                        AddRapportAndSetMultiplayerRapports(I18n.DisplayText("povertytrapStrike")); 
                    } else if (Refugees > 5000)
                    {
                        AddRapportAndSetMultiplayerRapports(I18n.DisplayText("povertytrapRefugees"));
                    } 
                    else if (vitalite < 50)
                    {
                        AddRapportAndSetMultiplayerRapports(I18n.DisplayText("povertytrap"));
                    }
                    
                    // A net loss is reported and then cut to 0, so this method never lowers
                    // vitality.
                    gainVitalite = 0;
                }
                else if (gainVitalite >= 3 && vitalite > 50 && vitalite < 100)
                {
                    // A boom needs a gain of at least 3 in a province with vitality from 51 to 99;
                    // it gives the tax collector 10 influence, synced to all clients.
                    AddRapportAndSetMultiplayerRapports(I18n.DisplayText("economicboom"));
                    //influence boost
                    if (TaxeCollector != null)
                    {
                        TaxeCollector.Influence += 10;
                        if (PhotonNetwork.IsConnected)
                        {
                            TaxeCollector.photonView.RPC("SetInfluencePJ", RpcTarget.All, TaxeCollector.Influence);
                        }
                    }
                }

            // Example: vitality 40, tradition 60, Roads and Railways give 2 + 1 + 1 = 4, so
            // vitality becomes 44; there is no boom because vitality is not above 50.
            vitalite += gainVitalite;
            if (vitalite > 100)
            {
                vitalite = 100;
            }

            if (Strike == true)
            {
                // Random.Range(1, 3) yields 1 or 2, so a strike ends with a 50% chance, checked
                // only on turns where growth ran.
                if (UnityEngine.Random.Range(1, 3) <= 1)
                {
                    Strike = false;
                    AddRapportAndSetMultiplayerRapports(I18n.DisplayText("StrikeEnds"));
                }
            }

            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("SetVitalite", RpcTarget.All, vitalite);
            }
        }
        
        //check for local development
        if (selfgovernment && vitalite >= 50 && 
            flood == false && drough == false && plague == false && hearthquake == false && battleZone == false && TaxeCollector != null && TaxeCollector.faction.selfautonomy)
        {
            //planter des arbres
            if (progression_PlanterArbres == 0 && progression_WaterBureau >= 100)
            {
                // Self-government runs even on turns where growth was skipped. It needs vitality
                // of at least 50, no disaster or battle, and a tax collector whose faction allows
                // autonomy. Projects form a chain: AssembleesVillageoises, PrimarySchooling,
                // SecondarySchooling, Routes, ReformeJustice, FormationMagistrats,
                // ChambresCommercesDistrict, FormationPaysans, AgriculturalExperimentations,
                // WaterBureau, PlanterArbres. Checks run from the end of the chain back, and each
                // start returns, so at most one project starts per turn.
                progression_PlanterArbres = 1;
                promoteur_PlanterArbres = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovPlanterArbres")); 
                return;
            }
            //water bureau
            if (progression_WaterBureau == 0 && progression_AgriculturalExperimentations >= 100)
            {
                progression_WaterBureau = 25;
                promoteur_WaterBureau = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovWaterBureau")); 
                return;
            }
            //experimentations agricoles
            if (progression_AgriculturalExperimentations == 0 && progression_FormationPaysans >= 100)
            {
                progression_AgriculturalExperimentations = 10;
                promoteur_AgriculturalExperimentations = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovAgriculturalExperimentations")); 
                return;
            }
            //ecoles paysannes
            if (progression_FormationPaysans == 0 && progression_ChambresCommercesDistrict >= 100)
            {
                progression_FormationPaysans = 10;
                promoteur_FormationPaysans = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovFormationPaysans")); 
                return;
            }
            //chambre de commerce
            if (progression_ChambresCommercesDistrict == 0 && progression_FormationMagistrats >= 100)
            {
                progression_ChambresCommercesDistrict = 10;
                promoteur_ChambresCommercesDistrict = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovChambresCommercesDistrict")); 
                return;
            }
            // magistrats
            if (progression_FormationMagistrats == 0 && progression_ReformeJustice >= 100)
            {
                progression_FormationMagistrats = 10;
                promoteur_FormationMagistrats = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovFormationMagistrats")); 
                return;
            }
            // reforme judiciaire
            if (progression_ReformeJustice == 0 && progression_Routes >= 100)
            {
                progression_ReformeJustice = 10;
                promoteur_ReformeJustice = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovReformeJustice")); 
                return;
            }
            // routes
            if (progression_Routes == 0 && progression_SecondarySchooling >= 100)
            {
                progression_Routes = 25;
                promoteur_Routes = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovRoutes")); 
                return;
            }
            // college
            if (progression_SecondarySchooling == 0 && progression_PrimarySchooling >= 100)
            {
                progression_SecondarySchooling = 20;
                promoteur_SecondarySchooling = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovSecondarySchooling")); 
                return;
            }
            // primary schooling
            if (progression_PrimarySchooling == 0 && progression_AssembleesVillageoises >= 100)
            {
                progression_PrimarySchooling = 20;
                promoteur_PrimarySchooling = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovPrimarySchooling")); 
                return;
            }
            // lutte opium
            if (progression_LutteConsommationOpium == 0 && OpiumPlague)
            {
                // The opium campaign stands outside the chain and needs only OpiumPlague.
                progression_LutteConsommationOpium = 20;
                promoteur_LutteConsommationOpium = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovLutteConsommationOpium")); 
                return;
            }
            //assemblées populaires
            if (progression_AssembleesVillageoises == 0)
            {
                // AssembleesVillageoises has no prerequisite and starts at 75, which makes it the
                // entry point of the chain.
                progression_AssembleesVillageoises = 75;
                promoteur_AssembleesVillageoises = TaxeCollector;
                AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SelfGovAssembleesVillageoises")); 
            }
        }
    }
    
    
    /// <summary>
    /// RPC target for major reports: each receiving client logs the text and blinks its report
    /// icon.
    /// </summary>
    [PunRPC]
    public void SetMajorReport(string rapport)
    {
        AddRapport(rapport);
        MakeReportBlink();
    }

    /// <summary>
    /// Logs only on this client. The parameter hides the rapport field, which MakeReportBlink
    /// reads.
    /// </summary>
    public void AddRapport(string rapport)
    {
        ListeRapports.Add(rapport);
        MakeReportBlink();
    }
    
    /// <summary>
    /// Logs on this client, then, when online, sends the same text to all clients as a major
    /// report.
    /// </summary>
    public void AddRapportAndSetMultiplayerRapports(string rapport)
    {
        ListeRapports.Add(rapport);
        MakeReportBlink();
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetMajorReport", RpcTarget.All, rapport);
        }
    }

    /// <summary>
    /// Shows the report indicator object and starts its Blink animation.
    /// </summary>
    public void MakeReportBlink()
    {
        rapport.SetActive(true);
        rapport.GetComponent<Blink>().MakeBlink();
    }
}
