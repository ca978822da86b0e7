using System.Collections.Generic;
using UnityEngine;

public partial class SetUpAssociations : MonoBehaviour
{
    // Every association of the scene, in the order of ListManager's associations container.
    public List<AssociationManager> ListeAssocs
    {
        get { return listmanager.GetListAssociations(); }
    }

    // Awake and not Start: GameSetUp.Start already runs scenario code that reads the static.
    void Awake()
    {
        setup = this;
    }

    // Police station in a city held by the communists, for a communist player: the precinct is run.
    public void SetPCCShanghaiControlledPoliceStation(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = InspectPrecinct;
        association.ActionBonus3 = CooperatePolice;
        association.ActionBonus5 = PurgePolice;
    }

    // Police station in a city held by someone else, for a communist player: infiltrate it.
    public void SetPCCShanghaiPoliceStation(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = ScoutPlace;
        association.Action1 = CorrompreArme;
        association.Action2 = InformantPoliceStation;
        association.ActionBonus1 = RecruterPartisansPeu;
        association.ActionBonus3 = StealRifles;
    }

    // Police station in a city held by the player's (non-communist) faction.
    public void SetGMDShanghaiControlledPoliceStations(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = InspectPrecinct;
        association.ActionBonus3 = PrimeMauserHolders;
        association.ActionBonus4 = GreenGangDetectives;
        association.ActionBonus5 = CooperatePolice;
        association.ActionBonus6 = PurgePolice;
    }

    // Police station in a city held by another faction, for a non-communist player.
    public void SetGMDShanghaiPoliceStation(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = ScoutPlace;
        association.Action1 = CorrompreArme;
        association.ActionBonus3 = PoliticalPropaganda;
    }

    // Canton district held by the player's (non-communist) faction: patrols against the communists.
    public void SetGMDCantonDistrict(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = Militer;
        association.Action1 = SensibilisationPolitique;
        association.ActionBonus1 = RecruterPartisansPeu;
        association.ActionBonus3 = SearchForCommunistCells;
        association.ActionBonus4 = ExpulsionPatrols;
        association.ActionBonus5 = SidewalkExecutions;
    }

    // Canton district held by another faction, for a non-communist player.
    public void SetWarlordCantonDistrict(AssociationManager association)
    {
        association.ResetAllActions();
        association.Action0 = Militer;
        association.Action1 = SensibilisationPolitique;
        association.ActionBonus1 = RecruterPartisansPeu;
        association.ActionBonus3 = EmbaucherPartisansMoyen;
        association.ActionBonus5 = LootDistrict;
    }

    // A Hong Kong factory joins the Canton-Hong Kong strike (slots as GMD_HongKong_Unionist reads them).
    public void StartHongKongStrike(AssociationManager association)
    {
        association.SetGreve(true);
        association.ActionBonus9 = SendDelegatesGuangzhou;
        association.ActionBonus10 = TerrorizeReluctantWorkers;
    }

    // A Canton factory houses the Hong Kong strikers.
    public void StartCantonHongKongStrike(AssociationManager association)
    {
        association.ActionBonus7 = OrganizeStrikersAccomodation;
    }

    // The player now plays Shen Hongying: Canton's police stations and districts as seen by a warlord.
    public void SetActionsAssociationsShenHongying()
    {
        if (Canton.owner == FactionShenHongying)
        {
            SetGMDShanghaiControlledPoliceStations(CantonPoliceStation);
            SetGMDShanghaiControlledPoliceStations(CantonBundPoliceStation);
        }
        else
        {
            SetGMDShanghaiPoliceStation(CantonPoliceStation);
            SetGMDShanghaiPoliceStation(CantonBundPoliceStation);
        }
        foreach (AssociationManager association in new AssociationManager[] { WongshaDistrict, CantonBundDistrict, CantonHonanDistrict, CantonNewCityDistrict, CantonOldCityDistrict, CantonXiguanDistrict, CantonMainGare, CantonHankowGare })
        {
            if (Canton.owner == FactionShenHongying)
            {
                SetGMDCantonDistrict(association);
            }
            else
            {
                SetWarlordCantonDistrict(association);
            }
        }
    }

    // Streamer option switched on in the menu: the factions that have streamer logos use them now.
    public void SetupChineseStreamer()
    {
        foreach (FactionManager faction in listmanager.GetListFactions())
        {
            if (faction.DrapeauChineseStreamer != null)
            {
                faction.SetForChineseStream();
            }
        }
    }
}
