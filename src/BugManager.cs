/*
 * Collects AI error messages and test messages in two string lists and rewrites each list in full
 * to ErrorLog.dat or TestLog.dat under Application.persistentDataPath. A bug button is shown only
 * when the error list has grown since the last write. Start publishes the instance through the
 * static manager field and wires the button to OpenBugFolder, which opens the data folder and
 * targetUrl and then hides the button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Diagnostics;



public class BugManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it points at the instance whose Start ran last; AddAndGenerateTestLog
    /// adds through it rather than through this.
    /// </summary>
    public static BugManager manager;
    public List<string> errorReport = new List<string>();
    public List<string> testReport = new List<string>();

    public Button BugBtn;
    public bool tipSHown;
    /// <summary>
    /// Error count at the previous write. Example: 3 errors written sets it to 3; a later call with
    /// 3 errors hides the button, and a call with 5 shows it.
    /// </summary>
    public int lastErrorSize;
    
    
    public string targetUrl;


    void Start()
    {
        manager = this;
        BugBtn.onClick.AddListener(OpenBugFolder);
        
    }
    public void CreateErrorLogFile()
    {
        // Visibility is decided before lastErrorSize is updated below, so the comparison is
        // against the count from the previous call.
        if (errorReport.Count > 0 && lastErrorSize < errorReport.Count)
        {
            

            BugBtn.gameObject.SetActive(true);
        }
        else
        {
            BugBtn.gameObject.SetActive(false);
        }


        
        if (errorReport.Count > 0)
        {
            lastErrorSize = errorReport.Count;
            string finalReport = "----AI ERRORS LOG----" + Environment.NewLine;

            foreach (string rapport in errorReport)
            {

                
                finalReport = finalReport + "**** " + rapport + Environment.NewLine;

            }

            // WriteAllText replaces the file, so it always holds the whole list rather than only
            // the new entries.
            File.WriteAllText(Application.persistentDataPath + "/ErrorLog.dat", finalReport);

            // tipSHown limits the head-on tip panel to one showing per instance, and only when
            // headOnTips is enabled.
            if (GameSetUp.setup.headOnTips && !tipSHown)
            {
                GameSetUp.setup.HeadOnPanel.SetActive(true);
                GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("BugReportheadontitle", true);
                GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("BugReportheadondescription", true);
                tipSHown = true;
            }

            

        }
        else
        {
            // An empty list still writes a header-only file, replacing any earlier log.
            string finalReport = "----AI ERRORS LOG ==> TOUT BAIGNE LOL----" + Environment.NewLine;
            File.WriteAllText(Application.persistentDataPath + "/ErrorLog.dat", finalReport);
        }
    }


    public void OpenBugFolder()
    {
        SoundManager.manager.MakeClicSound();
        
        string targetFolder = Application.persistentDataPath;
                  targetFolder.Replace("/", @"\");
        
       
        Process.Start(targetFolder);
        
        // The button stays hidden until CreateErrorLogFile sees more errors than lastErrorSize.
        BugBtn.gameObject.SetActive(false);
        Application.OpenURL(targetUrl);

    }

    
    /// <summary>
    /// Each call rebuilds and rewrites the entire test log, so the work grows with the list length.
    /// </summary>
    public void AddAndGenerateTestLog(string rapport)
    {
        manager.testReport.Add(rapport);
        CreateTestLogFile();
    }


    public void CreateTestLogFile()
    {

        
        if (testReport.Count > 0)
        {
            
            string finalReport = "----TEST LOG----" + Environment.NewLine;

            foreach (string rapport in testReport)
            {

                
                finalReport = finalReport + "**** " + rapport + Environment.NewLine;

            }

            File.WriteAllText(Application.persistentDataPath + "/TestLog.dat", finalReport);

 

        }
        else
        {
            string finalReport = "----TEST LOG ==> RAS----" + Environment.NewLine;
            File.WriteAllText(Application.persistentDataPath + "/TestLog.dat", finalReport);
        }
    }


}
