using UnityEngine;

public class GameManager : MonoBehaviour {
	public enum State {
		Starting,
		Waiting,
		Touching,
		Ending
	}
	public static State STATE;
	public GameObject BALL;
	public GameObject PL_BALL;


	public Texture box_tex;
	public GUIStyle txtStyle1;
	public GUIStyle txtTimerStyle;
	public GUIStyle btnStyle;
	Rect rectStartMessageBox;
	Rect rectStartMessageTextarea;
	Rect rectStartMessageButton;
	Rect rectTimer;
	float Timer;
    float timeLimit = 5f;
    float addingTimer;
	public static float secondChanceTimer = 3f;
	public static bool LOOSE;
	int min;
	int sec;
	int millisec;
	string[] LINES = new string[3];


	bool isSecondChance;
	
	
	// Use this for initialization
	void Start () 
	{
		LOOSE = false;
		secondChanceTimer = 3f;
		STATE = State.Starting;
		Init();
        CheckBonuses();
	}
	
	
	// Update is called once per frame
	void Update () {
		if(STATE == State.Waiting && Input.GetMouseButton(0))
		{
			STATE = State.Touching;
            Instantiate(PL_BALL,Vector3.up*1000,Quaternion.identity);

		}
		if(STATE == State.Touching)
		{
			Timer += Time.deltaTime;
			addingTimer += Time.deltaTime;

            if (addingTimer >= timeLimit)
            {
				addingTimer = 0;
				InstantiateBall();
            }
			if(isSecondChance && secondChanceTimer == 3 && LOOSE)
			{
				secondChanceTimer-= Time.deltaTime;
				LOOSE = false;
			}
		    if(secondChanceTimer<3 && secondChanceTimer>0)
			{
				secondChanceTimer-= Time.deltaTime;
				LOOSE = false;
			}
			
			if(!Input.GetMouseButton(0))
			{
				LOOSE = true;
			}
			if(LOOSE)
			{
				STATE = State.Ending;
#if UNITY_ANDROID
				if(Timer>=10)
				Social.ReportProgress("ACHIEVEMENT_10_SECONDS_ID", 100.0, (bool success) => {});
				if(Timer>=20)
				Social.ReportProgress("ACHIEVEMENT_20_SECONDS_ID", 100.0, (bool success) => {});
				if(Timer>=30)
				Social.ReportProgress("ACHIEVEMENT_30_SECONDS_ID", 100.0, (bool success) => {});
				if(Timer>=40)
				Social.ReportProgress("ACHIEVEMENT_40_SECONDS_ID", 100.0, (bool success) => {});
				if(Timer>=50)
				Social.ReportProgress("ACHIEVEMENT_50_SECONDS_ID", 100.0, (bool success) => {});
#endif
			}

		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		SetTimes();
	}
	void OnGUI()
	{
		if(STATE == State.Starting)
		{
			GUI.DrawTexture(rectStartMessageBox,box_tex);
			GUI.Label(rectStartMessageTextarea,LINES[0],txtStyle1	);
			if(GUI.Button(rectStartMessageButton,"OK",btnStyle))
			{
				Instantiate(BALL);
				STATE = State.Waiting;
			}
		}
		if(STATE == State.Ending)
		{
			GUI.DrawTexture(rectStartMessageBox,box_tex);
			GUI.Label(rectStartMessageTextarea,LINES[1]+"\n"+min.ToString("00")+":"+sec.ToString("00")+":"+millisec.ToString("00")+"\n"+LINES[2]
				+(Global.MONEY+(int)Timer*10)+" (+"+((int)Timer*10)+")",txtStyle1	);
			if(GUI.Button(rectStartMessageButton,"OK",btnStyle))
			{
#if UNITY_ANDROID

				Social.ReportScore((long)(Timer*1000), "LEADERBOARD_ID", (success) => {});

#endif
				Global.MONEY+=(int)Timer*10;
				Instantiate(BALL);
				STATE = State.Waiting;
				Timer = 0;
				addingTimer = 0;
				LOOSE = false;
                timeLimit = 5f;
				secondChanceTimer = 3;
				isSecondChance = false;
                CheckBonuses();
			}
		}
		if(STATE == State.Touching)
		{
			GUI.Label(rectTimer,min.ToString("00")+":"+sec.ToString("00")+":"+millisec.ToString("00"),txtTimerStyle);
		}
	}
	void Init()
	{
		rectStartMessageBox = new Rect(Screen.width*0.5f-Screen.height*0.2f,Screen.height*0.2f,
		                               		Screen.height*0.4f,Screen.height*0.4f);
		rectStartMessageTextarea = new Rect(Screen.width*0.5f-Screen.height*0.18f,Screen.height*0.22f,
		                           		Screen.height*0.36f,Screen.height*0.25f);
		rectStartMessageButton = new Rect(Screen.width*0.5f-Screen.height*0.06f,Screen.height*0.5f,
		                          		Screen.height*0.12f,Screen.height*0.06f);
		rectTimer = new Rect(Screen.width*0.5f,Screen.height*0.03f,0,0);

		txtStyle1.fontSize = (int)(Screen.height * 0.02f);
		txtTimerStyle.fontSize = (int)(Screen.height * 0.03f);
		btnStyle.fontSize = (int)(Screen.height * 0.03f);

		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			LINES[0] = "Добро Пожаловать!"+
				"\n"+"Для того чтобы начать игру, прикоснитесь к экрану в любом месте внутри голубой рамки."+
				"\n"+"Вы проиграете, когда отпустите палец, выйдете за рамку либо столкнетесь с летающими по полю шарами."+
				"\n"+"Удачной игры!";
			LINES[1] = "ВРЕМЯ: ";
			LINES[2] = "ДЕНЬГИ: ";
		}
		else
		{
			LINES[0] = "Welcome Back!"+
				"\n"+"To start the game, touch the screen anywhere inside the blue frame."+
				"\n"+"You lose when release your finger, go beyond any encounter with flying balls on the field."+
				"\n"+"Enjoy the game!";
			LINES[1] = "TIME: ";
			LINES[2] = "MONEY: ";
		}
	}
	void InstantiateBall()
	{
        GameObject.Instantiate(BALL);
	}
	void SetTimes()
	{
		min = (int)(Timer/60);
		sec = (int)(Timer  - min*60);
		millisec = (int)((Timer - (min*60+sec))*100);
	}
    void CheckBonuses()
    {
		if(Global.BONUS1 == 1)
		{
			Timer+=3;
			Global.BONUS1 = 0;
		}
		if(Global.BONUS1 == 2)
		{
			Timer+=5;
			Global.BONUS1 = 0;
		}
		if(Global.BONUS1 == 3)
		{
			Timer+=7;
			Global.BONUS1 = 0;
		}
		if(Global.BONUS1 == 4)
		{
			timeLimit = 7;
			Global.BONUS1 = 0;
		}
		if(Global.BONUS1 == 5)
		{
			isSecondChance = true;
			Global.BONUS1 = 0;
		}
		if(Global.BONUS2 == 1)
		{
			Timer+=3;
			Global.BONUS2 = 0;
		}
		if(Global.BONUS2 == 2)
		{
			Timer+=5;
			Global.BONUS2 = 0;
		}
		if(Global.BONUS2 == 3)
		{
			Timer+=7;
			Global.BONUS2 = 0;
		}
		if(Global.BONUS2 == 4)
		{
			timeLimit = 7;
			Global.BONUS2 = 0;
		}
		if(Global.BONUS2 == 5)
		{
			isSecondChance = true;
			Global.BONUS2 = 0;
		}
    }
}
