/*
 * Applies a character's chosen actions to fighting units, districts and provinces. Each public
 * method follows the same order: it deducts the acting character's costs, changes the target's
 * state, and, when `dialogue` is true, fills the shared dialogue panel and refreshes the army or
 * district panel. When Photon is connected, it then pushes the changed values to the other clients
 * by RPC. The RPCs run after every local change, so they carry final values. Most methods return
 * an empty string; FormerMintuan and Voyager return a report line that they also add to the
 * target's report.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun; // for monobehaviour
using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Merges the other unit on the same province spot into `unit`. The partner is taken from the
    /// spot's two army tokens, so `unit.provinceSpots` must be set and the other token must hold a
    /// unit, because the partner is dereferenced without a null check. Identity flags, traits,
    /// relations and counts are combined into `unit`, and the partner is emptied.
    /// </summary>
    public string MergeUnits(PnjManager pj, UniteCombattante unit, bool dialogue = true, bool spendResources = true)
    {
        string text = "";
        // With spendResources false the merge costs nothing; otherwise it takes 2 energy and 10
        // influence.
        if (spendResources)
        {
            pj.Energie -= 2;
            pj.Influence -= 10;
        }
        UniteCombattante UnitToAbsorb = null;
        // If `unit` sits in token 1, the partner comes from token 2; in every other case,
        // including `unit` being in neither token, the partner comes from token 1.
        if (unit.provinceSpots.Armee1Token.unit != null && unit.provinceSpots.Armee1Token.unit == unit)
        {
            UnitToAbsorb = unit.provinceSpots.Armee2Token.unit;
        }
        else
        {
            UnitToAbsorb = unit.provinceSpots.Armee1Token.unit;
        }
        // Muslim soldiers
        if (unit.MuslimSoldiers && !UnitToAbsorb.MuslimSoldiers && UnitToAbsorb.manpower > unit.manpower)
        {
            // Religious identity follows the strictly larger unit. Example: `unit` has 100 Muslim
            // men and the partner has 150 non-Muslim men, so `unit` loses MuslimSoldiers and
            // Imams. On a tie, `unit` keeps its own identity.
            unit.MuslimSoldiers = false;
            unit.Imams = false;
        }
        if (!unit.MuslimSoldiers && UnitToAbsorb.MuslimSoldiers && UnitToAbsorb.manpower > unit.manpower)
        {
            unit.MuslimSoldiers = true;
            unit.Imams = UnitToAbsorb.Imams;
        }
        // Origin
        if (unit.manpower < UnitToAbsorb.manpower)
        {
            // Only when the partner is strictly larger does `unit` take its origin. Bandits then
            // replaces Soldats, and SkilledWorkers and ChristianSoldiers can only be cleared here,
            // never set.
            unit.origine = UnitToAbsorb.origine;
            if (UnitToAbsorb.Bandits)
            {
                unit.Bandits = true;
                unit.Soldats = false;
            }
            if (!UnitToAbsorb.SkilledWorkers)
            {
                unit.SkilledWorkers = false;
            }
            if (!UnitToAbsorb.ChristianSoldiers)
            {
                unit.ChristianSoldiers = false;
            }
        }
        // Cavalry
        if (UnitToAbsorb.AttachedCavalry && !unit.Cavalry)
        {
            // A unit that is not Cavalry gains AttachedCavalry if the partner is mounted or
            // already has attached cavalry.
            unit.AttachedCavalry = true;
        }
        if (!unit.Cavalry && UnitToAbsorb.Cavalry)
        {
            unit.AttachedCavalry = true;
        }
        if (unit.Cavalry && !UnitToAbsorb.Cavalry)
        {
            // A Cavalry unit merging with a non-Cavalry partner stops being Cavalry; this branch
            // does not set AttachedCavalry.
            unit.Cavalry = false;
        }
        // Dare to die 
        if (UnitToAbsorb.DareToDie)
        {
            // These traits, from DareToDie through OpiumAddict, are sticky: a flag that is true on
            // either unit ends up true on the merged unit.
            unit.DareToDie = true;
        }
        // Political cadres
        if (UnitToAbsorb.DepartementPolitique)
        {
            unit.DepartementPolitique = true;
        }
        if (UnitToAbsorb.PropagandaSection)
        {
            unit.PropagandaSection = true;
        }
        if (UnitToAbsorb.AdministrativeSection)
        {
            unit.AdministrativeSection = true;
        }
        if (UnitToAbsorb.PartyAffairsSection)
        {
            unit.PartyAffairsSection = true;
        }
        if (UnitToAbsorb.Commissars)
        {
            unit.Commissars = true;
        }
        if (UnitToAbsorb.OpiumAddict)
        {
            unit.OpiumAddict = true;
        }
        // Police
        if (!UnitToAbsorb.Police)
        {
            // Police survives only if both units are police.
            unit.Police = false;
        } // if the unit is not police, then the newly created unit is not Police
          // Rank
        if (UnitToAbsorb.officerRank > unit.officerRank)
        {
            // The merged unit keeps the higher officer rank of the two.
            unit.officerRank = UnitToAbsorb.officerRank;
        }
        // Relations with faction 
        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            // The entry of `unit` is read without a key check, so `unit` must hold a relation for
            // every in-game faction. Where the partner also has a value, the result is the floored
            // average: 35 and 60 give 47 (47.5 floored), and -5 and 0 give -3. Factions missing
            // from the partner keep the value of `unit`.
            int ValueA = unit.RelationsFactions[faction];
            if (UnitToAbsorb.RelationsFactions.ContainsKey(faction))
            {
                int ValueB = UnitToAbsorb.RelationsFactions[faction];
                int NewValue = (int)Mathf.Floor((ValueA + ValueB) * 0.5f);
                unit.RelationsFactions[faction] = NewValue;
            }
        }
        // Manpower & vehicles
        unit.manpower += UnitToAbsorb.manpower;
        // All headcounts, animals, vehicles and weapons are summed into `unit`. ArmoredTrain is
        // added both to artillerie and to armoredTrain.
        unit.coolies += UnitToAbsorb.coolies;
        unit.cattle += UnitToAbsorb.cattle;
        unit.trucks += UnitToAbsorb.trucks;
        // artillery 
        unit.guns += UnitToAbsorb.guns;
        unit.mitrailleuses += UnitToAbsorb.mitrailleuses;
        unit.artillerie += UnitToAbsorb.artillerie;
        unit.artillerie += UnitToAbsorb.armoredTrain;
        unit.automitrailleuse += UnitToAbsorb.automitrailleuse;
        unit.armoredTrain += UnitToAbsorb.armoredTrain;
        // The partner is emptied and detached from its controller and spot, but it is not
        // destroyed in this method.
        UnitToAbsorb.manpower = 0;
        UnitToAbsorb.Controller = null;
        UnitToAbsorb.provinceSpots = null;
        // Loyalty and morale impact
        unit.moral -= 1;
        if (unit.moral < 0)
        {
            unit.moral = 0;
        }
        unit.loyaute -= 10;
        if (unit.loyaute < 0)
        {
            unit.loyaute = 0;
        }
        // `unit.provinceSpots` is still set here, because only the partner's spot was cleared.
        unit.provinceSpots.RefreshMapDisplay();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MergeUnitsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MergeUnitsBtn", true);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            // Only loyalty and morale are pushed, and only to the other clients, since the local
            // copy already holds them.
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }
        if (dialogue) { armypanel.RefreshDetails(unit); }
        return text;
    }

    // short or Big sword corps
    public string BigSwordCorps(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        // Costs 1 energy, 10 influence and 20 partisans.
        string text = "";
        // resources
        pj.Energie -= 1;
        pj.Influence -= 10;
        pj.Partisans -= 20;
        // loyalty Morale 
        unit.loyaute += 20;
        // Loyalty rises by 20 and is capped at 100. Morale rises by 3 and is capped at 6, so
        // morale 5 gives 6, not 8.
        if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 3;
        if (unit.moral > 6) { unit.moral = 6; }
        unit.BigSwordsCorps = true;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BigSwordCorpsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BigSwordCorpsBtn", true);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetLoyalty", RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral", RpcTarget.Others, unit.moral);
        }
        if (dialogue) { armypanel.RefreshDetails(unit); }
        return text;
    }

    // Red Guards Unit -----
    public string ConvertToRedGuards(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        // Turns the unit into a Red Guards unit by resetting its identity flags. It sends no RPCs
        // and returns an empty string.
        string text = "";
        // resources
        pj.Energie -= 4;
        // Costs 4 energy and 10 partisans.
        pj.Partisans -= 10;
        // nomUsage is set to a localization key rather than to display text.
        unit.nomUsage = "RedGuardsUnit"; // "Red guards";
        // Peasants must be read here, before the flag block below clears it. A peasant unit
        // becomes skilled workers and stops being temporary.
        if (unit.Peasants)
        {
            unit.SkilledWorkers = true;
            unit.TemporaryUnit = false; // unit becomes permanent 
        }
        // Three flags are set, and every other listed identity flag is cleared along with
        // Tresorier, so nothing from a previous identity survives the conversion.
        unit.Guerilla = true;
        unit.RedGuards = true;
        unit.Commissars = true;
        unit.Soldats = false;
        unit.Bandits = false;
        unit.Peasants = false;
        unit.Picket = false;
        unit.Rebels = false;
        unit.Milice = false;
        unit.BoxingMaster = false;
        unit.InvicibilityCharms = false;
        unit.JadeEmperor = false;
        unit.HeavenlyKingdom = false;
        unit.ChristianSoldiers = false;
        unit.MuslimSoldiers = false;
        unit.BigSwordsCorps = false;
        unit.Imams = false;
        unit.Tresorier = null;
        unit.OpiumAddict = false;
        // loyalty Morale 
        unit.loyaute += 30;
        if (unit.loyaute > 100) { unit.loyaute = 100; }
        unit.moral += 3;
        if (unit.moral > 6) { unit.moral = 6; }
        // Replace logo
        unit.SetApparence();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ConvertToRedGuardsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ConvertToRedGuardsBtn", true);
        }
        if (dialogue) { armypanel.RefreshDetails(unit); }
        // The map refresh is skipped when the unit has no province spot.
        if (unit.provinceSpots != null) { unit.provinceSpots.RefreshMapDisplay(); }
        return text;
    }

    // Add Red Guards to the unit 
    public string RedGuardsRecruit(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        // Adds recruits, and possibly local bandits with their guns, to the unit.
        // `unit.provinceSpots` and `pj.faction` must both be set, since they are used without null
        // checks.
        string text = "";
        // Recruit; 
        // search for a bonus related to own province or faction 
        int newmanpower = 2;
        // check faction and leader 
        if (unit.faction != null && unit.provinceSpots.PeasantsRelationsFactions.ContainsKey(unit.faction))
        {
            // The base of 2 recruits grows by the peasants' relation with the unit's faction on
            // this spot.
            newmanpower += unit.provinceSpots.PeasantsRelationsFactions[unit.faction];
        }
        // check only if we don't add too much - there is not so much possible "recruits" depending on militia size sum
        if (newmanpower > unit.manpower) { newmanpower = unit.manpower; }
        // check origin of the unit and leadership of the militias chief 
        if (unit.origine == unit.provinceSpots.province || pj.province == unit.provinceSpots.province)
        {
            // Each condition doubles the count. Continuing the example, a match of the unit's
            // origin or the character's province gives 24, and a charismatic character then gives
            // 48.
            newmanpower *= 2;
        }
        // check if chief is charasmatic
        if (pj.charismatique)
        {
            newmanpower *= 2;
        }
        // check province if some bandits can be joining
        int NombreAjoutsBandits = 0;
        int newmanpower2;
        bool cav;
        if (unit.provinceSpots.Bandits > 2)
        {
            // Bandits join only when the spot holds more than 2. Their base count is 10% rounded
            // up: 35 bandits give 4, since 3.5 rounds up to 4.
            int ValeurBandits = (int)Mathf.Ceil(unit.provinceSpots.Bandits * 0.1f);
            NombreAjoutsBandits = 0;
            int AjoutFusils = 0;
            // A bandit character and a charismatic character each double that count, so 4 becomes
            // 16. The result is capped at the recruit count computed so far.
            if (pj.bandit) { ValeurBandits *= 2; }
            if (pj.charismatique) { ValeurBandits *= 2; }
            if (ValeurBandits > newmanpower)
            { ValeurBandits = newmanpower; }
            NombreAjoutsBandits = ValeurBandits;

            // check for gun bandits -	
            AjoutFusils = NombreAjoutsBandits;
            // check guns that can be added 

            if (AjoutFusils > unit.provinceSpots.BanditGuns)
            { AjoutFusils = unit.provinceSpots.BanditGuns; }
            // sum up 
            newmanpower += NombreAjoutsBandits;
            // The bandits and their guns are moved out of the spot and into the unit. Taking in
            // bandits costs 30 loyalty, floored at 0.
            unit.provinceSpots.Bandits -= NombreAjoutsBandits;
            unit.provinceSpots.BanditGuns -= AjoutFusils;
            // local loyalty
            unit.loyaute -= 30;
            if (unit.loyaute < 0) { unit.loyaute = 0; }
            unit.guns += AjoutFusils;
        }
        // This compares against manpower before the recruits are added. Example: 64 recruits into
        // a unit of 50 makes the spot's province the unit's province.
        if (newmanpower > unit.manpower)
        { unit.province = unit.provinceSpots.province; } // become locally born militia
        // militia less trained because of peasants joined 
        unit.entrainement -= 1;
        // Training drops by 1, floored at 0.
        if (unit.entrainement < 0) { unit.entrainement = 0; }
        // pj comsumming Influence to mobilize 
        pj.Energie -= 2;
        pj.Influence -= 5;
        // check if faction has guns (1 gun per 1 new man)
        newmanpower2 = newmanpower;
        // check if guns can be added 
        if (newmanpower2 > pj.faction.Armes)
        { newmanpower2 = pj.faction.Armes; }
        // Weapon depletion 
        pj.faction.Armes -= newmanpower2;
        if (pj.faction.Armes < 0)
        { pj.faction.Armes = 0; }
        // Manpower takes every recruit even when the faction's guns run short. The faction guns
        // add to any bandit guns already added above.
        unit.manpower += newmanpower;
        unit.guns += newmanpower2;
        // if unit Cavalry - need to be demounted
        cav = false;
        // Infantry recruits dismount a cavalry unit into foot with attached cavalry. `cav`
        // remembers this so the message can mention it.
        if (unit.Cavalry)
        {
            cav = true;
            unit.Cavalry = false;
            unit.AttachedCavalry = true;
            unit.SetApparence();
        }
        // Dialogue 
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // dialogue changes depending on 
            if (unit.faction != null && unit.provinceSpots.PeasantsRelationsFactions.ContainsKey(unit.faction) && unit.provinceSpots.PeasantsRelationsFactions[unit.faction] >= 75)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedGuardsRecruitDoneGood", true);
            }
            else
            {
                if (pj.charismatique)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedGuardsRecruitDoneGood", true);
                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedGuardsRecruitDoneFew", true);
                }
            }
            if (NombreAjoutsBandits > 0)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RedGuardsRecruitDoneBanditsJoins", true);
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RedGuardsRecruitDone", true) + " " + newmanpower.ToString();
            if (cav)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesNoMoreACavalryUnit", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RedGuardsRecruitBtn", true);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            // Unlike MergeUnits, these RPCs target All, so the local client receives them too.
            unit.photonView.RPC("SetMoral", RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetQualite", RpcTarget.All, unit.qualite);
            unit.photonView.RPC("SetManpower", RpcTarget.All, unit.manpower);
            unit.photonView.RPC("SetEntrainement", RpcTarget.All, unit.entrainement);
            unit.photonView.RPC("SetLoyalty", RpcTarget.All, unit.loyaute);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);
        }
        if (dialogue) { armypanel.RefreshDetails(unit); }
        // The map refresh runs even when `dialogue` is false.
        unit.provinceSpots.RefreshMapDisplay(); 

        return text;
    }

    /// <summary>
    /// Starts provincial militia progress in a district. It returns the localized report line,
    /// which it also adds to the district's report.
    /// </summary>
    public string FormerMintuan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string text = "";
        // resources
        pj.Energie -= 2;
        pj.Influence -= 25;
        // The landlords' relation is read for the character's faction before anything changes. The
        // faction must have an entry in GentryRelationsFactions, and the value is used only to
        // pick the text.
        int LandlordLoyalty = district.GentryRelationsFactions[pj.faction];
        // progress 
        district.progression_MilicesProvinciales = 1;
        district.promoteur_MilicesProvinciales = pj;
        if (dialogue)
        {
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = Landlord;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("landlord", true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("landlord", "bio_landlord");
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            NavigationManager.manager.TextePanelFondu.text = "";
            // Choice A needs at least 100 faction guns and 10 money, choice B needs 10 money, and
            // choice C is always offered. These checks only control what is shown; nothing is
            // charged for them here.
            if (pj.faction.Armes >= 100 && pj.Argent >= 10)
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
            }
            // cost 10 argent
            if (pj.Argent >= 10)
            {
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixB.SetActive(false);
            }
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }
        if (dialogue)
        {
            // Landlords with a relation of 25 or more get text B; below that they get text A.
            if (LandlordLoyalty >= 25)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FormerMintuanB", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FormerMintuanA", true);
            }
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("FormerMintuanBtnA", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FormerMintuanBtnB", true);
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("FormerMintuanBtnC", true);
        }
        // The report text is built and recorded even when `dialogue` is false.
        text = (I18n.DisplayText("FormerMintuanIA", true));
        district.AddRapport(text);
        // online 
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            district.photonView.RPC("SetMajorReport", RpcTarget.Others, text);
            district.photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, district.progression_MilicesProvinciales);
            // The promoter is sent by name, since a PnjManager reference cannot be passed in an
            // RPC.
            district.photonView.RPC("Setpromoteur_MilicesProvinciales", RpcTarget.Others, pj.nom);
        }
        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        return text;

    }


    /// <summary>
    /// Advances police reform in a district. It returns an empty string.
    /// </summary>
    public string ReformePolice(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string text = "";
        // resources
        pj.Energie -= 2;
        pj.Influence -= 25;
        pj.Argent -= 75;
        district.progression_reformePolice += 1;
        district.promoteur_reformePolice = pj;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReformePoliceDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReformePoliceBtn", true);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_reformePolice", RpcTarget.Others, district.progression_reformePolice);
            district.photonView.RPC("Setpromoteur_reformePolice", RpcTarget.Others, pj.nom);

        }
        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        return text;
    }

    /// <summary>
    /// Advances arsenal development in a district. It returns an empty string.
    /// </summary>
    public string DevelopperArsenal(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string text = "";
        // resources
        pj.Energie -= 4;
        pj.Influence -= 100;
        pj.Argent -= 500;
        // increasing arsenal progress in the district
        int ValeurProgress = 1;
        district.progression_DevelopperArsenal += ValeurProgress;
        district.promoteur_DevelopperArsenal = pj;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The message shows this step's gain as a percentage, 1%, not the district's total
            // progress.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DevelopperArsenalDone", true) + " " + ValeurProgress + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("DevelopperArsenalDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DevelopperArsenalBtn", true);
        }
        if (dialogue)
        {
            // Here the panel refresh runs before the RPCs, but both only read values that are
            // already final.
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_DevelopperArsenal", RpcTarget.Others, district.progression_DevelopperArsenal);
            district.photonView.RPC("Setpromoteur_DevelopperArsenal", RpcTarget.Others, pj.nom);
        }
        return text;
    }

    // PJ travelling because of action (unit, forgery, political group, etc)
    // price increase with distance (and risk increase since PJ is carrying money and preparing operations) 
    // return also during phase end, or end player to its homebase  
    public string Voyager(PnjManager pj, Province province, bool dialogue = true)
    {
        // Moves the character to a province. It returns a localized report line, which it also
        // adds to that province's report.
        string text = "";
        // resources
        pj.Energie -= SetTravelDistance(province);
        if (SetTravelDistance(province) > 2)
        {
            pj.Argent -= SetTravelDistance(province);
        }
        pj.Localisation = province;
        // remove bodyguards
        if (pj.leadPersonally != null)
        {
            pj.leadPersonally = null;
            if (PhotonNetwork.IsConnected)
            {
                pj.photonView.RPC("SetleadPersonally", RpcTarget.Others, "");
            }
        }
        if (dialogue)
        {
            // Towns get the boat background; other provinces get the train background.
            if (province.isTown)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            }
            else
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Train;
            }
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("VoyagerDone", true) + " " + I18n.DisplayText(province.nom, true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("VoyagerBtn", true);
            // The district panel is refreshed only if it is open, and it uses the conversation's
            // active district rather than the destination.
            if (NavigationManager.manager.districtPanelManager.gameObject.activeInHierarchy)
            {
                NavigationManager.manager.districtPanelManager.SetUp(DialoguesActions.conv.ActiveDistrict);
            }
            switchPJ.RefreshList();
        }
        // The character's name and the province name both go through I18n.DisplayText, just like
        // the message key.
        text = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("VoyagerIA", true) + " " + I18n.DisplayText(province.nom, true);
        province.AddRapport(text);
        // online 
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // The new location is sent by province name.
            pj.photonView.RPC("SetLocalisationPJ", RpcTarget.All, pj.Localisation.nom);
            province.photonView.RPC("SetMajorReport", RpcTarget.Others, text);
        }
        return text;
    }

    // revive Confucean legacy 
    public string ReviveConfucean(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        // Costs 3 energy, 10 partisans and 10 influence. It returns an empty string.
        string text = "";
        // resources
        pj.Energie -= 3;
        pj.Partisans -= 10;
        pj.Influence -= 10;
        // increasing progress depending on skill 
        int ValeurProgress = 1;
        if (pj.gentry)
        {
            ValeurProgress += 5;
        }
        if (pj.theorist)
        {
            ValeurProgress += 5;
        }
        if (pj.Education == "classique")
        {
            ValeurProgress += 5;
        }
        if (pj.Spiritualite == "traditionnelle")
        {
            ValeurProgress += 5;
        }
        if (pj.MilieuSocial == "lettre")
        {
            ValeurProgress += 5;
        }
        // increasing progress 
        district.progression_ReviveConfuceanLegacy += ValeurProgress;
        district.promoteur_ReviveConfuceanLegacy = pj;
        // increasing relations gentry with faction
        district.GentryRelationsFactions[pj.faction] += 15;
        if (district.GentryRelationsFactions[pj.faction] > 100)
        {
            district.GentryRelationsFactions[pj.faction] = 100;
        }
        district.SetAllRelationsWithFaction(pj.faction);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The percentage follows the localized text directly, with no space inserted.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReviveConfuceanDone", true) + ValeurProgress.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReviveConfuceanDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReviveConfuceanBtn", true);
        }
        if (dialogue)
        {
            districtpanel.instantiateActionsSociety(false);
            districtpanel.SetUp(district);
        }
        // online 
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_ReviveConfuceanLegacy", RpcTarget.Others, district.progression_ReviveConfuceanLegacy);
            district.photonView.RPC("Setpromoteur_ReviveConfuceanLegacy", RpcTarget.Others, pj.nom);
        }
        return text;

    }
}
