// Stand-in for the Google Play Games plugin (GooglePlayGames): the platform behind Social (sign-out), real-time
// rooms that no opponent ever joins, and saved games kept as files in <persistentDataPath>/SavedGames.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi { public class PlayGamesClientConfiguration { } }

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Social.LocalPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public RealTimeClient RealTime { get; } = new RealTimeClient();
		public SavedGameClient SavedGame { get; } = new SavedGameClient();

		/// <summary>Makes this the platform behind Social.Active.</summary>
		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void SignOut()
		{
			if (User.authenticated)
				Console.WriteLine("[GooglePlay] signed out");
			User.authenticated = false;
		}
	}

	/// <summary>Real-time rooms: a room waits for its opponents, and none ever joins.</summary>
	public class RealTimeClient
	{
		public bool InRoom { get; private set; }
		public int ConnectedOpponents => 0;

		public void CreateQuickGame(uint minOpponents, uint maxOpponents)
		{
			InRoom = true;
			Console.WriteLine("[GooglePlay] room created, waiting for " + minOpponents + "-" + maxOpponents + " opponent(s)");
		}

		public void ShowWaitingRoomUI()
		{
			Console.WriteLine(InRoom ? "[GooglePlay] waiting room: " + ConnectedOpponents + " opponent(s) joined" : "[GooglePlay] no room");
		}

		/// <summary>Goes to every connected opponent: none.</summary>
		public void SendMessageToAll(byte[] data)
		{
		}

		public void LeaveRoom()
		{
			if (InRoom)
				Console.WriteLine("[GooglePlay] left the room");
			InRoom = false;
		}
	}

	/// <summary>Saved games of the signed-in player, one file a name.</summary>
	public class SavedGameClient
	{
		public static string Folder => Path.Combine(Application.persistentDataPath, "SavedGames");

		public void Write(string name, byte[] data, Action<bool> callback)
		{
			if (!Social.localUser.authenticated)
			{
				callback?.Invoke(false);
				return;
			}
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(Path.Combine(Folder, name), data);
			Console.WriteLine("[GooglePlay] saved game " + name + " written (" + data.Length + " bytes)");
			callback?.Invoke(true);
		}

		/// <summary>Answers (false, null) when not signed in or nothing was saved under the name.</summary>
		public void Read(string name, Action<bool, byte[]> callback)
		{
			string strFile = Path.Combine(Folder, name);
			if (!Social.localUser.authenticated || !File.Exists(strFile))
			{
				callback?.Invoke(false, null);
				return;
			}
			byte[] arrData = File.ReadAllBytes(strFile);
			Console.WriteLine("[GooglePlay] saved game " + name + " read (" + arrData.Length + " bytes)");
			callback?.Invoke(true, arrData);
		}
	}
}
