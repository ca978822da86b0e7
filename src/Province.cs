/*
 * Holds the state of one map province in a networked Unity strategy game and drives its map view.
 * Clicking or hovering the province refreshes the zoomed province map and opens selection lists,
 * and SetColor tints its sprite from the owning faction. Budget figures, trouble flags and
 * per-faction relation scores with six social groups are kept as public fields, turned into
 * rich-text strings for panels, and mirrored to other clients through Photon RPCs. Queries over
 * ListeDistricts give averages, counts and the provincial capital. For towns, UpdateGarnison
 * builds garrison unit lists by splitting the army tokens and gives each piece a spawn position,
 * and UnsetGarrisons later folds the pieces back into the first unit of each list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using System;


public class Province : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Gates all player interaction: when false, OnMouseDown and ZoomedInBack do nothing, and
    /// SetColor leaves the sprite transparent with the nonplayablearea tooltip and shrinks a town
    /// to nothing.
    /// </summary>
    public bool playable;

    /// <summary>
    /// SetColor makes town provinces fully opaque and half scale, and scales a non-playable town to
    /// zero so it vanishes from the map.
    /// </summary>
    [Header("Est une ville ?")]
    [Space(10)]
    public bool isTown;
    /// <summary>
    /// UpdateGarnison reads TownProvince.playable to choose between collecting existing armies and
    /// splitting the town spot's army tokens, so it must be assigned before that call.
    /// </summary>
    public Province TownProvince;
    /// <summary>
    /// LocalStrikeCheck writes this spot's Strike flag, and the town branch of UpdateGarnison reads
    /// its two army tokens. Only LocalStrikeCheck allows it to be null.
    /// </summary>
    public ProvinceSpots onMapSpot;
    public GameObject Map;

    [Header("Province données générales")]
    [Space(10)]
	public string nom;
	public string  provinceDescription;
    public Sprite provinceImage;
    public Sprite provinceIcon;
    [Space(10)]
    public string postegouverneur;
	/// <summary>
	/// SetColor takes its factionColor, and the non-town branch of UpdateGarnison keeps only units
	/// whose controller belongs to this faction.
	/// </summary>
	public FactionManager owner;
	/// <summary>
	/// Start fills this from the same GameObject and then calls SetColor, which reads and writes
	/// its colour.
	/// </summary>
	public SpriteRenderer provinceSR;
    [Space(3)]
    public ProvinceSpots capitale;
    public ProvinceSpots villeSecondaire;
    [Space(3)]
    public bool North;
    public bool South;
    public bool HugeProvince;
    public bool Mongolia;
    public bool Tibet;
    [Space(10)]
    public int Revenue;
    public int Bandits;
    public int RailCapacity;
    public bool Arsenal;
    public bool montagne;
    public bool fleuve;

    [Header("Troubles")]
    [Space(10)]
    public bool bandits;
	public bool pirates;
	public bool stragglers;
	public bool drought;
	public bool flood;
	public bool cholera;
	public bool strikes;

    [Space(10)]
    [Header("Invasion des Concessions")]
    public List<UprisingMapSpot> listUprisingSpots;
    public bool InvasionConessionsEnCours;
    public bool ConcessionsReturned;
    public List<UniteCombattante> listForeignUnits;
    /// <summary>
    /// UpdateGarnison rebuilds this list from scratch. In the town branch, index 0 is the token's
    /// original army. UnsetGarrisons merges the other entries back into that first unit.
    /// </summary>
    public List<UniteCombattante> listGarrisonUnits;
    /// <summary>
    /// Counterpart of listGarrisonUnits for the second army token (Armee2Token), handled the same
    /// way by UpdateGarnison and UnsetGarrisons.
    /// </summary>
    public List<UniteCombattante> listGarrisonUnitsB;
    public List<UniteCombattante> ListeUnitesUprising;
    [Space(5)]
    public List<Vector3> listSpawnCoordsGarrison;
    public List<UprisingMapSpot> listSpawnMapSpotsGarrison;
    public UprisingMapSpot SpotGarrison;
    /// <summary>
    /// Same rule for listGarrisonUnitsB, which the splitting in UpdateGarnison brings to at most
    /// four units.
    /// </summary>
    public List<Vector3> listSpawnCoordsGarrisonB;
    public List<UprisingMapSpot> listSpawnMapSpotsGarrisonB;
    public UprisingMapSpot SpotGarrisonB;
    [Space(5)]
    public UprisingMapSpot SpotGareA;
    public Vector3 CoordsSpotGareA;
    public UprisingMapSpot SpotGareB;
    public Vector3 CoordsSpotGareB;
    [Space(5)]
    public GameObject UprisingProofObject;



    public GunboatOnCityMap gunboat;

    [Header("Budget Provincial")]
    [Space(10)]
    public int budgetTotal;
    /// <summary>
    /// Revenue items that SetBudget adds into budgetTotal, together with revenusDouanes below.
    /// DisplayBudgetGains lists each one only when it is positive.
    /// </summary>
    public int landtax;
    public int industrytaxe;
    public int opiumtaxes;
    public int centralGovAllocation;
    public int piratesProfitSharing;
    public int banditsProfitSharing;
    public int revenusDouanes;

    /// <summary>
    /// Losses that SetBudget subtracts. DisplayBudgetAleas lists each one with a minus sign only
    /// when it is positive.
    /// </summary>
    public int pertesRevenusWarlords;
    public int pertesRevenusPirates;
    public int pertesRevenusBandits;
    public int pertesRevenusdrought;
    public int pertesRevenusflood;
    public int pertesRevenusstragglers;
    public int pertesRevenuscorruption;

    /// <summary>
    /// Policy budgets written by the SetBudget* RPCs. SetBudget does not include them in
    /// budgetTotal.
    /// </summary>
    public int budgetpeasantmilitia;
    public int budgetnouvellepolice;
    public int budgetarsenal;

    [Header("Relations Communites")]
    [Space(10)]
    //COMMUNISTES
    public int rel_com_peasants;
    public int rel_com_workers;
    public int rel_com_functionaries;
    public int rel_com_students;
    public int rel_com_merchants;
    public int rel_com_gentry;


    [Header("Relations KMT")]
    [Space(10)]
    //KMT
    public int rel_kmt_peasants;
    public int rel_kmt_workers;
    public int rel_kmt_functionaries;
    public int rel_kmt_students;
    public int rel_kmt_merchants;
    public int rel_kmt_gentry;


    [Header("Relations Warlords")]
    [Space(10)]
    //WARLORDS
    public int rel_warlords_peasants;
    public int rel_warlords_workers;
    public int rel_warlords_functionaries;
    public int rel_warlords_students;
    public int rel_warlords_merchants;
    public int rel_warlords_gentry;

    [Header("Troupes to create here")]
    [Space(10)]
    public UniteCombattante peasantMilitia;
    public UniteCombattante merchantMilitia;
    public UniteCombattante redpeasantMilitia;

    [Header("Progression des Politiques")]
    [Space(10)]
    public int progress_peasantMilitia;
    public int progress_reformePolice;
    public int progress_arsenal;

    [Header("RAPPORTS")]
    [Space(10)]
    public GameObject rapports;

    [Header("Vies Associative")]
    [Space(10)]
    public List<AssociationManager> listAssocs = new List<AssociationManager>();

    [Header("Economie")]
    [Space(10)]
    private int revenusAgriculture;
    private int revenusTaxesCommerce;
    private int revenusOpium;
    private int revenusMines;
    private int revenusIndustrie;


    public GameObject PanelProvince;
    /// <summary>
    /// RefreshProvinceMap and all the averaging and counting queries iterate this list. When it is
    /// empty, the averages and counts return 0, GetCapitale returns null and
    /// testIfUnitFromFactionInProvince returns false.
    /// </summary>
    public List<ProvinceSpots> ListeDistricts;
    /// <summary>
    /// In RefreshProvinceMap, each mirror's source district is redrawn before that mirror's own
    /// SetUpMirror call.
    /// </summary>
    public List <MirrorProvinceSpot> ListeMirrorDistricts;
    /// <summary>
    /// AddRapport and AddRapportMineur append strings to these lists in arrival order, keeping
    /// duplicates.
    /// </summary>
    public List<string> ListeRapports = new List<string>();
    public List<string> ListeRapportsMineurs = new List<string>();
    /// <summary>
    /// Each jump board re-places its tokens on every RefreshProvinceMap call.
    /// </summary>
    public List <JumpBoard> ListeJumpBoards;
    public List<Province> ProvincesVoisines;
    public List<Operation> Operations;
    public AssociationManager CCPUprisingPlanningComitee;
    public AssociationManager GMDUprisingPlanningComitee;

	[Space(10)]
	public HQpanel hqpanel;
    public ReportsPanelManager reportpanel;
    public DistrictHQManager provinceHQ;

    //COULEURS DES PROVINCES
    [Space(10)]
    Color KMTcolor = new Color(0.078f, 0.56f, 1, 0.5f);
    Color WuPeifucolor = new Color(0.09f, 0.93f, 0.47f, 0.5f);
    Color SunChuanfangcolor = new Color(1, 0.64f, 0, 0.5f);

    [Space(10)]
    public List<ProvinceVoisine> ListeLabelsVoisins;



    // INITIALISATION DES ZONES =========================================================================================
    void Start()
    {
        // The renderer is cached before SetColor runs, because SetColor reads and writes
        // provinceSR.color.
        provinceSR = this.gameObject.GetComponent<SpriteRenderer>();
        SetColor();
    }

    // INTERACTION AVEC LA CARTE ============================================================================================

    public void OnMouseDown()
    {
        // A click counts only when no panel is open and the pointer is not over a UI button. A
        // playable province then opens its map at orthographic size 8, the zoomed-in view.
        if (!NavigationManager.manager.CheckIfPanelOpen())
        {
            if (!NavigationManager.manager.over_UI_Btn)
            {
                if (playable)
                {
                    RefreshProvinceMap();
                    Camera.main.orthographicSize = 8;
                }
            }
        }
    }

    /// <summary>
    /// Reopens the province map at the wider orthographic size 16. Unlike OnMouseDown, it does not
    /// check over_UI_Btn.
    /// </summary>
    public void ZoomedInBack()
    {
        if (!NavigationManager.manager.CheckIfPanelOpen())
        {

            if (playable)
            {
                RefreshProvinceMap();
                Camera.main.orthographicSize = 16;
            }
        }
    }

    private void OnMouseOver()
    {
        // This runs every frame the cursor is over the collider, which keeps lastHoveredProvince
        // set to the province under the pointer.
        NavigationManager.manager.lastHoveredProvince = this;

        //OPEN SELECTION BOARD
        if (Input.GetMouseButtonDown(2))
        {
            // Mouse button 2 is the middle button. GetMouseButtonDown is true only on the frame
            // the press begins, so one click opens the character list once.
            provinceHQ.SetListCharacters(this);
        }
        
        if (Input.GetMouseButtonDown(1))
        {
            // Mouse button 1 is the right button; a right click opens the other HQ list for this
            // province.
            provinceHQ.SetList(this);
        }
    }


    public void RefreshProvinceMap()
    {
        // When no NavigationManager exists, the tooltip, camera, title and map resets are skipped,
        // but the map rebuild below still runs.
        if (NavigationManager.manager)
        {
            NavigationManager.manager.TurnOffAllTooltips();
            NavigationManager.manager.ResetChinaMapCamera();

            NavigationManager.manager.zoneTexteTitlepanel.text = I18n.DisplayText(nom);
            
            NavigationManager.manager.ResetCartes();
        }

        // The map is set to a fixed 1.8 scale rather than multiplied, so repeated refreshes do not
        // compound the scale.
        Map.transform.localScale = new Vector3(1.8f, 1.8f, 1f);

        foreach (ProvinceSpots d in ListeDistricts)
        {
            // Districts without a name text are not redrawn.
            if (d.TexteNom != null)
            {
                d.RefreshMapDisplay();
            }
        }

        foreach (MirrorProvinceSpot dd in ListeMirrorDistricts)
        {
            // The mirror's source district is redrawn first, so SetUpMirror runs after that
            // district's display has been refreshed.
            if (dd.district.TexteNom != null)
            {
                dd.district.RefreshMapDisplay();
            }

            dd.SetUpMirror();
        }

        foreach (JumpBoard j in ListeJumpBoards)
        {
            j.SetTokens();
        }

        foreach(ProvinceVoisine pr in ListeLabelsVoisins)
        {
            pr.Setup();
        }

        // Marks this province as the one dialogue actions act on. This runs even when
        // NavigationManager is absent.
        DialoguesActions.conv.ActiveProvince = this;
    }
    /// <summary>
    /// Tooltip cases. Owned and playable: texteInfobulle gets the raw nom with dictionary lookup
    /// on, and the MapElementsUi component must exist. Not playable: the translated nonplayablearea
    /// text with lookup off. Playable but unowned: the translated nom with lookup on. The fallback
    /// colour keeps a blue RGB at alpha 0, so the sprite is invisible.
    /// </summary>
    public void SetColor()
    {
        if (owner != null && playable)
        {
            provinceSR.color = owner.factionColor;
            this.gameObject.GetComponent<MapElementsUi>().getTextFromDictionary = true;
            this.gameObject.GetComponent<MapElementsUi>().texteInfobulle = nom;
        }
        else
        {
            provinceSR.color = new Color(0.078f, 0.56f, 1, 0f);
            if (!playable && this.gameObject.GetComponent<MapElementsUi>())
            {
                this.gameObject.GetComponent<MapElementsUi>().getTextFromDictionary = false;
                this.gameObject.GetComponent<MapElementsUi>().texteInfobulle = I18n.DisplayText("nonplayablearea");
            }
            else if (this.gameObject.GetComponent<MapElementsUi>())
            {
                this.gameObject.GetComponent<MapElementsUi>().getTextFromDictionary = true;
                this.gameObject.GetComponent<MapElementsUi>().texteInfobulle = I18n.DisplayText(nom);
            }
        }

        if (isTown)
        {
            // Towns keep the chosen RGB but are forced to alpha 1, so an unowned playable town
            // shows the fallback blue fully opaque.
            provinceSR.color = new Color(provinceSR.color.r, provinceSR.color.g, provinceSR.color.b, 1f);

            if (!playable)
            {
                this.gameObject.transform.localScale = new Vector3(0f, 0f, 1f);
            }
            else
            {
                this.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            }
        }
    }


    /// <summary>
    /// Recomputes budgetTotal from zero: seven revenue fields minus seven loss fields, floored at
    /// 0. For example, landtax 100, industrytaxe 50 and 180 of losses give -30, which is stored and
    /// returned as 0.
    /// </summary>
    public int SetBudget()
    {
        budgetTotal = 0;

        budgetTotal = budgetTotal + landtax;
        budgetTotal = budgetTotal + industrytaxe;
        budgetTotal = budgetTotal + opiumtaxes;
        budgetTotal = budgetTotal + centralGovAllocation;
        budgetTotal = budgetTotal + revenusDouanes;
        budgetTotal = budgetTotal + piratesProfitSharing;
        budgetTotal = budgetTotal + banditsProfitSharing;

        budgetTotal = budgetTotal - pertesRevenusWarlords;
        budgetTotal = budgetTotal - pertesRevenusPirates;
        budgetTotal = budgetTotal - pertesRevenusBandits;
        budgetTotal = budgetTotal - pertesRevenusdrought;
        budgetTotal = budgetTotal - pertesRevenusflood;
        budgetTotal = budgetTotal - pertesRevenusstragglers;
        budgetTotal = budgetTotal - pertesRevenuscorruption;

        if (budgetTotal < 0)
        {
            budgetTotal = 0;
        }

        return budgetTotal;
    }

    /// <summary>
    /// Calls SetBudget, so building this text also refreshes budgetTotal. The header shows the
    /// floored total, and each positive revenue item gets a "*label amount" line. The tags are
    /// TextMeshPro rich-text markup.
    /// </summary>
    public string DisplayBudgetGains()
    {
        string displayBudget = "<uppercase><b><u>" + I18n.DisplayText("budgetprovincial") + ":</u>" + SetBudget() + "$</b></uppercase>" +"\n\n";
        displayBudget = displayBudget + "<color=green><b><u>" + I18n.DisplayText("revenus") + "</b></u></color>"+"\n";
        //BUDGET DE LA PROVINCE

        if (landtax > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("landtaxe") + " " + landtax + "\n";
        }
        if (industrytaxe > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("industrytaxe") + " " + industrytaxe + "\n";
        }
        if (opiumtaxes > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("opiumtaxes") + " " + opiumtaxes + "\n";
        }
        if (centralGovAllocation > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("centralGovAllocation") + " " + centralGovAllocation + "\n";
        }
        if (revenusDouanes > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("revenusDouanes") + " " + revenusDouanes + "\n";
        }
        if (piratesProfitSharing > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("piratesProfitSharing") + " " + piratesProfitSharing + "\n";
        }
        if (banditsProfitSharing > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("banditsProfitSharing") + " " + banditsProfitSharing + "\n";
        }

        return displayBudget;
    }

    /// <summary>
    /// Returns only the yellow Policies header; no policy lines are appended to it.
    /// </summary>
    public string DisplayBudgetPolicies()
    {
        string displayBudget = "<color=yellow><b><u>" + I18n.DisplayText("Policies") + "</u></b></color>"+"\n";
        
        

        return displayBudget;
    }

    /// <summary>
    /// Each positive loss gets an orange "-amount" line. With no losses, only the header is
    /// returned.
    /// </summary>
    public string DisplayBudgetAleas()
    {
        string displayBudget = "<color=orange><b><u>" + I18n.DisplayText("Aleas") + "</u></b></color>" + "\n";
        
        if (pertesRevenusWarlords > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusWarlords") + "<color=orange> -" + pertesRevenusWarlords + "</color>" + "\n";
        }
        if (pertesRevenuscorruption > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenuscorruption") + "<color=orange> -" + pertesRevenuscorruption + "</color>" + "\n";
        }
        if (pertesRevenusPirates > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusPirates") + "<color=orange> -" + pertesRevenusPirates + "</color>" + "\n";
        }
        if (pertesRevenusBandits > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusBandits") + "<color=orange> -" + pertesRevenusBandits + "</color>" + "\n";
        }
        if (pertesRevenusstragglers > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusstragglers") + "<color=orange> -" + pertesRevenusstragglers + "</color>" + "\n";
        }
        if (pertesRevenusdrought > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusdrought") + "<color=orange> -" + pertesRevenusdrought + "</color>" + "\n";
        }
        if (pertesRevenusflood > 0)
        {
            displayBudget = displayBudget + "*" + I18n.DisplayText("pertesRevenusflood") + "<color=orange> -" + pertesRevenusflood + "</color>" + "\n";
        }
        return displayBudget;
    }

    /// <summary>
    /// Prints all eighteen scores as percentages in three blocks: KMT, then communists, then
    /// warlords. Each block lists peasants, workers, students, functionaries, merchants and gentry
    /// in that order.
    /// </summary>
    public string DisplayRelations()
    {
        string displayrelations = "<uppercase><b><u>"+ I18n.DisplayText("RelationsSociety") +"</uppercase></b></u>" + "\n\n";
        displayrelations = displayrelations + "<color=#87C7FF><b><u>" + I18n.DisplayText("RelationsSocietyKMT") + "</u></b></color>" + "\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relpeasants") + ": " + rel_kmt_peasants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relworkers") + ": " + rel_kmt_workers + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relstudents") + ": " + rel_kmt_students + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relfunctionaries") + ": " + rel_kmt_functionaries + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relmerchants") + ": " + rel_kmt_merchants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relgentry") + ": " + rel_kmt_gentry + "%\n";


        displayrelations = displayrelations + "<color=orange><b><u>" + I18n.DisplayText("RelationsSocietyCoco") + "</u></b></color>" + "\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relpeasants") + ": " + rel_com_peasants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relworkers") + ": " + rel_com_workers + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relstudents") + ": " + rel_com_students + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relfunctionaries") + ": " + rel_com_functionaries + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relmerchants") + ": " + rel_com_merchants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relgentry") + ": " + rel_com_gentry + "%\n";

        displayrelations = displayrelations + "<color=yellow><b><u>" + I18n.DisplayText("RelationsSocietyWarlords") + "</u></b></color>" + "\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relpeasants") + ": " + rel_warlords_peasants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relworkers") + ": " + rel_warlords_workers + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relstudents") + ": " + rel_warlords_students + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relfunctionaries") + ": " + rel_warlords_functionaries + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relmerchants") + ": " + rel_warlords_merchants + "%\n";
        displayrelations = displayrelations + "*" + I18n.DisplayText("relgentry") + ": " + rel_warlords_gentry + "%\n";
        
        return displayrelations;
    }

    /// <summary>
    /// Appends one localized description per active trouble flag, in a fixed order. someHazard
    /// records whether any line was added, so noHazard_descr appears only when every flag is false.
    /// </summary>
    public string DisplayHazards()
    {
        string displayhazards = "<uppercase><b><u>" + I18n.DisplayText("Provincehazards") + ":</u></b></uppercase>" + "\n";

        bool someHazard = false;

        if (bandits)
        {
            displayhazards = displayhazards + I18n.DisplayText("bandits_descr") + "\n";
            someHazard = true;
        }
        if (pirates)
        {
            displayhazards = displayhazards + I18n.DisplayText("pirates_descr") + "\n";
            someHazard = true;
        }
        if (stragglers)
        {
            displayhazards = displayhazards + I18n.DisplayText("strayingdeserters_descr") + "\n";
            someHazard = true;
        }
        if (drought)
        {
            displayhazards = displayhazards + I18n.DisplayText("drought_descr") + "\n";
            someHazard = true;
        }
        if (flood)
        {
            displayhazards = displayhazards + I18n.DisplayText("flood_descr") + "\n";
            someHazard = true;
        }
        if (cholera)
        {
            displayhazards = displayhazards + I18n.DisplayText("cholera_descr") + "\n";
            someHazard = true;
        }
        if (strikes)
        {
            displayhazards = displayhazards + I18n.DisplayText("strikes_descr") + "\n";
            someHazard = true;
        }

        if (!someHazard)
        {
            displayhazards = displayhazards + I18n.DisplayText("noHazard_descr") + "\n";
        }

       return displayhazards;
    }

    /// <summary>
    /// Strings are stored as given, with no check for duplicates.
    /// </summary>
    public void AddRapportMineur(string rapport)
    {
        ListeRapportsMineurs.Add(rapport);
    }

    public void AddRapport(string rapport)
    {
        ListeRapports.Add(rapport);
    }

    /// <summary>
    /// The reports object is activated before it blinks. The Blink component is optional; without
    /// it, the object is only shown.
    /// </summary>
    public void MakeReportBlink()
    {
        rapports.SetActive(true);

        if (rapports.GetComponent<Blink>())
        {
            rapports.GetComponent<Blink>().MakeBlink();
        }
    }

    /// <summary>
    /// Stops at the first district that reports a unit of the faction.
    /// </summary>
    public bool testIfUnitFromFactionInProvince(FactionManager faction)
	{
		bool test = false;

		foreach (ProvinceSpots spots in ListeDistricts)
		{
			if (spots.TestIfUnitFromFaction(faction))
			{
				test = true;
				break;
			}
		}

		return test;
	}

	/// <summary>
	/// Finds the first character in ListManager's list who holds this province's governor post. The
	/// search ends at that first holder: if that character is dead, the result is null, as it is
	/// when nobody holds the post.
	/// </summary>
	public PnjManager GetGovernor()
	{
		PnjManager gouverneur = null;

		foreach (PnjManager pm in ListManager.manager.GetListPersos())
		{
			// When no post name is set, no character can match, and the method returns null.
			if (this.postegouverneur != null)
			{
				if (pm.TestSiJob(this.postegouverneur))
				{
					if (pm.isDead)
					{
						break;
					}
					else
					{
						gouverneur = pm;
						break;
					}
				}
			}
		}

		return gouverneur;
	}

	/// <summary>
	/// Clears governor posts before granting the new one. For each character and each province, the
	/// new governor loses every province's governor post, and any other character loses this
	/// province's post. AddJob comes last because, if it ran earlier, the loop would remove the
	/// post just granted. When connected, each RemoveJob and AddJob is repeated on the other
	/// clients by RPC.
	/// </summary>
	public void ChangeGovernor(PnjManager newgovernor)
	{
		foreach (PnjManager pm in ListManager.manager.GetListPersos())
		{
			foreach (Province pr in ListManager.manager.GetListProvinces())
			{
				if (pr.postegouverneur != null && pm == newgovernor)
				{
					pm.RemoveJob(pr.postegouverneur);

					if (PhotonNetwork.IsConnected)
					{
						pm.photonView.RPC("RemoveJob", RpcTarget.Others, pr.postegouverneur);
					}
				}
				else if (pr == this)
				{
					pm.RemoveJob(this.postegouverneur);

					if (PhotonNetwork.IsConnected)
					{
						pm.photonView.RPC("RemoveJob", RpcTarget.Others, this.postegouverneur);
					}
				}
			}
		}

		newgovernor.AddJob(this.postegouverneur);

		if (PhotonNetwork.IsConnected)
		{
			newgovernor.photonView.RPC("AddJob", RpcTarget.Others, this.postegouverneur);
		}
	}

	/// <summary>
	/// Sets onMapSpot.Strike as soon as one association in listAssocs is on strike. With none on
	/// strike, the flag is cleared, except from turn 416 through 424 inclusive, when it is left as
	/// it was. Both writes are skipped when onMapSpot is null.
	/// </summary>
	public void LocalStrikeCheck()
	{
		bool strike = false;

		foreach (AssociationManager association in this.listAssocs)
		{
			if (association.enGreve)
			{
				strike = true;

				if (this.onMapSpot != null)
				{
					this.onMapSpot.Strike = true;
				}
				break;
			}
		}

		if (!strike)
		{
			if ((GameSetUp.setup.Turn < 416 || GameSetUp.setup.Turn > 424) && this.onMapSpot != null)
			{
				this.onMapSpot.Strike = false;
			}
		}
	}

	/// <summary>
	/// Returns the first district whose CapitaleProvince flag is set, or null if none is. It reads
	/// ListeDistricts, not the capitale field. Non-capital districts reach the continue, so the
	/// break runs only after a match.
	/// </summary>
	public ProvinceSpots GetCapitale()
	{
		ProvinceSpots capitale = null;

		foreach (ProvinceSpots spot in this.ListeDistricts)
		{
			if (spot.CapitaleProvince)
			{
				capitale = spot;
			}
			else
			{
				continue;
			}

			break;
		}

		return capitale;
	}

	/// <summary>
	/// Average over all districts of GetNumberOfTroopsCanSupport, using integer division. For
	/// example, districts supporting 10, 7 and 5 give 22 / 3 = 7.
	/// </summary>
	public int GetMediumSupply()
	{
		int value = 0;

		foreach (ProvinceSpots spot in this.ListeDistricts)
		{
			value += spot.GetNumberOfTroopsCanSupport();
		}

		if (this.ListeDistricts.Count != 0)
		{
			value = (int)Mathf.Floor(value / this.ListeDistricts.Count);
		}

		return value;
	}

	/// <summary>
	/// Same integer average, taken over every district whether owned or not, of each district's
	/// influence for the faction.
	/// </summary>
	public int GetMediumInfluence(FactionManager faction)
	{
		int value = 0;

		foreach (ProvinceSpots spot in this.ListeDistricts)
		{
			value += spot.GetMediumInfluence(faction);
		}

		if (this.ListeDistricts.Count != 0)
		{
			value = (int)Mathf.Floor(value / this.ListeDistricts.Count);
		}

		return value;
	}

	/// <summary>
	/// Averages influence only over districts the faction owns. Owned districts at 40 and 25 give
	/// 65 / 2 = 32, whatever the unowned districts hold. When the faction owns no district, the
	/// result is 0.
	/// </summary>
	public int GetMediumInfluenceInControlledDistricts(FactionManager faction)
	{
		int value = 0;
		int districtControlledByFaction = CountFactionDistricts(faction);

		foreach (ProvinceSpots spot in this.ListeDistricts)
		{
			if (spot.owner == faction)
			{
				value += spot.GetMediumInfluence(faction);
			}
		}

		if (districtControlledByFaction > 0)
		{
			value = (int)Mathf.Floor(value / districtControlledByFaction);
		}

		return value;
	}

	public int CountFactionDistricts(FactionManager faction)
	{
		int count = 0;

		foreach (ProvinceSpots spot in this.ListeDistricts)
		{
			if (spot.owner == faction)
			{
				count += 1;
			}
		}

		return count;
	}

	/// <summary>
	/// Keeps only districts whose province reference points back to this province, so a district
	/// listed here but assigned to another province is left out.
	/// </summary>
	public List<ProvinceSpots> GetListReallyActiveDistricts()
	{
		List<ProvinceSpots> districts = new List<ProvinceSpots>();

		foreach(ProvinceSpots d in this.ListeDistricts)
		{
			if (d.province == this)
			{
				districts.Add(d);
			}
		}

		return districts;
	}

    /// <summary>
    /// Calls UnsetUnit on each active army whose province is this one.
    /// </summary>
    public void UnsetArmiesInProvince()
	{
		foreach (UniteCombattante unit in ListManager.manager.GetListActiveArmees())
		{
			if (unit.province == this)
			{ 
				unit.UnsetUnit();
			}
		}
	}

	/// <summary>
	/// RPC receivers that store a value sent by another client. They neither clamp it nor forward
	/// it.
	/// </summary>
	[PunRPC]
	public void SetProgress_peasantMilitia(int score)
	{
		this.progress_peasantMilitia = score;
	}

	[PunRPC]
	public void SetProgress_reformePolice(int score)
	{
		this.progress_reformePolice = score;
	}

	[PunRPC]
	public void SetProgress_arsenal(int score)
	{
		this.progress_arsenal = score;
	}

	/// <summary>
	/// Stores a minor report received from another client, without blinking the reports icon.
	/// </summary>
	[PunRPC]
	private void SetMinorReport(string rapport)
	{
		this.AddRapportMineur(rapport);
	}

	/// <summary>
	/// Network counterpart of AddRapport that also makes the reports icon blink.
	/// </summary>
	[PunRPC]
	private void SetMajorReport(string rapport)
	{
		this.AddRapport(rapport);
		this.MakeReportBlink();
	}

	/// <summary>
	/// Rebuilds both garrison lists, then assigns spawn data. If the town province is not playable,
	/// listGarrisonUnits gathers armies already here. Otherwise, each of the town spot's two army
	/// tokens is split into several units that take separate garrison spots. Spawn coordinates and
	/// uprising spots are then handed out by list index.
	/// </summary>
	[PunRPC]
	public void UpdateGarnison()
	{
		listGarrisonUnits = new List<UniteCombattante>();
        listGarrisonUnitsB = new List<UniteCombattante>();
        List<UniteCombattante> unitArmees = ListManager.manager.GetListArmees();

        if (!TownProvince.playable)
        {
            foreach (UniteCombattante unit in unitArmees)
            {
                // A unit is kept when it is located here, has men and a controller, is controlled
                // by the owner's faction, is not temporary, and does not belong to an association
                // based in this province.
                if (unit.province == this && unit.manpower > 0 && unit.Controller != null)
                {
                    if (unit.Controller.faction == owner && !unit.TemporaryUnit)
                    {
                        if (unit.ParentAssociation == null || unit.ParentAssociation.localization != this)
                        {
                            listGarrisonUnits.Add(unit);
                        }
                    }
                }
            }
        }else
        {
            onMapSpot.RefreshMapDisplay();

            Debug.Log("<color=purple><b>UPDATE GARRISON</b></color>");

            if (onMapSpot.Armee1Token.unit != null)
            {
                Debug.Log("<color=purple><b>UPDATE GARRISON</b>==>Start spot 1</color>");
                listGarrisonUnits.Add(onMapSpot.Armee1Token.unit);

                int iteration = 0;

                // The split threshold depends on the army's size: over 80000 men stops at 10000,
                // over 50000 at 7500, over 10000 at 1500, and anything else at 500. For example,
                // 60000 men picks 7500.
                int manpower = 500;
                if (onMapSpot.Armee1Token.unit.manpower > 80000)
                {
                    manpower = 10000;
                }
                else
                if (onMapSpot.Armee1Token.unit.manpower > 50000)
                {
                    manpower = 7500;
                }
                else
                if (onMapSpot.Armee1Token.unit.manpower > 10000)
                {
                    manpower = 1500;
                }

                onMapSpot.Armee1Token.unit.uprisingSpot = SpotGarrison;

                // Each pass splits every unit in the list once, provided the first unit has over
                // 1500 men and the list holds fewer than five units. The count therefore goes 1,
                // 2, 4, 8, and at eight the Count < 6 guard ends the loop. Passes also stop once
                // the original army is at or below the threshold, or after five passes. A pass
                // that fails the inner test still uses up one of the five.
                while (onMapSpot.Armee1Token.unit.manpower > manpower && iteration < 5 && listGarrisonUnits.Count < 6)
                {
                    Debug.Log("<color=pink><b>ITERATION</b>==></color>" + iteration);
                    iteration = iteration + 1;
                    if (listGarrisonUnits[0].manpower > 1500 && listGarrisonUnits.Count < 5)
                    {
                        Debug.Log("<color=pink><b>Do again</b>==></color>" + iteration);
                        List<UniteCombattante> subUnits = new List<UniteCombattante>();
                        // New pieces are collected in subUnits first, because adding to
                        // listGarrisonUnits while iterating over it would throw.
                        foreach (UniteCombattante unite in listGarrisonUnits)
                        {
                            UniteCombattante subUnit = unite.Split();
                            subUnits.Add(subUnit);
                            subUnit.uprisingSpot = SpotGarrison;
                        }

                        foreach (UniteCombattante sousUnite in subUnits)
                        {
                            listGarrisonUnits.Add(sousUnite);
                        }
                    }
                }

                Debug.Log("<color=orange><b>Number of men</b>==></color>" + onMapSpot.Armee1Token.unit.manpower);

            }

            Debug.Log("<color=brown><b>Number of units</b>==></color>" + listGarrisonUnits.Count);

            if (onMapSpot.Armee2Token.unit != null)
            {
                listGarrisonUnitsB.Add(onMapSpot.Armee2Token.unit);

                int iteration = 0;

                int manpower = 500;
                if (onMapSpot.Armee2Token.unit.manpower > 80000)
                {
                    manpower = 10000;
                }
                else
                if (onMapSpot.Armee2Token.unit.manpower > 50000)
                {
                    manpower = 7500;
                }
                else
                if (onMapSpot.Armee2Token.unit.manpower > 10000)
                {
                    manpower = 1500;
                }

                onMapSpot.Armee2Token.unit.uprisingSpot = SpotGarrisonB;

                // Same scheme for the second token. Here a pass needs fewer than four units, so
                // the list grows at most 1, 2, 4, and there is no outer count guard.
                while (onMapSpot.Armee2Token.unit.manpower > manpower && iteration < 5)
                {
                    iteration = iteration + 1;
                    if (listGarrisonUnitsB[0].manpower > 1500 && listGarrisonUnitsB.Count < 4)
                    {
                        List<UniteCombattante> subUnits = new List<UniteCombattante>();
                        foreach (UniteCombattante unite in listGarrisonUnitsB)
                        {
                            UniteCombattante subUnit = unite.Split();
                            subUnits.Add(subUnit);
                            subUnit.uprisingSpot = SpotGarrisonB;
                        }

                        foreach (UniteCombattante sousUnite in subUnits)
                        {
                            listGarrisonUnitsB.Add(sousUnite);
                        }
                    }
                }
            }
        }

        // Unit i in each list takes spawn coordinate i, so the coordinate list must be at least as
        // long as the unit list. When the map-spot list is shorter, later units keep their current
        // uprising spot.
        int count = 0;

        foreach(UniteCombattante u in listGarrisonUnits)
        {
            u.spawnCoords = listSpawnCoordsGarrison[count];

            if(listSpawnMapSpotsGarrison.Count >= count + 1)
            {
                u.uprisingSpot = listSpawnMapSpotsGarrison[count];
            }

            count = count + 1;
        }

        count = 0;

        foreach (UniteCombattante u in listGarrisonUnitsB)
        {
            u.spawnCoords = listSpawnCoordsGarrisonB[count];

            if (listSpawnMapSpotsGarrisonB.Count >= count + 1)
            {
                u.uprisingSpot = listSpawnMapSpotsGarrisonB[count];
            }

            count = count + 1;
        }
    }

    /// <summary>
    /// Reverses the splitting. Each unit after index 0 that has the same controller as the first
    /// unit has its men and equipment added to the first unit and then zeroed, and it loses its
    /// controller and spot. Units with another controller are skipped. A list of zero or one units
    /// is left untouched.
    /// </summary>
    public void UnsetGarrisons()
    {
        if(listGarrisonUnits.Count > 1)
        {
            Debug.Log("<color=grey>OK on parcours la liste</color>");
            foreach (UniteCombattante unitToMove in listGarrisonUnits)
            {
                if (unitToMove != listGarrisonUnits[0])
                {
                    if (unitToMove.Controller == listGarrisonUnits[0].Controller)
                    {
                        Debug.Log("<color=blue>"+unitToMove+"</color>");
                        listGarrisonUnits[0].manpower = listGarrisonUnits[0].manpower + unitToMove.manpower;
                        unitToMove.manpower = 0;

                        listGarrisonUnits[0].guns = listGarrisonUnits[0].guns + unitToMove.guns;
                        unitToMove.guns = 0;

                        listGarrisonUnits[0].mitrailleuses = listGarrisonUnits[0].mitrailleuses + unitToMove.mitrailleuses;
                        unitToMove.mitrailleuses = 0;

                        listGarrisonUnits[0].artillerie = listGarrisonUnits[0].artillerie + unitToMove.artillerie;
                        unitToMove.artillerie = 0;

                        listGarrisonUnits[0].automitrailleuse = listGarrisonUnits[0].automitrailleuse + unitToMove.automitrailleuse;
                        unitToMove.automitrailleuse = 0;

                        listGarrisonUnits[0].coolies = listGarrisonUnits[0].coolies + unitToMove.coolies;
                        unitToMove.coolies = 0;

                        listGarrisonUnits[0].cattle = listGarrisonUnits[0].cattle + unitToMove.cattle;
                        unitToMove.cattle = 0;

                        listGarrisonUnits[0].trucks = listGarrisonUnits[0].trucks + unitToMove.trucks;
                        unitToMove.trucks = 0;

                        unitToMove.Controller = null;
                        unitToMove.provinceSpots = null;

                        Debug.Log("<color=blue>"+listGarrisonUnits[0]+" manpower: </color>" + listGarrisonUnits[0].manpower);
                    }
                }
            }
        }else
        {
            Debug.Log("<color=red>PAS OK taille liste: </color>" + listGarrisonUnits.Count);
        }

        //DEUXIEME LISTE AVEC L'ARMEE DE CONSTRUIT
        if (listGarrisonUnitsB.Count > 1)
        {
            // Same merge for listGarrisonUnitsB, folding its pieces back into
            // listGarrisonUnitsB[0].
            foreach (UniteCombattante unitToMove in listGarrisonUnitsB)
            {
                if (unitToMove != listGarrisonUnitsB[0])
                {
                    if (unitToMove.Controller == listGarrisonUnitsB[0].Controller)
                    {
                        listGarrisonUnitsB[0].manpower = listGarrisonUnitsB[0].manpower + unitToMove.manpower;
                        unitToMove.manpower = 0;

                        listGarrisonUnitsB[0].guns = listGarrisonUnitsB[0].guns + unitToMove.guns;
                        unitToMove.guns = 0;

                        listGarrisonUnitsB[0].mitrailleuses = listGarrisonUnitsB[0].mitrailleuses + unitToMove.mitrailleuses;
                        unitToMove.mitrailleuses = 0;

                        listGarrisonUnitsB[0].artillerie = listGarrisonUnitsB[0].artillerie + unitToMove.artillerie;
                        unitToMove.artillerie = 0;

                        listGarrisonUnitsB[0].automitrailleuse = listGarrisonUnitsB[0].automitrailleuse + unitToMove.automitrailleuse;
                        unitToMove.automitrailleuse = 0;

                        listGarrisonUnitsB[0].coolies = listGarrisonUnitsB[0].coolies + unitToMove.coolies;
                        unitToMove.coolies = 0;

                        listGarrisonUnitsB[0].cattle = listGarrisonUnitsB[0].cattle + unitToMove.cattle;
                        unitToMove.cattle = 0;

                        listGarrisonUnitsB[0].trucks = listGarrisonUnitsB[0].trucks + unitToMove.trucks;
                        unitToMove.trucks = 0;

                        unitToMove.Controller = null;
                        unitToMove.provinceSpots = null;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Sends all eighteen relation scores to every other client through the private SetRel* RPCs,
    /// which overwrite the receiver's values rather than add to them.
    /// </summary>
    [PunRPC]
    public void SendGlobalRelationsUpdateRPC()
    {
        photonView.RPC("SetRelPaysansKMT", RpcTarget.Others, rel_kmt_peasants);
        photonView.RPC("SetRelPaysansCom", RpcTarget.Others, rel_com_peasants);
        photonView.RPC("SetRelPaysansWarlords", RpcTarget.Others, rel_warlords_peasants);

        photonView.RPC("SetRelGentryKMT", RpcTarget.Others, rel_kmt_gentry);
        photonView.RPC("SetRelGentryCom", RpcTarget.Others, rel_com_gentry);
        photonView.RPC("SetRelGentryWarlords", RpcTarget.Others, rel_warlords_gentry);

        photonView.RPC("SetRelWorkersKMT", RpcTarget.Others, rel_kmt_workers);
        photonView.RPC("SetRelWorkersCom", RpcTarget.Others, rel_com_workers);
        photonView.RPC("SetRelWorkersWarlords", RpcTarget.Others, rel_warlords_workers);

        photonView.RPC("SetRelFunctionariesKMT", RpcTarget.Others, rel_kmt_functionaries);
        photonView.RPC("SetRelFunctionariesCom", RpcTarget.Others, rel_com_functionaries);
        photonView.RPC("SetRelFunctionariesWarlords", RpcTarget.Others, rel_warlords_functionaries);

        photonView.RPC("SetRelStudentsKMT", RpcTarget.Others, rel_kmt_students);
        photonView.RPC("SetRelStudentsCom", RpcTarget.Others, rel_com_students);
        photonView.RPC("SetRelStudentsWarlords", RpcTarget.Others, rel_warlords_students);

        photonView.RPC("SetRelMerchantsKMT", RpcTarget.Others, rel_kmt_merchants);
        photonView.RPC("SetRelMerchantsCom", RpcTarget.Others, rel_com_merchants);
        photonView.RPC("SetRelMerchantsWarlords", RpcTarget.Others, rel_warlords_merchants);

    }

    /// <summary>
    /// Adds score to all six KMT relations and clamps each result to 0..100. For example, 95 + 10
    /// stores 100, and 3 - 10 stores 0.
    /// </summary>
    [PunRPC]
    public void ChangeRelAllKMT(int score)
    {
        rel_kmt_peasants = Mathf.Clamp(rel_kmt_peasants + score, 0, 100);
        rel_kmt_gentry = Mathf.Clamp(rel_kmt_gentry + score, 0, 100);
        rel_kmt_workers = Mathf.Clamp(rel_kmt_workers + score, 0, 100);
        rel_kmt_functionaries = Mathf.Clamp(rel_kmt_functionaries + score, 0, 100);
        rel_kmt_students = Mathf.Clamp(rel_kmt_students + score, 0, 100);
        rel_kmt_merchants = Mathf.Clamp(rel_kmt_merchants + score, 0, 100);

    }

    /// <summary>
    /// Same clamped shift, applied to the six communist scores.
    /// </summary>
    [PunRPC]
    public void ChangeRelAllPCC(int score)
    {
        rel_com_peasants = Mathf.Clamp(rel_com_peasants + score, 0, 100);
        rel_com_gentry = Mathf.Clamp(rel_com_gentry + score, 0, 100);
        rel_com_workers = Mathf.Clamp(rel_com_workers + score, 0, 100);
        rel_com_functionaries = Mathf.Clamp(rel_com_functionaries + score, 0, 100);
        rel_com_students = Mathf.Clamp(rel_com_students + score, 0, 100);
        rel_com_merchants = Mathf.Clamp(rel_com_merchants + score, 0, 100);
    }

    /// <summary>
    /// Same clamped shift, applied to the six warlord scores.
    /// </summary>
    [PunRPC]
    public void ChangeRelAllWarords(int score)
    {
        rel_warlords_peasants = Mathf.Clamp(rel_warlords_peasants + score, 0, 100);
        rel_warlords_gentry = Mathf.Clamp(rel_warlords_gentry + score, 0, 100);
        rel_warlords_workers = Mathf.Clamp(rel_warlords_workers + score, 0, 100);
        rel_warlords_functionaries = Mathf.Clamp(rel_warlords_functionaries + score, 0, 100);
        rel_warlords_students = Mathf.Clamp(rel_warlords_students + score, 0, 100);
        rel_warlords_merchants = Mathf.Clamp(rel_warlords_merchants + score, 0, 100);
    }

    [PunRPC]
    private void SetRelPaysansKMT(int score)
    {
        this.rel_kmt_peasants = score;
    }

    [PunRPC]
    private void SetRelPaysansCom(int score)
    {
        this.rel_com_peasants = score;
    }

    [PunRPC]
    private void SetRelPaysansWarlords(int score)
    {
        this.rel_warlords_peasants = score;
    }

    [PunRPC]
    private void SetRelGentryKMT(int score)
    {
        this.rel_kmt_gentry = score;
    }

    [PunRPC]
    private void SetRelGentryCom(int score)
    {
        this.rel_com_gentry = score;
    }

    [PunRPC]
    private void SetRelGentryWarlords(int score)
    {
        this.rel_warlords_gentry = score;
    }

    [PunRPC]
    private void SetRelWorkersKMT(int score)
    {
        this.rel_kmt_workers = score;
    }

    [PunRPC]
    private void SetRelWorkersCom(int score)
    {
        this.rel_com_workers = score;
    }

    [PunRPC]
    private void SetRelWorkersWarlords(int score)
    {
        this.rel_warlords_workers = score;
    }

    [PunRPC]
    private void SetRelFunctionariesKMT(int score)
    {
        this.rel_kmt_functionaries = score;
    }

    [PunRPC]
    private void SetRelFunctionariesCom(int score)
    {
        this.rel_com_functionaries = score;
    }

    [PunRPC]
    private void SetRelFunctionariesWarlords(int score)
    {
        this.rel_warlords_functionaries = score;
    }

    [PunRPC]
    private void SetRelStudentsKMT(int score)
    {
        this.rel_kmt_students = score;
    }

    [PunRPC]
    private void SetRelStudentsCom(int score)
    {
        this.rel_com_students = score;
    }

    [PunRPC]
    private void SetRelStudentsWarlords(int score)
    {
        this.rel_warlords_students = score;
    }
    [PunRPC]
    private void SetRelMerchantsKMT(int score)
    {
        this.rel_kmt_merchants = score;
    }

    [PunRPC]
    private void SetRelMerchantsCom(int score)
    {
        this.rel_com_merchants = score;
    }

    [PunRPC]
    private void SetRelMerchantsWarlords(int score)
    {
        this.rel_warlords_merchants = score;
    }

    /// <summary>
    /// Stores the policy budget exactly as received, with no range check.
    /// </summary>
    [PunRPC]
    private void SetBudgetpeasantmilitia(int score)
    {
        this.budgetpeasantmilitia = score;
    }

    [PunRPC]
    private void SetBudgetnouvellepolice(int score)
    {
        this.budgetnouvellepolice = score;
    }

    [PunRPC]
    private void SetBudgetarsenal(int score)
    {
        this.budgetarsenal = score;
    }

    void Update()
    {
    }




}
