/*
 * Keeps one province's game state in step across the clients of a Photon room. Mutator methods
 * such as ChangeVitalite, ChangeTradition, SetAllRelationsWithFaction and SetAllRevenues first
 * change or clamp a value locally and then, when connected, send it to every other client by RPC
 * method name. The PunRPC methods are the receiving side: they overwrite the matching field with
 * the value as sent and do no checking of their own. Per-faction relations live in five
 * dictionaries, one per social class, keyed by FactionManager, which are written together so they
 * keep the same keys. Factions and characters cross the network as GameObject names, which the
 * receiving client resolves with GameObject.Find, so those names must be the same on every client.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Returns true only when both army slots are empty. It reads the slots as UpdateArmyTokens
    /// last filled them, so the result reflects the last refresh, not the current army list.
    /// </summary>
    public bool testIfSpotFree()
    {
        bool check = true;
        if (Armee1Token.unit != null)
        {
            check = false;
        }
        if (Armee2Token.unit != null)
        {
            check = false;
        }
        return check;
    }
    
    /// <summary>
    /// True only when the province has a linked city and its owner has the foreignpower flag set.
    /// owner is read only after LinkedCity has been found non-null, and a province with no linked
    /// city never counts as bandit-free.
    /// </summary>
    public bool testIfBanditFreeZone()
    {
        bool check = false;
        if (LinkedCity != null && owner.foreignpower)
        {
            check = true;
        }

        return check;
    }
    
    /// <summary>
    /// Rebuilds both army slots from the global army list and shows or hides each token to match,
    /// so it must be called again whenever armies move, appear or lose manpower.
    /// </summary>
    public void UpdateArmyTokens()
    {
        // Clearing both slots first matters: without it, an army that has left or been wiped out
        // would stay shown from the previous refresh.
        Armee1Token.unit = null;
        Armee2Token.unit = null;
        List<UniteCombattante> liste = GameSetUp.setup.listmanager.GetListArmees();
        foreach(UniteCombattante armee in liste)
        {
            // Slots fill in list order with armies standing on this spot that have positive
            // manpower; any further armies are not shown. Example: [A here with 0 manpower, B here
            // with 500, C elsewhere, D here with 300, E here with 100] gives slot 1 = B and slot 2
            // = D, while A is skipped and E is left out.
            if (armee.provinceSpots == this && Armee1Token.unit == null && armee.manpower > 0)
            {
                Armee1Token.unit = armee;
            }
            else if (armee.provinceSpots == this && Armee2Token.unit == null && armee.manpower > 0)
            {
                Armee2Token.unit = armee;
            }
        }
        // Each token object is shown only when its slot got a unit, and Refresh is called only on
        // a filled slot, so an empty token is never refreshed.
        if (Armee1Token.unit != null)
        {
            Armee1.SetActive(true);
            Armee1Token.Refresh();
        }
        else
        {
            Armee1.SetActive(false);
        }
        if (Armee2Token.unit != null)
        {
            Armee2.SetActive(true);
            Armee2Token.Refresh();
        }
        else
        {
            Armee2.SetActive(false);
        }
    }

    /// <summary>
    /// Returns one fifth, rounded down, of the summed relations of the five classes with the
    /// faction. A null faction returns 0. A faction with no entries yet is seeded with default
    /// values and still returns 0 on this call. From the next call on, the defaults give
    /// 40+20+70+50+40 = 220, and 220 × 0.2 = 44.
    /// </summary>
    public int GetMediumInfluence(FactionManager faction)
    {
        int score = 0;
        // Only the workers dictionary is checked for the key. The other four are read on the
        // assumption that they hold the same keys, which holds because entries are added to all
        // five together below and by the relation receivers.
        if (faction != null && WorkersRelationsFactions.ContainsKey(faction))
        {
            score += WorkersRelationsFactions[faction];
            score += PeasantsRelationsFactions[faction];
            score += GentryRelationsFactions[faction];
            score += MerchantsRelationsFactions[faction];
            score += StudentsRelationsFactions[faction];
        }
        else
        {
            if (faction != null)
            {
                // All five dictionaries are seeded in one step so their key sets stay equal. score
                // is left at 0 in this branch, which is why the first call for a new faction
                // returns 0 rather than the seeded average.
                WorkersRelationsFactions.Add(faction, 40);
                PeasantsRelationsFactions.Add(faction, 20);
                GentryRelationsFactions.Add(faction, 70);
                MerchantsRelationsFactions.Add(faction, 50);
                StudentsRelationsFactions.Add(faction, 40);
            }
        }
        // The sum is floored after scaling. For example, 233 × 0.2 = 46.6 becomes 46. With every
        // class at 100 the result is at most 100.
        score = (int)Mathf.Floor(score * 0.2f);
        return score;
    }

    /// <summary>
    /// Adds variation, clamps the result to 1..100 and shares it. The floor is 1, not 0: vitalite 5
    /// with variation -20 gives -15, which becomes 1. Vitalite 95 with +20 gives 100.
    /// </summary>
    public void ChangeVitalite( int variation)
    {
        vitalite = vitalite + variation;
        if ( vitalite <= 0)
        {
            vitalite = 1;
        }
        if ( vitalite > 100)
        {
            vitalite = 100;
        }
        // Offline games skip the send. RpcTarget.Others leaves out this client, which already
        // holds the clamped value.
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetVitalite", RpcTarget.Others, vitalite);
        }
    }

    /// <summary>
    /// Works like ChangeVitalite, but the floor here is 0: tradition 10 with variation -30 ends at
    /// 0, and 90 with +25 ends at 100.
    /// </summary>
    public void ChangeTradition(int variation)
    {
        tradition = tradition + variation;
        if ( tradition < 0)
        {
            tradition = 0;
        }
        if ( tradition > 100)
        {
            tradition = 100;
        }
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetTradition", RpcTarget.Others, tradition);
        }
    }

    /// <summary>
    /// Adds the same bonus, which may be negative, to all five class relations, then clamps and
    /// broadcasts through SetAllRelationsWithFaction. A faction with no entries is left untouched,
    /// since this method does not seed defaults the way GetMediumInfluence does.
    /// </summary>
    public void ChangeRelationWithAllClasses(FactionManager faction, int bonus)
    {
        if (WorkersRelationsFactions.ContainsKey(faction))
        {
            WorkersRelationsFactions[faction] += bonus;
            PeasantsRelationsFactions[faction] += bonus;
            GentryRelationsFactions[faction] += bonus;
            MerchantsRelationsFactions[faction] += bonus;
            StudentsRelationsFactions[faction] += bonus;
            SetAllRelationsWithFaction(faction);
        } 
    }

    /// <summary>
    /// Clamps each of the five relation values for the faction to 0..100, then shares all five. The
    /// faction must already be a key in every dictionary, because the indexer read throws
    /// KeyNotFoundException otherwise. Example: workers at 95 after a +10 bonus becomes 100.
    /// </summary>
    public void SetAllRelationsWithFaction(FactionManager faction)
    {
        if (WorkersRelationsFactions [faction] < 0)
        {
            WorkersRelationsFactions[faction] = 0;
        }
        else if (WorkersRelationsFactions[faction] > 100)
        {
            WorkersRelationsFactions[faction] = 100;
        }
        
        if (PeasantsRelationsFactions [faction] < 0)
        {
            PeasantsRelationsFactions[faction] = 0;
        }
        else if (PeasantsRelationsFactions [faction] > 100)
        {
            PeasantsRelationsFactions [faction] = 100;
        }
        
        if (GentryRelationsFactions [faction] < 0)
        {
            GentryRelationsFactions[faction] = 0;
        }
        else if (GentryRelationsFactions [faction] > 100)
        {
            GentryRelationsFactions [faction] = 100;
        }
        
        if (MerchantsRelationsFactions [faction] < 0)
        {
            MerchantsRelationsFactions[faction] = 0;
        }
        else if (MerchantsRelationsFactions [faction] > 100)
        {
            MerchantsRelationsFactions [faction] = 100;
        }
        
        if (StudentsRelationsFactions [faction] < 0)
        {
            StudentsRelationsFactions[faction] = 0;
        }
        else if (StudentsRelationsFactions [faction] > 100)
        {
            StudentsRelationsFactions [faction] = 100;
        }

        if (PhotonNetwork.IsConnected)
        {
            // Receivers find the faction with GameObject.Find(nom), so faction.nom must equal the
            // faction's GameObject name on every client. Each string must also match a PunRPC
            // method name below exactly.
            photonView.RPC("SetWorkersRelationsFactions", RpcTarget.Others, faction.nom, WorkersRelationsFactions[faction]);
            photonView.RPC("SetPeasantsRelationsFactions", RpcTarget.Others, faction.nom, PeasantsRelationsFactions[faction]);
            photonView.RPC("SetGentryRelationsFactions", RpcTarget.Others, faction.nom, GentryRelationsFactions[faction]);
            photonView.RPC("SetMerchantsRelationsFactions", RpcTarget.Others, faction.nom, MerchantsRelationsFactions[faction]);
            photonView.RPC("SetStudentsRelationsFactions", RpcTarget.Others, faction.nom, StudentsRelationsFactions[faction]);
        }
    }

    /// <summary>
    /// Re-clamps and re-broadcasts relations for every faction in the faction list. When connected,
    /// this sends five RPCs per faction. Every listed faction must already have relation entries,
    /// or the first lookup throws.
    /// </summary>
    public void SetAllRelationsWithAllFaction()
    {
        foreach (FactionManager faction in lists.GetListFactions())
        {
            SetAllRelationsWithFaction(faction);
        }
    }
    
    

    
    
    
    

    /// <summary>
    /// Receiving side of ChangeVitalite. The field ends up holding the incoming score, which the
    /// sender has already clamped to 1..100.
    /// </summary>
    [PunRPC]
    public void SetVitalite(int score)
    {
        if ( vitalite < 0)
        {
            vitalite = 0;
        }
        if ( vitalite > 100)
        {
            vitalite = 100;
        }
        vitalite = score;
    }

    /// <summary>
    /// Receiving side of ChangeTradition. The field ends up holding the incoming score, which the
    /// sender has already clamped to 0..100.
    /// </summary>
    [PunRPC]
    public void SetTradition(int score)
    {
        if ( tradition < 0)
        {
            tradition = 0;
        }
        if ( tradition > 100)
        {
            tradition = 100;
        }
        tradition = score;
    }
    
    
    
    /// <summary>
    /// Lets another client ask this one to redraw the province on the map.
    /// </summary>
    [PunRPC]
    public void TriggerRefreshedMapDisplay()
    {
        RefreshMapDisplay();
    }
    
    /// <summary>
    /// nom must name an existing GameObject that carries a FactionManager on this client. The map
    /// is redrawn right after, so the new owner shows without waiting for another refresh.
    /// </summary>
    [PunRPC]
    public void SetOwner(string nom)
    {
        GameObject o =  GameObject.Find(nom);
        FactionManager f = o.GetComponent<FactionManager>();
        owner = f;
        RefreshMapDisplay();
    }
    
    /// <summary>
    /// TaxeCollector is replaced only when the named object has a PnjManager; otherwise the
    /// previous collector stays. The named object itself must exist.
    /// </summary>
    [PunRPC]
    public void SetTaxeCollector(string nom)
    {
        GameObject o = GameObject.Find(nom);
        if (o.GetComponent<PnjManager>())
        {
            TaxeCollector =  o.GetComponent<PnjManager>();
        }
    }
    
    

    /// <summary>
    /// Writes a score that SetAllRelationsWithFaction has already clamped. The dictionary indexer
    /// adds the key when it is missing, and the sender sends all five class RPCs together, so the
    /// receiver's five dictionaries gain the same keys.
    /// </summary>
    [PunRPC]
    public void SetWorkersRelationsFactions(string nom, int score)
    {
        GameObject o = GameObject.Find(nom);
        FactionManager fm = o.GetComponent<FactionManager>();
        WorkersRelationsFactions[fm] = score;
    }
    
    /// <summary>
    /// Same pattern as the workers receiver, for the peasants dictionary.
    /// </summary>
    [PunRPC]
    public void SetPeasantsRelationsFactions(string nom, int score)
    {
        GameObject o  = GameObject.Find(nom);
        FactionManager fm = o.GetComponent<FactionManager>();
        PeasantsRelationsFactions[fm] = score;
    }

    /// <summary>
    /// Same pattern, for the gentry dictionary.
    /// </summary>
    [PunRPC]
    public void SetGentryRelationsFactions(string nom, int score)
    {
        GameObject o  = GameObject.Find(nom);
        FactionManager fm = o.GetComponent<FactionManager>();
        GentryRelationsFactions[fm] = score;
    }
    
    /// <summary>
    /// Same pattern, for the merchants dictionary.
    /// </summary>
    [PunRPC]
    public void SetMerchantsRelationsFactions(string nom, int score)
    {
        GameObject o  = GameObject.Find(nom);
        FactionManager fm = o.GetComponent<FactionManager>();
        MerchantsRelationsFactions[fm] = score;
    }
    
    /// <summary>
    /// Same pattern, for the students dictionary.
    /// </summary>
    [PunRPC]
    public void SetStudentsRelationsFactions(string nom, int score)
    {
        GameObject o  = GameObject.Find(nom);
        FactionManager fm = o.GetComponent<FactionManager>();
        StudentsRelationsFactions[fm] = score;
    }
    
    
    
    
    
    
    
    /// <summary>
    /// Floors each of the five revenue fields at 0, with no upper limit, then shares them. It acts
    /// on whatever the fields already hold, so it belongs after they are computed. For example,
    /// revenusOpium at -12 is sent as 0.
    /// </summary>
    public void SetAllRevenues()
    {
        if (revenusAgriculture < 0)
        {
            revenusAgriculture = 0;
        }
        if (revenusTaxesCommerce < 0)
        {
            revenusTaxesCommerce = 0;
        }
        if (revenusOpium < 0)
        {
            revenusOpium = 0;
        }
        if (revenusMines < 0)
        {
            revenusMines = 0;
        }
        if (revenusIndustrie < 0)
        {
            revenusIndustrie = 0;
        }
        
        if (PhotonNetwork.IsConnected)
        {
            // The five strings must match the receiver method names below exactly.
            photonView.RPC("SetRevenusAgriculture", RpcTarget.Others, revenusAgriculture);
            photonView.RPC("SetRevenusTaxesCommerce", RpcTarget.Others, revenusTaxesCommerce);
            photonView.RPC("SetRevenusOpium", RpcTarget.Others, revenusOpium);
            photonView.RPC("SetRevenusMines", RpcTarget.Others, revenusMines);
            photonView.RPC("SetRevenusIndustrie", RpcTarget.Others, revenusIndustrie);
        }
    }
    
    /// <summary>
    /// The revenue receivers store the sent value as is. Clamping happens only on the sending side,
    /// in SetAllRevenues.
    /// </summary>
    [PunRPC]
    public void SetRevenusAgriculture(int score)
    {
        revenusAgriculture = score;
    }
    
    [PunRPC]
    public void SetRevenusTaxesCommerce(int score)
    {
        revenusTaxesCommerce = score;
    }
    
    [PunRPC]
    public void SetRevenusOpium(int score)
    {
        revenusOpium = score;
    }
    
    [PunRPC]
    public void SetRevenusMines(int score)
    {
        revenusMines = score;
    }
    
    [PunRPC]
    public void SetRevenusIndustrie(int score)
    {
        revenusIndustrie = score;
    }
    
    
    
    
    
    /// <summary>
    /// Sends the thirteen bonus fields as they stand, without clamping and without changing
    /// anything locally.
    /// </summary>
    public void SetAllRevenuesBonus()
    {
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetBonusTelegraph", RpcTarget.Others, BonusTelegraph);
            photonView.RPC("SetBonusTradeRoads", RpcTarget.Others, BonusTradeRoads);
            photonView.RPC("SetBonusChambreCommerceTrade", RpcTarget.Others, BonusChambreCommerceTrade);
            photonView.RPC("SetBonusChambreCommerceMines", RpcTarget.Others, BonusChambreCommerceMines);
            photonView.RPC("SetBonusChambreCommerceIndustrie", RpcTarget.Others, BonusChambreCommerceIndustrie);
            photonView.RPC("SetBonusPoidsEtMesuresTrade", RpcTarget.Others, BonusPoidsEtMesuresTrade);
            photonView.RPC("SetBonusBankTrade", RpcTarget.Others, BonusBankTrade);
            photonView.RPC("SetBonusBankMines", RpcTarget.Others, BonusBankMines);
            photonView.RPC("SetBonusBankIndustrie", RpcTarget.Others, BonusBankIndustrie);
            photonView.RPC("SetBonusBankAgriculture", RpcTarget.Others, BonusBankAgriculture);
            photonView.RPC("SetBonusExperimentationAgriculture", RpcTarget.Others, BonusExperimentationAgriculture);
            photonView.RPC("SetBonusAgricultureWaterBureau", RpcTarget.Others, BonusAgricultureWaterBureau);
            photonView.RPC("SetBonusAgricultureArbres", RpcTarget.Others, BonusAgricultureArbres); 
        }
    }

    /// <summary>
    /// Plain receiver that overwrites the field with the sent score.
    /// </summary>
    [PunRPC]
    public void SetLostTradeRevenuesDuToVirtuePolicies(int score)
    {
        LostTradeRevenuesDuToVirtuePolicies = score;
    }
    
    /// <summary>
    /// The bonus receivers below each overwrite one field and are reached through the matching
    /// string in SetAllRevenuesBonus.
    /// </summary>
    [PunRPC]
    public void SetBonusTelegraph(int score)
    {
        BonusTelegraph = score;
    }

    [PunRPC]
    public void SetBonusTradeRoads(int score)
    {
        BonusTradeRoads = score;
    }

    [PunRPC]
    public void SetBonusChambreCommerceTrade(int score)
    {
        BonusChambreCommerceTrade = score;
    }
    
    [PunRPC]
    public void SetBonusChambreCommerceMines(int score)
    {
        BonusChambreCommerceMines = score;
    }
    
    [PunRPC]
    public void SetBonusChambreCommerceIndustrie(int score)
    {
        BonusChambreCommerceIndustrie = score;
    }


    [PunRPC]
    public void SetBonusPoidsEtMesuresTrade(int score)
    {
        BonusPoidsEtMesuresTrade = score;
    }
    
    [PunRPC]
    public void SetBonusBankTrade(int score)
    {
        BonusBankTrade = score;
    }

    [PunRPC]
    public void SetBonusBankMines(int score)
    {
        BonusBankMines = score;
    }
    
    [PunRPC]
    public void SetBonusBankIndustrie(int score)
    {
        BonusBankIndustrie = score;
    }
    
    [PunRPC]
    public void SetBonusBankAgriculture(int score)
    {
        BonusBankAgriculture = score;
    }
    
    [PunRPC]
    public void SetBonusExperimentationAgriculture(int score)
    {
        BonusExperimentationAgriculture = score;
    }
    
    [PunRPC]
    public void SetBonusAgricultureWaterBureau(int score)
    {
        BonusAgricultureWaterBureau = score;
    }
    
    [PunRPC]
    public void SetBonusAgricultureArbres(int score)
    {
        BonusAgricultureArbres = score;
    }
    
    
    

    /// <summary>
    /// Plain receiver for the base opium revenue; the value is stored as sent.
    /// </summary>
    [PunRPC]
    public void SetBase_revenusOpium(int score)
    {
        Base_revenusOpium = score;
    }
    
    
    
    
    

    /// <summary>
    /// Sets the revolt flag here first, then mirrors it to other clients. The Set* receivers, by
    /// contrast, only write locally.
    /// </summary>
    public void UpdateCheckRevolte(bool check)
    {
        checkRevolte = check;
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetCheckRevolte", RpcTarget.Others, check);
        }
    }

    /// <summary>
    /// Sends the four calamity flags and the plague and drought countdowns, without changing
    /// anything locally. The earthquake field hearthquake travels through the SetEarthQuake
    /// receiver. The three risk values are not part of this batch.
    /// </summary>
    public void UpdateAllCatastrophes()
    {
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetFlood", RpcTarget.Others, flood);
            photonView.RPC("SetDrough", RpcTarget.Others, drough);
            photonView.RPC("SetPlague", RpcTarget.Others, plague);
            photonView.RPC("SetEarthQuake", RpcTarget.Others, hearthquake);
            photonView.RPC("SetPlagueCountdown", RpcTarget.Others, plagueCountDown);
            photonView.RPC("SetDroughCountDown", RpcTarget.Others, droughCountDown);
        }
    }

    /// <summary>
    /// Receiving side of UpdateCheckRevolte.
    /// </summary>
    [PunRPC]
    public void SetCheckRevolte(bool check)
    {
        checkRevolte = check;
    }

    /// <summary>
    /// The calamity receivers below take their values from UpdateAllCatastrophes, and each
    /// overwrites one field.
    /// </summary>
    [PunRPC]
    public void SetFlood(bool iscalamite)
    {
        flood = iscalamite;
    }
    
    [PunRPC]
    public void SetDrough(bool iscalamite)
    {
        drough = iscalamite;
    }
    
    [PunRPC]
    public void SetPlague(bool iscalamite)
    {
        plague = iscalamite;
    }

    [PunRPC]
    public void SetEarthQuake(bool iscalamite)
    {
        hearthquake = iscalamite;
    }

    /// <summary>
    /// The countdowns are stored as sent, with no range check.
    /// </summary>
    [PunRPC]
    public void SetPlagueCountdown(int countdown)
    {
        plagueCountDown = countdown;
    }
    
    [PunRPC]
    public void SetDroughCountDown(int countdown)
    {
        droughCountDown = countdown;
    }

    /// <summary>
    /// The risk receivers store the sent value as is, with no clamping.
    /// </summary>
    [PunRPC]
    public void SetdroughRisk(int risk)
    {
        droughRisk = risk;
    }
    
    [PunRPC]
    public void SetfloodRisk(int risk)
    {
        floodRisk = risk;
    }
    
    [PunRPC]
    public void SetplagueRisk(int risk)
    {
        plagueRisk = risk;
    }
    
    
    /// <summary>
    /// The bandit, refugee and militia receivers overwrite one field each, with no range check.
    /// </summary>
    [PunRPC]
    public void SetBandits(int bandits)
    {
        Bandits = bandits;
    }

    [PunRPC]
    public void SetRefugees(int refugees)
    {
        Refugees = refugees;
    }

    [PunRPC]
    public void SetBanditGuns(int guns)
    {
        BanditGuns = guns;
    }
    
    [PunRPC]
    public void SetAntiBanditCampaignCountDown(int bandits)
    {
        AntiBanditCampaignCountDown = bandits;
    }

    [PunRPC]
    public void SetMinutan(bool bandits)
    {
        Minutan = bandits;
    }

    [PunRPC]
    public void SetMinutanGuns(int guns)
    {
        MinutanGuns = guns;
    }
    
    
    /// <summary>
    /// The boolean receivers from here on overwrite one flag each. None of them calls
    /// RefreshMapDisplay, so any map display based on these flags changes only when a later refresh
    /// runs.
    /// </summary>
    [PunRPC]
    public void SetMissionsCatholiques(bool missions)
    {
        missionCatholique = missions;
    }
    
    [PunRPC]
    public void SetMissionsProtestante(bool missions)
    {
        missionProtestante = missions;
    }
    
    
    [PunRPC]
    public void SetTribal(bool isTribal)
    {
        tribal = isTribal;
    }

    [PunRPC]
    public void SetTornedDownBuddistTemples(bool istorned)
    {
        tornedDownBuddistTemples = istorned;
    }
    
    [PunRPC]
    public void SetPavedRoads(bool ispaved)
    {
        PavedRoads = ispaved;
    }
    
    [PunRPC]
    public void SetRoads(bool isdone)
    {
        Roads = isdone;
    }
    
    [PunRPC]
    public void SetSelfgovernment(bool isdone)
    {
        selfgovernment = isdone;
    }
    
    [PunRPC]
    public void SetstrikeCommitteeBranche(bool isdone)
    {
        strikeCommitteeBranche = isdone;
    }
    
    [PunRPC]
    public void SetpeasantAssociation(bool isdone)
    {
        peasantAssociation = isdone;
    }

    [PunRPC]
    public void Setpeasantclinic(bool isdone)
    {
        peasantclinic = isdone;
    }

    [PunRPC]
    public void Setpeasantconciliation(bool isdone)
    {
        peasantconciliation = isdone;
    }

    [PunRPC]
    public void Setpeasantruralschool(bool isdone)
    {
        peasantruralschool = isdone;
    }

    [PunRPC]
    public void SetOpiumPlague(bool isdone)
    {
        OpiumPlague = isdone;
    }
    
    [PunRPC]
    public void SetOpiumCulture(bool isdone)
    {
        OpiumCulture = isdone;
    }
    
    [PunRPC]
    public void SetForeignRelief(bool isdone)
    {
        ForeignRelief = isdone;
    }

    [PunRPC]
    public void Setfoodreliefsent(bool isdone)
    {
        foodreliefsent = isdone;
    }
    
    [PunRPC]
    public void SetCommodityPricesCap(bool isdone)
    {
        CommodityPricesCap = isdone;
    }
    
    [PunRPC]
    public void SetInterestUK(bool isdone)
    {
        InterestUK = isdone;
    }

    [PunRPC]
    public void SetInterestFrance(bool isdone)
    {
        InterestFrance = isdone;
    }
    
    [PunRPC]
    public void SetInterestJapan(bool isdone)
    {
        InterestJapan = isdone;
    }
    
    [PunRPC]
    public void SetInterestUSA(bool isdone)
    {
        InterestUSA = isdone;
    }
    
    [PunRPC]
    public void SetInterestURSS(bool isdone)
    {
        InterestURSS = isdone;
    }

    /// <summary>
    /// The party, union and strike flags follow the same overwrite-only pattern.
    /// </summary>
    [PunRPC]
    public void SetCCPcell(bool cell)
    {
        CCPcell = cell;
    }

    [PunRPC]
    public void SetWorkersSchools(bool cell)
    {
        WorkersSchools = cell;
    }
    
    [PunRPC]
    public void SetCCPunion(bool cell)
    {
        CCPunion = cell;
    }
    
    [PunRPC]
    public void SetCCPoathSecretSociety(bool cell)
    {
        CCPoathSecretSociety = cell;
    }

    [PunRPC]
    public void SetStrikePickets(bool cell)
    {
        StrikePickets = cell;
    }
    
    [PunRPC]
    public void SetStrike(bool cell)
    {
        Strike = cell;
    }
    
    [PunRPC]
    public void SetConsumerCooperative(bool cell)
    {
        ConsumerCooperative = cell;
    }

    [PunRPC]
    public void SetRadicalSuppression(bool cell)
    {
        RadicalSuppression = cell;
    }
    
    [PunRPC]
    public void SetNorthernExpeditionPromoted(bool cell)
    {
        NorthernExpeditionPromoted = cell;
    }
    
    [PunRPC]
    public void SetPeasantSelfDefence(bool cell)
    {
        PeasantSelfDefence = cell;
    }
    [PunRPC]
    public void SetPeasantSoviet(bool cell)
    {
        PeasantSoviet = cell;
    } 
    [PunRPC]
    public void SetLandlordsPurged(bool cell)
    {
        LandlordsPurged = cell;
    }
    [PunRPC]
    public void SetSoviet(bool cell)
    {
        Soviet = cell;
    }
    
    

    /// <summary>
    /// The progression receivers store the sent int as is, with no range check. The RPC name a
    /// sender uses is the method name, not the field name.
    /// </summary>
    [PunRPC]
    public void Setprogression_ReviveConfuceanLegacy(int score)
    {
        progression_ReviveConfuceanLegacy = score;
    }
    
    /// <summary>
    /// The method name and the field it writes are spelled differently (Anciennes vs Ancienne), so
    /// senders must use the method's spelling.
    /// </summary>
    [PunRPC]
    public void Setprogression_CampagneAnciennesCoutumes(int score)
    {
        progression_CampagneAncienneCoutumes = score;
    }

    [PunRPC]
    public void Setprogression_PrimarySchooling(int score)
    {
        progression_PrimarySchooling = score;
    }
    
    [PunRPC]
    public void Setprogression_SecondarySchooling(int score)
    {
        progression_SecondarySchooling = score;
    }

    [PunRPC]
    public void Setprogression_ScolariserFemmes1(int score)
    {
        progression_ScolariserFemmes1 = score;
    }

    [PunRPC]
    public void Setprogression_CampagneVertu(int score)
    {
        progression_CampagneVertu = score;
    }

    [PunRPC]
    public void Setprogression_LutteConsommationOpium(int score)
    {
        progression_LutteConsommationOpium = score;
    }
    
    [PunRPC]
    public void Setprogression_Routes(int score)
    {
        progression_Routes = score;
    }
    
    [PunRPC]
    public void Setprogression_ChambresCommercesDistrict(int score)
    {
        progression_ChambresCommercesDistrict = score;
    }

    [PunRPC]
    public void Setprogression_SystemBancaireProvincial(int score)
    {
        progression_SystemBancaireProvincial = score;
    }

    [PunRPC]
    public void Setprogression_PoidsEtMesures(int score)
    {
        progression_PoidsEtMesures = score;
    }

    [PunRPC]
    public void Setprogression_AssembleesVillageoises(int score)
    {
        progression_AssembleesVillageoises = score;
    }
    
    [PunRPC]
    public void Setprogression_FormationPaysans(int score)
    {
        progression_FormationPaysans = score;
    }

    [PunRPC]
    public void Setprogression_AgriculturalExperimentations(int score)
    {
        progression_AgriculturalExperimentations = score;
    }

    
    [PunRPC]
    public void Setprogression_WaterBureau(int score)
    {
        progression_WaterBureau = score;
    }
    
    [PunRPC]
    public void Setprogression_PlanterArbres(int score)
    {
        progression_PlanterArbres = score;
    }
    
    [PunRPC]
    public void Setprogression_MilicesProvinciales(int score)
    {
        progression_MilicesProvinciales = score;
    }
    
    [PunRPC]
    public void Setprogression_CultureOpium(int score)
    {
        progression_CultureOpium = score;
    }
    
    [PunRPC]
    public void Setprogression_reformePolice(int score)
    {
        progression_reformePolice = score;
    }
    
    [PunRPC]
    public void Setprogression_IncreasePoliceForces(int score)
    {
        progression_IncreasePoliceForces = score;
    }
    
    [PunRPC]
    public void Setprogression_WeaponRepareShop(int score)
    {
        progression_WeaponRepareShop = score;
    }
    
    [PunRPC]
    public void Setprogression_Arsenal2(int score)
    {
        progression_Arsenal2 = score;
    }
    
    [PunRPC]
    public void Setprogression_Arsenal3(int score)
    {
        progression_Arsenal3 = score;
    }
    
    [PunRPC]
    public void Setprogression_ReformeJustice(int score)
    {
        progression_ReformeJustice = score;
    }
    
    [PunRPC]
    public void Setprogression_Telegraph(int score)
    {
        progression_Telegraph = score;
    }
    
    [PunRPC]
    public void Setprogression_AntiSmugglingBrigade(int score)
    {
        progression_AntiSmugglingBrigade = score;
    }
    
    [PunRPC]
    public void Setprogression_ArmoredTrain(int score)
    {
        progression_ArmoredTrain = score;
    }
    
    [PunRPC]
    public void Setprogression_MerchantMilitia(int score)
    {
        progression_MerchantMilitia = score;
    }
    
    [PunRPC]
    public void Setprogression_DevelopperArsenal(int score)
    {
        progression_DevelopperArsenal = score;
    }
    
    [PunRPC]
    public void Setprogression_FormationMagistrats(int score)
    {
        progression_FormationMagistrats = score;
    }
    
    [PunRPC]
    public void Setprogression_HanColonists(int score)
    {
        progression_HanColonists = score;
    }
    
    [PunRPC]
    public void Setprogression_SettlingManchuria(int score)
    {
        progression_SettlingManchuria = score;
    }
    
    [PunRPC]
    public void Setprogression_AbolishBeg(int score)
    {
        progression_AbolishBeg = score;
    }
    
    [PunRPC]
    public void Setprogression_RevenueInvestigationOffice(int score)
    {
        progression_RevenueInvestigationOffice = score;
    }
    
    [PunRPC]
    public void Setprogression_OpiumSuppressionOffice(int score)
    {
        progression_OpiumSuppressionOffice = score;
    }

    /// <summary>
    /// The promoter receivers assign a PnjManager only when the name is non-empty and resolves to
    /// an object that has one. An empty or unknown name leaves the current promoter in place, so
    /// these receivers cannot clear a promoter.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_ReviveConfuceanLegacy(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_ReviveConfuceanLegacy= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    /// <summary>
    /// The method and field spellings differ here too (Anciennes vs Ancienne). Senders must use the
    /// method's spelling.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_CampagneAnciennesCoutumes(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_CampagneAncienneCoutumes= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    [PunRPC]
    public void Setpromoteur_PrimarySchooling(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_PrimarySchooling= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    [PunRPC]
    public void Setpromoteur_SecondarySchooling(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_SecondarySchooling= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    [PunRPC]
    public void Setpromoteur_ScolariserFemmes1(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_ScolariserFemmes1= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    [PunRPC]
    public void Setpromoteur_CampagneVertu(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_CampagneVertu= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    [PunRPC]
    public void Setpromoteur_LutteConsommationOpium(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_LutteConsommationOpium= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    /// <summary>
    /// Same guarded lookup as the other promoter receivers. A failed lookup keeps the previous
    /// promoter.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_Routes(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_Routes= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    [PunRPC]
    public void Setpromoteur_ChambresCommercesDistrict(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_ChambresCommercesDistrict= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
    
    [PunRPC]
    public void Setpromoteur_SystemBancaireProvincial(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_SystemBancaireProvincial= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    [PunRPC]
    public void Setpromoteur_PoidsEtMesures(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_PoidsEtMesures= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    [PunRPC]
    public void Setpromoteur_AssembleesVillageoises(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_AssembleesVillageoises= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    /// <summary>
    /// This is the last promoter receiver. Like the others, it takes the character's GameObject
    /// name, so that name must be the same on every client.
    /// </summary>
    [PunRPC]
    public void Setpromoteur_FormationPaysans(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
        {
            promoteur_FormationPaysans= GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }
}
