/*
 * Holds one armed unit's state and the rules that act on it. That state covers owner, location,
 * type and trait flags, strength, equipment and status, and the rules cover morale tests, pay,
 * spies, truck breakdowns, splitting and uprising-map combat. Most changes are made locally and
 * then pushed to other Photon clients through the small [PunRPC] setters. Those setters receive
 * object names and resolve them with GameObject.Find, so the names must match scene objects.
 * Combat changes numbers and raises the moving, fighting or disbanding flags, and Update, run each
 * frame, moves the map token, counts progress frames and destroys the token when a disbanding
 * countdown ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using I2.Loc;
using UnityEngine.Assertions;
using System.Linq;

/// <summary>
/// Derives from MonoBehaviourPunCallbacks to get photonView, which every RPC call below goes
/// through, so networked play needs a PhotonView on the same GameObject.
/// </summary>
public class UniteCombattante : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Base name key; GetName prefers nomUsage over it, and GetDisplayedName prefers nomCustom over
    /// both.
    /// </summary>
    public string nom;
    public string nomUsage;
    public string nomCustom;
    public Sprite logounite;
    /// <summary>
    /// Filled from the faction's ZoomOutIcon by SetApparence and UpdateUnitIcons, except for the
    /// White Russian bandit case, which uses its own zoomed-out icon.
    /// </summary>
    public Sprite logouniteZoomedOut;

    public string IAdirection = "";

    [Space(10)]
    [Header("Provenance")]
    [Space(10)]
    public FactionManager faction;
    [Space(10)]
    public Province origine;
    [Space(10)]
    public Province province;
    [Space(10)]
    public ProvinceSpots provinceSpots;
    public ProvinceSpots movingFromSpot;
    [Space(10)]
    public Operation operation;
    public UprisingMapSpot uprisingSpot;
    [Space(10)]
    public AssociationManager ParentAssociation;
    [Space(10)]
    public PnjManager Controller;
    public PnjManager Tresorier;
    public ProvinceSpots homedistrict;
    [Space(10)]
    public Vector3 spawnCoords;

    [Space(10)]
    [Header("Qualite")]
    [Space(10)]
    public int moral;
    /// <summary>
    /// Subtracted from every CheckMoral roll and multiplied into gun, machine-gun and armored-car
    /// damage in both combat power methods.
    /// </summary>
    public int qualite;
    public int entrainement;
    /// <summary>
    /// Kept in 0–100 by ResolvePay, which adds 50 when the unit is paid and subtracts 10 when it is
    /// not. In UprisingCombat, 50 or less lets Police surrender and 25 or less lets Soldats change
    /// sides.
    /// </summary>
    public int loyaute;
    /// <summary>
    /// Values 1 to 4 choose the base pay in calculatePay; any other value uses the base of 10.
    /// </summary>
    public int officerRank;

    [Space(10)]
    [Header("Type")]
    [Space(10)]
    public bool Peasants;
    public bool Mob;
    public bool Picket;
    public bool Soldats;
    public bool Police;
    public bool Milice;
    public bool Bandits;
    public bool Guerilla;
    public bool RedGuards;
    public bool TrainBlinde;
	public bool RussesBlancs;
    public bool Cavalry;
    public bool MongolRiders;
    public bool Rebels;
    /// <summary>
    /// Temporary units lose an extra morale point when shelled, skip the unpaid penalty in
    /// ResolvePay and are sent home by DisbandTemporary.
    /// </summary>
    public bool TemporaryUnit;
    /// <summary>
    /// Counts as paid in ResolvePay and adds 100 to CheckShellHunger.
    /// </summary>
    public bool ExpeditionaryCorps;
	public bool Monks;

    [Space(10)]
    [Header("Nationalité")]
    [Space(10)]
    public bool nonBelligerant;
    public bool Foreign;
    public bool Soviet;
    public bool WhiteRussian;
    public bool Japanese;
    public bool British;
    public bool French;
    public bool USA;

    [Space(10)]
    [Header("Force et Moyens")]
    [Space(10)]
    public int manpower;
    public int coolies;
    public int guns;
    public int mitrailleuses;
    public int artillerie;
    public int automitrailleuse;
    public int armoredTrain;
    public int trucks;
	[Space(5)]
	public int cattle;

    [Space(10)]
    [Header("Stats d'insurrection")]
    [Space(10)]
    public bool grenades;
    public bool bycicleEstafettes;
    /// <summary>
    /// Each exchange of fire in UprisingCombat spends one, never below 0. While it is 0, damage
    /// that an enemy computes against this unit in GetUprisingFirepower is quartered.
    /// </summary>
    public int uprisingAmmos;

    [Space(10)]
    [Header("Affinités")]
    [Space(10)]
    public string AffiniteMilieu = "";
    public string AffiniteEducation = "";
    public string AffiniteReligion = "";
    public bool AffiniteCommuniste;
    public bool AffiniteTriades;

    [Space(10)]
    [Header("Traits")]
    [Space(10)]
    public bool Masse;
    public bool Instructeur;
    public bool InstructeurEtranger;
    public bool DareToDie;
    public bool RedTerrorSquads;
    public bool Fanatics;
    public bool BoxingMaster;
	public bool InvicibilityCharms;
	public bool JadeEmperor;
	public bool HeavenlyKingdom;
    public bool ChristianSoldiers;
	public bool MuslimSoldiers;
	public bool BanditArmy;
    [Space(10)]
    public bool DepartementPolitique;
    public bool PropagandaSection;
    public bool AdministrativeSection;
    public bool PartyAffairsSection;
    public bool Hopital;
	[Space(5)]
	public bool SkilledWorkers;
	[Space(5)]
	public bool AttachedCavalry;
	public bool Imams;
	public bool BigSwordsCorps;
    [Space(10)]
    public bool Commissars;

	public bool conseillerSovietique;
	public bool conseillerJaponais;
	public bool conseillerAnglais;
	public bool conseillerAllemand;
	public bool conseillerFrancais;

    [Space(10)]
    [Header("Relations")]
    [Space(10)]
    public List<FactionManager> SpiedBy = new List<FactionManager>();
    public List<FactionManager> UndercoverAgentBy = new List<FactionManager>();
    /// <summary>
    /// Replaced by Move with two points: the approach waypoint, then the neighbor district's
    /// center.
    /// </summary>
    public List<Vector3> ListeWayPoints = new List<Vector3>();
    /// <summary>
    /// Unity does not serialize dictionaries, so these entries come from
    /// GenerateDictionaryInfluencers at Start, one per faction starting at 0.
    /// UpdateAllRelationsFaction later keeps each score in 0–100.
    /// </summary>
    public Dictionary<FactionManager, int> RelationsFactions = new Dictionary<FactionManager, int>();

    [Space(10)]
    [Header("Combat status")]
    [Space(10)]
    public int Supply;
    public bool Reserve;
    public bool RailDependant;
    public bool Flanking;
    public bool Outflanked;
    public bool Isolee;
    public bool Stragglers;
    public bool Entrenched;
    public bool WeaponsHidden;
	public bool OpiumAddict;
    /// <summary>
    /// Set when the unit is paid or counts as paid. ResolvePay applies the unpaid penalty only
    /// while it is still false, and CalculateNoMoveChances subtracts 40 while it is set.
    /// </summary>
    public bool Paid;
	public bool Pinned;

    [Space(10)]
    [Header("Rapports")]
    [Space(10)]
    public List<string> ListeRapports = new List<string>();
    public List<string> ListeRapportsMineurs = new List<string>();

    [Space(10)]
    [Header("Insurrection")]
    [Space(10)]
    public PionUniteVille pionInsurrection;
    public bool moving;
    public bool barricading;
    public bool fighting;
    public bool disbanding;
    public bool InitialMessChecked = false;

    /// <summary>
    /// Grows by manpower every frame while barricading, until it reaches 3000.
    /// </summary>
    public int barricadingProgress;
    /// <summary>
    /// Counts frames of a fight or of a disbanding countdown; see Update for the thresholds.
    /// </summary>
    public int fightingProgress;
    
    /// <summary>
    /// Reset to 0 by Move whenever a new path starts.
    /// </summary>
    public int indexwaypoint;
    public Quartier quartier;
    public Quartier quartierDestination;
    public UprisingMapSpot destinationspot;
    /// <summary>
    /// Target local position for the token's parent. Update steps toward it, and withdrawFromFight
    /// sets it to a point just away from the enemy.
    /// </summary>
    public Vector3 coordDestination;

    [Space(10)]
    [Header("Influenceurs")]
    [Space(10)]
    public Transform ListeFactions;
    /// <summary>
    /// Cleared by AddRapport whenever a new report arrives.
    /// </summary>
    public bool RapportLu;

    [Space(10)]
    [Header("Longues Marches")]
    [Space(10)]
    public bool LongueMarche;
    /// <summary>
    /// Any non-null value subtracts 1000 from CalculateNoMoveChances.
    /// </summary>
    public ProvinceSpots DestinationLongueMarch;

    void Start()
    {
        // Builds the relation table before other methods index it; UpdateAllRelationsFaction and
        // SetRelationsFaction read entries that must already exist.
        GenerateDictionaryInfluencers();
    }

    /// <summary>
    /// Returns nomUsage when it is non-empty, otherwise nom, and does not translate either.
    /// </summary>
    public string GetName()
    {
        string nomaafficher = nom;
        if(nomUsage != null && nomUsage != "")
        {
            nomaafficher = nomUsage;
        }
        else
        {
            nomaafficher = nom;
        }
        return nomaafficher;
    }

    /// <summary>
    /// nomCustom is shown exactly as typed. The usage name, or failing that nom, is passed through
    /// I18n.DisplayText as a translation key.
    /// </summary>
    public string GetDisplayedName()
    {
        string nomaafficher = "";
        if(nomCustom != "")
        {
            nomaafficher = nomCustom;
        }
        else if (nomUsage != null && nomUsage != "")
        {
            nomaafficher = I18n.DisplayText(nomUsage);
        }
        else
        {
            nomaafficher = I18n.DisplayText(nom);
        }
        return nomaafficher;
    }

    private void GenerateDictionaryInfluencers()
    {
        // Fills the table only when it is empty, so a second call keeps existing scores. Each
        // child of ListeFactions must carry a distinct FactionManager, because Dictionary.Add
        // throws on a null or repeated key.
        if(RelationsFactions.Count <= 0)
        {
            foreach(Transform faction in ListeFactions)
            {
                RelationsFactions.Add(faction.gameObject.GetComponent<FactionManager>(), 0);
            }

            int count=0;
            foreach(KeyValuePair<FactionManager, int> kvp in RelationsFactions)
            {
                count++;
            }
        }
    }

    /// <summary>
    /// Sends names, not references, for controller, province and uprising spot so other clients
    /// resolve the same scene objects. Controller, province and uprisingSpot are dereferenced
    /// without checks, so they must be set before the call; the destination spot is sent only when
    /// present.
    /// </summary>
    public void TransferUprisingLocationsDatas()
    {
        if(PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetController", RpcTarget.Others, Controller.nom);
            photonView.RPC("SetProvince", RpcTarget.Others, province.nom);
            photonView.RPC("SetUprisingSpot", RpcTarget.Others, this.uprisingSpot.gameObject.name);
            if (this.destinationspot != null) photonView.RPC("SetUprisingSpotDestination", RpcTarget.Others, this.destinationspot.gameObject.name);

            // Only x and y are sent; receivers keep their own z values.
            photonView.RPC("SetSpawnCoords", RpcTarget.Others, this.spawnCoords.x, this.spawnCoords.y);
            photonView.RPC("SetCoordDestination", RpcTarget.Others, this.coordDestination.x, this.coordDestination.y);
        }
    }

    /// <summary>
    /// Pushes strength first, then owner and location. Null references are skipped because a
    /// missing object has no name for the receiver to look up.
    /// </summary>
    public void UpdateAllInfos()
    {
        UpdateUniteStrenght();

        if (PhotonNetwork.IsConnected)
        {
            if(this.Controller != null) photonView.RPC("SetController", RpcTarget.Others, Controller.nom);
            if (this.Tresorier != null) photonView.RPC("SetTresorier", RpcTarget.Others, Tresorier.nom);
            
            if (this.province != null) photonView.RPC("SetProvince", RpcTarget.Others, province.nom);
            if(this.provinceSpots != null) photonView.RPC("SetProvinceSpot", RpcTarget.Others, this.provinceSpots.nom);
            
        }
    }

    /// <summary>
    /// Sends each numeric strength field in its own RPC to the other clients. Loyalty, trucks,
    /// cattle and uprising ammo are not part of this batch.
    /// </summary>
    public void UpdateUniteStrenght()
    {
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetMoral", RpcTarget.Others, this.moral);
            photonView.RPC("SetManpower", RpcTarget.Others, this.manpower);
            photonView.RPC("SetQualite", RpcTarget.Others, this.qualite);
            photonView.RPC("SetCoolies", RpcTarget.Others, this.coolies);
            photonView.RPC("SetEntrainement", RpcTarget.Others, this.entrainement);
            photonView.RPC("SetGuns", RpcTarget.Others, this.guns);
            photonView.RPC("SetArtillery", RpcTarget.Others, this.artillerie);
            photonView.RPC("SetMitrailleuses", RpcTarget.Others, this.mitrailleuses);
            photonView.RPC("SetAutomistrailleuse", RpcTarget.Others, this.automitrailleuse);
            photonView.RPC("SetArmoredTrain", RpcTarget.Others, this.armoredTrain);
        }
    }

    /// <summary>
    /// Runs only on the master client while the unit has a token, which makes that client the
    /// single sender of strength, action flags, progress counters, token position and location
    /// names.
    /// </summary>
    public void UpdatePionUniteStatus()
    {
        if (PhotonNetwork.IsConnected && this.pionInsurrection != null && PhotonNetwork.IsMasterClient)
        {
            UpdateUniteStrenght();

            photonView.RPC("SetMoving", RpcTarget.Others, this.moving);
            photonView.RPC("SetBarricading", RpcTarget.Others, this.barricading);
            photonView.RPC("SetFighting", RpcTarget.Others, this.fighting);
            photonView.RPC("SetDisbanding", RpcTarget.Others, this.disbanding);
            photonView.RPC("SetInitialMessChecked", RpcTarget.Others, this.InitialMessChecked);

            photonView.RPC("SetBarricadingProgress", RpcTarget.Others, this.barricadingProgress);
            photonView.RPC("SetFightingProgress", RpcTarget.Others, this.fightingProgress);

            // The token's parent holds the map position, so its local x and y are what receivers
            // place in UpdatePionUnitePosition.
            float posx = this.pionInsurrection.transform.parent.gameObject.transform.localPosition.x;
            float posy = this.pionInsurrection.transform.parent.gameObject.transform.localPosition.y;
            photonView.RPC("UpdatePionUnitePosition", RpcTarget.Others, posx, posy);

            this.TransferUprisingLocationsDatas();
        }
    }

    /// <summary>
    /// Chooses the detailed icon in a fixed priority: the named White Russian bandit case, armored
    /// train, monks, mob, peasants, bandit cavalry, Mongol cavalry, plain cavalry, bandits, police,
    /// soldiers, and finally henchmen. A null choice falls back to SoldatsIcon. Exceptions are
    /// logged rather than thrown, so a bad faction setup leaves the previous icons in place.
    /// </summary>
    [PunRPC]
    public void SetApparence()
    {
        try
        {
            if (faction != null)
            {
                logouniteZoomedOut = faction.ZoomOutIcon;

                // Owning any armored train forces TrainBlinde on first, so such a unit shows the
                // train icon unless the White Russian case matches.
                if (armoredTrain > 0)
                {
                    TrainBlinde = true;
                }

                if (faction != null && faction.nom == "factionRandomBrigands" && (nomUsage == "WhiteRussiansBandits") && faction.WhiteRussiansSoldatsIcon != null)
                {
                    logouniteZoomedOut = faction.ZoomOutWhiteRussiansIcon;
                    if (!Cavalry)
                    {
                        logounite = faction.WhiteRussiansSoldatsIcon;
                    }
                    else
                    {
                        logounite = faction.WhiteRussiansRidersIcon;
                    }
                }
                else if (TrainBlinde)
                {
                    logounite = faction.ArmoredTrainIcon;
                }
				else if(Monks && faction.MonksIcon != null)
				{
					logounite = faction.MonksIcon;
				}
                else if (Mob)
                {
                    logounite = faction.CrowdIcon;
                }
                else if (Peasants)
                {
                    logounite = faction.MiliceIcon;
                }
                else if (Cavalry && Bandits && faction.BanditCavalryIcon != null)
                {
                    logounite = faction.BanditCavalryIcon;
                }
                else if (Cavalry && MongolRiders && (faction.MongolCavalryIcon != null))
                {
                    // When SetUpAssociations.setup exists, two specific unit keys keep the generic
                    // cavalry icon instead of the Mongol one.
                    if(SetUpAssociations.setup != null)
                    {
                    if (nom == "MongolPeopleArmyA" || nom == "MongolPeopleArmyB")
                    {
                        logounite = faction.CavalryIcon;
                    }
                    else
                    {
                        logounite = faction.MongolCavalryIcon;
                    }
                    }
                    else
					{
						logounite = faction.MongolCavalryIcon;
					}
                }
                else if (Cavalry && MongolRiders && faction.BanditCavalryIcon != null)
                {
                    logounite = faction.BanditCavalryIcon;
                }
                else if (Cavalry)
                {
                    logounite = faction.CavalryIcon;
                }
                else if (Bandits)
                {
                    logounite = faction.BanditsIcon;
                }
                else if (Police)
                {
                    logounite = faction.PoliceIcon;
                }
                else if (Soldats)
                {
                    logounite = faction.SoldatsIcon;
                }
                else
                {
                    logounite = faction.HenchmenIcon;
                }

                if (logounite == null)
                {
                    logounite = faction.SoldatsIcon;
                }
            }
            else
            {
                Debug.Log("<color=red><b>Problem Set Apparence (Null faction): " + this.nom + "</b></color>");
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("<color=red><b>Problem Set Apparence: " + this.nom + "</b></color>" + " ==> " + e);
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Tells the other clients who the new controller is and asks them to redraw the token;
    /// UprisingSwitchSides relies on it after a unit changes sides.
    /// </summary>
    public void UpdatePionInsurrectionControl()
    {
        if (PhotonNetwork.IsConnected && this.pionInsurrection != null)
        {
            photonView.RPC("SetController", RpcTarget.Others, Controller.nom);
            photonView.RPC("SetApparencePionUprising", RpcTarget.Others);
        }
    }

    /// <summary>
    /// Sends the token's AI-off flag to the other clients, doing nothing when the unit has no
    /// token.
    /// </summary>
    public void UpdateUprisingAI()
    {
        if(PhotonNetwork.IsConnected && this.pionInsurrection != null)
        {
            photonView.RPC("SetDescativatedAi", RpcTarget.Others, pionInsurrection.descativatedAi);
        }
    }

    [PunRPC]
    public void SetMoral(int score)
    {
        this.moral = score;
    }

    [PunRPC]
    public void SetQualite(int score)
    {
        this.qualite = score;
    }

    [PunRPC]
    public void SetManpower(int score)
    {
        this.manpower = score;
    }

    [PunRPC]
    public void SetCoolies(int score)
    {
        this.coolies = score;
    }

    [PunRPC]
    public void SetEntrainement(int score)
    {
        this.entrainement = score;
    }

    [PunRPC]
    public void SetGuns(int score)
    {
        this.guns = score;
    }

    [PunRPC]
    public void SetArtillery(int score)
    {
        this.artillerie = score;
    }

    [PunRPC]
    public void SetMitrailleuses(int score)
    {
        this.mitrailleuses = score;
    }

    [PunRPC]
    public void SetAutomistrailleuse(int score)
    {
        this.automitrailleuse = score;
    }

    [PunRPC]
    public void SetArmoredTrain(int score)
    {
        this.armoredTrain = score;
    }

    [PunRPC]
    public void SetGrenades(bool isgrenades)
    {
        this.grenades = isgrenades;
    }

	[PunRPC]
	public void SetPinned(bool ispinned)
	{
		this.Pinned = ispinned;
	}

	[PunRPC]
	public void SetEstafettes(bool isgrenades)
    {
        this.bycicleEstafettes = isgrenades;
    }

	[PunRPC]
    public void SetWeaponsHidden(bool areHidden)
    {
        this.WeaponsHidden = areHidden;
    }

	[PunRPC]
	public void SetLoyalty(int score)
	{
		this.loyaute = score;
	}

	[PunRPC]
	public void SetOfficerRank(int score)
	{
		this.officerRank = score;
	}

	/// <summary>
	/// Takes an int, where 0 clears the section and any other value sets it; the three setters that
	/// follow use the same rule.
	/// </summary>
	[PunRPC]
	public void SetDepartementPolitique(int score)
	{
		if(score==0)
		{
			DepartementPolitique = false;
		}
		else
		{
			DepartementPolitique = true;
		}
	}

	[PunRPC]
	public void SetPropagandaSection(int score)
	{
		if(score==0)
		{
			PropagandaSection = false;
		}
		else
		{
			PropagandaSection = true;
		}
	}

	[PunRPC]
	public void SetAdministrativeSection(int score)
	{
		if(score==0)
		{
			AdministrativeSection = false;
		}
		else
		{
			AdministrativeSection = true;
		}
	}

	[PunRPC]
	public void SetPartyAffairsSection(int score)
	{
		if(score==0)
		{
			PartyAffairsSection = false;
		}
		else
		{
			PartyAffairsSection = true;
		}
	}

	[PunRPC]
	public void SetSkilledWorkers(bool skilled)
	{
		SkilledWorkers = skilled;
	}

	/// <summary>
	/// Two overloads exist; in this int form any non-zero value sets the trait.
	/// </summary>
	[PunRPC]
	public void SetDareToDie(int score)
	{
		if(score==0)
		{
			DareToDie = false;
		}
		else
		{
			DareToDie = true;
		}
	}

	[PunRPC]
	public void SetDareToDie(bool score)
	{
        DareToDie = score;
    }

	[PunRPC]
	public void SetBoxingMaster(bool score)
	{
        BoxingMaster = score;
    }

    [PunRPC]
	public void SetInvicibilityCharms(bool score)
	{
        InvicibilityCharms = score;
    }

	[PunRPC]
	public void SetJadeEmperor(bool score)
	{
        JadeEmperor = score;
    }

	[PunRPC]
	public void SetHeavenlyKingdom(bool score)
	{
        HeavenlyKingdom = score;
    }

    [PunRPC]
	public void SetOpiumAddict(bool score)
	{
        OpiumAddict = score;
    }

    [PunRPC]
	public void SetChristianSoldiers(bool score)
	{
        ChristianSoldiers = score;
    }

    [PunRPC]
	public void SetMuslimSoldiers(bool score)
	{
        MuslimSoldiers = score;
    }

    [PunRPC]
	public void SetCavalry(bool score)
	{
        Cavalry = score;
    }

    [PunRPC]
	public void SetAttachedCavalry(bool score)
	{
        AttachedCavalry = score;
    }

    /// <summary>
    /// Gives receivers fresh empty lists. ResolveSpies sends this first and then re-adds each
    /// surviving agent with AddUndercoverAgent and AddSpy.
    /// </summary>
    [PunRPC]
    public void ResetSpyLists()
    {
        SpiedBy = new List<FactionManager>();
        UndercoverAgentBy = new List<FactionManager>();
    }

    /// <summary>
    /// Only swaps the two type flags; icons are refreshed elsewhere.
    /// </summary>
    [PunRPC]
    public void TurnBanitsIntoSoldats()
    {
        this.Soldats = true;
        this.Bandits = false;
    }

    /// <summary>
    /// Resolves the faction by object name. A name with no FactionManager is ignored, and a faction
    /// already in the list is not added again.
    /// </summary>
    [PunRPC]
    public void AddSpy(string factionNom)
    {
        if (GameObject.Find(factionNom) && GameObject.Find(factionNom).GetComponent<FactionManager>())
        {
            FactionManager faction = GameObject.Find(factionNom).GetComponent<FactionManager>();
            if (!SpiedBy.Contains(faction))
            {
                SpiedBy.Add(faction);
            }
        }
    }

    [PunRPC]
    public void AddUndercoverAgent(string factionNom)
    {
        if (GameObject.Find(factionNom) && GameObject.Find(factionNom).GetComponent<FactionManager>())
        {
            FactionManager faction = GameObject.Find(factionNom).GetComponent<FactionManager>();
            if (!UndercoverAgentBy.Contains(faction))
            {
                UndercoverAgentBy.Add(faction);
            }
        }
    }

    /// <summary>
    /// A found controller replaces the current one, and the unit's faction follows the controller's
    /// whenever that faction is set. An empty name clears faction.
    /// </summary>
    [PunRPC]
    public void SetController(string nom)
    {
        if (nom != null && nom != "")
        {
            if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>())
            {
                Controller = GameObject.Find(nom).GetComponent<PnjManager>();

                if(Controller.faction != null)
                {
                    faction = Controller.faction;
                }
            }
        }
        else
        {
            faction = null;
        }
    }

    /// <summary>
    /// Empty or unknown names leave Tresorier as it was.
    /// </summary>
    [PunRPC]
    public void SetTresorier(string nom)
    {
        if (nom != null && nom != "" && GameObject.Find(nom) && GameObject.Find(nom).GetComponent<PnjManager>()) 
        { 
            Tresorier = GameObject.Find(nom).GetComponent<PnjManager>();
        }
    }

    public void UnsetTresorier()
    {
        Tresorier = null;
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetTresorier", RpcTarget.All, "");
        }
    }

    /// <summary>
    /// RpcTarget.All includes this client, so SetController also runs locally. A null controller is
    /// sent as an empty name, which clears faction.
    /// </summary>
    public void UpdateController()
    {
        if (PhotonNetwork.IsConnected)
        {
            if(Controller == null) photonView.RPC("SetController", RpcTarget.All, "");
            else photonView.RPC("SetController", RpcTarget.All, Controller.nom);
        }
    }

    /// <summary>
    /// Clamps each score to 0–100 and pushes it to others. Indexing throws KeyNotFoundException for
    /// any listed faction that has no entry, so the table must already hold every faction from
    /// ListManager.
    /// </summary>
    public void UpdateAllRelationsFaction()
    {
        foreach (FactionManager faction in ListManager.manager.GetListFactions())
        {
            if(RelationsFactions[faction]<0)
            {
                RelationsFactions[faction] = 0;
            }

            if(RelationsFactions[faction]>100)
            {
                RelationsFactions[faction] = 100;
            }

            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("SetRelationsFaction", RpcTarget.Others, faction.nom, RelationsFactions[faction]);
            }
        }
    }

    /// <summary>
    /// Overwrites the score for the named faction; the name must resolve to an object that has a
    /// FactionManager.
    /// </summary>
    [PunRPC]
    void SetRelationsFaction(string nom, int score)
    {
        FactionManager faction = GameObject.Find(nom).GetComponent<FactionManager>();
        RelationsFactions[faction] = score;
    }


    /// <summary>
    /// An empty name clears province; an unknown name keeps the current value.
    /// </summary>
    [PunRPC]
    public void SetProvince(string nom)
    {
        if (nom != null && nom != "")
        {
            if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<Province>())
            {
                province = GameObject.Find(nom).GetComponent<Province>();
            }
        }
        else
        {
            province = null;
        }
    }

    /// <summary>
    /// Same lookup rules as SetProvince, applied to the unit's province of origin, which CheckMoral
    /// compares against for police.
    /// </summary>
    [PunRPC]
    public void SetOrigine(string nom)
    {
        if (nom != null && nom != "")
        {
            if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<Province>())
            {
                origine = GameObject.Find(nom).GetComponent<Province>();
            }
        }
        else
        {
            origine = null;
        }
    }

    /// <summary>
    /// A name that does not resolve to a ProvinceSpots leaves provinceSpots unchanged.
    /// </summary>
    [PunRPC]
    public void SetProvinceSpot(string nom)
    {
        if (nom != null && nom != "")
        {
            if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<ProvinceSpots>())
            {
                provinceSpots = GameObject.Find(nom).GetComponent<ProvinceSpots>();
            }
        }
        else
        {
            province = null;
        }
    }
    /// <summary>
    /// Broadcasts to every client including this one, and sends a null province as an empty name so
    /// receivers clear it.
    /// </summary>
    public void UpdateProvince()
    {
        if (PhotonNetwork.IsConnected)
        {
            if(province == null) photonView.RPC("SetProvince", RpcTarget.All, "");
            else photonView.RPC("SetProvince", RpcTarget.All, province.nom);
        }
    }
    

    /// <summary>
    /// Has no empty-name branch, so an unknown name keeps the current spot.
    /// </summary>
    [PunRPC]
    public void SetUprisingSpot(string nom)
    {
        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<UprisingMapSpot>())
        {
            uprisingSpot = GameObject.Find(nom).GetComponent<UprisingMapSpot>();
        }
    }

    [PunRPC]
    public void SetUprisingSpotDestination(string nom)
    {
        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<UprisingMapSpot>())
        {
            destinationspot = GameObject.Find(nom).GetComponent<UprisingMapSpot>();
        }
    }

    [PunRPC]
    public void SetOperation(string nom)
    {
        if (GameObject.Find(nom) && GameObject.Find(nom).GetComponent<Operation>())
        {
            operation = GameObject.Find(nom).GetComponent<Operation>();
        }
    }

    /// <summary>
    /// z comes from the existing spawnCoords, because the RPC carries only x and y.
    /// </summary>
    [PunRPC]
    public void SetSpawnCoords(float x, float y)
    {
        spawnCoords = new Vector3(x, y, this.spawnCoords.z);
    }

    /// <summary>
    /// The new destination takes its z from spawnCoords.
    /// </summary>
    [PunRPC]
    public void SetCoordDestination(float x, float y)
    {
        coordDestination = new Vector3(x, y, this.spawnCoords.z);
    }

    /// <summary>
    /// Zeroes men and weapons and drops the controller; coolies, trucks, cattle and location are
    /// left as they were.
    /// </summary>
    [PunRPC]
    public void UnsetUnit()
    {
        this.manpower = 0;
        Controller= null;
        this.guns = 0;
        this.mitrailleuses = 0;
        this.artillerie = 0;
        this.automitrailleuse = 0;
        this.armoredTrain = 0;
    }

    /// <summary>
    /// Removes owner and location but keeps all strength values.
    /// </summary>
    [PunRPC]
    public void UnsetUnitLite()
    {
        Controller = null;
        provinceSpots = null;
        province = null;
    }

    [PunRPC]
    public void SetMoving(bool ismoving)
    {
        this.moving = ismoving;
    }

    [PunRPC]
    public void SetBarricading(bool isbarricading)
    {
        this.barricading = isbarricading;
    }

    [PunRPC]
    public void SetFighting(bool isfighting)
    {
        this.fighting = isfighting;
    }

    [PunRPC]
    public void SetDisbanding(bool isdisbanding)
    {
        this.disbanding = isdisbanding;
    }

    [PunRPC]
    public void SetInitialMessChecked(bool isInitialMessChecked)
    {
        this.InitialMessChecked = isInitialMessChecked;
    }

    [PunRPC]
    public void SetBarricadingProgress(int howmanybarricadingProgress)
    {
        this.barricadingProgress = howmanybarricadingProgress;
    }

    [PunRPC]
    public void SetFightingProgress(int howmanyfightingProgress)
    {
        this.fightingProgress = howmanyfightingProgress;
    }

    /// <summary>
    /// Moves the token's parent and keeps its local z.
    /// </summary>
    [PunRPC]
    public void UpdatePionUnitePosition(float x, float y)
    {
        if (this.pionInsurrection != null) this.pionInsurrection.transform.parent.gameObject.transform.localPosition = new Vector3(x, y, this.pionInsurrection.transform.parent.gameObject.transform.localPosition.z);
    }

    [PunRPC]
    public void SetApparencePionUprising()
    {
        if (this.pionInsurrection != null) this.pionInsurrection.SetImages();
    }

    [PunRPC]
    public void SetDescativatedAi(bool isdesactivated)
    {
        if (this.pionInsurrection != null) this.pionInsurrection.descativatedAi = isdesactivated;
    }

    [PunRPC]
    public void SendSpawnStatus(string Shelledupontxt)
    {
        if (this.pionInsurrection != null) this.pionInsurrection.spawnStatus(Shelledupontxt);
    }

    /// <summary>
    /// Shorter icon rule keyed on the controller's faction: mob, armored train, soldiers, then
    /// police, each only when that icon exists, otherwise the militia icon. Controller and its
    /// faction must be non-null.
    /// </summary>
    [PunRPC]
    public void UpdateUnitIcons()
    {
        FactionManager parentfaction = this.Controller.faction;
        this.logouniteZoomedOut = parentfaction.ZoomOutIcon;
        if(Mob && parentfaction.CrowdIcon!=null)
        {
            this.logounite = parentfaction.CrowdIcon;
        }
        else if (TrainBlinde && parentfaction.ArmoredTrainIcon != null)
        {
            this.logounite = parentfaction.ArmoredTrainIcon;
        }
        else if (Soldats && parentfaction.SoldatsIcon != null)
        {
            this.logounite = parentfaction.SoldatsIcon;
        }
        else if (Police && parentfaction.PoliceIcon != null)
        {
            this.logounite = parentfaction.PoliceIcon;
        }
        else
        {
            this.logounite = parentfaction.MiliceIcon;
        }
    }

    /// <summary>
    /// Starts a hop into the neighboring district at indexdestination. The two lists on quartier
    /// are read with the same index, so they must stay parallel and be long enough.
    /// </summary>
    [PunRPC]
    public void Move(int indexdestination)
    {
        moving = true;
        indexwaypoint = 0;
        ListeWayPoints = new List<Vector3>();
        ListeWayPoints.Add(quartier.ListeWayPointsQuartiersVoisins[indexdestination]);
        ListeWayPoints.Add(quartier.ListeQuartiersVoisins[indexdestination].CenterCoords);
        quartierDestination = quartier.ListeQuartiersVoisins[indexdestination];
    }

    /// <summary>
    /// Resolves one round between this unit as attacker and opponent in three stages. First comes a
    /// pre-combat check in which at most one side disbands, surrenders or mutinies. Next comes an
    /// exchange of fire, and last, if nothing stopped the round, a morale test decides whether
    /// anyone closes to melee. Starting values are captured first so that the reports can show what
    /// changed.
    /// </summary>
    public void UprisingCombat(UniteCombattante opponent)
    {
        string rapportattacker = I18n.DisplayText("fight");
        string rapportdefenser = I18n.DisplayText("fight");

        int opponentmorale = opponent.moral;
        int opponentmanpower = opponent.manpower;
        int opponentguns = opponent.guns;
        int opponentautomitrailleuse = opponent.automitrailleuse;

        int attackermorale = moral;
        int attackermanpower = manpower;
        int attackerguns = guns;
        int attackerautomitrailleuse = automitrailleuse;

        //références types calcul dégats
        int virtualdegats = 0;
        int virtualdegatsopponent = 0;

        //calcul munitions Révolte
        int AttackerMunitionsToSpent = uprisingAmmos;
        int DefenserMunitionsToSpent = opponent.uprisingAmmos;

        //Calcul dégâts

        int LoyaltyCheck = UnityEngine.Random.Range(1, 100);

		bool skipcombat = false;

		// This chain is else-if, so only the first matching case applies, and the attacker's cases
		// are tested before the defender's. A side already at 0 morale disbands here only if the
		// other side still has morale.
		if (moral <= 0 && opponent.moral > 0)
        {
            //Dissolution
            rapportattacker = I18n.DisplayText("disband");
            skipcombat = true;
            disbanding = true;
        }
        else if (loyaute <= 50 && LoyaltyCheck > loyaute && Police && manpower * 2 < opponent.manpower)
		{
			//Reddition
            rapportattacker = I18n.DisplayText("disarmed");
            skipcombat = true;
            disbanding = true;
            // Attacking police surrender only when outnumbered more than two to one, for example
            // 40 men against 81. The defender's police test below has no size condition. The
            // winner takes the equipment.
            opponent.UprisingCaptureEquipement(this);
        }
		else if(loyaute <= 25 && LoyaltyCheck > loyaute && Soldats)
		{
			//Mutinerie
			rapportattacker = I18n.DisplayText("Switchsides");
            skipcombat = true;

            // Mutiny hands the unit to the opponent's side; it does not disband.
            UprisingSwitchSides(opponent);
		}
        else if (opponent.moral <= 0 && moral > 0)
        {
            //Dissolution
            rapportdefenser = I18n.DisplayText("disband");
            skipcombat = true;
            opponent.disbanding = true;
        }
        else if (opponent.loyaute <= 50 && LoyaltyCheck > opponent.loyaute && opponent.Police)
        {
            //Reddition
            rapportdefenser = I18n.DisplayText("disarmed");
            skipcombat = true;
            this.UprisingCaptureEquipement(opponent);
            opponent.disbanding = true;
        }
        else if (opponent.loyaute <= 25 && LoyaltyCheck > opponent.loyaute && opponent.Soldats)
        {
            //Mutinerie
            rapportdefenser = I18n.DisplayText("Switchsides");
            skipcombat = true;
            opponent.UprisingSwitchSides(this);
        }

        if (!skipcombat)
        {
            // Each side spends one ammo however the round goes, floored at 0.
            uprisingAmmos -= 1;
            opponent.uprisingAmmos -= 1;

            if (uprisingAmmos < 0)
            {
                uprisingAmmos = 0;
            }
            if (opponent.uprisingAmmos < 0)
            {
                opponent.uprisingAmmos = 0;
            }

            //Chargement
            int attackerFirepower = GetUprisingFirepower(opponent);
            int defenserFirepower = opponent.GetUprisingFirepower(this);

            virtualdegats = virtualdegats + defenserFirepower;
            virtualdegatsopponent = virtualdegatsopponent + attackerFirepower;

            // Each armored car of the target absorbs 5 points of incoming fire, floored at 0. For
            // example, 2 cars against 40 damage leave 30.
            virtualdegats = virtualdegats - (opponent.automitrailleuse * 5);
            if (virtualdegats < 0)
            {
                virtualdegats = 0;
            }

            virtualdegatsopponent = virtualdegatsopponent - (automitrailleuse * 5);
            if (virtualdegatsopponent < 0)
            {
                virtualdegatsopponent = 0;
            }

            // Losses are applied before the 20% test, so the threshold uses the men left. 200 men
            // losing 40 keep 160, 20% of that is 32, and because 40 ≥ 32 morale drops by one. A
            // side wiped out to 0 always drops, since its threshold becomes 0.
            manpower -= virtualdegats;
            opponent.manpower -= virtualdegatsopponent;
            if (manpower < 0)
            {
                manpower = 0;
            }

            if (opponent.manpower < 0)
            {
                opponent.manpower = 0;
            }

            //Baisse de moral si l'adversaire inflige de lourdes pertes
            if (virtualdegats >= (int)(manpower * 0.2f))
            {
                moral--;
            }

            if (virtualdegatsopponent >= (int)(opponent.manpower * 0.2f))
            {
                opponent.moral--;
            }

            //Baisse de moral si moins de 50 combattants
            if (manpower <= 50)
            {
                moral--;
            }

            if (opponent.manpower <= 50)
            {
                opponent.moral--;
            }

            //Baisse de moral si la foule subi des pertes
            if (Mob && virtualdegats > 0)
            {
                moral--;
            }

            if (opponent.Mob && virtualdegatsopponent > 0)
            {
                opponent.moral--;
            }

            //Destruction des véhicules blindés
            int Attackercasualties = opponent.artillerie;
            if (Attackercasualties > automitrailleuse)
            {
                Attackercasualties = automitrailleuse;
            }

            int currentDestAmbush = UnityEngine.Random.Range(-10 + (Attackercasualties), Attackercasualties);
            if (currentDestAmbush < 0)
            {
                currentDestAmbush = 0;
            }
            automitrailleuse -= currentDestAmbush;


            int Defensecasualties = artillerie;
            if (Defensecasualties > opponent.automitrailleuse)
            {
                Defensecasualties = opponent.automitrailleuse;
            }

            int currentDestDefense = UnityEngine.Random.Range(-10 + (Defensecasualties), Defensecasualties);
            if (currentDestDefense < 0)
            {
                currentDestDefense = 0;
            }
            opponent.automitrailleuse -= currentDestDefense;

            //fuite en cas de baisse de moral
            if (CheckMoral(0) == false && uprisingSpot.Fortifications == false && uprisingSpot.Barricades == false)
            {
                // A failed morale check costs a further point only when the unit's own spot has
                // neither fortifications nor barricades.
                moral--;
            }

            if (opponent.CheckMoral(0) == false && opponent.uprisingSpot.Fortifications == false && opponent.uprisingSpot.Barricades == false)
            {
                opponent.moral--;
            }

            //Défaite si baisse de moral
            if (opponent.moral <= 0 && moral > 0)
            {
                // Each side is tested separately after all losses; if both reach 0, neither
                // disbands here.
                rapportdefenser = I18n.DisplayText("disband");
                skipcombat = true;
                opponent.disbanding = true;
            }

            if (moral <= 0 && opponent.moral > 0)
            {
                rapportattacker = I18n.DisplayText("disband");
                skipcombat = true;
                disbanding = true;
            }

            // Being wiped out does not depend on morale. The survivor captures equipment, which
            // has no effect if the survivor itself has no men or morale left.
            if (manpower <= 0)
            {
                rapportattacker = I18n.DisplayText("erradicated");
                skipcombat = true;

                opponent.UprisingCaptureEquipement(this);
            }

            if (opponent.manpower <= 0)
            {
                rapportdefenser = I18n.DisplayText("erradicated");
                skipcombat = true;

                this.UprisingCaptureEquipement(opponent);
            }
        }
        if (!skipcombat) //Combat au contact
        {
            int grenadesmod = 0;
            int grenadesmodopponent = 0;

            // Grenades lower the roll by 2, which makes the check easier to pass.
            if(this.grenades)
            {
                grenadesmod = -2;
            }

            if (opponent.grenades)
            {
                grenadesmodopponent = -2;
            }

            // CheckMoral returns true on a pass, despite these names. If both checks fail, the
            // round ends without melee. If only one side fails, that side withdraws and the other
            // gains 2 morale, and if both pass, they fight in melee.
            bool AttackerHasFailedMoralcheck = this.CheckMoral(grenadesmod);
            bool DefenserHasFailedMoralcheck = opponent.CheckMoral(grenadesmodopponent);

            if (AttackerHasFailedMoralcheck == false && DefenserHasFailedMoralcheck == false)
            {
                skipcombat = true;
            }
            else if (AttackerHasFailedMoralcheck == false && DefenserHasFailedMoralcheck == true)
            {
                this.withdrawFromFight(opponent);
                opponent.moral += 2;
            }
            else if (AttackerHasFailedMoralcheck == true && DefenserHasFailedMoralcheck == false)
            {
                opponent.withdrawFromFight(this);
                this.moral += 2;
            }
            else if (AttackerHasFailedMoralcheck == true && DefenserHasFailedMoralcheck == true)
            {
                int attackerPower = this.GetUprisingCloseCombatpower();
                int defenserPower = opponent.GetUprisingCloseCombatpower();

                // Melee damage is not reduced by armored cars, unlike fire damage.
                virtualdegats = defenserPower;
                virtualdegatsopponent = attackerPower;

                manpower -= defenserPower;
                opponent.manpower -= attackerPower;
                if (manpower < 0)
                {
                    manpower = 0;
                }

                if (opponent.manpower < 0)
                {
                    opponent.manpower = 0;
                }

                //Baisse de moral si l'adversaire inflige de lourdes pertes
                if (virtualdegats >= (int)(manpower * 0.2f))
                {
                    moral--;
                }

                if (virtualdegatsopponent >= (int)(opponent.manpower * 0.2f))
                {
                    opponent.moral--;
                }

                //Baisse de moral si moins de 50 combattants
                if (manpower <= 50)
                {
                    moral--;
                }

                if (opponent.manpower <= 50)
                {
                    opponent.moral--;
                }

                //Baisse de moral si échec fuite en cas de baisse de moral
                if (CheckMoral(0) == false)
                {
                    // Unlike the fire stage, this extra loss ignores the spot's defenses.
                    moral--;
                }

                if (opponent.CheckMoral(0) == false)
                {
                    opponent.moral--;
                }

                //Défaite si baisse de moral
                if (opponent.moral <= 0 && moral > 0)
                {
                    rapportdefenser = I18n.DisplayText("disband");
                    skipcombat = true;
                    opponent.disbanding = true;
                }

                if (moral <= 0 && opponent.moral > 0)
                {
                    rapportattacker = I18n.DisplayText("disband");
                    skipcombat = true;
                    disbanding = true;
                }

                if (manpower <= 0)
                {
                    rapportattacker = I18n.DisplayText("erradicated");
                    skipcombat = true;

                    opponent.UprisingCaptureEquipement(this);
                }

                if (opponent.manpower <= 0)
                {
                    rapportdefenser = I18n.DisplayText("erradicated");
                    skipcombat = true;

                    this.UprisingCaptureEquipement(opponent);
                }
            }
        }

        //Gestion rapport de combat

        if (uprisingAmmos == 0 && uprisingAmmos < AttackerMunitionsToSpent && manpower > 0)
        {
            // Added only when this round used the last ammo and the unit still has men.
            rapportattacker = rapportattacker + I18n.DisplayText("lowuprisingammo");
        }

        if (opponent.uprisingAmmos == 0 && opponent.uprisingAmmos < DefenserMunitionsToSpent && opponent.manpower > 0)
        {
            rapportdefenser = rapportdefenser + I18n.DisplayText("lowuprisingammo");
        }

        // Changes are signed differences from the values captured at the start. Losses already
        // carry a minus sign, so only gains get an explicit plus.
        if (attackermorale != this.moral)
        {
            if (this.moral > attackermorale)
            {
                rapportattacker = rapportattacker + "\n<color=green>" + I18n.DisplayText("moral") + " +" + (this.moral - attackermorale) + "</color>";
            }
            if (this.moral < attackermorale)
            {
                rapportattacker = rapportattacker + "\n<color=red>" + I18n.DisplayText("moral") + (this.moral - attackermorale) + "</color>";
            }
        }

        if (opponentmorale != opponent.moral)
        {
            if (opponent.moral > opponentmorale)
            {
                rapportdefenser = rapportdefenser + "\n<color=green>" + I18n.DisplayText("moral") + " +" + (opponent.moral - opponentmorale) + "</color>";
            }
            if (opponent.moral < opponentmorale)
            {
                rapportdefenser = rapportdefenser + "\n<color=red>" + I18n.DisplayText("moral") + (opponent.moral - opponentmorale) + "</color>";
            }
        }

        if (attackermanpower != manpower)
        {
            if (manpower > attackermanpower)
            {
                rapportattacker = rapportattacker + "\n<color=green>" + I18n.DisplayText("manpower") + " +" + (manpower - attackermanpower) + "</color>";
            }
            if (manpower < attackermanpower)
            {
                rapportattacker = rapportattacker + "\n<color=red>" + I18n.DisplayText("manpower") + (manpower - attackermanpower) + "</color>";
            }
        }

        if (opponentmanpower != opponent.manpower)
        {
            if (opponent.manpower > opponentmanpower)
            {
                rapportdefenser = rapportdefenser + "\n<color=green>" + I18n.DisplayText("manpower") + " +" + (opponent.manpower - opponentmanpower) + "</color>";
            }
            if (opponent.manpower < opponentmanpower)
            {
                rapportdefenser = rapportdefenser + "\n<color=red>" + I18n.DisplayText("manpower") + (opponent.manpower - opponentmanpower) + "</color>";
            }
        }

        // Only gains in guns are reported, and those come from capture.
        if (guns> attackerguns)
        {
            rapportattacker = rapportattacker + "\n<color=blue>" + I18n.DisplayText("guns") + " +" + (guns- attackerguns) + "</color>";
        }

        if (opponent.guns > opponentguns)
        {
            rapportdefenser = rapportdefenser + "\n<color=blue>" + I18n.DisplayText("guns") + " +" + (opponent.guns - opponentguns) + "</color>";
        }

        // Flagged whenever armored cars dropped this round, without giving the count.
        if (opponent.automitrailleuse < opponentautomitrailleuse)
        {
            rapportdefenser = rapportdefenser + "\n<color=red>" + I18n.DisplayText("destroyedArmoredCars") + "</color>";
        }

        if (automitrailleuse < attackerautomitrailleuse)
        {
            rapportattacker = rapportattacker + "\n<color=red>" + I18n.DisplayText("destroyedArmoredCars") + "</color>";
        }

        // Each side sees its own report on its own token, then both units are broadcast; only the
        // master client actually sends that status.
        if (this.pionInsurrection != null) this.pionInsurrection.spawnStatus(rapportattacker);
        if (opponent.pionInsurrection != null) opponent.pionInsurrection.spawnStatus(rapportdefenser);

        this.UpdatePionUniteStatus();
        opponent.UpdatePionUniteStatus();
    }

    /// <summary>
    /// Steps 0.25 away from the opponent on each axis, and an equal coordinate counts as not
    /// greater, so that step is +0.25. Only the destination and the moving flag are set here;
    /// Update performs the motion. Both units need tokens.
    /// </summary>
    public void withdrawFromFight(UniteCombattante opponent)
    {
        Vector3 opponentpos = opponent.pionInsurrection.transform.parent.gameObject.transform.localPosition;

        Vector3 pos = this.pionInsurrection.transform.parent.gameObject.transform.localPosition;

        float finalposX = 0;
        float finalposY = 0;

        if (opponentpos.x>pos.x)
        {
            finalposX = pos.x- 0.25f;
        }
        else
        {
            finalposX = pos.x + 0.25f;
        }

        if (opponentpos.y > pos.y)
        {
            finalposY = pos.y - 0.25f;
        }
        else
        {
            finalposY = pos.y + 0.25f;
        }

        Vector3 finalpos = new Vector3(finalposX, finalposY, pos.z);
        this.coordDestination = finalpos;
        this.moving = true;
    }

    /// <summary>
    /// Only a unit with men and morale left captures anything. It gains 75% of the loser's guns
    /// rounded up, so 30 become 23, plus one ammo if the loser had ammo and at least 25 guns. It
    /// also takes all machine guns and artillery, after which the loser's guns, machine guns and
    /// artillery are 0; armored cars are not taken.
    /// </summary>
    public void UprisingCaptureEquipement(UniteCombattante opponent)
    {
        if(manpower > 0 && moral > 0)
        {
            this.guns = this.guns + (int)Mathf.Ceil(opponent.guns * 0.75f);
            if (opponent.uprisingAmmos > 0 && opponent.guns >= 25)
            {
                this.uprisingAmmos = this.uprisingAmmos + 1;
            }

            this.mitrailleuses = this.mitrailleuses + opponent.mitrailleuses;
            this.artillerie = this.artillerie + opponent.artillerie;

            opponent.guns = 0;
            opponent.mitrailleuses = 0;
            opponent.artillerie = 0;
        }
    }

    /// <summary>
    /// Moves the unit to the opponent's controller and faction. When that controller is one of the
    /// two generic leaders from SetUpAssociations.setup, the first active faction member in the
    /// opponent's province takes over, if there is one. A unit joining the player's faction has its
    /// AI turned off.
    /// </summary>
    public void UprisingSwitchSides(UniteCombattante opponent)
    {
        this.Controller = opponent.Controller;
        this.faction = opponent.faction;

        if (this.Controller == SetUpAssociations.setup.Crowdleaders || this.Controller == SetUpAssociations.setup.HenchmenLeader)
        {
            List<PnjManager> PNJActifs = opponent.faction.GetListActiveFactionMembersInProvince(opponent.province);
            PnjManager PNJActif = null;

            if(PNJActifs.Count > 0)
            {
                PNJActif = PNJActifs[0];
                this.Controller = PNJActif;
            }
        }

        if (this.faction == GameSetUp.setup.PJ.faction)
        {
            this.pionInsurrection.descativatedAi = true;
        }

        this.SetApparence();

        // The token's close-up image uses the opponent faction's soldier icon, while the zoomed
        // image comes from the icon SetApparence just chose.
        if(this.pionInsurrection!=null)
        {
            if (opponent.faction.SoldatsIcon != null)
            {
                this.pionInsurrection.ImgPion.sprite = opponent.faction.SoldatsIcon;
                this.pionInsurrection.imgZoomed = this.logounite;
                this.pionInsurrection.imgZoomedOut = opponent.faction.ZoomOutIcon;
            }
        }

        // Loyalty rises to at least 26, just above the 25 mutiny threshold, so loyalty alone
        // cannot trigger an immediate second mutiny.
        if(this.loyaute<=25)
        {
            this.loyaute = 26;
        }

        this.UpdatePionInsurrectionControl();
    }

    /// <summary>
    /// Guns count only up to manpower. Morale 5 or more multiplies damage by 1.5 and morale 2 or
    /// less halves it, and the target's cover then cuts the result. Artillery adds 20 per gun
    /// afterwards, so it ignores cover. Example with 125 guns, 200 men, qualite 0, one machine gun,
    /// morale 5, a barricaded target and one artillery: 12.5 rounds up to 13, plus 15 gives 28,
    /// ×1.5 gives 42, ×0.8 gives 33.6 rounded up to 34, and plus 20 gives 54. If the target has no
    /// ammo, that 54 becomes 14.
    /// </summary>
    public int GetUprisingFirepower(UniteCombattante opponent)
    {
        int DamageInflicted = 0;

        int ActiveGuns = Mathf.Clamp(this.guns, 0, this.manpower);

        DamageInflicted = (int)Mathf.Ceil((ActiveGuns * 0.1f) + ((ActiveGuns * 0.1f) * qualite));
        DamageInflicted = DamageInflicted + (mitrailleuses * 15) + ((mitrailleuses * 5) * qualite);

        DamageInflicted = DamageInflicted + (automitrailleuse * 15) + ((automitrailleuse * 5) * qualite);

        if (moral >= 5)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted * 1.5f);
        }
        else if (moral <= 2)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted * 0.5f);
        }

        // Only the first matching cover applies: 0.8 for a spot that allows fortifications but has
        // none, 0.8 for barricades, and 0.25 for fortifications.
        if (opponent.uprisingSpot.FortificationsEnabled && opponent.uprisingSpot.Fortifications == false)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted * 0.8f);
        }
        else if (opponent.uprisingSpot.Barricades)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted * 0.8f);
        }
        else if (opponent.uprisingSpot.Fortifications)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted * 0.25f);
        }

        DamageInflicted = DamageInflicted + (this.artillerie*20);

        if (opponent.uprisingAmmos <= 0)
        {
            DamageInflicted = (int)Mathf.Ceil(DamageInflicted* 0.25f);
        }

        return DamageInflicted;
    }

    /// <summary>
    /// Adds the gun share and a share from men scaled by morale. Example with 25 guns, 45 men,
    /// qualite 0, morale 2, no cover and no grenades: 2.5 rounds up to 3, and 13.5 + 9 = 22.5
    /// rounds up to 23, for 26 in all. Under the unit's own fortifications or barricades, guns add
    /// a further 25% share and the grenade bonus is added both inside that block and after it.
    /// </summary>
    public int GetUprisingCloseCombatpower()
    {
        int DamageInflicted = 0;
        int ActiveGuns = Mathf.Clamp(this.guns, 0, this.manpower);

        DamageInflicted = (int)Mathf.Ceil((ActiveGuns * 0.1f) + ((ActiveGuns * 0.1f) * qualite));

        if (uprisingSpot.Fortifications || uprisingSpot.Barricades)
        {
            DamageInflicted = DamageInflicted + (int)Mathf.Ceil((ActiveGuns * 0.25f) + ((ActiveGuns * 0.25f) * qualite));
            if (grenades && this.manpower >= 5)
            {
                DamageInflicted = DamageInflicted + (5 * moral);
            }
        }

        DamageInflicted = DamageInflicted + (int)Mathf.Ceil(manpower * 0.3f + (manpower * 0.1f * moral));

        if (grenades && this.manpower >= 5)
        {
            DamageInflicted = DamageInflicted + (5 * moral);
        }

        return DamageInflicted;
    }

    /// <summary>
    /// A failed morale check costs 2, and mob or temporary units lose 1 more, with no floor. Then
    /// 20% of the men, rounded down, are lost, so 137 men lose 27 and keep 110. The report shows
    /// locally, goes to the others, and full status follows. The token is dereferenced directly, so
    /// it must exist.
    /// </summary>
    public void ShelledByGunboat()
    {
        if (this.CheckMoral(0)==false)
        {
            this.moral = this.moral - 2;
        }

        if(this.Mob || this.TemporaryUnit)
        {
            this.moral--;
        }

        int Pertes = (int)Mathf.Floor(this.manpower * 0.2f);
        this.manpower -= Pertes;

        if (this.manpower < 0)
        {
            this.manpower = 0;
        }

        string moraleffect = "<color=red>" + I18n.DisplayText("manpower") + "-" + Pertes + "</color>";
        string sendStatus = "<color=red><b>"+ I18n.DisplayText("shelledByGunboat") +"</b></color>" + "\n" + moraleffect;

        this.pionInsurrection.spawnStatus(sendStatus);
        if(PhotonNetwork.IsConnected)
        {
            photonView.RPC("SendSpawnStatus", RpcTarget.Others, sendStatus);
        }

        this.UpdatePionUniteStatus();
       
    }

    /// <summary>
    /// Uses the same rules and numbers as ShelledByGunboat, with a different report heading.
    /// </summary>
    public void ShelledbyArmoredTrain()
    {
        if (this.CheckMoral(0) == false)
        {
            this.moral = this.moral - 2;
        }

        if (this.Mob || this.TemporaryUnit)
        {
            this.moral--;
        }

        int Pertes = (int)Mathf.Floor(this.manpower * 0.2f);
        this.manpower -= Pertes;

        if (this.manpower < 0)
        {
            this.manpower = 0;
        }

        string moraleffect = "<color=red>" + I18n.DisplayText("manpower") + "-" + Pertes + "</color>";
        string sendStatus = "<color=red><b>" + I18n.DisplayText("shelledByArmoredTrain") + "</b></color>" + "\n" + moraleffect;

        this.pionInsurrection.spawnStatus(sendStatus);
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SendSpawnStatus", RpcTarget.Others, sendStatus);
        }

        this.UpdatePionUniteStatus();

    }

    /// <summary>
    /// Rolls 0–9, subtracts qualite, adds modif, then adds penalties and subtracts bonuses, and
    /// passes when the total is at most moral. Example: a roll of 6 with qualite 1 and the Mob
    /// penalty gives 6, which fails at morale 3 and passes at 6. Controller is read
    /// unconditionally, so it must not be null.
    /// </summary>
    public bool CheckMoral(int modif)
    {
        bool ok = true;

        int rand = UnityEngine.Random.Range(0, 10);
        rand = rand - qualite;
        rand = rand + modif;

        //Test foule
        if(this.Mob)
        {
            rand += 1 ;
        }

        //mod OPIUM
        if (this.OpiumAddict)
        {
            rand += 1;
        }

        //mod MASSE
        if (this.Masse)
        {
            rand += 1;
        }
        
        //mod Commissars
        if(this.Commissars)
        {
            rand = rand - 1;
        }

        //bonus baroud éperdu
        if (this.DareToDie)
        {
            rand = rand - 1;
        }

		//trait Invicibility Charms
		if (this.InvicibilityCharms)
		{
            rand = rand - 3;
        }

		//trait Boxing Master
		if (this.BoxingMaster)
		{
            rand = rand - 1;
        }

        //trait Jade Emperor
        if (this.JadeEmperor)
        {
            rand = rand - 1;
        }

        //bonus trains blindés
        if (armoredTrain>0)
        {
            rand = rand - 2;
        }
		
		//bonus Imams
		if (this.Imams)
		{
            rand = rand - 1;
        }

		//bonus Big Swords Corps
		if (this.BigSwordsCorps)
		{
            rand = rand - 1;
        }

        //bonus Tibetain Monks
        if(Monks && provinceSpots != null && provinceSpots.TibetanMonks > 0)
        {
            if(provinceSpots.TibetanMonks >= 30)
            {
                rand -= 3;
            }
            else if (provinceSpots.TibetanMonks >= 20)
            {
                rand -= 2;
            }
            else
            {
                rand -= 1;
            }
        }

        //bonus Golok Rebels
        if(nomUsage == "GolokRaiders"  || nomUsage == "GolokRebels")
        {
            // The bonus needs both one of the two usage names and the spot being
            // SetUpAssociations.setup.AmnyeMachen.
            if(provinceSpots != null && provinceSpots == SetUpAssociations.setup.AmnyeMachen)
            {
                rand = rand - 2;
            }
        }

        //bonus chef de guerre
        if (this.Controller.charismatique)
        {
            rand = rand - 1;
        }

        //bonus chef de guerre present dans unite
        if (this.Controller.leadPersonally == this)
        {
            rand = rand - 1;

            if (this.Controller.charismatique)
            {
                rand = rand - 1;
            }

            if (this.Controller.sangFroid)
            {
                rand = rand - 1;
            }

            if (this.Controller.flamboyant)
            {
                rand = rand - 1;
            }
        }

        //malus unite de police loin de chez elle
        if(Police && province != origine)
        {
            rand += 1;
        }

        //Calcul final
        if (rand > moral)
        {
            ok = false;
        }

        return ok;
    }

    /// <summary>
    /// Clamps the result to the range limitebasse..6, so morale 5 plus 2 gives 6, and morale 1
    /// minus 1 with a floor of 1 stays 1. The change reaches other clients only when updateMulti is
    /// true.
    /// </summary>
    public void ChangeMoral(int modificateur, int limitebasse = 0, bool updateMulti = false)
    {
        this.moral = Mathf.Clamp(this.moral + modificateur, limitebasse, 6);
        if(PhotonNetwork.IsConnected)
        {
            if(updateMulti == true)
            {
                photonView.RPC("SetMoral", RpcTarget.Others, this.moral);
            }
        }
    }

    /// <summary>
    /// Base pay by rank (10, 25, 50, 100 or 300) plus 50 for each started thousand men. Rank 2 with
    /// 2500 men pays 50 + 3×50 = 200.
    /// </summary>
    public int calculatePay()
    {
        int pay = 10;
        if (officerRank == 1)
        {
            pay = 25;
        }
        else if (officerRank == 2)
        {
            pay = 50;
        }
        else if (officerRank == 3)
        {
            pay = 100;
        }
        else if (officerRank == 4)
        {
            pay = 300;
        }


        // Integer ceiling of thousands: 0 men count 0, 1 to 1000 count 1, and 1001 count 2.
        int nbhundredmen = (this.manpower + 999) / 1000;
        pay += nbhundredmen * 50;

        return pay;
    }

    public string MechanicalReliabilityCheck()
    {
        string resultstring = "";
        
        // Percent chance for each truck to break down, raised by rough terrain and lowered by
        // roads.
        int test = 25; //chance de tomber en panne sur de la route

        if(provinceSpots!=null && provinceSpots.Jungle==true)
        {
            test += 50;
        }

        if (provinceSpots != null && provinceSpots.Montagne == true)
        {
            test += 25;
        }

        if (provinceSpots != null && provinceSpots.TibetanHighlands == true)
        {
            test += 25;
        }

        if (provinceSpots != null && provinceSpots.Desert == true)
        {  
            test += 25;
        }

        if (provinceSpots != null && provinceSpots.PavedRoads == true)
        {
            test -= 20;
        }
        else if(provinceSpots != null && (provinceSpots.Steppe==true || provinceSpots.Roads==true))
        {
            test -= 10;
        }

        int nbtruckstotest = this.trucks;

        int lostbreakdown = 0;

        // Each truck rolls 1–100 and breaks when the roll is at or below test. At 100 or more
        // every truck breaks, and at 0 or less none does; jungle plus mountain already reaches
        // 100.
        while(nbtruckstotest>0)
        {
            nbtruckstotest = nbtruckstotest - 1;

            if(UnityEngine.Random.Range(1, 101)<=test)
            {
                lostbreakdown++;
            }
        }

        if(lostbreakdown>0)
        {
            this.trucks -= lostbreakdown;
            if(this.trucks<0)
            {
                this.trucks=0;
            }

            // With no spot, or on a spot that has both steppe and roads, the report uses the first
            // text key.
            if (provinceSpots == null || (provinceSpots.Steppe == true && provinceSpots.Roads == true))
            {
                resultstring += I18n.DisplayText("notsopoortracks") + " " + lostbreakdown;
            }
            else
            {
                resultstring += I18n.DisplayText("poortracks") + " " + lostbreakdown;
            }
        }

        return resultstring;
    }

    /// <summary>
    /// Pay is decided in order. Expeditionary units count as paid, and monks fed by their spot or
    /// Red Guards on a friendly supplied spot are paid for free. Otherwise a treasurer who can
    /// cover calculatePay pays. If none of these holds, an unpaid, non-temporary unit loses loyalty
    /// and morale. Loyalty and morale are then sent to all clients.
    /// </summary>
    public void ResolvePay()
    {
		// Not part of the else-if chain, so the checks below still run and the last branch resets
		// Paid to false unless monks, Red Guards or a treasurer cover the turn.
		if(ExpeditionaryCorps)
		{
			Paid = true;
		}

		// Thousands of men, truncated, must not exceed the monks on the spot; 2500 men need at
		// least 2.
		if(provinceSpots!=null && Monks && (int)(manpower * 0.001f) <= provinceSpots.TibetanMonks && provinceSpots.SpotCanSupplyCurrentTroops())
		{
			Paid = true;
            ChangeMoral(1, 0, true);
		}
        else if(provinceSpots!=null && RedGuards && provinceSpots.SpotCanSupplyCurrentTroops() && provinceSpots.PeasantsRelationsFactions[faction]>=75)
        {
            // Needs a peasant relation of 75 or more with this faction; the spot's relation table
            // must have an entry for faction.
            Paid = true;
        }
        else if (Tresorier != null && Tresorier.Argent >= calculatePay())
        {
            // calculatePay gives the same amount in both calls here. The payer gains 25 influence,
            // and the unit gains 2 morale and 50 loyalty, capped at 100.
            Tresorier.Argent -= calculatePay();
            Tresorier.Influence += 25;
            this.ChangeMoral(2, 0, true);
            this.loyaute += 50;
            if(this.loyaute > 100)
            {
                this.loyaute = 100;
            }
            this.Paid = true;

            if(PhotonNetwork.IsConnected)
            {
                Tresorier.photonView.RPC("SetInfluencePJ", RpcTarget.All, Tresorier.Influence);
                Tresorier.photonView.RPC("SetArgentPJ", RpcTarget.All, Tresorier.Argent);
            }
        }
        else
        {
            // The penalty hits only when Paid is still false and the unit is not temporary.
            if (Paid == false && !TemporaryUnit)
            {
                this.loyaute -= 10;
                if (this.loyaute < 0)
                {
                    this.loyaute = 0;
                }

                // At loyalty 25 or less, morale may fall to 0; above that, the loss stops at 1.
                if(this.loyaute <= 25)
                {
                    this.ChangeMoral(-1, 0, true);
                }
                else
                {
                    this.ChangeMoral(-1, 1, true);
                }
            }

            // Clearing the treasurer means a payer must be assigned again before the next pay, and
            // clearing Paid lets the next unpaid turn be penalized.
            Tresorier = null;
            Paid = false;
        }

        if(PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetLoyalty", RpcTarget.All, this.loyaute);
            photonView.RPC("SetMoral", RpcTarget.All, this.moral);
        }
    }

    /// <summary>
    /// Moves half of each listed stock, rounded down, to a new army spawned at the same spot under
    /// the same controller, and the original keeps the remainder. 101 men split into 50 for the new
    /// unit and 51 kept.
    /// </summary>
    public UniteCombattante Split(bool loseloyalty = true)
    {
        int unitmanpower = (int)Mathf.Floor(manpower * 0.5f);
        int unitguns = (int)Mathf.Floor(guns * 0.5f);
        int unitmitrailleuses = (int)Mathf.Floor(mitrailleuses * 0.5f);
        int unitartillerie = (int)Mathf.Floor(artillerie * 0.5f);
        int unitautomitrailleuse = (int)Mathf.Floor(automitrailleuse * 0.5f);
        int unitcoolies = (int)Mathf.Floor(coolies * 0.5f);
        int unitcattle = (int)Mathf.Floor(cattle * 0.5f);
        int unittrucks = (int)Mathf.Floor(trucks * 0.5f);


        //Création unité
        UniteCombattante newunit = SpawnUnitsManager.manager.SpawnArmy(provinceSpots, Controller);

        newunit.manpower = unitmanpower;
        newunit.guns = unitguns;
        newunit.mitrailleuses = unitmitrailleuses;
        newunit.artillerie = unitartillerie;
        newunit.automitrailleuse = unitautomitrailleuse;
        newunit.coolies = unitcoolies;
        newunit.cattle = unitcattle;
        newunit.trucks = unittrucks;

        manpower -= unitmanpower;
        guns -= unitguns;
        mitrailleuses -= unitmitrailleuses;
        artillerie -= unitartillerie;
        automitrailleuse -= unitautomitrailleuse;
        coolies -= unitcoolies;
        cattle -= unitcattle;
        trucks -= unittrucks;

        return newunit;
    }

    /// <summary>
    /// Sums a score. The base is 25, with +50 for working rail supply for the faction, +50 for a
    /// major port and +10 for a smuggling hub. The controller's job, officer and strategist traits
    /// add 10 each, each truck adds 2, and expeditionary units add 100. A port spot with 10 trucks
    /// and no other bonus gives 25 + 50 + 20 = 95. Controller must be non-null.
    /// </summary>
    public int CheckShellHunger()
    {
        int score = 25;

        if(provinceSpots!= null)
        {
            if (provinceSpots.testRailSUpplyOk(faction))
            {
                score += 50;
            }
            
            if (provinceSpots.PortMajeur)
            {
                score += 50;
            }

            if (provinceSpots.SmugglingHub)
            {
                score += 10;
            }
        }

        if (this.Controller.TestSiJob("SageofBeiyangCannon"))
        {
            score += 10;
        }

        if (this.Controller.officer)
        {
            score += 10;
        }

        if (this.Controller.stratege)
        {
            score += 10;
        }

        score += (this.trucks * 2);

        if(ExpeditionaryCorps)
        {
            score += 100;
        }

        return score;
    }

    /// <summary>
    /// A temporary unit on a spot goes home: a report is filed and its location is cleared. A
    /// non-player unit with 10 or fewer men instead dissolves, its men and guns moving into the
    /// spot's bandit counts and leaving the unit with 0.
    /// </summary>
    public void DisbandTemporary()
    {
        if(TemporaryUnit && provinceSpots != null)
        {
            string dissolutionreport = "<color=orange><b>" + this.GetDisplayedName() + "</b></color>" + "\n" + I18n.DisplayText("disbandbackhome");
            this.provinceSpots.AddRapport(dissolutionreport);
            
            this.provinceSpots = null;
            this.province = null;
        }
        else if(this.provinceSpots != null && this.faction != GameSetUp.setup.PJ.faction && this.manpower <= 10)
        {
            this.provinceSpots.AddRapport(I18n.DisplayText("DissolvedIntoBanditry"));
            this.provinceSpots.Bandits += this.manpower;
            this.provinceSpots.BanditGuns += this.guns;
            this.manpower = 0;
            this.guns = 0;
        }
    }

    /// <summary>
    /// Rebuilds SpiedBy from scratch. Each undercover agent either survives, which also makes its
    /// faction a spy this turn, or is removed, and receivers get the reset first and then the
    /// surviving entries.
    /// </summary>
    public void ResolveSpies()
    {
        if (PhotonNetwork.IsConnected) photonView.RPC("ResetSpyLists", RpcTarget.Others);

        SpiedBy = new List<FactionManager>();

        int score = 0;
        // Loops over a copy made with ToList, so removing an agent from the original list during
        // the loop is allowed.
        foreach (FactionManager faction in UndercoverAgentBy.ToList())
        {
            score = UnityEngine.Random.Range(1, 100);
			if(BigSwordsCorps)
			{
                score = score - 2;
            }
            if(DepartementPolitique)
            {
                score = score - 2;
            }
            if(PartyAffairsSection)
            {
                score = score - 2;
            }

            // Rolls 1–99 minus 2 for each of three traits, and a result of 2 or less removes the
            // agent. That is 2 chances in 99 with no traits and 8 in 99 with all three.
            if (score <= 2)
            {
                UndercoverAgentBy.Remove(faction);
            }
            else
            {
                SpiedBy.Add(faction);
                if(PhotonNetwork.IsConnected && faction != null)
                {
                    photonView.RPC("AddUndercoverAgent", RpcTarget.Others, faction.nom);
                    photonView.RPC("AddSpy", RpcTarget.Others, faction.nom);
                }
            }
        }    
    }

    /// <summary>
    /// True when the player's faction, or any faction listed in multifactions, appears in either
    /// spy list.
    /// </summary>
    public bool TestIfSpiedByPlayerOrMultifaction()
    {
        bool yes = false;

        if(SpiedBy.Contains(GameSetUp.setup.PJ.faction))
        {
            yes = true;
        }
        else if (UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction))
        {
            yes = true;
        }

        if (!yes)
        {
            foreach (FactionManager faction in GameSetUp.setup.multifactions)
            {
                if (SpiedBy.Contains(faction))
                {
                    yes = true;
                }

                if (UndercoverAgentBy.Contains(faction))
                {
                    yes = true;
                }
            }
        }

        return yes;
    }

    /// <summary>
    /// Bands include their upper bound, so 1000 men give "0-1k" and 1001 give "1k-5k".
    /// </summary>
    public string GetApproxNbMen()
    {
        string result = "?";

        if (manpower <= 1000)
        {
            result = "0-1k";
        }
        else if (manpower <= 5000)
        {
            result = "1k-5k";
        }
        else if (manpower <= 20000)
        {
            result = "5k-20k";
        }
        else if (manpower <= 100000)
        {
            result = "20k-100k";
        }
        else
        {
            result = "100k-999k";
        }

        return result;
    }

    /// <summary>
    /// Uses the same thresholds as GetApproxNbMen, shown as sizes from S to XXL.
    /// </summary>
    public string GetTshirtSize()
    {
        string result = "?";

        if (manpower <= 1000)
        {
            result = "S";
        }
        else if (manpower <= 5000)
        {
            result = "M";
        }
        else if (manpower <= 20000)
        {
            result = "L";
        }
        else if (manpower <= 100000)
        {
            result = "XL";
        }
        else
        {
            result = "XXL";
        }

        return result;
    }

    /// <summary>
    /// Three bands, split at 1000 and 10000 coolies.
    /// </summary>
    public string GetApproxNbCoolies()
    {
        string result = "?";

        if (coolies <= 1000)
        {
            result = "0-1k";
        }
        else if (coolies <= 10000)
        {
            result = "1k-100k";
        }
        else
        {
            result = "100k+";
        }

        return result;
    }

    public string GetApproxNbGuns()
    {
        string result = "?";

        if (guns <= 1000)
        {
            result = "0-1k";
        }
        else if (guns <= 5000)
        {
            result = "1k-5k";
        }
        else if (guns <= 20000)
        {
            result = "5k-20k";
        }
        else if (guns <= 100000)
        {
            result = "20k-100k";
        }
        else
        {
            result = "100k+";
        }

        return result;
    }

    /// <summary>
    /// Zero or fewer gets its own label; the remaining bands split at 10 and 100.
    /// </summary>
    public string GetApproxNbMachineGuns()
    {
        string result = "?";

        if (mitrailleuses <= 0)
        {
            result = "0?";
        }
        else if (mitrailleuses <= 10)
        {
            result = "0-10";
        }
        else if (mitrailleuses <= 100)
        {
            result = "10-100";
        }
        else
        {
            result = "100+";
        }

        return result;
    }

    public string GetApproxNbArtillerie()
    {
        string result = "?";

        if (artillerie <= 0)
        {
            result = "0?";
        }
        else if (artillerie <= 5)
        {
            result = "0-5";
        }
        else if (artillerie <= 25)
        {
            result = "5-25";
        }
        else if (artillerie <= 100)
        {
            result = "25-100";
        }
        else
        {
            result = "100+";
        }

        return result;
    }

    public string GetApproxNbAutomitrailleuse()
    {
        string result = "?";

        if (automitrailleuse <= 0)
        {
            result = "0?";
        }
        else if (automitrailleuse <= 5)
        {
            result = "0-5";
        }
        else if (automitrailleuse <= 25)
        {
            result = "5-25";
        }
        else
        {
            result = "25+";
        }

        return result;
    }

    /// <summary>
    /// Starts from a roll of 0–99, adds penalties and subtracts bonuses, so the result can be far
    /// below 0; a long-march destination alone subtracts 1000. Controller must be non-null.
    /// </summary>
    public int CalculateNoMoveChances()
    {
        int score = UnityEngine.Random.Range(0, 100);

        if(OpiumAddict)
        {
            score += 15;
        }

        if (Outflanked || Isolee)
        {
            score -= 30;
        }

        if (provinceSpots!=null && provinceSpots.Base_revenusAgriculture + provinceSpots.Base_revenusOpium >= 300)
        {
            score += 5;
        }

        if(DestinationLongueMarch!=null)
        {
            score -= 1000;
        }

        if (Paid)
        {
            score -= 40;
        }

        if (Controller.charismatique)
        {
            score -= 20;
        }

        if (moral <= 0)
        {
            score += 30;
        }

        // Only the highest morale tier applies: 6 gives −100, 5 gives −50 and 4 gives −25.
        if(moral >= 6)
        {
            score -= 100;
        }
        else if (moral >= 5)
        {
            score -= 50;
        }
        else if (moral >= 4)
        {
            score -= 25;
        }

        if (WhiteRussian)
        {
            score -= 30;
        }

        if (Fanatics)
        {
            score -= 30;
        }

        if (DepartementPolitique)
        {
            score -= 20;
        }

        if (PropagandaSection)
        {
            score -= 20;
        }

        if (AdministrativeSection)
        {
            score -= 20;
        }

        if (PartyAffairsSection)
        {
            score -= 20;
        }

        if (RedGuards)
        {
            score -= 80;
        }

        if(provinceSpots!= null)
        {
            if (provinceSpots.vitalite >= 75)
            {
                score += 15;
            }
            if (provinceSpots.vitalite <= 25)
            {
                score -= 15;
            }
            if (provinceSpots.vitalite <= 5)
            {
                score -= 50;
            }

            if (Bandits && !Controller.bandit)
            {
                score += 15;
            }

			// When the spot cannot supply its troops, soldiers with fewer coolies than men get
			// −70, other soldiers get nothing and non-soldiers get −30.
			if(!provinceSpots.SpotCanSupplyCurrentTroops())
			{
				if(Soldats && coolies < manpower)
				{
            		score -= 70;
				}
				else if(!Soldats)
				{
					score -= 30;
				}
			}

			if(provinceSpots.Steppe)
			{
				score -= 75;
			}

			if(provinceSpots.Desert)
			{
				score -= 100;
			}
        }

        return score;
    }

    /// <summary>
    /// Appends the report and marks the list as unread.
    /// </summary>
    public void AddRapport(string rapport)
    {
        ListeRapports.Add(rapport);
        this.RapportLu = false;
    }

    /// <summary>
    /// Runs every frame and moves the token, advances barricade and fight counters, and removes the
    /// token of a disbanding unit. Apart from clearing moving when the token is gone, each part is
    /// skipped while the game is paused.
    /// </summary>
    void Update()
    {
        if (this.pionInsurrection == null)
        {
            this.moving = false;
        }

        if(this.moving)
        {
            if(this.pionInsurrection!=null && NavigationManager.manager.pause == false)
            {
                // Map speed is 0.11 units per second, or 0.333 when the FastMoves preference is 1.
                float speedmove = 0.11f * Time.deltaTime;
                if (PlayerPrefs.GetInt("FastMoves", 0) == 1)
                {
                    speedmove = 0.333f * Time.deltaTime;
                }

                this.pionInsurrection.onTheMove.SetActive(true);
                this.pionInsurrection.transform.parent.gameObject.transform.localPosition = Vector3.MoveTowards(this.pionInsurrection.transform.parent.gameObject.transform.localPosition, this.coordDestination, speedmove);

                // Without a destination spot, the move stops where it is and the current position
                // is sent.
                if(this.pionInsurrection == null || this.destinationspot == null)
                {
                    this.moving = false;
                    if (PhotonNetwork.IsConnected) photonView.RPC("UpdatePionUnitePosition", RpcTarget.Others, this.pionInsurrection.transform.parent.gameObject.transform.localPosition.x, this.pionInsurrection.transform.parent.gameObject.transform.localPosition.y);
                    this.TransferUprisingLocationsDatas();
                }
                else if(Vector3.Distance(this.pionInsurrection.transform.parent.gameObject.transform.localPosition, this.coordDestination) <= 0.01f || this.pionInsurrection.transform.parent.gameObject.transform.localPosition == this.destinationspot.gameObject.transform.localPosition || this.pionInsurrection.transform.parent.gameObject.transform.localPosition == this.coordDestination)
                {
                    // Arrival is within 0.01 units of the target, or exactly at the spot or
                    // target. The token snaps to coordDestination, the unit's spot becomes
                    // destinationspot, and the action panel refreshes if the token is selected.
                    this.moving = false;
                    this.pionInsurrection.onTheMove.SetActive(false);
                    this.pionInsurrection.transform.parent.gameObject.transform.localPosition = this.coordDestination;
                    this.uprisingSpot = this.destinationspot;
                    if (this.pionInsurrection.selected.activeInHierarchy == true)
                    {
                        this.uprisingSpot.SetActionsFromSpot(this);
                        this.pionInsurrection.ShowUnitActions();
                    }
                    if (PhotonNetwork.IsConnected) photonView.RPC("UpdatePionUnitePosition", RpcTarget.Others, this.pionInsurrection.transform.parent.gameObject.transform.localPosition.x, this.pionInsurrection.transform.parent.gameObject.transform.localPosition.y);
                    this.TransferUprisingLocationsDatas();
                }
            }
        }

        // Progress grows by manpower every frame, so 300 men reach 3000 after 10 frames. On
        // completion the spot gets whichever defenses it allows, both if it allows both.
        if (this.barricading && this.pionInsurrection!=null && NavigationManager.manager.pause == false)
        {
            this.barricadingProgress += this.manpower;

            this.pionInsurrection.ActionFortifier.SetActive(false);
            this.pionInsurrection.ActionBarricader.SetActive(false);

            if(this.barricadingProgress >= 3000)
            {
                this.barricading = false;

                if(this.uprisingSpot.BarricadesEnabled)
                {
                    this.uprisingSpot.Barricades = true;
                }

                if (this.uprisingSpot.FortificationsEnabled)
                {
                    this.uprisingSpot.Fortifications = true;
                }

                this.pionInsurrection.Working.SetActive(false);

                if (this.pionInsurrection.selected.activeInHierarchy == true)
                {
                    this.pionInsurrection.ShowUnitActions();
                    this.uprisingSpot.SetActionsFromSpot(this);
                }

                this.uprisingSpot.SpotImage.sprite = this.uprisingSpot.defensessprite;

                this.UpdatePionUniteStatus();
            }
        }

        // fightingProgress counts frames. A unit with no men or one that is disbanding is removed
        // after 10 frames, while a surviving unit's fight ends after 30 frames and the counter
        // resets.
        if (this.fighting && this.pionInsurrection != null && NavigationManager.manager.pause == false)
        {
            this.fightingProgress = this.fightingProgress + 1;

            if(this.manpower <= 0 || this.disbanding)
            {
                if(this.fightingProgress >= 10)
                {
                    this.pionInsurrection.StopAllRoutines();
                    Destroy(this.pionInsurrection.gameObject.transform.parent.gameObject);
                    this.pionInsurrection = null;
                    this.disbanding = false;
                }
            }
            else if(this.fightingProgress >= 30)
            {
                this.fighting = false;
               
                if (this.pionInsurrection != null && this.pionInsurrection.selected.activeInHierarchy == true)
                {
                    this.pionInsurrection.ShowUnitActions();
                    this.uprisingSpot.SetActionsFromSpot(this);
                }
                this.fightingProgress = 0;

                this.UpdatePionUniteStatus();
            }
        }
        else if (this.disbanding && this.pionInsurrection != null && NavigationManager.manager.pause == false)
        {
            // A disbanding unit that is not fighting is removed after 10 frames, or at once if it
            // has no men.
            this.fightingProgress = this.fightingProgress + 1;
            if (this.manpower <= 0 || this.fightingProgress >= 10)
            {
                this.pionInsurrection.StopAllRoutines();
                Destroy(this.pionInsurrection.gameObject.transform.parent.gameObject);
                this.pionInsurrection = null;
                this.disbanding = false;
            }
        }

        // A unit left with no men starts disbanding with 5 frames already counted. The disbanding
        // branch then removes it on the next frame, or, if it is still fighting, the extra 5
        // frames bring the 10-frame removal closer.
        if(this.disbanding == false && this.manpower <= 0 && this.pionInsurrection != null)
        {
            this.disbanding = true;
            this.fightingProgress = this.fightingProgress + 5;

            if (this.pionInsurrection != null)
            {
                this.pionInsurrection.spawnStatus(I18n.DisplayText("disband"));
            }
        }
    }
}
