/*
 * Tests the association side of the game: the handover of Shanghai's police after an owner change,
 * the Hong Kong strike's spread, a strike meeting, triad affinity and the relation cap. Each test
 * builds a minimal scene through Scene, which resets the engine loop and PhotonNetwork.Server,
 * creates SetUpAssociations and a communist player stored in GameSetUp.setup.PJ. It then wires
 * only the fields the action under test needs, calls that action once and checks the state it
 * leaves behind.
 */
using Photon.Pun;
using UnityEngine;
using Xunit;

public class AssociationsTests
{
    /// <summary>
    /// Makes a new GameObject with the given name and returns the one component of type T attached
    /// to it.
    /// </summary>
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    // The scene's SetUpAssociations (its Awake sets the static) and a communist player.
    static SetUpAssociations Scene(out FactionManager communists)
    {
        // Both resets run before any object is created, so each test starts from its own objects
        // rather than those of an earlier test.
        EngineLoop.Reset();
        PhotonNetwork.Server.Reset();
        var setup = Add<SetUpAssociations>("SetUpAssociations");
        communists = Add<FactionManager>("factionCommuniste");
        communists.nom = "factionCommuniste";
        GameSetUp.setup = Add<GameSetUp>("GameSetUp");
        GameSetUp.setup.PJ = Add<PnjManager>("PJ");
        // The player's faction is the same instance handed back through the out parameter, so
        // tests can compare it by reference.
        GameSetUp.setup.PJ.faction = communists;
        return setup;
    }

    [Fact]
    public void ShanghaiUprisingWonByCommunistsHandsThemThePoliceStations()
    {
        var setup = Scene(out FactionManager communists);
        setup.ThugsPoliceNandao = Add<UniteCombattante>("T1"); setup.ThugsPoliceZhabei = Add<UniteCombattante>("T2");
        setup.ThugsPolicePudong = Add<UniteCombattante>("T3"); setup.PoliceShanghaiWusong = Add<UniteCombattante>("P1");
        setup.PoliceArsenal = Add<UniteCombattante>("P2"); setup.PolicePudong = Add<UniteCombattante>("P3");
        setup.PoliceZhabei = Add<UniteCombattante>("P4");
        // Only the Zhabei police is given a controller, the player, so the assertion below shows
        // the owner change clears it.
        setup.PoliceZhabei.Controller = GameSetUp.setup.PJ;
        setup.PudongPoliceHQ = Add<AssociationManager>("PudongPoliceHQ"); setup.ZhabeiPoliceHQ = Add<AssociationManager>("ZhabeiPoliceHQ");
        setup.ShanghaiWusongPoliceHQ = Add<AssociationManager>("WusongPoliceHQ"); setup.ArsenalJiangnan = Add<AssociationManager>("Arsenal");
        setup.InspectPrecinct = new GameObject("InspectPrecinct");
        setup.PurgePolice = new GameObject("PurgePolice");
        // Action2 is filled beforehand so the test can see the owner change empty that slot.
        setup.ZhabeiPoliceHQ.Action2 = new GameObject("OldAction");
        var uprising = Add<UprisingManager>("UprisingManager");
        uprising.Communists = communists;
        uprising.GMD = Add<FactionManager>("factionRevolutionnaires");
        uprising.Shanghai = Add<Province>("Shanghai");
        // Shanghai held by the communists is the case under test; the GMD faction is set but does
        // not own it.
        uprising.Shanghai.owner = communists;

        uprising.ShanghaiSetActionsAterOwnerChange();

        Assert.Null(setup.PoliceZhabei.Controller);
        // Besides clearing Action2, the Zhabei HQ receives InspectPrecinct as Action0 and
        // PurgePolice as ActionBonus5.
        Assert.Same(setup.InspectPrecinct, setup.ZhabeiPoliceHQ.Action0);
        Assert.Same(setup.PurgePolice, setup.ZhabeiPoliceHQ.ActionBonus5);
        Assert.Null(setup.ZhabeiPoliceHQ.Action2);
    }

    [Fact]
    public void HongKongStrikeStartsInHongKongFactoriesAndCantonHostsTheStrikers()
    {
        var setup = Scene(out _);
        setup.HongKong = Add<Province>("HongKong");
        setup.Canton = Add<Province>("Canton");
        var hkFactory = Add<AssociationManager>("HKFactory");
        // Only the factory flag separates hkFactory from hkSociety, which is why only the factory
        // is expected to strike.
        hkFactory.factory = true;
        var hkSociety = Add<AssociationManager>("HKSociety");
        var cantonFactory = Add<AssociationManager>("CantonFactory");
        cantonFactory.factory = true;
        setup.HongKong.listAssocs.Add(hkFactory);
        setup.HongKong.listAssocs.Add(hkSociety);
        setup.Canton.listAssocs.Add(cantonFactory);
        setup.SunYatSenUniversity = hkSociety;
        setup.HongkongChinaEducationStudy = Add<AssociationManager>("Study");
        setup.ConfuciusSociety = Add<AssociationManager>("Confucius");
        setup.SendDelegatesGuangzhou = new GameObject("SendDelegatesGuangzhou");
        setup.OrganizeStrikersAccomodation = new GameObject("OrganizeStrikersAccomodation");
        setup.GMD = Add<FactionManager>("factionRevolutionnaires");
        var pj = GameSetUp.setup.PJ;
        pj.nom = "PJ";
        var committee = Add<AssociationManager>("StrikeCommittee");
        committee.RelationsInfluenceurs[pj] = 0;
        committee.rapports = new GameObject("Rapports");
        // The associations that receive an action get a rapports object carrying a Blink, as in
        // the other tests here.
        committee.rapports.AddComponent<Blink>();

        Add<ActionsManager>("ActionsManager").OrganizeStrikersAccomodation(pj, committee, false);

        Assert.True(hkFactory.enGreve);
        // The Hong Kong factory strikes and gains SendDelegatesGuangzhou; the Canton factory stays
        // at work and instead gains OrganizeStrikersAccomodation as ActionBonus7.
        Assert.Same(setup.SendDelegatesGuangzhou, hkFactory.ActionBonus9);
        Assert.False(hkSociety.enGreve);
        Assert.False(cantonFactory.enGreve);
        Assert.Same(setup.OrganizeStrikersAccomodation, cantonFactory.ActionBonus7);
    }

    // A weak association whose picket has no controller: the strike meeting takes the plain weak branch
    [Fact]
    public void StrikeMeetingAtAWeakAssociationWithAnUncontrolledPicketCostsVitalite()
    {
        var setup = Scene(out _);
        setup.listmanager = Add<ListManager>("ListManager");
        setup.listmanager.listeAssociationstranform = new GameObject("Associations").transform;
        NextTurnResolve.nextTurn = Add<NextTurnResolve>("NextTurn");
        // The factory is parented under the ListManager's associations transform, and
        // NextTurnResolve is given a character list.
        NextTurnResolve.nextTurn.PJList = new GameObject("Persos").transform;
        var pj = GameSetUp.setup.PJ;
        pj.nom = "PJ";
        pj.Influence = 20;
        var factory = Add<AssociationManager>("Factory");
        factory.transform.SetParent(setup.listmanager.listeAssociationstranform);
        factory.RelationsInfluenceurs[pj] = 0;
        factory.rapports = new GameObject("Rapports");
        factory.rapports.AddComponent<Blink>();
        factory.vitalite = 20;
        // The picket unit is left with no Controller, the uncontrolled case the test name
        // describes.
        factory.unitRecrut1 = Add<UniteCombattante>("Picket");

        Add<ActionsManager>("ActionsManager").GiantStrikeMeeting(pj, factory, false);

        // Vitalite drops from 20 to 15 and Influence from 20 to 15, each by 5, and exactly one
        // report is added.
        Assert.Equal(15, factory.vitalite);
        Assert.Equal(15, pj.Influence);
        Assert.Single(factory.ListeRapports);
    }

    // the triad bonus is for a triad at a gang only: a plain character at a plain association scores 0, a triad at a gang 1
    [Fact]
    public void TriadAffinityOnlyForATriadAtAGang()
    {
        Scene(out _);
        var pj = GameSetUp.setup.PJ;
        var plain = Add<AssociationManager>("Plain");
        var gang = Add<AssociationManager>("Gang");
        gang.AffiniteTriades = true;

        // The plain association has no AffiniteTriades and the player is not yet a triad, so it
        // scores 0; once triade is set, the gang scores 1.
        Assert.Equal(0, plain.ScoreAffinite(pj));
        pj.triade = true;
        Assert.Equal(1, gang.ScoreAffinite(pj));
    }

    // approaching the Huangpu gunboats raises the relation like the other actions, at most to 100
    [Fact]
    public void ApproachHuangpuGunboatsCapsTheRelationAt100()
    {
        Scene(out _);
        var pj = GameSetUp.setup.PJ;
        pj.nom = "PJ";
        var gunboats = Add<AssociationManager>("Gunboats");
        // The relation already stands at 100, so the action's gain has to leave it at 100.
        gunboats.RelationsInfluenceurs[pj] = 100;
        gunboats.rapports = new GameObject("Rapports");
        gunboats.rapports.AddComponent<Blink>();

        Add<ActionsManager>("ActionsManager").ApproachHuangpuGunboats(pj, gunboats, false);

        Assert.Equal(100, gunboats.RelationsInfluenceurs[pj]);
    }
}
