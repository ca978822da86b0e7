/*
 * Draws a stacked fill chart of faction shares for one government. Each Image's fillAmount is set
 * to the running total of shares so far plus its own share, with every share divided by 20, so
 * each image's fill ends where the next segment's begins. Which fields are used, and in what
 * order, depends on which government gov is: Canton, Canton 1920, Peking or Nanjing. Start draws
 * once; SetValues has to be called again after the share fields change.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Camembert : MonoBehaviour
{
    public GovernmentManager gov;


    public float Communists;
    public float Left;
    public float Center;
    public float Right;

    [Space(2)]
    public float Guangxi;
    public float Guominjun;
    public float Shanxi;

    [Space(10)]
    public Image ImgCommunists;
    public Image ImgLeft;
    public Image ImgCenter;
    public Image ImgRight;


    [Space(2)]
    public Image ImgGuangxi;
    public Image ImgGuominjun;
    public Image ImgShanxi;
    

    [Space(10)]
    public float Federalist;
    public float GMDloyalists;
    public float LegitimateOfficials;

    [Space(10)]
    public Image ImgFederalist;
    public Image ImgGMDloyalists;
    public Image ImgLegitimateOfficials;

    public float Joueur;
    public float MajorCliques;
    public float Officials;
    public float Others;


    [Space(10)]
    public Image ImgLegendeJoueur;


    [Space(2)]
    public Image ImgJoueur;
    public Image ImgMajorCliques;
    public Image ImgOfficials;
    public Image ImgOthers;
    
    
   
    void Start()
    {
        SetValues();
    }

    /// <summary>
    /// Unity clamps fillAmount to the range 0 to 1, so shares totalling more than 20 fill every
    /// later image completely.
    /// </summary>
    public void SetValues()
    {
        // Example for Canton: Right 4 and Center 6 give ImgRight 0.2 and ImgCenter 0.5, so the
        // Center slice covers 0.2 to 0.5 of the circle.
        float existingAmount = 0;

        // Canton stacks Right, Center, Left, then Communists.
        if(gov == SetUpAssociations.setup.CantonGovernment)
        {
            // A missing image is skipped and its share is not added to the running total, so the
            // segments after it start earlier.
            if(ImgRight != null)
            {
                ImgRight.fillAmount = existingAmount + Right/20;
                existingAmount = existingAmount + Right/20;
            }
            if (ImgCenter != null)
            {
                ImgCenter.fillAmount = existingAmount + Center / 20;
                existingAmount = existingAmount + Center / 20;
            }
            if (ImgLeft != null)
            {
                ImgLeft.fillAmount = existingAmount + Left / 20;
                existingAmount = existingAmount + Left / 20;
            }
            if (ImgCommunists != null)
            {
                ImgCommunists.fillAmount = existingAmount + Communists / 20;
                existingAmount = existingAmount + Communists / 20;
            }
        }


        
                // The 1920 Canton set uses its own three shares in the order Federalist,
                // GMDloyalists, LegitimateOfficials.
                if(gov == SetUpAssociations.setup.CantonGovernment1920)
        {
            if(ImgFederalist != null)
            {
                // Each share is also written to the Unity console before it is drawn.
                Debug.Log("feds " + Federalist.ToString());
                ImgFederalist.fillAmount = existingAmount + Federalist/20;
                existingAmount = existingAmount + Federalist / 20;
            }
            if (ImgGMDloyalists != null)
            {
                Debug.Log("GMDs " + GMDloyalists.ToString());
                ImgGMDloyalists.fillAmount = existingAmount + GMDloyalists / 20;
                existingAmount = existingAmount + GMDloyalists / 20;
            }
            if (ImgLegitimateOfficials != null)
            {
                Debug.Log("Officials " + LegitimateOfficials.ToString());
                ImgLegitimateOfficials.fillAmount = existingAmount + LegitimateOfficials / 20;
                existingAmount = existingAmount + LegitimateOfficials / 20;
            }
        }
        


        // Peking stacks the player, major cliques and officials; the player slice and its legend
        // take the controlling faction's colour.
        if (gov == SetUpAssociations.setup.PekinGovernment)
        {
            if (gov.Controller != null)
            {
                Color factionColor = gov.Controller.factionColor;
                // Alpha is forced to 1 so the slice and legend are opaque even if the faction
                // colour is stored translucent.
                factionColor.a = 1;
                ImgLegendeJoueur.color = factionColor;
                ImgJoueur.color = factionColor;
            }
            

            if (ImgJoueur != null)
            {
                ImgJoueur.fillAmount = existingAmount + Joueur / 20;
                existingAmount = existingAmount + Joueur / 20;
            }
            if (ImgMajorCliques != null)
            {
                ImgMajorCliques.fillAmount = existingAmount + MajorCliques / 20;
                existingAmount = existingAmount + MajorCliques / 20;
            }
            if (ImgOfficials != null)
            {
                ImgOfficials.fillAmount = existingAmount + Officials / 20;
                existingAmount = existingAmount + Officials / 20;
            }
        }



        // Nanjing stacks Left, Center and Right first, then continues the same running total
        // through the three cliques, so all six segments share one scale of 20.
        if (gov == SetUpAssociations.setup.NanjingGovernment)
        {
            if (ImgLeft != null)
            {
                ImgLeft.fillAmount = existingAmount + Left / 20;
                existingAmount = existingAmount + Left / 20;
            }
            if (ImgCenter != null)
            {
                ImgCenter.fillAmount = existingAmount + Center / 20;
                existingAmount = existingAmount + Center / 20;
            }
            if (ImgRight != null)
            {
                ImgRight.fillAmount = existingAmount + Right / 20;
                existingAmount = existingAmount + Right / 20;
            }



            if (ImgGuangxi != null)
            {
                ImgGuangxi.fillAmount = existingAmount + Guangxi / 20;
                existingAmount = existingAmount + Guangxi / 20;
            }
            if (ImgGuominjun != null)
            {
                ImgGuominjun.fillAmount = existingAmount + Guominjun / 20;
                existingAmount = existingAmount + Guominjun / 20;
            }
            if (ImgShanxi != null)
            {
                ImgShanxi.fillAmount = existingAmount + Shanxi / 20;
                existingAmount = existingAmount + Shanxi / 20;
            }
        }
    }

            

    
    void Update()
    {
        
    }

    
}
