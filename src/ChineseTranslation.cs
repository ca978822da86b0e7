/*
 * Switches the interface between English, German and Chinese, and keeps the language buttons'
 * check marks in sync. The choice is stored under the PlayerPrefs key langue as EN, DE or ZH and
 * reapplied in Start. English and German apply at once: the key is saved, I18n reloads, and every
 * UI_Internationalize in the scene refreshes its text. Chinese first loads a font through
 * Addressables in a coroutine. Only if that load succeeds does it save ZH, reload I18n, put the
 * font on every TMP_Text and refresh the texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;


public class ChineseTranslation : MonoBehaviour
{
    public LandingPageManagement landingmanagement;
    public AssetReference ChineseFontsadressable;
    public TextMeshProUGUI TexteZone;
    private AsyncOperationHandle<TMP_FontAsset> opHandle;
    /// <summary>
    /// Holds the LoadFonts coroutine that LoadChinese starts.
    /// </summary>
    public IEnumerator coroutine;
    public TMP_FontAsset FontAssetA;
    public Button ChineseBtn, EnBtn, DeBtn;
    public GameObject JeComprends, IchVerstehe;
    [Space(10)]
    public List<UI_Internationalize> ListeTexts;
    public List<string> TextsToTest;
    /// <summary>
    /// Set once I18n has been loaded for Chinese, so repeated Chinese switches skip the reload. The
    /// English and German paths clear it.
    /// </summary>
    public bool chineseloaded;
    [Space(10)]
    public List<GameObject> LanguesChecked;
    public GameObject EnChecked, ZhChecked, DeChecked;

    /// <summary>
    /// Each branch runs only when its button is assigned. The saved language, defaulting to EN,
    /// decides which check mark shows and whether Chinese or German is loaded right away.
    /// </summary>
    void Start()
    {
        if (ChineseBtn != null)
        {
            ChineseBtn.onClick.AddListener(LoadChinese);

            if(PlayerPrefs.GetString("langue", "EN") == "ZH")
            {
                ZhChecked.SetActive(true);
                EnChecked.SetActive(false);
                // LoadChinese does not write the preference itself; ZH is saved again only after
                // the font finishes loading.
                LoadChinese();
                if(JeComprends != null)
                {
                    JeComprends.SetActive(false);
                }
            }
        }

        if (EnBtn != null)
        {
            EnBtn.onClick.AddListener(LoadEnglish);

            if (PlayerPrefs.GetString("langue", "EN") == "EN")
            {
                EnChecked.SetActive(true);
            }
        }

        if (DeBtn != null)
        {
            DeBtn.onClick.AddListener(LoadDeutsch);

            if (PlayerPrefs.GetString("langue", "EN") == "DE")
            {
                DeChecked.SetActive(true);
                EnChecked.SetActive(false);
                LoadDeutsch();
                if(IchVerstehe != null)
                {
                    IchVerstehe.SetActive(false);
                }
            }
        }
    }

    public void LoadChinese()
    {
        if (TexteZone != null)
        {
            TexteZone.text = "please wait while the system loads the language files";
        }

        // The text list is rebuilt on every switch, so texts created since the last one are
        // included. FindObjectsOfType returns active objects only.
        ListeTexts = new List<UI_Internationalize>();
        UI_Internationalize[] ListeTextsBrutte = FindObjectsOfType<UI_Internationalize>();
        ListeTexts.AddRange(ListeTextsBrutte);

        // The coroutine runs asynchronously, so the rest of this method finishes before the font
        // arrives.
        coroutine = LoadFonts();
        StartCoroutine(coroutine);

        if (ChineseBtn != null) 
        {
            foreach(GameObject check in LanguesChecked)
            {
                check.SetActive(false);
            }
            ZhChecked.SetActive(true);
        }

        if (JeComprends != null)
        {
            JeComprends.SetActive(true);
            IchVerstehe.SetActive(false);
        }
    }

    public void LoadEnglish()
    {
        ListeTexts = new List<UI_Internationalize>();
        UI_Internationalize[] ListeTextsBrutte = FindObjectsOfType<UI_Internationalize>();
        ListeTexts.AddRange(ListeTextsBrutte);

        SoundManager.manager.MakeCymbalesSound();
        // All three languages follow the same order: write the key, call I18n.LoadLanguage, then
        // call setText on each text.
        PlayerPrefs.SetString("langue", "EN");
        I18n.LoadLanguage();
        chineseloaded = false;

        foreach (UI_Internationalize UI_Texte in ListeTexts)
        {
            UI_Texte.setText();
        }

        if (JeComprends != null)
        {
            JeComprends.SetActive(false);
            IchVerstehe.SetActive(false);
        }

        if(EnBtn != null)
        {
            foreach(GameObject check in LanguesChecked)
            {
                check.SetActive(false);
            }
            EnChecked.SetActive(true); 
        }
    }

    public void LoadDeutsch()
    {
        ListeTexts = new List<UI_Internationalize>();
        UI_Internationalize[] ListeTextsBrutte = FindObjectsOfType<UI_Internationalize>();
        ListeTexts.AddRange(ListeTextsBrutte);

        SoundManager.manager.MakeCymbalesSound();
        PlayerPrefs.SetString("langue", "DE");
        I18n.LoadLanguage();
        chineseloaded = false;

        foreach (UI_Internationalize UI_Texte in ListeTexts)
        {
            UI_Texte.setText();
        }

        if (JeComprends != null)
        {
            JeComprends.SetActive(false);
            IchVerstehe.SetActive(true);
        }

        if (EnBtn != null)
        {
            foreach (GameObject check in LanguesChecked)
            {
                check.SetActive(false);
            }
            DeChecked.SetActive(true);
        }
    }

    public IEnumerator LoadFonts()
    {
        // Loads the font asset at the address Chinese. On failure, fonts and texts stay unchanged
        // and only a message is shown.
        opHandle = Addressables.LoadAssetAsync<TMP_FontAsset>("Chinese");
        yield return opHandle;
        if (opHandle.Status == AsyncOperationStatus.Succeeded)
        {
            FontAssetA = opHandle.Result;
            SetChinesPrefs();
            if (TexteZone != null)
            {
                TexteZone.text = I18n.DisplayText("ChineseTadam");
            }
        }
        else
        {
            if (TexteZone != null)
            {
                TexteZone.text = ":( Failed attempt!";
            }
        }
    }

    void GoChinese()
    {
        List<GameObject> rootGameObjects = new List<GameObject>();
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden TMP_Text
        // components get the new font too.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[])
        {
            rootGameObjects.Add(go);
        }

        foreach (GameObject rootGameObject in rootGameObjects)
        {
            TMP_Text somelegacyText = rootGameObject.GetComponent<TMP_Text>();
            if (somelegacyText != null)
            {
                somelegacyText.font = FontAssetA;
            }
        }

        // Texts are refreshed after the font change so they are redrawn with the new font.
        foreach (UI_Internationalize UI_Texte in ListeTexts)
        {
            UI_Texte.setText();
        }
    }

    void SetChinesPrefs()
    {
        SoundManager.manager.MakeCymbalesSound();
        PlayerPrefs.SetString("langue", "ZH");

        // I18n reloads only on the first Chinese switch, until another language clears the flag.
        if (!chineseloaded)
        {
            I18n.LoadLanguage();
            chineseloaded = true;
        }

        GoChinese();
    }
}
