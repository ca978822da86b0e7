/*
 * Fills a government's panel with a flag for each faction recognizing it, laid out in rows, plus a
 * flag for its controller. It also shows or hides the manage and recognize buttons depending on
 * the player's faction and on whether the government is active. refresh reads GovernmentManager
 * and GameSetUp state on each call; the recognize button stores the government in DialoguesActions
 * and opens the recognition dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;


public class GovernmentUI : MonoBehaviour {


    public GovernmentManager Government;

    public GameObject PrefabFlag;

    public float posx;
    public float posy;

    public GameObject ancreController;

    public GameObject ancreAffiliated;

    public Button btnManage;
    public Button btnManageCentre;

    public GameObject recognizedGov;
    public GameObject GovObject;


    [Space(10)]
    public Button btnRconnaitre;

    // Start is called before the first frame update
    void Start() {


        // The listener is attached once; a missing button reference throws here and is only
        // logged.
        try
        {
            btnRconnaitre.onClick.AddListener(Reconnaitre);
        }
            catch (Exception e)
            {
            Debug.Log(e) ;
        }
            
        

        
    }

    public void refresh() { 
        posx = 167;
        posy = -10;

        int ndx = 0;

        foreach (FactionManager f in Government.GetListAffiliatedFactions()) {

            GameObject newFlag = Instantiate(PrefabFlag, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;


            newFlag.transform.SetParent(ancreAffiliated.transform);

            newFlag.GetComponent<RectTransform>().localPosition = new Vector3(posx,posy,0f);

            newFlag.GetComponent<FlagBtn>().SetUp(f);

            posx = posx + 55.0f;

            ndx++;

            // Wraps after every 12 flags: x starts at 167 and steps by 55, and after the twelfth
            // flag x returns to 167 while y drops by 45, so flag 13 sits at (167, -55).
            if (ndx%12 == 0) {
                posx = 167;
                posy = posy + -45.0f;
            }
        }

        GameObject newFlag2 = Instantiate(PrefabFlag, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;


        newFlag2.transform.SetParent(ancreController.transform);

        newFlag2.GetComponent<RectTransform>().localPosition = new Vector3(167f,-10f,0f);

        newFlag2.GetComponent<FlagBtn>().SetUp(Government.Controller);

        // The manage buttons appear only for the government the player's faction controls.
        if (Government.Controller == GameSetUp.setup.PJ.faction) {
            if (btnManage != null) {
                btnManage.gameObject.SetActive(true);
            }
            if (btnManageCentre != null) {
                btnManageCentre.gameObject.SetActive(true);
            }
        } else {
            if (btnManage != null) {
                btnManage.gameObject.SetActive(false);
            }
            if (btnManageCentre != null) {
                btnManageCentre.gameObject.SetActive(false);
            }
        }


        // Recognize is offered only when another faction controls this government and the player's
        // faction recognizes none yet.
        if (Government.Controller != GameSetUp.setup.PJ.faction && GameSetUp.setup.PJ.faction.recognizedGovernment == null && btnRconnaitre != null) {
            btnRconnaitre.gameObject.SetActive(true);
        } else { if (btnRconnaitre != null) { btnRconnaitre.gameObject.SetActive(false); }
            Debug.Log("reco is  " + GameSetUp.setup.PJ.faction.recognizedGovernment);
        }
        
        
        if (Government == GameSetUp.setup.PJ.faction.recognizedGovernment && recognizedGov != null) {
            recognizedGov.SetActive(true);
        } else if (recognizedGov != null){
            recognizedGov.SetActive(false);

        }




        // Tested last, so an inactive government hides all three buttons whatever the tests above
        // set.
        if (Government.isActive == false) {
            if (btnRconnaitre != null) { btnRconnaitre.gameObject.SetActive(false); }
            if (btnManage != null) { btnManage.gameObject.SetActive(false); }
            if (btnManageCentre != null) { btnManageCentre.gameObject.SetActive(false); }
        }
        
    }

    /// <summary>
    /// Stores the target government before opening the dialogue action; with a null Government, the
    /// value stored earlier is kept.
    /// </summary>
    public void Reconnaitre() {
        Debug.Log("RECON GVT!");
        if (Government != null) {
            DialoguesActions.conv.ActiveGovernment = Government;
        }
            

        DialoguesManager.manager.OpenNewDialogueAction("ReconnaitreGouvernement");
        

    }

    // Update is called once per frame
    void Update() {

    }
}
