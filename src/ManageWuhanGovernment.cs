/*
 * Runs one turn of a regional government: it keeps the government posts staffed from a candidate
 * pool, sometimes dismisses one post holder, and applies agitation effects to districts in five
 * provinces. ManageBalanceEffects drives the whole flow. On turns divisible by 4 it fires at most
 * one holder. Then, for each empty post, it writes the post name into PostToFill and calls
 * PickCandidate, which reads that field, so the field must be set before every call. Districts
 * owned by GMD or Communists are gathered and ranked, and a number of them, scaled by
 * Wuhangov.Communists, receive propaganda, land-reform and strike effects. Relation values are
 * floored at 0 after each cut and capped at 100 after each propaganda gain.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ManageWuhanGovernment : MonoBehaviour
{
    /// <summary>
    /// Candidate pool for empty posts. PickCandidate replaces it with a reordered copy on every
    /// call, so its order changes from one call to the next.
    /// </summary>
    public List<PnjManager> ListeCandidats;

    /// <summary>
    /// Supplies GovernmentPositions, the Communists balance value that scales district selection,
    /// and RefreshCamembos for the display.
    /// </summary>
    public GovernmentManager Wuhangov;

    void Start()
    {

    }

    public void Setup()
    {

    }

    /// <summary>
    /// Post name handed to PickCandidate through shared state. ManageBalanceEffects sets it right
    /// before each PickCandidate call. A stale value would place the candidate in the wrong post.
    /// </summary>
    public string PostToFill = "";


    /// <summary>
    /// Tries at most two candidates, taken from the front of a freshly shuffled pool, and gives
    /// PostToFill to the first one eligible. If neither qualifies, no job is assigned and only the
    /// display is refreshed. The pool must hold at least one entry, and at least two when the first
    /// is rejected, because indices 0 and 1 are read directly.
    /// </summary>
    public void PickCandidate()
    {
        // OrderBy is stable and the keys only range over 0..20. Candidates with equal keys
        // therefore keep their previous relative order. With more than 21 candidates, ties are
        // certain, so the shuffle is not uniform.
        ListeCandidats = ListeCandidats.OrderBy(item => Random.Range(0, 21)).ToList();

        PnjManager candidat = ListeCandidats[0];

        // Only GMD or Communist members qualify. Living, non-exiled characters of any other
        // faction are passed over.
        if (candidat.faction == SetUpAssociations.setup.GMD || candidat.faction == SetUpAssociations.setup.Communists)
        {
            // A candidate must be alive, not exiled and hold no government post, so one person
            // never holds two posts through this path.
            if (candidat.isDead == false && candidat.Exiled == false && candidat.CountGovernmentPosts() == 0)
            {
                candidat.AddJob(PostToFill);
                MajAffichageBalance(candidat);
                // Marks the character as having a pending event and queues a localized report with
                // the [joueur] placeholder replaced by the translated name.
                candidat.EventArgent = true;
                string message = I18n.DisplayText("WuhanNommination").Replace("[joueur]", I18n.DisplayText(candidat.nom));
                candidat.RapportsAleasPersonnalites.Add(message);
                Wuhangov.RefreshCamembos();
                // Returning here keeps the second candidate from also being appointed to the same
                // post.
                return;
            }
        }

        // Fallback attempt with the next candidate. Unlike the first branch it does not return, so
        // control falls through to the refresh below whether or not it appointed anyone.
        candidat = ListeCandidats[1];

        if (candidat.faction == SetUpAssociations.setup.GMD || candidat.faction == SetUpAssociations.setup.Communists)
        {
            if (candidat.isDead == false && candidat.Exiled == false && candidat.CountGovernmentPosts() == 0)
            {
                candidat.AddJob(PostToFill);
                MajAffichageBalance(candidat);
                candidat.EventArgent = true;
                string message = I18n.DisplayText("WuhanNommination").Replace("[joueur]", I18n.DisplayText(candidat.nom));
                candidat.RapportsAleasPersonnalites.Add(message);
            }
        }

        Wuhangov.RefreshCamembos();
    }

    /// <summary>
    /// Only calls Wuhangov.RefreshCamembos; the perso argument does not affect what happens.
    /// </summary>
    void MajAffichageBalance(PnjManager perso)
    {
        Wuhangov.RefreshCamembos();
    }

    /// <summary>
    /// Per-turn routine in three stages: a possible dismissal, staffing of empty posts, then
    /// district effects. Staffing runs after dismissal within the same call.
    /// </summary>
    public void ManageBalanceEffects()
    {
        // True on turns 0, 4, 8 and so on. Turn 12 also meets the %3 test further down, so both
        // rules can apply in one turn.
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            // Counts posts held by Communists. The count decides below whether a Communist holder
            // can be fired.
            int communistsCount = 0;
            foreach (GovPostManagement post in Wuhangov.GovernmentPositions)
            {
                if (post.pj != null)
                {
                    if (post.pj.faction == SetUpAssociations.setup.Communists)
                    {
                        communistsCount++;
                    }
                }
            }

            foreach (GovPostManagement post in Wuhangov.GovernmentPositions)
            {
                if (post.pj != null)
                {
                    if (post.pj.Left == false)
                    {
                        // Non-Communists are always eligible for firing. Communists are eligible
                        // only when exactly 5 posts are Communist-held. Example: with 5 Communists
                        // and a non-Left Communist in the first post, that Communist is fired;
                        // with 4, the first non-Left non-Communist in list order is fired instead.
                        // Holders flagged Left are never fired here.
                        if (post.pj.faction != SetUpAssociations.setup.Communists || (communistsCount == 5 && post.pj.faction == SetUpAssociations.setup.Communists))
                        {
                            post.pj.EventArgent = true;
                            string message = I18n.DisplayText("WuhanRenvoi").Replace("[joueur]", I18n.DisplayText(post.pj.nom));
                            post.pj.RapportsAleasPersonnalites.Add(message);
                            post.FirePerso();
                            // Stops after the first dismissal, so at most one holder is fired per
                            // qualifying turn.
                            break;
                        }
                    }
                }
            }
        }

        // Fills each vacant post in list order. PostToFill is set first because PickCandidate
        // reads it.
        foreach (GovPostManagement post in Wuhangov.GovernmentPositions)
        {
            if (post.pj == null)
            {
                PostToFill = post.post;
                PickCandidate();

                // Re-checks the post after PickCandidate, since both tried candidates may be
                // rejected and the post left empty.
                if (post.pj != null)
                {
                    // Sets the cost to fire the new holder. It is 25 for holders flagged Right or
                    // belonging to the Communists, and 100 otherwise. The label text and
                    // FaceCostToFire are kept equal.
                    if (post.pj.Right || post.pj.faction == SetUpAssociations.setup.Communists)
                    {
                        post.TexteCostToFire.text = "25";
                        post.FaceCostToFire = 25;
                    }
                    else
                    {
                        post.TexteCostToFire.text = "100";
                        post.FaceCostToFire = 100;
                    }
                }
            }
        }

        // Collects every district in Hubei, Jiangxi, Fujian, Hunan and Anhui owned by either GMD
        // or Communists. A district owned by any other faction never receives the effects below.
        List<ProvinceSpots> ListeSpotsCommunistes = new List<ProvinceSpots>();

        //HUBEI

        foreach (ProvinceSpots spot in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            if (spot.owner == SetUpAssociations.setup.GMD || spot.owner == SetUpAssociations.setup.Communists)
            {
                ListeSpotsCommunistes.Add(spot);
            }
        }

        //JIANGXI

        foreach (ProvinceSpots spot in SetUpAssociations.setup.Jiangxi.ListeDistricts)
        {
            if (spot.owner == SetUpAssociations.setup.GMD || spot.owner == SetUpAssociations.setup.Communists)
            {
                ListeSpotsCommunistes.Add(spot);
            }
        }

        //FUJIAN

        foreach (ProvinceSpots spot in SetUpAssociations.setup.Fujian.ListeDistricts)
        {
            if (spot.owner == SetUpAssociations.setup.GMD || spot.owner == SetUpAssociations.setup.Communists)
            {
                ListeSpotsCommunistes.Add(spot);
            }
        }

        //HUNAN

        foreach (ProvinceSpots spot in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (spot.owner == SetUpAssociations.setup.GMD || spot.owner == SetUpAssociations.setup.Communists)
            {
                ListeSpotsCommunistes.Add(spot);
            }
        }

        //ANHUI

        foreach (ProvinceSpots spot in SetUpAssociations.setup.Anhui.ListeDistricts)
        {
            if (spot.owner == SetUpAssociations.setup.GMD || spot.owner == SetUpAssociations.setup.Communists)
            {
                ListeSpotsCommunistes.Add(spot);
            }
        }

        // On turns divisible by 3 the ranking is purely random. On other turns districts are
        // ranked by peasant sympathy for the Communists, highest first, with random tie-breaking.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            ListeSpotsCommunistes = ListeSpotsCommunistes.OrderByDescending(item => Random.Range(0, 101)).ToList();
        }
        else
        {
            ListeSpotsCommunistes = ListeSpotsCommunistes.OrderByDescending
                (item => item.PeasantsRelationsFactions[SetUpAssociations.setup.Communists]).ThenBy(item => Random.Range(0, 101)).ToList();
        }

        Debug.Log("<color=green>WUHAN REVOLUTIONARY SPOTS COUNT</color>: " + ListeSpotsCommunistes.Count.ToString());

        // The number of districts affected is 1 plus 1 for each full 4 points of
        // Wuhangov.Communists, up to 6, and never more than the list holds. Example: Communists =
        // 9.5 passes the 4 and 8 thresholds, so the top 3 districts are chosen. An empty list
        // selects none.
        List<ProvinceSpots> SelectedSpots = new List<ProvinceSpots>();
        if (ListeSpotsCommunistes.Count > 0)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[0]);
        }
        if (Wuhangov.Communists >= 4.0f && ListeSpotsCommunistes.Count > 1)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[1]);
        }
        if (Wuhangov.Communists >= 8.0f && ListeSpotsCommunistes.Count > 2)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[2]);
        }
        if (Wuhangov.Communists >= 12.0f && ListeSpotsCommunistes.Count > 3)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[3]);
        }
        if (Wuhangov.Communists >= 16.0f && ListeSpotsCommunistes.Count > 4)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[4]);
        }
        if (Wuhangov.Communists >= 20.0f && ListeSpotsCommunistes.Count > 5)
        {
            SelectedSpots.Add(ListeSpotsCommunistes[5]);
        }

        Debug.Log("<color=green>WUHAN FINAL SPOTS COUNT</color>: " + SelectedSpots.Count.ToString());

        // Effects run in a fixed order per district: propaganda, then land reform, then strike.
        // Each later test reads the values the earlier steps just changed.
        foreach (ProvinceSpots spot in SelectedSpots)
        {
            // Propaganda applies only below 50 peasant sympathy. It adds 5 to peasant, worker and
            // student sympathy for the Communists and caps each at 100. Example: peasants 38
            // become 43, which then clears the land-reform threshold of 40 below in the same pass.
            if (spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] < 50)
            {
                spot.AddRapport(I18n.DisplayText("WuhanPropaganda"));
                spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] += 5;
                spot.WorkersRelationsFactions[SetUpAssociations.setup.Communists] += 5;
                spot.StudentsRelationsFactions[SetUpAssociations.setup.Communists] += 5;
                // Peasants were below 50 before the +5, so this cap only matters for the worker
                // and student values, whose prior levels were not checked.
                if (spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] > 100)
                {
                    spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] = 100;
                }
                if (spot.WorkersRelationsFactions[SetUpAssociations.setup.Communists] > 100)
                {
                    spot.WorkersRelationsFactions[SetUpAssociations.setup.Communists] = 100;
                }
                if (spot.StudentsRelationsFactions[SetUpAssociations.setup.Communists] > 100)
                {
                    spot.StudentsRelationsFactions[SetUpAssociations.setup.Communists] = 100;
                }
            }

            // Land reform targets mostly rural districts: peasant sympathy above 40 and base
            // industry revenue below 15. A district with industry 10 to 14 can get both land
            // reform and a strike in the same pass.
            if (spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] > 40 && spot.Base_revenusIndustrie < 15)
            {
                // The full reform applies only when the first army slot is empty. With an occupied
                // slot, the milder -5 variant in the else branch runs instead.
                if (spot.Armee1Token.unit == null)
                {
                    spot.AddRapport(I18n.DisplayText("WuhanLandReform"));
                    // Adds peasant sympathy times 5 to the manpower of the newly spawned rebel
                    // unit. Example: sympathy 43 adds 215 manpower.
                    SpawnUnitsManager.manager.SpawnPeasantRebels(spot).manpower += spot.PeasantsRelationsFactions[SetUpAssociations.setup.Communists] * 5;
                    // Vitality drops by 20 and is floored at 0. Gentry and merchant sympathy for
                    // both Communists and GMD drop by 20 and are floored at 0 as well.
                    spot.vitalite -= 20;
                    if (spot.vitalite < 0)
                    {
                        spot.vitalite = 0;
                    }

                    spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] -= 20;
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] -= 20;
                    if (spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                    {
                        spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                    }
                    if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                    {
                        spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                    }

                    spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] -= 20;
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] -= 20;
                    if (spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                    {
                        spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                    }
                    if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                    {
                        spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                    }

                    // With the second army slot free, at most one defensive unit spawns.
                    // Provincial police take priority when their progress has reached 100. The
                    // merchant corps spawns only when police did not and its own progress has
                    // reached 100. Both need a tax collector and an owner that is neither Rebels
                    // nor Brigands, and the chosen progress counter is reset to 0.
                    if (spot.Armee2Token.unit == null)
                    {
                        if (spot.progression_IncreasePoliceForces >= 100 && spot.Armee2Token.unit == null && spot.TaxeCollector != null && spot.owner != SetUpAssociations.setup.Rebels && spot.owner != SetUpAssociations.setup.Brigands)
                        {
                            UniteCombattante militia = SpawnUnitsManager.manager.SpawnProvincialPolice(spot, spot.TaxeCollector);
                            militia.UpdateUniteStrenght();
                            militia.SetApparence();
                            spot.progression_IncreasePoliceForces = 0;
                            spot.RefreshMapDisplay();
                        }
                        else if (spot.progression_MerchantMilitia >= 100 && spot.Armee2Token.unit == null && spot.TaxeCollector != null && spot.owner != SetUpAssociations.setup.Rebels && spot.owner != SetUpAssociations.setup.Brigands)
                        {
                            spot.progression_MerchantMilitia = 0;
                            UniteCombattante militia = SpawnUnitsManager.manager.SpawnMerchantCorps(spot, spot.TaxeCollector);
                            militia.SetApparence();
                            militia.UpdateUniteStrenght();
                            spot.RefreshMapDisplay();
                        }
                    }

                }
                else
                {
                    // Milder reform: vitality and gentry/merchant sympathy toward both factions
                    // drop by 5 instead of 20, each floored at 0, and no unit is spawned.
                    spot.AddRapport(I18n.DisplayText("WuhanLandReformB"));
                    spot.vitalite -= 5;
                    if (spot.vitalite < 0)
                    {
                        spot.vitalite = 0;
                    }

                    spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] -= 5;
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] -= 5;
                    if (spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                    {
                        spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                    }
                    if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                    {
                        spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                    }

                    spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] -= 5;
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] -= 5;
                    if (spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                    {
                        spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                    }
                    if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                    {
                        spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                    }
                }
            }

            // A strike needs worker sympathy above 40, base industry revenue of at least 10, and
            // no strike already in progress. The Strike flag keeps the same district from
            // repeating these penalties on later turns while it stays set.
            if (spot.WorkersRelationsFactions[SetUpAssociations.setup.Communists] > 40 && spot.Base_revenusIndustrie >= 10 && !spot.Strike)
            {
                spot.AddRapport(I18n.DisplayText("WuhanStrike"));
                spot.Strike = true;

                spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] -= 5;
                spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] -= 5;
                if (spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                {
                    spot.GentryRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                }
                if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] < 0)
                {
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.Communists] = 0;
                }

                spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] -= 5;
                spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] -= 5;
                if (spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                {
                    spot.GentryRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                }
                if (spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] < 0)
                {
                    spot.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] = 0;
                }

                // Each strike lowers relations by 2 in both directions between each of GMD and
                // Communists and each of Japan, UK, USA and France, each floored at 0. Several
                // striking districts in one turn stack these penalties.
                SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.Japan] -= 2;
                SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.GMD] -= 2;
                if (SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.Japan] < 0)
                {
                    SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.Japan] = 0;
                }
                if (SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.GMD] < 0)
                {
                    SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.GMD] = 0;
                }

                SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.UK] -= 2;
                SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.GMD] -= 2;
                if (SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.UK] < 0)
                {
                    SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.UK] = 0;
                }
                if (SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.GMD] < 0)
                {
                    SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.GMD] = 0;
                }

                SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.USA] -= 2;
                SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.GMD] -= 2;
                if (SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.USA] < 0)
                {
                    SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.USA] = 0;
                }
                if (SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.GMD] < 0)
                {
                    SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.GMD] = 0;
                }

                SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.France] -= 2;
                SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.GMD] -= 2;
                if (SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.France] < 0)
                {
                    SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.France] = 0;
                }
                if (SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.GMD] < 0)
                {
                    SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.GMD] = 0;
                }

                SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.Japan] -= 2;
                SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.Communists] -= 2;
                if (SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.Japan] < 0)
                {
                    SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.Japan] = 0;
                }
                if (SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.Communists] < 0)
                {
                    SetUpAssociations.setup.Japan.relationsFaction[SetUpAssociations.setup.Communists] = 0;
                }

                SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.UK] -= 2;
                SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.Communists] -= 2;
                if (SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.UK] < 0)
                {
                    SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.UK] = 0;
                }
                if (SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.Communists] < 0)
                {
                    SetUpAssociations.setup.UK.relationsFaction[SetUpAssociations.setup.Communists] = 0;
                }

                SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.USA] -= 2;
                SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.Communists] -= 2;
                if (SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.USA] < 0)
                {
                    SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.USA] = 0;
                }
                if (SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.Communists] < 0)
                {
                    SetUpAssociations.setup.USA.relationsFaction[SetUpAssociations.setup.Communists] = 0;
                }

                SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.France] -= 2;
                SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.Communists] -= 2;
                if (SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.France] < 0)
                {
                    SetUpAssociations.setup.Communists.relationsFaction[SetUpAssociations.setup.France] = 0;
                }
                if (SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.Communists] < 0)
                {
                    SetUpAssociations.setup.France.relationsFaction[SetUpAssociations.setup.Communists] = 0;
                }
            }

            // Redraws every selected district once after all its effects, whether or not any
            // condition above matched.
            spot.RefreshMapDisplay();
        }
    }

    void Update()
    {

    }
}
