/*
 * On enable, sets the inherited url to the app score link whose package name matches this app's.
 * With several matches the last one wins; with none, url keeps its old value.
 */
using System.Collections.Generic;

public class GotoAppScoreURL : GotoURLButton 
{
	private void OnEnable()
	{
		List<appScoreDescription> appScoreDescriptions = DescriptionDatabase.FindDescriptions<appScoreDescription>();
		for(int i = 0 ; i < appScoreDescriptions.Count ; i++)
		{
			if(appScoreDescriptions[i].packageName == AlvaraHelper.packageName)
			{
				url = appScoreDescriptions[i].appScoreUrl;
			}
		}
	}
}
