/*
 * Runs one AI character's turn as a fixed sequence: create an army if it has none, recruit at most
 * one of three reserve characters, decide whether to start the war against the Zhili faction,
 * court factions and investigate subordinates on periodic turns, then make two passes over its
 * armies and finally move up to two of them. guerreZhili persists between calls, so the war-start
 * block fires only once. When it fires, every listed subordinate's IA is switched to
 * "SouthernRush". The faction's stockpiles of arms, machine guns and artillery are emptied into
 * armies in descending manpower order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ZhangZuolin1920 : MonoBehaviour
{
    public AIManager ai;

    [Space(10)]
    public FactionManager Zhili;

    [Space(10)]
    public List<PnjManager> SbiresAEnvoyerSud;
    public List<PnjManager> SbiresToBribe;
    public List<FactionManager> FactionsACourtiser;

    [Space(10)]
    public PnjManager ZhangJinghui;
    public PnjManager BaoGuiqing;
    public PnjManager SunLiechen;

    [Space(10)]
    public ProvinceSpots Mukden;
    public ProvinceSpots Harbin;

    [Space(10)]
    public bool guerreZhili;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> myArmies = pj.GetListArmies();

        // Mukden is tried first. Harbin is considered only when Mukden is not owned by the faction
        // or its first army slot is occupied. With no armies the count term is zero, so the
        // Influence bar is 100.
        if (myArmies.Count == 0)
        {
            if (Mukden.owner == pj.faction && Mukden.Armee1Token.unit == null)
            {
                if (pj.Influence >= pj.GetListArmies().Count * 100 + 100 && pj.Energie >= 4 && pj.Argent >= 500)
                {
                    ActionsManager.manager.CreateArmy(pj, Mukden, false);
                }
            }
            else if (Harbin.owner == pj.faction && Harbin.Armee1Token.unit == null)
            {
                if (pj.Influence >= pj.GetListArmies().Count * 100 + 100 && pj.Energie >= 4 && pj.Argent >= 500)
                {
                    ActionsManager.manager.CreateArmy(pj, Harbin, false);
                }
            }
        }

        // Recruitment costs 100 Influence per selected faction member, set to a flat 600 once
        // members outnumber ai.CoutFaceRecrutementParAI. For example, 3 members cost 300, while 6
        // members against a 5-entry list cost 600.
        int myBonus = 0;
        if (pj.faction.GetListSelectedFactionMembers().Count > ai.CoutFaceRecrutementParAI.Count)
        {
            myBonus = 600;
        }
        else
        {
            myBonus = pj.faction.GetListSelectedFactionMembers().Count * 100;
        }

        // Recruitments
        if (pj.Influence >= myBonus && ZhangJinghui.HorsJeu && ZhangJinghui.Available && pj.Energie > 0 && ZhangJinghui.faction == pj.faction)
        {
            // At most one character is brought in per turn, taken in fixed order. Each must be out
            // of play, available and in this character's faction.
            ZhangJinghui.HorsJeu = false;
            ZhangJinghui.Available = false;
            ZhangJinghui.ActifAsPnJ = true;
            pj.Influence = pj.Influence - myBonus;
            pj.Energie -= 1;
        }
        else if (pj.Influence >= myBonus && BaoGuiqing.HorsJeu && BaoGuiqing.Available && pj.Energie > 0 && BaoGuiqing.faction == pj.faction)
        {
            BaoGuiqing.HorsJeu = false;
            BaoGuiqing.Available = false;
            BaoGuiqing.ActifAsPnJ = true;
            pj.Influence = pj.Influence - myBonus;
            pj.Energie -= 1;
        }
        else if (pj.Influence >= myBonus && SunLiechen.HorsJeu && SunLiechen.Available && pj.Energie > 0 && SunLiechen.faction == pj.faction)
        {
            SunLiechen.HorsJeu = false;
            SunLiechen.Available = false;
            SunLiechen.ActifAsPnJ = true;
            pj.Influence = pj.Influence - myBonus;
            pj.Energie -= 1;
        }

        //Démarrage de la guerre ZGP
        if (!guerreZhili && GameSetUp.setup.Turn >= 427 && pj.faction.CheckAlliance(Zhili))
        {
            // When allied after the turn threshold, the war starts only with 500 Influence, along
            // with a condemning telegram. Otherwise it waits, and the else-if chain also blocks
            // the province-count trigger below.
            if (pj.Influence >= 500)
            {
                guerreZhili = true;
                ActionsManager.manager.CircularTelegramCondemn(pj, Zhili, false);

                //Release of Sichuan Sbires
                foreach (PnjManager sbire in SbiresAEnvoyerSud)
                {
                    sbire.IA = "SouthernRush";
                }
            }
        }
        else if (!guerreZhili && GameSetUp.setup.Turn >= 427 && !pj.faction.CheckAlliance(Zhili))
        {
            // If the alliance is already gone after the threshold, the war flag is set without a
            // telegram or Influence cost.
            guerreZhili = true;

            //Release of Sichuan Sbires
            foreach (PnjManager sbire in SbiresAEnvoyerSud)
            {
                sbire.IA = "SouthernRush";
            }
        }
        else if (!guerreZhili && Zhili.CountFactionProvinces() > 7 && pj.faction.CheckAlliance(Zhili) && pj.Influence >= 500)
        {
            // Before the turn threshold, the war can start early once Zhili holds more than 7
            // provinces.
            guerreZhili = true;
            ActionsManager.manager.CircularTelegramCondemn(pj, Zhili, false);

            //Release of Sichuan Sbires
            foreach (PnjManager sbire in SbiresAEnvoyerSud)
            {
                sbire.IA = "SouthernRush";
            }
        }

        //Courtiser les factions
        if (GameSetUp.setup.Turn % 3 == 0 || GameSetUp.setup.Turn % 5 == 0)
        {
            // Courting turns are those divisible by 3 or 5, for example 3, 5, 6, 9 and 10. The
            // shuffle is stored back into the field, so its order carries over.
            FactionsACourtiser = FactionsACourtiser.OrderByDescending(item => Random.Range(1, 10)).ToList();
            foreach (FactionManager fac in FactionsACourtiser)
            {
                // The cost is 1% of the faction's manpower plus 10 per district, rounded up. For
                // example, 25,000 men and 4 districts give 250 + 40 = 290. Here it serves only as
                // a money threshold. Each listed faction must be a key in relationsFaction, or the
                // indexer throws.
                int numberToDemand = (int)Mathf.Ceil(fac.CountFactionManpower() * 0.01f + (fac.CountFactionDistricts() * 10));

                if (pj.faction.relationsFaction[fac] <= 80 && pj.Energie >= 3 && pj.Argent >= numberToDemand)
                {
                    ActionsManager.manager.CultivateFriendship(pj, fac, false);
                }
            }
        }

        // Corruptions

        //Corrompre les sbires
        if (GameSetUp.setup.Turn % 4 == 0 || GameSetUp.setup.Turn % 7 == 0)
        {
            // Runs on turns divisible by 4 or 7. Subordinates are sorted by ascending Loyaute, so
            // the least loyal are investigated first while Energie and Influence last.
            SbiresToBribe = SbiresToBribe.OrderBy(item => item.Loyaute).ToList();
            foreach (PnjManager sb in SbiresToBribe)
            {
                if (sb.Loyaute > 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.InvestigateLoyalty(pj, sb, false);
                }
            }
        }

        //Logistique des troupes

        myArmies = myArmies.OrderByDescending(item => item.manpower).ToList();
        // Reclaiming runs as its own pass before logistics, so it gets first use of Energie. Only
        // Soldats units qualify.
        foreach (UniteCombattante corps in myArmies)
        {
            //-----------Controlling own districts
            if (corps.Soldats && corps.provinceSpots != null && !corps.provinceSpots.owner.CheckAlliance(corps.faction) && !corps.provinceSpots.TestIfEnemyUnit(corps) && pj.Energie >= 3 && corps.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, corps, false);
            }
        }

        foreach (UniteCombattante corps in myArmies)
        {
            //-----------Controlling other districts

            //Pay or convert troops
            if (corps.provinceSpots != null && !corps.Paid && corps.loyaute < 60)//Undisturbed unit
            {
                // Units with loyalty under 60 are considered. Only payment, not conversion,
                // records this character as the unit's Tresorier.
                if (corps.Bandits && pj.Energie >= 1 && pj.Argent >= corps.calculatePay())//If need money
                {
                    ActionsManager.manager.TurnIntoRegular(pj, corps, false);
                }
                else if (pj.Energie >= 1 && pj.Argent >= corps.calculatePay())//If need money
                {
                    ActionsManager.manager.PayTroops(pj, corps, false);
                    corps.Tresorier = pj;
                }
            }

            //Reinforce units
            if (corps.coolies * 2 < corps.manpower && corps.Soldats && pj.Energie >= 1)//Reinforcement
            {
                // Coolies are recruited when they number less than half the manpower. For example,
                // 1,900 coolies for 4,000 men qualifies.
                ActionsManager.manager.RecruitCoolies(pj, corps, false);
            }

            //Levée de recrues
            if (corps.Soldats && corps.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && corps.moral > 3 && corps.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, corps, false);
            }

            //Armes supplémentaires
            if (corps.manpower > corps.guns)
            {
                // The whole arms pool goes to the first unit, in manpower order, that has more men
                // than guns. Later units add zero.
                corps.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            //Mitrailleuses et artillerie
            if (corps.manpower > 1000 && corps.loyaute > 50 && corps.moral > 2)
            {
                // Machine guns and artillery go whole to the first unit over 1000 men with loyalty
                // above 50 and morale above 2.
                corps.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;

                corps.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }
        }

        //Mouvements en fonction des unités

        if (myArmies.Count > 0)//Merged and Reorganised
        {
            // The random roll from 0 to 99 is biased by loyalty and artillery. A unit with loyalty
            // 80 and 10 guns scores between 90 and 189.
            myArmies = myArmies.OrderByDescending(item => Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();

            //-----------First Corps
            UniteCombattante corps1 = myArmies[0];

            ProvinceSpots attaque1 = ai.GetDestinationOffensifSoldats(corps1);
            if (attaque1 != null && corps1 != null)
            {
                // A failed move roll pins the corps and charges its Controller 1 Energie, and no
                // move is made.
                if (corps1.CalculateNoMoveChances() > corps1.loyaute)
                {
                    corps1.Pinned = true;
                    corps1.Controller.Energie -= 1;
                }
                else
                {
                    if (corps1.coolies < corps1.manpower && corps1.Soldats && pj.Energie >= 2)//Reinforcement
                    {
                        ActionsManager.manager.RecruitCoolies(pj, corps1, false);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(corps1.provinceSpots, attaque1, corps1);
                }
            }

            //-----------Second Corps

            if (myArmies.Count > 1 && pj.Energie > 0)
            {
                // The second corps is handled only if Energie is still above zero after everything
                // spent before.
                UniteCombattante corps2 = myArmies[1];

                ProvinceSpots attaque2 = ai.GetDestinationOffensifSoldats(corps2);

                if (attaque2 != null && corps2 != null)
                {
                    if (corps2.CalculateNoMoveChances() > corps2.loyaute)
                    {
                        corps2.Pinned = true;
                        corps2.Controller.Energie -= 1;
                        // This return ends Resolve, which here only skips the second corps'
                        // reinforcement and move.
                        return;
                    }

                    if (corps2.coolies < corps2.manpower && corps2.Soldats && pj.Energie >= 2)//Reinforcement
                    {
                        ActionsManager.manager.RecruitCoolies(pj, corps2, false);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(corps2.provinceSpots, attaque2, corps2);
                }
            }
        }
    }
}
