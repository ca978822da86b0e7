/*
 * Two tests run game managers through PUN's offline mode. The first builds a small scene by hand,
 * sends an action's RPCs while stderr is captured, and checks the RPCs ran with matching
 * parameters. The second launches ShanxiTraining from the menu and checks the player's money
 * around CreateArmy.
 */
using System;
using System.IO;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class RpcTests
{
    /// <summary>
    /// Each component gets its own GameObject, with a PhotonView added before it, so RPCs sent from
    /// that object have a view to go through.
    /// </summary>
    static T Add<T>(string name = "x") where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<PhotonView>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void AnActionsRpcsReachTheirMethods()
    {
        // The offline room is created and one frame run before any component is added.
        EngineLoop.Reset();
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.CreateRoom("room");
        EngineLoop.Frame();

        GameSetUp.setup = Add<GameSetUp>();
        GameSetUp.setup.PJ = Add<PnjManager>("player");
        GameSetUp.setup.PJ.faction = Add<FactionManager>();
        GameSetUp.setup.PJ.faction.nom = "factionChen";
        PnjManager li = Add<PnjManager>("Li");
        li.nom = "Li";
        AssociationManager guild = Add<AssociationManager>();
        guild.RelationsInfluenceurs[li] = 0;
        SetUpAssociations.setup = Add<SetUpAssociations>();
        // One guild fills all three headquarters fields, so whichever of them the action reads,
        // its effects land on guild.
        SetUpAssociations.setup.QuianjiangGuildHQ = SetUpAssociations.setup.AnhuiGuildHQ = SetUpAssociations.setup.YuyunLodge = guild;
        ActionsManager actions = Add<ActionsManager>();

        // stderr is restored in finally even if the action throws, so later output still reaches
        // the real console.
        StringWriter log = new StringWriter();
        TextWriter stderr = Console.Error;
        Console.SetError(log);
        try { actions.AssocierLiberationShanghai(li, guild, false); }
        finally { Console.SetError(stderr); }

        // SetAntiCommuniste(bool) was sent (nom, bool): PUN logs "found ... but has wrong parameters"
        Assert.DoesNotContain("RPC method", log.ToString());
        Assert.True(li.AntiCommuniste);
        // Li's influence starts at 0 above; the action must raise it to 100.
        Assert.Equal(100, guild.RelationsInfluenceurs[li]);
    }

    // online SpawnArmy raises no army (it spawns only offline): CreateArmy then costs nothing
    [Fact]
    public void CreateArmyWithNoArmySpawnedCostsNothing()
    {
        PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");
        PhotonNetwork.OfflineMode = true;
        PnjManager yan = GameSetUp.setup.PJ;
        // The money is read after launch and before CreateArmy, so any cost of that call would
        // show as a difference.
        int argent = yan.Argent;

        ActionsManager.manager.CreateArmy(yan, GameObject.Find("Taiyuan").GetComponent<ProvinceSpots>(), false);

        Assert.Equal(argent, yan.Argent);
    }
}
