/*
 * Keeps a random number of the child objects named groupName and destroys the rest when the
 * section is initialized.
 */
using System;
using System.Collections.Generic;
using Utils;
using UnityEngine;

namespace TrackSections {
	public class RandomGroupSection : GameObjectSection
	{
		string[] gameObjectNames;

		public RandomGroupSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{
		}
	    
		public RandomGroupSectionDescription randomGroupSectionDescription {
			get { return trackSectionDescription as RandomGroupSectionDescription;}
		}

		public override void initialize(LevelContext levelContext)
		{
			base.initialize(levelContext);
			
			List<GameObject> gameObjectCollection = GameObjectUtils.FindChildrenListWithName(
				gameObject,
				randomGroupSectionDescription.groupName);

			int groupsToShow = RandomUtils.RangeInt(
				randomGroupSectionDescription.minGroupsToShow,
				randomGroupSectionDescription.maxGroupsToShow+1);		// Exclusive, so +1

			// Example: 5 groups and groupsToShow 2 destroy 3 groups picked at random; if more
			// groups are to be shown than exist, none are destroyed.
			for(int i=0, totalItemsToDestroy = Mathf.Max(0, gameObjectCollection.Count - groupsToShow);
				i<totalItemsToDestroy;
				i++) {
				GameObject groupGameObject = RandomUtils.PickRandomFromArray<GameObject>(gameObjectCollection);
				// Removing the pick keeps the same group from being destroyed twice.
				gameObjectCollection.Remove(groupGameObject);
				UnityEngine.Object.Destroy(groupGameObject);
			}
		}
	}
}
