/*
 * A map token for one combat unit on an uprising city map. It swaps sprites by camera zoom and
 * builds the tooltip text. When clicked it shows a coloured selection ring and action buttons.
 * Through 2D collisions it either pools guns with friendly units or starts combat. Three coroutine
 * loops (crowd, garrison, armored train) drive units whose subfaction no human plays. They run on
 * the master client when online, or locally when offline, and hand movement off through the unit's
 * moving and destination fields. Start must run SetUnit first, so unite, AttackMethode and
 * ShellMethode need to be assigned before the object starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;
using System.Linq;

public class PionUniteVille : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// The game-side unit this token displays and acts on; almost every method reads or writes its
    /// flags, counts and spot.
    /// </summary>
    public UniteCombattante unite;
    public ArmyPanel armypanel;

    [Space(5)]
    public SpriteRenderer ImgPion;
    public Sprite imgZoomed;
    public Sprite imgZoomedOut;

    [Space(5)]
    public GameObject selected;
    public SpriteRenderer selectedSR;
    public Sprite GreenSelected;
    public Sprite YellowSelected;
    public Sprite RedSelected;
    public GameObject onTheMove;

    [Space(5)]
    public GameObject Action1;
    public GameObject ActionBarricader;
    public GameObject ActionFortifier;
    public GameObject ActionDisband;
    public GameObject ActionTakeRifles;
    public GameObject ActionTakeControl;

    [Space(3)]
    public GameObject AttackAction;
    /// <summary>
    /// SetUnit makes this token's own unit the target of this attack component; RefreshActions on
    /// an attacking pion later fills in which unit attacks.
    /// </summary>
    public AttackOnCityMap AttackMethode;

    [Space(3)]    
    public GameObject ShellAction;
    /// <summary>
    /// SetUnit makes this token's own unit the target of this bombard component; an armored train's
    /// RefreshActions sets the shelling unit.
    /// </summary>
    public BombardOnCityMap ShellMethode;

    [Space(5)]
    public GameObject Working;
    public GameObject Gunflash;
    public Blink blink;

    [Space(5)]
    public IEnumerator coroutine;
    /// <summary>
    /// When true, each AI loop ends at its next condition check instead of being stopped from
    /// outside.
    /// </summary>
    public bool descativatedAi;

    public GameObject Status;

    [Space(5)]
    public int shellingTime;
    public bool isShelling;
    public TextMeshPro txtbusyshelling;
    public GameObject BusyIcon;

    [Space(5)]
    public List<UniteCombattante> pinningContacts = new List<UniteCombattante>();

    

    // Start is called before the first frame update
    void Start()
    {
        // Ammunition and images have to be ready before the first click or AI tick reads them.
        SetUnit();
    }
    

    /// <summary>
    /// SetUp of the Unite Militaire
    /// </summary>
    public void SetUnit()
    {
        // Tooltip, images and attack targets are wired only when a MapElementsUi component is
        // present; the ammunition count below is computed either way.
        if (gameObject.GetComponent<MapElementsUi>())
        {
            gameObject.GetComponent<MapElementsUi>().infobulle = UIManager.manager.MediumInfobulle;
            gameObject.GetComponent<MapElementsUi>().TexteInfo = UIManager.manager.MediumInfobulleTexte;

            // The unit's own logos override the inspector sprites, and SetImages may then override
            // them again with faction icons.
            if (unite.logounite != null)
            {
                imgZoomed = unite.logounite;
            }
            if (unite.logouniteZoomedOut != null)
            {
                imgZoomedOut = unite.logouniteZoomedOut;
            }
            AttackMethode.uniteCible = unite;
            ShellMethode.uniteCible = unite;
            SetImages();

            RefreshInfobulle();

            // Copies the controller's faction onto the unit, so faction and alliance checks
            // elsewhere follow whoever controls it.
            if (unite.Controller != null)
            {
                unite.faction = unite.Controller.faction;
            }
        }
        if (unite != null)
        {
            // Uprising ammunition starts at 0 for an unarmed unit and 2 if it has any guns,
            // machine guns, artillery or armoured cars, then bonuses are added. For example, an
            // armed unit with Soldats and TrainBlinde gets 2 + 1 + 2 = 5, and an unarmed Foreign
            // unit gets 0 + 1 = 1.
            if (unite.guns == 0 && unite.mitrailleuses == 0 && unite.artillerie == 0 && unite.automitrailleuse == 0)
            {
                unite.uprisingAmmos = 0;
            }
            else
            {
                unite.uprisingAmmos = 2;
            }
            if (unite.Foreign)
            {
                unite.uprisingAmmos += 1;
            }
            if (unite.Soldats)
            {
                unite.uprisingAmmos += 1;
            }
            if (unite.TrainBlinde)
            {
                unite.uprisingAmmos += 2;
            }
        }
    }

    /// <summary>
    /// Set the images of the pion
    /// </summary>
    public void SetImages()
    {
        // Faction icons apply only when the controller, its faction and its zoomed-out icon all
        // exist. Police is checked after Bandits, so a unit flagged as both ends with the police
        // icon.
        if (unite.Controller != null && unite.Controller.faction != null && unite.Controller.faction.ZoomOutIcon != null)
        {
            imgZoomedOut = unite.Controller.faction.ZoomOutIcon;
            if (unite.Bandits && unite.Controller.faction.HenchmenIcon != null)
            {
                imgZoomed = unite.Controller.faction.HenchmenIcon;
            }
            if (unite.Police && unite.Controller.faction.PoliceIcon != null)
            {
                imgZoomed = unite.Controller.faction.PoliceIcon;
            }
        }
    }

    /// <summary>
    /// Refresh the infobulle when clicked
    /// </summary>
    public void RefreshInfobulle()
    {
        if (gameObject.GetComponent<MapElementsUi>())
        {
            // Builds rich text with the bold display name, an optional "controlled by you" line,
            // then manpower and guns. It is rebuilt on each click, so the counts shown are current
            // as of that click.
            string texte = "<b>" + unite.GetDisplayedName() + "</b>" + "\n\n";
            if (unite.Controller == GameSetUp.setup.PJ)
            {
                texte = texte + I18n.DisplayText("controlledbyyou", true) + "\n";
            }
            texte = texte + "*" + I18n.DisplayText("manpower", true) + ": " + unite.manpower.ToString() + "\n";
            texte = texte + "*" + I18n.DisplayText("guns", true) + ": " + unite.guns.ToString() + "\n";
            gameObject.GetComponent<MapElementsUi>().texteInfobulle = texte;
        }
    }


    // Call if Mouse pressed
    private void OnMouseDown()
    {
        // Clicks are ignored while any navigation panel is open.
        if (NavigationManager.manager.CheckIfPanelOpen() == false)
        {
            SoundManager.manager.MakeLightSwitchSound();
            RefreshInfobulle();
            //Deselect The other Pions
            foreach(UniteCombattante unitec in unite.province.ListeUnitesUprising)
            {
                if (unitec.pionInsurrection != null)
                {
                    unitec.pionInsurrection.selected.SetActive(false);
                    unitec.pionInsurrection.AttackAction.SetActive(false);
                    unitec.pionInsurrection.ShellAction.SetActive(false);
                    unitec.pionInsurrection.Action1.SetActive(false);
                    unitec.pionInsurrection.ActionBarricader.SetActive(false);
                    unitec.pionInsurrection.ActionFortifier.SetActive(false);
                    unitec.pionInsurrection.ActionDisband.SetActive(false);
                    unitec.pionInsurrection.ActionTakeRifles.SetActive(false);
                    unitec.pionInsurrection.ActionTakeControl.SetActive(false);
                }
                if (unite.province.gunboat != null) 
                {
                    unite.province.gunboat.selected.SetActive(false);
                }
            }
            // The ring is green for the player's own faction, yellow for an allied faction and red
            // otherwise. The low-ammunition warning appears only for the player's own units.
            if (unite.Controller.faction == GameSetUp.setup.PJ.faction)
            {
                selectedSR.sprite = GreenSelected;
                if (unite.uprisingAmmos <= 0)
                {
                    spawnStatus(I18n.DisplayText("lowuprisingammo", true));
                }
            }
            else if (unite.Controller.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
            {
                selectedSR.sprite = YellowSelected;
            }
            else
            {
                selectedSR.sprite = RedSelected;
            }
            selected.SetActive(true);
            // Buttons are laid out right after selection; Update then keeps refreshing them each
            // frame while this pion stays selected and idle.
            RefreshActions();
        }
    }
    public void ShowUnitActions()
    {
        // Action1 is always shown. Other buttons are only switched on here, and RefreshActions or
        // OnMouseDown switch them off.
        Action1.SetActive(true);
        // Actions disponibles selon unité 
        if (unite.Controller != null && unite.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            ActionDisband.SetActive(true);
            // Barricading takes priority over fortifying through the else-if, so at most one of
            // the two appears. Neither appears while the unit is moving.
            if (unite.uprisingSpot.BarricadesEnabled && !unite.uprisingSpot.Barricades && !unite.moving)
            {
                ActionBarricader.SetActive(true);
            } 
            else if (unite.uprisingSpot.FortificationsEnabled && !unite.uprisingSpot.Fortifications && !unite.moving)
            {
                ActionFortifier.SetActive(true);
            }
            // Taking rifles needs stock at the spot, a non-police unit, and the pion's parent
            // within 1.5 local units of the spot.
            if (unite.uprisingSpot != null && unite.uprisingSpot.RiflesStock > 0 && !unite.Police && Vector3.Distance(unite.uprisingSpot.gameObject.transform.localPosition, transform.parent.gameObject.transform.localPosition) < 1.5f)
            {
                ActionTakeRifles.SetActive(true);
            }
        }
        else
        {
            // When the player is the Green Gang and holds a relation of at least 75 with a police
            // association, that association's police units can be disbanded. The early return
            // skips the take-control check.
            if (unite.Police && unite.ParentAssociation != null && unite.ParentAssociation.police && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GreenGang && unite.ParentAssociation.GetFactionMaxRelation(GameSetUp.setup.PJ.faction) >= 75)
            {
                ActionDisband.SetActive(true);
                return;
            }
            // Bandits of such a police association that are controlled by another faction offer a
            // take-control button under the same Green Gang and relation of at least 75
            // conditions.
            if (unite.Bandits && unite.ParentAssociation!=null && unite.ParentAssociation.police && unite.Controller != null && unite.Controller.faction!= GameSetUp.setup.PJ.faction
                && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GreenGang && unite.ParentAssociation.GetFactionMaxRelation(GameSetUp.setup.PJ.faction) >= 75)
            {
                ActionTakeControl.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Attack and shell buttons are enabled on the target pions, not on this one, and each is bound
    /// to this unit as the attacker. Targets must be non-allied, have manpower and share this
    /// unit's spot.
    /// </summary>
    public void RefreshActions()
    {
        ShowUnitActions();
        if (unite.uprisingSpot != null)
        {
            // The spot contributes its own actions for this unit before the attack buttons are
            // added.
            unite.uprisingSpot.SetActionsFromSpot(unite);
            if (unite.faction == GameSetUp.setup.PJ.faction)
            {
                foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                {
                    if (unitec.pionInsurrection != null && unitec != unite && !unitec.faction.CheckAlliance(unite.faction))
                    {
                        if (unitec.uprisingSpot == unite.uprisingSpot && unitec.manpower > 0 && unitec.pionInsurrection != null)
                        {
                            // An ordinary unit gets an attack button on each target. An armored
                            // train gets a shell button instead, and only while it has uprising
                            // ammunition. Clearing gunboat marks this as a train shelling rather
                            // than a gunboat shelling.
                            if (unite.TrainBlinde == false)
                            {
                                unitec.pionInsurrection.AttackMethode.unit = unite;
                                unitec.pionInsurrection.AttackAction.SetActive(true);
                            }
                            else
                            {
                                if (unite.uprisingAmmos > 0)
                                {
                                    unitec.pionInsurrection.ShellAction.SetActive(true);
                                    unitec.pionInsurrection.ShellAction.GetComponent<BombardOnCityMap>().gunboat = null;
                                    unitec.pionInsurrection.ShellAction.GetComponent<BombardOnCityMap>().shellingunit = unite;
                                }
                            }
                        }
                    }
                }
            }
        }
    }



    // Collisions si combats, mais aussi joindre les forces
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PionUniteVille>())
        {
            bool changeallie = false;
            bool changeForeign = false;
            // When exactly one side is a foreign power, relations decide the outcome. A relation
            // of 10 or less means combat, and a relation above 10 means the two join even without
            // an alliance. For example, 10 leads to combat and 11 leads to joining. This reads the
            // non-foreign side's relation toward the foreign side.
            if (collision.gameObject.GetComponent<PionUniteVille>().unite.faction.foreignpower && !unite.faction.foreignpower)
            {
                changeForeign = true;
                if (unite.faction.relationsFaction[collision.gameObject.GetComponent<PionUniteVille>().unite.faction] <= 10)
                {
                    changeallie = true;
                }
            }
            else if (!collision.gameObject.GetComponent<PionUniteVille>().unite.faction.foreignpower && unite.faction.foreignpower)
            {
                changeForeign = true;
                if (collision.gameObject.GetComponent<PionUniteVille>().unite.faction.relationsFaction[unite.faction] <= 10)
                {
                    changeallie = true;
                }
            }
            if (collision.gameObject.GetComponent<PionUniteVille>().unite.faction.CheckAlliance(unite.faction) || (changeForeign && !changeallie)) //Joindre ses forces
            {
                // Surplus guns move only within the same faction, from a unit with more guns than
                // men to one with fewer. For example, 120 guns and 100 men against 30 guns and 50
                // men gives a surplus of 20, leaving this unit with 100 guns and the other with
                // 50.
                if (collision.gameObject.GetComponent<PionUniteVille>().unite.faction == unite.faction && unite.guns > unite.manpower && collision.gameObject.GetComponent<PionUniteVille>().unite.guns < collision.gameObject.GetComponent<PionUniteVille>().unite.manpower)
                {
                    int gunsupply = unite.guns - unite.manpower;
                    if (gunsupply > 0)
                    {
                        unite.guns = unite.manpower;
                        collision.gameObject.GetComponent<PionUniteVille>().unite.guns = collision.gameObject.GetComponent<PionUniteVille>().unite.guns + gunsupply;
                        // One point of ammunition also passes on, but only if this unit keeps at
                        // least one and the receiver has none.
                        if (unite.uprisingAmmos > 1 && collision.gameObject.GetComponent<PionUniteVille>().unite.uprisingAmmos == 0)
                        {
                            unite.uprisingAmmos -= 1;
                            collision.gameObject.GetComponent<PionUniteVille>().unite.uprisingAmmos += 1;
                        }

                        string TexteInfoGunsTransfered = "\n" + "<color=blue>" + I18n.DisplayText("transferedguns", true) + " +"
                        + gunsupply.ToString() + "</color>";
                        collision.gameObject.GetComponent<PionUniteVille>().spawnStatus(TexteInfoGunsTransfered);
                    }
                }
                // An allied unit of another subfaction that is a Mob gets converted by a non-mob
                // unit with morale above zero. Its sprites switch to this controller's crowd and
                // zoom-out icons, it becomes a Picket, and it passes to this unit's controller.
                if (collision.gameObject.GetComponent<PionUniteVille>().unite.faction.CheckAlliance(unite.faction)
                && collision.gameObject.GetComponent<PionUniteVille>().unite.Controller.subfaction != unite.Controller.subfaction
                && collision.gameObject.GetComponent<PionUniteVille>().unite.Mob && unite.Mob == false && unite.moral > 0)
                {
                    collision.gameObject.GetComponent<PionUniteVille>().ImgPion.sprite = unite.Controller.faction.CrowdIcon;
                    collision.gameObject.GetComponent<PionUniteVille>().imgZoomed = unite.Controller.faction.CrowdIcon;
                    collision.gameObject.GetComponent<PionUniteVille>().imgZoomedOut = unite.Controller.faction.ZoomOutIcon;
                    collision.gameObject.GetComponent<PionUniteVille>().unite.Mob = false;
                    collision.gameObject.GetComponent<PionUniteVille>().unite.Picket = true;
                    collision.gameObject.GetComponent<PionUniteVille>().unite.Controller = unite.Controller;

                    string TexteInfoMob = "\n" + "<color=green>" + I18n.DisplayText("takecontrol", true) + "</color>";
                }
            }
            else //Combat!!!
            {
                // Whether the other pion is moving decides where this unit's spot ends up. If the
                // other is standing still, this unit adopts the other's spot. Otherwise it snaps
                // to whichever spot is nearer to its own position.
                if (collision.gameObject.GetComponent<PionUniteVille>().unite.moving == false)
                {
                    unite.uprisingSpot = collision.gameObject.GetComponent<PionUniteVille>().unite.uprisingSpot;
                }
                else
                {
                    unite.uprisingSpot = unite.uprisingSpot.GetNearerUprisingSpot(gameObject.transform.localPosition);
                }

                this.GunflashesAnimation();

                // Combat halts this unit's movement; the fighting flag set by GunflashesAnimation
                // then holds off the AI loops.
                unite.moving = false;
                onTheMove.SetActive(false);

                // Both pions receive this collision. Comparing instance IDs lets only one of them
                // call UprisingCombat, so the fight is resolved once, while both still record the
                // contact.
                if(gameObject.GetInstanceID() > collision.gameObject.GetInstanceID())
                {
                    unite.UprisingCombat(collision.gameObject.GetComponent<PionUniteVille>().unite);
                }
                pinningContacts.Add(collision.gameObject.GetComponent<PionUniteVille>().unite);

                // Once combat starts, the attack and unit action buttons are hidden on every pion
                // in the province. Shell buttons and selection rings are left as they are.
                foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                {
                    if (unitec.pionInsurrection != null)
                    {
                        unitec.pionInsurrection.AttackAction.SetActive(false);
                        unitec.pionInsurrection.Action1.SetActive(false);
                        unitec.pionInsurrection.ActionBarricader.SetActive(false);
                        unitec.pionInsurrection.ActionFortifier.SetActive(false);
                        unitec.pionInsurrection.ActionDisband.SetActive(false);
                        unitec.pionInsurrection.ActionTakeRifles.SetActive(false);
                        unitec.pionInsurrection.ActionTakeControl.SetActive(false);
                    }
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PionUniteVille>())
        {
            // Removes the contact that was added when combat began on entry.
            pinningContacts.Remove(collision.gameObject.GetComponent<PionUniteVille>().unite);
        }
    }

    public void GunflashesAnimation()
    {
        // Setting fighting makes the AI loops wait longer and stops Update from refreshing this
        // pion's actions.
        Gunflash.SetActive(true);
        SoundManager.manager.MakeRifleSound();
        unite.fighting = true;
        blink.MakeBlink();
    }
    /// <summary>
    /// Instantiate a status
    /// </summary>
    /// <param name="txt"></param>
    public void spawnStatus(string txt)
    {
        // The status prefab is parented to this pion, so it moves with it.
        GameObject stat = Instantiate(Status, gameObject.transform);
        CombatStatus compstat = stat.GetComponent<CombatStatus>();
        compstat.TexteInfo.text = txt;
    }
    /// <summary>
    /// Clean the current status
    /// </summary>
    public void cleanSpawnStatus()
    {
        // The search includes this object's own Transform as well as every descendant, so anything
        // tagged "PrefabsToClean" at any depth is destroyed.
        Transform[] allDescendants = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform child in allDescendants)
        {
            if (child.gameObject.tag == "PrefabsToClean")
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void BusyShelling()
    {
        // Marks this pion as busy. Update counts shellingTime up to 2000 frames and then clears
        // the flag, so at 60 fps the lock lasts about 33 seconds.
        isShelling = true;
        foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
        {
            if (unitec.pionInsurrection != null)
            {
                unitec.pionInsurrection.selected.SetActive(false);
            }
            // Shell buttons are hidden on pions that are not allied with the player and sit on
            // this unit's spot or a neighbouring spot, so the train cannot be ordered to shell
            // again while busy.
            if (unitec.pionInsurrection != null && !unitec.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
            {
                if (unitec.uprisingSpot == unite.uprisingSpot)
                {
                    unitec.pionInsurrection.ShellAction.SetActive(false);

                }
                foreach (UprisingMapSpot cuprisespot in unite.uprisingSpot.MapSpotsVoisins)
                {
                    if (cuprisespot == unitec.uprisingSpot)
                    {
                        unitec.pionInsurrection.ShellAction.SetActive(false);
                    }
                }
            }
        }
        txtbusyshelling.text = I18n.DisplayText("txtbusyshelling", true);
        BusyIcon.SetActive(true);
    }

    public void StopAllRoutines()
    {
        // Only the coroutine stored in coroutine is stopped; an AI started earlier and then
        // overwritten keeps running.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    /// <summary>
    /// Activate AI for Mobs
    /// </summary>
    public void ActivateCraowdAI()
    {
        // Online, the AI runs only on the master client; offline, it runs locally. In both cases
        // it needs a controller whose subfaction no human plays. Online non-master clients start
        // nothing.
        if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient && unite.Controller != null && !GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
        {
            coroutine = CrowdAI();
            StartCoroutine(coroutine);
        }
        else
        {
            if (!PhotonNetwork.IsConnected)
            {
                if (unite.Controller != null)
                {
                    if (!GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
                    {
                        coroutine = CrowdAI();
                        StartCoroutine(coroutine);
                    }
                }
            }
        }
    }

    IEnumerator CrowdAI()
    {
        // The integer Random.Range excludes its maximum, so the first delay is 5 to 9 seconds.
        // This staggers crowds that start together.
        int randomtime = Random.Range(5, 10);
        yield return new WaitForSeconds(randomtime);
        // The loop lasts while either zone object has a positive x scale, the unit has manpower
        // and the AI has not been deactivated.
        while ((SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0.0f || SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0.0f) && unite.manpower > 0 && !descativatedAi)
        {
            if (NavigationManager.manager.pause)
            {
                // While paused, the loop only polls, resuming after roughly a frame each time.
                yield return new WaitForSeconds(0.000001f);
            }
            else
            {
                if (unite.barricading || unite.moving || unite.fighting)
                {
                    // Random.Range(1, 2) on integers always returns 1, so a busy crowd waits 1
                    // second, or 21 seconds when fighting.
                    randomtime = Random.Range(1, 2);
                    if (unite.fighting == true)
                    {
                        randomtime = randomtime + 20;
                    }
                    yield return new WaitForSeconds(randomtime);
                }
                else
                {
                    List<UprisingMapSpot> upspots = new List<UprisingMapSpot>();
                    //Decide where to go
                    foreach (UprisingMapSpot sp in unite.uprisingSpot.MapSpotsVoisins)
                    {
                        bool nextspotdisabled = false;
                        foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                        {
                            if (unitec.pionInsurrection != null)
                            {
                                if (unitec.uprisingSpot == sp)
                                {
                                    if (unitec.faction.CheckAlliance(unite.faction))
                                    {
                                        nextspotdisabled = true;
                                    }
                                }
                            }
                        }
                        if (nextspotdisabled == false) 
                        {
                            upspots.Add(sp);
                        }
                    }

                    if (upspots.Count > 0)
                    {
                        // The destination is picked uniformly at random. Setting moving together
                        // with the coordinates hands the actual movement to the unit, and any
                        // barricading is cancelled.
                        int ndestination = Random.Range(0, upspots.Count);
                        UprisingMapSpot destinationupx = upspots[ndestination];
                        unite.destinationspot = destinationupx;
                        unite.coordDestination = destinationupx.gameObject.transform.localPosition;
                        unite.moving = true;
                        unite.barricading = false;
                        unite.barricadingProgress = 0;
                    }
                    else
                    {
                        randomtime = Random.Range(1, 2);
                        yield return new WaitForSeconds(randomtime);
                    }
                    unite.UpdatePionUniteStatus();
                }
                randomtime = Random.Range(1, 2);
                yield return new WaitForSeconds(randomtime);
            }
        }
    }

    /// <summary>
    /// Activate AI for Garrisons
    /// </summary>
    public void ActivateGarrisonAI()
    {
        if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient && unite.Controller != null && !GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
        {
            coroutine = GarrisonAI();
            StartCoroutine(coroutine);
        }
        else
        {
            if (!PhotonNetwork.IsConnected)
            {
                if (unite.Controller != null)
                {
                    if (!GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
                    {
                        coroutine = GarrisonAI();
                        StartCoroutine(coroutine);
                    }
                }
            }
        }
    }

    IEnumerator GarrisonAI()
    {
        // The first delay is 4 to 23 seconds. divertirsergents is redrawn from 1 to 9 each active
        // tick, so the Arsenal idle branch fires on 5 of its 9 values.
        int randomtime = Random.Range(4, 24);
        int divertirsergents = 5;
        yield return new WaitForSeconds(randomtime);
        while ((SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0.0f || SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0.0f) && unite.manpower > 0 && !descativatedAi)
        {
            if (NavigationManager.manager.pause)
            {
                yield return new WaitForSeconds(0.000001f);
            }
            else
            {
                divertirsergents = Random.Range(1, 10);
                if (unite.barricading || unite.moving || unite.fighting)
                {
                    randomtime = Random.Range(3, 6);
                    yield return new WaitForSeconds(randomtime);
                }
                else
                {
                    // Pions at the same spot are sorted into non-allied ones with manpower, which
                    // become targets, and allied ones. The allied list only matters for the
                    // Arsenal branches.
                    List<PionUniteVille> PionsUniteDispo = new List<PionUniteVille>();
                    List<PionUniteVille> PionsUniteAllies = new List<PionUniteVille>();

                    foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                    {
                        if (unitec.pionInsurrection != null)
                        {
                            if (unitec.uprisingSpot == unite.uprisingSpot)
                            {
                                if (unitec != unite && !unitec.faction.CheckAlliance(unite.faction) && unitec.manpower > 0 && unitec.pionInsurrection != null)
                                {
                                    PionsUniteDispo.Add(unitec.pionInsurrection);
                                }
                                else if (unitec != unite && unitec.faction.CheckAlliance(unite.faction) && unitec.manpower > 0 && unitec.pionInsurrection != null)
                                {
                                    PionsUniteAllies.Add(unitec.pionInsurrection);
                                }
                            }
                        }
                    }
                    Debug.Log(unite);
                    Debug.Log(unite.uprisingSpot);

                    if (PionsUniteDispo.Count > 0)
                    {
                        // The target is the enemy with the lowest morale. If it is already in
                        // contact, combat is resolved directly; otherwise the garrison moves onto
                        // that pion's parent position.
                        PionsUniteDispo = PionsUniteDispo.OrderBy(op => op.unite.moral).ToList();
                        PionUniteVille PionToAttack = PionsUniteDispo[0];
                        bool attacked = false;
                        foreach (UniteCombattante cpin in pinningContacts) 
                        {
                            if (PionToAttack.unite == cpin)
                            {
                                attacked = true;
                            }
                        }
                        if (attacked == false)
                        {
                            unite.destinationspot = PionToAttack.unite.uprisingSpot;
                            unite.coordDestination = PionToAttack.unite.pionInsurrection.transform.parent.gameObject.transform.localPosition;
                            unite.moving = true;
                        }
                        else
                        {
                            unite.UprisingCombat(PionToAttack.unite);
                        }
                        unite.barricading = false;
                        unite.barricadingProgress = 0;
                        randomtime = Random.Range(3, 6);
                        yield return new WaitForSeconds(randomtime);
                    }
                    else if (unite.uprisingSpot.name == "UprisingMapSpot_Arsenal" && unite.uprisingSpot.Fortifications == false && PionsUniteAllies.Count <= 0)
                    {
                        Working.SetActive(true);
                        unite.barricading = true;
                        unite.moving = false;
                        unite.barricadingProgress = 0;
                    }
                    else if (unite.uprisingSpot.name == "UprisingMapSpot_Arsenal" && divertirsergents <= 5 && PionsUniteAllies.Count <= 0)
                    {
                        randomtime = Random.Range(8, 20);
                        yield return new WaitForSeconds(randomtime);
                    }
                    else
                    {
                        List<UprisingMapSpot> upspots = new List<UprisingMapSpot>();
                        List<UprisingMapSpot> upspotsforalliances = new List<UprisingMapSpot>();
                        //Decide where to go
                        foreach (UprisingMapSpot sp in unite.uprisingSpot.MapSpotsVoisins)
                        {
                            bool nextspotdisabled = false;
                            bool nextspotforalliances = false;
                            foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                            {
                                if (unitec.pionInsurrection != null)
                                {
                                    if (unitec.uprisingSpot == sp )
                                    {
                                        // A neighbour holding a non-allied pion counts as an
                                        // attack destination only when this unit has at least 1000
                                        // manpower. Below that, upspots stays empty unless river
                                        // crossings are added. The break stops scanning that
                                        // neighbour once it qualifies.
                                        if (!unitec.faction.CheckAlliance(unite.faction) && unite.manpower >= 1000)
                                        {
                                            nextspotdisabled = true;
                                            break; 
                                        }
                                        else if (unitec.faction.CheckAlliance(unite.faction))
                                        {
                                            nextspotforalliances = true;
                                        }
                                    }
                                }
                            }
                            if (nextspotdisabled == true) 
                            {
                                upspots.Add(sp);
                            }
                            // Neighbours with no allied pion form the fallback list for wandering.
                            if (nextspotforalliances == false)
                            {
                                upspotsforalliances.Add(sp);
                            }
                        }
                        // Spots across the river are added to both lists only when a gunboat at
                        // this spot belongs to an allied faction.
                        if (unite.uprisingSpot.MapSpotsAcrossRiver.Count > 0 && unite.uprisingSpot.gunboat != null && unite.faction.CheckAlliance(unite.uprisingSpot.gunboat.gunboatFaction))
                        {
                            foreach (UprisingMapSpot cusp in unite.uprisingSpot.MapSpotsAcrossRiver)
                            {
                                upspots.Add(cusp);
                                upspotsforalliances.Add(cusp);
                            }
                        }

                        if (upspots.Count <= 0 && upspotsforalliances.Count <= 0)
                        {
                            randomtime = Random.Range(1, 2);
                            yield return new WaitForSeconds(randomtime);
                        }
                        else
                        {
                            UprisingMapSpot nextupspot = null;
                            // The first enemy-held destination is preferred. Otherwise the
                            // garrison picks a random spot among those free of allies.
                            if (upspots.Count > 0)
                            {
                                nextupspot = upspots[0];
                            }
                            else
                            {
                                int ndestinationx = Random.Range(0, upspotsforalliances.Count);

                                nextupspot = upspotsforalliances[ndestinationx];
                            }

                            // For this one pair of spots, the pion's parent is placed at a fixed
                            // position before it starts moving toward the destination.
                            if (unite.uprisingSpot.name == "UprisingMapSpot_RoutesEstWusongGarrison" && nextupspot.name == "UprisingMapSpot_PudongEmbarcaderesEst") //Hotfix presence reg at Lupu bridge
                            {
                                unite.pionInsurrection.transform.parent.gameObject.transform.localPosition = new Vector3(10.77f, 2.26f, 0.0f);
                            }
                            unite.destinationspot = nextupspot;
                            unite.coordDestination = nextupspot.gameObject.transform.localPosition;
                            unite.moving = true;
                            unite.barricading = false;
                            unite.barricadingProgress = 0;
                        }
                    }
                }
                // The unit status refresh runs after every active tick, whichever branch ran. The
                // tick then waits 3 to 11 seconds.
                unite.UpdatePionUniteStatus();
                randomtime = Random.Range(3, 12);
                yield return new WaitForSeconds(randomtime);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Activate Armored Train AI
    /// </summary>
    public void ActivateArmoredTrainAI()
    {
        if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient && unite.Controller != null && !GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
        {
            coroutine = ArmoredTrainAI();
            StartCoroutine(coroutine);
        }
        else
        {
            if (!PhotonNetwork.IsConnected)
            {
                if (unite.Controller != null)
                {
                    if (!GameSetUp.setup.SubFactionIsPlayedByHuman(unite.Controller.subfaction))
                    {
                        coroutine = ArmoredTrainAI();
                        StartCoroutine(coroutine);
                    }
                }
            }
        }
    }

    IEnumerator ArmoredTrainAI()
    {
        // The train's first delay is 15 to 19 seconds.
        int randomtime = Random.Range(15, 20);
        yield return new WaitForSeconds(randomtime);
        while ((SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0.0f || SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0.0f) && unite.manpower > 0 && !descativatedAi)
        {
            if (NavigationManager.manager.pause)
            {
                yield return new WaitForSeconds(0.000001f);
            }
            else
            {
                // While BusyShelling's lock is set, the train only waits; Update lifts the lock
                // after 2000 frames.
                if (isShelling == true)
                {
                    randomtime = Random.Range(1, 2);
                    yield return new WaitForSeconds(randomtime);
                }
                else 
                {
                    List<UniteCombattante> PionUniteShell = new List<UniteCombattante>();
                    // Only non-allied pions on neighbouring spots are collected, not those on the
                    // train's own spot. The first one found in the province list becomes the
                    // target.
                    foreach (UniteCombattante unitec in unite.province.ListeUnitesUprising)
                    {
                        if (unitec.pionInsurrection != null && !unitec.faction.CheckAlliance(unite.faction))
                        {
                            foreach (UprisingMapSpot nextunitespot in unite.uprisingSpot.MapSpotsVoisins)
                            {
                                if (nextunitespot == unitec.uprisingSpot)
                                {
                                    PionUniteShell.Add(unitec);
                                }
                            }
                        }
                    }
                    if (PionUniteShell.Count > 0)
                    {
                        UniteCombattante unitetarget = PionUniteShell[0];
                        // The shelling shows the effect on the target, marks it as fighting, locks
                        // this train and then applies the damage through the target unit.
                        unitetarget.pionInsurrection.GunflashesAnimation();
                        SoundManager.manager.MakeShellingSound();
                        unitetarget.fighting = true;
                        BusyShelling();
                        unitetarget.ShelledbyArmoredTrain();
                    }
                }
                randomtime = Random.Range(3, 12);
                yield return new WaitForSeconds(randomtime);
            }
            // Unlike the garrison loop, the status refresh here also runs during pause polling.
            unite.UpdatePionUniteStatus();
            yield return new WaitForSeconds(0.01f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // An orthographic size of 10 or less counts as zoomed in. The sprite is assigned only when
        // it differs from the current one.
        if (Camera.main.orthographicSize <= 10.0f) 
        {
            if (ImgPion.sprite != imgZoomed)
            {
                ImgPion.sprite = imgZoomed;
            }
        }
        else 
        {
            if (ImgPion.sprite != imgZoomedOut)
            {
                ImgPion.sprite = imgZoomedOut;
            }
        }

        // While selected and idle, the buttons are rebuilt every frame so they follow changes in
        // spot, ammunition and nearby units.
        if (selected.activeInHierarchy == true && unite.moving == false && unite.barricading == false && unite.fighting == false)
        {
            RefreshActions();
        }

        if (isShelling == true)
        {
            shellingTime = shellingTime + 1;
            // After 2000 frames the busy lock clears. If this pion is selected, its busy icon is
            // hidden and its actions are shown again.
            if (shellingTime > 2000)
            {
                isShelling = false;
                shellingTime = 0;
                if (selected.activeInHierarchy == true)
                {
                    BusyIcon.SetActive(false);
                    ShowUnitActions();
                }
            }
        }
    }
}
