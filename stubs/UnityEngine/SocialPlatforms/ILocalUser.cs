// Stand-in for UnityEngine.SocialPlatforms' ILocalUser (Unity is not available here): only what src/ uses.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
