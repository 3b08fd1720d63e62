/*
 * On click, stores the AppReviewed preference as true, which stops the review popup showing.
 */
using UnityEngine;

public class SetAppReviewedButton : MenuElement
{
    private void OnClick()
    {
        Prefs.SetValue("AppReviewed", true);
    }
}
