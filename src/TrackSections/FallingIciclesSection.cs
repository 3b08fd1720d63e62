/*
 * Sets up falling icicles. On initialize it gathers the section's icicle children and rolls once
 * to decide whether any fall. If they do, it makes the chosen number fall when the player comes
 * near. Every icicle left over is then deactivated. An active LessIciclePowerup lowers the chance
 * of the roll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TrackSections;
using Utils;
using UnityEngine;

namespace TrackSections {
	public class FallingIciclesSection : GameObjectSection
	{
		public FallingIciclesSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription, gameObjectNames)
		{
		}

		public FallingIciclesSectionDescription fallingIciclesSectionDescription {
			get {return (FallingIciclesSectionDescription)trackSectionDescription;}
		}

		public override void initialize(LevelContext levelContext)
        {
            base.initialize(levelContext);

			List<GameObject> gameObjectCollection = new List<GameObject>();
			gameObjectCollection.AddRange(GameObjectUtils.FindChildrenWithName(gameObject, "icicle", 1));

			float lessIciclesChance = 1.0f;
			LessIciclePowerup lessIciclePowerup = levelContext.playerController.GetActivePowerup<LessIciclePowerup>();
			if (lessIciclePowerup != null) {
				// Example: percentLess 30 gives 1 - 0.3 = 0.7, so icicles fall on about 70% of
				// sections.
				lessIciclesChance = 1.0f - 0.01f * lessIciclePowerup.lessIciclePowerupDescription.percentLess;
			}

			// When the roll fails, no icicle is picked, and the loop below deactivates all of
			// them.
			if (UnityEngine.Random.value <= lessIciclesChance) {
				for(int i=0; i<fallingIciclesSectionDescription.iciclesToFall; i++) {
					GameObject icicleGameObject = RandomUtils.PickRandomFromArray<GameObject>(gameObjectCollection);
					// Removing the pick keeps it from being chosen twice and keeps it out of the
					// deactivation loop.
					gameObjectCollection.Remove(icicleGameObject);

					// Add the icicle component that animate the icicle falling
					TrackObjectAnimationPlayer trackObjectAnimationPlayer =
						icicleGameObject.AddComponent<TrackObjectAnimationPlayer>();
					trackObjectAnimationPlayer.animationName = fallingIciclesSectionDescription.animationName;
					trackObjectAnimationPlayer.requirement = new Requirements.DistanceToPlayerRequirement(
						fallingIciclesSectionDescription.distanceToPlayer,
						icicleGameObject.transform);
					// Only the renderer is turned off; the object stays active and keeps its
					// animation player.
					icicleGameObject.renderer.enabled = false;
				}
			}

			// Remove the rest of the icicles from the scene
			foreach(GameObject icicle in gameObjectCollection) {
				icicle.SetActive(false);
			}
        }
	}
}
