// Stand-in for Unity's social platform (the sign-in and leaderboard service, not rebuilt): the
// local player signs in only when Authenticate is called; reported scores keep the player's best
// per board, and achievements their progress.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public string id { get { return "local"; } }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				if (callback != null) callback(true);
			}
		}

		class Platform : ISocialPlatform
		{
			public ILocalUser localUser { get; } = new LocalUser();
		}

		static Platform _active = new Platform();
		internal static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		/// <summary>The achievements reported, by id, with their progress.</summary>
		public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public static ISocialPlatform Active { get { return _active; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool signedIn = _active.localUser.authenticated;
			if (signedIn && (!bestScores.TryGetValue(board, out long best) || score > best)) bestScores[board] = score;
			callback(signedIn);
		}

		public static void ReportProgress(string achievementID, double value, Action<bool> callback)
		{
			bool signedIn = _active.localUser.authenticated;
			if (signedIn) progress[achievementID] = value;
			callback(signedIn);
		}

		internal static void Reset()
		{
			_active = new Platform();
			bestScores.Clear();
			progress.Clear();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ILeaderboard
	{
		string id { get; set; }
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
		int rank { get; }
	}
}
