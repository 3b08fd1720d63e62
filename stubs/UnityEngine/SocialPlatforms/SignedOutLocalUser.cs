// Stand-in for Game Center's local player behind UnityEngine.Social (Unity and Game Center are not
// available here): a player who is not signed in, and whose sign-in always fails.
using System;

namespace UnityEngine.SocialPlatforms
{
    internal class SignedOutLocalUser : ILocalUser
    {
        public string userName { get { return string.Empty; } }
        public string id { get { return string.Empty; } }
        public Texture2D image { get { return null; } }
        public bool authenticated { get { return false; } }

        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
