/*
 * Shows or hides a set of menu buttons on enable, using the app score description table. For each
 * entry whose packageName matches a button's constant, the button is shown when appScoreUrl is "0"
 * and hidden otherwise. Buttons with no matching entry keep their current state, and unassigned
 * buttons are skipped. The movie button is then hidden regardless of its table entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridButtonList : MonoBehaviour
{
    public GameObject SinaButton;
    public GameObject RateAppButton;
    public GameObject AlvaraButton;
    public GameObject PromoButton;
    public GameObject MovieButton;

    void OnEnable()
   {
       ButtonListControl_ForANDROID();
       ShowMovieButton();
   }
   
    /// <summary>
    /// Each entry is compared against the five constants in turn and affects at most one button.
    /// </summary>
    void ButtonListControl_ForANDROID()
    {
        System.Collections.Generic.List<appScoreDescription> appScoreDescriptions = DescriptionDatabase.FindDescriptions<appScoreDescription>();
        // If two entries share a package name, the later one decides that button's state.
        for (int i = 0; i < appScoreDescriptions.Count; i++)
        {
            if (appScoreDescriptions[i].packageName == AlvaraConstants.BUTTON_SNB)
            {
                if (SinaButton != null)
                {
                    if (appScoreDescriptions[i].appScoreUrl == "0")
                    {
                        SinaButton.SetActive(true);
                    }
                    else
                    {
                        SinaButton.SetActive(false);
                    }
                }
            }
            else if (appScoreDescriptions[i].packageName == AlvaraConstants.BUTTON_RAB)
            {
                if (RateAppButton != null)
                {
                    if (appScoreDescriptions[i].appScoreUrl == "0")
                    {
                        RateAppButton.SetActive(true);
                    }
                    else
                    {
                        RateAppButton.SetActive(false);
                    }
                }
            }
            else if (appScoreDescriptions[i].packageName == AlvaraConstants.BUTTON_ZPB)
            {
                if (AlvaraButton != null)
                {
                    if (appScoreDescriptions[i].appScoreUrl == "0")
                    {
                        AlvaraButton.SetActive(true);
                    }
                    else
                    {
                        AlvaraButton.SetActive(false);
                    }
                }
            }
            else if (appScoreDescriptions[i].packageName == AlvaraConstants.BUTTON_Promo)
            {
                if (PromoButton != null)
                {
                    if (appScoreDescriptions[i].appScoreUrl == "0")
                    {
                        PromoButton.SetActive(true);
                    }
                    else
                    {
                        PromoButton.SetActive(false);
                    }
                }
            }
            else if (appScoreDescriptions[i].packageName == AlvaraConstants.BUTTON_Movie)
            {
                if (MovieButton != null)
                {
                    if (appScoreDescriptions[i].appScoreUrl == "0")
                    {
                        MovieButton.SetActive(true);
                    }
                    else
                    {
                        MovieButton.SetActive(false);
                    }
                }
            }
        }
    }

    void ButtonListControl_ForIOS()
    {
        
    }


    /// <summary>
    /// Runs after the table pass in OnEnable, so this hidden state replaces whatever the table set
    /// for the movie button.
    /// </summary>
    void ShowMovieButton()
    {
        MovieButton.SetActive(false);
    }
}
