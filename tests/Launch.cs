using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new launch: its assembly loaded afresh, so every static starts over, then the player fed a
/// command script under a culture. Money and slots are set in Global before the start, and Random is seeded so
/// rounds repeat.
/// </summary>
static class Launch
{
	public static string Play(string commands, int money = 0, int bonus1 = 0, int bonus2 = 0, string culture = "en-US")
	{
		Assembly game = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(Global).Assembly.Location);
		Type global = game.GetType("Global");
		global.GetField("MONEY").SetValue(null, money);
		global.GetField("BONUS1").SetValue(null, bonus1);
		global.GetField("BONUS2").SetValue(null, bonus2);
		game.GetType("UnityEngine.Random").GetProperty("seed").SetValue(null, 1);
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			game.GetType("Player").GetMethod("Run").Invoke(null, new object[] { new StringReader(commands) });
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// What was printed after the last command.
	/// </summary>
	public static string Last(string output)
	{
		return output.Substring(output.LastIndexOf("\n> ", StringComparison.Ordinal));
	}
}
