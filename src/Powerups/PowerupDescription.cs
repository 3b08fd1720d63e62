using System.Xml.Linq;
using UnityEngine;
using Utils;

namespace Powerups {
	/// <summary>
	/// A power-up: bought as a booster before a run or picked up in it, it runs as an
	/// ActivePowerup component on the player's object.
	/// </summary>
	public abstract class PowerupDescription : ItemDescription {
		public string iconPrefab;
		
		/// <summary>
		/// A permanent power-up stays when another one is picked up (see IsPermanent).
		/// </summary>
		public bool permanent;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			iconPrefab = ParseStringXmlAttribute(element, "iconPrefab", null);
			permanent = ParseBoolXmlAttribute(element, "permanent", false);
		}
		
		/// <summary>
		/// Picking up a power-up ends the running ones that are not permanent.
		/// </summary>
		public virtual bool IsPermanent() {
			return permanent;
		}
		
		public abstract ActivePowerup AddActivePowerupComponent(GameObject gameObject);
		
		/// <summary>
		/// Returns this power-up's component on the object, enabled or not, or null.
		/// </summary>
		public abstract ActivePowerup GetActivePowerupComponent(GameObject gameObject);
		
		/// <summary>
		/// Lets a power-up add itself to one that is already running; returns false (the default)
		/// when it did not, so the caller starts it with CreateActivePowerup.
		/// </summary>
		public virtual bool TryToApplyPowerup(MonsterController playerController) {
			return false;
		}
		
		/// <summary>
		/// Starts the power-up on the player: its component (the one already on the player's object,
		/// else a new one) gets this description and is restarted.
		/// </summary>
		public ActivePowerup CreateActivePowerup(MonsterController playerController) {
			ActivePowerup activePowerup = GetActivePowerupComponent(playerController.gameObject);
			if (activePowerup == null) {
				activePowerup = AddActivePowerupComponent(playerController.gameObject);
			}
			activePowerup.powerupDescription = this;
			activePowerup.Restart();
			return activePowerup;
		}
		
		public override GameObject CreateIcon(Transform attachToParent) {
			return GameObjectUtils.InstantiateGameObject(iconPrefab, attachToParent);
		}
	}
}
