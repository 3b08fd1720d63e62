/*
 * Keeps one global audio source cycling between a random interlude clip and a random main-theme
 * clip. Start subscribes to the game-over event, creates the source with looping off and starts
 * PlayInterlude. Each playback coroutine plays its clip, waits for the source to stop, then starts
 * the other coroutine, so the two alternate until the source is gone or disabled. OnDestroy stops
 * and destroys the source and unsubscribes from the event.
 */
using UnityEngine;

// Plays background audio
public class BgMusicPlayer : UnityEngine.MonoBehaviour
{
	public AudioClip[] bgAudioClips;
	public AudioClip[] interludeAudioClips;
	
	AudioSource bgAudioSource;	// this is the one to play music loop
	
	public AudioClip gameOverBgAudioClip;
	
	void Start()
	{
		GameEventManager.instance.GameOverEvent += OnGameOverEvent;
		
		bgAudioSource = BradevioMainController.instance.CreateGlobalAudioSource();
		// Looping stays off because the end of each clip is detected by isPlaying turning false; a
		// looping source would never end and the alternation would stall.
		bgAudioSource.loop = false;
		
		StartCoroutine(PlayInterlude());
	}
	
	System.Collections.IEnumerator PlayInterlude()
	{
		AudioClip interlude = Utils.RandomUtils.PickRandomFromArray<AudioClip>(interludeAudioClips);
		Utils.AudioUtils.PlayAudio(bgAudioSource, interlude, AudioChannelType.Music);
		yield return StartCoroutine(WaitForAudioSourceEnd(bgAudioSource));
		
		// Ends the cycle once the source has been destroyed or disabled, for example after
		// OnDestroy.
		if (bgAudioSource != null && bgAudioSource.enabled)
		{
			StartCoroutine(PlayMainTheme());
		}
	}
	
	System.Collections.IEnumerator WaitForAudioSourceEnd(AudioSource audioSource)
	{
		// Polls once per frame; a destroyed source also ends the wait.
		while (audioSource != null && audioSource.isPlaying)
		{
			yield return null;
		}
	}
	
	System.Collections.IEnumerator PlayMainTheme()
	{
		AudioClip theme = Utils.RandomUtils.PickRandomFromArray<AudioClip>(bgAudioClips);
		Utils.AudioUtils.PlayAudio(bgAudioSource, theme, AudioChannelType.Music);
		yield return StartCoroutine(WaitForAudioSourceEnd(bgAudioSource));
		
		if (bgAudioSource != null && bgAudioSource.enabled)
		{
			StartCoroutine(PlayInterlude());
			
		}
	}
	
	void OnGameOverEvent()
	{
	}
	
	public void OnDestroy()
	{
		// destroy our audio source
		if (bgAudioSource != null)
		{
			bgAudioSource.Stop();
			
			// Destroy removes only the AudioSource component created in Start, not the GameObject
			// it sits on.
			Destroy(bgAudioSource);
		}
		
		// release game event manager
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
		}
	}
}
