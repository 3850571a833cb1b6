// Stand-in for Unity's social platform interfaces (UnityEngine.SocialPlatforms).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}
