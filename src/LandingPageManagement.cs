/*
 * Drives the title screen. Awake wires the multiplayer, room, solo and save-toggle buttons,
 * applies the stored music settings, starts an endless background slideshow and greys out load
 * buttons whose save files are absent. Multiplayer shows the lobby and connects through the Photon
 * manager, and entering the room loads the main room scene. Solo opens the scenario panel with its
 * portraits cleared, and the toggle refreshes the five slot labels before showing or hiding the
 * six load buttons. The slideshow coroutine sets the background image's sprite and alpha for as
 * long as it runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using static UnityEngine.EventSystems.EventTrigger;
using static UnityEngine.GraphicsBuffer;
using System.IO;
using System.Collections;
using System.Collections.Generic;


public class LandingPageManagement : MonoBehaviour
{
    public Button btnMulti;
    public Button btnSolo;
    public Button btnEnterTheRoom;
    /// <summary>
    /// The load buttons map to Data.dat, DataB.dat through DataE.dat and DataAutosave.dat under the
    /// persistent data path; Awake makes each one non-interactable when its file is missing.
    /// </summary>
    public Button btnLoadSave;
    public Button btnLoadSaveB;
    public Button btnLoadSaveC;
    public Button btnLoadSaveD;
    public Button btnLoadSaveE;
    public Button btnLoadAutoSave;
    public Button btnToggleSave;


    public TextMeshProUGUI LoadTexteA;
    public TextMeshProUGUI LoadTexteB;
    public TextMeshProUGUI LoadTexteC;
    public TextMeshProUGUI LoadTexteD;
    public TextMeshProUGUI LoadTexteE;

    public GameObject LobbyMulti;
    public GameObject ScenarioPanel;

    public PhotonManager multiManager;

    public Button LaunchGame;

    public Image Fond;
    private IEnumerator coroutine;
    public float waitTime;
    public List<Sprite> ListeImages;

    public AudioSource Musique;

    void Awake()
    {
        btnMulti.onClick.AddListener(LaunchMulti);

        btnEnterTheRoom.onClick.AddListener(EnterRoom);
        btnSolo.onClick.AddListener(ScenarioSelection);
        btnToggleSave.onClick.AddListener(ToggleScenarios);
        // The stored volume wins; the inspector value is only the fallback when no musicvolume key
        // exists.
        Musique.volume = PlayerPrefs.GetFloat("musicvolume", Musique.volume);

        // PlayMusic defaults to 1, so music plays unless the setting was stored as 0.
        if (PlayerPrefs.GetInt("PlayMusic", 1) == 0)
        {
            Musique.Stop();
        }
        

        coroutine = ImagesChange(waitTime);
        StartCoroutine(coroutine);

        // Set when any of the six save files exists; the toggle button is only switched on here
        // and never off, so with no saves it keeps its scene state.
        bool afficherbtn = false;
        if (File.Exists(Application.persistentDataPath + "/Data.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadSave.interactable = false;
        }
        if (File.Exists(Application.persistentDataPath + "/DataB.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadSaveB.interactable = false;
        }
        if (File.Exists(Application.persistentDataPath + "/DataC.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadSaveC.interactable = false;
        }
        if (File.Exists(Application.persistentDataPath + "/DataD.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadSaveD.interactable = false;
        }
        if (File.Exists(Application.persistentDataPath + "/DataE.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadSaveE.interactable = false;
        }
        if (File.Exists(Application.persistentDataPath + "/DataAutosave.dat"))
        {
            afficherbtn = true;
        }
        else
        {
            btnLoadAutoSave.interactable = false;
        }
        if (afficherbtn)
        {
            btnToggleSave.gameObject.SetActive(true);
        }
    }

    private void LaunchMulti()
    {
        SoundManager.manager.MakeCymbalesSound();
        LobbyMulti.SetActive(true);
        multiManager.Connect();

    }
    private void EnterRoom()
    {
        SoundManager.manager.MakeCymbalesSound();
        btnEnterTheRoom.interactable = false;
        SceneManager.LoadScene("mainroom");
    }

    private void ScenarioSelection()
    {
        // The panel is activated first because FindGameObjectsWithTag returns only active objects,
        // so portraits inside it would otherwise be missed.
        ScenarioPanel.SetActive(true);
        GameObject[] portraits = GameObject.FindGameObjectsWithTag("selectcharactericon");

        foreach (GameObject portrait in portraits)
        {
            // Every tagged portrait must carry SelectCharacter; each one's selection highlight is
            // cleared so no earlier choice shows.
            portrait.GetComponent<SelectCharacter>().SelectedVisual.SetActive(false);
        }
        // The launch button starts disabled each time the panel opens.
        LaunchGame.interactable = false;
    }

    public IEnumerator ImagesChange(float waitTime)
    {
        //change images
        bool derouler = true;
        bool FadeIn = true;
        float opacityscore = 0;
        int indeximage = 0;
        // ListeImages needs at least one sprite, since an empty list throws here; the first image
        // starts fully transparent.
        Fond.sprite = ListeImages[indeximage];
        Fond.color = new Color(Fond.color.r, Fond.color.g, Fond.color.b, opacityscore);
        yield return new WaitForSeconds(0.05f);
        float counter = 0;
        // derouler is never cleared, so the loop runs until the coroutine is stopped or its object
        // is disabled or destroyed.
        while (derouler)
        {
            if (FadeIn)
            {
                //FADE IN
                //loop for fade in and wait
                while (counter < waitTime)
                {
                    counter += Time.deltaTime;
                    // Alpha grows by a fixed 0.0075 per frame while counter tracks real time, so
                    // the peak depends on frame rate: at 60 frames per second and waitTime 2,
                    // about 120 frames raise it to roughly 0.9.
                    opacityscore += 0.0075f;
                    Fond.color = new Color(Fond.color.r, Fond.color.g, Fond.color.b, opacityscore);
                    yield return null;
                }
                // The cap changes only the stored value that the fade-out starts from; the image
                // keeps the alpha set on the last frame until the fade-out begins.
                if (opacityscore >= 0.8f)
                {
                    opacityscore = 0.8f;
                }
                // Two consecutive waits hold the image for twice waitTime before it fades out.
                yield return new WaitForSeconds(waitTime);


                yield return new WaitForSeconds(waitTime);
                FadeIn = false;
                counter = 0;
            }
            else
            {
                //FADE OUT

                yield return new WaitForSeconds(0.05f);
                //loop for fade out and wait
                while (counter < waitTime)
                {
                    counter += Time.deltaTime;
                    opacityscore -= 0.0075f;
                    Fond.color = new Color(Fond.color.r, Fond.color.g, Fond.color.b, opacityscore);

                    yield return null;
                }
                yield return new WaitForSeconds(waitTime);

                FadeIn = true;
                opacityscore = 0;
                counter = 0;

                //change index of image
                indeximage++;
                // Wraps to the first image, e.g. with three sprites the order is 0, 1, 2, 0.
                if (indeximage >= ListeImages.Count)
                {
                    indeximage = 0;
                }
                Fond.sprite = ListeImages[indeximage];
            }


            yield return null;
        }
    }

    public void ToggleScenarios()
    {
        LoadTexteA.text = PlayerPrefs.GetString("saveA", "Empty slot");
        LoadTexteB.text = PlayerPrefs.GetString("saveB", "Empty slot");
        LoadTexteC.text = PlayerPrefs.GetString("saveC", "Empty slot");
        LoadTexteD.text = PlayerPrefs.GetString("saveD", "Empty slot");
        LoadTexteE.text = PlayerPrefs.GetString("saveE", "Empty slot");


        // Each of the six buttons is flipped on its own, so the toggle relies on them all starting
        // in the same state.
        if (btnLoadSave.gameObject.activeInHierarchy)
        {
            btnLoadSave.gameObject.SetActive(false);
        }
        else
        {
            btnLoadSave.gameObject.SetActive(true);
        }
        if (btnLoadSaveB.gameObject.activeInHierarchy)
        {
            btnLoadSaveB.gameObject.SetActive(false);
        }
        else
        {
            btnLoadSaveB.gameObject.SetActive(true);
        }
        if (btnLoadSaveC.gameObject.activeInHierarchy)
        {
            btnLoadSaveC.gameObject.SetActive(false);
        }
        else
        {
            btnLoadSaveC.gameObject.SetActive(true);
        }
        if (btnLoadSaveD.gameObject.activeInHierarchy)
        {
            btnLoadSaveD.gameObject.SetActive(false);
        }
        else
        {
            btnLoadSaveD.gameObject.SetActive(true);
        }
        if (btnLoadSaveE.gameObject.activeInHierarchy)
        {
            btnLoadSaveE.gameObject.SetActive(false);
        }
        else
        {
            btnLoadSaveE.gameObject.SetActive(true);
        }
        if (btnLoadAutoSave.gameObject.activeInHierarchy)
        {
            btnLoadAutoSave.gameObject.SetActive(false);
        }
        else
        {
            btnLoadAutoSave.gameObject.SetActive(true);
        }
    }
    void Update()
    {
    }
}
