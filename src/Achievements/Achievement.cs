using UnityEngine;
using Achievements.Descriptions;
using Holoville.HOTween;
using Utils;


namespace Achievements {
    /// <summary>
    /// Achievement.
    /// </summary>
    public class Achievement : Savable {
        /// <summary>
        /// The manager.
        /// </summary>
        public AchievementManager manager;
        /// <summary>
        /// The description.
        /// </summary>
        public AchievementDescription description;

        /// <summary>
        /// Progress is stored as an int, but it is saved as a percentage.
        /// </summary>
        private int _achievementValue;

        /// <param name="description">Description.</param>
        /// <param name="manager">Manager.</param>
        public Achievement(AchievementDescription description, AchievementManager manager) {
            this.manager = manager;
            this.description = description;
        }

        /// <summary>
        /// Registers the listeners.
        /// </summary>
        public virtual void RegisterListeners() {
        }

        /// <summary>
        /// Removes the listeners.
        /// </summary>
        public virtual void RemoveListeners() {
        }

        /// <summary>
        /// Resets the listeners.
        /// </summary>
        public void ResetListeners() {
            RemoveListeners();
            
            // Listeners are registered again only for unfinished achievements.
            if (!IsCompleted()) {
                RegisterListeners();
            }
        }

        /// <summary>
        /// Gets the server identifier.
        /// </summary>
        /// <value>The server identifier.</value>
        public string serverId {
            get {
                return description.serverId.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the percent completed.
        /// </summary>
        /// <value>The percent completed.</value>
        public float percentCompleted {
            // Gives a percentage, e.g. 3 of 12 is 25; completeValue must be nonzero.
            get {
                return (float)achievementValue / description.completeValue * 100;
            }
            // Rounds back to an int: setting 25 with completeValue 12 gives 3.
            set {
                _achievementValue = Mathf.RoundToInt(value / 100 * description.completeValue);
            }
        }

        /// <summary>
        /// Gets the achievement value.
        /// </summary>
        /// <value>The achievement value.</value>
        public int achievementValue {
            get {
                return _achievementValue;
            }
        }

        /// <summary>
        /// Tries the report progress.
        /// </summary>
        /// <param name="newAchievementValue">New achievement value.</param>
        public void TryReportProgress(int newAchievementValue) {
            // Reaching completeValue clamps the value and completes the achievement only once.
            // Lower values than the current one are ignored, so progress never decreases here.
            if (newAchievementValue >= description.completeValue) {
                RemoveListeners();
                if (!IsCompleted()) {
                    _achievementValue = description.completeValue;
                    ReportCurrentProgress();
                    manager.OnAchievementCompleted(this);
                }
            } else if (newAchievementValue > _achievementValue) {
                _achievementValue = newAchievementValue;
                ReportCurrentProgress();
            }
        }

        /// <summary>
        /// Reports the complete.
        /// </summary>
        public void ReportComplete() {
            TryReportProgress(description.completeValue);
        }

        /// <summary>
        /// Reports the current progress.
        /// </summary>
        public void ReportCurrentProgress() {
            manager.ReportProgress(this);
        }

        /// <summary>
        /// Determines whether this instance is completed.
        /// </summary>
        /// <returns><c>true</c> if this instance is completed; otherwise, <c>false</c>.</returns>
        public bool IsCompleted() {
            return achievementValue >= description.completeValue;
        }

        /// <summary>
        /// Called when reporting progress has completed.
        /// </summary>
        /// <param name="success">If set to <c>true</c> success.</param>
        public void OnReportProgressCompleted(bool success) {
        }

        /// <summary>
        /// Writes the save data.
        /// </summary>
        /// <param name="writer">Writer.</param>
        public void WriteSaveData(UtilBinaryWriter writer) {
            // Progress is saved as a percent float and converted back with the current
            // completeValue, so changing completeValue rescales saved progress.
            SerializerUtils.WriteDummySerializerHeader(writer);
            writer.Write(percentCompleted);
        }

        /// <summary>
        /// Reads the save data.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public void ReadSaveData(UtilBinaryReader reader) {
            SerializerUtils.ReadDummySerializerHeader(reader);
            percentCompleted = reader.ReadSingle();
        }
    }
}
