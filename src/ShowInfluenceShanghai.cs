/*
 * Clicking this object toggles a map overlay that sizes and tints an influence zone for each
 * association found under the Ville transform. OnMouseDown fills the association list if it is
 * empty, then DoTheMagic hides every "selectcharactericon" object and clears the selection on
 * every other "InfluenceShanghai" object. It then either hides its own zones or registers itself
 * as the panel's shown overlay and calls RefreshDisplay. RefreshDisplay takes each association's
 * score from one of three sources: the set faction's best relation, the association's vitality, or
 * the player character's relation. It then maps that score to a zone scale and alpha band.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;

public class ShowInfluenceShanghai : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by OnMouseDown only when empty, but RefreshDisplay rebuilds it on every call.
    /// </summary>
    public List<GenerateActionsAssociations> ListeAssociations = new List<GenerateActionsAssociations>();
    /// <summary>
    /// When assigned, the score is the highest relation held by this faction's members and the zone
    /// takes the faction colour; when null, vitality or the player character supply the score.
    /// </summary>
    public FactionManager faction;
    public Transform Ville;
    public PanelAssociationManager panel;
    /// <summary>
    /// Set and cleared by DoTheMagic here, and cleared from outside when another tagged object is
    /// clicked, which also hides this selectedAura.
    /// </summary>
    public bool isSelected;
    public GameObject selectedAura;
    /// <summary>
    /// Switches the score to vitality only when faction is null, but the fixed dark red tint and
    /// softer alphas from 60 up apply whenever it is true.
    /// </summary>
    public bool showVitality;

    void Start()
    {
    }

    /// <summary>
    /// Enumerating a Transform visits only its direct children, so associations nested deeper under
    /// Ville are not found.
    /// </summary>
    void GetListOfAssociations()
    {
        // A new list is assigned rather than appended to, so children removed from Ville since the
        // last scan drop out.
        ListeAssociations = new List<GenerateActionsAssociations>();
        foreach (Transform item in Ville)
        {
            if (item.gameObject.GetComponent<GenerateActionsAssociations>())
            {
                ListeAssociations.Add(item.gameObject.GetComponent<GenerateActionsAssociations>());
            }
        }
    }

    void OnMouseDown()
    {
        if (ListeAssociations.Count <= 0)
        {
            GetListOfAssociations();
        }
        DoTheMagic();
    }

    public void DoTheMagic()
    {
        // FindGameObjectsWithTag returns only active objects, so inactive tagged objects keep
        // their state.
        GameObject[] ouverturePanel = GameObject.FindGameObjectsWithTag("selectcharactericon");
        GameObject[] boutons = GameObject.FindGameObjectsWithTag("InfluenceShanghai");
        foreach (GameObject bouton in ouverturePanel)
        {
            bouton.SetActive(false);
        }

        // Every other object tagged InfluenceShanghai must carry this component with selectedAura
        // assigned, since both are used without a null check.
        foreach (GameObject b in boutons)
        {
            if (b != this.gameObject)
            {
                b.GetComponent<ShowInfluenceShanghai>().isSelected = false;
                b.GetComponent<ShowInfluenceShanghai>().selectedAura.SetActive(false);
            }
        }

        if (isSelected)
        {
            isSelected = false;
            selectedAura.SetActive(false);
            // Hiding uses the list as last built, without a rescan.
            foreach (GenerateActionsAssociations item in ListeAssociations)
            {
                item.InfluenceZone.SetActive(false);
            }
            // Clearing the panel reference keeps the panel from pointing at an overlay that is no
            // longer shown.
            panel.influenceshown = null;
        }
        else
        {
            isSelected = true;
            selectedAura.SetActive(true);
            panel.influenceshown = this;
            // The panel is pointed at this instance before the zones are drawn.
            RefreshDisplay();
        }
    }

    public void RefreshDisplay()
    {
        GetListOfAssociations();
        foreach (GenerateActionsAssociations item in ListeAssociations)
        {
            // Value starts at 0, so an association with no qualifying relation falls into the last
            // band and its zone is scaled to nothing.
            int Value = 0;
            AssociationManager ass = item.association;
            if (faction != null)
            {
                Debug.Log("faction not null ");
                List<PnjManager> PNJS = new List<PnjManager>();
                foreach (KeyValuePair<PnjManager, int> person in ass.RelationsInfluenceurs)
                {
                    PNJS.Add(person.Key);
                    Debug.Log("added " + person.Key);
                }


                foreach (PnjManager p in PNJS)
                {
                    // Only members of the faction who are not HorsJeu count. For example,
                    // relations of 40 and 75 give a Value of 75; other members are skipped, and
                    // the else only logs for one named character.
                    if (p.faction == faction && !p.HorsJeu)
                    {
                        // The strict comparison against a start of 0 means zero or negative
                        // relations leave Value at 0.
                        if (ass.RelationsInfluenceurs[p] > Value)
                        {
                            Value = ass.RelationsInfluenceurs[p];
                        }
                    }
                    else
                    {
                        if (p.nom == "HongKongPoliceChief")
                        {
                            Debug.Log("<b><color=red>ELSE !!!!!!!!!!!</color></b>");
                            Debug.Log("<b><color=red>SCORE: </color></b>" + ass.RelationsInfluenceurs[p]);
                            Debug.Log("<b><color=red>Hors jeu?</color></b>" + p.HorsJeu);
                            Debug.Log("<b><color=red>ELSE !!!!!!!!!!!</color></b>");
                        }
                    }
                }
            }
            else
            {
                if (showVitality)
                {
                    Value = ass.vitalite;
                }
                else
                {
                    if (GameSetUp.setup.PJ != null)
                    {
                        if (ass.RelationsInfluenceurs.Count > 0)
                        {
                            // A player character absent from the relations dictionary is only
                            // logged, and Value stays 0.
                            if (ass.RelationsInfluenceurs.ContainsKey(GameSetUp.setup.PJ))
                            {
                                Value = ass.RelationsInfluenceurs[GameSetUp.setup.PJ];
                            }
                            else
                            {
                                Debug.Log("MISSING: " + GameSetUp.setup.PJ);
                            }

                        }
                    }

                }
            }
            // The zone is activated even when Value is 0; the final band then hides it by scale
            // alone.
            item.InfluenceZone.SetActive(true);
            Color TheColor = new Color(0, 0, 0, 1);


            // The base colour is written at full alpha first; every band from 1 up then overwrites
            // it with a reduced alpha, while the zero band leaves it opaque but shrunk.
            if (showVitality)
            {
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = new Color(0.37f, 0, 0.16f, 1);
                TheColor = new Color(0.37f, 0, 0.16f, 1);
            }
            else
            {
                if (faction != null)
                {
                    item.InfluenceZone.GetComponent<SpriteRenderer>().color = faction.factionColor;
                    TheColor = faction.factionColor;
                }
                else
                {
                    // Uses the player's faction colour when a player character is set; otherwise
                    // Value is 0 and the zone is shrunk to nothing.
                    if (GameSetUp.setup.PJ != null)
                    {
                        item.InfluenceZone.GetComponent<SpriteRenderer>().color = GameSetUp.setup.PJ.faction.factionColor;
                        TheColor = GameSetUp.setup.PJ.faction.factionColor;
                    }
                }

            }




            // Bands are tested top-down, so the first match wins. For example, Value 85 gives
            // scale 0.8 with alpha 0.7, or 0.55 with showVitality. Below 50, every band shares
            // scale 0.4 and differs only in alpha.
            if (Value >= 90)
            {
                item.InfluenceZone.transform.localScale = new Vector3(1, 1, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.75f);
                if (showVitality)
                {
                    x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.6f);
                }

                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 80)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.7f);
                if (showVitality)
                {
                    x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.55f);
                }
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 70)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.6f);
                if (showVitality)
                {
                    x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.5f);
                }
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 60)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.5f);
                if (showVitality)
                {
                    x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.45f);
                }
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 50)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.4f);
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 40)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.3f);
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 20)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.2f);
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else if (Value >= 1)
            {
                item.InfluenceZone.transform.localScale = new Vector3(0.4f, 0.4f, 1);
                Color x = new Color(TheColor.r, TheColor.g, TheColor.b, 0.1f);
                item.InfluenceZone.GetComponent<SpriteRenderer>().color = x;
            }
            else
            {
                // Reached for Value 0 or below; the zero x and y scale makes the sprite invisible
                // without deactivating it.
                item.InfluenceZone.transform.localScale = new Vector3(0, 0, 1);
            }



        }
    }

    void Update()
    {

    }
}
