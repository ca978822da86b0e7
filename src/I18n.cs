/*
 * Loads key=value translation text from Unity Resources into three static dictionaries and
 * resolves text ids against them, filling in placeholders. The static constructor calls
 * LoadLanguage, which fills Fields from the player's language file and its category files,
 * BackupFields from the English files and BackupChinese from the "ch" files. DisplayText looks in
 * Fields first and falls back to the backups only when the id is absent, trying the Chinese backup
 * before English when the stored or system language is Chinese. The language code comes from
 * Get2LetterISOCodeFromSystemLanguage, which stores its choice in PlayerPrefs under "langue", so
 * later loads reuse that choice.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

internal class I18n
{
    /// <summary>
    /// Translations for the active language, keyed by text id; LoadLanguage clears and refills it,
    /// while LoadCustomLanguage replaces the whole instance.
    /// </summary>
    public static Dictionary<string, string> Fields { get; private set; }
    /// <summary>
    /// English translations from the "en" files, used by DisplayText when Fields lacks an id.
    /// </summary>
    public static Dictionary<string, string> BackupFields { get; private set; }
    /// <summary>
    /// Translations from the "ch" files; for a repeated key the first value loaded wins, unlike the
    /// other two dictionaries where a repeat throws.
    /// </summary>
    public static Dictionary<string, string> BackupChinese { get; private set; }
    
   
    
    /// <summary>
    /// Runs before the first access to any I18n member, so Fields and both backups are filled
    /// before DisplayText or I18nTextTranslator reads them.
    /// </summary>
    static I18n()
    {
        LoadLanguage();
        
        
    }

    /// <summary>
    /// Rebuilds all three dictionaries and can be called again after the "langue" preference
    /// changes. Existing instances are cleared rather than replaced, so any caller holding a
    /// reference to Fields sees the new content.
    /// </summary>
    public static void LoadLanguage()
    {
        if (Fields == null)
        {

            Fields = new Dictionary<string, string>();

        }
        // Clearing is needed because Add below throws on keys left over from an earlier call.
        Fields.Clear();





        //-----------------Load de la langue------------#
        string language = Get2LetterISOCodeFromSystemLanguage().ToLower(); // get your language here

        // load your file here


        Object languageFile = (Object)Resources.Load("I18n/" + language);
        // Lowercasing turns the stored code into the resource name, e.g. "ZH" gives
        // Resources/I18n/zh. If that file is missing, the log names the expected path and the load
        // retries with "en". The language variable then stays "en", so the category files below
        // are also read from the English set.
        if (languageFile == null)
        {

            Debug.LogError("File not found for I18n: Assets/Resources/I18n/" + language + ".txt");
            language = "en";
            languageFile = (Object)Resources.Load("I18n/" + language);
        }
        // Splitting on both "\r\n" and "\n" accepts files saved with either line ending; None
        // keeps blank lines, which the '=' test below skips.
        string[] fields = ((TextAsset)languageFile).text.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].IndexOf("=") >= 0 && !fields[i].StartsWith("#")) // ignore empty lines and allow comments
            {
                // The key is everything before the first '=', and the value keeps any later '='
                // signs: "a=b=c" gives key "a" and value "b=c". Literal backslash-n pairs in the
                // value become real line breaks.
                string key = fields[i].Substring(0, fields[i].IndexOf("="));
                string value = fields[i].Substring(fields[i].IndexOf("=") + 1, fields[i].Length - fields[i].IndexOf("=") - 1).Replace("\\n", System.Environment.NewLine);
                // Dictionary.Add throws ArgumentException on a repeated key, so each key may
                // appear only once across everything loaded into Fields.
                Fields.Add(key, value);
            }
        }

        // Category files are named by appending the category to the language code with no
        // separator, e.g. "zhtuto", and merge into Fields after the main file.
        LoadDictionary("tuto",language);
        LoadDictionary("citations",language);
        LoadDictionary("dialoguesA", language);
        LoadDictionary("UI", language);
        LoadDictionary("actions", language);
        LoadDictionary("cinetiktouch", language);
        //bg pJ etc 
        LoadDictionary("personnages", language);
        LoadDictionary("roles", language);
        LoadDictionary("associations", language);
        LoadDictionary("politiques", language);


        // BackupFields is created once and cleared on each reload, so a second LoadLanguage call
        // does not fail on keys from the previous run.
        if (BackupFields == null)
        {

            BackupFields = new Dictionary<string, string>();

        }
        BackupFields.Clear();

        // The empty category loads the base "I18n/en" file. English backups are loaded even when
        // the active language is English, so Fields and BackupFields then hold the same entries.
        LoadBackUpDictionary("","en");
        LoadBackUpDictionary("tuto","en");
        LoadBackUpDictionary("citations","en");
        LoadBackUpDictionary("dialoguesA","en");
        LoadBackUpDictionary("UI","en");
        LoadBackUpDictionary("actions","en");
        LoadBackUpDictionary("cinetiktouch","en");
        LoadBackUpDictionary("personnages", "en");
        LoadBackUpDictionary("roles", "en");
        LoadBackUpDictionary("associations", "en");
        LoadBackUpDictionary("politiques", "en");

        if (BackupChinese == null)
        {

            BackupChinese = new Dictionary<string, string>();

        }
        // Without this clear, reloaded keys would be skipped by the ContainsKey test and old
        // Chinese values would persist.
        BackupChinese.Clear();

        // Chinese backups use the "ch" prefix, not the "zh" code produced for Chinese systems, so
        // they come from resources with different names.
        LoadBackUpChineseDictionary("","ch");
        LoadBackUpChineseDictionary("tuto","ch");
        LoadBackUpChineseDictionary("citations","ch");
        LoadBackUpChineseDictionary("dialoguesA","ch");
        LoadBackUpChineseDictionary("UI","ch");
        LoadBackUpChineseDictionary("actions","ch");
        LoadBackUpChineseDictionary("cinetiktouch", "ch");
        LoadBackUpChineseDictionary("personnages", "ch");
        LoadBackUpChineseDictionary("roles", "ch");
        LoadBackUpChineseDictionary("associations", "ch");
        LoadBackUpChineseDictionary("politiques", "ch");

    }


    //load depuis du texte hors d'un asset
    public static void LoadCustomLanguage(string allTexts)
    {

        // Replaces Fields with a fresh dictionary built only from the given text. Category files
        // are not read and both backups stay as they are, so ids missing here still resolve
        // through DisplayText's fallback. Because the instance is replaced, earlier references to
        // Fields keep the old content.
        Fields = new Dictionary<string, string>();




        //-----------------Load de la langue------------#
       


        string[] fields = allTexts.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

        // Uses the same parsing as LoadLanguage: lines without '=' or starting with '#' are
        // skipped, the first '=' splits key from value, and a repeated key makes Add throw.
        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].IndexOf("=") >= 0 && !fields[i].StartsWith("#")) // ignore empty lines and allow comments
            {
                string key = fields[i].Substring(0, fields[i].IndexOf("="));
                string value = fields[i].Substring(fields[i].IndexOf("=") + 1, fields[i].Length - fields[i].IndexOf("=") - 1).Replace("\\n", System.Environment.NewLine);
                Fields.Add(key, value);
            }
        }

       
    }


    /// <summary>
    /// Appends one category file for lang to Fields from the path "I18n/" + lang + fileToAdd. A
    /// missing file falls back to the English file for that category; only when both are missing is
    /// an error logged and nothing added.
    /// </summary>
    public static void LoadDictionary(string fileToAdd,string lang)
    {
        //-----------------Load de la langue------------#
       

        // load your datalobbyfile here
        Object languageFile = (Object)Resources.Load("I18n/" +lang + fileToAdd);
        // A missing category file is replaced by the English version of that category.
        if (languageFile == null) { languageFile = Resources.Load("I18n/en" + fileToAdd) as TextAsset; }
        if (languageFile == null)
        {
            Debug.LogError("File not found for I18n: Assets/Resources/I18n/" + lang + fileToAdd + ".txt");
            return;
        }
        string[] fields = ((TextAsset)languageFile).text.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].IndexOf("=") >= 0 && !fields[i].StartsWith("#")) // ignore empty lines and allow comments
            {




                string key = fields[i].Substring(0, fields[i].IndexOf("="));
                string value = fields[i].Substring(fields[i].IndexOf("=") + 1, fields[i].Length - fields[i].IndexOf("=") - 1).Replace("\\n", System.Environment.NewLine);
                // The log gives the category and the zero-based split-line index of a key that is
                // already present, just before Add throws on it.
                if (Fields.ContainsKey(key))
                {
                    Debug.Log("in file" + fileToAdd + " index: " + i);
                }
                Fields.Add(key, value);
            }
        }
    }



    /// <summary>
    /// Loads like LoadDictionary but into BackupFields; duplicate keys across the English files
    /// make Add throw.
    /// </summary>
    public static void LoadBackUpDictionary(string fileToAdd, string lang = "en")
    {
        //-----------------Load de la langue------------#


        // load your datalobbyfile here
        Object languageFile = (Object)Resources.Load("I18n/" + lang + fileToAdd);
        // With the default lang, the fallback retries the same "I18n/en" path, so a missing
        // English file is only logged.
        if (languageFile == null) { languageFile = Resources.Load("I18n/en" + fileToAdd) as TextAsset; }
        if (languageFile == null)
        {
            Debug.LogError("File not found for I18n: Assets/Resources/I18n/" + lang + fileToAdd + ".txt");
            return;
        }
        string[] fields = ((TextAsset)languageFile).text.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].IndexOf("=") >= 0 && !fields[i].StartsWith("#")) // ignore empty lines and allow comments
            {




                string key = fields[i].Substring(0, fields[i].IndexOf("="));
                string value = fields[i].Substring(fields[i].IndexOf("=") + 1, fields[i].Length - fields[i].IndexOf("=") - 1).Replace("\\n", System.Environment.NewLine);


                BackupFields.Add(key, value);


            }
        }
    }







    //chineaseBackUp attention concerve les clés de traductions ailleurs ! donc mettre un try/catch un if ... 
    public static void LoadBackUpChineseDictionary(string fileToAdd, string lang = "ch")
    {
        //-----------------Load de la langue------------#


        // load your datalobbyfile here
        Object languageFile = (Object)Resources.Load("I18n/" + lang + fileToAdd);
        // For a missing category this rereads the base "ch" file. That adds nothing new, because
        // the call with "" has already loaded its keys.
        if (languageFile == null) { languageFile = Resources.Load("I18n/ch") as TextAsset; }
        string[] fields = ((TextAsset)languageFile).text.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < fields.Length; i++)
        {
            if (fields[i].IndexOf("=") >= 0 && !fields[i].StartsWith("#")) // ignore empty lines and allow comments
            {




                string key = fields[i].Substring(0, fields[i].IndexOf("="));
                string value = fields[i].Substring(fields[i].IndexOf("=") + 1, fields[i].Length - fields[i].IndexOf("=") - 1).Replace("\\n", System.Environment.NewLine);


                
                // Keys already present are skipped, so a repeated key keeps its first value
                // instead of throwing.
                if (!BackupChinese.ContainsKey(key)) { 
                  
                    BackupChinese.Add(key, value);


                }
            }
        }
    }









    /// <summary>
    /// Resolves an id to display text. It looks in Fields first. If the id is absent and the
    /// "langue" preference is "ZH" or "zh", or the system language is a Chinese variant, it tries
    /// BackupChinese and then BackupFields; otherwise it tries BackupFields only. An id found
    /// nowhere gives a visible missing-text message and a log when debug is true, or an empty
    /// string when it is false.
    /// </summary>
    public static string DisplayText(string TextId,bool debug=true)
    {
        string text;
        
        bool hasOwnLanguage = false;
        if(Fields.ContainsKey(TextId)){ hasOwnLanguage = true; }
        
        
        if (hasOwnLanguage == true)
        {
            text = Fields[TextId];
            // The player-character name replaces [NOM_PERSO] only when the setup instance and its
            // PJ exist; otherwise the tag stays in the text.
            if (GameSetUp.setup && GameSetUp.setup.PJ != null)
            {
                text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
            }
            if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
            {
                text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
            }
            if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
            {


                // [NOM_UNIT] takes nomCustom as is when it is non-empty. Otherwise a non-empty
                // nomUsage is treated as a text id and looked up in Fields, then BackupChinese,
                // then BackupFields; if none has it the tag stays and nom is not tried. Only when
                // nomUsage is empty is nom looked up in the same order.
                if (DialoguesActions.conv.ActiveUnit.nomCustom != "") { text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom); }

                else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nomUsage]); } }
                else if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]); } 
                else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) {  text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nom]);} 
                else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nom]);} 
            }
        }
        else
        {




            // The system-language test still applies when the preference holds another code: with
            // "langue" set to "EN" on a Chinese system, this branch is taken.
            if (PlayerPrefs.GetString("langue", "") == "ZH" ||
                (PlayerPrefs.GetString("langue", "") == "zh" ||
                (Application.systemLanguage == SystemLanguage.Chinese ||
                (Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                (Application.systemLanguage == SystemLanguage.ChineseTraditional)))))
            {
                // Only in this branch does Chinese win over English: an id present in both backups
                // gives the Chinese value.
                if (BackupChinese.ContainsKey(TextId))
                {
                    text = BackupChinese[TextId];
                    if (GameSetUp.setup && GameSetUp.setup.PJ != null)
                    {
                        // An exception here is logged, and text keeps the value it had before this
                        // step.
                        try
                        {
                            text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
                    {
                        try
                        {
                            text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
                    {


                        if (DialoguesActions.conv.ActiveUnit.nomCustom != "") { text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom); }

                        else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nomUsage]); } }
                        else if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]); } 
                        else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) {  text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nom]);} 
                        else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nom]);} 
                    }
                }
                else if (BackupFields.ContainsKey(TextId))
                {
                    // Chinese readers with no Chinese backup for the id get the English backup
                    // text.
                    text = BackupFields[TextId];
                    if (GameSetUp.setup && GameSetUp.setup.PJ != null)
                    {
                        try
                        {
                            text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
                    {
                        try
                        {
                            text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
                    {


                        if (DialoguesActions.conv.ActiveUnit.nomCustom != "") { text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom); }

                        else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nomUsage]); } }
                        else if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]); } 
                        else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) {  text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nom]);} 
                        else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nom]);} 
                    }
                }
                else if (debug)
                {
                    // The message includes the id, so the missing key shows both on screen and in
                    // the log.
                    text = "Oups! Some text is missing here : tell the developers team about it " + TextId;
                    Debug.Log("*********OUPS! Some TEXT is MISSING here : tell the developers team about it: " + TextId + "**********");
                }
                else { text = ""; }
            }
            else
            {
                // For non-Chinese languages the text itself never comes from BackupChinese,
                // although the [NOM_UNIT] lookup below still consults it.
                if (BackupFields.ContainsKey(TextId))
                {
                    text = BackupFields[TextId];
                    if (GameSetUp.setup && GameSetUp.setup.PJ != null)
                    {
                        try
                        {
                            text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
                    {
                        try
                        {
                            text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
                        }
                        catch (System.Exception err) { Debug.LogError(err); }
                    }
                    if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
                    {


                        if (DialoguesActions.conv.ActiveUnit.nomCustom != "") { text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom); }

                        else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nomUsage]); } else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nomUsage)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nomUsage]); } }
                        else if (Fields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]); } 
                        else if (BackupChinese.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) {  text = text.Replace("[NOM_UNIT]", BackupChinese[DialoguesActions.conv.ActiveUnit.nom]);} 
                        else if (BackupFields.ContainsKey(DialoguesActions.conv.ActiveUnit.nom)) { text = text.Replace("[NOM_UNIT]", BackupFields[DialoguesActions.conv.ActiveUnit.nom]);} 
                    }
                } 
                else if (debug)
                {
                    text = "Oups! Some text is missing here : tell the developers team about it " + TextId;
                    Debug.Log("*********OUPS! Some TEXT is MISSING here : tell the developers team about it: " + TextId + "**********");
                }
                else { text = ""; }
            }



        }


        return text;

    }







    // FOR DEBUG : MANUAL OVRRIDE CHINESE OR BACKUP english
    public static string DisplayTextChineseBackup(string TextId)
    {
        // Reads BackupChinese directly, ignoring Fields and the language setting; the indexer
        // throws KeyNotFoundException for an absent id, outside any try.
        string text;
        
            text = BackupChinese[TextId];
            if (GameSetUp.setup && GameSetUp.setup.PJ != null)
            {
                try
                {
                    text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
                }
                catch (System.Exception err) { Debug.LogError(err); }
            }
            if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
            {
                try
                {
                    text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
                }
                catch (System.Exception err) { Debug.LogError(err); }
            }
            if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
            { try{
                    // Here [NOM_UNIT] looks only in Fields; a missing nomUsage or nom key throws
                    // inside the try, is logged, and the tag stays.
                    if (DialoguesActions.conv.ActiveUnit.nomCustom != "") {
                        text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom);
                    }else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else{
                        text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]);}
                }catch (System.Exception err) { Debug.LogError(err); }
                
            }
       



      


        return text;

    }




    public static string DisplayTextEnglishBackup(string TextId)
    {
        string text;

        // Same placeholder handling as DisplayTextChineseBackup but reads BackupFields, and an
        // absent id throws KeyNotFoundException.
        text = BackupFields[TextId];
        if (GameSetUp.setup && GameSetUp.setup.PJ != null)
        {
            try
            {
                text = text.Replace("[NOM_PERSO]", GameSetUp.setup.PJ.nom);
            }
            catch (System.Exception err) { Debug.LogError(err); }
        }
        if (DialoguesManager.manager && DialoguesManager.manager.NomInterlocuteur != null)
        {
            try
            {
                text = text.Replace("[NOM_INTERLOCUTEUR]", DialoguesManager.manager.NomInterlocuteur.text);
            }
            catch (System.Exception err) { Debug.LogError(err); }
        }
        if (DialoguesActions.conv && DialoguesActions.conv.ActiveUnit != null)
        { try{
                if (DialoguesActions.conv.ActiveUnit.nomCustom != "") { 
                    text = text.Replace("[NOM_UNIT]", DialoguesActions.conv.ActiveUnit.nomCustom);
                    }else if (DialoguesActions.conv.ActiveUnit.nomUsage != "") { text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nomUsage]); } else{
                    text = text.Replace("[NOM_UNIT]", Fields[DialoguesActions.conv.ActiveUnit.nom]);}
            }catch (System.Exception err) { Debug.LogError(err); }
            
        }




       


        return text;

    }


    public static string GetLanguage()
    {
        // Lowercases the stored or detected code to match the resource names LoadLanguage uses,
        // e.g. "EN" gives "en".
        return Get2LetterISOCodeFromSystemLanguage().ToLower();
    }

    public static string Get2LetterISOCodeFromSystemLanguage()
    {
        // A stored non-empty preference is returned unchanged, in whatever case it was stored, and
        // takes priority over the system language.
        string lang = PlayerPrefs.GetString("langue", "");
        if(lang != "") { return lang; }
        //en fait là on chope tout ce qui n'est pas le chinois par le même code pour n
        var currentCultureName = Application.systemLanguage;
        
        // Default for every system language the switch does not list. Only the three Chinese
        // variants map to "ZH"; the listed English, French, Russian and Unknown cases also give
        // "EN".
        lang = "EN";


        switch (currentCultureName)
                {
        case    SystemLanguage.Chinese:lang = "ZH"; break;
        case    SystemLanguage.ChineseSimplified:lang = "ZH"; break;
        case    SystemLanguage.ChineseTraditional:lang = "ZH"; break;
        case    SystemLanguage.English:lang = "EN"; break;
        case    SystemLanguage.French:lang = "EN"; break;
        case    SystemLanguage.Russian:lang = "EN"; break;
        case    SystemLanguage.Unknown:lang = "EN"; break; }


        
        // Once stored, the detected code is what later calls return, so a change of system
        // language has no effect until "langue" is cleared.
        PlayerPrefs.SetString("langue", lang);
        
        return lang;
    }


}
