/*
 * Carries out player actions on a combat unit: taking over revolts, setting up a tax domain,
 * picketing, teaching a trade, disbanding troops, making bandits regular, and morale or training
 * actions. Most methods first charge the character `pj` energy, money, influence or partisans.
 * Each then changes unit, province or faction state, and when `dialogue` is true fills the shared
 * dialogue panel with one acknowledgement choice (B). Next, if Photon is connected, it sends the
 * changed values by RPC, and finally it refreshes the army panel (only with `dialogue`) and the
 * province map. Dialogue text is built from flags set during the state changes, so the changes
 * must come first, and RPCs carry the final clamped values. Every method returns `erreur`, which
 * is never assigned after being set to an empty string.
 */
using UnityEngine;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Costs (2 energy, 10 partisans, 10 influence) are paid before the roll, so they are lost even
    /// when the takeover fails.
    /// </summary>
    public string TakeOverRevolt(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 2;
        pj.Partisans = pj.Partisans - 10;
        pj.Influence = pj.Influence - 10;
        bool Done = true;
        int bonusrelation = 0;
        if (unit.provinceSpots != null)
        {
            bonusrelation = bonusrelation + unit.provinceSpots.PeasantsRelationsFactions[pj.faction];
            bonusrelation = bonusrelation - unit.provinceSpots.tradition;
            if (pj.ethnie != unit.provinceSpots.ethnie)
            {
                bonusrelation = bonusrelation - 10;
            }
        }
        if (pj.pragmatique)
        {
            bonusrelation = bonusrelation + 5;
        }
        if (pj.charismatique)
        {
            bonusrelation = bonusrelation + 15;
        }
        if (pj.empathique)
        {
            bonusrelation = bonusrelation + 5;
        }
        if (pj.fourbe)
        {
            bonusrelation = bonusrelation + 5;
        }
        if (pj.gamgman)
        {
            bonusrelation = bonusrelation + 5;
        }
        // Applies even when the unit has no province, so a unit without `provinceSpots` gets its
        // chance only from traits and this penalty.
        if (pj.province != unit.origine)
        {
            bonusrelation = bonusrelation - 10;
        }
        // The int overload of `Random.Range` excludes the upper bound, so the roll is 1 to 99. A
        // chance of 0 or less never succeeds and 99 or more always does; with 40 the takeover
        // succeeds on rolls 1 to 40.
        if (Random.Range(1, 100) <= bonusrelation)
        {
            // On success the unit changes hands. `SetApparence` runs after the faction is set so
            // the visuals match the new owner.
            unit.Controller = pj;
            unit.faction = pj.faction;
            unit.SetApparence();
            if (unit.provinceSpots != null)
            {
                // The gentry resent the takeover: their relation to the new faction drops by 20,
                // and `SetAllRelationsWithFaction` then recomputes the province's overall
                // relations from the changed class value.
                unit.provinceSpots.GentryRelationsFactions[pj.faction] = unit.provinceSpots.GentryRelationsFactions[pj.faction] - 20;
                unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
            }
        }
        else
        {
            Done = false;
        }
        if (dialogue)
        {

            // Only choice B is left active, as a single button that closes the result text.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (!Done)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TakeOverRevoltDoneEchec");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TakeOverRevoltBtn");

            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TakeOverRevoltDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TakeOverRevoltBtn");
            }
        }
        // These RPCs run whether or not the takeover succeeded, so on failure other clients just
        // receive the unchanged controller, appearance and loyalty. Partisans go to All while
        // influence goes to Others.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetController", RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence", RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();
        }
        return erreur;
    }

    /// <summary>
    /// Makes `pj` the tax collector of the unit's province for 2 energy and 10 influence.
    /// `unit.provinceSpots` is dereferenced directly here, so the unit must be in a province.
    /// </summary>
    public string CarveOwnDomain(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 2;
        pj.Influence = pj.Influence - 10;
        bool Done = false;
        ProvinceSpots prov = unit.provinceSpots;
        // The previous collector is captured before it is replaced, so it can be penalised and
        // synced below.
        PnjManager taxecollector = prov.TaxeCollector;

        // A local of the same ethnie and home province gets +5 with all four social classes (the
        // "honeymoon" text). Anyone else loses 10 with gentry and merchants, and
        // `UpdateCheckRevolte(true)` is run on the province.
        if (pj.ethnie == prov.ethnie && pj.province == prov.province)
        {
            prov.WorkersRelationsFactions[pj.faction] = prov.WorkersRelationsFactions[pj.faction] + 5;
            prov.PeasantsRelationsFactions[pj.faction] = prov.PeasantsRelationsFactions[pj.faction] + 5;
            prov.GentryRelationsFactions[pj.faction] = prov.GentryRelationsFactions[pj.faction] + 5;
            prov.MerchantsRelationsFactions[pj.faction] = prov.MerchantsRelationsFactions[pj.faction] + 5;
            Done = true;
        }
        else
        {
            prov.GentryRelationsFactions[pj.faction] = prov.GentryRelationsFactions[pj.faction] - 10;
            prov.MerchantsRelationsFactions[pj.faction] = prov.MerchantsRelationsFactions[pj.faction] - 10;
            prov.UpdateCheckRevolte(true);
        }
        // Recomputes the province's overall relation to the faction after the class values changed
        // above, whichever branch ran.
        prov.SetAllRelationsWithFaction(pj.faction);
        if (taxecollector != null)
        {
            // The ousted collector loses 20 influence, floored at 0; for example 15 becomes 0
            // rather than -5.
            taxecollector.Influence = taxecollector.Influence - 20;
            if (taxecollector.Influence < 0) { taxecollector.Influence = 0; }
        }
        prov.TaxeCollector = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // Both texts start with the same base line; only the appended part differs: troubles
            // for outsiders, honeymoon for locals.
            if (!Done)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CarveOwnDomainDone");
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("CarveOwnDomainDoneTroubles");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CarveOwnDomainBtn");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CarveOwnDomainDone");
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("CarveOwnDomainDoneHoneyMoon");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CarveOwnDomainBtn");
            }
        }
        // Only influence values and the new collector's name are sent. The class relation changes
        // stay on this client in this method.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, pj.Influence);
            prov.photonView.RPC("SetTaxeCollector", RpcTarget.Others, pj.nom);
            if (taxecollector != null)
            {
                taxecollector.photonView.RPC("SetInfluencePJ", RpcTarget.Others, taxecollector.Influence);
            }
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        unit.provinceSpots.RefreshMapDisplay();
        return erreur;
    }

    /// <summary>
    /// Three independent effects can fire in one picket move: a merchant boycott, new unions and a
    /// strike, and a clash with a foreign power. Unlike the other actions it charges `pj` nothing.
    /// A battle-report entry is created first and filled at the end as a movement report.
    /// </summary>
    public string ProvincialPicketMove(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        GameObject Danger = Instantiate(battlereport, ListeBattleReports);
        BattleReportsButton bb = Danger.GetComponent<BattleReportsButton>();
        bool Boycott = false;
        bool Syndicats = false;
        bool Etranger = false;
        // The boycott needs strike damages above 50 and the strike committee both on strike and
        // with vitality left. It adds 5 to the damages and costs merchants' goodwill toward both
        // `GMD` and `Communists`, whoever ordered the picket.
        if (VictoryManager.manager.HongKongStrikeDamages > 50
            && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve
            && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 0)
        {
            VictoryManager.manager.HongKongStrikeDamages = VictoryManager.manager.HongKongStrikeDamages + 5;
            unit.provinceSpots.MerchantsRelationsFactions[GMD] = unit.provinceSpots.MerchantsRelationsFactions[GMD] - 5;
            unit.provinceSpots.MerchantsRelationsFactions[Communists] = unit.provinceSpots.MerchantsRelationsFactions[Communists] - 5;
            Boycott = true;
            unit.provinceSpots.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PicketsMoveBoycottRapport"));
        }
        // Runs if either the union or the strike flag is still false, then sets both, so a
        // province already fully unionised and striking skips it. The unit gains manpower equal to
        // the province's base industry plus mining revenues; for example 300 + 200 adds 500 men.
        if (!unit.provinceSpots.CCPunion || !unit.provinceSpots.Strike)
        {
            unit.provinceSpots.CCPunion = true;
            unit.provinceSpots.Strike = true;
            unit.manpower = unit.manpower + unit.provinceSpots.Base_revenusIndustrie;
            unit.manpower = unit.manpower + unit.provinceSpots.Base_revenusMines;
            unit.provinceSpots.MerchantsRelationsFactions[pj.faction] = unit.provinceSpots.MerchantsRelationsFactions[pj.faction] - 10;
            unit.provinceSpots.GentryRelationsFactions[pj.faction] = unit.provinceSpots.GentryRelationsFactions[pj.faction] - 10;
            // Tradition falls by 5 but never below 0; a tradition of 3 becomes 0.
            unit.provinceSpots.tradition = unit.provinceSpots.tradition - 5;
            if (unit.provinceSpots.tradition < 0)
            {
                unit.provinceSpots.tradition = 0;
            }
            Syndicats = true;
            unit.provinceSpots.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PicketsMoveUnionsRapport"));
        }
        // If a foreign faction has interests in the province, relations drop by 10 in both
        // directions. Each side's overall score is then recomputed, because the two dictionaries
        // are separate.
        FactionManager foreignInfluence = unit.provinceSpots.GetFactionForeignInterest();
        if (foreignInfluence != null)
        {
            pj.faction.relationsFaction[foreignInfluence] = pj.faction.relationsFaction[foreignInfluence] - 10;
            foreignInfluence.relationsFaction[pj.faction] = foreignInfluence.relationsFaction[pj.faction] - 10;
            pj.faction.SetRelationScoreWithAllFactions();
            foreignInfluence.SetRelationScoreWithAllFactions();
            Etranger = true;
            unit.provinceSpots.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PicketsMoveForeignInterestsRapport"));
        }
        // Recomputes for the three factions whose class relations may have changed above: the
        // actor, `GMD` and `Communists`.
        unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
        unit.provinceSpots.SetAllRelationsWithFaction(GMD);
        unit.provinceSpots.SetAllRelationsWithFaction(Communists);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PicketsMoveDone");
            if (Boycott)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("PicketsMoveDoneMerchants");
            }
            if (Syndicats)
            {
                // The number appended is the same industry plus mining sum that was added to
                // manpower.
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("PicketsMoveDoneMoreUnions") + " " + (unit.provinceSpots.Base_revenusIndustrie + unit.provinceSpots.Base_revenusMines).ToString();
            }
            if (Etranger)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("PicketsMoveDoneMoreForeignInterests");
                // The `[power]` placeholder in the appended text is replaced by the localised name
                // of the foreign faction.
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[power]", I18n.DisplayText(foreignInfluence.nom));
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PicketMoveBtn");
            // Sets where the conversation goes from choices C and B after this result.
            DialoguesManager.manager.codeNoeudConversationC = "finHideMoveDialogues";
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }
        // Only manpower, tradition and the strike and union flags are broadcast. Relation,
        // strike-damage and foreign-relation changes are not sent here.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetManpower", RpcTarget.All, unit.manpower);
            unit.provinceSpots.photonView.RPC("SetTradition", RpcTarget.All, unit.provinceSpots.tradition);
            unit.provinceSpots.photonView.RPC("SetStrike", RpcTarget.All, unit.provinceSpots.Strike);
            unit.provinceSpots.photonView.RPC("SetCCPunion", RpcTarget.All, unit.provinceSpots.CCPunion);
        }
        // The report title and body use the same three flags as the dialogue, so the report lists
        // the same effects even when `dialogue` is false.
        bb.rapportTitle = unit.GetDisplayedName() + " " + I18n.DisplayText("PicketsMovetitle") + " " + I18n.DisplayText(unit.provinceSpots.nom);
        string truc = I18n.DisplayText("PicketsMoveReport");
        if (Boycott)
        {
            truc = truc + I18n.DisplayText("PicketsMoveMerchantsReport");
        }
        if (Syndicats)
        {
            truc = truc + I18n.DisplayText("PicketsMoveUnionsReport");
        }
        if (Etranger)
        {
            truc = truc + I18n.DisplayText("PicketsMoveForeignReport");
        }
        bb.rapportTexte = truc;
        bb.Attaquant = unit;
        bb.AttaquantLogo.sprite = unit.logounite;
        // A picket has no combat, so morale and losses are shown as 0 before
        // `turnIntoToMoveReport` turns the entry into a movement report.
        bb.txtmoralAttaquant.text = "0";
        bb.txtpertesAttaquant.text = "0";
        bb.txtmoralDefenseur.text = "0";
        bb.turnIntoToMoveReport();
        unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(Danger);
        bb.reportManager = raportsmanager;
        // `ordre` is read after the `Add`, so it is the new report's 1-based position in the
        // province's list.
        bb.ordre = unit.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;
        return erreur;

    }


    /// <summary>
    /// Costs 2 energy and 10 money and marks the unit as skilled workers; no other unit value
    /// changes.
    /// </summary>
    public string TeachSoldiersATrade(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 10;
        unit.SkilledWorkers = true;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TeachSoldiersATradeDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TeachSoldiersATradeBtn");
        }
        if (PhotonNetwork.IsConnected)
        {
            // Both the flag and the new money total go to All, including this client.
            unit.photonView.RPC("SetSkilledWorkers", RpcTarget.All, unit.SkilledWorkers);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }

    /// <summary>
    /// Costs 1 energy and 20 money, removes 1000 men (floored at 0), and returns equipment the
    /// remaining men cannot use to the faction's stock.
    /// </summary>
    public string DisbandTroops(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 1;
        pj.Argent = pj.Argent - 20;
        unit.manpower = unit.manpower - 1000;
        if (unit.manpower < 0)
        {
            unit.manpower = 0;
        }
        int Rifles = 0;
        int Machinegun = 0;
        int Artillery = 0;
        int Autos = 0;
        int Train = 0;

        // Rifles beyond one per remaining man go back. Machine guns and artillery all go back
        // below 100 men, otherwise only the part beyond manpower. Armoured cars all go back below
        // 500 men, otherwise only the part beyond manpower. Armoured trains all go back below 1000
        // men and are otherwise kept whole.
        if (unit.guns > unit.manpower)
        {
            Rifles = unit.guns - unit.manpower;
        }
        if (unit.manpower < 100)
        {
            Machinegun = unit.mitrailleuses;
        }
        else
        {
            if (unit.mitrailleuses > unit.manpower)
            {
                Machinegun = unit.mitrailleuses - unit.manpower;
            }
        }
        if (unit.manpower < 100)
        {
            Artillery = unit.artillerie;
        }
        else
        {
            if (unit.artillerie > unit.manpower)
            {
                Artillery = unit.artillerie - unit.manpower;
            }
        }
        // Example: 1500 men become 500. With 1200 rifles, 700 are returned; 30 machine guns are
        // kept (500 is at least 100 and 30 does not exceed 500); 4 armoured cars are kept (500 is
        // not below 500); 1 train is returned (500 is below 1000).
        if (unit.manpower < 500)
        {
            Autos = unit.automitrailleuse;
        }
        else
        {
            if (unit.automitrailleuse > unit.manpower)
            {
                Autos = unit.automitrailleuse - unit.manpower;
            }
        }
        if (unit.manpower < 1000)
        {
            Train = unit.armoredTrain;
        }
        // Each amount is subtracted from the unit and added to the faction in pairs, so equipment
        // is moved, not created or lost.
        unit.guns = unit.guns - Rifles;
        pj.faction.Armes = pj.faction.Armes + Rifles;
        unit.mitrailleuses = unit.mitrailleuses - Machinegun;
        pj.faction.mitrailleuses = pj.faction.mitrailleuses + Machinegun;
        unit.artillerie = unit.artillerie - Artillery;
        pj.faction.artillerie = pj.faction.artillerie + Artillery;
        unit.automitrailleuse = unit.automitrailleuse - Autos;
        pj.faction.automitrailleuse = pj.faction.automitrailleuse + Autos;
        unit.armoredTrain = unit.armoredTrain - Train;
        pj.faction.armoredTrain = pj.faction.armoredTrain + Train;
        // Strength and arsenal totals are recalculated only after all five transfers, so they
        // reflect the final counts.
        unit.UpdateUniteStrenght();
        pj.faction.UpdateArsenalInventory();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DisbandTroopsDone");
            // Only equipment types with something returned are listed in the result text.
            if (Rifles > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DisbandTroopsRifles") + " " + Rifles.ToString();
            }
            if (Machinegun > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DisbandTroopsMachineguns") + " " + Machinegun.ToString();
            }
            if (Artillery > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DisbandTroopsArtillery") + " " + Artillery.ToString();
            }
            if (Autos > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DisbandTroopsArmoredCars") + " " + Autos.ToString();
            }
            if (Train > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("DisbandTroopsArmoredTrains") + " " + Train.ToString();
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DisbandTroopsBtn");
        }
        // Only manpower and money are broadcast; the equipment counts and faction stock changes
        // are not sent here.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetManpower", RpcTarget.All, unit.manpower);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }

    /// <summary>
    /// Turns a bandit unit into regular citizen soldiers. Besides 1 energy, it charges the unit's
    /// pay as computed by `calculatePay` before any flag changes, so the cost is taken on the
    /// unit's previous state.
    /// </summary>
    public string TurnIntoRegular(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 1;
        pj.Argent = pj.Argent - unit.calculatePay();
        unit.nomUsage = "CitizenSoldiers";
        unit.Soldats = true;
        unit.Bandits = false;
        // Loyalty rises by 75, capped at 100 (40 becomes 100), and morale by 2, capped at 6 (5
        // becomes 6).
        unit.loyaute = unit.loyaute + 75;
        if (unit.loyaute > 100)
        {
            unit.loyaute = 100;
        }
        unit.moral = unit.moral + 2;
        if (unit.moral > 6)
        {
            unit.moral = 6;
        }
        // `SetApparence` runs after the soldier and bandit flags are switched, so the new look
        // follows them.
        unit.SetApparence();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TurnIntoRegularDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TurnIntoRegularBtn");
        }
        if (PhotonNetwork.IsConnected)
        {
            // Others run TurnBanitsIntoSoldats to mirror the flags and name set here; this client
            // has already set them directly.
            unit.photonView.RPC("TurnBanitsIntoSoldats", RpcTarget.Others);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }

    /// <summary>
    /// Costs 4 energy. Training rises by 2, morale by 2 (capped at 6) and loyalty by 20 (capped at
    /// 100). When training goes above 3 and quality is below 2, quality rises by one and training
    /// resets to 0. From 0 training, the first use gives 2 and the second gives 4, so each quality
    /// step takes two trainings.
    /// </summary>
    public string TrainSpiritAndBody(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 4;
        unit.entrainement = unit.entrainement + 2;
        unit.moral = unit.moral + 2;
        if (unit.moral > 6)
        {
            unit.moral = 6;
        }
        unit.loyaute = unit.loyaute + 20;
        if (unit.loyaute > 100)
        {
            unit.loyaute = 100;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The headline is chosen before the promotion below but with the same condition. The
            // "Diamond" text appears when a promotion is about to happen or the unit is already at
            // quality 2, and the "Green" text otherwise.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainSpiritAndBodyDoneGreen");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainSpiritAndBodyEffectBtn");
            if (unit.entrainement > 3 && unit.qualite < 2)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainSpiritAndBodyDoneDiamond");

            }
            else if (unit.qualite >= 2)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainSpiritAndBodyDoneDiamond");

            }
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TrainSpiritAndBodyEffect");
        }
        // Reaching quality 1 grants `InvicibilityCharms` and reaching quality 2 grants
        // `DareToDie`; each is granted on the promotion that reaches that level.
        if (unit.entrainement > 3 && unit.qualite < 2)
        {
            unit.qualite++;
            unit.entrainement = 0;
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TrainSpiritAndBodyEffectB");

            }
            if (unit.qualite == 1)
            {
                unit.InvicibilityCharms = true;
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TrainSpiritAndBodyEffectInvicibilitycharms");
                }
            }
            if (unit.qualite == 2)
            {
                unit.DareToDie = true;
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text + I18n.DisplayText("TrainSpiritAndBodyEffectDareToDie");

                }
            }
        }
        // Final clamps: quality at most 2 and training at most 3, so a quality-2 unit stays at
        // training 3 on later uses. Morale is clamped to 6 again.
        if (unit.qualite > 2)
        {
            unit.qualite = 2;
        }
        if (unit.entrainement > 3)
        {
            unit.entrainement = 3;
        }
        if (unit.moral > 6)
        {
            unit.moral = 6;
        }
        // Every trained stat is broadcast to All. Manpower is sent as well, although this method
        // does not change it.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetQualite", RpcTarget.All, unit.qualite);
            unit.photonView.RPC("SetManpower", RpcTarget.All, unit.manpower);
            unit.photonView.RPC("SetEntrainement", RpcTarget.All, unit.entrainement);
            unit.photonView.RPC("SetDareToDie", RpcTarget.All, unit.DareToDie);
            unit.photonView.RPC("SetInvicibilityCharms", RpcTarget.All, unit.InvicibilityCharms);
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }

    /// <summary>
    /// A cheaper morale action: 1 energy for +2 morale (capped at 6) and +20 loyalty (capped at
    /// 100), with no effect on training or quality.
    /// </summary>
    public string MagicalBattleRituals(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 1;
        unit.moral = unit.moral + 2;
        if (unit.moral > 6)
        {
            unit.moral = 6;
        }
        unit.loyaute = unit.loyaute + 20;
        if (unit.loyaute > 100)
        {
            unit.loyaute = 100;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MagicalBattleRitualsDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MagicalBattleRitualsBtn");
        }
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }

    /// <summary>
    /// Costs 2 energy, 5 money and 5 influence, raises morale by 2 (capped at 6), and sets
    /// `BoxingMaster`. It also replaces the unit's logo and usage name with the faction's
    /// `MysticalRebelsIcon` and `defaultArmyName`.
    /// </summary>
    public string HiringBoxingMaster(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string erreur = "";
        pj.Energie = pj.Energie - 2;
        pj.Argent = pj.Argent - 5;
        pj.Influence = pj.Influence - 5;
        unit.moral = unit.moral + 2;
        if (unit.moral > 6)
        {
            unit.moral = 6;
        }
        unit.BoxingMaster = true;
        unit.logounite = pj.faction.MysticalRebelsIcon;
        unit.nomUsage = pj.faction.defaultArmyName;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HiringBoxingMasterDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HiringBoxingMasterBtn");
        }
        // Only morale and the `BoxingMaster` flag are broadcast; the new logo, name and the `pj`
        // costs are not sent in this method.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetBoxingMaster", RpcTarget.All, unit.BoxingMaster);
        }
        if (dialogue)
        {
            armypanel.RefreshDetails(unit);
        }
        if (unit.provinceSpots != null)
        {
            unit.provinceSpots.RefreshMapDisplay();

        }
        return erreur;
    }
}
