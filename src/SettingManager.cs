/*
 * Singleton component that registers itself on Awake, applies the saved music and sound prefs on
 * Start, and unregisters on destroy.
 */
using System;
using UnityEngine;

using Utils;

/*  Manages global settings.  */
public class SettingManager : SingletonBehaviour {
	public static SettingManager instance {
		get {
			return GetInstance<SettingManager>();
		}
	}

	private void Awake() {
		RegisterInstance();
	}

	private void Start() {
		SetMusic(Prefs.GetBool("music"));
		SetSound(Prefs.GetBool("sound"));
	}
	
	private void OnDestroy() {
		RemoveInstance();
	}
	
	public void SetMusic(bool on) {
		AudioUtils.SetMute(!on, AudioChannelType.Music);
	}
	
	public void SetSound(bool on) {
		// Sound covers every channel except Music, which only SetMusic controls.
		foreach (AudioChannelType channel in Enum.GetValues(typeof(AudioChannelType))) {
			if (channel != AudioChannelType.Music) {
				AudioUtils.SetMute(!on, channel);
			}
		}
	}
}
