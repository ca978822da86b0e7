/*
 * Runs a faction's gunboat piece on the city map. A click can offer shell targets to the player, a
 * coroutine shells enemy units on its own, and Update times the shelling cooldown and moves the
 * piece out along an escape route. SetUpActions turns on the ShellAction of each non-allied unit
 * standing on one of ShellableSpots. BusyShelling sets isShelling and hides those actions again.
 * Update counts frames while isShelling is true and clears it after 3000, so both the AI and the
 * click menu can act again. Leaving stops the AI loop and starts the escape movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

using Photon.Pun;
using Photon.Realtime;

public class GunboatOnCityMap : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Spots within reach of the guns; a unit counts as a target only when its uprisingSpot is one
    /// of these.
    /// </summary>
    public List<UprisingMapSpot> ShellableSpots;
    public FactionManager gunboatFaction;
    public SpriteRenderer icone;
    public Sprite imgZoomed;
    public Sprite imgZoomedOut;
    public GameObject selected;
    public SpriteRenderer selectedSR;
    public Sprite GreenSelected, YellowSelected, RedSelected;
    /// <summary>
    /// Frames elapsed since shelling began; Update clears isShelling once this passes 3000, about
    /// 50 seconds at 60 frames per second, so the real duration follows the frame rate.
    /// </summary>
    public int shellingTime;
    public bool isShelling;

    public GameObject BombardBoat;
    public TextMeshPro txtbusyshelling;
    public GameObject BusyIcon;

    [Space(5)]
    public IEnumerator coroutine;
    /// <summary>
    /// When true the GunboatAI loop exits at its next condition check; Leaving sets it and
    /// reInitialiserGunboat clears it.
    /// </summary>
    public bool descativatedAi;

    //Partir
    public Province province;
    [Space(10)]
    public bool isleaving;
    public Vector3 startingPosition;
    /// <summary>
    /// Waypoints in local space followed while leaving; etap is the index of the one being
    /// approached and must stay within this list.
    /// </summary>
    public List<Vector3> escapeRoute;
    public int etap;
    public GameObject leavingArrows;

    void Start()
    {
        
    }

    /// <summary>
    /// Unity calls this on a click over the piece's collider.
    /// </summary>
    void OnMouseDown()
    {
        SetUpActions();
    }

    /// <summary>
    /// Puts the piece back at startingPosition and clears the shelling, leaving and AI-off flags;
    /// if the AI loop has already ended, only another ActivateGunBoatAI call starts it again.
    /// </summary>
    public void reInitialiserGunboat()
    {
        transform.localPosition = startingPosition;
        isleaving = false;
        isShelling = false;
        shellingTime = 0;
        BusyIcon.SetActive(false);
        leavingArrows.SetActive(false);
        descativatedAi = false;
    }

    void SetUpActions()
    {
        // Shell targets are offered only for the player's own gunboat while it is neither on
        // cooldown nor leaving; any other case just shows the selection marker.
        if (gunboatFaction == GameSetUp.setup.PJ.faction && !isShelling && !isleaving)
        {
            // Clears every unit's selection marker first, then enables the shell button on units
            // not allied to the player that stand on a shellable spot, giving each button a
            // reference back to this gunboat.
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("UnitOnMap"))
            {
                if (go.GetComponent<PionUniteVille>())
                {
                    go.GetComponent<PionUniteVille>().selected.SetActive(false);
                }
                if (go.GetComponent<PionUniteVille>() && !go.GetComponent<PionUniteVille>().unite.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
                {

                    foreach (UprisingMapSpot sp in ShellableSpots)
                    {
                        if (sp == go.GetComponent<PionUniteVille>().unite.uprisingSpot)
                        {
                            go.GetComponent<PionUniteVille>().ShellAction.SetActive(true);
                            go.GetComponent<PionUniteVille>().ShellAction.GetComponent<BombardOnCityMap>().gunboat = this;
                        }
                    }
                }
            }
            // Marker tint follows the player's relation to the gunboat's faction: green for its
            // own, yellow for an ally, red otherwise.
            if (gunboatFaction == GameSetUp.setup.PJ.faction) { selectedSR.sprite = GreenSelected; }
            else if (gunboatFaction.CheckAlliance(GameSetUp.setup.PJ.faction)) { selectedSR.sprite = YellowSelected; }
            else { selectedSR.sprite = RedSelected; }
            selected.SetActive(true);
            BusyIcon.SetActive(false);
        }
        else
        {
            if (gunboatFaction == GameSetUp.setup.PJ.faction) { selectedSR.sprite = GreenSelected; }
            else if (gunboatFaction.CheckAlliance(GameSetUp.setup.PJ.faction)) { selectedSR.sprite = YellowSelected; }
            else { selectedSR.sprite = RedSelected; }
            selected.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the cooldown that Update counts down and GunboatAI waits on, withdraws the shell
    /// buttons on units in range and shows the busy label.
    /// </summary>
    public void BusyShelling()
    {

            isShelling = true;

            foreach (GameObject go in GameObject.FindGameObjectsWithTag("UnitOnMap"))
            {
                if (go.GetComponent<PionUniteVille>())
                {
                    go.GetComponent<PionUniteVille>().selected.SetActive(false);
                }
                if (go.GetComponent<PionUniteVille>() && !go.GetComponent<PionUniteVille>().unite.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
                {

                    foreach (UprisingMapSpot sp in ShellableSpots)
                    {
                        if (sp == go.GetComponent<PionUniteVille>().unite.uprisingSpot)
                        {
                            go.GetComponent<PionUniteVille>().ShellAction.SetActive(false);
                        }
                    }
                }
            }
            txtbusyshelling.text = I18n.DisplayText("txtbusyshelling", true);
            BusyIcon.SetActive(true);
        
    }

    public void ActivateGunBoatAI()
    {
        this.coroutine = GunboatAI();
        StartCoroutine(this.coroutine);
    }

    IEnumerator GunboatAI()
    {
        // Random.Range with int arguments excludes the upper bound, so this is always 1 and the
        // first decision comes after one second.
        int x = UnityEngine.Random.Range(1, 2);
        yield return new WaitForSeconds(x);
        // Loops while either zone object still has a positive x scale and the AI has not been
        // switched off.
        while ((SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0f || SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0f) && !descativatedAi)
        {



            if (NavigationManager.manager.pause)
            {
                // While paused it waits about a frame and checks again, so no shelling starts
                // during a pause.
                yield return new WaitForSeconds(0.000001f);
            }
            else
            {
                if (isShelling)
                {
                    // On cooldown it checks again every second, since this int range also always
                    // gives 1.
                    x = UnityEngine.Random.Range(1, 2);
                    yield return new WaitForSeconds(x);
                }
                else
                {
                    List<UniteCombattante> unitsInRange = new List<UniteCombattante>();
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("UnitOnMap"))
                    {
                        // Targets are units not allied with the gunboat's own faction, so the
                        // player's units are shelled whenever the player isn't allied with that
                        // faction.
                        if (go.GetComponent<PionUniteVille>() != null && !go.GetComponent<PionUniteVille>().unite.faction.CheckAlliance(gunboatFaction))
                        {

                            foreach (UprisingMapSpot sp in ShellableSpots)
                            {
                                if (sp == go.GetComponent<PionUniteVille>().unite.uprisingSpot)
                                {
                                    unitsInRange.Add(go.GetComponent<PionUniteVille>().unite);
                                }
                            }
                        }
                    }
                    if (unitsInRange.Count > 0)
                    {
                        // Only one unit is hit per pass: whichever the tag search returned first.
                        UniteCombattante target = unitsInRange[0];
                        if (target.pionInsurrection != null)
                        {
                            target.pionInsurrection.GunflashesAnimation();
                        }
                        SoundManager.manager.MakeShellingSound();
                        target.fighting = true;
                        // The cooldown is set and the shell buttons are hidden before the hit is
                        // applied.
                        BusyShelling();
                        target.ShelledByGunboat();

                    }
                }

                // The int range 3 to 12 excludes 12, giving a pause of 3 to 11 whole seconds
                // between decisions.
                x = UnityEngine.Random.Range(3, 12);
                yield return new WaitForSeconds(x);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// The route move and busy display run through Leaving, which this call runs locally and
    /// sends to the other clients.
    /// </summary>
    public void TriggerLeaving()
    {
        Leaving();
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("Leaving", RpcTarget.Others, new object[] { });
        }
    }

    [PunRPC]
    public void Leaving()
    {
        // Runs on each client; isleaving starts the movement in Update, and the AI flag ends the
        // GunboatAI loop at its next check.
        this.isleaving = true;
        this.txtbusyshelling.text = I18n.DisplayText("txtleaving", true);
        BusyIcon.SetActive(true);
        leavingArrows.SetActive(true);
        descativatedAi = true;
    }

    void Update()
    {
        // The sprite changes only when the camera's orthographic size crosses 10 and the sprite
        // differs, so it isn't reassigned every frame.
        if (Camera.main.orthographicSize <= 10f && icone.sprite != imgZoomed)
        {
            icone.sprite = imgZoomed;
        }
        else if (Camera.main.orthographicSize > 10f && icone.sprite != imgZoomedOut)
        {
            icone.sprite = imgZoomedOut;
        }

        if (this.isShelling)
        {
            this.shellingTime++;
            if (this.shellingTime > 3000)
            {
                this.isShelling = false;
                this.shellingTime = 0;
                // If the gunboat is still selected, this shows the shell buttons again now that
                // isShelling is false.
                if (this.selected.activeInHierarchy)
                {
                    this.SetUpActions();
                }
                this.BusyIcon.SetActive(false);
            }
        }

        if (this.isleaving)
        {
            // Moves 0.11 local units per second; MoveTowards lands exactly on the waypoint once it
            // is within one step, which lets the equality test below succeed.
            float step = 0.11f * Time.deltaTime;
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, this.escapeRoute[this.etap], step);
            if (this.transform.localPosition == this.escapeRoute[this.etap])
            {
                if (this.escapeRoute.Count > this.etap + 1)
                {
                    this.etap++;
                }
                else
                {
                    // After the last waypoint the whole object is disabled, which also stops
                    // Update.
                    this.gameObject.SetActive(false);
                    BusyIcon.SetActive(false);
                    leavingArrows.SetActive(false);
                }
            }
        }
    }
}
