/*
 * Each method here applies one district action for a character: it deducts that character's costs,
 * then either adds a progress amount to a district counter or applies a direct effect such as
 * spawning a unit, moving weapons or changing relations. When dialogue is true, each method fills
 * the shared dialogue widgets and rebuilds the district panel for that district. When Photon is
 * connected, each method ends by pushing the changed values to the other clients through RPCs.
 * Local fields are always changed before the RPCs are sent, so the RPCs carry the final values.
 * The methods share the DialoguesManager, DialoguesActions and NavigationManager singletons and
 * this class's districtpanel.
 */
using Photon.Pun; 
using TMPro; 
using UnityEngine;
using UnityEngine.SceneManagement;
using Photon.Realtime;
using System.Linq;


public partial class ActionsManager : MonoBehaviourPunCallbacks 
{
    #region Actions

    //Reforme bancaire
    public string DistrictBankSystem(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        // Each action returns Message unchanged, as an empty string. The player sees the result
        // through the dialogue widgets, not through the return value.
        string Message = "";

        //couts 
        pj.Energie -= 3;
        // Costs are deducted unconditionally. Nothing in this method checks the totals first, so
        // Energie, Influence and Argent can go below zero.
        pj.Influence -= 100;
        pj.Argent -= 200;

        // Chances starts at 1 and gains trait bonuses. A character with gentry, riche, richissime
        // and gamgman all set reaches 1 + 10 + 5 + 10 + 5 = 31, the most this action can add per
        // use.
        int Chances = 1;
        //Chance de réussite
        if (pj.gentry == true)
        {
            Chances += 10;
        }
        if (pj.riche == true)
        {
            Chances += 5;
        }
        if (pj.richissime == true)
        {
            Chances += 10;
        }
        if (pj.gamgman == true)
        {
            Chances += 5;
        }
        //application des avancées
        {
            // Chances is not rolled. It is added straight onto the district counter, so repeated
            // uses accumulate. The promoter is overwritten each time, so it always holds the last
            // character who acted.
            district.progression_SystemBancaireProvincial += Chances;
            district.promoteur_SystemBancaireProvincial = pj;
        }

        //Tooltip            
        if (dialogue == true)
        {
            // Sets the background and leaves only choice B visible, which serves as the close
            // button. The main text is then built in two steps: the gain line, then a second
            // localized line appended to it.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // For example, with Chances at 16 the text is the localized prefix followed by " 16%".
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DistrictBankSystemDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("DistrictBankSystemDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DistrictBankBtn", true);
        }

        //interface update
        if (dialogue == true)
        {
            // Rebuilds the economy action list and re-reads the district, so the panel shows the
            // new counter and the paid costs.
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }




        // Character values are sent to All, so this client also runs its own setters with the
        // values it already holds. District values go to Others, because they are already set
        // locally.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_SystemBancaireProvincial", RpcTarget.Others, district.progression_SystemBancaireProvincial);
            // The promoter is sent as its name string, pj.nom, not as the PnjManager object stored
            // locally.
            district.photonView.RPC("Setpromoteur_SystemBancaireProvincial", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //Reforme des poids et mesures
    public string UniformisationMesures(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 1;
        // This is the cheapest of the progress actions: 1 Energie, 10 Influence and 5 Argent.
        pj.Influence -= 10;
        pj.Argent -= 5;


        //Chance de réussite
        int Chances = 25;
        // The base here is 25, with the same four trait bonuses as the bank reform. The most it
        // can add per use is 25 + 10 + 5 + 10 + 5 = 55.
        if (pj.gentry == true)
        {
            Chances += 10;
        }
        if (pj.riche == true)
        {
            Chances += 5;
        }
        if (pj.richissime == true)
        {
            Chances += 10;
        }
        if (pj.gamgman == true)
        {
            Chances += 5;
        }
        //application des avancées
        {
            // Accumulates like the bank reform: the gain is added to the counter and the last
            // actor becomes the promoter.
            district.progression_PoidsEtMesures += Chances;
            district.promoteur_PoidsEtMesures = pj;
        }


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The gained percentage is shown before the appended completion line, using this
            // action's own localization keys.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("UniformisationMesuresDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("UniformisationMesuresDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("UniformisationMesuresBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        // Syncs the same way as the bank reform, with character values to All and the district
        // counter and promoter name to Others.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_PoidsEtMesures", RpcTarget.Others, district.progression_PoidsEtMesures);
            district.photonView.RPC("Setpromoteur_PoidsEtMesures", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //assemblées de village
    public string VillageAssembly(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 2;
        // Only Energie and Influence are spent. Argent is not touched, but it is still sent by the
        // RPC below.
        pj.Influence -= 5;


        //Chance de réussite
        int Chances = 25;
        // The bonuses are gentry +10, gamgman +5 and politicalworker +10 on a base of 25, so the
        // most added per use is 50.
        if (pj.gentry == true)
        {
            Chances += 10;
        }
        if (pj.gamgman == true)
        {
            Chances += 5;
        }
        if (pj.politicalworker == true)
        {
            Chances += 10;
        }
        //application des avancées
        {
            // Accumulates into the village assembly counter, and the acting character replaces any
            // earlier promoter.
            district.progression_AssembleesVillageoises += Chances;
            district.promoteur_AssembleesVillageoises = pj;
        }

        //Tooltip            
        if (dialogue == true)
        {
            // Uses the rural background, unlike the city gate shown for the bank and measures
            // reforms.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("VillageAssemblyDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("VillageAssemblyDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("VillageAssemblyBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            // Rebuilds the society action list, not the economy one used by the other progress
            // actions.
            this.districtpanel.instantiateActionsSociety(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            district.photonView.RPC("Setprogression_AssembleesVillageoises", RpcTarget.Others, district.progression_AssembleesVillageoises);
            district.photonView.RPC("Setpromoteur_AssembleesVillageoises", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //formation des paysans
    public string FormationPaysans(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 2;
        // Costs 2 Energie, 15 Influence and 15 Argent, the same as agricultural experimentation.
        pj.Influence -= 15;
        pj.Argent -= 15;


        //Chance de réussite
        int Chances = 1;
        // Starts at 1 and adds 5 each for theorist and politicalworker. The most added per use is
        // 11, and the minimum is 1.
        if (pj.theorist == true)
        {
            Chances += 5;
        }
        if (pj.politicalworker == true)
        {
            Chances += 5;
        }
        //application des avancées
        {
            // The gain is added to the peasant training counter and the acting character becomes
            // its promoter.
            district.progression_FormationPaysans += Chances;
            district.promoteur_FormationPaysans = pj;
        }

        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FormationPaysansDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("FormationPaysansDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FormationPaysansBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            // Rebuilds the economy action list so the new counter value shows.
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Only the counter and the promoter name go to the other clients, since the local
            // district already holds them.
            district.photonView.RPC("Setprogression_FormationPaysans", RpcTarget.Others, district.progression_FormationPaysans);
            district.photonView.RPC("Setpromoteur_FormationPaysans", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //Expérimentation agricole 
    public string AgriculturalExperimentation(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 2;
        pj.Influence -= 15;
        pj.Argent -= 15;


        //Chance de réussite
        int Chances = 1;
        // Uses the same costs and trait bonuses as FormationPaysans, from 1 up to 11, but feeds
        // progression_AgriculturalExperimentations.
        if (pj.theorist == true)
        {
            Chances += 5;
        }
        if (pj.politicalworker == true)
        {
            Chances += 5;
        }
        //application des avancées
        {
            // Repeated uses add up in this counter, and the promoter is whoever acted last.
            district.progression_AgriculturalExperimentations += Chances;
            district.promoteur_AgriculturalExperimentations = pj;
        }


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AgriculturalExperimentationDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AgriculturalExperimentationDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AgriculturalExperimentationBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Syncs the agricultural counter and promoter name to the other clients.
            district.photonView.RPC("Setprogression_AgriculturalExperimentations", RpcTarget.Others, district.progression_AgriculturalExperimentations);
            district.photonView.RPC("Setpromoteur_AgriculturalExperimentations", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //Bureau de gestion des eaux
    public string WaterBureau(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 2;
        pj.Influence -= 15;
        // Costs 25 Argent, more than the other rural actions, for a fixed gain.
        pj.Argent -= 25;


        //Chance de réussite
        int Chances = 1;

        //application des avancées
        {
            // No trait changes the gain here, so every use adds exactly 1 to the water bureau
            // counter.
            district.progression_WaterBureau += Chances;
            district.promoteur_WaterBureau = pj;
        }


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The text always reports 1%, since Chances never changes in this method.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WaterBureauDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("WaterBureauDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WaterBureauBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Syncs the water bureau counter and the promoter name to the other clients.
            district.photonView.RPC("Setprogression_WaterBureau", RpcTarget.Others, district.progression_WaterBureau);
            district.photonView.RPC("Setpromoteur_WaterBureau", RpcTarget.Others, pj.nom);

        }


        return Message;
    }

    //mobilisation de minutans
    public string MobilizeMinutan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";

        //couts 
        pj.Energie -= 1;
        pj.Influence -= 10;
        // Spends Partisans instead of Argent. Argent is still broadcast below unchanged.
        pj.Partisans -= 10;

        // The peasants' relation with the acting faction drops by 5. SetAllRelationsWithFaction
        // then recomputes that faction's standing in the district from the per-group values.
        district.PeasantsRelationsFactions[pj.faction] -= 5;
        district.SetAllRelationsWithFaction(pj.faction);

        // The new unit's strength and appearance are computed right after it spawns, so it appears
        // on the map with current values.
        UniteCombattante NewMinutan = SpawnUnitsManager.manager.SpawnMinutan(district, pj);
        NewMinutan.UpdateUniteStrenght();
        NewMinutan.SetApparence();


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizeMinutanDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizeMinutanBtn", true);
        }

        // The revolt check runs after the peasant relation drop, so the lower value counts. The
        // map is refreshed afterwards so the new unit and any state change show.
        district.UpdateCheckRevolte(true);
        district.RefreshMapDisplay();

        //interface update
        if (dialogue == true)
        {
            // Rebuilds the defence action list, where this action and the other military actions
            // are refreshed.
            this.districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            // This method does not set these three district fields itself. They are sent as they
            // stand after SpawnMinutan and the revolt check.
            district.photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, district.progression_MilicesProvinciales);
            district.photonView.RPC("SetMinutan", RpcTarget.Others, district.Minutan);
            district.photonView.RPC("SetMinutanGuns", RpcTarget.Others, district.MinutanGuns);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

        }


        return Message;
    }

    //planter des arbres
    public string PlanterArbres(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 1;
        pj.Influence -= 5;
        // Costs 1 Energie, 5 Influence and 5 Argent.
        pj.Argent -= 5;


        //Chance de réussite
        int Chances = 1;

        //application des avancées
        {
            // The gain is fixed at 1 per use, added to the tree-planting counter along with the
            // promoter.
            district.progression_PlanterArbres += Chances;
            district.promoteur_PlanterArbres = pj;
        }


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PlanterArbresDone", true) + " " + Chances.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlanterArbresDone100%", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PlanterArbresBtn", true);
        }
        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            // Syncs the tree-planting counter and promoter name to the other clients.
            district.photonView.RPC("Setprogression_PlanterArbres", RpcTarget.Others, district.progression_PlanterArbres);
            district.photonView.RPC("Setpromoteur_PlanterArbres", RpcTarget.Others, pj.nom);

        }


        return Message;
    }



    //Trafic d'armes
    public string Smugglingrifles(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";


        //couts 
        pj.Energie -= 2;
        // The 2 Energie and 100 Argent are spent whether or not the smuggling succeeds.
        pj.Argent -= 100;


        //Chance de réussite
        int Chances = 60;
        // Chances is a success threshold out of a 1–99 roll, and Amount is the number of weapons
        // gained on success. Most traits raise both, but idealiste lowers Chances by 5 and leaves
        // Amount alone.
        int Amount = 250;
        bool Success = true;

        if (pj.bandit == true)
        {
            Chances += 15;
            Amount += 100;
        }
        if (pj.gamgman == true)
        {
            Chances += 20;
            Amount += 300;
        }
        if (pj.spy == true)
        {
            Chances += 15;
            Amount += 200;
        }
        if (pj.pragmatique == true)
        {
            Chances += 5;
            Amount += 100;
        }
        if (pj.idealiste == true)
        {
            Chances -= 5;
        }

        if (pj.fourbe == true)
        {
            Chances += 20;
            Amount += 200;
        }
        // paranoiaque raises only the chance, while diplomat below raises only the amount.
        if (pj.paranoiaque == true)
        {
            Chances += 20;
        }


        if (pj.diplomat == true)
        {

            Amount += 200;
        }
        if (pj.empathique == true)
        {
            Chances += 5;
            Amount += 100;
        }

        // A major port adds 50. With the base of 60 this gives 110, above any possible roll, so
        // port districts always succeed unless other modifiers pull Chances under 99.
        if (district.PortMajeur == true)
        {
            Chances += 50;
            Amount += 300;
        }


        // The int overload of Random.Range excludes its upper bound, so the roll is 1 to 99 and
        // success needs roll <= Chances. At the base of 60, 60 of the 99 rolls succeed, and any
        // Chances of 99 or more always succeeds.
        if (UnityEngine.Random.Range(1, 100) > Chances)
        {

            Success = false;
        }




        if (Success == true)
        {
            // On success the faction's weapon stock grows by Amount. For example, bandit plus a
            // major port gives 250 + 100 + 300 = 650.
            pj.faction.Armes = pj.faction.Armes += Amount;

        }



        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (Success == true)
            {
                // The success text shows Amount. The failure text shows no number, since nothing
                // is gained.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SmugglingriflesDoneSuccess", true) + " " + Amount.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SmugglingriflesDoneSuccessBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SmugglingriflesDoneFailure", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SmugglingriflesDoneFailureBtn", true);
            }
        }
        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }


        if (PhotonNetwork.IsConnected == true)
        {
            // Only the faction weapon stock and Argent are sent. The weapons setter also runs on
            // this client.
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

        }


        return Message;
    }

    //Crée une armée
    public string CreateArmy(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";

        // The report object is created first, before any cost is taken, so the early return below
        // can destroy it.
        GameObject NewObj = Instantiate(battlereport, ListeBattleReports);
        BattleReportsButton bat = NewObj.GetComponent<BattleReportsButton>();

        //couts 
        pj.Energie -= 4;

        // army counts the character's armies before the new one is spawned, so it drives both the
        // Influence cost and the loyalty tier. The cost is army * 100 + 100: with 2 existing
        // armies it is 300.
        int army = pj.GetListArmies().Count;
        pj.Influence -= ((army * 100) + 100);
        pj.Argent -= 100;
        UniteCombattante NewArmy = SpawnUnitsManager.manager.SpawnArmy(district, pj);
        // With no army spawned (SpawnArmy spawns only offline) the costs go back and the empty
        // report is dropped.
        if (NewArmy == null)
        {
            pj.Energie += 4;
            pj.Influence += ((army * 100) + 100);
            pj.Argent += 100;
            Destroy(NewObj);
            return Message;
        }

        if (NewArmy != null)
        {
            // The loyalty tier depends on existing armies: 0 or 1 gives 100, 2 or 3 gives 75, 4 to
            // 6 gives 50, and 7 or more gives 40.
            if (army <= 1)
            {
                NewArmy.loyaute = 100;
            }
            else if (army <= 3)
            {
                NewArmy.loyaute = 75;
            }
            else if (army <= 6)
            {
                NewArmy.loyaute = 50;
            }
            else
            {
                NewArmy.loyaute = 40;
            }

        }

        // The new army inherits district conditions: the opium flag, and Muslim soldiers for Hui
        // or Khanate districts.
        if (district.OpiumPlague == true)
        {
            NewArmy.OpiumAddict = true;
        }
        // ethnie is compared against exact strings, so a value that differs only in case does not
        // match.
        if (district.Hui == true || district.Khanate == true || district.ethnie == "ouighour" || district.ethnie == "Kazakh")
        {
            NewArmy.MuslimSoldiers = true;
        }

        // Up to 250 weapons move from the faction stock into the new army. For example, with Armes
        // at 180 the army gets 180 guns and the stock drops to 0.
        int Ap = 250;
        if (Ap > pj.faction.Armes)
        {
            Ap = pj.faction.Armes;
        }
        pj.faction.Armes = pj.faction.Armes - Ap;
        if (pj.faction.Armes < 0)
        {
            pj.faction.Armes = 0;
        }
        NewArmy.guns = NewArmy.guns + Ap;


        // Strength is recomputed after the guns are added, so it includes them.
        NewArmy.UpdateUniteStrenght();
        NewArmy.SetApparence();

        // The bonus applies only when the army's province is owned by its own faction and
        // secondary schooling has reached 100. It adds 250 manpower, 10 loyalty on top of the tier
        // value, and a morale change. The same test in the dialogue below appends the matching
        // text.
        if ((NewArmy.provinceSpots.owner == NewArmy.faction) && (NewArmy.provinceSpots.progression_SecondarySchooling >= 100))
        {
            NewArmy.manpower = NewArmy.manpower + 250;
            NewArmy.loyaute = NewArmy.loyaute + 10;
            NewArmy.ChangeMoral(1, 0, true);
        }

        


        //Tooltip            
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateArmyDone", true);
            if ((NewArmy.provinceSpots.owner == NewArmy.faction) && (NewArmy.provinceSpots.progression_SecondarySchooling >= 100))
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneH", true);
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneH1", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateArmyBtn", true);
        }


        // RPCs are sent after every local adjustment, including the schooling bonus, so loyalty
        // and guns arrive as final values. Manpower is not among the values sent here.
        if (PhotonNetwork.IsConnected == true && NewArmy != null)
        {

            NewArmy.photonView.RPC("SetLoyalty", RpcTarget.All, NewArmy.loyaute);
            NewArmy.photonView.RPC("SetController", RpcTarget.All, NewArmy.Controller.nom);
            NewArmy.photonView.RPC("SetGuns", RpcTarget.All, NewArmy.guns);
            NewArmy.photonView.RPC("SetApparence", RpcTarget.All);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);

        }

        // The report title is the unit's localized name plus a suffix. The +250 and +50 figures
        // below are fixed strings, not read from the army.
        bat.rapportTitle = I18n.DisplayText(NewArmy.nomUsage, true) + " " + I18n.DisplayText("ProvincialNewArmytitle", true);
        bat.rapportTexte = I18n.DisplayText("someunitcreatedthere", true);
        bat.Attaquant = NewArmy;
        bat.AttaquantLogo.sprite = NewArmy.logounite;

        bat.txtmoralAttaquant.text = "";
        bat.txtpertesAttaquant.text = "+250";
        bat.txtmoralDefenseur.text = "+50";
        bat.turnIntoCreationReport();

        // The report goes into the list of the army's own province. That province comes from the
        // spawned unit and is read from NewArmy.provinceSpots, not from the district argument.
        NewArmy.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Add(NewObj);
        bat.reportManager = raportsmanager;

        // ordre is the list count after the add, so positions are 1-based: the first report in a
        // province gets 1.
        bat.ordre = NewArmy.provinceSpots.Battlerapport.GetComponent<BattleReportsManager>().ListeBattleRapports.Count;

        // Refreshes the army's province on the map so the new unit is displayed.
        NewArmy.provinceSpots.RefreshMapDisplay();


        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }


        return Message;
    }



    //zhuang model
    public string ZhuangSelfGovernment(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Message = "";
        // Only 2 Energie is spent. There is no Influence or Argent cost.
        pj.Energie -= 2;

        // Sets self-government, then raises the acting faction's relation by 20 with each of the
        // four groups: workers, peasants, gentry and merchants. The faction's combined standing is
        // then recomputed.
        district.selfgovernment = true;
        district.WorkersRelationsFactions[pj.faction] += 20;
        district.PeasantsRelationsFactions[pj.faction] += 20;
        district.GentryRelationsFactions[pj.faction] += 20;
        district.MerchantsRelationsFactions[pj.faction] += 20;
        district.SetAllRelationsWithFaction(pj.faction);

        // Every other faction from ListManager loses 30 with each of the four groups. Each
        // faction's combined standing is recomputed right after its own four changes.
        foreach (FactionManager fc in ListManager.manager.GetListFactions())
        {
            if (fc != pj.faction)
            {
                district.WorkersRelationsFactions[fc] -= 30;
                district.PeasantsRelationsFactions[fc] -= 30;
                district.GentryRelationsFactions[fc] -= 30;
                district.MerchantsRelationsFactions[fc] -= 30;
                district.SetAllRelationsWithFaction(fc);
            }
        }

        // Spawns irregular units for the acting character in this district. The returned value is
        // not kept.
        SpawnUnitsManager.manager.SpawnZuangIrregulars(district, pj);


        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ZhuangSelfGovernmentDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ZhuangSelfGovernmentBtn", true);
        }


        if (PhotonNetwork.IsConnected == true)
        {

            // Sends only the self-government flag, and only to Others, since it is already set
            // locally.
            district.photonView.RPC("SetSelfgovernment", RpcTarget.Others, district.selfgovernment);

        }

        // Refreshes the map after the flag change and the spawn, so both show before the panel is
        // rebuilt.
        district.RefreshMapDisplay();


        //interface update
        if (dialogue == true)
        {
            this.districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }


        return Message;
    }
    #endregion



}
