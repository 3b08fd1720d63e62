using System.Collections.Generic;

namespace Social
{
	/// <summary>
	/// The player of this device on the social platform, with their friends and the gifts and
	/// requests friends have sent them.
	/// </summary>
	public class LocalGameUser : GameUser
	{
		public List<GameUser> friends = new List<GameUser>();
		public List<Gift> gifts = new List<Gift>();

		/// <summary>
		/// Null when no friend has the uid.
		/// </summary>
		public GameUser GetFriend(string uid)
		{
			foreach (GameUser friend in friends)
			{
				if (friend.uid == uid)
				{
					return friend;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the friend unless a friend with the same uid is there already; returns whether it
		/// was added.
		/// </summary>
		public bool TryToAddFriend(GameUser friend)
		{
			if (GetFriend(friend.uid) != null)
			{
				return false;
			}
			friends.Add(friend);
			return true;
		}
	}
}
