/*
 * Carries out the district actions a character (pj) can take from the district panel: picket
 * mobilization, calling or mediating a strike, consumer cooperatives, labour study, crackdowns and
 * promoting the northern expedition. Each method follows the same sequence. It deducts costs from
 * pj, changes district flags and the per-faction relation tables, and fills the shared dialogue
 * widgets when dialogue is true. It then refreshes the map and rebuilds the district panel, and,
 * when Photon is connected, pushes changed values by RPC, with pj values sent to the MasterClient
 * and district values to Others. Every method returns an empty string.
 */
using System;
using Photon.Pun;
using TMPro;
using UnityEngine;

public partial class ActionsManager : MonoBehaviourPunCallbacks
    {
        /// <summary>
        /// Costs 1 energy and 20 influence. It always spawns a picket unit for pj, and it can also
        /// spawn police or a Minutan unit for the district's tax collector in the same call.
        /// </summary>
        public string MobilizePickets(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 1;
            pj.Influence -= 20;




            // These flags record which extra units were spawned, so the dialogue text and the RPC
            // block further down add only the matching parts.
            bool PoliceCreated = false;
            bool MinutanCreated = false;


            // The unit's strength and appearance are set before the map refresh, so the new picket
            // is drawn with its final values.
            UniteCombattante picket = SpawnUnitsManager.manager.SpawnPicket(district, pj);
            picket.UpdateUniteStrenght();
            picket.SetApparence();


            district.RefreshMapDisplay();

            //POLICE 
            if (district.progression_IncreasePoliceForces >= 100 && district.Armee2Token.unit == null && district.owner != pj.faction && district.TaxeCollector != null)
            {
                // Reached only when police progression is at least 100, the Armee2Token slot is
                // empty, the district is not owned by pj's faction and a tax collector exists. The
                // police unit is spawned for the tax collector, not for pj.
                UniteCombattante police = SpawnUnitsManager.manager.SpawnProvincialPolice(district, district.TaxeCollector);
                police.UpdateUniteStrenght();
                police.SetApparence();





                // Resetting to 0 uses up the accumulated progress, so another police spawn needs
                // progression to climb back to 100.
                district.progression_IncreasePoliceForces = 0;




                district.RefreshMapDisplay();
                PoliceCreated = true;
            }

            //MINUTAN
            if (district.Minutan && district.Armee2Token.unit == null && district.owner != pj.faction && district.TaxeCollector != null)
            {
                // Same guards as the police block, but triggered by the Minutan flag.
                // Armee2Token.unit is read again after the police block has run, so whether both
                // units can appear in one call depends on where SpawnProvincialPolice places its
                // unit.
                UniteCombattante police = SpawnUnitsManager.manager.SpawnMinutan(district, district.TaxeCollector);
                police.UpdateUniteStrenght();
                police.SetApparence();




                // Clearing the flag means this Minutan spawn happens once per setting of Minutan.
                district.Minutan = false;




                district.RefreshMapDisplay();
                MinutanCreated = true;
            }

            //TEXTE
            if (dialogue)
            {

                // Only choice B is shown. The main text starts with the base message, and the
                // police and Minutan sentences are appended in that order when their flags are
                // set.
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
               
                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizePicketsDone");

                if (PoliceCreated)
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("MobilizePicketsDonePolice");
                if (MinutanCreated)
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("MobilizePicketsDoneMinutan");

                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizePicketsBtn");
            }

            district.RefreshMapDisplay();
            if (dialogue)
            {

                // After mobilizing, the panel is rebuilt with the defence action list.
                districtpanel.instantiateActionsDefence();
                districtpanel.SetUp(district);

            }
            // Progression and StrikePickets are always sent to the other clients, and the Minutan
            // values only when that unit was spawned. Influence goes to the MasterClient because
            // pj's values are sent there in every method of this file.
            if (PhotonNetwork.IsConnected)
            {
                district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, district.progression_IncreasePoliceForces);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetStrikePickets", RpcTarget.Others, district.StrikePickets);

                if (MinutanCreated)
                {
                    district.photonView.RPC("SetMinutan", RpcTarget.Others, district.Minutan);
                    district.photonView.RPC("SetMinutanGuns", RpcTarget.Others, district.MinutanGuns);

                }

                if (PoliceCreated)
                {
                    district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, district.progression_IncreasePoliceForces);

                }

            }

            return message;
        }


        /// <summary>
        /// Costs 4 energy, 15 partisans and 15 influence. It rolls a percentile against a chance
        /// built from district and character modifiers. Success starts a strike. A failure at high
        /// odds hurts workers' relations. Any foreign power with interests in the district reacts
        /// whatever the outcome.
        /// </summary>
        public string DistrictStrike(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 4;
            pj.Partisans -= 15;
            pj.Influence -= 15;




            //Resultat des jets
            bool reussite = false;
            bool echecgang = false;
            bool puissance = false;
            // The base chance is twice the workers' relation with pj's faction minus tradition.
            // For example, relation 40 and tradition 30 give 80 - 30 = 50.
            int chances = district.WorkersRelationsFactions[pj.faction] * 2 - district.tradition;

            // A sworn secret society in the district moves the chance by 20 in either direction, a
            // 40-point swing between the two cases.
            if (district.CCPoathSecretSociety == false)
            {
                chances -= 20;
            }
            else
            {
                chances += 20;
            }



            // Character modifiers: a worker background adds 30, and the four traits add up to 25
            // together.
            if (pj.MilieuSocial == "ouvrier") chances += 30;

            if (pj.empathique) chances += 5;
            if (pj.sociable) chances += 5;
            if (pj.pragmatique) chances += 5;
            if (pj.charismatique) chances += 10;

            // The same-province check compares directly. The north/south mismatch penalty is
            // applied only when pj has a province.
            if (pj.province == district.province) chances += 5;
            if (pj.province != null && pj.province.North != district.province.North) chances -= 5;

            // A district with no mine or industry income loses 20. A combined base income of at
            // least 50 gains 20. Both cannot apply at once.
            if (district.Base_revenusMines <= 0 && district.Base_revenusIndustrie <= 0) chances -= 20;
            if (district.Base_revenusMines + district.Base_revenusIndustrie >= 50) chances += 20;

            // Low vitality, drought, existing pickets and workers' schools each add 10, so these
            // four conditions can add up to 40.
            if (district.vitalite <= 50) chances += 10;
            if (district.drough) chances += 10;
            if (district.StrikePickets) chances += 10;
            if (district.WorkersSchools) chances += 10;


            // Random.Range with int bounds excludes the maximum, so the roll is 0 to 100
            // inclusive. Success needs roll <= chances, so chances of 100 or more always succeed,
            // negative chances never do, and 50 succeeds on 51 of 101 rolls.
            int ChanceFaction = UnityEngine.Random.Range(0, 101);

            if (ChanceFaction <= chances)
            {
                reussite = true;
            }

            Debug.Log("basic chances " + chances.ToString());
            Debug.Log("jet " + ChanceFaction.ToString());


            // The activist check runs on every attempt, before the outcome is applied.
            TestIfActicistCaught(pj, district);

            if (reussite)
            {

                // On success tradition drops by 5, floored at 0, and the strike flag is set. After
                // the upfront cost pj nets +35 influence and +10 partisans.
                district.tradition -= 5;

                if (district.tradition < 0)
                {
                    district.tradition = 0;
                }

                district.Strike = true;
                pj.Influence += 50;

                pj.Partisans += 25;

            }
            else if (chances >= 60 && district.CCPoathSecretSociety == false && district.StrikePickets == false)
            {
                // This penalty applies only when the roll failed even though chances were 60 or
                // more, with no secret society and no pickets. Workers' relation drops by 25 and
                // influence by 20, floored at 0. echecgang then selects the gang-failure text.
                district.WorkersRelationsFactions[pj.faction] -= 25;
                district.SetAllRelationsWithFaction(pj.faction);
                pj.Influence -= 20;

                if(pj.Influence < 0)
                {
                    pj.Influence = 0;
                }

                echecgang = true;
            }

            // Runs regardless of success. Relations between pj's faction and the foreign power
            // drop by 5 in both directions. The owner's pair is changed only when the owner
            // already has an entry for that power.
            if (district.GetFactionForeignInterest() != null)
            {
                FactionManager Fac2 = district.GetFactionForeignInterest();
                pj.faction.relationsFaction[Fac2] -= 5;
                Fac2.relationsFaction[pj.faction] -= 5;

                if(district.owner.relationsFaction.ContainsKey(Fac2) == true)
                {
                    district.owner.relationsFaction[Fac2] -= 5;
                    Fac2.relationsFaction[district.owner] -= 5;
                }

                // Relation scores are recomputed for all three factions after the raw values
                // change.
                district.owner.SetRelationScoreWithAllFactions();
                pj.faction.SetRelationScoreWithAllFactions();
                Fac2.SetRelationScoreWithAllFactions();

                puissance = true;
            }



            if (dialogue)
            {

                // The background and text depend on the outcome. The foreign-power sentence is
                // appended afterwards, so it follows either outcome's text.
                if (reussite)
                {
                    DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeDone");
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictStrikeBtnreussite");
                }
                else
                {
                    DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;

                    if (echecgang)
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeEchecGangs");
                    else
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeEchec");

                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictStrikeBtnEchec");
                }

                if (puissance)
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("DistrictRelationShipPowers");


                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);



            }


            if (reussite)
            {
                // A report is added only when the strike actually started.
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CreateDistrictUnionsrapport"));
            }

            district.RefreshMapDisplay();

            if (dialogue)
            {
                // After a strike attempt, the panel is rebuilt with the masses action list.
                districtpanel.instantiateActionsMasses();
                districtpanel.SetUp(district);
            }
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
                district.photonView.RPC("SetStrike", RpcTarget.Others, district.Strike);

            }


            return message;
        }

        /// <summary>
        /// Costs 2 energy, 5 money and 5 influence, with no roll. Workers' relation with pj's
        /// faction rises by 15, pj nets +10 influence, and tradition falls by 5, floored at 0.
        /// </summary>
        public string ConsumerCooperative(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 2;
            pj.Argent -= 5;
            pj.Influence -= 5;

            //Resultat
            district.WorkersRelationsFactions[pj.faction] += 15;
            pj.Influence += 15;
            district.tradition -= 5;

            if (district.tradition < 0)
            {
                district.tradition = 0;
            }


            // This file calls SetAllRelationsWithFaction after each edit to a relation table,
            // passing the faction whose entries changed.
            district.SetAllRelationsWithFaction(pj.faction);


            // The cooperative flag, the report and the dialogue all happen on every call, because
            // this action has no failure case.
            district.ConsumerCooperative = true;



            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;

                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ConsumerCooperativeDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ConsumerCooperativeBtn");



            }


            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("ConsumerCooperativerapport"));

            district.RefreshMapDisplay();


            if (dialogue)
            {
                districtpanel.instantiateActionsMasses();
                districtpanel.SetUp(district);
            }
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                pj.photonView.RPC("SetArgentPJ", RpcTarget.MasterClient, pj.Argent);
                district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
                district.photonView.RPC("SetConsumerCooperative", RpcTarget.Others, true);
            }

            return message;
        }

        /// <summary>
        /// Costs 4 energy. The gains shrink as workers' relation with pj's faction grows, so the
        /// action pays most where the faction is weakest.
        /// </summary>
        public string StudyLocalLabour(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 4;

            int influencetouch = 1;
            int relationtouch = 1;

            //RESULTAT
            if (district.WorkersRelationsFactions[pj.faction] <= 25)
            {
                influencetouch = 15;
                relationtouch = 20;
            }
            else if (district.WorkersRelationsFactions[pj.faction] <= 40)
            {
                influencetouch = 10;
                relationtouch = 15;
            }
            else if (district.WorkersRelationsFactions[pj.faction] <= 60)
            {
                influencetouch = 5;
                relationtouch = 5;
            }
            else
            {
                influencetouch = 1;
                relationtouch = 1;
            }

            district.WorkersRelationsFactions[pj.faction] += relationtouch;
            pj.Influence += influencetouch;

            district.SetAllRelationsWithFaction(pj.faction);



            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;



                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                // The influence gain is appended after the first text key and the relation gain
                // after the second, in that order.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StudyLocalLabourDone") + influencetouch.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("StudyLocalLabourDoneInfluence") + relationtouch.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StudyLocalLabourBtn");



            }


            district.RefreshMapDisplay();

            if (dialogue)
            {
                districtpanel.instantiateActionsMasses();
                districtpanel.SetUp(district);
            }
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
            }

            return message;
        }


        /// <summary>
        /// Costs 2 energy and 10 partisans. It marks radical suppression, raises tradition, and
        /// lowers every other in-game faction's standing with workers, peasants and students by 5.
        /// </summary>
        public string CrackDownRadicalActivists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 2;
            pj.Partisans -= 10;


            district.RadicalSuppression = true;

            // Tradition gets +5 only while it is below 60, so this action alone can push it to at
            // most 64 (59 + 5).
            if (district.tradition < 60)
            {
                district.tradition += 5;
            }

            foreach (FactionManager Fac in ListManager.manager.GetListInGameFactions())
            {
                // pj's own faction is skipped, so only rival factions lose standing.
                if (Fac != pj.faction)
                {
                    district.WorkersRelationsFactions[Fac] -= 5;
                    district.PeasantsRelationsFactions[Fac] -= 5;
                    district.StudentsRelationsFactions[Fac] -= 5;

                    district.SetAllRelationsWithFaction(Fac);
                }
            }

            district.SetAllRelationsWithFaction(pj.faction);



            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;



                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                // Unlike the other actions, this dialogue also shows choice C. B continues to the
                // follow-up node and C goes to "fin", and B gets its own tooltip.
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CrackDownRadicalActivistsDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CrackDownRadicalActivistsDoneBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("CrackDownRadicalActivistsDoneBtnC");

                DialoguesManager.manager.codeNoeudConversationB = "CrackDownRadicalActivistsDoneB";
                DialoguesManager.manager.codeNoeudConversationC = "fin";

                DialoguesManager.manager.SetInfobulleB("CrackDownRadicalActivistsDoneBtnB");
            }
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CrackDownRadicalActivistsrapport"));

            district.RefreshMapDisplay();

            if (dialogue)
            {
                districtpanel.instantiateActionsMasses();
                districtpanel.SetUp(district);
            }
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
                district.photonView.RPC("SetRadicalSuppression", RpcTarget.Others, district.RadicalSuppression);

            }

            return message;
        }

        /// <summary>
        /// Costs 2 energy and 20 influence, floored at 0. It ends the strike and clears the union
        /// and picket flags.
        /// </summary>
        public string CrackDownDistrictStrike(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 2;
            pj.Influence -= 20;
            if(pj.Influence < 0)
            {
                pj.Influence = 0;
            }


            district.RadicalSuppression = true;
            district.Strike = false;
            district.CCPunion = false;
            district.StrikePickets = false;

            // The Communists lose 10 with workers whichever faction pj belongs to.
            district.WorkersRelationsFactions[SetUpAssociations.setup.Communists] -= 10;
            district.SetAllRelationsWithFaction(SetUpAssociations.setup.Communists);

            bool puissance = false;

            // A foreign power with interests here gains 5 with pj's faction in both directions,
            // the opposite of the -5 applied in DistrictStrike.
            if (district.GetFactionForeignInterest() != null)
            {
                FactionManager puiss = district.GetFactionForeignInterest();
                pj.faction.relationsFaction[puiss] += 5;
                puiss.relationsFaction[pj.faction] += 5;


                pj.faction.SetRelationScoreWithAllFactions();
                puiss.SetRelationScoreWithAllFactions();

                puissance = true;
            }


            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;



                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CrackDownDistrictStrikeDone");

                if (puissance)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CrackDownDistrictStrikeForeign");
                    // Replace runs over the whole main text after the foreign sentence is
                    // appended, filling "[power]" with the translated name of the interested
                    // faction.
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[power]", I18n.DisplayText(district.GetFactionForeignInterest().nom));
                }
                    

                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CrackDownDistrictStrikeBtn");
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("CrackDownDistrictStrikerapport"));
            district.RefreshMapDisplay();

            if (dialogue)
            {
                districtpanel.instantiateActionsMasses();
                districtpanel.SetUp(district);
            }

            // All four district flags changed above are sent to the other clients, together with
            // pj's influence.
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetRadicalSuppression", RpcTarget.Others, district.RadicalSuppression);
                district.photonView.RPC("SetStrike", RpcTarget.Others, district.Strike);
                district.photonView.RPC("SetCCPunion", RpcTarget.Others, district.CCPunion);
                district.photonView.RPC("SetStrikePickets", RpcTarget.Others, district.StrikePickets);
            }

            return message;
        }

        /// <summary>
        /// Costs 3 energy and 10 influence, floored at 0. It rolls a d10 against a diplomacy score,
        /// and success ends the strike. Unionists gain more, and their gain spreads to workers
        /// across the province.
        /// </summary>
        public string DistrictStrikeMediation(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 3;
            pj.Influence -= 10;
            if(pj.Influence < 0)
            {
                pj.Influence = 0;
            }


            bool reussite = false;
            // The score starts at 5 and each modifier adds or removes whole points. Relations
            // between 41 and 59 add nothing. For example, a diplomat who is charismatic, with
            // workers at 70 and merchants at 30, scores 5 + 3 + 2 + 2 - 3 = 9.
            int chanceDiplomatie = 5;

            if (pj.diplomat) chanceDiplomatie += 3;

            if (pj.pragmatique) chanceDiplomatie += 2;
            if (pj.empathique) chanceDiplomatie += 2;
            if (pj.sociable) chanceDiplomatie += 2;
            if (pj.indechiffrable) chanceDiplomatie += 2;
            if (pj.charismatique) chanceDiplomatie += 2;

            if (district.WorkersRelationsFactions[pj.faction] >= 60) chanceDiplomatie += 2;
            else if (district.WorkersRelationsFactions[pj.faction] <= 40) chanceDiplomatie -= 3;
            if (district.MerchantsRelationsFactions[pj.faction] >= 60) chanceDiplomatie += 2;
            else if (district.MerchantsRelationsFactions[pj.faction] <= 40) chanceDiplomatie -= 3;
            if (pj.gamgman) chanceDiplomatie += 1;

            if (pj.province == district.province) chanceDiplomatie += 1;
            if (pj.province != null && pj.province.North != district.province.North) chanceDiplomatie -= 2;
            // The shared-ethnicity bonus is skipped when the district's ethnie is "han".
            if (pj.ethnie == district.ethnie && district.ethnie != "han") chanceDiplomatie += 3;


            // Range(1, 11) gives 1 to 10. Success needs roll <= score, so a score of 9 wins 90% of
            // the time, 10 or more always wins, and 0 or less never does.
            int jetReussite = UnityEngine.Random.Range(1, 11);
            if (jetReussite <= chanceDiplomatie)
            {
                reussite = true;

                district.Strike = false;

                // A unionist gains 50 influence and 20 partisans, plus 75 workers' relation here
                // and 10 in every district in the province's ListeDistricts. This district gets
                // that 10 on top of the 75 if it appears in the list.
                if (pj.unionist)
                {
                    pj.Influence += 50;
                    pj.Partisans += 20;


                    district.WorkersRelationsFactions[pj.faction] += 75;
                    district.SetAllRelationsWithFaction(pj.faction);


                    foreach (ProvinceSpots dist in district.province.ListeDistricts)
                    {
                        dist.WorkersRelationsFactions[pj.faction] += 10;
                        dist.SetAllRelationsWithFaction(pj.faction);
                    }
                }
                else
                {
                    // A non-unionist gains 25 influence and 10 relation with both workers and
                    // gentry in this district only.
                    pj.Influence += 25;

                    district.WorkersRelationsFactions[pj.faction] += 10;
                    district.GentryRelationsFactions[pj.faction] += 10;
                    district.SetAllRelationsWithFaction(pj.faction);
                }


            }

            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;



                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);

                if (reussite)
                {
                    if (pj.unionist)
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeMediationDoneSuccessWorker");
                        DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictStrikeMediationWorkersBtn");
                    }
                    else
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeMediationDoneNeutralSuccess");
                        DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictStrikeMediationBtn");
                    }



                }

                else
                {

                    if (pj.unionist)
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeMediationDoneEchecWorkers");
                    }
                    else
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictStrikeMediationEchecNeutral");
                    }

                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictStrikeMediationBtnEchec");
                }

                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }

            // A report is added only when the mediation succeeded.
            if (reussite)
            {
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("DistrictStrikeMediationrapport"));
            }

            district.RefreshMapDisplay();

            if (dialogue)
            {
                // Mediation rebuilds the panel with the defence action list.
                districtpanel.instantiateActionsDefence();
                districtpanel.SetUp(district);
            }
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
                district.photonView.RPC("SetStrike", RpcTarget.Others, district.Strike);
            }

            return message;
        }

        /// <summary>
        /// Costs 4 energy. It adds the same support amount to all five social groups for both the
        /// Communists and the GMD, marks the district as promoted, and runs the activist check.
        /// </summary>
        public string PromoteNorthernExpedition(PnjManager pj, ProvinceSpots district, bool dialogue = true)
        {
            string message;
            message = "";

            //COUT EN ENERGIE
            pj.Energie -= 4;

            // Support starts at 15 and can reach 22 with every bonus (15 + 2 + 2 + 1 + 2).
            int soutiens = 15;

            if (pj.province == district.province) soutiens += 2;
            if (pj.ethnie == district.ethnie && district.ethnie != "han") soutiens += 2;
            if (pj.gamgman) soutiens += 1;
            if (pj.charismatique) soutiens += 2;




            district.WorkersRelationsFactions[Communists] += soutiens;
            district.GentryRelationsFactions[Communists] += soutiens;
            district.PeasantsRelationsFactions[Communists] += soutiens;
            district.MerchantsRelationsFactions[Communists] += soutiens;
            district.StudentsRelationsFactions[Communists] += soutiens;

            district.WorkersRelationsFactions[GMD] += soutiens;
            district.GentryRelationsFactions[GMD] += soutiens;
            district.PeasantsRelationsFactions[GMD] += soutiens;
            district.MerchantsRelationsFactions[GMD] += soutiens;
            district.StudentsRelationsFactions[GMD] += soutiens;

            district.SetAllRelationsWithFaction(Communists);
            district.SetAllRelationsWithFaction(GMD);

            district.NorthernExpeditionPromoted = true;

            if (dialogue)
            {

                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;



                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteNorthernExpeditionDone") + " " + soutiens.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteNorthernExpeditionBtn");
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PromoteNorthernExpeditionrapport"));
            // The activist check runs after the report is added, on every call.
            TestIfActicistCaught(pj, district);


            district.RefreshMapDisplay();

            if (dialogue)
            {

                // The panel list follows pj's faction: masses actions for the Communists, defence
                // actions for any other faction.
                if (pj.faction == Communists)
                {
                    districtpanel.instantiateActionsMasses();
                }
                else
                {
                    districtpanel.instantiateActionsDefence();
                }
                    
                districtpanel.SetUp(district);
            }

            if (PhotonNetwork.IsConnected)
            {
                // Only the promoted flag is sent to other clients here.
                district.photonView.RPC("SetNorthernExpeditionPromoted", RpcTarget.Others, true);

            }

            return message;
        }

    }
