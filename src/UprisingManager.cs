/*
 * Runs the end phase of the Shanghai and Canton uprisings, which are shown on separate city maps.
 * While a city's concession zone is visible, Update on the offline or master client calls that
 * city's check method every frame. The check counts units on each side, may send the city gunboat
 * away, and either ends the uprising or, offline only, opens a surrender or conclude panel whose
 * buttons end it directly or after a power comparison. The End methods run as Photon RPCs or
 * locally: they dismantle the city map, reset mobs and spots, restore association buttons, apply
 * victory or failure consequences and dialogues, then clear the shared state. The two
 * uprising-faction fields are the state everything reads; they are set by name through RPCs and
 * set back to null when an uprising ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using Random = UnityEngine.Random;

/// <summary>
/// Derives from MonoBehaviourPunCallbacks so base.photonView is available for the RPC calls below;
/// the same instance is also reachable from other code through the static manager field assigned in
/// Start.
/// </summary>
public class UprisingManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run; if several
    /// instances start, the last one wins.
    /// </summary>
    public static UprisingManager manager;
    /// <summary>
    /// 
    ///             URBAN AREAS VARIABLES SECTION
    /// 
    /// </summary>

    [Header("Urban areas")]
    [Space(10)]
    public Province Shanghai;
    public Province Canton;

    /// <summary>
    /// Faction leading the Shanghai uprising. The outcome check, the power sums and
    /// EndShanghaiUprising read it, SetShanghaiUprisingFaction sets it by name, and
    /// EndShanghaiUprising sets it back to null as one of its last steps.
    /// </summary>
    public FactionManager ShanghaiUprisingFaction;
    /// <summary>
    /// Canton counterpart, set by SetCantonUprisingFaction and cleared at the end of
    /// EndCantonUprising.
    /// </summary>
    public FactionManager CantonUprisingFaction;
    /// <summary>
    /// Reset to false when a Shanghai uprising ends, together with the city's concession-invasion
    /// flag.
    /// </summary>
    public bool reclaimShanghaiConcessions;

    [Header("Factions")]
    [Space(10)]
    public FactionManager Communists;
    /// <summary>
    /// Compared by reference against the city owner, the uprising faction and the player's faction
    /// to choose dialogues, ownership changes and the police-station setups.
    /// </summary>
    public FactionManager GMD;
    public FactionManager BandeVerte;

    [Header("Useful Game Objects & Classes")]
    [Space(10)]
    public GameObject PanelDiscussion;
    /// <summary>
    /// Instance reference used by the final arrest-release loop of each End method, while the unit
    /// counts go through the static ListManager.manager.
    /// </summary>
    public ListManager listmanager;

    [Header("End Uprising Buttons")]
    [Space(10)]
    public Button ShanghaiSurrenderBtn;
    /// <summary>
    /// The surrender and conclude panels are opened by the outcome check only when not connected to
    /// Photon, and closed by the check when no case applies, by the button handlers and by the End
    /// methods.
    /// </summary>
    public GameObject ShanghaiSurrender;
    public TextMeshProUGUI ShanghaiSurrenderTexte;
    public Button ShanghaiConcludeBtn;
    public GameObject ShanghaiConclude;
    public TextMeshProUGUI ShanghaiConcludeTexte;

    [Space(10)]
    public Button CantonSurrenderBtn;
    public GameObject CantonSurrender;
    public TextMeshProUGUI CantonSurrenderTexte;
    public Button CantonConcludeBtn;
    public GameObject CantonConclude;
    public TextMeshProUGUI CantonConcludeTexte;

    /// <summary>
    /// Spots reset to their empty sprite, with move, attack and ferry icons hidden, when the
    /// Shanghai uprising ends; the Canton end reads Canton.listUprisingSpots instead of a field
    /// here.
    /// </summary>
    [Header("Listes de spots par ville")]
    [Space(10)]
    public List<UprisingMapSpot> ShanghaiSpots;

    /// <summary>
    /// Militias merged into one newly spawned unit when a Communist uprising (or, in Shanghai, a
    /// GMD uprising) wins in a playable province; each merged militia keeps 25 manpower and loses
    /// its controller.
    /// </summary>
    [Header("Listes de milices par ville")]
    [Space(10)]
    public List<UniteCombattante> ShanghaiMilitias;
    public List<UniteCombattante> CantonMilitias;

    /// <summary>
    /// The gunboat on each city map: the outcome checks read its faction and isleaving flag and
    /// call Leaving, and the Canton conclude handler gives the rebels 100 power when this gunboat
    /// belongs to them.
    /// </summary>
    [Header("Gunboats par ville")]
    [Space(10)]
    public GunboatOnCityMap ShanghaiGunboat;
    public GunboatOnCityMap CantonGunboat;

    /// <summary>
    /// Re-enabled and made interactable by the End methods when the city's province is playable.
    /// </summary>
    [Header("Transition to World")]
    [Space(10)]
    public GameObject BtnChina;

    /// <summary>
    /// 
    ///             INITIALIZATION SECTION
    /// 
    /// </summary>
    private void Start()
    {
        // The singleton is set first; the four listeners wire the surrender and conclude buttons
        // of both cities, and each label is looked up through I18n with a key equal to the text
        // field's name.
        manager = this;
        ShanghaiSurrenderBtn.onClick.AddListener(ClickEndSHanghaiUprising);
        ShanghaiSurrenderTexte.text = I18n.DisplayText("ShanghaiSurrenderTexte");
        ShanghaiConcludeBtn.onClick.AddListener(ClickConcludeSHanghaiUprising);
        ShanghaiConcludeTexte.text = I18n.DisplayText("ShanghaiConcludeTexte");
        CantonSurrenderBtn.onClick.AddListener(ClickEndCantonUprising);
        CantonSurrenderTexte.text = I18n.DisplayText("CantonSurrenderTexte");
        CantonConcludeBtn.onClick.AddListener(ClickConcludeCantonUprising);
        CantonConcludeTexte.text = I18n.DisplayText("CantonConcludeTexte");
        
    }

    /// <summary>
    /// Called every frame by Update while the Shanghai concession zone is visible. Steps run in a
    /// fixed order: possibly send the gunboat away, end the uprising if either side counts no
    /// units, then, offline only, open a surrender or conclude panel, and finally hide both panels
    /// when nothing applies. Each early return skips the later steps for that frame.
    /// </summary>
    public void checkShanghaiOutcome()
    {
        int UprisingUnits = CountUprisingUnits(Shanghai, ShanghaiUprisingFaction);
        int Non_UprisingUnits = Count_Non_UprisingUnits(Shanghai, ShanghaiUprisingFaction);
        // PlayerUnits counts only armies controlled by the player's own faction, so allied armies
        // do not help the player reach the panel thresholds below.
        int PlayerUnits = CountPlayerUnits(Shanghai, GameSetUp.setup.PJ.faction);

        // The isleaving guard keeps Leaving from being called again on later frames once the
        // gunboat has begun to leave; a gunboat with no faction is never sent away by this check.
        if (!ShanghaiGunboat.isleaving)
        { 
            if (ShanghaiGunboat.gunboatFaction != null)
            {
                if (!ShanghaiGunboat.gunboatFaction.CheckAlliance(ShanghaiUprisingFaction))
                {     
                    // A gunboat not allied with the rebels leaves once the defenders are down to
                    // two units or fewer and outnumbered: defenders 2 against rebels 3 sends it
                    // away, defenders 3 against rebels 5 does not.
                    if (Non_UprisingUnits <= 2 && UprisingUnits > Non_UprisingUnits)
                    {
                        ShanghaiGunboat.Leaving();
                    }
                }
                else
                {
                    if (ShanghaiGunboat.gunboatFaction.CheckAlliance(ShanghaiUprisingFaction))
                    {
                        // A gunboat allied with the rebels leaves once the rebels are down to two
                        // units or fewer and outnumbered: rebels 2 against defenders 3 sends it
                        // away, rebels 2 against 2 does not.
                        if (UprisingUnits <= 2 && UprisingUnits < Non_UprisingUnits)
                        {
                            ShanghaiGunboat.Leaving();
                        }
                    }
                }
            }
        }

        // No rebel units means defeat. This test comes before the defender test, so when both
        // sides count zero the uprising ends as a failure.
        if (UprisingUnits <= 0)
        {
            // Online, only the master client broadcasts the end, and RpcTarget.All also runs it on
            // this client; otherwise it runs locally. Either way EndShanghaiUprising shrinks the
            // concession zone to zero scale, which stops Update from calling this check again.
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient)
            {
                base.photonView.RPC("EndShanghaiUprising", RpcTarget.All, false);
                return;
            }
            else
            {
                EndShanghaiUprising(false);
                return;
            }

        }

        // No defender units left means the uprising has won; the end is broadcast or run locally
        // as in the failure case, with victorious set to true.
        if (Non_UprisingUnits <= 0)
        {
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient)
            {
                base.photonView.RPC("EndShanghaiUprising", RpcTarget.All, true);
                return;
            }
            else
            {
                Debug.Log("THAT linea 113");
                EndShanghaiUprising(true);
                return;
            }                

        }

        // The remaining cases only open panels and apply offline. Here the player leads the
        // uprising, has no units of its own in the city and is outnumbered, so surrender is
        // offered: 0 own units with rebels 2 against defenders 4 shows it.
        if (!PhotonNetwork.IsConnected 
            && PlayerUnits == 0
            && GameSetUp.setup.PJ.faction == ShanghaiUprisingFaction
            && UprisingUnits < Non_UprisingUnits)
        {
            ShanghaiSurrender.SetActive(true);
            return;
        }

        // A player outside the uprising faction with no units of its own in the city gets the
        // conclude panel, so the fight can be settled by comparing power.
        if (!PhotonNetwork.IsConnected 
            && PlayerUnits == 0
            && GameSetUp.setup.PJ.faction != ShanghaiUprisingFaction)
        {
            ShanghaiConclude.SetActive(true);
            return;
        }

        // The city owner is offered to conclude once either its own units or the rebels are down
        // to one: 1 own unit against 6 rebels qualifies, as do 5 own units against 1 rebel.
        if (!PhotonNetwork.IsConnected)
        {
            if (PlayerUnits <= 1 || UprisingUnits <= 1)
            {
                if (GameSetUp.setup.PJ.faction == Shanghai.owner)
                {
                    ShanghaiConclude.SetActive(true);
                    return;
                }
            }
        }

        // The uprising's leader gets the conclude panel at a looser threshold of two on either
        // count; for example 3 own units and 2 rebel units qualify.
        if (!PhotonNetwork.IsConnected)
        {
            if (PlayerUnits <= 2 || UprisingUnits <= 2)
            {
                if (GameSetUp.setup.PJ.faction == ShanghaiUprisingFaction)
                {
                    ShanghaiConclude.SetActive(true);
                    return;
                }

            }
        }

        // Reached when no case above matched, so a panel opened on an earlier frame closes again
        // once its condition stops holding.
        ShanghaiSurrender.SetActive(false);
        ShanghaiConclude.SetActive(false);

    }

    /// <summary>
    /// Same sequence as checkShanghaiOutcome, applied to Canton with its own uprising faction,
    /// gunboat, panels and EndCantonUprising RPC.
    /// </summary>
    public void checkCantonOutcome()
    {
        int UprisingUnits = CountUprisingUnits(Canton, CantonUprisingFaction);
        int Non_UprisingUnits = Count_Non_UprisingUnits(Canton, CantonUprisingFaction);
        int PlayerUnits = CountPlayerUnits(Canton, GameSetUp.setup.PJ.faction);

        if (!CantonGunboat.isleaving)
        {
            if (CantonGunboat.gunboatFaction != null)
            {
                if (!CantonGunboat.gunboatFaction.CheckAlliance(CantonUprisingFaction))
                {
                    if (Non_UprisingUnits <= 2 && UprisingUnits > Non_UprisingUnits)
                    {
                        CantonGunboat.Leaving();
                    }
                }
                else
                {
                    if (CantonGunboat.gunboatFaction.CheckAlliance(CantonUprisingFaction))
                    {
                        if (UprisingUnits <= 2 && UprisingUnits < Non_UprisingUnits)
                        {
                            CantonGunboat.Leaving();
                        }
                    }
                }
            }                
        }

        // As for Shanghai, the zero rebel count is tested first, so both sides at zero gives a
        // failure.
        if (UprisingUnits <= 0)
        {
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient)
            {
                base.photonView.RPC("EndCantonUprising", RpcTarget.All, false);
                return;
            }
            else
            {
                EndCantonUprising(false);
                return;
            }

        }

        if (Non_UprisingUnits <= 0)
        {
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient)
            {
                base.photonView.RPC("EndCantonUprising", RpcTarget.All, true);
                return;
            }
            else
            {
                EndCantonUprising(true);
                return;
            }

        }

        // The offline panel cases use the same thresholds as Shanghai: surrender for an
        // outnumbered leader without units, conclude for an outsider without units, then the owner
        // at one and the leader at two.
        if (!PhotonNetwork.IsConnected
           && PlayerUnits == 0
           && GameSetUp.setup.PJ.faction == CantonUprisingFaction
           && UprisingUnits < Non_UprisingUnits)
        {
            CantonSurrender.SetActive(true);
            return;
        }

        if (!PhotonNetwork.IsConnected 
            && PlayerUnits == 0
            && GameSetUp.setup.PJ.faction != CantonUprisingFaction)
        {
            CantonConclude.SetActive(true);
            return;
        }


        if (!PhotonNetwork.IsConnected)
        {
            if (PlayerUnits <= 1 || UprisingUnits <= 1)
            {
                if (GameSetUp.setup.PJ.faction == Canton.owner)
                {
                    CantonConclude.SetActive(true);
                    return;
                }

            }
        }

        if (!PhotonNetwork.IsConnected)
        {
            if (PlayerUnits <= 2 || UprisingUnits <= 2)
            {
                if (GameSetUp.setup.PJ.faction == CantonUprisingFaction)
                {
                    CantonConclude.SetActive(true);
                    return;
                }

            }
        }

        CantonSurrender.SetActive(false);
        CantonConclude.SetActive(false);

    }

    /// <summary>
    /// Builds and returns a new list of armies in ville or its TownProvince that have manpower, a
    /// controller and a piece on the uprising map. The list passed in is replaced by the new one
    /// inside the method, so the caller has to use the return value.
    /// </summary>
    public List<UniteCombattante> SetListUnites(Province ville, List<UniteCombattante> listeUnites)
    {
        listeUnites = new List<UniteCombattante>();

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null && armee.Controller != null)
            {
                if (armee.province == ville || armee.province == ville.TownProvince)
                {                
                    if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                    {
                        listeUnites.Add(armee);
                    }
                        
                }
                
            }

        }

        return listeUnites;
    }

    /// <summary>
    /// Counts rebel-side armies in ville or its TownProvince that still have manpower, a controller
    /// and a map piece. An army qualifies when its controller's faction is allied with the uprising
    /// faction, or when its own faction is that faction or allied with it. The continue after the
    /// first branch means an army in the city with an allied controller is judged only there and is
    /// never counted twice.
    /// </summary>
    private int CountUprisingUnits(Province ville, FactionManager uprisingFaction)
    {
        int UprisingUnits = 0;

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null)
            {
                if (armee.Controller != null && armee.Controller.faction.CheckAlliance(uprisingFaction) )
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            UprisingUnits++;
                        }
                        continue;
                    }
                }

                // Reached by armies whose controller is not allied with the rebels: such an army
                // still counts for the rebels when its own faction is on their side.
                if (armee.faction == uprisingFaction || armee.faction.CheckAlliance(uprisingFaction))
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            UprisingUnits++;
                            Debug.Log("YOU ARE PART OF IT!" + armee.nom);
                        }
                    }
                }
                    
            }

        }

        return UprisingUnits;
    }

    /// <summary>
    /// Same selection as CountUprisingUnits, but sums strength: each army adds its uprising
    /// firepower plus a quarter of its close-combat power, truncated per army. An army with
    /// firepower 40 and close-combat 30 adds 40 + (int)7.5 = 47.
    /// </summary>
    private int UprisingUnitsPower(Province ville, FactionManager uprisingFaction)
    {
        int UprisingUnitsPower = 0;

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null)
            {
                if (armee.Controller != null && armee.Controller.faction.CheckAlliance(uprisingFaction))
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            UprisingUnitsPower += armee.GetUprisingFirepower(armee);
                            UprisingUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                        }
                        continue;
                    }
                }

                if (armee.faction == uprisingFaction || armee.faction.CheckAlliance(uprisingFaction))
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            UprisingUnitsPower += armee.GetUprisingFirepower(armee);
                            UprisingUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                        }
                    }
                }

            }

        }

        return UprisingUnitsPower;
    }

    /// <summary>
    /// Counts armies in the city whose controller belongs exactly to playerFaction; allies are not
    /// included, and the army's own faction only has to be non-null.
    /// </summary>
    private int CountPlayerUnits(Province ville, FactionManager playerFaction)
    {
        int PlayerUnits = 0;

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null && armee.Controller != null && armee.Controller.faction == playerFaction)
            {
                if (armee.province == ville || armee.province == ville.TownProvince)
                {
                    if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                    {
                        PlayerUnits++;
                    }
                }
            }
        }

        return PlayerUnits;
    }

    /// <summary>
    /// Sums the power of the armies CountPlayerUnits would count, with the same firepower plus
    /// quarter close-combat formula used by the other power sums.
    /// </summary>
    private int PlayerUnitsPower(Province ville, FactionManager playerFaction)
    {
        int PlayerUnitsPower = 0;

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null && armee.Controller != null && armee.Controller.faction == playerFaction)
            {
                if (armee.province == ville || armee.province == ville.TownProvince)
                {
                    if (armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                    {
                        PlayerUnitsPower += armee.GetUprisingFirepower(armee);
                        PlayerUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                    }
                }
            }
        }

        return PlayerUnitsPower;
    }

    /// <summary>
    /// Counts defender-side armies: belligerent armies in the city whose controller is not allied
    /// with the uprising faction. Foreign armies count only while the city's concession invasion is
    /// under way; armies flagged nonBelligerant are skipped entirely.
    /// </summary>
    private int Count_Non_UprisingUnits(Province ville, FactionManager uprisingFaction)
    {
        int Non_UprisingUnits = 0;

        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {
            Debug.Log("<color=orange>Start counting non uprising units number</color>");
            if (armee.faction != null && !armee.nonBelligerant)
            {
                Debug.Log("<color=purple>Checking </color>" + armee + " Pion insurrection? ==>" + armee.pionInsurrection);
                if (armee.Controller != null && !armee.Controller.faction.CheckAlliance(uprisingFaction))
                {

                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        // During a concession invasion a foreign army with a controller and a map
                        // piece counts at once; the continue keeps the general test below from
                        // excluding it for being foreign.
                        if (ville.InvasionConessionsEnCours && armee.Foreign && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            Non_UprisingUnits++; continue;
                        }
                        // Outside that case foreign armies are skipped, as are armies without
                        // manpower or without a map piece.
                        if (armee.Foreign || armee.manpower <= 0 || armee.Controller == null || armee.pionInsurrection == null) { continue; }
                        Non_UprisingUnits++;
                    }
                    
                }

                if (armee.Controller == null && armee.faction != uprisingFaction && !armee.faction.CheckAlliance(uprisingFaction))
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (armee.Foreign || armee.manpower <= 0 || armee.Controller == null || armee.pionInsurrection == null) { continue; }
                        Non_UprisingUnits++;
                        Debug.Log("NON UPRISING UNIT" + armee.nom);
                    }
                    
                }
            }

        }

        return Non_UprisingUnits;
    }

    /// <summary>
    /// Sums defender power with the same selection as Count_Non_UprisingUnits; the conclude
    /// handlers weigh this total against UprisingUnitsPower.
    /// </summary>
    private int Non_UprisingUnitsPower(Province ville, FactionManager uprisingFaction)
    {
        int Non_UprisingUnitsPower = 0;
        Debug.Log("<color=orange>Start counting non uprising units power</color>");
        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {

            if (armee.faction != null && !armee.nonBelligerant)
            {
                if (armee.Controller != null && !armee.Controller.faction.CheckAlliance(uprisingFaction))
                {

                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        Debug.Log("<color=purple>Checking </color>" + armee + " Pion insurrection? ==>" + armee.pionInsurrection);
                        if (ville.InvasionConessionsEnCours && armee.Foreign && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            Non_UprisingUnitsPower += armee.GetUprisingFirepower(armee);
                            Non_UprisingUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                            continue;
                        }

                        if (armee.Foreign || armee.manpower <= 0 || armee.Controller == null || armee.pionInsurrection == null) { continue; }
                        Non_UprisingUnitsPower += armee.GetUprisingFirepower(armee);
                        Non_UprisingUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                    }

                }

                if (armee.Controller == null && armee.faction != uprisingFaction && !armee.faction.CheckAlliance(uprisingFaction))
                {
                    if (armee.province == ville || armee.province == ville.TownProvince)
                    {
                        if (!armee.Foreign && armee.manpower > 0 && armee.Controller != null && armee.pionInsurrection != null)
                        {
                            Non_UprisingUnitsPower += armee.GetUprisingFirepower(armee);
                            Non_UprisingUnitsPower += (int)(armee.GetUprisingCloseCombatpower() * 0.25f);
                        }
                    }
                    
                }
            }

        }

        return Non_UprisingUnitsPower;
    }

    /// <summary>
    /// Surrender handler: ends the Shanghai uprising as a failure by calling EndShanghaiUprising
    /// directly, with no RPC; the panel holding this button is only opened when not connected.
    /// </summary>
    private void ClickEndSHanghaiUprising()
    {
        EndShanghaiUprising();
    }

    /// <summary>
    /// Conclude handler: settles the uprising by total power. A flat 100 goes to the rebels when
    /// the gunboat's faction is the uprising faction, otherwise to the defenders, but only if they
    /// already have some power. Rebels 120 against defenders 80 with a non-rebel gunboat gives 120
    /// against 180, a failure; defenders at 0 get no bonus.
    /// </summary>
    public void ClickConcludeSHanghaiUprising()
    {
        SoundManager.manager.MakeCymbalesSound();
        int RebelPower = UprisingUnitsPower(Shanghai, ShanghaiUprisingFaction);
        int NonRebelPower = Non_UprisingUnitsPower(Shanghai, ShanghaiUprisingFaction);
        Debug.Log("CONCLUDE RESOLUTION");
        if (ActionsManager.manager.ShanghaiGunboat.gunboatFaction == ShanghaiUprisingFaction)
        {
            RebelPower += 100;
            
        }
        else
        {
            if (NonRebelPower > 0)
            {
                NonRebelPower += 100;
            }                
        }

        Debug.Log("REBEL POWER :" + RebelPower);
        Debug.Log("NON REBEL POWER :" + NonRebelPower);
        // A tie goes to the rebels, since failure needs the defenders strictly ahead: 150 against
        // 150 ends in victory, and 0 against 0 does too.
        if (NonRebelPower > RebelPower)
        {
            EndShanghaiUprising();
        }
        else
        {
            EndShanghaiUprising(true);
            Debug.Log("THAT linea 358");
        }
            

        ShanghaiConclude.SetActive(false);
    }

    private void ClickEndCantonUprising()
    {
        EndCantonUprising();
    }

    /// <summary>
    /// Same resolution as the Shanghai conclude, with the 100-point rebel bonus decided by this
    /// component's CantonGunboat.
    /// </summary>
    public void ClickConcludeCantonUprising()
    {
        SoundManager.manager.MakeCymbalesSound();
        int RebelPower = UprisingUnitsPower(Canton, CantonUprisingFaction);
        int NonRebelPower = Non_UprisingUnitsPower(Canton, CantonUprisingFaction);
        Debug.Log("CONCLUDE RESOLUTION");
        if (CantonGunboat.gunboatFaction == CantonUprisingFaction)
        {
            RebelPower += 100;
        }
        else
        {
            if (NonRebelPower > 0)
            {
                NonRebelPower += 100;
            }
        }

        Debug.Log("REBEL POWER :" + RebelPower);
        Debug.Log("NON REBEL POWER :" + NonRebelPower);

        if (NonRebelPower > RebelPower)
        {
            EndCantonUprising();
        }
        else
        {
            EndCantonUprising(true);
        }

        CantonConclude.SetActive(false);
    }

    /// <summary>
    /// Ends the Shanghai uprising on each client that runs it, reached from the master's RPC, the
    /// check's offline branch or the two button handlers. It dismantles the city map, resets mobs
    /// and spots, restores association buttons, then follows either the victory path (penalties,
    /// ownership change, influence, dialogues) or the failure path, and finally frees arrested
    /// allies of the owner and clears the uprising state. During the victory penalties
    /// Shanghai.owner still holds the old owner; it is replaced later in that branch.
    /// </summary>
    [PunRPC]
    public void EndShanghaiUprising(bool victorious = false)
    {
        // The world-map side of the city is touched only when Jiangsu is playable: garrisons are
        // removed and the city display refreshed before the world-map button returns.
        if (SetUpAssociations.setup.Jiangsu.playable)
        {            
            SetUpAssociations.setup.Shanghai.UnsetGarrisons();
            SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
            BtnChina.SetActive(true);
            BtnChina.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        // Next turn is re-enabled at every end, whether or not the province is playable.
        NextTurnResolve.nextTurn.btnNextTurn.interactable = true;
        // Shrinking both concession zones to zero is what Update tests, so from the next frame
        // checkShanghaiOutcome is no longer called.
        SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale = new Vector3(0f, 0f, 1f);
        SetUpAssociations.setup.ZONE_concessionFrancaise.transform.localScale = new Vector3(0f, 0f, 1f);

        // Every tagged piece belonging to a unit in Shanghai or on the city's spots is removed. On
        // victory, non-temporary units controlled by the owner's faction get a null province;
        // Shanghai.owner is still the losing owner at this point.
        foreach (GameObject UnitOnMap in GameObject.FindGameObjectsWithTag("UnitOnMap"))
        {
            if (UnitOnMap.GetComponent<PionUniteVille>())
            {
                if (UnitOnMap.GetComponent<PionUniteVille>().unite.province == Shanghai || UnitOnMap.GetComponent<PionUniteVille>().unite.provinceSpots == SetUpAssociations.setup.ShanghaiVille)
                {
                    if (victorious && UnitOnMap.GetComponent<PionUniteVille>().unite.Controller != null)
                    {
                        if (UnitOnMap.GetComponent<PionUniteVille>().unite.Controller.faction == Shanghai.owner && !UnitOnMap.GetComponent<PionUniteVille>().unite.TemporaryUnit) { UnitOnMap.GetComponent<PionUniteVille>().unite.province = null; }
                    }

                    UnitOnMap.GetComponent<PionUniteVille>().unite.moving = false;
                    // Clearing the piece reference takes the unit out of every count above, since
                    // they all require a non-null pionInsurrection.
                    UnitOnMap.GetComponent<PionUniteVille>().unite.pionInsurrection = null;
                    
                    // The piece's parent object is destroyed; Unity carries out the destruction at
                    // the end of the frame.
                    Destroy(UnitOnMap.gameObject.transform.parent.gameObject);
                }
            }
            // The city's gunboat is hidden with SetActive(false) rather than destroyed.
            if (UnitOnMap.GetComponent<GunboatOnCityMap>())
            {
                if (UnitOnMap.GetComponent<GunboatOnCityMap>().province == Shanghai) { UnitOnMap.SetActive(false); }
            }
        }

        // Whatever the outcome, the four district mobs go back to empty, unarmed mobs under
        // Crowdleaders with picket mode off.
        SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.manpower = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.guns = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Mob = true;
        SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Picket = false;

        SetUpAssociations.setup.ShanghaiUprisingMobNandao.manpower = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobNandao.guns = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobNandao.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.ShanghaiUprisingMobNandao.Mob = true;
        SetUpAssociations.setup.ShanghaiUprisingMobNandao.Picket = false;

        SetUpAssociations.setup.ShanghaiUprisingMobZhabei.manpower = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobZhabei.guns = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Mob = true;
        SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Picket = false;

        SetUpAssociations.setup.ShanghaiUprisingMobPudong.manpower = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobPudong.guns = 0;
        SetUpAssociations.setup.ShanghaiUprisingMobPudong.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.ShanghaiUprisingMobPudong.Mob = true;
        SetUpAssociations.setup.ShanghaiUprisingMobPudong.Picket = false;

        ShanghaiSurrender.SetActive(false);
        // Each spot returns to its empty sprite where both sprite and image are set, and its move,
        // attack and ferry icons are hidden; null fields are skipped.
        foreach (UprisingMapSpot Spot in ShanghaiSpots)
        {
            if (Spot.emptysprite != null && Spot.SpotImage != null) { Spot.SpotImage.sprite = Spot.emptysprite; }
            if (Spot.IconeMove != null) { Spot.IconeMove.SetActive(false); }
            if (Spot.IconeAttack != null) { Spot.IconeAttack.SetActive(false); }
            if (Spot.IconeFerry != null) { Spot.IconeFerry.SetActive(false); }
        }

        // Association buttons are shown by scaling them to 0.5 and hidden by scaling them to 0.
        // These first two tests compare the player faction's nom string; the later ones compare
        // FactionManager references.
        if (GameSetUp.setup.PJ.faction.nom == "factionBandeVerte")
        {
            SetUpAssociations.setup.FrenchConcessionOpiumDens.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
            SetUpAssociations.setup.ChineseRatePayerAssociation.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }
        if (GameSetUp.setup.PJ.faction.nom == "FactionSunChuanfang")
        {
            SetUpAssociations.setup.QuianjiangGuildHQ.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
            SetUpAssociations.setup.YuyunLodge.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
            SetUpAssociations.setup.AnhuiGuildHQ.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }

        SetUpAssociations.setup.PudongDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.XiaoshaduDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.FedMarchandsRue.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.FedSalutNat.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.FedTravailleursMarins.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.FedDizainesSalutNat.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.ZhabeiDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        if (GameSetUp.setup.PJ.faction != BandeVerte)
        {
            SetUpAssociations.setup.CornucopiaTeaHouse.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }
        SetUpAssociations.setup.ShanghaiChamberOfCommerce.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        // The BaiChongxiHQ button is hidden at every end.
        SetUpAssociations.setup.BaiChongxiHQ.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        // Shown only after a failure while Communists and GMD are allied.
        if (Communists.CheckAlliance(GMD) && !victorious)
        {
            SetUpAssociations.setup.JiangsuPartyAffairsCommittee.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }
        
        if (GameSetUp.setup.PJ.faction == GMD)
        {
            SetUpAssociations.setup.FactionCollinesOuestShanghai.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }
        if (GameSetUp.setup.PJ.faction == GMD)
        {
            // For a GMD player, each of these three scale changes happens only when that
            // association's highest relation with GMD is above 0.
            if (SetUpAssociations.setup.QuianjiangGuildHQ.GetFactionMaxRelation(GMD) > 0) { SetUpAssociations.setup.QuianjiangGuildHQ.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f); }
            if (SetUpAssociations.setup.YuyunLodge.GetFactionMaxRelation(GMD) > 0) { SetUpAssociations.setup.YuyunLodge.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f); }
            if (SetUpAssociations.setup.AnhuiGuildHQ.GetFactionMaxRelation(GMD) > 0) { SetUpAssociations.setup.AnhuiGuildHQ.OnMapBtn.transform.localScale = new Vector3(0, 0, 1f); }
        }

        // Shown to any player whose faction has a positive highest relation with the provisional
        // government.
        if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(GameSetUp.setup.PJ.faction) > 0)
        {
            SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }

        // Victory branch. The success flag is set only when the player is Communist and Communists
        // led the uprising.
        if (victorious)
        {
            if (GameSetUp.setup.PJ.faction == Communists && ShanghaiUprisingFaction == Communists)
            {
                VictoryManager.manager.ShanghaiUprisingSuccess = true;
            }

            // The outgoing owner loses 15 relation with each of the three foreign powers, clamped
            // to -100..100: 20 becomes 5 and -90 becomes -100.
            Shanghai.owner.relationsFaction[ActionsManager.manager.UK] = Mathf.Clamp(Shanghai.owner.relationsFaction[ActionsManager.manager.UK] - 15, -100, 100);
            Shanghai.owner.relationsFaction[ActionsManager.manager.France] = Mathf.Clamp(Shanghai.owner.relationsFaction[ActionsManager.manager.France] - 15, -100, 100);
            Shanghai.owner.relationsFaction[ActionsManager.manager.Japan] = Mathf.Clamp(Shanghai.owner.relationsFaction[ActionsManager.manager.Japan] - 15, -100, 100);

            // Dialogue order: the two cases where GMD both owned the city and led the uprising
            // come first, then a player who owned the city, then a player leading or allied with
            // the rebels, and a neutral text for everyone else, including when no uprising faction
            // is set.
            if (Shanghai.owner == GMD && ShanghaiUprisingFaction == GMD && GameSetUp.setup.PJ.faction == Communists)
            {
                PreparerDialogue("DefaiteCCPMassacreShanghai");
                Debug.Log("Victory Case B");
            }
            else if (Shanghai.owner == GMD && ShanghaiUprisingFaction == GMD && (GameSetUp.setup.PJ.faction == BandeVerte || GameSetUp.setup.PJ.faction == GMD))
            {
                PreparerDialogue("VictoireGMDMassacreShanghai");
                Debug.Log("Victory Case C");
            }
            else
            {
                if (Shanghai.owner == GameSetUp.setup.PJ.faction)
                {
                    PreparerDialogue("DefaiteOwnerInsurrectionShanghai");
                    Debug.Log("Victory Case A");
                }
                else
                {
                    if (ShanghaiUprisingFaction != null)
                    {
                        if (GameSetUp.setup.PJ.faction == ShanghaiUprisingFaction || ShanghaiUprisingFaction.CheckAlliance(GameSetUp.setup.PJ.faction))
                        {
                            // When the uprising coincided with a concession invasion, the
                            // concessions are marked returned; a Communist win against a GMD owner
                            // also sets ShanghaiCCPWinMassacre.
                            if (Shanghai.InvasionConessionsEnCours)
                            {
                                PreparerDialogue("VictoireConcessionsShanghai");
                                Shanghai.ConcessionsReturned = true;
                                if (Shanghai.owner == GMD && ShanghaiUprisingFaction == Communists) { VictoryManager.manager.ShanghaiCCPWinMassacre = true; }
                                Debug.Log("Victory Case D");
                            }
                            else
                            {
                                if (Shanghai.owner == GMD && ShanghaiUprisingFaction == GMD)
                                {
                                    PreparerDialogue("VictoireGMDMassacreShanghai");
                                    Debug.Log("Victory Case E");
                                }
                                else
                                {
                                    if (Shanghai.owner == GMD && ShanghaiUprisingFaction == Communists)
                                    {
                                        PreparerDialogue("VictoireCCPMassacreShanghai");
                                        VictoryManager.manager.ShanghaiCCPWinMassacre = true;
                                        Debug.Log("Victory Case F");
                                    }
                                    else
                                    {
                                        PreparerDialogue("VictoireInsurrectionShanghai");
                                        Debug.Log("Victory Case G - game turn:" + GameSetUp.setup.Turn);
                                    }
                                }
                                
                            }


                            // A Communist player allied with GMD gets one more dialogue plus up to
                            // two one-time dialogues; each one-time key is added to
                            // listedialoguesuniques once queued, and the CheckDialogueUnique test
                            // in front keeps it from being queued again.
                            if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.Communists && SetUpAssociations.setup.Communists.CheckAlliance(SetUpAssociations.setup.GMD))
                            {
                                PreparerDialogue("CCPShanghaiProvGovControlled");
                                if (!DialoguesManager.manager.CheckDialogueUnique("ShanghaiUprisingUncontrolledViolence"))
                                {
                                    PreparerDialogue("ShanghaiUprisingUncontrolledViolence");
                                    DialoguesManager.manager.listedialoguesuniques.Add("ShanghaiUprisingUncontrolledViolence");
                                    Debug.Log("Victory Case H");
                                };

                                // The BaiChongxiHQ arrival dialogue also needs that association's
                                // vitalite at 90 or more.
                                if (SetUpAssociations.setup.BaiChongxiHQ.vitalite >= 90 && !DialoguesManager.manager.CheckDialogueUnique("BaiChongxiCCPArriveShanghai"))
                                {
                                    PreparerDialogue("BaiChongxiCCPArriveShanghai");
                                    DialoguesManager.manager.listedialoguesuniques.Add("BaiChongxiCCPArriveShanghai");
                                }

                            }

                        }
                        else
                        {
                            PreparerDialogue("VictoireInsurrectionShanghaiNeutre");
                            Debug.Log("Victory Case J");
                        }

                    }
                    else
                    {
                        PreparerDialogue("VictoireInsurrectionShanghaiNeutre");
                        Debug.Log("Victory Case J");
                    }

                }

            }

            // In a playable Jiangsu the world-map city passes to the uprising faction, loses its
            // tax collector and records a change-of-hands report.
            if (SetUpAssociations.setup.Jiangsu.playable)
            {
                SetUpAssociations.setup.ShanghaiVille.owner = ShanghaiUprisingFaction;
                SetUpAssociations.setup.ShanghaiVille.TaxeCollector = null;
                SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
                SetUpAssociations.setup.ShanghaiVille.AddRapport(I18n.DisplayText("ShanghaiChangedHands"));

                // Each army in the city's two token slots that is not allied with the new owner is
                // asked to retreat; when Retreat returns false its manpower is set to 0.
                if (SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit != null)
                {
                    if (!SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit.faction.CheckAlliance(ShanghaiUprisingFaction))
                    {
                        if (!ActionsManager.manager.Retreat(SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit))
                        {
                            SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit.manpower = 0;
                        }

                    }
                }

                if (SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit != null)
                {
                    if (!SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit.faction.CheckAlliance(ShanghaiUprisingFaction))
                    {
                        if (!ActionsManager.manager.Retreat(SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit))
                        {
                            SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit.manpower = 0;
                        }

                    }
                }


                SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
                // If a Communist victory leaves a token slot empty, Communist militias are merged
                // into one new picket. It is spawned for the first militia with manpower under a
                // Communist controller, and only militias under that same controller are merged;
                // those of other Communist controllers are left unchanged.
                if (ShanghaiUprisingFaction == Communists)
                {
                    if (SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit == null || SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit == null)
                    {
                        PnjManager CommanderA = null;
                        UniteCombattante UnitA = null;
                        foreach (UniteCombattante Militia in ShanghaiMilitias)
                        {
                            if (Militia.Controller != null)
                            {
                                if (Militia.manpower > 0 && Militia.Controller.faction == Communists)
                                {
                                    if (UnitA == null)
                                    {
                                        UnitA = SpawnUnitsManager.manager.SpawnPicket(SetUpAssociations.setup.ShanghaiVille, Militia.Controller);
                                        UnitA.nomUsage = "redarmy";
                                        UnitA.manpower = 0;
                                        UnitA.qualite = Militia.qualite;
                                        UnitA.moral = Militia.moral;
                                        CommanderA = Militia.Controller;
                                    }

                                    if (Militia.Controller == CommanderA)
                                    {
                                        UnitA.manpower += Militia.manpower;
                                        UnitA.guns += Militia.guns;
                                        UnitA.mitrailleuses += Militia.mitrailleuses;
                                        UnitA.artillerie += Militia.artillerie;
                                        UnitA.automitrailleuse += Militia.automitrailleuse;
                                        // Manpower is added before the averages are taken: with
                                        // UnitA at 100 men and morale 60 and a militia of 50 at
                                        // morale 40, manpower becomes 150, then morale =
                                        // floor((150*60 + 50*40) / 200) = 55.
                                        UnitA.moral = (int)Mathf.Floor((UnitA.manpower * UnitA.moral + Militia.manpower * Militia.moral) / (UnitA.manpower + Militia.manpower));
                                        UnitA.qualite = (int)Mathf.Floor((UnitA.manpower * UnitA.qualite + Militia.manpower * Militia.qualite) / (UnitA.manpower + Militia.manpower));
                                        UnitA.entrainement = (int)Mathf.Floor((UnitA.manpower * UnitA.entrainement + Militia.manpower * Militia.entrainement) / (UnitA.manpower + Militia.manpower));
                                        // The merged militia keeps 25 manpower and no controller,
                                        // so the Controller test above keeps it out of any later
                                        // merge.
                                        Militia.manpower = 25;
                                        Militia.Controller = null;
                                    }

                                }
                            }
                        }
                        SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
                    }
                }

                // Same merge for a GMD victory, spawning a merchant corps instead of a picket; the
                // averaging and the 25-manpower remainder work as in the Communist case.
                if (ShanghaiUprisingFaction == GMD)
                {
                    if (SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit == null || SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit == null)
                    {
                        PnjManager CommanderA = null;
                        UniteCombattante UnitA = null;
                        foreach (UniteCombattante Militia in ShanghaiMilitias)
                        {
                            if (Militia.Controller != null)
                            {
                                if (Militia.manpower > 0 && Militia.Controller.faction == GMD)
                                {
                                    if (UnitA == null)
                                    {
                                        UnitA = SpawnUnitsManager.manager.SpawnMerchantCorps(SetUpAssociations.setup.ShanghaiVille, Militia.Controller);
                                        UnitA.nomUsage = "civliclothesdetachment";
                                        UnitA.manpower = 0;
                                        UnitA.qualite = Militia.qualite;
                                        UnitA.moral = Militia.moral;
                                        CommanderA = Militia.Controller;
                                    }

                                    if (Militia.Controller == CommanderA)
                                    {
                                        UnitA.manpower += Militia.manpower;
                                        UnitA.guns += Militia.guns;
                                        UnitA.mitrailleuses += Militia.mitrailleuses;
                                        UnitA.artillerie += Militia.artillerie;
                                        UnitA.automitrailleuse += Militia.automitrailleuse;
                                        UnitA.moral = (int)Mathf.Floor((UnitA.manpower * UnitA.moral + Militia.manpower * Militia.moral) / (UnitA.manpower + Militia.manpower));
                                        UnitA.qualite = (int)Mathf.Floor((UnitA.manpower * UnitA.qualite + Militia.manpower * Militia.qualite) / (UnitA.manpower + Militia.manpower));
                                        UnitA.entrainement = (int)Mathf.Floor((UnitA.manpower * UnitA.entrainement + Militia.manpower * Militia.entrainement) / (UnitA.manpower + Militia.manpower));
                                        Militia.manpower = 25;
                                        Militia.Controller = null;
                                    }

                                }
                            }
                        }
                        SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
                    }
                }
            }

            // Ownership changes only now, after the penalties above have been applied to the
            // previous owner.
            Shanghai.owner = ShanghaiUprisingFaction;

            // A victory during a concession invasion also calls ChangeRelAllPCC or ChangeRelAllKMT
            // with 50, depending on which faction led; other leaders get neither call.
            if (Shanghai.InvasionConessionsEnCours)
            {
                if (ShanghaiUprisingFaction == Communists)
                {
                    Shanghai.ChangeRelAllPCC(50);
                }
                else
                {
                    if(ShanghaiUprisingFaction == GMD)
                    {
                        Shanghai.ChangeRelAllKMT(50);
                    }
                }

            }

            // Every character loses the ShanghaiGarrisonCommander job, and its holder's influence
            // is zeroed first. Uprising-faction characters located in Shanghai then gain 300
            // influence during a concession invasion or 100 otherwise; other characters allied
            // with the uprising gain 75 or 50. A garrison commander of the uprising faction in
            // Shanghai therefore ends on 300 or 100.
            foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
            {
                if (Personnage.TestSiJob("ShanghaiGarrisonCommander")) { Personnage.Influence = 0; }
                Personnage.TitlesAndJobs.Remove("ShanghaiGarrisonCommander");

                if (Personnage.faction == ShanghaiUprisingFaction && Personnage.Localisation == Shanghai)
                {
                    if (Shanghai.InvasionConessionsEnCours)
                    {
                        Personnage.Influence += 300;
                    }
                    else
                    {
                        Personnage.Influence += 100;
                    }

                }
                else
                {
                    // A character whose faction is null is skipped here.
                    if (Personnage.faction != null && Personnage.faction.CheckAlliance(ShanghaiUprisingFaction))
                    {
                        if (Shanghai.InvasionConessionsEnCours)
                        {
                            Personnage.Influence += 75;
                        }
                        else
                        {
                            Personnage.Influence += 50;
                        }

                    }
                }

            }

            // The police and station setup for the new owner goes to all clients through an RPC
            // when online, or runs directly offline.
            if (PhotonNetwork.IsConnected)
            {
                base.photonView.RPC("ShanghaiSetActionsAterOwnerChange", RpcTarget.All);
            }
            else
            {
                ShanghaiSetActionsAterOwnerChange();
            }

        }
        else
        {
            // Failure branch: uprising-faction characters in Shanghai lose all influence and half
            // their partisans, rounded down, so 7 partisans become 3.
            foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
            {

                if (Personnage.faction == ShanghaiUprisingFaction && Personnage.Localisation == Shanghai)
                {
                    Personnage.Influence = 0;
                    Personnage.Partisans = (int)Mathf.Floor(Personnage.Partisans * 0.5f);
                }
            }

            // Shanghai associations whose highest relation with the uprising faction is 75 or more
            // lose 10 vitalite; a result below 0 is set to 1, so 5 becomes 1 while 10 becomes 0.
            foreach (AssociationManager Association in ListManager.manager.GetListAssociations())
            {

                if (Association.localization == Shanghai && Association.GetFactionMaxRelation(ShanghaiUprisingFaction) >= 75)
                {
                    Association.vitalite -= 10;
                    if (Association.vitalite < 0)
                    {
                        Association.vitalite = 1;
                    }

                }
            }

            // A GMD player whose GMD uprising fails in a GMD-owned city loses the city to the
            // Communists; the owner-change setup and the garrison job removal follow as in the
            // victory branch, without influence gains.
            if (Shanghai.owner == GMD && ShanghaiUprisingFaction == GMD && GameSetUp.setup.PJ.faction == GMD)
            {
                PreparerDialogue("DefaiteGMDMassacreShanghai");
                Shanghai.owner = Communists;
                if (PhotonNetwork.IsConnected)
                {
                    base.photonView.RPC("ShanghaiSetActionsAterOwnerChange", RpcTarget.All);
                }
                else
                {
                    ShanghaiSetActionsAterOwnerChange();
                }

                foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
                {
                    if (Personnage.TestSiJob("ShanghaiGarrisonCommander")) { Personnage.Influence = 0; }
                    Personnage.TitlesAndJobs.Remove("ShanghaiGarrisonCommander");
                }
                Debug.Log("Victory Case N");
            }
            else
            {
                // A player who owns the city and beat another faction's uprising gets the
                // crushed-uprising dialogue; a non-Communist owner also receives
                // MassacreCommunistes as TemporaryAction1 on every factory, district or CPPunion
                // association of the city.
                if (Shanghai.owner == GameSetUp.setup.PJ.faction && ShanghaiUprisingFaction != Shanghai.owner)
                {
                    PreparerDialogue("InsurrectionShanghaiContree");
                    if (GameSetUp.setup.PJ.faction != Communists && Shanghai.owner == GameSetUp.setup.PJ.faction)
                    {
                        foreach (AssociationManager Association in Shanghai.listAssocs)
                        {
                            if (Association.factory || Association.district || Association.CPPunion)
                            {
                                Association.TemporaryAction1 = SetUpAssociations.setup.MassacreCommunistes;
                            }
                        }
                    }
                    Debug.Log("Victory Case K");
                }
                else
                {
                    // A Communist player facing a failed GMD uprising against a GMD owner gets the
                    // Communist win dialogue and the massacre flag; ownership stays the same, but
                    // the owner-change setup and the garrison job removal still run.
                    if (Shanghai.owner == GMD && ShanghaiUprisingFaction == GMD && GameSetUp.setup.PJ.faction == Communists)
                    {
                        PreparerDialogue("VictoireCCPMassacreShanghai");
                        VictoryManager.manager.ShanghaiCCPWinMassacre = true;
                        if (PhotonNetwork.IsConnected)
                        {
                            base.photonView.RPC("ShanghaiSetActionsAterOwnerChange", RpcTarget.All);
                        }
                        else
                        {
                            ShanghaiSetActionsAterOwnerChange();
                        }

                        foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
                        {
                            if (Personnage.TestSiJob("ShanghaiGarrisonCommander")) { Personnage.Influence = 0; }
                            Personnage.TitlesAndJobs.Remove("ShanghaiGarrisonCommander");
                        }
                        Debug.Log("Victory Case L");
                    }
                    else
                    {
                        // The remaining failures pick the insurgent-side dialogue when the player
                        // leads or is allied with the uprising, and the plain one otherwise or
                        // when no uprising faction is set.
                        if (ShanghaiUprisingFaction != null)
                        {
                            if (GameSetUp.setup.PJ.faction == ShanghaiUprisingFaction || ShanghaiUprisingFaction.CheckAlliance(GameSetUp.setup.PJ.faction))
                            {
                                
                                PreparerDialogue("InsurrectionShanghaiContreeInsurgents");
                                Debug.Log("Victory Case M");
                            }
                            else
                            {
                                PreparerDialogue("InsurrectionShanghaiContree");
                                Debug.Log("Victory Case N");
                            }

                        }
                        else
                        {
                            PreparerDialogue("InsurrectionShanghaiContree");
                            Debug.Log("Victory Case N");
                        }                        
                    }                    
                }
                
            }

        }

        // Whatever the outcome, characters located in Shanghai whose faction is allied with the
        // current owner (the new one after a victory) are freed if they are arrested, still in
        // play and alive.
        foreach (PnjManager Social in listmanager.GetListPersos())
        {
            if (Social.Localisation == Shanghai && Social.faction != null)
            {
                if (Social.faction.CheckAlliance(Shanghai.owner) && !Social.HorsJeu && !Social.isDead && Social.Arrested)
                {
                    Social.Arrested = false;
                }
            }
        }


        SoundManager.manager.PlayBO();


        // The uprising state is cleared last because the steps above read ShanghaiUprisingFaction;
        // a new uprising needs SetShanghaiUprisingFaction again.
        ShanghaiUprisingFaction = null;
        Shanghai.InvasionConessionsEnCours = false;
        reclaimShanghaiConcessions = false;
        ShanghaiConclude.SetActive(false);
        ShanghaiSurrender.SetActive(false);
        NavigationManager.manager.TurnOffAllTooltips();
    }

    /// <summary>
    /// Applied after Shanghai changes hands: the police units lose their controllers, the three
    /// police HQs and the arsenal are put in shambles, and the stations are then configured for a
    /// Communist or GMD player according to whether that faction now owns the city. Players of any
    /// other faction get only the first two steps.
    /// </summary>
    [PunRPC]
    public void ShanghaiSetActionsAterOwnerChange()
    {
        SetUpAssociations.setup.ThugsPoliceNandao.Controller = null;
        SetUpAssociations.setup.ThugsPoliceZhabei.Controller = null;
        SetUpAssociations.setup.ThugsPolicePudong.Controller = null;

        SetUpAssociations.setup.PoliceShanghaiWusong.Controller = null;
        SetUpAssociations.setup.PoliceArsenal.Controller = null;
        SetUpAssociations.setup.PolicePudong.Controller = null;
        SetUpAssociations.setup.PoliceZhabei.Controller = null;


        // These buildings are put in shambles for every player, before the faction-specific
        // station setup.
        SetUpAssociations.setup.PudongPoliceHQ.InShamble = true;
        SetUpAssociations.setup.ZhabeiPoliceHQ.InShamble = true;
        SetUpAssociations.setup.ShanghaiWusongPoliceHQ.InShamble = true;
        SetUpAssociations.setup.ArsenalJiangnan.InShamble = true;

        if (GameSetUp.setup.PJ.faction == Communists)
        {
            if (Shanghai.owner == Communists)
            {
                SetUpAssociations.setup.SetPCCShanghaiControlledPoliceStation(SetUpAssociations.setup.PudongPoliceHQ);
                SetUpAssociations.setup.SetPCCShanghaiControlledPoliceStation(SetUpAssociations.setup.ZhabeiPoliceHQ);
                SetUpAssociations.setup.SetPCCShanghaiControlledPoliceStation(SetUpAssociations.setup.ShanghaiWusongPoliceHQ);

            }
            else
            {
                SetUpAssociations.setup.SetPCCShanghaiPoliceStation(SetUpAssociations.setup.PudongPoliceHQ);
                SetUpAssociations.setup.SetPCCShanghaiPoliceStation(SetUpAssociations.setup.ZhabeiPoliceHQ);
                SetUpAssociations.setup.SetPCCShanghaiPoliceStation(SetUpAssociations.setup.ShanghaiWusongPoliceHQ);
            }


        }
        if (GameSetUp.setup.PJ.faction == GMD)
        {
            if (Shanghai.owner == GMD)
            {
                SetUpAssociations.setup.SetGMDShanghaiControlledPoliceStations(SetUpAssociations.setup.PudongPoliceHQ);
                SetUpAssociations.setup.SetGMDShanghaiControlledPoliceStations(SetUpAssociations.setup.ZhabeiPoliceHQ);
                SetUpAssociations.setup.SetGMDShanghaiControlledPoliceStations(SetUpAssociations.setup.ShanghaiWusongPoliceHQ);
            }
            else
            {
                SetUpAssociations.setup.SetGMDShanghaiPoliceStation(SetUpAssociations.setup.PudongPoliceHQ);
                SetUpAssociations.setup.SetGMDShanghaiPoliceStation(SetUpAssociations.setup.ZhabeiPoliceHQ);
                SetUpAssociations.setup.SetGMDShanghaiPoliceStation(SetUpAssociations.setup.ShanghaiWusongPoliceHQ);

            }


        }
    }


    /// <summary>
    /// Canton counterpart. If the player owns Canton, every association in its list is put in
    /// shambles. A Communist player gets stations and uprising actions set by whether Communists
    /// own the city; any other player faction gets the garrison-inspection setup with GMD districts
    /// when it owns Canton, and the scouting setup with warlord districts otherwise.
    /// </summary>
    [PunRPC]
    public void CantonSetActionsAterOwnerChange()
    {
        if (Canton.owner == GameSetUp.setup.PJ.faction)
        {
            foreach (AssociationManager Association in Canton.listAssocs)
            {
                Association.InShamble = true;
            }
        }

        if (GameSetUp.setup.PJ.faction == Communists)
        {
            // A Communist-owned Canton drops the uprising action from the committee and hides the
            // committee, ammo dump and small arsenal buttons.
            if (Canton.owner == Communists)
            {
                SetUpAssociations.setup.SetPCCShanghaiControlledPoliceStation(SetUpAssociations.setup.CantonPoliceStation);
                SetUpAssociations.setup.SetPCCShanghaiControlledPoliceStation(SetUpAssociations.setup.CantonBundPoliceStation);
                SetUpAssociations.setup.GuangdongCCPCommittee.UnsetSpecificAction(SetUpAssociations.setup.CantonUprising);
                SetUpAssociations.setup.GuangdongCCPCommittee.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);
                SetUpAssociations.setup.CantonAmmoDump.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);
                SetUpAssociations.setup.CantonSmallArsenal.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);
            }
            else
            {
                // Otherwise the uprising action is put back in the committee's bonus slot 11, and
                // both depots are shown with scouting, weapons and propaganda actions.
                SetUpAssociations.setup.SetPCCShanghaiPoliceStation(SetUpAssociations.setup.CantonPoliceStation);
                SetUpAssociations.setup.SetPCCShanghaiPoliceStation(SetUpAssociations.setup.CantonBundPoliceStation);
                
                SetUpAssociations.setup.GuangdongCCPCommittee.ActionBonus11 = SetUpAssociations.setup.CantonUprising;
                SetUpAssociations.setup.CantonAmmoDump.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
                SetUpAssociations.setup.CantonSmallArsenal.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);

                SetUpAssociations.setup.CantonAmmoDump.Action0 = SetUpAssociations.setup.ScoutPlace;
                SetUpAssociations.setup.CantonAmmoDump.Action1 = SetUpAssociations.setup.CorrompreArme;
                SetUpAssociations.setup.CantonAmmoDump.Action2 = SetUpAssociations.setup.InformantsArsenal;
                SetUpAssociations.setup.CantonAmmoDump.ActionBonus3 = SetUpAssociations.setup.PoliticalPropaganda;
                SetUpAssociations.setup.CantonAmmoDump.ActionBonus3 = SetUpAssociations.setup.StealRifles;

                SetUpAssociations.setup.CantonAmmoDump.descriptionseuils = "ArsenalJiangnanSeuils";

                SetUpAssociations.setup.CantonSmallArsenal.Action0 = SetUpAssociations.setup.ScoutPlace;
                SetUpAssociations.setup.CantonSmallArsenal.Action1 = SetUpAssociations.setup.CorrompreArme;
                SetUpAssociations.setup.CantonSmallArsenal.Action2 = SetUpAssociations.setup.InformantsArsenal;
                SetUpAssociations.setup.CantonSmallArsenal.ActionBonus3 = SetUpAssociations.setup.PoliticalPropaganda;
                SetUpAssociations.setup.CantonSmallArsenal.ActionBonus3 = SetUpAssociations.setup.StealRifles;

                SetUpAssociations.setup.CantonSmallArsenal.descriptionseuils = "ArsenalJiangnanSeuils";
            }


        }
        else
        {
            if (Canton.owner == GameSetUp.setup.PJ.faction)
            {
                SetUpAssociations.setup.SetGMDShanghaiControlledPoliceStations(SetUpAssociations.setup.CantonPoliceStation);
                SetUpAssociations.setup.SetGMDShanghaiControlledPoliceStations(SetUpAssociations.setup.CantonBundPoliceStation);

                // ResetAllActions clears each depot before the inspection, sanction and sacking
                // actions are assigned.
                SetUpAssociations.setup.CantonAmmoDump.ResetAllActions();

                SetUpAssociations.setup.CantonAmmoDump.Action0 = SetUpAssociations.setup.InspectGarrison;
                SetUpAssociations.setup.CantonAmmoDump.Action1 = SetUpAssociations.setup.InspectGarrison;

                SetUpAssociations.setup.CantonAmmoDump.ActionBonus3 = SetUpAssociations.setup.SanctionsGarrison;
                SetUpAssociations.setup.CantonAmmoDump.ActionBonus5 = SetUpAssociations.setup.SackGarrisonCommander;

                SetUpAssociations.setup.CantonAmmoDump.descriptionseuils = "ArsenalJiangnanWarlordsSeuils";

                SetUpAssociations.setup.CantonSmallArsenal.ResetAllActions();

                SetUpAssociations.setup.CantonSmallArsenal.Action0 = SetUpAssociations.setup.InspectGarrison;
                SetUpAssociations.setup.CantonSmallArsenal.Action1 = SetUpAssociations.setup.InspectGarrison;

                SetUpAssociations.setup.CantonSmallArsenal.ActionBonus3 = SetUpAssociations.setup.SanctionsGarrison;
                SetUpAssociations.setup.CantonSmallArsenal.ActionBonus5 = SetUpAssociations.setup.SackGarrisonCommander;

                SetUpAssociations.setup.CantonSmallArsenal.descriptionseuils = "ArsenalJiangnanWarlordsSeuils";
                
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.WongshaDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonBundDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonHonanDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonNewCityDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonOldCityDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonXiguanDistrict);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonMainGare);
                SetUpAssociations.setup.SetGMDCantonDistrict(SetUpAssociations.setup.CantonHankowGare);
                
            }
            else
            {
                // When another faction holds Canton, the stations take the non-owner GMD setup,
                // the depots the scouting setup with ZhabeiPoliceHQSeuils thresholds, and the
                // districts the warlord setup.
                SetUpAssociations.setup.SetGMDShanghaiPoliceStation(SetUpAssociations.setup.CantonPoliceStation);
                SetUpAssociations.setup.SetGMDShanghaiPoliceStation(SetUpAssociations.setup.CantonBundPoliceStation);

                SetUpAssociations.setup.CantonAmmoDump.ResetAllActions();

                SetUpAssociations.setup.CantonAmmoDump.Action0 = SetUpAssociations.setup.ScoutPlace;
                SetUpAssociations.setup.CantonAmmoDump.Action1 = SetUpAssociations.setup.CorrompreArme;
                SetUpAssociations.setup.CantonAmmoDump.ActionBonus3 = SetUpAssociations.setup.PoliticalPropaganda;

                SetUpAssociations.setup.CantonAmmoDump.descriptionseuils = "ZhabeiPoliceHQSeuils";

                SetUpAssociations.setup.CantonSmallArsenal.ResetAllActions();

                SetUpAssociations.setup.CantonSmallArsenal.Action0 = SetUpAssociations.setup.ScoutPlace;
                SetUpAssociations.setup.CantonSmallArsenal.Action1 = SetUpAssociations.setup.CorrompreArme;
                SetUpAssociations.setup.CantonSmallArsenal.ActionBonus3 = SetUpAssociations.setup.PoliticalPropaganda;

                SetUpAssociations.setup.CantonSmallArsenal.descriptionseuils = "ZhabeiPoliceHQSeuils";

                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.WongshaDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonBundDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonHonanDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonNewCityDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonOldCityDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonXiguanDistrict);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonMainGare);
                SetUpAssociations.setup.SetWarlordCantonDistrict(SetUpAssociations.setup.CantonHankowGare);
            }

        }
    }

    /// <summary>
    /// Canton counterpart of EndShanghaiUprising, with the same order of steps but fewer cases: one
    /// concession zone, two mobs, two victory dialogues, no concession-invasion handling, and only
    /// the Communist militia merge.
    /// </summary>
    [PunRPC]
    public void EndCantonUprising(bool victorious = false)
    {
        // This tests Guangdong's playability, as the handover below does.
        if (SetUpAssociations.setup.Guangdong.playable)
        {
            SetUpAssociations.setup.Canton.UnsetGarrisons();
            SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
            BtnChina.SetActive(true);
            BtnChina.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        NextTurnResolve.nextTurn.btnNextTurn.interactable = true;
        // Zeroing ZONE_Shameen is what Update tests, so checkCantonOutcome stops being called from
        // the next frame.
        SetUpAssociations.setup.ZONE_Shameen.transform.localScale = new Vector3(0f, 0f, 1f);

        foreach (GameObject UnitOnMap in GameObject.FindGameObjectsWithTag("UnitOnMap"))
        {
            if (UnitOnMap.GetComponent<PionUniteVille>())
            {
                if (UnitOnMap.GetComponent<PionUniteVille>().unite.province == Canton || UnitOnMap.GetComponent<PionUniteVille>().unite.provinceSpots == SetUpAssociations.setup.Guangzhou)
                {
                    if (victorious && UnitOnMap.GetComponent<PionUniteVille>().unite.Controller != null)
                    {
                        if (UnitOnMap.GetComponent<PionUniteVille>().unite.Controller.faction == Canton.owner && !UnitOnMap.GetComponent<PionUniteVille>().unite.TemporaryUnit) { UnitOnMap.GetComponent<PionUniteVille>().unite.province = null; }
                    }
                    
                    // The piece's routines are stopped and the unit's moving flag and piece
                    // reference cleared before its parent object is destroyed.
                    UnitOnMap.GetComponent<PionUniteVille>().StopAllRoutines();
                    UnitOnMap.GetComponent<PionUniteVille>().unite.moving = false;
                    UnitOnMap.GetComponent<PionUniteVille>().unite.pionInsurrection = null;
                    Destroy(UnitOnMap.gameObject.transform.parent.gameObject);

                    
                }
            }
            if (UnitOnMap.GetComponent<GunboatOnCityMap>())
            {
                if (UnitOnMap.GetComponent<GunboatOnCityMap>().province == Canton) { UnitOnMap.SetActive(false); }
            }
        }

        // Both Canton mobs go back to empty, unarmed mobs under Crowdleaders with picket mode off.
        SetUpAssociations.setup.CantonUprisingMob.manpower = 0;
        SetUpAssociations.setup.CantonUprisingMob.guns = 0;
        SetUpAssociations.setup.CantonUprisingMob.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.CantonUprisingMob.Mob = true;
        SetUpAssociations.setup.CantonUprisingMob.Picket = false;

        SetUpAssociations.setup.CantonUprisingMobB.manpower = 0;
        SetUpAssociations.setup.CantonUprisingMobB.guns = 0;
        SetUpAssociations.setup.CantonUprisingMobB.Controller = SetUpAssociations.setup.Crowdleaders;
        SetUpAssociations.setup.CantonUprisingMobB.Mob = true;
        SetUpAssociations.setup.CantonUprisingMobB.Picket = false;

        CantonSurrender.SetActive(false);

        // Spots come from Canton.listUprisingSpots; null sprites, images and icons are skipped as
        // in Shanghai.
        foreach (UprisingMapSpot Spot in Canton.listUprisingSpots)
        {
            if(Spot.emptysprite != null && Spot.SpotImage != null) { Spot.SpotImage.sprite = Spot.emptysprite; }
            if (Spot.IconeMove != null) { Spot.IconeMove.SetActive(false); }
            if (Spot.IconeAttack != null) { Spot.IconeAttack.SetActive(false); }
            if (Spot.IconeFerry != null) { Spot.IconeFerry.SetActive(false); }
        }

        // The committee button is shown only when the player faction's nom matches the Communist
        // faction string.
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste")
        {
            SetUpAssociations.setup.GuangdongCCPCommittee.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        }

        SetUpAssociations.setup.WongshaDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonBundDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonHonanDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonNewCityDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonOldCityDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonXiguanDistrict.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);
        SetUpAssociations.setup.CantonGunboats.OnMapBtn.transform.localScale = new Vector3(.5f, .5f, 1f);

        // Victory: same success flag and 15-point relation penalty as for Shanghai, applied to the
        // outgoing Canton owner before Canton.owner changes.
        if (victorious)
        {
            if (GameSetUp.setup.PJ.faction == Communists && CantonUprisingFaction == Communists)
            {
                VictoryManager.manager.CantonUprisingSuccess = true;
            }

            Canton.owner.relationsFaction[ActionsManager.manager.UK] = Mathf.Clamp(Canton.owner.relationsFaction[ActionsManager.manager.UK] - 15, -100, 100);
            Canton.owner.relationsFaction[ActionsManager.manager.France] = Mathf.Clamp(Canton.owner.relationsFaction[ActionsManager.manager.France] - 15, -100, 100);
            Canton.owner.relationsFaction[ActionsManager.manager.Japan] = Mathf.Clamp(Canton.owner.relationsFaction[ActionsManager.manager.Japan] - 15, -100, 100);

            // Only two dialogues here: one for a player who owned the city, and a neutral one for
            // every other player, rebels included.
            if (Canton.owner == GameSetUp.setup.PJ.faction)
            {
                PreparerDialogue("DefaiteOwnerInsurrectionCanton");
                Debug.Log("Victory Case A");
            }
            else
            {
                PreparerDialogue("VictoireInsurrectionCantonNeutre");
                Debug.Log("Victory Case J");
            }

            // The handover, the retreat-or-wipe of non-allied token armies and the Communist
            // militia merge mirror the Shanghai code, applied to the Guangzhou city.
            if (SetUpAssociations.setup.Guangdong.playable)
            {
                SetUpAssociations.setup.Guangzhou.owner = CantonUprisingFaction;
                SetUpAssociations.setup.Guangzhou.TaxeCollector = null;
                SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
                SetUpAssociations.setup.Guangzhou.AddRapport(I18n.DisplayText("CantonChangedHands"));

                if (SetUpAssociations.setup.Guangzhou.Armee1Token.unit != null)
                {
                    if (!SetUpAssociations.setup.Guangzhou.Armee1Token.unit.faction.CheckAlliance(CantonUprisingFaction))
                    {
                        if (!ActionsManager.manager.Retreat(SetUpAssociations.setup.Guangzhou.Armee1Token.unit))
                        {
                            SetUpAssociations.setup.Guangzhou.Armee1Token.unit.manpower = 0;
                        }

                    }
                }

                if (SetUpAssociations.setup.Guangzhou.Armee2Token.unit != null)
                {
                    if (!SetUpAssociations.setup.Guangzhou.Armee2Token.unit.faction.CheckAlliance(CantonUprisingFaction))
                    {
                        if (!ActionsManager.manager.Retreat(SetUpAssociations.setup.Guangzhou.Armee2Token.unit))
                        {
                            SetUpAssociations.setup.Guangzhou.Armee2Token.unit.manpower = 0;
                        }

                    }
                }


                SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
                if (CantonUprisingFaction == Communists)
                {
                    if (SetUpAssociations.setup.Guangzhou.Armee1Token.unit == null || SetUpAssociations.setup.Guangzhou.Armee2Token.unit == null)
                    {
                        PnjManager CommanderA = null;
                        UniteCombattante UnitA = null;
                        foreach (UniteCombattante Militia in CantonMilitias)
                        {
                            if (Militia.Controller != null)
                            {
                                if (Militia.manpower > 0 && Militia.Controller.faction == Communists)
                                {
                                    if (UnitA == null)
                                    {
                                        UnitA = SpawnUnitsManager.manager.SpawnPicket(SetUpAssociations.setup.Guangzhou, Militia.Controller);
                                        UnitA.nomUsage = "redarmy";
                                        UnitA.manpower = 0;
                                        UnitA.qualite = Militia.qualite;
                                        UnitA.moral = Militia.moral;
                                        CommanderA = Militia.Controller;
                                    }

                                    if (Militia.Controller == CommanderA)
                                    {
                                        UnitA.manpower += Militia.manpower;
                                        UnitA.guns += Militia.guns;
                                        UnitA.mitrailleuses += Militia.mitrailleuses;
                                        UnitA.artillerie += Militia.artillerie;
                                        UnitA.automitrailleuse += Militia.automitrailleuse;
                                        UnitA.moral = (int)Mathf.Floor((UnitA.manpower * UnitA.moral + Militia.manpower * Militia.moral) / (UnitA.manpower + Militia.manpower));
                                        UnitA.qualite = (int)Mathf.Floor((UnitA.manpower * UnitA.qualite + Militia.manpower * Militia.qualite) / (UnitA.manpower + Militia.manpower));
                                        UnitA.entrainement = (int)Mathf.Floor((UnitA.manpower * UnitA.entrainement + Militia.manpower * Militia.entrainement) / (UnitA.manpower + Militia.manpower));
                                        Militia.manpower = 25;
                                        Militia.Controller = null;
                                    }
                                    
                                }
                            }
                        }
                        SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
                    }
                }

                

            }

            // After the owner changes, influence gains are a flat 100 for uprising-faction
            // characters in Canton and 50 for other allies, with no invasion bonus and no job
            // removal.
            Canton.owner = CantonUprisingFaction;

            foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
            {
                if (Personnage.faction == CantonUprisingFaction && Personnage.Localisation == Canton)
                {
                    Personnage.Influence += 100;
                }
                else
                {
                    if (Personnage.faction != null && Personnage.faction.CheckAlliance(CantonUprisingFaction))
                    {
                        Personnage.Influence += 50;
                    }
                }

            }
            if (PhotonNetwork.IsConnected)
            {
                base.photonView.RPC("CantonSetActionsAterOwnerChange", RpcTarget.All);
            }
            else
            {
                CantonSetActionsAterOwnerChange();
            }
        }
        else
        {
            // Failure: as in Shanghai, uprising-faction characters in Canton lose all influence
            // and half their partisans.
            foreach (PnjManager Personnage in ListManager.manager.GetListPersos())
            {

                if (Personnage.faction == CantonUprisingFaction && Personnage.Localisation == Canton)
                {
                    Personnage.Influence = 0;
                    Personnage.Partisans = (int)Mathf.Floor(Personnage.Partisans * 0.5f);
                }
            }

            // Only associations listed on Canton are checked; those whose highest relation with
            // the uprising faction is 75 or more lose 10 vitalite, set to 1 when it drops below 0,
            // and are also put in shambles.
            foreach (AssociationManager Association in Canton.listAssocs)
            {
                if (Association.GetFactionMaxRelation(CantonUprisingFaction) >= 75)
                {
                    Association.vitalite -= 10;
                    Association.InShamble = true;
                    if (Association.vitalite < 0)
                    {
                        Association.vitalite = 1;
                    }

                }
            }
            

            // Dialogue choice follows the Shanghai failure cases without the GMD-specific
            // branches, including the MassacreCommunistes action for a non-Communist owning
            // player.
            if (Canton.owner == GameSetUp.setup.PJ.faction && CantonUprisingFaction != Canton.owner)
            {
                PreparerDialogue("InsurrectionCantonContree");
                if (GameSetUp.setup.PJ.faction != Communists && Canton.owner == GameSetUp.setup.PJ.faction)
                {
                    foreach (AssociationManager Association in Canton.listAssocs)
                    {
                        if (Association.factory || Association.district || Association.CPPunion)
                        {
                            Association.TemporaryAction1 = SetUpAssociations.setup.MassacreCommunistes;
                        }
                    }
                }
                Debug.Log("Victory Case K");
            }
            else
            {
                if (CantonUprisingFaction != null)
                {
                    if (GameSetUp.setup.PJ.faction == CantonUprisingFaction || CantonUprisingFaction.CheckAlliance(GameSetUp.setup.PJ.faction))
                    {
                        PreparerDialogue("InsurrectionCantonContreeInsurgents");
                        Debug.Log("Victory Case M");
                    }
                    else
                    {
                        PreparerDialogue("InsurrectionCantonContree");
                        Debug.Log("Victory Case N");
                    }

                }
                else
                {
                    PreparerDialogue("InsurrectionCantonContree");
                    Debug.Log("Victory Case N");
                }
            }



        }


        // Arrest release as for Shanghai, checked against the current Canton owner.
        foreach (PnjManager Social in listmanager.GetListPersos())
        {
            if (Social.Localisation == Canton && Social.faction != null)
            {
                if (Social.faction.CheckAlliance(Canton.owner) && !Social.HorsJeu && !Social.isDead && Social.Arrested)
                {
                    Social.Arrested = false;
                }
            }
        }

        SoundManager.manager.PlayBO();

        // The uprising faction is cleared last so every step above can read it; Canton has no
        // concession or reclaim flag to reset.
        CantonUprisingFaction = null;
        CantonConclude.SetActive(false);
        CantonSurrender.SetActive(false);
        NavigationManager.manager.TurnOffAllTooltips();
    }

    /// <summary>
    /// Takes the faction's GameObject name so the call can be sent as a Photon RPC argument, and
    /// each client resolves its own FactionManager. An unknown name, or an object without
    /// FactionManager, leaves the current value unchanged.
    /// </summary>
    [PunRPC]
    public void SetShanghaiUprisingFaction(string nomfaction)
    {
        if (!(GameObject.Find(nomfaction) == null))
        {
            if (!(GameObject.Find(nomfaction).GetComponent<FactionManager>() == null))
            {
                ShanghaiUprisingFaction = GameObject.Find(nomfaction).GetComponent<FactionManager>();
            }
        }
    }

    /// <summary>
    /// Canton counterpart, with the same lookup by name and the same no-change rule when the lookup
    /// fails.
    /// </summary>
    [PunRPC]
    public void SetCantonUprisingFaction(string nomfaction)
    {
        if (!(GameObject.Find(nomfaction) == null))
        {
            if (!(GameObject.Find(nomfaction).GetComponent<FactionManager>() == null))
            {
                CantonUprisingFaction = GameObject.Find(nomfaction).GetComponent<FactionManager>();
            }
        }
    }

    /// <summary>
    /// Queues a dialogue key and asks DialoguesManager to check for a new dialogue; several calls
    /// during one end queue several dialogues in call order.
    /// </summary>
    private void PreparerDialogue(string dialogue)
    {
        DialoguesManager.manager.ListDialogues.Add(dialogue);
        DialoguesManager.manager.verifierSiNouveauDialogue();
    }

    /// <summary>
    /// Runs the outcome checks every frame, but only offline or on the master client, so one
    /// machine decides each end and broadcasts it. A concession zone with positive x scale marks an
    /// ongoing uprising, and the End methods set it to zero, which stops the checks. Both cities
    /// can be checked in the same frame.
    /// </summary>
    private void Update()
    {
        if (!PhotonNetwork.IsConnected || (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient))
        {
            if (SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0f)
            {
                checkShanghaiOutcome();
            }

            if (SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0f)
            {
                checkCantonOutcome();
            }
        }
    }
}
