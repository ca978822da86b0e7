using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// The computer's part of the turn. ResolveAITurn runs, for each character the computer plays, the
/// Resolve(pj) of the AI script that pj.IA names; the scripts are components of the scene (on this
/// object, its children or elsewhere), found by class name. The other members are the helpers that
/// the scripts call to pick their targets; a destination is always a neighbouring district the army
/// can enter, or null.
/// </summary>
public class AIManager : MonoBehaviour
{
    public static AIManager manager;

    // One entry per member count: the scripts only compare the number of selected members with
    // Count, and a faction with more members than entries pays a flat 600 to bring one more in.
    public List<int> CoutFaceRecrutementParAI = new List<int> { 100, 200, 300, 400, 500, 600 };

    // The script that GiantArmyCommunistChase hands the turn to (ai.GiantArmySurvivalAI_AI), the scene's.
    public GiantArmySurvivalAI GiantArmySurvivalAI_AI;

    // IA names given in GameSetUp that are no class name, and the script that plays them.
    static readonly Dictionary<string, string> ScriptsSousAutreNom = new Dictionary<string, string>
    {
        { "AreaDefender", "AreaDefenderStayInProvince" },
        // Takes the districts of the province where the character stands without leaving it.
        { "ShaanxiTakeOver", "AreaDefenderStayInProvince" },
        // The 1927 Guominjun push out of Shaanxi, east along the railway toward Shijiazhuang.
        { "ShaanxiBeijing1927AI", "HenanZhili1927AI" },
    };

    void Awake()
    {
        // In Awake, not Start: some scripts (CCP_PoliticalWorker_Shanghai_AI) use it in their Start.
        manager = this;
    }

    //===============================================
    //          TOUR DE L'IA
    //===============================================

    /// <summary>
    /// Once a turn. Online only the master plays the computer's characters; the scripts' actions
    /// reach the other clients through their own RPCs.
    /// </summary>
    public void ResolveAITurn()
    {
        if (PhotonNetwork.IsConnected && !PhotonNetwork.IsMasterClient)
            return;

        Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();
        foreach (MonoBehaviour script in GetComponentsInChildren<MonoBehaviour>().Concat(FindObjectsOfType<MonoBehaviour>()))
        {
            if (!scripts.ContainsKey(script.GetType().Name))
                scripts.Add(script.GetType().Name, script);
        }

        // A script can bring a character into play (Borodine_1925 frees LiSen): he acts in this same
        // pass if he comes later in the list.
        foreach (PnjManager pj in ListManager.manager.GetListPersos())
        {
            if (!JoueParIA(pj))
                continue;

            string nom = ScriptsSousAutreNom.ContainsKey(pj.IA) ? ScriptsSousAutreNom[pj.IA] : pj.IA;
            MethodInfo resolve = scripts.ContainsKey(nom) ? scripts[nom].GetType().GetMethod("Resolve", new[] { typeof(PnjManager) }) : null;
            if (resolve == null)
            {
                Debug.LogWarning("<color=red><b>IA introuvable</b></color> " + pj.IA + " pour " + pj.nom);
                continue;
            }

            // One script's fault is logged and does not stop the other characters' turn.
            try
            {
                resolve.Invoke(scripts[nom], new object[] { pj });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError("<color=red><b>IA " + nom + " de " + pj.nom + "</b></color> " + e.InnerException);
            }
        }
    }

    /// <summary>
    /// The computer plays a living, free character that has a script and is not kept from the AI
    /// (NoIA): one that a human handed over from his pool (AI_delegated, still Available, not exiled),
    /// or one in play (not HorsJeu, ActifAsPnJ) of a subfaction that no human plays.
    /// </summary>
    bool JoueParIA(PnjManager pj)
    {
        if (pj.isDead || pj.Arrested || pj.NoIA || string.IsNullOrEmpty(pj.IA))
            return false;
        if (pj.AI_delegated)
            return pj.Available && !pj.Exiled;
        return !pj.HorsJeu && pj.ActifAsPnJ && !GameSetUp.setup.SubFactionIsPlayedByHuman(pj.subfaction);
    }

    //===============================================
    //          DESTINATIONS DES ARMEES
    //===============================================

    /// <summary>
    /// The neighbour in that direction: Nord, Est, Sud, Ouest are the district's own neighbours; a
    /// two-sided direction (NordEst, SudOuest ...) is either of its two sides, at random when both
    /// can be entered. Null when there is none. Case is ignored ("NordOuEst" is written so).
    /// </summary>
    public ProvinceSpots GetDestinationMigration(UniteCombattante unit, string direction)
    {
        if (unit == null || unit.provinceSpots == null)
            return null;

        string dir = direction.ToLower();
        bool ouest = dir.EndsWith("ouest");
        List<ProvinceSpots> cotes = new List<ProvinceSpots>();
        if (dir.StartsWith("nord"))
            cotes.Add(unit.provinceSpots.Nord);
        if (dir.StartsWith("sud"))
            cotes.Add(unit.provinceSpots.Sud);
        if (ouest)
            cotes.Add(unit.provinceSpots.Ouest);
        else if (dir.EndsWith("est"))
            cotes.Add(unit.provinceSpots.Est);

        return Pick(cotes.Where(spot => PeutAllerSur(unit, spot)).ToList());
    }

    /// <summary>
    /// Attack: a neighbour held by a faction not allied to the army, the least defended first.
    /// </summary>
    public ProvinceSpots GetDestinationOffensifSoldats(UniteCombattante unit)
    {
        return MoinsDefendu(unit, Voisins(unit).Where(spot => !Allie(spot, unit.faction)));
    }

    /// <summary>
    /// Slip in: a neighbour held by a faction not allied to the army and where no enemy army stands.
    /// </summary>
    public ProvinceSpots GetDestinationInfiltration(UniteCombattante unit)
    {
        return Pick(Voisins(unit).Where(spot => !Allie(spot, unit.faction) && !spot.TestIfEnemyUnit(unit)).ToList());
    }

    /// <summary>
    /// Counter: a neighbour where an enemy army stands, the weakest first.
    /// </summary>
    public ProvinceSpots GetDestinationContrerEnemy(UniteCombattante unit)
    {
        return MoinsDefendu(unit, Voisins(unit).Where(spot => spot.TestIfEnemyUnit(unit)));
    }

    public ProvinceSpots GetRandomDestination(UniteCombattante unit)
    {
        return Pick(Voisins(unit));
    }

    /// <summary>
    /// The neighbour free of enemies that can feed the most men beyond those already there.
    /// </summary>
    public ProvinceSpots GetDestinationBestSupplied(UniteCombattante unit)
    {
        return Voisins(unit).Where(spot => !spot.TestIfEnemyUnit(unit)).OrderByDescending(Ravitaillement).FirstOrDefault();
    }

    /// <summary>
    /// Same measure over all the spot's neighbours; the callers test themselves whether their army
    /// can enter it.
    /// </summary>
    public ProvinceSpots GetBestSuppliedSpotVoisin(ProvinceSpots spot)
    {
        return spot.GetListSpotsVoisins().OrderByDescending(Ravitaillement).FirstOrDefault();
    }

    /// <summary>
    /// The next district on the way to the province capital (the district's DirectionCapitale, else
    /// the capital itself when it is a neighbour); null on the capital.
    /// </summary>
    public ProvinceSpots GetSpotTowardCapital(ProvinceSpots spot, UniteCombattante unit)
    {
        return spot == null ? null : VersVille(spot, spot.DirectionCapitale, spot.province.capitale, unit);
    }

    public ProvinceSpots GetSpotTowardSecondaryCity(ProvinceSpots spot, UniteCombattante unit)
    {
        return spot == null ? null : VersVille(spot, spot.DirectionCapitaleSecondaire, spot.province.villeSecondaire, unit);
    }

    /// <summary>
    /// Next step along the railway list toward the terminus; null on the terminus or off the line.
    /// The callers turn the terminus round at each end.
    /// </summary>
    public ProvinceSpots GetRailPatrolDestination(UniteCombattante unit, ProvinceSpots terminus, List<ProvinceSpots> railways)
    {
        ProvinceSpots etape = PremierPasVers(unit.provinceSpots, spot => spot == terminus, spot => spot == terminus || railways.Contains(spot));
        return PeutAllerSur(unit, etape) ? etape : null;
    }

    /// <summary>
    /// A neighbour on the railway list held by a faction not allied to the army, the least defended
    /// first.
    /// </summary>
    public ProvinceSpots GetRailPatrolOffensiveDestination(UniteCombattante unit, List<ProvinceSpots> railways)
    {
        return MoinsDefendu(unit, Voisins(unit).Where(spot => railways.Contains(spot) && !Allie(spot, unit.faction)));
    }

    /// <summary>
    /// First step toward the nearest district with a railway; a direction, when given, is taken if
    /// its neighbour has one.
    /// </summary>
    public ProvinceSpots GetDestinationNearestRailway(UniteCombattante unit, string direction = "")
    {
        ProvinceSpots etape = direction != "" ? GetDestinationMigration(unit, direction) : null;
        if (etape != null && etape.Railways)
            return etape;

        etape = PremierPasVers(unit.provinceSpots, spot => spot.Railways, spot => true);
        return PeutAllerSur(unit, etape) ? etape : null;
    }

    //===============================================
    //          CHOIX DANS LES LISTES
    //===============================================

    /// <summary>
    /// The first army of the list (the callers sort it) that stands on a district with men; null if
    /// none.
    /// </summary>
    public UniteCombattante PickArmyInList(List<UniteCombattante> armies)
    {
        return armies.FirstOrDefault(unit => unit != null && unit.provinceSpots != null && unit.manpower > 0);
    }

    public AssociationManager PickOrgaInList(List<AssociationManager> orgas)
    {
        return Pick(orgas);
    }

    public PnjManager PickPNJInList(List<PnjManager> pnjs)
    {
        return Pick(pnjs);
    }

    public ProvinceSpots PickDistrictInList(List<ProvinceSpots> districts)
    {
        return Pick(districts);
    }

    public ProvinceSpots PickSpotInList(List<ProvinceSpots> spots)
    {
        return Pick(spots);
    }

    //===============================================
    //          PROVINCES, ORGANISATIONS, TITRES
    //===============================================

    /// <summary>
    /// The province's districts that the faction holds and where no enemy army stands.
    /// </summary>
    public List<ProvinceSpots> GetListOfSafeProvinces(Province province, FactionManager faction)
    {
        if (province == null)
            return new List<ProvinceSpots>();
        return province.ListeDistricts.Where(spot => spot.owner == faction && !spot.TestIfEnemyUnit(faction)).ToList();
    }

    /// <summary>
    /// Share (0 to 1) of the province's districts that the faction holds.
    /// </summary>
    public float PartProvinceControllee(Province province, FactionManager faction)
    {
        if (province == null || province.ListeDistricts.Count == 0)
            return 0f;
        return (float)province.CountFactionDistricts(faction) / province.ListeDistricts.Count;
    }

    public ProvinceSpots PickRandomControlledDistrictInProvince(Province province, FactionManager faction)
    {
        if (province == null)
            return null;
        return Pick(province.ListeDistricts.Where(spot => spot.owner == faction).ToList());
    }

    /// <summary>
    /// The army standing in the province, of a faction not allied to this one, with the lowest
    /// loyalty; null if none.
    /// </summary>
    public UniteCombattante GetLowestLoyaltyEnemyUnitInProvince(Province province, FactionManager faction)
    {
        return ListManager.manager.GetListActiveArmees()
            .Where(unit => unit.province == province && unit.provinceSpots != null && !unit.faction.CheckAlliance(faction))
            .OrderBy(unit => unit.loyaute).FirstOrDefault();
    }

    public int GetMaxInfluenceCoco(AssociationManager association)
    {
        return GetMaxInfluenceFaction(association, "factionCommuniste");
    }

    /// <summary>
    /// The highest relation with the organisation among the characters of the faction of that name;
    /// 0 if none.
    /// </summary>
    public int GetMaxInfluenceFaction(AssociationManager association, string nomFaction)
    {
        FactionManager faction = ListManager.manager.GetListFactions().Find(f => f.nom == nomFaction);
        return faction == null ? 0 : association.GetFactionMaxRelation(faction);
    }

    /// <summary>
    /// Whether a living character holds that title or job.
    /// </summary>
    public bool CheckIfTitleAttributed(string title)
    {
        return ListManager.manager.GetListPersos().Any(pnj => pnj.TestSiJob(title));
    }

    //===============================================
    //          OUTILS
    //===============================================

    T Pick<T>(List<T> list) where T : class
    {
        if (list == null || list.Count == 0)
            return null;
        return list[Random.Range(0, list.Count)];
    }

    bool Allie(ProvinceSpots spot, FactionManager faction)
    {
        return spot.owner != null && spot.owner.CheckAlliance(faction);
    }

    int Ravitaillement(ProvinceSpots spot)
    {
        return spot.GetNumberOfTroopsCanSupport() - spot.NumberOfMenOnSpot();
    }

    ProvinceSpots MoinsDefendu(UniteCombattante unit, IEnumerable<ProvinceSpots> spots)
    {
        return spots.OrderBy(spot => spot.NumberOfEnemyMenOnSPot(unit.faction)).ThenBy(spot => Random.Range(0, 1000)).FirstOrDefault();
    }

    /// <summary>
    /// An army can enter a neighbour it may reach (rails for trains, no flood, playable province)
    /// unless both army places there are taken by friends, as for a player's move.
    /// </summary>
    bool PeutAllerSur(UniteCombattante unit, ProvinceSpots spot)
    {
        if (spot == null || spot == unit.provinceSpots || !spot.testIfUnitCanGoToSpot(unit))
            return false;
        bool plein = spot.Armee1Token != null && spot.Armee1Token.unit != null && spot.Armee2Token != null && spot.Armee2Token.unit != null;
        return !plein || spot.TestIfEnemyUnit(unit);
    }

    List<ProvinceSpots> Voisins(UniteCombattante unit)
    {
        if (unit == null || unit.provinceSpots == null)
            return new List<ProvinceSpots>();
        return unit.provinceSpots.GetListSpotsVoisins().Distinct().Where(spot => PeutAllerSur(unit, spot)).ToList();
    }

    ProvinceSpots VersVille(ProvinceSpots spot, ProvinceSpots direction, ProvinceSpots ville, UniteCombattante unit)
    {
        if (spot == ville)
            return null;
        if (direction == null && spot.GetListSpotsVoisins().Contains(ville))
            direction = ville;
        return PeutAllerSur(unit, direction) ? direction : null;
    }

    /// <summary>
    /// Breadth-first over the neighbours, only through spots that pass: the first step of a shortest
    /// way from the start to a spot that is the goal; null if the start is one or none is reached.
    /// </summary>
    ProvinceSpots PremierPasVers(ProvinceSpots depart, System.Func<ProvinceSpots, bool> but, System.Func<ProvinceSpots, bool> passage)
    {
        if (depart == null || but(depart))
            return null;

        Dictionary<ProvinceSpots, ProvinceSpots> premierPas = new Dictionary<ProvinceSpots, ProvinceSpots> { { depart, null } };
        Queue<ProvinceSpots> file = new Queue<ProvinceSpots>();
        file.Enqueue(depart);
        while (file.Count > 0)
        {
            ProvinceSpots spot = file.Dequeue();
            foreach (ProvinceSpots voisin in spot.GetListSpotsVoisins())
            {
                if (premierPas.ContainsKey(voisin) || !passage(voisin))
                    continue;
                premierPas[voisin] = premierPas[spot] ?? voisin;
                if (but(voisin))
                    return premierPas[voisin];
                file.Enqueue(voisin);
            }
        }
        return null;
    }
}
