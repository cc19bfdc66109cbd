// Stand-in for the Unity engine's static modules: input, time, random, screen, application, immediate-mode GUI and
// Social, with only the members the scripts call and the state the player sets and prints. Nothing is rendered: GUI
// keeps a line for each item drawn in the last pass, and Application prints the URL opened and the quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// mousePosition is in pixels from the bottom left, as in the engine.
	/// </summary>
	public static class Input
	{
		internal static bool held;
		internal static bool released;
		internal static KeyCode? keyUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keyUp == key;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>
		/// From min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Screen
	{
		public const int width = 1920;
		public const int height = 1080;
	}

	public static class Application
	{
		internal static string level;
		internal static bool quit;

		public static SystemLanguage systemLanguage { get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; } }

		public static void LoadLevel(string name)
		{
			level = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[OpenURL] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[Quit]");
			quit = true;
		}
	}

	/// <summary>
	/// Rects are in pixels from the top left. A button is true in the pass where the finger is lifted inside it, for the
	/// first such button only.
	/// </summary>
	public static class GUI
	{
		internal static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label \"" + text.Replace("\n", "\\n") + "\"", position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Pressed("button \"" + text + "\"", position);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Pressed("button " + image.name, position);
		}

		static bool Pressed(string item, Rect position)
		{
			Draw(item, position);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			if (!Input.released || x < position.x || y < position.y || x > position.x + position.width || y > position.y + position.height)
			{
				return false;
			}
			Input.released = false;
			return true;
		}

		static void Draw(string item, Rect position)
		{
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} [{1:0},{2:0},{3:0},{4:0}]", item, position.x, position.y, position.width, position.height));
		}
	}

	/// <summary>
	/// Every call goes to the platform in Active.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);
	}
}
