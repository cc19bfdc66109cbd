/*
 * Draws an immediate-mode GUI menu with three screens chosen by STATE: 0 is the main menu, 1 shows
 * the two bonus slots, and 2 is a shop for the selected slot. Start calls Init once to compute
 * every rectangle from the screen size and fill the localized LINES, then activates Play Games and
 * starts sign-in. OnGUI redraws the current screen on each GUI event, and its buttons move between
 * screens. A shop purchase in BuyBonus deducts the price from Global.MONEY, stores the bonus in
 * Global.BONUS1 or Global.BONUS2 for the chosen slot, and returns to screen 1. The game reads
 * those static fields elsewhere.
 */
using UnityEngine;
using GooglePlayGames;

public class Menu : MonoBehaviour
{
	public Texture texLogo;
	/// <summary>
	/// Indexed directly by bonus numbers: BONUS1, BONUS2 and the values 1 to 5 from freeBonuses. It
	/// needs an element at every value these can take.
	/// </summary>
	public Texture[] texBonuses;
	public Texture texCoin;
	
	public GUIStyle btnStyle;
	public GUIStyle txtStyle1;
	public GUIStyle txtStyle2;
	public GUIStyle txtStyle3;
	
	Rect rectLogo;
	Rect rectButtonPlay;
	Rect rectButtonLeaders;
	Rect rectButtonSite;
	Rect rectButtonFB;
	Rect rectButtonGames;
	Rect rectButtonExit;
	Rect rectButtonBack;
	Rect rectBonus1;
	Rect rectBonus2;

	Rect rectBuyBonus1;
	Rect rectBuyBonus2;
	Rect rectBuyBonus3;
	Rect rectBuyBonus4;
	Rect rectBuyBonus5;

	Rect rectBuyBonusCost1;
	Rect rectBuyBonusCost2;
	Rect rectBuyBonusCost3;
	Rect rectBuyBonusCost4;
	Rect rectBuyBonusCost5;
	
	Rect rectBonusDesc1;
	Rect rectBonusDesc2;
	Rect rectBonusDesc3;
	Rect rectBonusDesc4;
	Rect rectBonusDesc5;

	Rect rectTitleBonuses;
	Rect rectMoney;
	Rect rectCoin;

	/// <summary>
	/// Screen selector read by OnGUI. It starts at 0, the main menu.
	/// </summary>
	int STATE;
	/// <summary>
	/// Local copies of the Global slot values, first read in Init and rewritten together with
	/// Global on each purchase. They choose the textures on the two slot buttons.
	/// </summary>
	int BONUS1;
	int BONUS2;
	/// <summary>
	/// Slot (1 or 2) that the shop is editing. BuyBonus writes only to the matching Global field.
	/// </summary>
	int cur_bonus;
	
	/// <summary>
	/// Bonus numbers shown in the five shop rows, refilled by CheckBonuses each time the shop
	/// opens.
	/// </summary>
	int[] freeBonuses = new int[5];
	/// <summary>
	/// Bonus held by the other slot. Its cost label shows LINES[8], and BuyBonus refuses to sell
	/// it, so the two slots never receive the same bonus from a purchase.
	/// </summary>
	int disabled;
	
	/// <summary>
	/// UI strings filled by Init for the device language. Entries 14 and 15 are set empty and are
	/// never drawn.
	/// </summary>
	string[] LINES = new string[16];
	
	void Start ()
	{
		// Must run before the first OnGUI, because every Rect is zero-sized and every LINES entry
		// is null until Init fills them.
		Init();
		
		// Activation comes before Authenticate, so Social.localUser goes through the Play Games
		// platform. The callback ignores the success flag, so the menu works the same whether
		// sign-in succeeds or not.
		PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>{
        });
	}
	
	void Update ()
	{
	}
	void OnGUI ()
	{
		// The three screens use separate ifs rather than else-if. When a click here sets STATE to
		// 1, the screen-1 block also runs later in the same OnGUI call.
		if (STATE == 0)
		{
			GUI.DrawTexture(rectLogo, texLogo);
			if (GUI.Button(rectButtonPlay, LINES[0], btnStyle))
			{
				STATE = 1;
			}
			if (GUI.Button(rectButtonLeaders, LINES[1], btnStyle))
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
			}
			if (GUI.Button(rectButtonSite, LINES[2], btnStyle))
			{
				Application.OpenURL("https://studio.example/vk");
			}
			if (GUI.Button(rectButtonFB, LINES[3], btnStyle))
			{
				Application.OpenURL("https://studio.example/facebook");
			}
			if (GUI.Button(rectButtonGames, LINES[4], btnStyle))
			{
				Application.OpenURL("https://studio.example/games");
			}
			if (GUI.Button(rectButtonExit, LINES[5], btnStyle))
			{
				Application.Quit();
			}
		}
		
		if (STATE == 1)
		{
			GUI.Label(rectTitleBonuses, LINES[6], txtStyle2);
			GUI.DrawTexture(rectCoin, texCoin);
			GUI.Label(rectMoney, Global.MONEY.ToString(), txtStyle1);
			// Before the shop opens, cur_bonus is set to this slot, and disabled is set to the
			// other slot's Global value. For example, opening slot 1 while Global.BONUS2 is 3
			// blocks bonus 3.
			if (GUI.Button(rectBonus1, texBonuses[BONUS1]))
			{
				cur_bonus = 1;
				STATE = 2;
				CheckBonuses();
				disabled = Global.BONUS2;
			}
			if (GUI.Button(rectBonus2, texBonuses[BONUS2]))
			{
				cur_bonus = 2;
				STATE = 2;
				CheckBonuses();
				disabled = Global.BONUS1;
			}

			// The play and back buttons here reuse the Site and FB rectangles, at 0.54 and 0.62 of
			// the screen height. LoadLevel leaves the menu for the scene named "game".
			if (GUI.Button(rectButtonSite, LINES[0], btnStyle))
			{
				Application.LoadLevel("game");
			}
			if (GUI.Button(rectButtonFB, LINES[7], btnStyle))
			{
				STATE = 0;
			}
		}
		
		if (STATE == 2)
		{
			GUI.DrawTexture(rectCoin, texCoin);
			GUI.Label(rectMoney, Global.MONEY.ToString(), txtStyle1);
			// CheckBonuses always fills rows with 1 to 5, so row N sells bonus N. This matches the
			// fixed prices in the labels below.
			if (GUI.Button(rectBuyBonus1, texBonuses[freeBonuses[0]]))
			{
				BuyBonus(freeBonuses[0]);
			}
			if (GUI.Button(rectBuyBonus2, texBonuses[freeBonuses[1]]))
			{
				BuyBonus(freeBonuses[1]);
			}
			if (GUI.Button(rectBuyBonus3, texBonuses[freeBonuses[2]]))
			{
				BuyBonus(freeBonuses[2]);
			}
			if (GUI.Button(rectBuyBonus4, texBonuses[freeBonuses[3]]))
			{
				BuyBonus(freeBonuses[3]);
			}
			if (GUI.Button(rectBuyBonus5, texBonuses[freeBonuses[4]]))
			{
				BuyBonus(freeBonuses[4]);
			}
			// These prices are fixed here and again in BuyBonus, so a price change needs both
			// places updated.
			if (disabled != 1)
			{
				GUI.Label(rectBuyBonusCost1, "250", txtStyle1);
			}
			else
			{
				GUI.Label(rectBuyBonusCost1, LINES[8], txtStyle1);
			}
			if (disabled != 2)
			{
				GUI.Label(rectBuyBonusCost2, "500", txtStyle1);
			}
			else
			{
				GUI.Label(rectBuyBonusCost2, LINES[8], txtStyle1);
			}
			if (disabled != 3)
			{
				GUI.Label(rectBuyBonusCost3, "750", txtStyle1);
			}
			else
			{
				GUI.Label(rectBuyBonusCost3, LINES[8], txtStyle1);
			}
			if (disabled != 4)
			{
				GUI.Label(rectBuyBonusCost4, "1000", txtStyle1);
			}
			else
			{
				GUI.Label(rectBuyBonusCost4, LINES[8], txtStyle1);
			}
			if (disabled != 5)
			{
				GUI.Label(rectBuyBonusCost5, "2500", txtStyle1);
			}
			else
			{
				GUI.Label(rectBuyBonusCost5, LINES[8], txtStyle1);
			}
			GUI.Label(rectBonusDesc1, LINES[9], txtStyle3);
			GUI.Label(rectBonusDesc2, LINES[10], txtStyle3);
			GUI.Label(rectBonusDesc3, LINES[11], txtStyle3);
			GUI.Label(rectBonusDesc4, LINES[12], txtStyle3);
			GUI.Label(rectBonusDesc5, LINES[13], txtStyle3);
			
			// rectButtonBack has the same position as rectButtonFB, so this sits where the
			// screen-1 back button was.
			if (GUI.Button(rectButtonBack, LINES[7], btnStyle))
			{
				STATE = 1;
			}
		}
	}
	
	/// <summary>
	/// Layout is computed once from the screen size at Start, so later size changes are not picked
	/// up. For example, at 1920x1080 the logo is a 432 px square at x = 960 - 216 = 744. The menu
	/// buttons are 432 x 86.4 px, starting at y = 410.4 and stacked every 86.4 px, so they touch
	/// with no gaps.
	/// </summary>
	void Init ()
	{
		rectLogo = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, 0f, Screen.height * 0.4f, Screen.height * 0.4f);
		rectButtonPlay = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.38f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectButtonLeaders = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.46f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectButtonSite = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.54f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectButtonFB = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.62f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectButtonGames = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.70f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectButtonExit = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.78f, Screen.height * 0.40f, Screen.height * 0.08f);
		
		rectButtonBack = new Rect(Screen.width * 0.5f - Screen.height * 0.20f, Screen.height * 0.62f, Screen.height * 0.40f, Screen.height * 0.08f);
		rectBonus1 = new Rect(Screen.width * 0.30f - Screen.height * 0.1f, Screen.height * 0.20f, Screen.height * 0.2f, Screen.height * 0.2f);
		rectBonus2 = new Rect(Screen.width * 0.70f - Screen.height * 0.1f, Screen.height * 0.20f, Screen.height * 0.2f, Screen.height * 0.2f);
		rectBuyBonus1 = new Rect(Screen.width * 0.10f, Screen.height * 0.10f, Screen.height * 0.1f, Screen.height * 0.1f);
		rectBuyBonus2 = new Rect(Screen.width * 0.10f, Screen.height * 0.20f, Screen.height * 0.1f, Screen.height * 0.1f);
		rectBuyBonus3 = new Rect(Screen.width * 0.10f, Screen.height * 0.30f, Screen.height * 0.1f, Screen.height * 0.1f);
		rectBuyBonus4 = new Rect(Screen.width * 0.10f, Screen.height * 0.40f, Screen.height * 0.1f, Screen.height * 0.1f);
		rectBuyBonus5 = new Rect(Screen.width * 0.10f, Screen.height * 0.50f, Screen.height * 0.1f, Screen.height * 0.1f);
		rectTitleBonuses = new Rect(Screen.width * 0.5f, Screen.height * 0.15f, 0f, 0f);
		rectMoney = new Rect(Screen.width * 0.70f, Screen.height * 0.05f, 0f, 0f);
		// The coin's right edge lands exactly at 0.70 of the width, where the money label starts.
		rectCoin = new Rect(Screen.width * 0.70f - Screen.height * 0.05f, Screen.height * 0.025f, Screen.height * 0.05f, Screen.height * 0.05f);
		// Each cost label sits 0.05 of the height right of its buy button's right edge (0.10w +
		// 0.1h). It starts halfway down that 0.1h-tall button.
		rectBuyBonusCost1 = new Rect(Screen.width * 0.10f + Screen.height * 0.15f, Screen.height * 0.15f, 0f, 0f);
		rectBuyBonusCost2 = new Rect(Screen.width * 0.10f + Screen.height * 0.15f, Screen.height * 0.25f, 0f, 0f);
		rectBuyBonusCost3 = new Rect(Screen.width * 0.10f + Screen.height * 0.15f, Screen.height * 0.35f, 0f, 0f);
		rectBuyBonusCost4 = new Rect(Screen.width * 0.10f + Screen.height * 0.15f, Screen.height * 0.45f, 0f, 0f);
		rectBuyBonusCost5 = new Rect(Screen.width * 0.10f + Screen.height * 0.15f, Screen.height * 0.55f, 0f, 0f);
		// Descriptions start at 0.10w + 0.27h with width w - 0.10w - 0.3h, so their right edge is
		// at w - 0.03h.
		rectBonusDesc1 = new Rect(Screen.width * 0.10f + Screen.height * 0.27f, Screen.height * 0.10f, Screen.width - (Screen.width * 0.10f + Screen.height * 0.3f), Screen.height * 0.1f);
		rectBonusDesc2 = new Rect(Screen.width * 0.10f + Screen.height * 0.27f, Screen.height * 0.20f, Screen.width - (Screen.width * 0.10f + Screen.height * 0.3f), Screen.height * 0.1f);
		rectBonusDesc3 = new Rect(Screen.width * 0.10f + Screen.height * 0.27f, Screen.height * 0.30f, Screen.width - (Screen.width * 0.10f + Screen.height * 0.3f), Screen.height * 0.1f);
		rectBonusDesc4 = new Rect(Screen.width * 0.10f + Screen.height * 0.27f, Screen.height * 0.40f, Screen.width - (Screen.width * 0.10f + Screen.height * 0.3f), Screen.height * 0.1f);
		rectBonusDesc5 = new Rect(Screen.width * 0.10f + Screen.height * 0.27f, Screen.height * 0.50f, Screen.width - (Screen.width * 0.10f + Screen.height * 0.3f), Screen.height * 0.1f);
		BONUS1 = Global.BONUS1;
		BONUS2 = Global.BONUS2;
		// Font sizes scale with screen height and are truncated by the int cast. For example, at
		// 1080 px: buttons 32, main text 43, descriptions 21. These assignments change the
		// GUIStyle objects set on the component.
		btnStyle.fontSize = (int)(Screen.height * 0.03f);
		txtStyle1.fontSize = (int)(Screen.height * 0.04f);
		txtStyle2.fontSize = (int)(Screen.height * 0.04f);
		txtStyle3.fontSize = (int)(Screen.height * 0.02f);
		// Russian gets its own strings; every other system language uses English.
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			LINES[0] = "ИГРАТЬ";
			LINES[1] = "ЛИДЕРЫ";
			LINES[2] = "ГРУППА ВК";
			LINES[3] = "МЫ В ФЕЙСБУКЕ";
			LINES[4] = "НАШИ ИГРЫ";
			LINES[5] = "ВЫХОД";
			LINES[6] = "ВЫБЕРИТЕ БОНУСЫ:";
			LINES[7] = "НАЗАД";
			LINES[8] = "Куплено";
			LINES[9] = "Добавляет 3 секунды к таймеру";
			LINES[10] = "Добавляет 5 секунды к таймеру";
			LINES[11] = "Добавляет 7 секунды к таймеру";
			LINES[12] = "Новые Шары появляются реже на 2 секунды";
			LINES[13] = "Первое столкновение с шаром не причинит вам вреда";
			LINES[14] = "";
			LINES[15] = "";
		}
		else
		{
			LINES[0] = "PLAY";
			LINES[1] = "LEADERS";
			LINES[2] = "VK GROUP";
			LINES[3] = "FACEBOOK";
			LINES[4] = "OUR GAMES";
			LINES[5] = "EXIT";
			LINES[6] = "SELECT BONUSES:";
			LINES[7] = "BACK";
			LINES[8] = "Bought";
			LINES[9] = "Adds 3 seconds to the timer";
			LINES[10] = "Adds 5 seconds to the timer";
			LINES[11] = "Adds 7 seconds to the timer";
			LINES[12] = "New balls appear with delay (2 seconds)";
			LINES[13] = "The first clash with the ball will not hurt you";
			LINES[14] = "";
			LINES[15] = "";
		}
	}	

	/// <summary>
	/// Always lists all five bonuses, including the other slot's. That one stays visible but is
	/// marked through disabled.
	/// </summary>
	void CheckBonuses ()
	{
		freeBonuses[0] = 1;
		freeBonuses[1] = 2;
		freeBonuses[2] = 3;
		freeBonuses[3] = 4;
		freeBonuses[4] = 5;
	}
	
	/// <summary>
	/// Each branch sells only when MONEY covers the price and the bonus is not the other slot's. On
	/// success it deducts the price, writes Global and the local copy, and returns to screen 1;
	/// otherwise nothing changes and the shop stays open. For example, with MONEY 600, slot 2 and
	/// bonus 2, MONEY becomes 100 and Global.BONUS2 becomes 2. A bonus already in this slot is not
	/// blocked.
	/// </summary>
	void BuyBonus (int bonus_num)
	{
		if (cur_bonus == 1)
		{
			if (bonus_num == 1)
			{
				if ((Global.MONEY >= 250) && (disabled != 1))
				{
					Global.MONEY -= 250;
					Global.BONUS1 = bonus_num;
					BONUS1 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 2)
			{
				if ((Global.MONEY >= 500) && (disabled != 2))
				{
					Global.MONEY -= 500;
					Global.BONUS1 = bonus_num;
					BONUS1 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 3)
			{
				if ((Global.MONEY >= 750) && (disabled != 3))
				{
					Global.MONEY -= 750;
					Global.BONUS1 = bonus_num;
					BONUS1 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 4)
			{
				if ((Global.MONEY >= 1000) && (disabled != 4))
				{
					Global.MONEY -= 1000;
					Global.BONUS1 = bonus_num;
					BONUS1 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 5)
			{
				if ((Global.MONEY >= 2500) && (disabled != 5))
				{
					Global.MONEY -= 2500;
					Global.BONUS1 = bonus_num;
					BONUS1 = bonus_num;
					
					STATE = 1;
				}
			}
		}
		
		// Mirrors the slot-1 block, with the same prices, but writes BONUS2.
		if (cur_bonus == 2)
		{
			if (bonus_num == 1)
			{
				if ((Global.MONEY >= 250) && (disabled != 1))
				{
					Global.MONEY -= 250;
					Global.BONUS2 = bonus_num;
					BONUS2 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 2)
			{
				if ((Global.MONEY >= 500) && (disabled != 2))
				{
					Global.MONEY -= 500;
					Global.BONUS2 = bonus_num;
					BONUS2 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 3)
			{
				if ((Global.MONEY >= 750) && (disabled != 3))
				{
					Global.MONEY -= 750;
					Global.BONUS2 = bonus_num;
					BONUS2 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 4)
			{
				if ((Global.MONEY >= 1000) && (disabled != 4))
				{
					Global.MONEY -= 1000;
					Global.BONUS2 = bonus_num;
					BONUS2 = bonus_num;
					
					STATE = 1;
				}
			}
			if (bonus_num == 5)
			{
				if ((Global.MONEY >= 2500) && (disabled != 5))
				{
					Global.MONEY -= 2500;
					Global.BONUS2 = bonus_num;
					BONUS2 = bonus_num;
					
					STATE = 1;
				}
			}
		}
	}
}
