/*
 * Chooses and builds the platform manager: a static map ties platform types to manager classes,
 * and CreateSocialPlatformManager creates the mapped class with its parameterless constructor.
 * Without a type, iPhone players get Game Center and every other runtime gets Null.
 */
using System.Collections.Generic;

namespace Social
{
	public class SocialManager
	{
		public static Dictionary<SocialManager.SocialPlatformType, System.Type> socialPlatformManagerMap;

		static SocialManager()
		{
			socialPlatformManagerMap = new Dictionary<SocialManager.SocialPlatformType, System.Type>
			{
				{ SocialPlatformType.Null, typeof(NullSocialPlatformManager) },
				{ SocialPlatformType.GameCenter, typeof(GameCenterSocialPlatformManager) },
				{ SocialPlatformType.Fake, typeof(FakeSocialPlatformManager) },
			};
		}

		public static SocialPlatformType GetDefaultSocialPlatformType()
		{
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
			{
				return SocialPlatformType.GameCenter;
			}
			return SocialPlatformType.Null;
		}

		public static SocialPlatformManager CreateSocialPlatformManager(SocialPlatformType? type)
		{
			if (!type.HasValue)
			{
				type = GetDefaultSocialPlatformType();
			}
			// A type missing from the map throws KeyNotFoundException.
			System.Type managerType = socialPlatformManagerMap[type.Value];
			return (SocialPlatformManager)System.Activator.CreateInstance(managerType);
		}

		public enum SocialPlatformType
		{
			Null,
			GameCenter,
			Fake,
			Facebook,
		}
	}
}
