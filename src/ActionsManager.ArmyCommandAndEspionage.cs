/*
 * Runs the army actions a character (pj) can take on a combat unit: promoting its officer,
 * retaking a district, paying the troops, turning the army, recruiting bandits, planting spies or
 * informants, and purging them. Each method takes pj's energy and other costs first. It then
 * changes unit, province or faction state, and fills the shared dialogue panel only when dialogue
 * is true. When Photon is connected it pushes the changed values to other clients by RPC, then
 * refreshes the displays. SpyArmy and ArmyInformant add pj.faction to lists on the unit;
 * CounterIntelligence empties those lists, and its odds depend on how many informant entries there
 * are. Costs are paid before any roll, so a failed attempt still spends them.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Raises unit.officerRank by one and grants loyalty for the new rank. Same-faction armies that
    /// are at least as large but now outranked lose loyalty. When dialogue is false, no UI is
    /// touched, but state changes and RPCs still run.
    /// </summary>
    public string PromoteOfficer(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie--;
        // Influence is not floored here, so it can go below zero.
        pj.Influence -= 25;

        //Modification des stats
        unit.officerRank++;

        //Modification loyauté
        if (unit.officerRank == 1)
        {
            // The bonus is chosen by the rank just reached: 10, 25, 50 or 75. A rank above 4 gets
            // nothing. Example: a unit going from rank 1 to 2 gains 25, so loyalty 80 becomes 105
            // and is then capped to 100 below.
            unit.loyaute += 10;
        }
        else if (unit.officerRank == 2)
        {
            unit.loyaute += 25;
        }
        else if (unit.officerRank == 3)
        {
            unit.loyaute += 50;
        }
        else if (unit.officerRank == 4)
        {
            unit.loyaute += 75;
        }
        // Loyalty is kept within 0..100. This cap runs after whichever bonus was applied.
        if (unit.loyaute > 100)
        {
            unit.loyaute = 100;
        }

        //Décollement d'autre officiers ?*

        foreach (UniteCombattante currentUnit in ListManager.manager.GetListArmees())
        {
            // An army loses loyalty only when all of these hold: it is in the same faction, has
            // men and a province, is not the promoted unit, has manpower no smaller than the
            // promoted unit, and now has a lower rank. Example: promoting a 3000-man unit to rank
            // 2 hurts a 5000-man rank-1 army of that faction, but not a 2000-man one.
            if (currentUnit.faction == unit.faction && currentUnit.manpower > 0 && currentUnit.province != null && currentUnit != unit 
                && currentUnit.manpower >= unit.manpower && currentUnit.officerRank < unit.officerRank)
            {
                //On perd de la loyauté
                if (unit.officerRank <= 3)
                {
                    // The penalty is 10 while the new rank is 1 to 3 and 20 at rank 4 or above. It
                    // is floored at 0 just after.
                    currentUnit.loyaute -= 10;
                }
                else
                {
                    currentUnit.loyaute -= 20;
                }
                if (currentUnit.loyaute < 0)
                {
                    currentUnit.loyaute = 0;
                }

                //Multi
                if (PhotonNetwork.IsConnected)
                {
                    // Each affected army is synced inside the loop as it changes, so no second
                    // pass is needed to update other clients.
                    currentUnit.photonView.RPC("SetLoyalty", RpcTarget.All, currentUnit.loyaute);
                }
            }
        }

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            // Only choice B is shown, so the dialogue offers a single acknowledgement button.
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            if (unit.officerRank == 1)
            {
                // The text follows the same rank mapping as the loyalty bonus. Past rank 4, no
                // main text is set and the previous content stays.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteOfficerMajorGeneralDone");
            }
            else if (unit.officerRank == 2)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteOfficerLieutenantGeneralDone");
            }
            else if (unit.officerRank == 3)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteOfficerGeneralDone");
            }
            else if (unit.officerRank == 4)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteOfficerMarshallDone");
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteOfficerBtn");
        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // RpcTarget.All also runs the setter on this client, which already holds the new
            // values.
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }

        //Affichage
        if (dialogue == true)
        {
            // The army panel is refreshed only alongside the dialogue. The map is not redrawn by
            // this action.
            armypanel.RefreshDetails(unit);
        }

        return intrigueTrouvee;
    }

    //CIVIL
    public string ReclaimDistrict(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie -= 3;

        //Prise de contrôle
        unit.provinceSpots.owner = unit.faction;
        // The district goes to unit.faction while its taxes go to unit.Controller. The relation
        // changes below use pj.faction instead.
        unit.provinceSpots.TaxeCollector = unit.Controller;

        //Propagande locale (sur Philosophe)
        int lmalus = 0;
        // lmalus is a local-ties bonus and malus is a foreigner penalty. Both are worked out
        // first, then applied to every social group in the district.
        int malus = 0;
        if (unit.Controller.Localisation == unit.provinceSpots.province)
        {
            // Local ties count only when the unit's controller is present in the district's
            // province. Sharing the district's ethnie gives +5, except for "han". Having that
            // province as home gives +2. Example: same ethnie and home province give 7.
            if (unit.Controller.ethnie == unit.provinceSpots.ethnie && unit.Controller.ethnie != "han")
            {
                lmalus += 5;
            }
            if (unit.Controller.province == unit.provinceSpots.province)
            {
                lmalus += 2;
            }
        }

        //Ennemis trad
        if (unit.origine != null && unit.origine.North != unit.provinceSpots.province.North)
        {
            // The two penalties stack. A unit from the other North/South half is necessarily from
            // another province, so it takes 5 + 3 = 8. A unit from a different province in the
            // same half takes 3. A null origine takes none.
            malus += 5;
        }
        if (unit.origine != null && unit.origine != unit.provinceSpots.province)
        {
            malus += 3;
        }

        // Relations de faction
        unit.provinceSpots.WorkersRelationsFactions[pj.faction] += lmalus;
        unit.provinceSpots.PeasantsRelationsFactions[pj.faction] += lmalus;
        unit.provinceSpots.GentryRelationsFactions[pj.faction] += lmalus;
        unit.provinceSpots.MerchantsRelationsFactions[pj.faction] += lmalus;
        unit.provinceSpots.StudentsRelationsFactions[pj.faction] += lmalus;
        unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= malus;
        unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= malus;
        unit.provinceSpots.GentryRelationsFactions[pj.faction] -= malus;
        unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= malus;
        unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= malus;

        //Propagande
        if (unit.PropagandaSection == true)
        {
            // A propaganda section adds a flat +5 to each group. This stacks with the
            // administrative section's +5 below.
            unit.provinceSpots.WorkersRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.GentryRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.StudentsRelationsFactions[pj.faction] += 5;
        }

        //Administration
        if (unit.AdministrativeSection == true)
        {
            // An administrative section also raises the district's vitalite by 2. That value is
            // synced in the multiplayer block.
            unit.provinceSpots.vitalite += 2;

            unit.provinceSpots.WorkersRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.GentryRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] += 5;

            unit.provinceSpots.StudentsRelationsFactions[pj.faction] += 5;
        }

        //Mise à jour
        unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

        //Mise à jour policies en cours
        unit.provinceSpots.UnsetAllNonCompletedPolicies();

        //Modification siège gouvernement
        if (unit.provinceSpots.SiegeGouvernement != null)
        {
            Debug.Log(pj);
            // The seat of government is handed to pj.faction rather than unit.faction.
            unit.provinceSpots.SiegeGouvernement.ChangeGovController(pj.faction);
        }

        //Capitale : changement des dirigeants
        if (unit.provinceSpots.CapitaleProvince && unit.faction != null)
        {
            // Only a capital district carries the whole province's owner with it. The province
            // recolors at once, and this is skipped when the unit has no faction.
            unit.provinceSpots.province.owner = unit.faction;
            unit.provinceSpots.province.SetColor();
        }

        //Canton : déclenchement auto soulèvement stal en cas de prise par les rouges
        if (unit.provinceSpots == SetUpAssociations.setup.Guangzhou && 
            SetUpAssociations.setup.Canton.playable && GameSetUp.setup.scenario == "1927RedBases")
        {
            // This follow-up fires only for the Guangzhou district, while Canton is playable, in
            // the "1927RedBases" scenario.
            UprisingManager.manager.CantonSetActionsAterOwnerChange();
        }

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReclaimDistrictDone");
            if (lmalus > 0)
            {
                // Each extra line shows the exact number applied. A zero value adds no line.
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReclaimDistrictPropagandaLocalBounds") + lmalus.ToString();
            }
            if (malus > 0)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReclaimDistrictPropagandaForeigners") + malus.ToString();
            }
            if (unit.PropagandaSection == true)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReclaimDistrictPropagandaDone");
            }
            if (unit.AdministrativeSection == true)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReclaimDistrictAdministrationSectionDone");
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReclaimDistrictBtn");
        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // Influence is synced even though this method does not change it.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            unit.provinceSpots.photonView.RPC("SetVitalite", RpcTarget.All, unit.provinceSpots.vitalite);
            // SetOwner and SetTaxeCollector send names. owner is null when the unit has no
            // faction, so it is sent only when set; TaxeCollector must be non-null here.
            if (unit.provinceSpots.owner != null)
            {
                unit.provinceSpots.photonView.RPC("SetOwner", RpcTarget.All, unit.provinceSpots.owner.nom);
            }
            unit.provinceSpots.photonView.RPC("SetTaxeCollector", RpcTarget.All, unit.provinceSpots.TaxeCollector.nom);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
        }
        // The map is redrawn even with dialogue false, because district ownership changed.
        unit.provinceSpots.RefreshMapDisplay();

        return intrigueTrouvee;
    }

    //Paye
    public string PayTroops(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie--;
        pj.Influence += 25;
        // Paying costs money, the amount returned by unit.calculatePay(), but gives pj 25
        // Influence. Argent is not floored.
        pj.Argent -= unit.calculatePay();

        //Modification des stats
        unit.ChangeMoral(2, 0, true);
        // Loyalty gains 50 and is capped at 100. Example: 70 becomes 100, not 120.
        unit.loyaute += 50;
        if (unit.loyaute > 100)
        {
            unit.loyaute = 100;
        }

        //Marqueur de payement
        unit.Paid = true;

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            // Choice C is shown as well as B here, with its own tooltip set below.
            DialoguesActions.conv.ObjetChoixC.SetActive(true);

            //Gestion du texte
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayTroopsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayTroopsDoneBtn");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("PayTroopsDoneBtnC");
            DialoguesManager.manager.SetInfobulleC("PayTroopsDoneBtnCInfobulle");
        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // Morale is synced after ChangeMoral has run, so other clients receive its result.
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
        }
        // Only the map refresh is guarded against a unit with no district.
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }

        return intrigueTrouvee;
    }

    //TRAHIR
    public string SwitchArmySide(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie--;
        pj.Influence -= 25;
        // Energy, influence and the pay amount are all spent before the outcome is known.
        pj.Argent -= unit.calculatePay();

        //Armées d'abord
        bool reussite = true;
        // The outcome depends on total manpower, not on the unit alone. ennemies adds up every
        // army whose faction's CheckAlliance with pj.faction is true. amies adds up every army
        // whose faction's CheckAlliance with unit.faction is true. An army can count toward both
        // totals.
        int ennemies = 0;
        int amies = 0;
        foreach (UniteCombattante currentUnit in ListManager.manager.GetListArmees())
        {
            // If the target unit has no faction, no army is counted. Both totals stay 0, so the
            // comparison below fails the attempt.
            if (currentUnit.faction != null && unit.faction != null)
            {
                if (currentUnit.faction.CheckAlliance(pj.faction))
                {
                    ennemies += currentUnit.manpower;
                }
                if (currentUnit.faction.CheckAlliance(unit.faction))
                {
                    amies += currentUnit.manpower;
                }
            }
        }

        //Paranoïa
        if (pj.faction.mysticalRebelsFaction == true)
        {
            // For a pj faction flagged mysticalRebelsFaction, 24000 is removed from its own side's
            // total. That makes success harder, and the total can drop below zero.
            ennemies -= 24000;
        }

        //Echec ?
        if (amies >= ennemies)
        {
            // A tie fails. Example: ennemies 20000 and amies 20000 means the army stays put, while
            // ennemies 20001 switches it.
            reussite = false;
        }

        else
        {
            //Suppression d'un éventuel leader
            if (unit.Controller.leadPersonally == unit)
            {
                // If the old controller personally leads this army, that controller is resolved as
                // dead before control passes to pj.
                unit.Controller.ResolveCharactersDeadth("LeaderElimineTrahisonTroopes");
            }

            //Changements
            unit.loyaute += 30;
            // On success the unit takes pj as controller and pj.faction as faction, and gains 30
            // loyalty with no cap here. Tresorier is cleared, and the look is redrawn to match the
            // new faction.
            unit.Controller = pj;
            unit.Tresorier = null;
            unit.faction = pj.faction;
            unit.SetApparence();
        }

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            if (reussite == false)
            {
                //Possibilités de contournement
                if (unit.officerRank < 4)
                {
                    // On failure two ways forward may be offered. Choice A appears while the
                    // officer rank is below 4, and choice C appears when pj can still afford the
                    // pay.
                    DialoguesActions.conv.ObjetChoixA.SetActive(true);
                }
                if (pj.Argent >= unit.calculatePay())
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SwitchArmySideEchec");
                DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("SwitchArmySideDoneBtnA");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SwitchArmySideDoneBtnB");
                // The button shows the current pay amount, computed after this action's own pay
                // was already deducted.
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("SwitchArmySideDoneBtnC") + " ($" + unit.calculatePay().ToString() + ")";
                DialoguesManager.manager.SetInfobulleA("SwitchArmySideDoneBtnAInfobulle");
                DialoguesManager.manager.SetInfobulleC("SwitchArmySideDoneBtnCInfobulle");

            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SwitchArmySideDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SwitchArmySideDoneBtn");
            }

        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // These RPCs run on failure too. They then resend the unchanged controller and
            // loyalty.
            unit.photonView.RPC("SetController", RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence", RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            // Money goes to all clients, while the other values go only to the others.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
        }
        // The unit's district is used here without a null check.
        unit.provinceSpots.RefreshMapDisplay();

        return intrigueTrouvee;
    }

    //Bandits
    public string RecruitBandits(PnjManager pj, UniteCombattante unit, bool dialogue = true, bool reussiteIfIA = false)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie -= 2;
        // Half of the pay is spent up front, truncated to int. Example: a pay of 75 costs 37.
        pj.Argent -= (int)(unit.calculatePay() * 0.5f);

        bool reussite = true;
        // echec is a percentage threshold, and a roll at or under it succeeds. It starts at 33.
        // Political leanings and traits raise it, while army size, equipment and distance lower
        // it.
        int echec = 33;

        //Pentes politiques
        if (pj.bandit)
        {
            // Trait bonuses stack with no cap. Example: a bandit pj who is also charismatique
            // reaches 33 + 30 + 15 = 78.
            echec += 30;
        }
        if (pj.diplomat)
        {
            echec += 20;
        }

        //Pentes de traits
        if (pj.gamgman)
        {
            echec += 15;
        }
        if (pj.spy)
        {
            echec += 15;
        }
        if (pj.charismatique)
        {
            echec += 15;
        }
        if (pj.indechiffrable)
        {
            echec += 15;
        }
        if (pj.flamboyant)
        {
            echec += 15;
        }
        if (pj.empathique)
        {
            echec += 15;
        }
        if (pj.fourbe)
        {
            echec += 15;
        }
        if (pj.opiomane)
        {
            echec += 10;
        }
        if (pj.joueur)
        {
            echec += 10;
        }

        // Condition spéciale faction
        if (pj.faction != null)
        {
            if (pj.faction == SetUpAssociations.setup.Communists || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
            {
                if (unit.WhiteRussian == true)
                {
                    // Subtracting 1000 puts the threshold under any possible roll. A White Russian
                    // unit then cannot join Communists or the Mongol People's Party through the
                    // roll; only reussiteIfIA can still convert it.
                    echec -= 1000;
                }
            }
        }
        if (pj.faction.recruitWhiteRussians == true)
        {
            if (unit.WhiteRussian == true)
            {
                // A faction flagged recruitWhiteRussians gets +50 against White Russian units.
                echec += 50;
            }
        }

        //Malus taille
        if (unit.manpower >= 10000)
        {
            // Only one size penalty applies: -20 from 10000 men, otherwise -15 from 5000.
            // Equipment penalties stack on top of it.
            echec -= 20;
        }
        else if (unit.manpower >= 5000)
        {
            echec -= 15;
        }

        //Malus armée
        if (unit.guns > 5000)
        {
            echec -= 20;
        }
        if (unit.Cavalry == true)
        {
            echec -= 5;
        }
        if (unit.mitrailleuses > 0)
        {
            echec -= 5;
        }
        if (unit.artillerie > 0)
        {
            echec -= 5;
        }

        //Malus localisation
        if (pj.province != null && unit.origine != null && pj.province.North != unit.origine.North)
        {
            // Both distance penalties can apply together. An origin in the other North/South half
            // is also a different province, so the total is -20.
            echec -= 10;
        }
        if (pj.province != null && unit.origine != null && pj.province != unit.origine)
        {
            echec -= 10;
        }

        //Echec ?
        int roll = UnityEngine.Random.Range(1, 100);
        // roll comes from UnityEngine.Random.Range(1, 100) and lies in 1..99. A threshold of 99 or
        // more always succeeds, and one of 0 or less always fails. Example: threshold 63, then
        // roll 50 succeeds and roll 64 fails.
        if (roll > echec)
        {
            if (reussiteIfIA)
            {
                // With reussiteIfIA, a failed roll still converts the unit, but its officer rank
                // rises by one. A successful roll leaves the rank unchanged.
                unit.officerRank++;
            }
        }
        // Conversion happens on a good roll or whenever reussiteIfIA is set.
        if (roll <= echec || reussiteIfIA)
        {
            //Changements
            unit.Controller = pj;
            unit.faction = pj.faction;
            unit.SetApparence();

            //Relations sur province d'origine
            pj.Influence -= 50;
            // The 50-influence charge applies only on success and is floored at 0.
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }

            // Recruiting bandits costs 10 relation with every social group of the unit's district.
            unit.provinceSpots.WorkersRelationsFactions[pj.faction] -= 10;

            unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 10;

            unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 10;

            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] -= 10;

            unit.provinceSpots.StudentsRelationsFactions[pj.faction] -= 10;

            // SetAllRelationsWithFaction is called after the five adjustments, as in
            // ReclaimDistrict, so they take effect together.
            unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

        }
        else
        {
            // This marks failure for the dialogue only. Both cost steps have already been applied.
            reussite = false;
        }

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            if (reussite == false)
            {
                //Possibilités de contournement
                if (unit.officerRank < 4 && roll > 0)
                {
                    // The workarounds offered follow the SwitchArmySide rules: A for officer rank
                    // below 4, and C when pj can afford the full pay.
                    DialoguesActions.conv.ObjetChoixA.SetActive(true);
                }
                if (pj.Argent >= unit.calculatePay() && roll > 0)
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }

                if (roll < 0)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitBanditsEchecTotal");
                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitBanditsEchec");
                }

                // The texts for choices A and C are set even when those buttons stay hidden.
                DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("RecruitBanditsBtnA");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitBanditsBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("RecruitBanditsBtnC") + " ($" + unit.calculatePay().ToString() + ")";
                DialoguesManager.manager.SetInfobulleA("RecruitBanditsDoneBtnAInfobulle");
                DialoguesManager.manager.SetInfobulleC("RecruitBanditsDoneBtnCInfobulle");

            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitBanditsDone");
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitBanditsBaseMalus");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitBanditsDoneBtn");
            }

        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // These RPCs run whatever the outcome, resending current values either way.
            unit.photonView.RPC("SetController", RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence", RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
        }
        unit.provinceSpots.RefreshMapDisplay();

        return intrigueTrouvee;
    }

    //SPY : espionner l'armée d'une autre faction
    public string SpyArmy(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie -= 2;

        // List.Add does not check for an existing entry, so spying twice adds pj.faction twice.
        unit.SpiedBy.Add(pj.faction);

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpyArmyDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpyArmyDoneBtn");
        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // The RPC passes pj.faction's name, matching what the local list adds.
            unit.photonView.RPC("AddSpy", RpcTarget.Others, pj.faction.nom);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
            // Here the map refresh, like the panel, runs only when dialogue is true.
            unit.provinceSpots.RefreshMapDisplay();
        }

        return intrigueTrouvee;
    }

    //INFORMANT : saboter l'armée d'une autre faction
    public string ArmyInformant(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie -= 2;
        // A flat cost of 25 money, with no floor.
        pj.Argent -= 25;

        //Ajout
        unit.UndercoverAgentBy.Add(pj.faction);

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArmyInformantDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ArmyInformantBtn");

        }

        //Multi
        if (PhotonNetwork.IsConnected)
        {
            // As in SpyArmy, the remote side receives pj.faction's name.
            unit.photonView.RPC("AddUndercoverAgent", RpcTarget.Others, pj.faction.nom);
            // Money is sent only to other clients, because the local value is already updated.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.Others, pj.Argent);
        }

        //Affichage
        if (dialogue == true)
        {
            armypanel.RefreshDetails(unit);
            unit.provinceSpots.RefreshMapDisplay();
        }

        return intrigueTrouvee;
    }

    //COUNTER : anti-espionnage dans l'armée d'un chef
    public string CounterIntelligence(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string intrigueTrouvee = "";

        //Coûts de base
        pj.Energie -= 4;
        // reussite matters only for the non-paranoid roll. The paranoid branch leaves it false and
        // picks its own dialogue text.
        bool reussite = false;

        //Si paranoiaque, variante qui vise tout le monde
        if (pj.paranoiaque == true)
        {
            //Ménage dans les relations armée - faction
            unit.SpiedBy = new List<FactionManager>();
            // Replacing both lists removes every faction's spies and informants, not only hostile
            // ones.
            unit.UndercoverAgentBy = new List<FactionManager>();

            //Changement de stats
            unit.moral -= 2;
            // Morale drops by 2 and is floored at 0. Loyalty then gains 50 and is capped at 100,
            // and the unit is marked Pinned.
            if (unit.moral < 0)
            {
                unit.moral = 0;
            }
            unit.loyaute += 50;
            if (unit.loyaute > 100)
            {
                unit.loyaute = 100;
            }
            unit.Pinned = true;

            //Ben oui mais coût...
            pj.Influence += 25;

            //Multi
            if (PhotonNetwork.IsConnected)
            {
                // Every counter-intelligence RPC targets Others, since this client already holds
                // the new values.
                unit.photonView.RPC("ResetSpyLists", RpcTarget.Others);
                unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
                unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
                unit.photonView.RPC("SetPinned", RpcTarget.Others, unit.Pinned);
                pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            }
        }
        else
        {
            // With no informants there is nothing to uncover, so the action simply gives 15
            // loyalty.
            if (unit.UndercoverAgentBy.Count == 0)
            {
                unit.loyaute += 15;
                if (unit.loyaute > 100)
                {
                    unit.loyaute = 100;
                }
                //Multi
                if (PhotonNetwork.IsConnected)
                {
                    unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
                }
            }
            else
            {
                int roll = UnityEngine.Random.Range(1, 100);
                // Each informant entry adds 1 to the chance, duplicates included. Traits then add
                // 5, 25 and 10.
                int chances = unit.UndercoverAgentBy.Count;

                //Malus personnage
                if (pj.empathique)
                {
                    chances += 5;
                }
                if (pj.fourbe)
                {
                    chances += 25;
                }
                if (pj.officer)
                {
                    chances += 10;
                }

                // The test is strict. Example: 2 informants and a fourbe pj give chances 27, so
                // rolls 1..26 succeed, which is 26 out of 99.
                if (roll < chances)
                {
                    reussite = true;

                    //Ménage dans les relations armée - faction
                    unit.SpiedBy = new List<FactionManager>();
                    // Success clears both lists and gives 10 influence and 25 loyalty. A failed
                    // roll still gives 15 loyalty.
                    unit.UndercoverAgentBy = new List<FactionManager>();

                    //Gain polilitque
                    pj.Influence += 10;

                    //Changements
                    unit.loyaute += 25;
                    if (unit.loyaute > 100)
                    {
                        unit.loyaute = 100;
                    }

                    //Multi
                    if (PhotonNetwork.IsConnected)
                    {
                        unit.photonView.RPC("ResetSpyLists", RpcTarget.Others);
                        unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
                        pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
                    }

                }
                else
                {
                    //Changements
                    unit.loyaute += 15;
                    // Loyalty is capped at 100 in every branch.
                    if (unit.loyaute > 100)
                    {
                        unit.loyaute = 100;
                    }

                    //Multi
                    if (PhotonNetwork.IsConnected)
                    {
                        unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
                    }
                }
            }
        }

        //DIALOGUE
        if (dialogue == true)
        {
            //Mise en place du dialogue
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            //Gestion du texte
            if (pj.paranoiaque == true)
            {
                // The paranoia text is checked first, because reussite is never set on that
                // branch.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CounterIntelligenceDoneParanoia");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CounterIntelligenceBtn");
            }
            else if (reussite == false)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CounterIntelligenceDoneEchec");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CounterIntelligenceBtnB");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CounterIntelligenceDoneReussite");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CounterIntelligenceBtnB");
            }
        }

        //Affichage
        if (dialogue == true)
        {
            // As in SpyArmy, the map is refreshed only when the dialogue is shown.
            armypanel.RefreshDetails(unit);
            unit.provinceSpots.RefreshMapDisplay();
        }

        return intrigueTrouvee;
    }

}
