using System.Collections.Generic;

public class GotoAppScoreURL : GotoURLButton 
{
	private void OnEnable()
	{
		List<appScoreDescription> appScoreDes = DescriptionDatabase.FindDescriptions<appScoreDescription>();
		for(int i = 0 ; i < appScoreDes.Count ; i++)
		{
			if(appScoreDes[i].packageName == AlvaraHelper.packageName)
			{
				url = appScoreDes[i].appScoreUrl;
			}
		}
	}
}
