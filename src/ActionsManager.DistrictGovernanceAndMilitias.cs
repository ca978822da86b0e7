/*
 * Runs the district actions a character (pj) can take on a district: overseeing it,
 * self-government, merchant militias, reclaiming the governorship, peasant propaganda, coalitions
 * and militias, and punishing landlords. Every method follows the same pattern: subtract the cost
 * from pj's Energie, Influence or Partisans, change district, faction or character state, then,
 * only when dialogue is true, fill the shared dialogue screen with a background, a localized text
 * and a single visible choice B. After that it refreshes the map, rebuilds the district panel when
 * dialogue is true, and pushes the changed values through Photon RPCs when connected. With
 * dialogue false the same rules run without touching any dialogue or panel UI.
 * RaiseMerchantMilitia and MobilizeMerchantCorps return the report line they add to the district;
 * the other methods return an empty string.
 */
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;

public partial class ActionsManager : MonoBehaviourPunCallbacks

{

    //script qui liste et qui gère les actions des personnages = il exécute les actions. Le calcul du résultat de chacune est fait en aléatoire dans le manager de chaque perso puisqu'ils sont différents. Ici, je décris juste comment elles se comportent.

    //je l'appelle comme ça car ça sert aussi à appeler depuis le script de conversation, les actions à démarrer.

    /////////////////////////////////////////////// Champ d'actions


    //Economie
    public string SuperviseDistrict(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        // Nothing below assigns this, so the method always returns an empty string.
        string UpdateDisplay = "";

        // The cost is taken first and with no lower bound in this method, so Energie can go
        // negative if the caller allows the action anyway.
        pj.Energie -= 3;

        // + influence
        district.IncreaseAllPoliciesScore(10);

        //test si le district se révolte ?
        district.UpdateCheckRevolte(false);


        // The +1 applies only below 100, so a district at 100 or above gains nothing.
        if (district.vitalite < 100)
        {

            district.vitalite += 1;

        }




        //RELATIONS---------

        if (pj.province != null && district.province == pj.province)
        {

            // This applies only when pj has a province and it is the district's own province: a
            // gamgman character adds 2 to the relation with every class, any other character adds
            // 1.
            if (pj.gamgman == true)
            {

                district.ChangeRelationWithAllClasses(pj.faction, 2);
            }

            else
            {
                district.ChangeRelationWithAllClasses(pj.faction, 1);
            }


        }

        // Each of the four traits adds 1 to its own class's relation, and only when that class
        // dictionary already has an entry for pj.faction. A character with several traits gets
        // every matching bonus, for example gentry plus unionist gives +1 gentry and +1 workers.
        if (pj.gentry == true && district.GentryRelationsFactions.ContainsKey(pj.faction))
        {

            district.GentryRelationsFactions[pj.faction] += 1;

        }

        if (pj.unionist == true && district.WorkersRelationsFactions.ContainsKey(pj.faction))
        {

            district.WorkersRelationsFactions[pj.faction] += 1;

        }

        if (pj.peasantleader == true && district.PeasantsRelationsFactions.ContainsKey(pj.faction))
        {

            district.PeasantsRelationsFactions[pj.faction] += 1;

        }

        if (pj.theorist == true && district.StudentsRelationsFactions.ContainsKey(pj.faction))
        {

            district.StudentsRelationsFactions[pj.faction] += 1;

        }

        // This runs after all the per-class edits above, so it works from this faction's final
        // values.
        district.SetAllRelationsWithFaction(pj.faction);


        // The text below is built with the same conditions as the relation changes above, so each
        // bonus that was applied appends its own sentence to the main text.
        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            // Only choice B is shown, and it is the one given a label and a target node below.
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SuperviseDistrictDone");


            if (pj.province != null && district.province == pj.province)
            {

                if (pj.gamgman == true)
                {

                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictDoneOrigineProvinceB");

                }
                else
                {

                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictDoneOrigineProvince");

                }
            }


            if (pj.gentry == true && district.GentryRelationsFactions.ContainsKey(pj.faction))
            {

                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictGentry");
            }

            if (pj.unionist == true && district.WorkersRelationsFactions.ContainsKey(pj.faction))
            {

                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictWorkers");
            }

            if (pj.peasantleader == true && district.PeasantsRelationsFactions.ContainsKey(pj.faction))
            {

                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictPeasants");
            }

            if (pj.theorist == true && district.StudentsRelationsFactions.ContainsKey(pj.faction))
            {

                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SuperviseDistrictIdeologist");
            }


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SuperviseDistrictBtn");


            // Choice B is routed to the conversation node coded "fin".
            DialoguesManager.manager.codeNoeudConversationB = "fin";


        }



        // This runs whether or not dialogue is shown, so the map reflects the vitality and
        // relation changes in both modes.
        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            // The panel is rebuilt with the economy action list and then set up again for this
            // district, so it reads the values just changed.
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Of the values changed above, this method sends only vitality to the other clients.
            district.photonView.RPC("SetVitalite", RpcTarget.Others, district.vitalite);
        }


        return UpdateDisplay;
    }



    public string SelfGovernment(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        // Stays empty, so the method returns an empty string.
        string UpdateDisplay = "";

        pj.Energie -= 2;
        // Unlike most actions here, this one gives Influence (+10) instead of costing it.
        pj.Influence += 10;

        //modif
        district.selfgovernment = true;
        // The acting faction gets +20 with every class, while the loop below takes 10 from each
        // rival.
        district.ChangeRelationWithAllClasses(pj.faction, 20);

        //les autres factions perdent
        foreach (FactionManager factions in ListManager.manager.GetListFactions())
        {

            if (factions != pj.faction)
            {

                // A rival is penalised only when it already has an entry in the workers relation
                // dictionary, which serves as the test that the faction is present in this
                // district.
                if (district.WorkersRelationsFactions.ContainsKey(factions))
                {

                    district.ChangeRelationWithAllClasses(factions, -10);
                }
            }


        }


        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SelfGovernmentDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SelfGovernmentBtn");


        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Both values go to all other clients, while several later actions send Influence to
            // the master client only.
            district.photonView.RPC("SetSelfgovernment", RpcTarget.Others, district.selfgovernment);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
        }



        district.RefreshMapDisplay();

        if (dialogue == true)
        {
            // The panel is rebuilt with the society action list, and it runs after the RPCs and
            // the map refresh.
            districtpanel.instantiateActionsSociety(false);
            districtpanel.SetUp(district);
        }


        return UpdateDisplay;
    }



    //Defence
    public string RaiseMerchantMilitia(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";

        pj.Energie -= 2;
        // Costs 2 Energie and 25 Influence.
        pj.Influence -= 25;

        // The progression is set to 25, not added, so raising the militia again restarts any
        // progress at 25. The promoter is stored as the character object.
        district.progression_MerchantMilitia = 25;
        district.promoteur_MerchantMilitia = pj;



        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaiseMerchantMilitiaDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaiseMerchantMilitiaBtn");


        }


        // The report text is built whether or not dialogue is shown. It is added to the district,
        // sent to other clients as the major report, and returned to the caller.
        UpdateDisplay = I18n.DisplayText("MerchantMilitiaIA");
        district.AddRapport(UpdateDisplay);

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Influence goes only to the master client, while the district values go to every
            // other client.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);

            district.photonView.RPC("SetMajorReport", RpcTarget.Others, UpdateDisplay);
            district.photonView.RPC("Setprogression_MerchantMilitia", RpcTarget.Others, district.progression_MerchantMilitia);
            // The promoter is sent by pj.nom rather than as an object, so receiving clients have
            // to resolve the character from that name.
            district.photonView.RPC("Setpromoteur_MerchantMilitia", RpcTarget.Others, pj.nom);
        }

        //update 
        if (dialogue == true)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }

        return UpdateDisplay;
    }



    public string MobilizeMerchantCorps(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";

        pj.Energie -= 1;
        // Costs 1 Energie and 25 Influence.
        pj.Influence -= 25;

        // Mobilizing uses up the militia progress by resetting it to 0, so another corps needs
        // progress to build up again.
        district.progression_MerchantMilitia = 0;


        // The spawn call returns the new unit, and its strength is computed at once so the map
        // refresh below shows it.
        SpawnUnitsManager.manager.SpawnMerchantCorps(district, pj).UpdateUniteStrenght();



        if (dialogue == true)
        {



            // Uses the Minutan background rather than CityGate.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizeMerchantCorpsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizeMerchantCorpsBtn");


        }


        // As in RaiseMerchantMilitia, the report text is logged to the district and also returned.
        UpdateDisplay = I18n.DisplayText("MobilizeMerchantCorpsIA");
        district.AddRapport(UpdateDisplay);


        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Sends the reset progression so other clients do not still see the old militia
            // progress.
            district.photonView.RPC("Setprogression_MerchantMilitia", RpcTarget.Others, district.progression_MerchantMilitia);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
        }

        return UpdateDisplay;
    }



    //Society
    public string ReclaimGovernorship(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";

        pj.Energie -= 1;

        // Costs 1 Energie and 50 Influence, whatever the outcome.
        pj.Influence -= 50;

        //calcul

        //-récup qui c'est LE leader

        GovernmentManager angov = pj.faction.recognizedGovernment;
        // chief is the faction controlling the government that pj's faction recognizes. It stays
        // null when no government is recognized, and the chief-based modifiers are then skipped.
        FactionManager chief = null;


        //récup le gouv en place
        if (angov != null)
        {
            // The controller of the recognized government is the faction whose leader is currently
            // in charge.
            chief = angov.Controller;

        }

        //récup chef si il y en a un
        PnjManager actuelchef = null;

        if (chief != null)
        {

            // actuelchef is that faction's leader, and it is used below for the character relation
            // changes.
            actuelchef = chief.GetFactionLeader();

        }


        //score
        int obj = 0;
        // Random.Range with ints excludes the upper bound, so the roll is 0 to 100. Success needs
        // obj >= roll: obj of 100 or more always succeeds, and obj below 0 never succeeds through
        // the roll.
        int rancunier = UnityEngine.Random.Range(0, 101);//permet de la faire ratée pour gentry selon présent

        bool success = false;




        //relations with faction in command
        if (chief != null)
        {

            // The acting faction's relation score toward the controlling faction is the base of
            // obj.
            obj += pj.faction.relationsFaction[chief];

        }

        //mental
        if (pj.ambitious == true)
        {
            // Ambitious characters are penalised by 25, while opportunistic ones get 25.
            obj -= 25;
        }

        if (pj.opportunistic == true)
        {
            obj += 25;
        }


        //bonus
        if (pj.statesman == true)
        {
            // Statesman, gentry and diplomat each add 10 and stack, up to +30.
            obj += 10;
        }

        if (pj.gentry == true)
        {
            obj += 10;
        }

        if (pj.diplomat == true)
        {
            obj += 10;
        }


        //malus sauf aventurier

        if (pj.faction != chief)
        {
            if (pj.Loyaute < 50)
            {
                // These modifiers apply only when pj's faction does not control the government.
                // Loyalty below 50 adds 25.
                obj += 25;
            }


            //faction nouvelle =plus de chance que ça marche

            if (pj.faction.CountFactionProvinces() <= 1)
            {

                // One province or fewer adds 25, three or more subtracts 25, and exactly two adds
                // nothing.
                obj += 25;
            }
            else if (pj.faction.CountFactionProvinces() >= 3)//malus si pas nouvelle faction
            {
                obj -= 25;
            }

            //si pers déjà ennemie, sa cause est perdue
            if (chief != null && pj.faction.CheckEnemy(chief) == true && pj.Loyaute > 50)
            {

                // An enemy faction with loyalty above 50 loses 100, which puts obj out of reach of
                // most rolls. For example, relation 30 - 100 = -70 never succeeds.
                obj -= 100;

            }
        }
        else//si c'est le chef, il obtient directement sa part du gâteau
        {

            // When pj's own faction controls the government, success is set directly and the roll
            // below cannot undo it. Worked example for another faction: relation 30, opportunistic
            // +25, gentry +10, loyalty 40 +25, one province +25 gives obj 115, which beats every
            // roll from 0 to 100.
            success = true;

        }
        //test---


        if (obj >= rancunier)
        {
            success = true;
        }


        if (success == true)
        {

            // The governorship changes on the district's province, not on the district itself.
            district.province.ChangeGovernor(pj);

            //perd loyauté
            pj.Loyaute -= 10;

            if (pj.opportunistic == true)
            {

                // Loyalty drops by 10 on success, and by 20 in total for an opportunistic
                // character.
                pj.Loyaute -= 10;

            }


            //score max si perso présent
            //relation bonus si perso présent
            if (actuelchef != null && pj.relationsPJ.ContainsKey(actuelchef) == true)
            {

                // The relation with the current leader rises by 50 and is clamped at 100. For
                // example, 70 becomes 120 and then 100.
                pj.relationsPJ[actuelchef] += 50;

                if (pj.relationsPJ[actuelchef] > 100)
                {
                    pj.relationsPJ[actuelchef] = 100;
                }

                if (PhotonNetwork.IsConnected == true)
                {
                    // These RPCs are sent only inside this block, so the loyalty loss reaches
                    // other clients only when a current leader is present in pj's relations.
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, actuelchef.nom, pj.relationsPJ[actuelchef]);
                    pj.photonView.RPC("SetLoyaute", RpcTarget.Others, pj.Loyaute);
                }


            }

        }
        else//si a raté
        {

            if (actuelchef != null)
            {

                //score pj bas si perso présent
                pj.relationsPJ[actuelchef] -= 25;
                if (pj.relationsPJ[actuelchef] < 0)
                {
                    // On failure the relation with the leader drops by 25 and is clamped at 0. For
                    // example, 10 becomes -15 and then 0.
                    pj.relationsPJ[actuelchef] = 0;
                }


                //score faction bas si perso présent

                if (chief != null && pj.faction.relationsFaction.ContainsKey(chief) == true)
                {
                    pj.faction.relationsFaction[chief] -= 25;
                    // The faction-level penalty of 25 is applied only when a relation entry
                    // exists, and the faction's overall relation scores are then recomputed.
                    pj.faction.SetRelationScoreWithAllFactions();
                }


                if (PhotonNetwork.IsConnected == true)
                {
                    // Only the character relation is synced here. The faction relation change is
                    // not sent by this method.
                    pj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, actuelchef.nom, pj.relationsPJ[actuelchef]);
                }
            }
        }



        if (dialogue == true)
        {



            // The dialogue text depends on success, while choice B gets the same label in both
            // cases.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            if (success == true)
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReclaimGovernorshipDone");
            }
            else
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReclaimGovernorshipDoneEchec");
            }


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReclaimGovernorshipBtn");


        }

        if (dialogue == true)
        {
            districtpanel.instantiateActionsSociety(false);
            districtpanel.SetUp(district);
        }


        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // The Influence cost is synced to the master client whatever the outcome.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
        }

        return UpdateDisplay;
    }


    //Masses
    public string SpiritSoldiersLeafletsAndSlogans(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";


        pj.Energie -= 2;

        pj.Partisans -= 5;

        // Costs 2 Energie, 5 Partisans and 5 Influence.
        pj.Influence -= 5;

        // goldSucces starts at 1, the modifiers below add or remove points, and the result is
        // added to both peasant and gentry relations.
        int goldSucces = 1;


        //--bonus
        if (pj.province == district.province)//origin of resear
        {
            goldSucces += 5;
        }


        if (district.vitalite < 50)
        {
            // The vitality bonuses stack: below 50 gives +5, and below 25 gives +15 in total.
            goldSucces += 5;
        }


        if (district.vitalite < 25)
        {
            goldSucces += 10;
        }



        //malus
        if (district.vitalite >= 75)
        {
            // A thriving district, with vitality 75 or more, takes -10.
            goldSucces -= 10;
        }


        // Checks pj.province for null first, like the test at the top of SuperviseDistrict.
        if (pj.province != null && pj.province.South != district.province.South)
        {
            // A character whose province is on the other side of the South flag takes -10.
            goldSucces -= 10;
        }




        if (district.GetMediumInfluence(district.owner) < 40)
        {
            // The owner's medium influence gives +5 below 40 and -5 above 60. Above 75 it gives
            // -20 in total, because both upper checks apply.
            goldSucces += 5;
        }

        //too far from central government
        if (district.GetMediumInfluence(district.owner) > 60)
        {
            goldSucces -= 5;
        }

        if (district.GetMediumInfluence(district.owner) > 75)
        {
            goldSucces -= 15;
        }



        //tradition
        goldSucces -= (int)((100 - district.tradition) * 0.1f);

        //not still used to old dynasty state
        if (district.tradition < 70)
        {
            // The tradition penalty is (100 - tradition) × 0.1, truncated, plus 5 more below 70.
            // Tradition 80 gives -2, and tradition 40 gives -6 - 5 = -11.
            goldSucces -= 5;
        }



        if (pj.charismatique == true)
        {
            // Worked example: same province +5, vitality 40 +5, owner influence 50 (nothing),
            // tradition 80 -2, charismatic +5 gives 1 + 5 + 5 - 2 + 5 = 14.
            goldSucces += 5;
        }

        // pour éviter que ça ne descende sous 0;
        if (goldSucces <= 0)
        {
            // A zero or negative total becomes 1, so the action always adds at least 1 point.
            goldSucces = 1;
        }


        district.PeasantsRelationsFactions[pj.faction] += goldSucces;
        // Both dictionaries are read with the indexer, so each one needs an entry for pj.faction.
        district.GentryRelationsFactions[pj.faction] += goldSucces;
        district.SetAllRelationsWithFaction(pj.faction);


        //révolte peasants si vasalos trop fort
        if (district.PeasantsRelationsFactions[pj.faction] > 60 && district.PeasantsRelationsFactions[district.owner] < 40 && pj.faction != district.owner)
        {

            // The revolt check is flagged when pj's faction is a different faction from the owner,
            // its peasant relation is above 60, and the owner's peasant relation is below 40.
            district.checkRevolte = true;

        }




        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedRuralChina;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            // The points gained are appended to the message so the player sees the computed
            // goldSucces.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpiritSoldiersLeafletsAndSlogansDone") + " " + goldSucces.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpiritSoldiersLeafletsAndSlogansBtn");


        }



        // The report is logged through the method that also handles the multiplayer reports, so no
        // separate report RPC is sent here.
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SpiritSoldiersLeafletsAndSlogansrapport"));



        TestIfActicistCaught(pj, district);


        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Only the character resources are synced here. The relation changes and checkRevolte
            // are not sent by this method.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);


        }

        return UpdateDisplay;
    }



    public string GatheringLocalCoalition(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";


        pj.Energie -= 1;


        pj.Influence -= 25;
        // Costs 1 Energie, 25 Influence and 15 Partisans, paid whether or not the coalition forms.
        pj.Partisans -= 15;



        // The threshold is roughly the average of the peasant relation, the gentry relation and
        // tradition, rounded down. For example, (60 + 40 + 80) × 0.333 = 59.94, giving 59.
        int DegreDeSuccess = (int)(Mathf.Floor((district.PeasantsRelationsFactions[pj.faction] + district.GentryRelationsFactions[pj.faction] + district.tradition) * 0.333f));

        int score = UnityEngine.Random.Range(0, 101);


        if (pj.charismatique == true)
        {
            // The roll is 0 to 100, and a charismatic character lowers it by 20. With a threshold
            // of 59, a plain roll succeeds on 0 to 58 (59 of 101 values), and a charismatic one on
            // 0 to 78.
            score -= 20;
        }


        if (score < DegreDeSuccess)
        {

            // A unit spawns only on success, and its strength is computed at once.
            SpawnUnitsManager.manager.SpawnPeasantCoalition(district, pj).UpdateUniteStrenght();
        }



        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            // The same test as above is used, because score and DegreDeSuccess are not changed in
            // between.
            if (score < DegreDeSuccess)
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GatheringLocalCoalitionDoneReussite");
            }
            else
            {

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GatheringLocalCoalitionDoneEchec");
            }


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GatheringLocalCoalitionBtn");


        }


        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
        }

        return UpdateDisplay;
    }



    public string FoundingNewChapter(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";

        pj.Energie -= 4;

        // Costs 4 Energie and 25 Influence, and it spawns the first unit right away with no roll.
        pj.Influence -= 25;

        //lancement de la première unité de militants
        SpawnUnitsManager.manager.SpawnPlayerRedSpear(district, pj).UpdateUniteStrenght();



        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FoundingNewChapterDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FoundingNewChapterBtn");


        }

        // Refreshed so the new unit shows on the map.
        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);
        }

        return UpdateDisplay;
    }



    public string PeasantSelfDefenceCorps(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";


        pj.Energie -= 4;

        // Costs 4 Energie and 25 Partisans, and it sets a lasting flag on the district instead of
        // spawning a unit.
        pj.Partisans -= 25;

        district.PeasantSelfDefence = true;



        TestIfActicistCaught(pj, district);




        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantSelfDefenceCorpsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantSelfDefenceCorpsBtn");


        }


        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {

            pj.photonView.RPC("SetPartisansPJ", RpcTarget.MasterClient, pj.Partisans);

            // The flag is sent as a literal true, which matches the value just set.
            district.photonView.RPC("SetPeasantSelfDefence", RpcTarget.Others, true);
        }

        return UpdateDisplay;
    }



    public string MobilizePeasantSelfDefence(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";


        pj.Energie -= 1;

        // Costs 1 Energie and 5 Influence.
        pj.Influence -= 5;

        // These flags record which counter-units spawned, so the dialogue text and the RPCs below
        // can depend on them.
        bool SpawnCaravane = false;
        bool SpawnMinutan = false;

        UniteCombattante DefenceCorps = SpawnUnitsManager.manager.SpawnPeasantDefenceCorps(district, pj);
        DefenceCorps.UpdateUniteStrenght();//prend en compte listes de unités
        DefenceCorps.SetApparence();//correction apparence en fonction des unités


        district.RefreshMapDisplay();

        //police provincilae

        if (district.progression_IncreasePoliceForces >= 100 && district.Armee2Token.unit == null && district.owner != pj.faction && district.TaxeCollector != null)
        {


            // A police unit spawns for the district's tax collector only when the police
            // progression has reached 100, the second army slot is empty, the district is owned by
            // another faction and a tax collector exists. The progression is then reset to 0, so
            // the police answer only once per build-up.
            UniteCombattante artificialUnit = SpawnUnitsManager.manager.SpawnProvincialPolice(district, district.TaxeCollector);

            artificialUnit.UpdateUniteStrenght();
            artificialUnit.SetApparence();


            district.progression_IncreasePoliceForces = 0;

            district.RefreshMapDisplay();


            SpawnCaravane = true;
        }


        //minutan

        if (district.Minutan == true && district.Armee2Token.unit == null && district.owner != pj.faction && district.TaxeCollector != null)
        {


            // The Minutan response uses the same conditions as the police response, except that it
            // needs the Minutan flag. The flag is cleared after spawning, so it triggers only once
            // until it is set again.
            UniteCombattante artificialUnit2 = SpawnUnitsManager.manager.SpawnMinutan(district, district.TaxeCollector);

            artificialUnit2.UpdateUniteStrenght();
            artificialUnit2.SetApparence();



            district.Minutan = false;

            district.RefreshMapDisplay();

            SpawnMinutan = true;
        }


        if (dialogue == true)
        {



            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);



            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizePeasantSelfDefenceDone");


            if (SpawnCaravane == true)
            {

                // The extra sentences reuse localization keys with the MobilizePickets prefix.
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("MobilizePicketsDonePolice");
            }


            if (SpawnMinutan == true)
            {

                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("MobilizePicketsDoneMinutan");
            }


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizePeasantSelfDefenceBtn");


        }


        // Refreshed again after the dialogue, so the map shows every unit spawned above.
        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // The police progression is sent on every call, and sent again when the police
            // spawned.
            district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, district.progression_IncreasePoliceForces);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.MasterClient, pj.Influence);
            //minutmen
            if (SpawnMinutan == true)
            {

                district.photonView.RPC("SetMinutan", RpcTarget.Others, district.Minutan);
                // Minutan guns are sent alongside the cleared Minutan flag when the Minutan unit
                // spawned.
                district.photonView.RPC("SetMinutanGuns", RpcTarget.Others, district.MinutanGuns);
            }

            //provinces police
            if (SpawnCaravane == true)
            {
                district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, district.progression_IncreasePoliceForces);
            }
        }

        return UpdateDisplay;
    }



    // punitions
    //vitalité baisse fortement(-10), tradition baisse(-5), ressenti gentry et marchand chute(-30)

    public string PunishLandlords(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {

        string UpdateDisplay = "";


        pj.Energie -= 1;

        // Costs 1 Energie and 25 Partisans. LandlordsPurged is set permanently by this call.
        pj.Partisans -= 25;

        district.LandlordsPurged = true;



        //diminution vitalité

        district.vitalite -= 10;

        //---
        if (district.vitalite < 0)
        {

            // Vitality is clamped at 0, so 6 - 10 gives 0 rather than -4.
            district.vitalite = 0;

        }


        //diminution tradition

        district.tradition -= 5;

        //---
        if (district.tradition < 0)
        {

            // Tradition is clamped at 0 in the same way.
            district.tradition = 0;

        }


        //actions relations
        district.GentryRelationsFactions[pj.faction] -= 30;
        district.MerchantsRelationsFactions[pj.faction] -= 30;
        // The acting faction loses 30 with gentry and merchants and gains 20 with peasants. These
        // indexers need entries for pj.faction.
        district.PeasantsRelationsFactions[pj.faction] += 20;




        foreach (FactionManager factions in ListManager.manager.GetListFactions())
        {

            // Every other faction present in both the gentry and peasant dictionaries loses 30
            // with each, and its combined relations are recomputed. Merchant relations of other
            // factions are left unchanged.
            if (factions != pj.faction && district.GentryRelationsFactions.ContainsKey(factions) && district.PeasantsRelationsFactions.ContainsKey(factions))
            {

                district.GentryRelationsFactions[factions] -= 30;

                district.PeasantsRelationsFactions[factions] -= 30;

                district.SetAllRelationsWithFaction(factions);

            }
        }


        // The acting faction's combined relations are recomputed after its own per-class edits.
        district.SetAllRelationsWithFaction(pj.faction);


        if (dialogue == true)
        {




            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia;
            //panel fondu qui la recouvre
            NavigationManager.manager.TextePanelFondu.text = "";

            //affichage cadre + fond noir
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);




            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PunishLandlordsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PunishLandlordsBtn");


            // As in SuperviseDistrict, choice B is routed to the node coded "fin".
            DialoguesManager.manager.codeNoeudConversationB = "fin";


        }


        district.RefreshMapDisplay();


        if (dialogue == true)
        {
            districtpanel.instantiateActionsMasses(false);
            districtpanel.SetUp(district);
        }

        //enregistrement photon
        if (PhotonNetwork.IsConnected == true)
        {
            // Vitality, tradition and the purge flag are synced after the map refresh, while the
            // relation changes are not sent by this method.
            district.photonView.RPC("SetVitalite", RpcTarget.Others, district.vitalite);
            district.photonView.RPC("SetTradition", RpcTarget.Others, district.tradition);
            district.photonView.RPC("SetLandlordsPurged", RpcTarget.Others, district.LandlordsPurged);
            // Partisans go to others here, while the other actions send them
            // to the master client.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.Others, pj.Partisans);
        }

        return UpdateDisplay;
    }


}
