/*
 * Starts the Shanghai concessions uprising as a Photon RPC. It sets the uprising flags and locks
 * the next-turn button, then spawns an insurrection token for each foreign unit in Shanghai and
 * sends some of them toward exit routes. It ends by deploying a UK gunboat and rebuilding the
 * province's uprising unit list.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Marked PunRPC so it can be invoked remotely through Photon, with each receiving client
    /// applying these changes locally.
    /// </summary>
    [PunRPC]
    public void ReclaimShanghaiConcessions()
    {
        UprisingManager.manager.reclaimShanghaiConcessions = true;
        Shanghai.InvasionConessionsEnCours = true;
        SoundManager.manager.PlayUprising();
        // Turn advancing stays blocked, since nothing in this method re-enables the button.
        NextTurnResolve.nextTurn.btnNextTurn.interactable = false;
        SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale = new Vector3(1, 1, 1);
        SetUpAssociations.setup.ZONE_concessionFrancaise.transform.localScale = new Vector3(1, 1, 1);

        foreach (var u in Shanghai.listForeignUnits)
        {
            if (u.province == Shanghai)
            {
                var uprisingunit = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                uprisingunit.transform.localPosition = u.spawnCoords;
                uprisingunit.GetComponentInChildren<PionUniteVille>().unite = u;
                uprisingunit.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
                uprisingunit.GetComponentInChildren<PionUniteVille>().SetUnit();
                u.pionInsurrection = uprisingunit.GetComponentInChildren<PionUniteVille>();
                // Units with no manpower or morale get floors of 100 and 4: manpower 0 becomes
                // 100, while 50 is kept.
                if (u.manpower <= 0) u.manpower = 100;
                if (u.moral <= 0) u.moral = 4;
                // Only UK units above 1000 manpower head to RoutesOuest. Japanese units of any
                // size head to RoutesEstOuest. A UK unit of 800 therefore stays put, with no
                // garrison AI.
                if (u.manpower > 1000 && u.Controller.faction == SetUpAssociations.setup.UK) // si c'est une unité majeure
                {
                    u.coordDestination = RoutesOuest.gameObject.transform.localPosition;
                    u.destinationspot = RoutesOuest;
                    u.moving = true;
                    u.pionInsurrection.ActivateGarrisonAI();
                }
                else if (u.Controller.faction == SetUpAssociations.setup.Japan)
                {
                    u.coordDestination = RoutesEstOuest.gameObject.transform.localPosition;
                    u.destinationspot = RoutesEstOuest;
                    u.moving = true;
                    u.pionInsurrection.ActivateGarrisonAI();
                }
            }
        }


        var faction = SetUpAssociations.setup.UK;
        ShanghaiGunboat.icone.sprite = faction.GunboatIcon;
        ShanghaiGunboat.imgZoomed = faction.GunboatIcon;
        ShanghaiGunboat.imgZoomedOut = faction.ZoomOutIcon;
        ShanghaiGunboat.gunboatFaction = faction;
        ShanghaiGunboat.gameObject.SetActive(true);

        // The gunboat gets AI only when UK is neither the local player's faction nor played by any
        // human.
        if (ShanghaiGunboat.gunboatFaction != GameSetUp.setup.PJ.faction &&
            !GameSetUp.setup.FactionIsPlayedByHuman(ShanghaiGunboat.gunboatFaction))
        {
            ShanghaiGunboat.ActivateGunBoatAI();
        }

        SetUpAssociations.setup.Shanghai.ListeUnitesUprising =
            UprisingManager.manager.SetListUnites(SetUpAssociations.setup.Shanghai, SetUpAssociations.setup.Shanghai.ListeUnitesUprising);
    }
}
