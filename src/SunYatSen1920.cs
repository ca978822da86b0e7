/*
 * Runs the AI turn of pj in the Canton 1920 setup. It brings pj to CantonVille, spends Influence
 * recruiting named faction members, staffs the Canton government's posts and drives the
 * government-forming chain through Govassoc. The steps read GovCanton1920.isActive, its Controller
 * and Govassoc.ActionBonus9, so recruitment, appointments and the closing contribution depend on
 * whether the government exists and whether the Northern Expedition bonus is set. Influence,
 * Argent and Energie are spent as the method goes, so earlier steps limit later ones in the same
 * turn. NameRandomDude fills a vacant post with the most loyal affiliated character.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SunYatSen1920 : MonoBehaviour
{
    public FactionManager GMD;
    public Province Guangdong;
    public Province CantonVille;
    public ProvinceSpots Guangzhou;
    public AIManager ai;

    [Space(10)]
    public GovernmentManager GovCanton1920;
    public AssociationManager Govassoc;
    [Space(10)]
    public GovPostManagement President;
    /// <summary>
    /// Each post's pj is its holder; a null pj marks the post vacant for the appointment step.
    /// </summary>
    public GovPostManagement ScretaryGeneral, ChiefCivilOfficer, SecretaryOfArmy;
    [Space(2)]
    public GovPostManagement ForeignAffairs, Finance, PoliticalMinister, Interior;
    [Space(10)]
    public PnjManager SunYatSen, MaJunwu, HuHanmin, ChenJiongming, WuTingfang, TangShaoyi, LiFulin, LiLiejun, XuChongxi, LiaoZongkhai;
    public void Resolve(PnjManager pj)
    {
        // pj travels to CantonVille whenever it is elsewhere, before any other step.
        if (pj.Localisation != CantonVille)
        {
            ActionsManager.manager.Voyager(pj, CantonVille, false);
        }
        // Recruiting a character clears Available and HorsJeu and pays CalculateRecruitPrice from
        // pj's Influence, only when the character already belongs to pj's faction.
        if (HuHanmin.Available && pj.Influence >= HuHanmin.CalculateRecruitPrice() && HuHanmin.faction == pj.faction)
        {
            HuHanmin.Available = false;
            HuHanmin.HorsJeu = false;
            pj.Influence -= HuHanmin.CalculateRecruitPrice();
        }

        // TangShaoyi is recruited only once LiaoZongkhai is unavailable or dead, and is then given
        // the IA key "LiaoZongkhai1920".
        if (!LiaoZongkhai.Available || LiaoZongkhai.isDead)
        {
            if (TangShaoyi.Available && pj.Influence >= TangShaoyi.CalculateRecruitPrice() && TangShaoyi.faction == pj.faction)
            {
                TangShaoyi.Available = false;
                TangShaoyi.HorsJeu = false;
                pj.Influence -= TangShaoyi.CalculateRecruitPrice();
                TangShaoyi.IA = "LiaoZongkhai1920";
            }
        }
        // While the government is active without the Northern Expedition bonus and GMD has fewer
        // than 7 selected members, three more characters may join under the "LocalBanditWarlord"
        // IA; each check sees the Influence left by the previous recruit, so the order sets
        // priority.
        if (GovCanton1920.isActive && Govassoc.ActionBonus9 != SetUpAssociations.setup.NorthernExpedition1920 && GMD.GetListSelectedFactionMembers().Count < 7)
        {
            if (LiLiejun.Available && pj.Influence >= LiLiejun.CalculateRecruitPrice() && LiLiejun.faction == pj.faction)
            {
                LiLiejun.Available = false;
                LiLiejun.HorsJeu = false;
                pj.Influence -= LiLiejun.CalculateRecruitPrice();
                LiLiejun.IA = "LocalBanditWarlord";
            }
            if (XuChongxi.Available && pj.Influence >= XuChongxi.CalculateRecruitPrice() && XuChongxi.faction == pj.faction)
            {
                XuChongxi.Available = false;
                XuChongxi.HorsJeu = false;
                pj.Influence -= XuChongxi.CalculateRecruitPrice();
                XuChongxi.IA = "LocalBanditWarlord";
            }
            if (LiFulin.Available && pj.Influence >= LiFulin.CalculateRecruitPrice() && LiFulin.faction == pj.faction)
            {
                LiFulin.Available = false;
                LiFulin.HorsJeu = false;
                pj.Influence -= LiFulin.CalculateRecruitPrice();
                LiFulin.IA = "LocalBanditWarlord";
            }
        }

        // Once GMD controls the active government, every post is set up and each vacant post goes
        // to its named candidate if that character is in play, alive and in GMD, or else to
        // NameRandomDude; the president post has no fallback and stays vacant without SunYatSen.
        if (GovCanton1920.Controller == GMD && GovCanton1920.isActive)
        {
            foreach (GovPostManagement item in GovCanton1920.GovernmentPositions)
            {
                item.SetUp();
            }
            if (President.pj == null && !SunYatSen.HorsJeu && !SunYatSen.isDead)
            {
                SunYatSen.AddJob("GuangzhouPresidentOfChina");
            }
            if (ScretaryGeneral.pj == null)
            {
                if (!MaJunwu.HorsJeu && !MaJunwu.isDead && MaJunwu.faction == GMD)
                {
                    MaJunwu.AddJob("Guangzhou1920SecretaryGeneral");
                }
                else
                {
                    NameRandomDude("Guangzhou1920SecretaryGeneral", GovCanton1920);
                }
            }
            if (ChiefCivilOfficer.pj == null)
            {
                // HuHanmin is the named candidate both here and for PoliticalMinister, as
                // ChenJiongming is for SecretaryOfArmy and Interior.
                if (!HuHanmin.HorsJeu && !HuHanmin.isDead && HuHanmin.faction == GMD)
                {
                    HuHanmin.AddJob("Guangzhou1920ChiefCivilOfficer");
                }
                else
                {
                    NameRandomDude("Guangzhou1920ChiefCivilOfficer", GovCanton1920);
                }
            }
            if (SecretaryOfArmy.pj == null)
            {
                // ChenJiongming qualifies through his faction's alliance with GMD rather than
                // membership.
                if (!ChenJiongming.HorsJeu && !ChenJiongming.isDead && ChenJiongming.faction.CheckAlliance(GMD))
                {
                    ChenJiongming.AddJob("Guangzhou1920SecretaryOfArmy");
                }
                else
                {
                    NameRandomDude("Guangzhou1920SecretaryOfArmy", GovCanton1920);
                }
            }
            if (ForeignAffairs.pj == null)
            {
                if (!WuTingfang.HorsJeu && !WuTingfang.isDead && WuTingfang.faction == GMD)
                {
                    WuTingfang.AddJob("Guangzhou1920ForeignMinister");
                }
                else
                {
                    NameRandomDude("Guangzhou1920ForeignMinister", GovCanton1920);
                }
            }
            if (Finance.pj == null)
            {
                if (!TangShaoyi.HorsJeu && !TangShaoyi.isDead && TangShaoyi.faction == GMD)
                {
                    TangShaoyi.AddJob("Guangzhou1920FinanceMinister");
                }
                else
                {
                    NameRandomDude("Guangzhou1920FinanceMinister", GovCanton1920);
                }
            }
            if (PoliticalMinister.pj == null)
            {
                if (!HuHanmin.HorsJeu && !HuHanmin.isDead && HuHanmin.faction == GMD)
                {
                    HuHanmin.AddJob("Guangzhou1920PoliticalMinister");
                }
                else
                {
                    NameRandomDude("Guangzhou1920PoliticalMinister", GovCanton1920);
                }
            }
            if (Interior.pj == null)
            {
                if (!ChenJiongming.HorsJeu && !ChenJiongming.isDead && ChenJiongming.faction.CheckAlliance(GMD))
                {
                    ChenJiongming.AddJob("Guangzhou1920InteriorMinister");
                }
                else
                {
                    NameRandomDude("Guangzhou1920InteriorMinister", GovCanton1920);
                }
            }
        }

        // While an ally of GMD holds Guangzhou, at most one branch runs, chosen by pj's score in
        // Govassoc.RelationsInfluenceurs: 0 or less opens discussion, and 100 or more unlocks
        // gathering parliament or the active government's actions; a score from 1 to 99 with an
        // active government runs none.
        if (Guangzhou.owner != null && Guangzhou.owner.CheckAlliance(GMD))
        {
            if (Govassoc.RelationsInfluenceurs[pj] <= 0 && pj.Energie >= 4 && pj.Influence >= 25)
            {
                ActionsManager.manager.DiscussNewGovernment(pj, Govassoc, false);
                Debug.Log("<color=red><b>DISCUSS GOVERNMENT</b></color>" + Govassoc.RelationsInfluenceurs[pj]);
            }
            else if (Govassoc.RelationsInfluenceurs[pj] >= 100 && !GovCanton1920.isActive && pj.Energie >= 4 && pj.Influence >= 250)
            {
                ActionsManager.manager.SunGatherParliament1920(pj, Govassoc, false);
                Debug.Log("<color=red><b>NATIONAL GOVERNMENT</b></color>" + Govassoc.RelationsInfluenceurs[pj]);
            }
            else if (Govassoc.RelationsInfluenceurs[pj] >= 100 && !GovCanton1920.isActive && pj.Influence < 250)
            {
                // With the score at 100 but under 250 Influence, pj absorbs all Influence of each
                // other selected member, spending 1 Energie per member until Energie runs out.
                foreach (PnjManager item in GMD.GetListSelectedFactionMembers())
                {
                    if (item != pj && item.Influence > 0 && pj.Energie > 0)
                    {
                        pj.Influence += item.Influence;
                        item.Influence = 0;
                        pj.Energie--;
                        Debug.Log("<color=red><b>PIQUE DES PTS D'INFLUENCE </b></color>" + pj.Influence);
                    }
                }
            }
            else if (Govassoc.RelationsInfluenceurs[pj] >= 100 && GovCanton1920.isActive && Govassoc.ActionBonus9 == SetUpAssociations.setup.NorthernExpedition1920 && pj.Energie >= 4 && pj.Influence >= 150)
            {
                // The expedition runs only when ActionBonus9 is the Northern Expedition action and
                // pj has 4 Energie and 150 Influence.
                ActionsManager.manager.NorthernExpedition1920(pj, Govassoc, false);
            }
            else if (Govassoc.RelationsInfluenceurs[pj] >= 100 && GovCanton1920.isActive && Govassoc.ActionBonus9 != SetUpAssociations.setup.NorthernExpedition1920 && pj.Energie >= 2 && pj.Influence >= 50 && pj.Argent < 50)
            {
                // Paper money is printed only when pj is short, under 50 Argent.
                ActionsManager.manager.SunPrintPaperMoney(pj, Govassoc, false);
            }
            else if (!GovCanton1920.isActive && Govassoc.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 2 && pj.Argent >= 25)
            {
                // Below a score of 100 with no government, pj bribes once, and again if the score
                // is still under 100 and 2 Energie and 25 Argent remain.
                ActionsManager.manager.Bribe1920ParliamentMembers(pj, Govassoc, false);
                if (Govassoc.RelationsInfluenceurs[pj] < 100 && pj.Energie >= 2 && pj.Argent >= 25)
                {
                    ActionsManager.manager.Bribe1920ParliamentMembers(pj, Govassoc, false);
                }
                Debug.Log("<color=red><b>BRIBED PARLIAMENTARIES</b></color>" + Govassoc.RelationsInfluenceurs[pj]);
            }

            else if (!GovCanton1920.isActive && pj.Argent < 25)
            {
                // Without a government and under 25 Argent, pj takes all Argent from each other
                // selected member at 1 Energie each; this branch is also reached when the score is
                // 100 or more, Influence is 250 or more but Energie is under 4.
                foreach (PnjManager item in GMD.GetListSelectedFactionMembers())
                {
                    if (item != pj && item.Argent > 0 && pj.Energie > 0)
                    {
                        pj.Argent += item.Argent;
                        item.Argent = 0;
                        pj.Energie--;
                    }
                }
                Debug.Log("<color=red><b>Tapes les autres PJ ==> $</b></color>" + pj.Argent);
            }
        }
        //CONTRIBUTION
        if (GovCanton1920.isActive && Govassoc.ActionBonus9 != SetUpAssociations.setup.NorthernExpedition1920)
        {
            // With an active government and no Northern Expedition bonus, pj hands 25 Argent
            // and/or 25 Influence to each other selected member at 1 Energie per member; each is
            // given only while above 25, so 60 Argent gives 25 to two members and keeps 10.
            foreach (PnjManager item in GMD.GetListSelectedFactionMembers())
            {
                if (item != pj)
                {
                    if (pj.Argent > 25 || pj.Influence > 25)
                    {
                        if (pj.Energie > 0)
                        {
                            pj.Energie -= 1;
                            if (pj.Argent > 25)
                            {
                                pj.Argent -= 25;
                                item.Argent += 25;
                            }
                            if (pj.Influence > 25)
                            {
                                pj.Influence -= 25;
                                item.Influence += 25;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Gives the post to the most loyal character affiliated with gov who holds fewer than 3 posts;
    /// ties keep the affiliation list's order, and with no candidate the post stays vacant.
    /// </summary>
    void NameRandomDude(string poste, GovernmentManager gov)
    {
        List<PnjManager> list = new List<PnjManager>();
        foreach (PnjManager item in gov.GetListAffiliatedCharacters())
        {
            if (item.CountGovernmentPosts() < 3)
            {
                list.Add(item);
            }
        }
        list = list.OrderByDescending(item => item.Loyaute).ToList();
        if (list.Count > 0)
        {
            list[0].AddJob(poste);
        }
    }
}
