/*
 * Rebuilds the achievement road each time it is enabled. It first recomputes the player's total
 * distance into MainController and shows it in the title. It then creates a big or small stage
 * button for each achievement description under the matching road point, copying in the distance
 * and rewards. The player head goes on the first reached button the loop meets, and the loop walks
 * from the last description down. The total is saved in Prefs as a high-water mark, so the shown
 * distance never falls below the stored value.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

namespace Assets.Scripts.menu.AchievementAlvara
{
    class AchievementRoad : MonoBehaviour
    {
        /// <summary>
        /// Reloaded from the description database on every enable. Index i pairs with RoadPoint[i],
        /// so RoadPoint needs at least as many entries as there are descriptions.
        /// </summary>
        public List<AchievementAlvaraDescription> AchievementAlvara;

        public List<Transform> RoadPoint;

        public float CurrentDistance;

        public GameObject AchievementStageButtonBig;

        public GameObject AchievementStageButtonSmall;

        private UIDragPanelContents dragPanelContents;

        public UILabel labTitle;

        private void OnEnable()
        {
            dragPanelContents = gameObject.GetComponent<UIDragPanelContents>();
            UpdateCurrentDistance();
            if (MainController.instance.currentDistance >= 100000)
            {
                // Same label rule as the buttons: from 100000 up it shows whole ten-thousands, so
                // 250000 shows 25.
                labTitle.text = (((int)MainController.instance.currentDistance / 10000).ToString() + LocalizationUtils.Get("achieve_wm"));
            }
            else
            {
                labTitle.text = (MainController.instance.currentDistance.ToString() + LocalizationUtils.Get("achieve_m"));
            }
            bool headShown = false;
            AchievementAlvara = DescriptionDatabase.FindDescriptions<AchievementAlvaraDescription>();
            // Because the loop counts down, the head lands on the reached milestone with the
            // highest index.
            for (int i = AchievementAlvara.Count - 1; i > -1; i--)
            {

                if (RoadPoint[i].childCount > 0)
                {
                    // Clears buttons left from an earlier enable. Destroy takes effect at the end
                    // of the frame, so childCount and the child indices stay stable during this
                    // loop.
                    for (int y = 0; y < RoadPoint[i].childCount; y++)
                    {
                        Destroy(RoadPoint[i].GetChild(y).gameObject);
                    }
                }
                GameObject stageButton;
                if (AchievementAlvara[i].big)
                {
                    stageButton = GameObjectUtils.InstantiateGameObject(AchievementStageButtonBig, RoadPoint[i]);
                }
                else
                {
                    stageButton = GameObjectUtils.InstantiateGameObject(AchievementStageButtonSmall, RoadPoint[i]);
                }
                AchievementRoadButton roadButton = stageButton.GetComponent<AchievementRoadButton>();
                roadButton.distance = AchievementAlvara[i].distance;
                roadButton.coin = AchievementAlvara[i].coin;
                roadButton.cash = AchievementAlvara[i].cash;
                roadButton.big = AchievementAlvara[i].big;
                // Adds a fresh component of the same type as the road's drag contents to each
                // button, so drags that start on a button also reach the panel. None of the
                // original's field values are copied.
                roadButton.gameObject.AddComponent(dragPanelContents.GetType());
                if (roadButton.CurrentDistance >= roadButton.distance)
                {
                    if (!headShown)
                    {
                        roadButton.ShowHead = true;
                        headShown = true;

                    }
                }
                roadButton.RefreshUI();
            }
        }
        void Start()
        {

        }

        /// <summary>
        /// Sums, for each penguin, its largest accumulated-distance achievement value, then keeps
        /// the larger of that sum and the saved one.
        /// </summary>
        private void UpdateCurrentDistance()
        {
            MainController.instance.currentDistance = 0;
            int penguinId = 0;
            foreach (Achievements.Achievement achievement in MainController.instance.localPlayer.achievementManager.achievements)
            {

                Achievements.AccumulatedDistanceAchievement accumulatedAchievement = achievement as Achievements.AccumulatedDistanceAchievement;
                if (accumulatedAchievement != null)
                {
                    // A penguin is added when its id differs from the previously added one. For
                    // example, ids 1, 1, 2 with values 300, 500, 200 add 500 and then 200, for a
                    // total of 700. Id 0 equals the start value and is never added.
                    if (penguinId != accumulatedAchievement.accumulatedDistanceAchievementDescription.penguinId)
                    {
                        penguinId = accumulatedAchievement.accumulatedDistanceAchievementDescription.penguinId;
                        float distance = accumulatedAchievement.achievementValue;
                        foreach (Achievements.Achievement other in MainController.instance.localPlayer.achievementManager.achievements)
                        {
                            Achievements.AccumulatedDistanceAchievement otherAccumulated = other as Achievements.AccumulatedDistanceAchievement;
                            if (otherAccumulated != null)
                            {
                                if (penguinId == otherAccumulated.accumulatedDistanceAchievementDescription.penguinId)
                                {
                                    if (otherAccumulated.achievementValue > distance)
                                    {
                                        distance = otherAccumulated.achievementValue;
                                    }
                                }
                            }
                        }
                        MainController.instance.currentDistance = MainController.instance.currentDistance + distance;
                    }
                }
            }
            // For example, a computed 700 against a saved 900 restores 900, while a computed 1200
            // overwrites the saved value.
            if (MainController.instance.currentDistance > Prefs.GetFloat(AlvaraConstants.ACHIEVEMENT_DISTANCE, 0))
            {
                Prefs.SetValue(AlvaraConstants.ACHIEVEMENT_DISTANCE, MainController.instance.currentDistance);
            }
            else
            {
                MainController.instance.currentDistance = Prefs.GetFloat(AlvaraConstants.ACHIEVEMENT_DISTANCE, 0);
            }
        }
    }
}
