using UnityEngine;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Plays sounds on channels. Each channel has a volume (1 at the start) and a mute state; a
	/// source played through PlayAudio keeps following its channel when these change later.
	/// </summary>
	public static class AudioUtils
	{
		private static Dictionary<AudioChannelType, float> volumes = new Dictionary<AudioChannelType, float>();
		private static Dictionary<AudioChannelType, bool> mutes = new Dictionary<AudioChannelType, bool>();

		/// <summary>
		/// The sources last played through PlayAudio, with their channel.
		/// </summary>
		private static Dictionary<AudioSource, AudioChannelType> channelSources = new Dictionary<AudioSource, AudioChannelType>();

		/// <summary>
		/// One lasting source per channel for one-shots that have no source of their own.
		/// </summary>
		private static Dictionary<AudioChannelType, AudioSource> oneShotSources = new Dictionary<AudioChannelType, AudioSource>();

		public static float GetVolume(AudioChannelType channel)
		{
			float volume;
			if (volumes.TryGetValue(channel, out volume))
			{
				return volume;
			}
			return 1f;
		}

		public static void SetVolume(float volume, AudioChannelType channel)
		{
			volumes[channel] = volume;
			foreach (AudioSource source in GetChannelSources(channel))
			{
				source.volume = volume;
			}
		}

		private static bool IsMuted(AudioChannelType channel)
		{
			bool mute;
			return mutes.TryGetValue(channel, out mute) && mute;
		}

		public static void SetMute(bool mute, AudioChannelType channel)
		{
			mutes[channel] = mute;
			foreach (AudioSource source in GetChannelSources(channel))
			{
				source.mute = mute;
			}
		}

		/// <summary>
		/// Plays the clip on the source, which from now on follows the channel's volume and mute
		/// state.
		/// </summary>
		public static void PlayAudio(AudioSource audioSource, AudioClip clip, AudioChannelType channel)
		{
			channelSources[audioSource] = channel;
			audioSource.clip = clip;
			audioSource.volume = GetVolume(channel);
			audioSource.mute = IsMuted(channel);
			audioSource.Play();
		}

		/// <summary>
		/// Plays on the object's AudioSource, adding one when it has none.
		/// </summary>
		public static void PlayAudio(GameObject gameObject, AudioClip clip, AudioChannelType channel)
		{
			AudioSource audioSource = gameObject.GetComponent<AudioSource>();
			if (audioSource == null)
			{
				audioSource = gameObject.AddComponent<AudioSource>();
			}
			PlayAudio(audioSource, clip, channel);
		}

		/// <summary>
		/// A muted channel plays nothing. Otherwise the source takes the channel's volume and plays
		/// the clip over whatever it already plays.
		/// </summary>
		public static void PlayOneShot(AudioSource audioSource, AudioClip clip, AudioChannelType channel)
		{
			if (IsMuted(channel))
			{
				return;
			}
			audioSource.volume = GetVolume(channel);
			audioSource.PlayOneShot(clip);
		}

		/// <summary>
		/// Plays on the channel's own lasting source, made on first use.
		/// </summary>
		public static void PlayOneShot(AudioClip clip, AudioChannelType channel)
		{
			AudioSource audioSource;
			if (!oneShotSources.TryGetValue(channel, out audioSource) || audioSource == null)
			{
				audioSource = BradevioMainController.instance.CreateGlobalAudioSource();
				oneShotSources[channel] = audioSource;
			}
			PlayOneShot(audioSource, clip, channel);
		}

		/// <summary>
		/// The live sources on the channel; destroyed ones are dropped.
		/// </summary>
		private static List<AudioSource> GetChannelSources(AudioChannelType channel)
		{
			List<AudioSource> sources = new List<AudioSource>();
			List<AudioSource> destroyed = new List<AudioSource>();
			foreach (KeyValuePair<AudioSource, AudioChannelType> pair in channelSources)
			{
				if (pair.Key == null)
				{
					destroyed.Add(pair.Key);
				}
				else if (pair.Value == channel)
				{
					sources.Add(pair.Key);
				}
			}
			foreach (AudioSource source in destroyed)
			{
				channelSources.Remove(source);
			}
			return sources;
		}
	}
}
