/*
 * Resolves four army actions for a character (PnjManager) and a unit (UniteCombattante): levying
 * troops, recruiting coolies, launching an operation against a province, and an assault. Each
 * method applies its costs and effects directly to the unit, the character, the faction or the
 * unit's provinceSpots. When dialogue is true, it then fills the shared DialoguesManager panel
 * with localized text and choice buttons. When Photon is connected, it broadcasts the changed
 * values with AllBuffered RPCs. Levy and coolie amounts start from a random base and pass through
 * a chain of multipliers set by peasant and gentry relations, disasters, unit sections and
 * character traits, each truncated to int. Every method returns an empty string, so callers get
 * nothing back and must read the new state from the objects.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using Photon.Realtime;
using System;
using Unity.Jobs;
using UnityEngine.Profiling;
using LocalizationBrKey;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    

    
    
    /// <summary>
    /// the level troops function returns the amount of manpower wich would be levied, if everything is resolved
    /// It needs also to create some side effects, as locals will hate you for doing it!
    /// </summary>
    public string LeverTroupes(PnjManager pj, UniteCombattante unit, bool dialogue=true)
    {
        string strReturn="";
        // A unit with no spot has no district to levy from: nothing is paid or levied.
        if (unit.provinceSpots == null)
        {
            return strReturn;
        }
        int MoraleStrike=0;
        bool FloodDroughtQuake = false;
        bool TravelToRegionalArmy = false;
        // The base roll is 500 to 999, because the int overload of Random.Range excludes its
        // maximum.
        int manpowerQty = UnityEngine.Random.Range(500, 1000);
        
        // Low vitality (below 25) adds a flat 1000 before any multiplier, so that bonus is then
        // scaled by every factor that follows.
        if (unit.provinceSpots.vitalite < 25)
        {
            manpowerQty += 1000;
        }

        // Each point of agricultural income adds 10 men, e.g. an income of 20 adds 200.
        manpowerQty += unit.provinceSpots.revenusAgriculture*10;
        
        if(unit.origine == unit.province)
        {
            manpowerQty *= 2;
        }

        if(pj.province == unit.province)
        {
            manpowerQty += 1000;
        }

        // The quarter penalty needs all four conditions at once: the unit is away from its origin,
        // pj is elsewhere, the province has an owner, and that owner is not pj's faction. Trace
        // without it: roll 700, vitality 30 and income 20 give 900; home province doubles this to
        // 1800; pj present makes 2800; peasants at 80 give 4200; a charismatique pj gives 6300.
        if (unit.origine != unit.province && pj.province != unit.province && unit.province.owner!=null && unit.province.owner!=pj.faction)
        {
            manpowerQty = (int)(manpowerQty * 0.25f);
        }
        // A unit with no spot has already returned at the start, so this check is never met; it
        // only logs.
        if (unit.provinceSpots == null)
        {
            Debug.Log(unit);
        }

        if (unit.provinceSpots.flood || unit.provinceSpots.drough || unit.provinceSpots.hearthquake)
        {
            FloodDroughtQuake = true;
            manpowerQty = (int)(manpowerQty * 2f);
        }
        
        // Peasant bands are checked from the highest and are exclusive, so below 25 no bonus
        // applies. Every multiplier truncates to int, so rounding losses add up along the chain.
        if(unit.provinceSpots.PeasantsRelationsFactions[pj.faction]>= 90)
        {
            manpowerQty = (int)(manpowerQty * 1.75f);
        }else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 75)
        {
            manpowerQty = (int)(manpowerQty * 1.5f);
        }
        else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 50)
        {
            manpowerQty = (int)(manpowerQty * 1.25f);
        }
        else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 25)
        {
            manpowerQty = (int)(manpowerQty * 1.1f);
        }
        
        
        
        // Gentry at 15 or less cuts a quarter, 50 or more adds a fifth, and values from 16 to 49
        // leave the amount unchanged.
        if (unit.provinceSpots.GentryRelationsFactions[pj.faction]<=15)
        {
            manpowerQty = (int)(manpowerQty * 0.75f);
        }else if (unit.provinceSpots.GentryRelationsFactions[pj.faction] >= 50)
        {
            manpowerQty = (int)(manpowerQty * 1.2f);
        }

        if (unit.DepartementPolitique)
        {
            manpowerQty = (int)(manpowerQty * 1.1f);
        }
        if (unit.PropagandaSection)
        {
            manpowerQty = (int)(manpowerQty * 1.1f);
        }
        if (unit.AdministrativeSection)
        {
            manpowerQty = (int)(manpowerQty * 1.2f);
        }
        if (pj.charismatique)
        {
            manpowerQty = (int)(manpowerQty * 1.5f);
        }
        if (pj.pragmatique)
        {
            manpowerQty = (int)(manpowerQty * 1.1f);
        }
        
        // Each levy costs one training point, floored at 0.
        unit.entrainement--;
        if (unit.entrainement < 0)
        {
            unit.entrainement = 0;
        }

        bool NoGoodTroopsLika = false;
        // When the spot is owned by the unit's faction and secondary schooling has reached 100, a
        // 10% bonus applies and the quality, loyalty and morale penalties below are skipped
        // entirely.
        if (unit.provinceSpots.owner == unit.faction && unit.provinceSpots.progression_SecondarySchooling>=100)
        {
            NoGoodTroopsLika = true;
            manpowerQty = (int)(manpowerQty * 1.1f);
        }

        // The penalties compare the levy with the unit's manpower before the levy is added. With
        // 10000 men, a levy above 5000 takes this heavy branch and one above 2000 takes the light
        // one. The heavy branch may also move the unit's origin to its current province.
        if (manpowerQty > (int)(unit.manpower* 0.5f) && !NoGoodTroopsLika)
        {
            MoraleStrike = 50;
            
            unit.qualite--;
            if(unit.qualite<0) unit.qualite=0;
            if (unit.origine != null && unit.origine != unit.province)
            {
                unit.origine = unit.province;
                TravelToRegionalArmy = true;
            }
            unit.loyaute-=10;
            if(unit.loyaute<0) unit.loyaute=0;
            unit.moral-=2;
            if(unit.moral<1) unit.moral=1;
            if (unit.provinceSpots != null)
            {
                // MuslimSoldiers is set when the spot is Hui or Khanate or has one of the two
                // listed ethnies, and cleared otherwise. This happens only on a heavy levy.
                if (unit.provinceSpots.Hui || unit.provinceSpots.Khanate ||
                    unit.provinceSpots.ethnie == "ouighour" || unit.provinceSpots.ethnie == "Kazakh")
                {
                    unit.MuslimSoldiers = true;
                }else if (unit.MuslimSoldiers && !unit.provinceSpots.Hui && !unit.provinceSpots.Khanate &&
                          unit.provinceSpots.ethnie != "ouighour" && unit.provinceSpots.ethnie != "Kazakh")
                {
                    unit.MuslimSoldiers = false;
                }
            }
        }else if (manpowerQty > (int)(unit.manpower * 0.2f) && !NoGoodTroopsLika)
        {
            MoraleStrike = 20;
            
            unit.qualite--;
            if(unit.qualite<0) unit.qualite=0;
            unit.loyaute-=5;
            if(unit.loyaute<0) unit.loyaute=0;
            unit.moral--;
            if(unit.moral<1) unit.moral=1;
        }

        pj.Energie -= 2;
        // Guns handed out are capped at the faction's stock: a levy of 3000 with 1200 arms gives
        // 1200 guns and empties the stock.
        int weaponsQty=manpowerQty;
        if (manpowerQty > pj.faction.Armes)
        {
            weaponsQty = pj.faction.Armes;
        }

        pj.faction.Armes -= weaponsQty;
        if (pj.faction.Armes < 0)
        {
            pj.faction.Armes = 0;
        }

        // Energy and money are taken with no floor check.
        pj.Argent -= 100;

        unit.manpower += manpowerQty;
        unit.guns += weaponsQty;

        bool ACavalryUnit = false;
        // Levying into a cavalry unit turns it into infantry with attached cavalry, and
        // SetApparence updates its look to match. The flag is kept so the dialogue can report the
        // change.
        if (unit.Cavalry)
        {
            ACavalryUnit = true;
            unit.Cavalry = false;
            unit.AttachedCavalry = true;
            unit.SetApparence();
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            // Only a warlord gets button A, whose text offers a further levy.
            if (pj.warlord)
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
            }

            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            // The peasant text bands (50 or more, 25 or less, in between) differ from the
            // multiplier bands used above.
            if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 50)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeverTroupesDoneA1");
            }
            else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] <= 25)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeverTroupesDoneA");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeverTroupesDoneA2");
            }

            if (FloodDroughtQuake)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneB");
            }
            else if (unit.DepartementPolitique)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneC");
            }

            // The message for a foreign-owned province takes precedence over the plain low-gentry
            // one when gentry is at 15 or less.
            if (unit.provinceSpots.GentryRelationsFactions[pj.faction]<=15 && unit.province.owner!=null &&
                unit.province.owner!=pj.faction)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneF");
            }else if (unit.provinceSpots.GentryRelationsFactions[pj.faction]<=15)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneF2");
            }
            else if (unit.provinceSpots.GentryRelationsFactions[pj.faction]>=50)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneF1");
            }
            // The figure shown is the final manpowerQty after every multiplier, which is the
            // amount added to unit.manpower.
            DialoguesManager.manager.TextePrincipal.text +="<b>"+I18n.DisplayText("LeverTroupesDoneD")+" "+manpowerQty.ToString()+"</b>";
            // The morale warning mirrors the penalty branch chosen earlier through MoraleStrike.
            if (MoraleStrike == 50 && !NoGoodTroopsLika)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE1");
            }
            else if (MoraleStrike==20 && !NoGoodTroopsLika)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE");
            }

            if (TravelToRegionalArmy)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE1bis");
            }
            if (ACavalryUnit)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesNoMoreACavalryUnit");
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LeverTroupesDoneBtn");
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("LeverTroupesMoreBtn");
        }
        
        // AllBuffered makes late joiners receive the same values; coolies-related fields are not
        // in this batch.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetMoral",RpcTarget.AllBuffered,unit.moral);
            unit.photonView.RPC("SetQualite",RpcTarget.AllBuffered,unit.qualite);
            unit.photonView.RPC("SetManpower",RpcTarget.AllBuffered,unit.manpower);
            unit.photonView.RPC("SetEntrainement",RpcTarget.AllBuffered,unit.entrainement);
            unit.photonView.RPC("SetLoyalty",RpcTarget.AllBuffered,unit.loyaute);
            pj.photonView.RPC("SetArgentPJ",RpcTarget.AllBuffered,pj.Argent);
            pj.faction.photonView.RPC("SetArmes", RpcTarget.AllBuffered, pj.faction.Armes);
            unit.photonView.RPC("SetGuns",RpcTarget.AllBuffered,unit.guns);
            unit.photonView.RPC("SetCavalry",RpcTarget.AllBuffered,unit.Cavalry);
            unit.photonView.RPC("SetAttachedCavalry",RpcTarget.AllBuffered,unit.AttachedCavalry);
            unit.photonView.RPC("SetMuslimSoldiers",RpcTarget.AllBuffered,unit.MuslimSoldiers);
            // The origin is sent by name, and only when the heavy branch moved it.
            if (TravelToRegionalArmy) unit.photonView.RPC("SetOrigine",RpcTarget.AllBuffered,unit.origine.nom);
        }

        if (dialogue)
        {
            // The army panel is refreshed only with dialogue, while the map display of the spot is
            // refreshed in every case.
            armypanel.RefreshDetails(unit);
        }
        
        unit.provinceSpots.RefreshMapDisplay();
        return strReturn;
    }
    
    /// <summary>
    /// the recruit coolies functions returns the amount of coolies the player could get, if everything is resolved
    /// </summary>
    public string RecruitCoolies(PnjManager pj, UniteCombattante unit, bool dialogue=true)
    {
        string strReturn="";
        pj.Energie--;
        
        // The base is 150 to 499, plus a fifth of the unit's manpower: e.g. 300 + 1000 for 5000
        // men. Unlike the levy, plague also counts as a disaster here and doubles the count.
        int CooliesQty = UnityEngine.Random.Range(150, 500);

        CooliesQty += (int)(unit.manpower * 0.2f);
        bool FloodDroughtQuake = false;
        if (unit.provinceSpots.flood || unit.provinceSpots.drough || unit.provinceSpots.plague || unit.provinceSpots.hearthquake)
        {
            CooliesQty *= 2;
            FloodDroughtQuake = true;
        }

        // Peasant bands: 90 or more doubles, then 1.5, 1.25 and 1.1 down to 25. Values 21 to 24
        // get no change, and 20 or less halves the count.
        if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction]>= 90)
        {
            CooliesQty = (int)(CooliesQty * 2f);
        }else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 75)
        {
            CooliesQty = (int)(CooliesQty * 1.5f);
        }
        else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 50)
        {
            CooliesQty = (int)(CooliesQty * 1.25f);
        }
        else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 25)
        {
            CooliesQty = (int)(CooliesQty * 1.1f);
        }else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction]<= 20)
        {
            CooliesQty = (int)(CooliesQty * 0.5f);
        }
        
        if (unit.provinceSpots.GentryRelationsFactions[pj.faction]>= 50)
        { 
            CooliesQty = (int)(CooliesQty * 1.5f);
        }

        if (unit.AdministrativeSection)
        {
            CooliesQty = (int)(CooliesQty * 1.25f);
        }

        if (unit.AttachedCavalry)
        {
            CooliesQty = (int)(CooliesQty * 1.1f);
        }
        
        // The tripling comes after every multiplier. Trace: 1300 with peasants at 60 gives 1625,
        // gentry at 50 gives 2437, an administrative section gives 3046, and tripling gives 9138.
        // That is under 10000, so vitality is untouched.
        CooliesQty *= 3;
        
        // The vitality loss tiers (3, 2 or 1 at 100000, 50000 or 10000 coolies) apply only when no
        // disaster is active, so disaster provinces are exempt. Vitality is floored at 0
        // afterwards.
        if (CooliesQty >= 100000 && !FloodDroughtQuake)
        {
            unit.provinceSpots.vitalite -= 3;
        }else if (CooliesQty >= 50000 && !FloodDroughtQuake)
        {
            unit.provinceSpots.vitalite -= 2;
        }else if (CooliesQty >= 10000 && !FloodDroughtQuake)
        {
            unit.provinceSpots.vitalite--;
        }

        if (unit.provinceSpots.vitalite < 0)
        {
            unit.provinceSpots.vitalite = 0;
        }
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            // Button A is offered only while pj has more than 50 money.
            if (pj.Argent > 50)
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
            }

            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
        }

        unit.coolies += CooliesQty;

        
        // This runs after the coolies are added and before the dialogue reads peasant and gentry
        // relations. The texts below therefore see whatever relations this call leaves.
        unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

        if (dialogue)
        {
            if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 50)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCooliesDoneA1");
            }
            else if (unit.provinceSpots.PeasantsRelationsFactions[pj.faction] <= 20)
            {
                // This lower text band uses 20, the same threshold at which the count was halved.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCooliesDoneA");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCooliesDoneA2");
            }

            if (FloodDroughtQuake)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCooliesDoneB");
            }

            if (unit.provinceSpots.GentryRelationsFactions[pj.faction]>= 50)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCooliesDoneF");
            }

            // The vitality messages repeat the tiers used above, with the same disaster exemption.
            if (CooliesQty >= 100000 && !FloodDroughtQuake)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCoolieslowVitalityA");
            }else if (CooliesQty >= 50000 && !FloodDroughtQuake)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCoolieslowVitalityB");
            }else if (CooliesQty >= 10000 && !FloodDroughtQuake)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitCoolieslowVitalityC");
            }

            DialoguesManager.manager.TextePrincipal.text +=
                I18n.DisplayText("RecruitCooliesDone") + " " + CooliesQty.ToString();
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("RecruitCooliesDoneBtnA");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitCooliesDoneBtn");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("RecruitCooliesDoneBtnC");
        }

        if (PhotonNetwork.IsConnected)
        {
            // Only the coolie count is broadcast in this method.
            unit.photonView.RPC("SetCoolies",RpcTarget.AllBuffered,unit.coolies);
        }

        if (dialogue)
        {
            armypanel.RefreshDetails(unit);    
        }

        unit.provinceSpots.RefreshMapDisplay();
        return strReturn;
    }
    
    
    /// <summary>
    /// Costs 4 energy, 100 influence and 100 from the faction treasury, none of them floored, and
    /// returns an empty string. The operation passed in is configured and bound to unit. Its
    /// defender is whoever owns destination at launch.
    /// </summary>
    public string LaunchOperation(PnjManager pj, UniteCombattante unit,Operation operation, Province destination, bool dialogue=true)
    {
        string strReturn="";

        pj.Energie -= 4;
        pj.Influence -= 100;
        pj.faction.Argent -= 100;

        operation.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        operation.progression = 1;
        operation.Origin = unit.province;
        operation.Goal = destination;
        operation.ownerFaction = unit.faction;
        operation.defenderFaction = destination.owner;
        unit.operation = operation;
        List<UniteCombattante> difenderFrontTroops = new List<UniteCombattante>();
        // Scans every child under ArmyLists for a unit of the defending faction that stands in
        // destination and is not already in an operation.
        foreach (Transform child in ArmyLists)
        {

            if (child.GetComponent<UniteCombattante>()  && child.GetComponent<UniteCombattante>().faction!=null && child.GetComponent<UniteCombattante>().province!=null && child.GetComponent<UniteCombattante>().faction == destination.owner && child.GetComponent<UniteCombattante>().province == destination &&child.GetComponent<UniteCombattante>().operation==null)
            {

                difenderFrontTroops.Add(child.GetComponent<UniteCombattante>());
            }
        }

        // The break after the first pass means only the first matching defender, in child order
        // under ArmyLists, is tied to the operation.
        foreach (UniteCombattante troops in difenderFrontTroops)
        {
            troops.operation = operation;
            if (PhotonNetwork.IsConnected)
            {
                troops.photonView.RPC("SetOperation", RpcTarget.AllBuffered, unit.operation.nom);
            }

            break;
        }
        
        // A demoralized unit (moral 2 or less) keeps a fifth of its men, rounded up: e.g. 1003
        // becomes 201.
        if (unit.moral <= 2)
        {
            unit.manpower = (int)Mathf.Ceil(unit.manpower * 0.2f);
        }

        // A poor unit (quality 0 or less and moral 3 or less) costs 25 influence, with the result
        // clamped to 0..1000. A good unit (moral 5 or more and quality 2 or more) adds 25 with no
        // upper clamp. The two conditions cannot both hold.
        if (unit.qualite <= 0 && unit.moral <=3)
        {
            pj.Influence=Mathf.Clamp(pj.Influence=pj.Influence-25, 0,1000);
        
        }else if (unit.moral >= 5 && unit.qualite >= 2)
        {
            pj.Influence += 25;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ExpeditionIntoDone");
            // Morale text bands are 2 or less, 5 or more, and the middle. The quality text repeats
            // the influence conditions above.
            if (unit.moral <= 2)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneMoralC");
            }else if (unit.moral >= 5)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneMoralA");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneMoralB");
            }
            if (unit.moral >= 5 && unit.qualite >= 2)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneQualityA");
            }
            else if (unit.qualite <= 0 && unit.moral <= 3)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneQualityB");
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ExpeditionIntoDoneFinal");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ExpeditionIntoDoneBtn");
            
        }
        // Operation state is sent as the names of provinces and factions, so receivers must
        // resolve them by name.
        if (PhotonNetwork.IsConnected)
        {
            unit.photonView.RPC("SetManpower",RpcTarget.AllBuffered,unit.manpower);
            unit.photonView.RPC("SetOperation",RpcTarget.AllBuffered,unit.operation.nom);
            pj.faction.photonView.RPC("SetArgent",RpcTarget.AllBuffered,pj.faction.Argent);
            operation.photonView.RPC("ActivateOperation",RpcTarget.AllBuffered);
            operation.photonView.RPC("SetGoal",RpcTarget.AllBuffered,operation.Goal.nom);
            operation.photonView.RPC("SetOrigin",RpcTarget.AllBuffered,operation.Origin.nom);
            operation.photonView.RPC("SetFactionOwner",RpcTarget.AllBuffered,unit.faction.nom);
            operation.photonView.RPC("SetFactionDefender",RpcTarget.AllBuffered,destination.owner.nom);
        }
        // The strategic action list and the details panel are rebuilt even when dialogue is false.
        armypanel.InstantiateStrategicActions();
        armypanel.RefreshDetails(unit);
        return strReturn;
    }

    /// <summary>
    /// Resolves the loyalty check for an assault and returns an empty string. Leading personally
    /// always succeeds but costs 3 energy and 25 influence instead of 1 energy.
    /// </summary>
    public string Assault(PnjManager pj, UniteCombattante unit, bool dialogue=true, bool leadPersonally=false)
    {
        string strReturn = "";
        // The roll is 0 to 79, and the check fails when the roll exceeds unit.loyaute. A unit with
        // loyalty 79 or more never fails, while one at 60 fails on rolls 61 to 79, about one time
        // in four.
        int loyaute = UnityEngine.Random.Range(0, 80);
        bool success = true;
        //if the leader doesn't lead personally, the action will depend on his loyalty
        if (loyaute > unit.loyaute)
        {
            success = false;
        }
        if (!leadPersonally)
        {
            pj.Energie--;
        }
        else
        {
            success = true;
            pj.Energie -= 3;
            pj.Influence-=25;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
        {
            // On failure, a unit with a party affairs section gets that message. Otherwise, a pj
            // who is neither idealiste nor paranoiaque gets the doubtful note. Paranoia adds its
            // own line in either case.
            if (!success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssaultNotLoyalDone");
                if (unit.PartyAffairsSection)
                {
                    DialoguesManager.manager.TextePrincipal.text+=I18n.DisplayText("AssaultNotLoyalDonePartyAffairSection");
                    if (pj.idealiste && !pj.paranoiaque)
                    {
                        DialoguesManager.manager.TextePrincipal.text+=I18n.DisplayText("AssaultNotLoyalDonePartyAffairSection");
                    }
                }else if(!pj.idealiste && !pj.paranoiaque)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AssaultNotLoyalDoneDoubtful");
                }

                if (pj.paranoiaque)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AssaultNotLoyalDoneParanoia");
                }
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AssaultNotLoyalDoneBtn");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text += "test de loyauté passé avec succès: écris maintenant cet algo de combat!";
                DialoguesManager.manager.TexteChoixB.text = "TEST";
            }

            // Strategic actions are rebuilt only when the dialogue is shown.
            armypanel.InstantiateStrategicActions();
        }

        return strReturn;
    }
}
