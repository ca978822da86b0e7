// The world under the names and values the code reads: the factions' names, Shanghai's city map and its counters' orders,
// the characters' loyalty, the created officer, the labels.
using System;
using System.Text.RegularExpressions;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class WorldNamesTests
{
    // as Zhou Enlai, the Komintern's political workers (the computer's) work the precincts: in two turns they hold 20 or more in
    // Pudong's (from 5), where Fiori's police script reads the communists' influence (GetMaxInfluenceCoco) and, given the 15 it costs
    // and the 25 relation it needs (his script's precinct pinned to Pudong, as its pick is random), primes the Mauser holders
    [Fact]
    public void PoliceScriptSeesCommunistInfluence()
    {
        PlayerTests.Play(out _, ShanghaiTests.AsZhouEnlai + "click btnNextTurn\nclick btnNextTurn\n", (Action)(() =>
        {
            var fiori = ShanghaiTests.Find<PnjManager>("EtienneFiori");
            var precinct = ShanghaiTests.Find<AssociationManager>("PudongPoliceHQ");
            (fiori.Argent, precinct.RelationsInfluenceurs[fiori]) = (15, 25);
            ShanghaiTests.Find<GMDShanghaiPolicingAI>("AIScripts").ListeCommissariats = new() { precinct };
        }), "click btnNextTurn");
        var pudong = ShanghaiTests.Find<AssociationManager>("PudongPoliceHQ");

        Assert.Contains(pudong.ListeRapportsMineurs, r => r.Contains("PrimeMauserHoldersIA"));
    }

    // as Du Yuesheng, the Communists' script launches the uprising: Japan's counters (sent to Little Tokyo) are clicked without
    // a fault; once it is settled the Green Gang's opium dens and French consulate show, the Cornucopia tea house stays hidden
    [Fact]
    public void GreenGangUprisingWithJapansCounters()
    {
        string screen = PlayerTests.Play(out string errors, "click btnSolo\nclick ShanghaiUprising\nclick DuYuesheng\nclick Launch\nclick ChoixB\n"
            + string.Concat(System.Linq.Enumerable.Repeat("click btnNextTurn\n", 16)) + "click ChoixB\nclick PionUniteVille#6\nclick PionUniteVille#7\nframes 1500\nclick ShanghaiConcludeBtn\n");
        string end = screen.Substring(screen.IndexOf("> click ShanghaiConcludeBtn"));

        Assert.DoesNotContain("nothing to click", screen);
        Assert.DoesNotContain("Exception", errors);
        Assert.Contains("+FrenchConcessionOpiumDensOnMapBtn", end);
        Assert.Contains("+ConsulatGeneralDeFranceOnMapBtn", end);
        Assert.DoesNotContain("CornucopiaTeaHouseOnMapBtn", end);
    }

    // during the uprising (redsu) the player's pickets move to the next spot (its move icon), attack the garrison at the arsenal
    // beside it (the garrison counter's attack), and are disbanded (their counter's button)
    [Fact]
    public void PlayerOrdersHisCounters()
    {
        string screen = PlayerTests.Play(out _, ShanghaiTests.AsZhouEnlai, "click Shanxi\nclick ShanghaiVille\nclick EnterCityBtn\nkey C\ntype codeInputField redsu\nclick GoCheat\nclick PionUniteVille#1\n"
            + "click UprisingMapSpot_GareNord/IconeMove\nframes 600\nclick PionUniteVille#1\nclick AttackAction\nclick PionUniteVille#1\nclick ActionDisband\n");
        var pickets = ShanghaiTests.Find<UniteCombattante>("MiliceOuvriereZhabei");

        Assert.DoesNotContain("nothing to click", screen);
        Assert.Equal("UprisingMapSpot_GareNord", pickets.uprisingSpot.name);
        Assert.Equal("UprisingMapSpot_Arsenal", pickets.destinationspot.name);
        Assert.Null(pickets.pionInsurrection);
    }

    // a created officer is in the pool, not in the roster, until SelectBtn recruits him; with the clique's five in play,
    // H. H. Kung delegated to the computer serves loyally (not the low-loyalty branch of DelegatedAI)
    [Fact]
    public void CreatedOfficerAndDelegatedMember()
    {
        string screen = PlayerTests.Play(out _, "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\nkey C\ntype codeInputField yollo\n"
            + "click GoCheat\nclick CharacterPoolBtn\nclick btnCreateOfficer\nclick PickCharacter5\nclick SelectBtn\nclick PickCharacter4\nclick SelectBtn\n"
            + "click PickCharacter3\nclick SelectBtn\nclick PickCharacter2\nclick SelectBtn\nclick PickCharacter1\nclick delegateToAIBtn\nclick delegateToAIYESBtn\n"
            + "click btnNextTurn\nclick btnNextTurn\nclick btnNextTurn\n");
        string officer = Regex.Match(screen, @"\[PickCharacter5txtnom\] (.+)").Groups[1].Value;
        int select = screen.IndexOf("> click SelectBtn");

        Assert.DoesNotContain("[nomtxt] " + officer, screen.Substring(0, select));
        Assert.Contains("[nomtxt] " + officer, screen.Substring(select));
        var kung = ShanghaiTests.Find<PnjManager>("HHKung");
        Assert.True(kung.AI_delegated);
        Assert.False(kung.AIlowLoyaltyDone);
    }

    // the labels of the world's names: the lobby's leaver, the Tutorial's leader, province and city
    [Fact]
    public void LobbyAndTutorialShowTheirNames()
    {
        string lobby = PlayerTests.Play(out _, (Action)(() => PhotonNetwork.Server.AddRoom("Jade Dragons", 1, 4)), "click btnMulti\nframes 1\nclick RoomListEntryPrefab\nclick btnEnterTheRoom",
            (Action)(() => PhotonNetwork.Server.RemovePlayer("Player1")));
        string tutorial = PlayerTests.Play("click btnSolo\nclick Tutorial\nclick TangShengzhi\nclick Launch\nclick Changsha\n");

        Assert.Contains("! #01 'Player1' has left the room !", lobby);
        Assert.Contains("[zoneTexteNomPersonnage] Tang Shengzhi", tutorial);
        Assert.Contains("(Hunan)", tutorial);
        Assert.Contains("[zoneTitre] Changsha", tutorial);
    }
}
