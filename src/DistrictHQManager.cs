/*
 * Runs the province headquarters panel, which switches between a district grid and three character
 * columns for one province at a time. SetList pages the province's districts onto twelve
 * DistrictHQ tiles from Startingindex, which toggleIndex flips between 0 and 12. SetListCharacters
 * sorts characters located in the province into the player's subfaction, allies and everyone else.
 * Both methods set activeProvince, which the toggle, the switch buttons, NextProvince and
 * PreviousProvince read to step through in-game provinces with wraparound while keeping the
 * current view. GoToProvince closes the panel and zooms the map.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.Events;
using System;

#pragma warning disable 0108

public class DistrictHQManager : MonoBehaviour
{
    public List<DistrictHQ> DistrictsBtns;
    public List<GameObject> InfoPanels;
    /// <summary>
    /// First district index shown on the grid. Only 0 or 12 are ever assigned, and the value
    /// persists between calls, so moving to another province with more than 12 districts keeps the
    /// current page.
    /// </summary>
    private int Startingindex;

    public GameObject ProvinceHQPanel;
    public Province activeProvince;
    public TextMeshProUGUI TitleTxt;
    public Button VerticalArrowA, VerticalArrowB;
    public GameObject VerticalDefiler;
    public Image ProvinceImg;
    public Button NextProvinceBtn, PreviousProvinceBtn;
    public GameObject nextPreviousHolder; 
    //character buttons
    [Space(5)]
    public List<CharacterInProvince> ListCharJoueurBtns;
    [Space(5)]
    public List<CharacterInProvince> ListCharAlliesBtns;
    [Space(5)]
    public List<CharacterInProvince> ListCharEnnemisBtns;

    //boutons switch 
    [Space(5)]
    public GameObject DistrictHolder;
    public Button ShowDistrictsBtns;
    public GameObject SelectedShowDistrict;
    [Space(5)]
    public GameObject PersosHolder;
    public Button ShowPersosBtns;
    public GameObject SelectedShowPersos;
    [Space(5)]
    public Button GoToProvinceBtn;
    public GameObject HqPanel;
    // Use this for initialization
    

    void Start()
    {

        // Both arrows call the same toggle, so either one flips the page.
        VerticalArrowA.onClick.AddListener(toggleIndex);
        VerticalArrowB.onClick.AddListener(toggleIndex);

        NextProvinceBtn.onClick.AddListener(NextProvince);
        PreviousProvinceBtn.onClick.AddListener(PreviousProvince);

        ShowDistrictsBtns.onClick.AddListener(DoSetList);
        ShowPersosBtns.onClick.AddListener(DoSetListCharacters);

        GoToProvinceBtn.onClick.AddListener(GoToProvince);

    }

    void DoSetList()
    {
        // Rebuilds the grid for whatever province is already active.
        SetList(activeProvince); 
    }

    public void SetList(Province province)
    {

        PersosHolder.SetActive(false);
        DistrictHolder.SetActive(true);
        SelectedShowDistrict.SetActive(true);
        SelectedShowPersos.SetActive(false);



        activeProvince = province; 
        TitleTxt.text = I18n.DisplayText(province.nom);

        ProvinceImg.sprite = province.gameObject.GetComponent<SpriteRenderer>().sprite;
        

        //on voit s'il y a beaucoup de districts pour les toggles
        //on enleve les next previous
        if(ListManager.manager.GetListinGameProvinces().Count <= 1) {
            // Hides next and previous when one or no province is in game, since stepping would
            // return to the same province.
            nextPreviousHolder.SetActive(false);
        }
        else {
            nextPreviousHolder.SetActive(true);
        }

        //pas de seconde page si la province a peu de districts
        if (province.ListeDistricts.Count <= 12)
        {
            // Provinces with 12 or fewer districts always start at 0, so a leftover page index of
            // 12 cannot skip past them.
            Startingindex = 0;
        }

        int indexItem = Startingindex;
        int indexBtn = 0;
        //on clean les flags
        foreach (DistrictHQ item in DistrictsBtns)
        {
            // Flags are hidden on every tile first; only the tiles filled below get theirs back.
            item.Flag.gameObject.SetActive(false);
        }
        //on clean les panels 
        foreach (GameObject item in InfoPanels)
        {
            item.SetActive(false);
        }

       

        //gestion des fleches de switch
        if (province.ListeDistricts.Count > 12)
        {
            VerticalDefiler.SetActive(true);
        }
        else
        {
            VerticalDefiler.SetActive(false);
        }

        // Fills at most 12 tiles, with districts Startingindex to Startingindex + 11, so
        // DistrictsBtns needs at least 12 entries. With 17 districts and Startingindex 12, tiles
        // 0-4 get districts 12-16. Index 17 then passes the end, logs ERROR and stops, leaving
        // tiles 5-11 untouched apart from their hidden flags.
        while (indexItem <= Startingindex + 11)
        {
            if (indexItem > province.ListeDistricts.Count - 1)
            {
                Debug.Log("ERROR");
                break;
            }
            DistrictsBtns[indexBtn].district = province.ListeDistricts[indexItem];
            DistrictsBtns[indexBtn].SetUp();
            DistrictsBtns[indexBtn].Flag.gameObject.SetActive(true);
            indexItem++;
            indexBtn++;
        }

        //et on active le panel
        ProvinceHQPanel.SetActive(true);


    }
    

    void DoSetListCharacters()
    {
        SetListCharacters(activeProvince);
    }

    public void SetListCharacters(Province province)
    {
        PersosHolder.SetActive(true);
        DistrictHolder.SetActive(false);
        SelectedShowDistrict.SetActive(false);
        SelectedShowPersos.SetActive(true);

        activeProvince = province;
        TitleTxt.text = I18n.DisplayText(province.nom);

        ProvinceImg.sprite = province.gameObject.GetComponent<SpriteRenderer>().sprite;


        //on voit s'il y a beaucoup de districts pour les toggles
        //on enleve les next previous
        if (ListManager.manager.GetListinGameProvinces().Count <= 1)
        {
            nextPreviousHolder.SetActive(false);
        }
        else
        {
            nextPreviousHolder.SetActive(true);
        }
        //construct our lists
        List<PnjManager> ListeAPop = new List<PnjManager>();
        List<PnjManager> ListeAply = new List<PnjManager>();
        List<PnjManager> ListeNaly = new List<PnjManager>();
        //charjoueur
        foreach (PnjManager item in ListManager.manager.GetListPersosInGame())
        {
            //alpha
            if (item.Localisation == province && item.subfaction == GameSetUp.setup.PJ.subfaction)
            {
                // The else-if order places each character in one list only: own subfaction first,
                // then an allied faction, then everyone else located in this province.
                ListeAPop.Add(item);
            }
            //neutre allies
            else if (item.Localisation == province && item.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
            {
                // Allies are tested at faction level through CheckAlliance against the player's
                // faction.
                ListeAply.Add(item);
            }
            //ennemis /neutres
            else if (item.Localisation == province)
            {
                // Every remaining character in the province, enemy or neutral.
                ListeNaly.Add(item);
            }

        }
        //sort 
        //mis a la fin
        ListeAPop = ListeAPop.OrderBy(item => item.HorsJeu).ToList();
        // OrderBy on HorsJeu puts false before true, moving out-of-play characters to the end of
        // each list. The sort is stable, so the original order is kept within each group.
        ListeAply = ListeAply.OrderBy(item => item.HorsJeu).ToList();
        ListeNaly = ListeNaly.OrderBy(item => item.HorsJeu).ToList();

        //joueur
        int indexChar = 0;

        // Every button is hidden first, so buttons filled for a previous province don't stay
        // visible.
        foreach (CharacterInProvince item in ListCharJoueurBtns)
        {
            item.gameObject.SetActive(false);
        }

        foreach (PnjManager item in ListeAPop)
        {
            // Each column shows at most 20 characters. The button list must hold as many entries
            // as are shown, up to 20, and any further characters are not listed.
            if (indexChar < 20)
            {
                ListCharJoueurBtns[indexChar].SetUp(item);
                ListCharJoueurBtns[indexChar].gameObject.SetActive(true);
                indexChar++;
            }
        }

        //allies
        indexChar = 0;
        // The allies column repeats the same hide-then-fill pass with its counter reset to 0.
        foreach (CharacterInProvince item in ListCharAlliesBtns)
        {
            item.gameObject.SetActive(false);
        }

        foreach (PnjManager item in ListeAply)
        {
            if (indexChar < 20)
            {
                ListCharAlliesBtns[indexChar].SetUp(item);
                ListCharAlliesBtns[indexChar].gameObject.SetActive(true);
                indexChar++;
            }
        }
        //ennemis /neutres
        indexChar = 0;
        // The third column follows the same pattern for enemies and neutrals.
        foreach (CharacterInProvince item in ListCharEnnemisBtns)
        {
            item.gameObject.SetActive(false);
        }

        foreach (PnjManager item in ListeNaly)
        {
            if (indexChar < 20)
            {
                ListCharEnnemisBtns[indexChar].SetUp(item);
                ListCharEnnemisBtns[indexChar].gameObject.SetActive(true);
                indexChar++;
            }
        }


        //et on active le panel
        ProvinceHQPanel.SetActive(true);


    }

    /// <summary>
    /// Any value other than 0 goes back to 0. For provinces with 12 or fewer districts, SetList
    /// resets the index to 0 anyway, so the toggle has no visible effect there.
    /// </summary>
    public void toggleIndex()
    {
        //si 0, on passe a 12 et on refait 
        if(Startingindex==0)
        {
            Startingindex = 12;
        }
        //sinon on remet a zero 
        else
        {
            Startingindex = 0;
        }

        SetList(activeProvince); 
    }

    public void NextProvince()
    {
        List<Province> ListeProvinces = ListManager.manager.GetListinGameProvinces();

        //on voit s'il y a beaucoup de districts pour les toggles
        //on enleve les next previous
        if (ListeProvinces.Count <= 1)
        {
            nextPreviousHolder.SetActive(false);
        }
        else
        {
            nextPreviousHolder.SetActive(true);
        }

        //on avance d'un cran 
        int indexProvince = ListeProvinces.IndexOf(activeProvince) + 1; 

        // Wraps from the last province to the first. If activeProvince isn't in the list, IndexOf
        // returns -1 and the step lands on index 0.
        if(indexProvince > ListeProvinces.Count - 1)
        {
            indexProvince = 0;
        }

        // The view currently shown decides which rebuild runs, so stepping keeps either the
        // districts view or the characters view.
        if(DistrictHolder.activeInHierarchy)
        {
            SetList(ListeProvinces[indexProvince]);
        }

        else
        {
            SetListCharacters(ListeProvinces[indexProvince]);
        }

    }

    public void PreviousProvince()
    {
        List<Province> ListeProvinces = ListManager.manager.GetListinGameProvinces();

        //on voit s'il y a beaucoup de districts pour les toggles
        //on enleve les next previous
        if (ListeProvinces.Count <= 1)
        {
            nextPreviousHolder.SetActive(false);
        }
        else
        {
            nextPreviousHolder.SetActive(true);
        }

        //on recule d'un cran 
        int indexProvince = ListeProvinces.IndexOf(activeProvince) - 1;

        // Wraps from the first province to the last. A province missing from the list gives -2
        // here, which also jumps to the last.
        if (indexProvince < 0)
        {
            indexProvince = ListeProvinces.Count - 1;
        }

        if (DistrictHolder.activeInHierarchy)
        {
            SetList(ListeProvinces[indexProvince]);
        }
        else
        {
            SetListCharacters(ListeProvinces[indexProvince]);
        }

    }

    //on quitte panel district hq et on va directement au district 
    void GoToProvince()
    {
        // Refreshes the province map before the panel closes.
        activeProvince.RefreshProvinceMap();
        //on zoome de suite
        Camera.main.orthographicSize = 16;
        HqPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

   
}
