/*
 * Sets the company label when its object is enabled, picking a localization key from
 * AlvaraHelper.packageType. The MM type has its own key, CM and COMMON share one key, and every
 * other type uses the generic key.
 */
using UnityEngine;
using Utils;
public class companyNameHrmm : MonoBehaviour 
{
	public UILabel companyName;
	void OnEnable()
	{
		if (AlvaraHelper.packageType.Equals (AlvaraConstants.PACKAGETYPE_MM)) {
			companyName.text = LocalizationUtils.Get ("aboutAlvaraContent2_hrmm");
		} else if (AlvaraHelper.packageType.Equals (AlvaraConstants.PACKAGETYPE_CM)) {
			companyName.text = LocalizationUtils.Get ("aboutAlvaraContent2_wecm");
		} else if (AlvaraHelper.packageType.Equals (AlvaraConstants.PACKAGETYPE_COMMON)) {
			companyName.text = LocalizationUtils.Get ("aboutAlvaraContent2_wecm");
		} else {
			companyName.text = LocalizationUtils.Get ("aboutAlvaraContent2");
		}
	}
}
