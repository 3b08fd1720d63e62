/*
 * Logs a statistics event and then runs GetCoinsButton's click. On enable it stays active only
 * while DoubleCrash is set and at least one of four purchase flags in prefs is still false.
 */
using UnityEngine;

public class DobuleCoinsFirstTimeButton : GetCoinsButton 
{
	private void OnClick()
	{
		AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_DOUBLECASH_BUTTON);
		base.OnClick();
	}
	
	private void OnEnable()
	{
		if(MainController.instance.DoubleCrash)
		{
			//任意一个没有购买的话 就显示
			if(!Prefs.GetBool("PAY_BOXFUL_DIAMOND2",false)
			||!Prefs.GetBool("PAY_LARGE_BAG_DIAMOND2",false)
			||!Prefs.GetBool("PAY_SMALL_BAG_DIAMOND2",false)
			||!Prefs.GetBool("PAY_LITTLE_DIAMOND2",false)
			)
			{
				gameObject.SetActive(true);
			}else
			{
				gameObject.SetActive(false);
			}
			
		}else
		{
			gameObject.SetActive(false);
		}
	}
}
