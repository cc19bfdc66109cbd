/*
 * Plays whole launches of the game through Launch.Play with command scripts and checks what the
 * player prints for the menu, slots, shop, rounds, leaderboard, achievements and language. Each
 * echoed command begins a new piece after "\n> ", so in Screens index 0 is the screen after
 * loading and index k the screen after the k-th command line. Taps and holds are in pixels from
 * the top left. A button fires only on the "up" line, so a tap's result is on its second screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using Xunit;

/// <summary>
/// Each test plays the game through the player, tapping at the centres of the rects it prints.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Each of these is a tap at a button's centre, down then up; sent first, ToSlots has its
	/// result on screens[2].
	/// </summary>
	const string ToSlots = "down 960 453\nup\n";
	const string ToGame = "down 960 626\nup\n";
	const string Back = "down 960 713\nup\n";
	const string Ok = "down 960 572\nup\n";
	/// <summary>
	/// Presses with no up, so the finger stays down at pixel 200,150. At 108 pixels a world unit
	/// (1080 over the camera's height of 10) that is world ((200-960)/108, (540-150)/108) = (-7.04,
	/// 3.61).
	/// </summary>
	const string Hold = "down 200 150\n";

	static string Tap(int x, int y)
	{
		return "down " + x + " " + y + "\nup\n";
	}

	static string[] Screens(string output)
	{
		return output.Split("\n> ");
	}

	/// <summary>
	/// The slot screen shows the money beside the coin and each slot's bonus.
	/// </summary>
	static void AssertSlots(string screen, int money, int bonus1, int bonus2)
	{
		Assert.Contains("label \"" + money + "\" [1344,54,0,0]", screen);
		Assert.Contains("button bonus" + bonus1 + " [468,216,216,216]", screen);
		Assert.Contains("button bonus" + bonus2 + " [1236,216,216,216]", screen);
	}

	static int Count(string text, string part)
	{
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	[Fact]
	public void StartSignsInAndShowsTheMainMenu()
	{
		string output = Launch.Play("");
		Assert.Contains("[Play Games] local user signed in", output);
		foreach (string item in new[] { "texture logo", "\"PLAY\"", "\"LEADERS\"", "\"VK GROUP\"", "\"FACEBOOK\"", "\"OUR GAMES\"", "\"EXIT\"" })
		{
			Assert.Contains(item, output);
		}
	}

	[Fact]
	public void LinksOpenTheirUrlsAndExitQuits()
	{
		// Quit stops Run's loop, so the ToSlots after the EXIT tap is never read or echoed.
		string output = Launch.Play(Tap(960, 626) + Tap(960, 713) + Tap(960, 799) + Tap(960, 886) + ToSlots);
		Assert.Contains("[OpenURL] https://studio.example/vk\n", output);
		Assert.Contains("[OpenURL] https://studio.example/facebook\n", output);
		Assert.Contains("[OpenURL] https://studio.example/games\n", output);
		Assert.Contains("[Quit]", output);
		Assert.DoesNotContain("> down 960 453", output);
	}

	[Fact]
	public void LeaderboardShowsTheBestScoreReported()
	{
		// Two rounds, of about 3 s and 1 s. ReportScore keeps the higher score for each board, so
		// the board shows the first one.
		string output = Launch.Play(ToSlots + ToGame + Ok + Hold + "wait 3\nup\n" + Ok + Hold + "wait 1\nup\n" + Ok + "key Escape\n" + Tap(960, 540));
		long[] scores = Regex.Matches(output, @"score (\d+) reported to LEADERBOARD_ID").Select(m => long.Parse(m.Groups[1].Value)).ToArray();
		Assert.Equal(2, scores.Length);
		Assert.InRange(scores[0], 3000, 3100);
		Assert.Contains("[Play Games] leaderboard LEADERBOARD_ID: best " + scores[0] + "\n", output);
	}

	[Fact]
	public void SlotsShowMoneyAndBonusesThenPlayOrBack()
	{
		// Screens 1-2 come from ToSlots, 3-4 from Back, 5-6 from ToSlots and 7-8 from ToGame. So 2
		// is the slot screen, 4 the menu and 8 the round's welcome.
		string[] screens = Screens(Launch.Play(ToSlots + Back + ToSlots + ToGame, 300, 2));
		Assert.Contains("texture coin", screens[2]);
		AssertSlots(screens[2], 300, 2, 0);
		Assert.Contains("\"EXIT\"", screens[4]);
		Assert.DoesNotContain("SELECT BONUSES:", screens[4]);
		Assert.Contains("Welcome Back!", screens[8]);
	}

	[Fact]
	public void ShopPurchaseChargesThePriceAndFillsTheEditedSlot()
	{
		// Starting with 1000, screens[4] is the shop and screens[6] the slots after the purchase.
		// The purchase leaves 250, so that row costs 750.
		string[] screens = Screens(Launch.Play(ToSlots + Tap(576, 324) + Tap(246, 378) + Tap(1344, 324) + Back, 1000));
		string shop = screens[4];
		foreach (string item in new[] { "\"250\"", "\"500\"", "\"750\"", "\"1000\"", "\"2500\"", "Adds 3 seconds", "Adds 5 seconds", "Adds 7 seconds", "delay (2 seconds)", "will not hurt you" })
		{
			Assert.Contains(item, shop);
		}
		Assert.Contains("button bonus5 [192,540,108,108]", shop);
		AssertSlots(screens[6], 250, 3, 0);
		Assert.Contains("SELECT BONUSES:", screens[10]);
	}

	[Fact]
	public void ShopRefusesTooLittleMoneyAndTheOtherSlotsBonus()
	{
		// Starts with 750 and bonus 3 in the second slot. The two refused taps leave 750 on
		// screens 6 and 8; only the last tap, on the row at y 162, is charged, and 750 falls to
		// 500.
		string[] screens = Screens(Launch.Play(ToSlots + Tap(1344, 324) + Tap(246, 378) + Tap(246, 486) + Tap(246, 162), 750, 3));
		Assert.Contains("label \"Bought\" [354,378,0,0]", screens[4]);
		foreach (string refused in new[] { screens[6], screens[8] })
		{
			Assert.Contains("label \"750\" [1344,54,0,0]", refused);
			Assert.Contains("Adds 3 seconds", refused);
		}
		AssertSlots(screens[10], 500, 3, 1);
	}

	[Fact]
	public void ARoundRunsFromOkToTheEndBoxAndBanksOnOk()
	{
		// Screen 6 follows OK, 7 is the Hold, 8 comes after 5.9 s still held, 9 is the release,
		// and 10-11 are the OK, whose up reports a score of about 5900.
		string[] screens = Screens(Launch.Play(ToSlots + ToGame + Ok + Hold + "wait 5.9\nup\n" + Ok));
		Assert.Contains("Welcome Back!", screens[4]);
		Assert.Contains("ball(Clone) (0.00, 0.00)", screens[6]);
		Assert.Contains("label \"00:05:9", screens[8]);
		Assert.Contains("PlayerBall(Clone) (-7.04, 3.61) px 200 150", screens[8]);
		Assert.Equal(2, Count(screens[8], "ball(Clone)"));
		Assert.Contains("label \"TIME: \\n00:05:9", screens[9]);
		Assert.Contains("\\nMONEY: 50 (+50)\"", screens[9]);
		Assert.Matches(@"score 59\d\d reported to LEADERBOARD_ID", screens[11]);
		Assert.Contains("texture box", screens[10]);
		Assert.DoesNotContain("texture box", Launch.Last(Launch.Play(ToSlots + ToGame + Ok + Hold + "wait 1\nup\n" + Ok + "wait 0.1\n")));
	}

	/// <summary>
	/// Leaves the frame at world y (540-60)/108 = 4.44, above the top bar at 4.3; at y -4.26, below
	/// -3.7; or at x 8.06. The last case holds at the centre, where a ball starts at (0, 0).
	/// </summary>
	[Theory]
	[InlineData("down 200 150\nmove 200 60\n")]
	[InlineData("down 200 150\nmove 200 1000\n")]
	[InlineData("down 200 150\nmove 1830 150\n")]
	[InlineData("down 960 540\nwait 0.1\n")]
	public void ARoundIsLostOnLeavingTheFrameOrTouchingABall(string moves)
	{
		Assert.Contains("label \"TIME: ", Launch.Last(Launch.Play(ToSlots + ToGame + Ok + moves)));
	}

	[Fact]
	public void BonusesApplyAtRoundStartAndEmptyTheSlots()
	{
		// Screen 7 is the timer after Hold in a round started with bonuses 1 and 2; screen 10
		// shows the slots, emptied, after Escape and ToSlots. The second run holds 5.5 s and then
		// 2 s more, counting the balls after each wait.
		string[] screens = Screens(Launch.Play(ToSlots + ToGame + Ok + Hold + "key Escape\n" + ToSlots, 0, 1, 2));
		Assert.Contains("label \"00:08:0", screens[7]);
		AssertSlots(screens[10], 0, 0, 0);
		screens = Screens(Launch.Play(ToSlots + ToGame + Ok + Hold + "wait 5.5\nwait 2\n", 0, 3, 4));
		Assert.Contains("label \"00:07:0", screens[7]);
		Assert.Equal(1, Count(screens[8], "ball(Clone)"));
		Assert.Equal(2, Count(screens[9], "ball(Clone)"));
	}

	[Fact]
	public void SecondChanceForgivesTheFirstLossOnlyAndBlinks()
	{
		string[] screens = Screens(Launch.Play(ToSlots + ToGame + Ok + "down 960 540\nwait 0.1\nwait 0.1\nwait 0.1\nwait 3\nwait 2\n", 0, 0, 5));
		// Screens 8 to 10 are the three 0.1 s waits, during which the ball shows both hidden and
		// shown.
		string blinking = string.Join("\n", screens.Skip(8).Take(3));
		Assert.Contains("PlayerBall(Clone) (0.00, 0.00) px 960 540 hidden", blinking);
		Assert.Contains("PlayerBall(Clone) (0.00, 0.00) px 960 540\n", blinking);
		Assert.Contains("label \"00:03:", screens[11]);
		Assert.Contains("label \"TIME: \\n00:05:", screens[12]);
		// Pixel x 50 is world (50-960)/108 = -8.43, past the frame's side.
		string cutShort = Launch.Play(ToSlots + ToGame + Ok + "down 960 540\nwait 1\nkey Escape\n" + ToSlots + ToGame + Ok + Hold + "move 50 150\n", 0, 0, 5);
		Assert.Contains("label \"TIME: ", Launch.Last(cutShort));
		string usedUp = Launch.Play(ToSlots + ToGame + Ok + "down 960 540\nwait 3.5\nkey Escape\n" + ToSlots + Tap(1344, 324) + Tap(246, 594) + ToGame + Ok + "down 960 540\nwait 0.1\n", 2500, 0, 5);
		Assert.Contains("label \"00:00:", Launch.Last(usedUp));
	}

	[Fact]
	public void AchievementsAreReportedAtTheirThresholds()
	{
		// Held in the bottom left corner, where no ball of this seed passes in 50 s.
		string hold = "down 130 920\n";
		// Split on the OK's echo: part 1 is the first round, held 20.5 s, and part 2 the second,
		// held 50.5 s.
		string[] rounds = Launch.Play(ToSlots + ToGame + Ok + hold + "wait 20.5\nup\n" + Ok + hold + "wait 50.5\nup\n").Split("> down 960 572");
		Assert.Contains("ACHIEVEMENT_10_SECONDS_ID at 100%, unlocked", rounds[1]);
		Assert.Contains("ACHIEVEMENT_20_SECONDS_ID at 100%, unlocked", rounds[1]);
		Assert.DoesNotContain("ACHIEVEMENT_30", rounds[1]);
		Assert.Contains("label \"TIME: \\n00:50:", rounds[2]);
		foreach (int seconds in new[] { 10, 20, 30, 40, 50 })
		{
			Assert.Contains("ACHIEVEMENT_" + seconds + "_SECONDS_ID at 100%", rounds[2]);
		}
	}

	[Fact]
	public void EscapeGoesBackToTheMenuKeepingTheMoney()
	{
		// Screens 9 (up), 10-11 (OK), 12 (Escape to the menu) and 13-14 (ToSlots) follow the 2.5 s
		// round, after which the starting 40 reads 60.
		string[] screens = Screens(Launch.Play(ToSlots + ToGame + Ok + Hold + "wait 2.5\nup\n" + Ok + "key Escape\n" + ToSlots, 40));
		Assert.Contains("\"EXIT\"", screens[12]);
		Assert.Contains("label \"60\" [1344,54,0,0]", screens[14]);
	}

	[Fact]
	public void TextsAreRussianUnderARussianCulture()
	{
		// Launch sets CultureInfo.CurrentCulture, which the stub's Application.systemLanguage
		// reads: "ru" gives Russian and anything else gives English.
		string russian = Launch.Play(ToSlots + ToGame, culture: "ru-RU");
		foreach (string text in new[] { "\"ИГРАТЬ\"", "\"ЛИДЕРЫ\"", "\"ВЫХОД\"", "ВЫБЕРИТЕ БОНУСЫ:", "\"НАЗАД\"", "Добро Пожаловать!" })
		{
			Assert.Contains(text, russian);
		}
		Assert.DoesNotContain("Welcome Back!", russian);
		Assert.Contains("Welcome Back!", Launch.Play(ToSlots + ToGame, culture: "en-GB"));
	}

	[Fact]
	public void FrameFitsTheAspectAndBoundsThePlayerBall()
	{
		// Pixel x 120 is world -7.78, within the bars' 7.89 from the centre, while 100 is -7.96,
		// past them. The timer still reads 0 on screen 7, and the round is over on screen 8.
		string[] screens = Screens(Launch.Play(ToSlots + ToGame + Ok + "down 120 150\nmove 100 150\n"));
		Assert.Contains("FrameLeft (7.89, 0.30)", screens[4]);
		Assert.Contains("FrameRight (-7.89, 0.30)", screens[4]);
		Assert.Contains("label \"00:00:0", screens[7]);
		Assert.Contains("label \"TIME: ", screens[8]);
	}

	[Fact]
	public void PluginTypesCanBeUsedByACaller()
	{
		// Only the delegate types' signatures and the version constant are exercised; no game
		// round runs.
		BufferEncrypter encrypter = (encrypt, data) => encrypt ? data.Reverse().ToArray() : data;
		InvitationReceivedDelegate invited = (invitation, shouldAutoAccept) => Assert.True(shouldAutoAccept);
		MatchDelegate matched = (match, shouldAutoLaunch) => Assert.NotNull(match);
		Assert.Equal(new byte[] { 2, 1 }, encrypter(true, new byte[] { 1, 2 }));
		invited(new Invitation(), true);
		matched(new TurnBasedMatch(), false);
		Assert.Equal("0.9.02", PluginVersion.VersionString);
	}
}
