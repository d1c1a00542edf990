// Stand-in for UnityEngine's device side (Application, Debug, Time, Input, Touch, KeyCode, SystemLanguage,
// Resources): settings come from the environment (GAME_DATA_PATH, GAME_LANGUAGE, GAME_RESOURCES), input and the
// clock from the host through Player, data files from the Resources folder; images and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
		Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
		Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
		Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42,
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		private readonly Vector2 m_vPos;
		private readonly TouchPhase m_nPhase;

		public Touch(Vector2 position, TouchPhase phase) { m_vPos = position; m_nPhase = phase; }

		/// <summary>Screen pixels.</summary>
		public Vector2 position { get { return m_vPos; } }
		public TouchPhase phase { get { return m_nPhase; } }
	}

	public static class Input
	{
		internal static Touch[] s_arrTouch = new Touch[0];
		internal static readonly HashSet<KeyCode> s_setKey = new HashSet<KeyCode>();

		public static Touch[] touches { get { return (Touch[])s_arrTouch.Clone(); } }
		public static bool GetKeyDown(KeyCode key) { return s_setKey.Contains(key); }
	}

	public static class Time
	{
		/// <summary>Seconds of game clock, advanced only by Player.Frame.</summary>
		public static float time { get { return (float)Player.s_dTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>GAME_DATA_PATH, else ~/.game-data (created if missing).</summary>
		public static string persistentDataPath
		{
			get
			{
				string strPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(strPath))
					strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				Directory.CreateDirectory(strPath);
				return strPath;
			}
		}

		/// <summary>GAME_LANGUAGE (a SystemLanguage name), else the UI culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string strEnv = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
				if (!string.IsNullOrEmpty(strEnv) && System.Enum.TryParse(strEnv.Trim(), true, out SystemLanguage nLang))
					return nLang;
				CultureInfo ci = CultureInfo.CurrentUICulture;
				string strName = ci.Name;
				switch (ci.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "zh":
						if (strName.Contains("Hant") || strName.EndsWith("TW") || strName.EndsWith("HK") || strName.EndsWith("MO"))
							return SystemLanguage.ChineseTraditional;
						if (strName.Contains("Hans") || strName.EndsWith("CN") || strName.EndsWith("SG"))
							return SystemLanguage.ChineseSimplified;
						return SystemLanguage.Chinese;
					default: return SystemLanguage.English;
				}
			}
		}

		public static string version { get { return "1.0"; } }

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

		/// <summary>Sends OnApplicationQuit to the live objects and sets Player.QuitRequested.</summary>
		public static void Quit()
		{
			if (Player.QuitRequested) return;
			Console.WriteLine("[Application.Quit]");
			Player.Send_All("OnApplicationQuit");
			Player.QuitRequested = true;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_dicImage = new Dictionary<string, Object>();

		/// <summary>A TextAsset from &lt;path&gt;.csv or .txt if there is one, else a blank Texture2D.</summary>
		public static Object Load(string path) { return (Object)Load_Text(path) ?? Image(path, false); }

		/// <summary>TextAsset: the text file or null; Sprite / Texture / Texture2D / AudioClip: a blank placeholder.</summary>
		public static T Load<T>(string path) where T : Object
		{
			Type t = typeof(T);
			if (t == typeof(TextAsset)) return Load_Text(path) as T;
			if (t == typeof(Object)) return Load(path) as T;
			if (t == typeof(Sprite)) return Image(path, true) as T;
			if (typeof(Texture).IsAssignableFrom(t)) return Image(path, false) as T;
			if (t == typeof(AudioClip)) return Clip(path) as T;
			return null;
		}

		private static TextAsset Load_Text(string path)
		{
			foreach (string strExt in new[] { ".csv", ".txt" })
			{
				string strFile = Path.Combine(Player.ResourcesPath, path + strExt);
				if (File.Exists(strFile))
					return new TextAsset(File.ReadAllText(strFile)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		// One placeholder per path and kind, as Unity hands out one asset per path.
		private static Object Image(string path, bool bSprite)
		{
			string strKey = (bSprite ? "S:" : "T:") + path;
			if (!s_dicImage.TryGetValue(strKey, out Object obj))
			{
				obj = bSprite ? new Sprite() : (Object)new Texture2D();
				obj.name = path;
				s_dicImage[strKey] = obj;
			}
			return obj;
		}

		// A blank clip named after its path, kept with the images.
		private static AudioClip Clip(string path)
		{
			if (!s_dicImage.TryGetValue("A:" + path, out Object obj))
				s_dicImage["A:" + path] = obj = new AudioClip { name = path };
			return (AudioClip)obj;
		}
	}
}
