/*
 * Drives an AI political worker in Shanghai. Resolve takes a character and issues ActionsManager
 * calls against a university, the Comico association, a district association (Quartier) and nearby
 * army units. Each call is gated by the character's resources, its relation with the target, the
 * turn number and one random roll per call. Start draws the first Quartier and Comico from the
 * inspector lists through AIManager.PickOrgaInList, so it must run before Resolve reads them.
 * Boolean flags record one-off actions so each is issued at most once per component instance.
 * Quartier can be swapped for another district at the end of the district loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Photon.Pun;
using TMPro;

public class CCP_PoliticalWorker_Shanghai_AI : MonoBehaviour
{
    [Space(10)]
    public AssociationManager Quartier;
    /// <summary>
    /// Candidate districts. Start and the end of the district loop draw the active Quartier from
    /// this list.
    /// </summary>
    public List<AssociationManager> ListeQuartiers = new List<AssociationManager>();
    public AssociationManager Comico;
    /// <summary>
    /// Candidates for Comico; one is drawn in Start and not redrawn by Resolve.
    /// </summary>
    public List<AssociationManager> ListeComicos = new List<AssociationManager>();

    [Space(10)]
    public List<UniteCombattante> listeArmees = new List<UniteCombattante>();

    [Space(10)]
    public AssociationManager JiangsuCommity;
    public AssociationManager SGT, GouvernementMunicipalProvisoirShanghai, Universite, BaiChongxiHQ;

    [Space(10)]
    public bool antiImperialisteAssoc, StudentJournal, BoycottJapanGoods, EcolesPopUniversite, PopularSchoolzhabei;

    [Space(10)]
    public bool clubzhabei, clubnandao, clubXiaoshadu, clubPudong;

    // Use this for initialization
    void Start()
    {
        Quartier = AIManager.manager.PickOrgaInList(ListeQuartiers);
        Comico = AIManager.manager.PickOrgaInList(ListeComicos);
    }

    /// <summary>
    /// Blocks run in a fixed order and each reads the character's resources after earlier blocks
    /// have issued their actions, so earlier blocks take priority when resources run short.
    /// </summary>
    public void Resolve(PnjManager perso)
    {
        //Shanghai : actions politiques
        int randomAction = UnityEngine.Random.Range(1, 20);
        //special AI actions
        if (GameSetUp.setup.Turn >= 830 && GameSetUp.setup.Turn <= 831)
        {
            // In this turn window the same SpeedUpNRA check appears three times, so up to three
            // calls can go to BaiChongxiHQ in one Resolve while its vitality stays under 100 and
            // Energie and Influence last.
            if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
            {
                ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
            }
            if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
            {
                ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
            }
            if (BaiChongxiHQ.vitalite < 100 && perso.Energie >= 2 && perso.Influence >= 5)
            {
                ActionsManager.manager.SpeedUpNRA(perso, BaiChongxiHQ, false);
            }
        }



        // The propaganda office is created only while no one holds the HeadOfShanghaiPropaganda
        // title.
        if (AIManager.manager.CheckIfTitleAttributed("HeadOfShanghaiPropaganda") == false && perso.Energie >= 4 && perso.Influence >= 5 && perso.Argent >= 5)
        {
            ActionsManager.manager.CreateShanghaiPropagandaOffice(perso, JiangsuCommity, false);
        }



        //----------Créer le Gouvernement municipal de Shanghai 
        if (GouvernementMunicipalProvisoirShanghai.OnMapBtn.transform.localScale.x == 0 && perso.Energie >= 1 && perso.Influence >= 25)
        {
            // The municipal government counts as not yet existing while its map button has an x
            // scale of 0. The same test later gates district delegate actions.
            ActionsManager.manager.CreateprovisionalMunicipality(perso, JiangsuCommity, false);
        }

        // Courier action needs relation 25 with the Jiangsu committee and is tried only while the
        // UprisingCoordinatorShanghai title is unassigned.
        if (JiangsuCommity.RelationsInfluenceurs[perso] >= 25 && perso.Energie >= 2 && perso.Partisans >= 5 && AIManager.manager.CheckIfTitleAttributed("UprisingCoordinatorShanghai") == false)
        {
            ActionsManager.manager.BicyclettesShanghaiEstafettes(perso, JiangsuCommity, false);
        }

        listeArmees = new List<UniteCombattante>();
        foreach (UniteCombattante unite in ListManager.manager.GetListArmees())
        {
            if (unite.province == perso.Localisation && unite.Controller != null && unite.Controller.faction == perso.faction && unite.manpower >= 300)
            {
                listeArmees.Add(unite);
            }
        }
        // randomAction comes from Random.Range(1, 20), whose int upper bound is exclusive, so it
        // lies from 1 to 19. Rolls 1 to 3 (3 in 19) open the army block.
        if (listeArmees.Count > 0 && randomAction < 4)
        {
            // The unit with the largest manpower is chosen. An officer trains it while qualite is
            // 1 or less; otherwise political training runs while moral is under 6.
            listeArmees = listeArmees.OrderByDescending(op => op.manpower).ToList();
            //Officer peut éduquer soldats
            if (perso.officer && perso.Energie >= 2 && listeArmees[0].qualite <= 1)
            {
                ActionsManager.manager.TrainTroops(perso, listeArmees[0], false);
            }

            else if (perso.Energie > 0 && listeArmees[0].moral < 6)
            {
                ActionsManager.manager.TchonPoliticalTraining(perso, listeArmees[0], false);
            }
        }

        // The outer check needs a roll of 10 or more and the inner one 15 or more, so the
        // university actions run only on rolls 15 to 19, 5 in 19 calls.
        if (Universite.InShamble == false && randomAction >= 10)
        {
            if (Universite.vitalite >= 25 && randomAction >= 15)
            {
                // The boycott and popular-school actions exclude each other in one call. The
                // boycott branch is entered when relation is 100 or more, the association flag is
                // set and no boycott has happened yet. If its own resource check then fails, the
                // schools branch is still skipped for that call.
                if (Universite.RelationsInfluenceurs[perso] >= 100 && antiImperialisteAssoc && BoycottJapanGoods == false)
                {
                    if (perso.Energie >= 3 && perso.Influence >= 50)
                    {
                        ActionsManager.manager.BoycottJapanGoods(perso, Universite, false);
                        BoycottJapanGoods = true;
                    }
                }
                else if (Universite.RelationsInfluenceurs[perso] >= 75 && EcolesPopUniversite == false && perso.Energie >= 4 && perso.Argent >= 5 && perso.Partisans >= 5)
                {
                    ActionsManager.manager.EcolesPopUniversite(perso, Universite, false);
                    EcolesPopUniversite = true;
                }

                // CPPunion is set here, so the student journal branch can only be reached on a
                // later call.
                if (Universite.RelationsInfluenceurs[perso] >= 25 && Universite.CPPunion == false && perso.Energie >= 4 && perso.Influence >= 5 && perso.Partisans >= 5)
                {
                    ActionsManager.manager.CreateStudentsUnion(perso, Universite, false);
                    Universite.CPPunion = true;
                }

                else if (Universite.RelationsInfluenceurs[perso] >= 25 && Universite.CPPunion == true && perso.Energie >= 2 && perso.Partisans >= 2 && perso.Argent >= 2 && StudentJournal == false)
                {
                    ActionsManager.manager.StudentJournal(perso, Universite, false);
                    StudentJournal = true;
                }

                // The roll is already 15 or more inside this block, so this branch depends only on
                // relation and Energie.
                if (Universite.RelationsInfluenceurs[perso] <= 50 && perso.Energie >= 1 && randomAction >= 15)
                {
                    ActionsManager.manager.SensibilisationPolitique(perso, Universite, false);
                }

                else if (Universite.RelationsInfluenceurs[perso] <= 100 && Universite.vitalite < 50 && perso.Energie >= 2)
                {
                    ActionsManager.manager.militer(perso, Universite, false);
                }

                // Relation 25 is enough here. The flag this sets is one of the conditions for the
                // boycott branch on later calls.
                if (Universite.RelationsInfluenceurs[perso] >= 25 && perso.Energie >= 2 && perso.Partisans >= 2 && antiImperialisteAssoc == false)
                {
                    ActionsManager.manager.CreateAntiImperialismAssociation(perso, Universite, false);
                    antiImperialisteAssoc = true;
                }

                // Combined with the block's 15-or-more check, the roll condition leaves only 15,
                // so this recruitment has 1 chance in 19 per call.
                if (Universite.RelationsInfluenceurs[perso] >= 50 && Universite.vitalite >= 50 && perso.Partisans < 5 && perso.Energie > 0 && perso.Influence >= 5 && randomAction <= 15)
                {
                    ActionsManager.manager.recruterpartisanspeu(perso, Universite, false);
                }
            }
        }

        // The null check skips every Comico step when no Comico was picked.
        if (Comico != null)
        {
            // Scouting is used while relation is 0 or less, informants until relation reaches 25,
            // and propaganda from 25 to 89, on rolls 1 to 7 only.
            if (Comico.RelationsInfluenceurs[perso] <= 0 && perso.Energie >= 2)
            {
                ActionsManager.manager.scoutPlace(perso, Comico, false);
            }
            else if (perso.Energie >= 1 && perso.Argent >= 5 && Comico.RelationsInfluenceurs[perso] < 25)
            {
                ActionsManager.manager.InformantPoliceStation(perso, Comico, false);
            }


            if (randomAction <= 7 && perso.Energie >= 3 && Comico.RelationsInfluenceurs[perso] < 90 && Comico.RelationsInfluenceurs[perso] >= 25)
            {
                ActionsManager.manager.PoliticalPropaganda(perso, Comico, false);

            }

        }

        // The number of passes is fixed from Energie on entry. Each pass checks the current
        // resources again before acting, so once Energie is spent the remaining passes issue
        // nothing.
        for (int i = perso.Energie; i > 0; i--)
        {
            if (Quartier != null)
            {
                // A militia is formed only when the district has a recruitable unit that no one
                // controls yet.
                if (Quartier.RelationsInfluenceurs[perso] >= 50 && perso.Energie > 0 && perso.Partisans >= 25 && Quartier.unitRecrut1 != null && Quartier.unitRecrut1.Controller == null)
                {
                    ActionsManager.manager.formermiliceouvriere(perso, Quartier, false);
                }

                if (Quartier == SetUpAssociations.setup.ZhabeiDistrict && PopularSchoolzhabei == false && perso.Energie >= 2 && perso.Argent >= 2 && perso.Partisans >= 2)
                {
                    ActionsManager.manager.PopularSchool(perso, Quartier, false);
                    PopularSchoolzhabei = true;
                }

                // Militating is used only to gain a first foothold, while relation is 0 or less.
                if (perso.Energie >= 2 && Quartier.RelationsInfluenceurs[perso] <= 0)
                {
                    ActionsManager.manager.militer(perso, Quartier, false);
                }


                // At most one branch matches the current district; districts other than the four
                // named ones get no club.
                if (perso.Energie >= 4 && perso.Influence >= 5 && perso.Argent >= 1)
                {
                    if (Quartier == SetUpAssociations.setup.ZhabeiDistrict && !clubzhabei)
                    {
                        ActionsManager.manager.ClubsOuvriers(perso, Quartier, false);
                        clubzhabei = true;
                    }

                    else if (Quartier == SetUpAssociations.setup.NandaoDistrict && !clubnandao)
                    {
                        ActionsManager.manager.ClubsOuvriers(perso, Quartier, false);
                        clubnandao = true;
                    }

                    else if (Quartier == SetUpAssociations.setup.XiaoshaduDistrict && !clubXiaoshadu)
                    {
                        ActionsManager.manager.ClubsOuvriers(perso, Quartier, false);
                        clubXiaoshadu = true;
                    }

                    else if (Quartier == SetUpAssociations.setup.PudongDistrict && !clubPudong)
                    {
                        ActionsManager.manager.ClubsOuvriers(perso, Quartier, false);
                        clubPudong = true;
                    }
                }

                if (Quartier.RelationsInfluenceurs[perso] >= 25 && perso.Partisans >= 5 && perso.Energie >= 3 && perso.Influence >= 10 && !Quartier.CPPunion)
                {
                    ActionsManager.manager.CreateUnions(perso, Quartier, false);
                }

                //Envoyer les délégués quartiers
                if (GouvernementMunicipalProvisoirShanghai.OnMapBtn.transform.localScale.x == 0 && Quartier.DelegateSent == false)
                {
                    // Picking a government member needs relation 100, while promoting the people's
                    // assembly needs only Energie and Influence.
                    if (perso.Energie > 0 && perso.Influence >= 10 && Quartier.RelationsInfluenceurs[perso] >= 100)
                    {
                       ActionsManager.manager.PickGovMember(perso, Quartier, false);
                    }

                    if (perso.Energie >= 2 && perso.Influence >= 2)
                    {
                        ActionsManager.manager.PromotePeoplesAssemblee(perso, Quartier, false);
                    }
                }



                // Partisans are topped up only while under 25, the amount the militia step
                // requires.
                if (Quartier.RelationsInfluenceurs[perso] >= 25 && Quartier.vitalite >= 50 && perso.Partisans < 25 && perso.Energie > 0 && perso.Influence >= 5)
                {
                    ActionsManager.manager.recruterpartisanspeu(perso, Quartier, false);
                }

                if (perso.Partisans >= 2 && perso.Energie >= 2 && perso.Influence >= 2 && Quartier.vitalite < 50)
                {
                    ActionsManager.manager.PartyCell(perso, Quartier, false);
                }

                //Nouvel orga
                if (Quartier.DelegateSent && Quartier.RelationsInfluenceurs[perso] >= 75)
                {
                    // Once this district has sent its delegate and relation is 75 or more, a new
                    // district is drawn, and the remaining passes of the loop act on it.
                    Quartier = AIManager.manager.PickOrgaInList(ListeQuartiers);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
