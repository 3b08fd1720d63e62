using UnityEngine;

/// <summary>
/// Plays the looping music of the menus.  StopBgMusic stops it when a run is started.
/// </summary>
public class MenuBgMusicPlayer : MonoBehaviour {
	private static MenuBgMusicPlayer current;

	public AudioClip bgAudioClip;

	private AudioSource bgAudioSource;

	private void Start() {
		current = this;
		bgAudioSource = BradevioMainController.instance.CreateGlobalAudioSource();
		bgAudioSource.loop = true;
		Utils.AudioUtils.PlayAudio(bgAudioSource, bgAudioClip, AudioChannelType.Music);
	}

	/// <summary>
	/// Does nothing when no menu music plays.
	/// </summary>
	public static void StopBgMusic() {
		if (current != null && current.bgAudioSource != null) {
			current.bgAudioSource.Stop();
		}
	}

	private void OnDestroy() {
		if (bgAudioSource != null) {
			bgAudioSource.Stop();
			Destroy(bgAudioSource);
		}
		if (current == this) {
			current = null;
		}
	}
}
