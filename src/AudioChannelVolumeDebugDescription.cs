/*
 * Debug value that links a menu number to the volume of one audio channel, read and written
 * through AudioUtils.
 */
using UnityEngine;
using System;
using System.Xml.Linq;
using Utils;

public class AudioChannelVolumeDebugDescription : DebugValueDescription
{
	public AudioChannelType channelType;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		// The channel name is matched case-insensitively, and an absent or unknown name makes
		// Enum.Parse throw.
		channelType = (AudioChannelType) Enum.Parse(typeof(AudioChannelType), ParseStringXmlAttribute(element, "channel", null), true);
	}

	public override void SetValue(float value)
	{
		AudioUtils.SetVolume(value, channelType);
	}

	public override float GetValue()
	{
		return AudioUtils.GetVolume(channelType);
	}
}
