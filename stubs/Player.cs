// Stand-in for the Unity player (the host's part, not rebuilt): builds the scenes "menu" and "game" in code as their
// scene files would, with blank placeholder textures, and loads "menu". Reads one command a line: down X Y, move X Y,
// up, key Escape, wait SECONDS, with X Y in pixels from the top left of a 1920x1080 screen, as the printed rects are.
// Runs frames of 0.02 s: for a command, the frame with its input and one more, so that what the input led to shows.
// After each command prints the screen: the GUI items of the last pass, then each live object with its world position
// and its pixel, a hidden sprite marked. EXIT and the end of input end it.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Player
{
	const float STEP = 0.02f;

	static void Main()
	{
		Run(Console.In);
	}

	public static void Run(TextReader input)
	{
		Engine.scenes["menu"] = BuildMenu;
		Engine.scenes["game"] = BuildGame;
		Engine.Load("menu");
		Show(1);
		string line;
		while (!Application.quit && (line = input.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int frames = 2;
			try
			{
				switch (words[0])
				{
					case "down":
						Point(words);
						Input.held = true;
						break;
					case "move":
						Point(words);
						break;
					case "up":
						Input.held = false;
						Input.released = true;
						break;
					case "key":
						Input.keyUp = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
						break;
					case "wait":
						frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / STEP);
						break;
					default:
						throw new FormatException();
				}
			}
			catch (Exception)
			{
				Console.WriteLine("unknown command: " + line);
				continue;
			}
			Show(frames);
		}
	}

	static void Point(string[] words)
	{
		Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), Screen.height - float.Parse(words[2], CultureInfo.InvariantCulture), 0);
	}

	static void Show(int frames)
	{
		for (int i = 0; i < frames && !Application.quit; i++)
		{
			Engine.Frame(STEP);
			Input.released = false;
			Input.keyUp = null;
		}
		foreach (string item in GUI.drawn)
		{
			Console.WriteLine(item);
		}
		Camera camera = Camera.main;
		foreach (GameObject go in Engine.objects)
		{
			Vector3 p = go.transform.position;
			string pixel = "";
			if (camera != null)
			{
				float unit = Screen.height / (2 * camera.orthographicSize);
				Vector3 eye = camera.transform.position;
				pixel = string.Format(CultureInfo.InvariantCulture, " px {0:0} {1:0}", Screen.width / 2f + (p.x - eye.x) * unit, Screen.height / 2f - (p.y - eye.y) * unit);
			}
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}){3}{4}", go.name, p.x, p.y, pixel, sprite != null && !sprite.enabled ? " hidden" : ""));
		}
	}

	static Texture Blank(string name)
	{
		return new Texture { name = name };
	}

	static void BuildMenu()
	{
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.texLogo = Blank("logo");
		menu.texCoin = Blank("coin");
		menu.texBonuses = new Texture[6];
		for (int i = 0; i < menu.texBonuses.Length; i++)
		{
			menu.texBonuses[i] = Blank("bonus" + i);
		}
		menu.btnStyle = new GUIStyle();
		menu.txtStyle1 = new GUIStyle();
		menu.txtStyle2 = new GUIStyle();
		menu.txtStyle3 = new GUIStyle();
	}

	/// <summary>
	/// The camera shows 10 units of height. The bars' sprites are 0.1 units across, as Frame.Start's division by 20
	/// implies; the side bars are 80 times that tall and centred at y 0.3, so the frame runs from y -3.7 to 4.3.
	/// </summary>
	static void BuildGame()
	{
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		Frame frame = new GameObject("Frame").AddComponent<Frame>();
		frame.mainCamera = camera;
		frame.FrameTop = Bar("FrameTop", 4.3f);
		frame.FrameBottom = Bar("FrameBottom", -3.7f);
		frame.FrameLeft = Bar("FrameLeft", 0.3f);
		frame.FrameRight = Bar("FrameRight", 0.3f);
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.BALL = Prefab("ball");
		manager.BALL.AddComponent<Ball>();
		manager.BALL.AddComponent<Rigidbody2D>();
		manager.PL_BALL = Prefab("PlayerBall");
		manager.PL_BALL.AddComponent<PlayerBall>();
		manager.PL_BALL.AddComponent<SpriteRenderer>();
		manager.PL_BALL.AddComponent<Rigidbody2D>();
		manager.box_tex = Blank("box");
		manager.txtStyle1 = new GUIStyle();
		manager.txtTimerStyle = new GUIStyle();
		manager.btnStyle = new GUIStyle();
	}

	static Transform Bar(string name, float y)
	{
		Transform bar = new GameObject(name).transform;
		bar.position = new Vector3(0, y, 0);
		bar.localScale = new Vector3(1, 80, 1);
		return bar;
	}

	/// <summary>
	/// A prefab is an asset, not a live object: a ball half a unit across at the centre.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		prefab.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		return prefab;
	}
}
