/*
 * Controls a player car in a parking game: it turns keyboard or on-screen touch input into
 * WheelCollider torque and steering, detects when the car stands fully inside a parking zone, and
 * draws the HUD and the pause, game-over, level-complete and quit dialogs with immediate-mode GUI.
 * Update reads touches into the brake flag, wheelInput and the gear direction, and FixedUpdate
 * then applies them to the wheels. Update also sets Success from four downward raycasts. OnGUI
 * reacts to Success by showing the level-complete dialog, whose Next button moves the car to the
 * next start pose. State is shared through GameManager's static flags, Level_Control.Levelno and
 * the static Total_Score, and dialogs freeze play by setting Time.timeScale to 0 until a button
 * sets it back to 1.
 */
using UnityEngine;
using System.Collections;
 using System;

	[System.Serializable]
public class SmallCarControlScript : MonoBehaviour 
{
	/// <summary>
	/// FixedUpdate drives all four wheels with motor torque, steers only the front pair and brakes
	/// only the rear pair.
	/// </summary>
	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;

	public Transform WheelFLTrans;
	public Transform WheelFRTrans;
	public Transform WheelRLTrans;
	public Transform WheelRRTrans;

	/// <summary>
	/// Multiplies an input in the range -1..1 (keyboard axis or wheelInput), so motor torque stays
	/// within plus or minus MaxTorque; for example 50 * -1 gives -50 in reverse.
	/// </summary>
	public float MaxTorque = 50;
	public int LevelName;  // The Current Level that is Loaded
	public int Col_Count = 0;	 // When the Player Enter the Bounds of the Collider Variable is Incremented by 1.
	public Renderer rend;			// The color of the Material of the Parking Zone
	
	public bool StartNextLevel 		= false;  // Start the Level Again  This will be used after Level 5 is Complete
	private bool ShowLevelGameGUI 	= false;	 // Show the Level Info and lock indicator
	private bool brake 				= false;		// Brake is Pressed or Not
	private bool Race 				= false;		// Race is Pressed
	/// <summary>
	/// Flipped by a touch that begins inside GareRectFwd; decides whether an accelerator touch sets
	/// wheelInput to 1 or to -1.
	/// </summary>
	private bool isDirForward		= true;		// Used in the GearBox
	public GUIStyle mystyle;
	public int GuiTime;

	/// <summary>
	/// Set in Update when all four parking probes hit parking colliders; cleared again by the Next
	/// and Restart buttons of the level-complete dialog.
	/// </summary>
	private bool Success			= false; //The Player has successfully parked the Car
	public int LevelNo;

	public Texture2D RestartTex;
	public Texture2D ResumeTex;
	public Texture2D HomeTex;
	public Texture2D NextTex;
	public Texture2D HideTex;
	public Texture2D QuitTex;

	public Texture2D YesTex;
	public Texture2D NoTex;


	private bool Pause 				= false;	// Pause Options A b & c

	//Timer Variables
	private int StartTime; 
	private int RestTime;
	private int RoundedRestSecs;
	/// <summary>
	/// Seconds left on the level clock, recomputed on every GUI pass in MapGamePlayMenu as
	/// StartTime minus the whole seconds of Time.time.
	/// </summary>
	private int RestSecs;
	private int DisplaySec;
	public int displayMinutes;

	public int CountDownSec;


	public string textTime;
	private Rect QuitRect;
	public Rect GareRect; //GearBox
	public Rect ControlRect; // Control for Brake and Accelarator
	public Rect brakeRect;
	public Rect AccRect;
	public Rect PauseRect;
	public Texture2D AccTex,brakeTex;
	public Texture2D PauseTex;

	// Rects& Textures for Dialogs
	public Rect GameOverRect;
	public Rect GamePauseRect;
	public Texture2D GameOverTex;
	public Texture2D GamePauseTex;

	//Level Completed
	public Rect LevelCompRect;
	public Texture2D  LevelCompTex;	

	public Rect GareRectFwd;
	public Rect GareRectRev;
	public Texture2D GareTexFwd , GareTexRev;

	//Clock,Coin and Heart Texture
	public Texture2D ClockTex,CoinTex,HeartTex;
	public Rect ClockRect , CoinRect , HeartRect;

	
	public bool LevelCompleted 		= false;	//Level Completed

	public bool isGameStart 		= true;		//GameStart
	
	/// <summary>
	/// Captured once in Start; every Rect scales from w and h, so the layout follows the resolution
	/// that was in effect at Start.
	/// </summary>
	private int w;  	// Screen Width
	private int h;

	public GUIStyle style;
	public Transform FLParkObj;
	public Transform RLParkObj;
	public Transform FRParkObj;
	public Transform RRParkObj;

	/// <summary>
	/// Set to 1, -1 or 0 by the touch handling in Update and read by FixedUpdate on every platform
	/// other than the Windows editor.
	/// </summary>
	public int wheelInput;

	public int score = 0;

	/// <summary>
	/// Static, so it is shared by every instance of this script, including the YellowCar copy; each
	/// coin adds 100 and each completed parking adds 100 once per instance.
	/// </summary>
	[System.NonSerialized]
	public static int Total_Score;
	/// <summary>
	/// OnGUI runs several times per frame, so this flag makes the level-complete bonus count once;
	/// nothing in this class clears it.
	/// </summary>
	private bool Onetime = false;
	/// <summary>
	/// Score shown in the level-complete dialog, raised by 0.9 per call until it passes
	/// Total_Score, which makes the number count up on screen.
	/// </summary>
	private float CountedScore = 0f;

	public AudioSource shot;
	public AudioClip coinSound;

	/// <summary>
	/// Static steering value read by FixedUpdate off the Windows editor; it is multiplied by 15 to
	/// give the front steer angle in degrees, so 0.5 gives 7.5.
	/// </summary>
	[System.NonSerialized]
	public static float xAxis;

	public bool isBtnVisible = true;


	public int Coins = 0 ;
	public int Chances = 3;
	public int LevelComplete = 0;

	//Admob
	public GameObject AdmonInterst;
	
	/// <summary>
	/// One-shot flags so the interstitial prefab is spawned once per dialog and not on every GUI
	/// pass while it is open.
	/// </summary>
	private bool levelCompAd = true;
	private bool gameoverAd  = true;

	private bool isQuit = false;

	public Transform YellowCar;

	public GameObject brakeLightleft;
	public GameObject brakeLightRight;
	public int LevelStartTime;
	/// <summary>
	/// Update mirrors this into AudioListener.pause: the dialogs set it false and MapGamePlayMenu
	/// sets it true again.
	/// </summary>
	public bool isAdudioPlay = true;

	public AudioSource YellocarAudio;

	/// <summary>
	/// Start assigns every one of these Rects again from the actual screen size.
	/// </summary>
	public SmallCarControlScript()
	{
		GareRect = new Rect(w * 0.85f, h * 0.38f, w * 0.13f, h * 0.3f); //GearBox
		ControlRect = new Rect(0.7f * w, 0.65f * h, 0.3f * w , 0.3f * h); // Control for Brake and Accelarator
		brakeRect = new Rect(0.72f * w, 0.75f * h, 0.09f *w, 0.15f *h);
		AccRect = new Rect(0.88f * w, 0.75f * h, 0.08f * w , 0.15f * h);
		GareRectFwd = new Rect(w * 0.9f, h * 0.4f, w * 0.08f,h * 0.15f);
		GareRectRev = new Rect(w *0.9f, h * 0.2f, w * 0.08f,h*0.15f);
	}

	#region Start()
	// This is the Start() Fuction that is called at the Beginning of the Game Check this Function 
	public virtual void Start()			
	{
		// Initialises the ad SDK before any dialog tries to show an interstitial.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		// Absolute deadline in whole seconds: Time.time 2.5 gives (int)42.5 = 42, and at that
		// moment the HUD shows 42 - 2 = 40.
		StartTime = (int)(40 + Time.time);  		//At the Beginning of the game the Starttime is 40 Secs
		brakeLightleft.renderer.enabled = false;
		brakeLightRight.renderer.enabled = false;

		GameManager.ResetData(); //Reset the Variables of GameManager Script
		
		//Width and Height of the Screen
		w = Screen.width;			   
		h = Screen.height;

		//Load Textures
			brakeTex    	= Resources.Load ("Pedals/brake")  as Texture2D;
			// Resources.Load returns null when no asset exists at the path, and the as cast then
			// leaves the field null.
			PauseTex		=Resources.Load ("CarParkingBtns/pause") as Texture2D;    
			AccTex			=Resources.Load ("Pedals/race") as Texture2D;

			ClockTex		=Resources.Load("graphic/timer") as Texture2D;
			CoinTex			=Resources.Load("graphic/Coin") as Texture2D;
			HeartTex		=Resources.Load("graphic/Heart") as Texture2D;

			QuitTex			=Resources.Load("DialogBox/quit") as Texture2D;

		//Parking Rects
			brakeRect 		= new Rect(0.72f * w, 0.75f * h, 0.09f *w, 0.15f *h);
			AccRect 		= new Rect(0.88f * w, 0.75f * h, 0.08f * w , 0.15f * h);
			PauseRect 		= new Rect(0.90f * w , 0.045f * h , 0.08f * w,0.15f * h);
		//Dialog Boxes Rect
			GamePauseRect 	= new Rect(w * 0.50f - 0.6f * w *0.50f, h * 0.50f - 0.5f * h * 0.5f, 0.6f * w, 0.5f *h);	// Game is Paused the Dialog Box Rect
			QuitRect		= new Rect(w * 0.50f - 0.6f * w *0.50f, h * 0.50f - 0.5f * h * 0.5f, 0.6f * w, 0.5f *h);	// Quit Dialog Rect
			GameOverRect 	= new Rect(w * 0.50f - 0.6f * w *0.50f, h * 0.50f - 0.5f * h * 0.5f, 0.6f * w, 0.5f *h);    	//Gameover Dialog Rect
			LevelCompRect 	= new Rect(w * 0.50f - 0.6f * w *0.50f, h * 0.50f - 0.5f * h * 0.5f, 0.6f * w, 0.5f *h);	// Level is Completed Rect

			GareRectFwd		= new Rect(w * 0.9f, h * 0.4f, w * 0.08f,h * 0.15f);
			GareRectRev		= new Rect(w *0.9f, h * 0.2f, w * 0.08f,h*0.15f);


			// Icons sit in a column at 1% of the width; the number labels in MapGamePlayMenu start
			// at 7% of the width, to the right of these icons.
			ClockRect		= new Rect(w * 0.01f , h * 0.04f , w * 0.04f, h * 0.06f);
			CoinRect		= new Rect(w * 0.01f , h * 0.20f , w * 0.04f, h * 0.06f);
			HeartRect		= new Rect(w * 0.01f , h * 0.13f , w * 0.04f, h * 0.06f);

			GareRect		= new Rect(w * 0.85f, h * 0.38f, w * 0.13f, h * 0.3f); //GearBox
			ControlRect 	= new Rect(0.7f * w, 0.65f * h, 0.3f * w , 0.3f * h); // Control for Brake and Accelarator
 	

	

		//Time Scale is made Normal the default Normal is 1
		 	Time.timeScale 			= 1;
		
		// This is the Center of Mass of the Car Has to be Edited Manually from the Script Else Gives Errors
			rigidbody.centerOfMass 	= new Vector3(0,-0.5f,0); 
	
		//GUIStyle is Assigned here 
	  		style.fontSize 		= 26;
			// This style is used for the timer, coin, chance and score labels.
			style.normal.textColor  = Color.yellow;

		// Loaded once here; each dialog instantiates a copy and destroys it after 2 seconds.
		AdmonInterst		= (GameObject)Resources.Load("AdmobInterst",typeof(GameObject)); 

		


	
	}
		#endregion

	#region FixedUpdate

	//The Function FixedUpdate() is Called Every Frame this is Like Move,Control Event for the Car the Game Responds like Whether to Accelarte the Car
	// or Brake the Car This is like a Listening Event it Continously Checks for Touch

   	public virtual void FixedUpdate()	
   	{
   		// With the touch brake off, the rear brake torque is released and motor torque comes from
   		// input; otherwise the rear wheels are braked and all motor torque is cut.
   		if(!brake)								//This is the Touch Brake for Mobile Control and Adaptive for PC
   		{
			WheelRR.brakeTorque = 0;
			WheelRL.brakeTorque = 0;
		
		
			// Only the Windows editor reads the keyboard axes; every other platform, a standalone
			// build included, uses wheelInput and xAxis.
			if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				WheelRL.motorTorque = MaxTorque * Input.GetAxis ("Vertical");
				WheelRR.motorTorque = MaxTorque * Input.GetAxis ("Vertical");
				WheelFL.motorTorque = MaxTorque * Input.GetAxis ("Vertical");
				WheelFR.motorTorque = MaxTorque * Input.GetAxis ("Vertical");
				
				// The axis lies in -1..1, so the front wheels steer by at most 15 degrees either
				// way.
				WheelFL.steerAngle  = Input.GetAxis ("Horizontal") * 15;
				WheelFR.steerAngle  = Input.GetAxis ("Horizontal") * 15;


			}
			else
			{
				WheelRL.motorTorque = MaxTorque * wheelInput;
				WheelRR.motorTorque = MaxTorque * wheelInput; 
				WheelFL.motorTorque = MaxTorque * wheelInput;
				WheelFR.motorTorque = MaxTorque * wheelInput;
				

				WheelFL.steerAngle  = xAxis * 15;
				WheelFR.steerAngle  = xAxis * 15;

			}
		 }
		 else
		 {
			// Brake torque goes on the rear wheels only; the front wheels roll freely but get no
			// drive.
			WheelRR.brakeTorque = 100;
			WheelRL.brakeTorque = 100;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
			WheelFR.motorTorque = 0;
			WheelFL.motorTorque = 0;
		}

		// This check runs after the touch branch in the same physics step, so holding Space
		// overrides any torque set just above, on every platform.
		if(Input.GetKey(KeyCode.Space))					// Press Space for Brake
		{
			brakeLightleft.renderer.enabled = true;
			brakeLightRight.renderer.enabled = true;
			WheelRR.brakeTorque = 100;
			WheelRL.brakeTorque = 100;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
			WheelFR.motorTorque = 0;
			WheelFL.motorTorque = 0;
			print("Brake Pressed");
		}
		else if(Input.GetKeyUp(KeyCode.Space))
		{
			brakeLightleft.renderer.enabled = false;
			brakeLightRight.renderer.enabled = false;
			print("Brake Up");
		}
		else
		{
			brakeLightleft.renderer.enabled = false;
			brakeLightRight.renderer.enabled = false;
		}
	}
	#endregion

	#region OnTriggerEnter()
			//The Player collects a Coin when entering its Trigger Zone
	public virtual void OnTriggerEnter(Collider other)
	{
	Debug.Log("OnTriggerEnter() was called");
		// The tag check is exact; the coin is destroyed at once so that a single coin cannot be
		// counted twice.
		if(other.tag == "Coin")
				{
					Coins+=1;
					Total_Score +=100;
					Debug.Log("Score is now " + Total_Score);
					Destroy(other.gameObject);

				}
	}
	#endregion

	public virtual void Update()
	{
		//for Engine Sound
     float pitch = rigidbody.velocity.magnitude / 10 ;
	 	// The comparisons change AudioListener.pause only when it differs from the wanted state,
	 	// instead of writing it every frame.
	 	if(isAdudioPlay)
		{
			if(AudioListener.pause ==true)
			 AudioListener.pause = false;
		}
		else
		{
			if(AudioListener.pause == false)
			 AudioListener.pause = true;
		}



	 // Engine pitch is speed / 10 clamped to 0.1..4: 15 m/s gives 1.5, and a stopped car gives
	 // 0.1.
	 if(isAdudioPlay)
     audio.pitch = Mathf.Clamp (pitch, 0.1f, 4f);

		foreach(Touch touch in Input.touches)  // TOuch Area for Brake , Race and GearBox
		{
			// Touch coordinates start at the bottom left but GUI Rects start at the top left, so y
			// is flipped: with a 720-pixel screen, a touch at y 600 becomes 120.
			float touchY = Screen.height - touch.position.y;  //Flipped the Touch Position
			Vector2 touchpos = new Vector2(touch.position.x,touchY); //Two Vector Formed for GearBox

			if(touch.phase == TouchPhase.Began)				// GearBox Touch
			{
				// The gear toggles only on TouchPhase.Began, so a finger held on the button flips
				// it once and not every frame.
				if(GareRectFwd.Contains(touchpos))
				{
					isDirForward = !isDirForward;
				}

			}
			
		// While a touch is held, the brake rect is checked first and wins; a held touch in neither
		// rect leaves brake and wheelInput unchanged.
		if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				if(brakeRect.Contains(touchpos))			// Brake Visual effect is also Checked
				{
					brakeLightleft.renderer.enabled = true;
					brakeLightRight.renderer.enabled = true;
					print("Brake Pressed");
					brake = true;
					
				}
				else if(AccRect.Contains(touchpos))			//Brake or Race
				{
					if(isDirForward)
						wheelInput = 1;
					else
						wheelInput = -1;

				}
			}
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				// Any touch that ends or is cancelled, even outside the pedals, releases both the
				// brake and the throttle.
				brakeLightleft.renderer.enabled = false;
					brakeLightRight.renderer.enabled = false;
					brake = false;
				wheelInput= 0;
			}
				

		}


	
							//Raycast Detection for the Wheels are in the Trigger Colider
		RaycastHit hit1 = new RaycastHit(), hit2, hit3, hit4;
		// The && chain needs all four probes to hit something; when any probe misses, Success and
		// Levelno stay as they were for this frame.
		if(Physics.Raycast(FLParkObj.position,Vector3.down,out hit1) && Physics.Raycast(FRParkObj.position,Vector3.down,out hit2) && Physics.Raycast(RRParkObj.position,Vector3.down,out hit3)
		   && Physics.Raycast(RLParkObj.position,Vector3.down,out hit4))
		{
			// The car counts as parked only when all four probes land on parking-tagged colliders;
			// the level number is taken from the name of the collider under the front-left probe,
			// and an unlisted name keeps the current Levelno.
			if(hit1.collider.gameObject.tag == "parking" && hit2.collider.gameObject.tag == "parking" && hit3.collider.gameObject.tag == "parking" && hit4.collider.gameObject.tag == "parking")
			{
				Success = true;							
				if(hit1.collider.gameObject.name == "Park_ColiderLevel1")
					Level_Control.Levelno = 1;
				else if(hit1.collider.gameObject.name == "Park_ColiderLevel2")
					Level_Control.Levelno = 2;
				else if(hit1.collider.gameObject.name == "Park_ColiderLevel3")
					Level_Control.Levelno = 3;
				else if(hit1.collider.gameObject.name == "Park_ColiderLevel4")
				{
					Level_Control.Levelno = 4;
						print("" + Level_Control.Levelno);
					}
				
				else if(hit1.collider.gameObject.name == "Park_ColiderLevel5")
					Level_Control.Levelno = 5;
				else if(hit1.collider.gameObject.name == "Park_ColiderLevel6")
					Level_Control.Levelno = 6;

			}
			
		}

	// Escape toggles the flag, so a second press closes the quit dialog again.
	if(Input.GetKeyDown(KeyCode.Escape))
			GameManager.GAME_QUIT = !GameManager.GAME_QUIT;
   }
	
 #region Collider Enter

	//For Touch and Gameover
	public virtual void OnCollisionEnter(Collision col)
	{
		print(col.gameObject.name);
		// Matching is by exact object name; touching any of these four objects ends the game.
		if(col.gameObject.name == "concrete")
				GameManager.GAME_OVER = true;
		else if(col.gameObject.name =="Traffic Cone")
			{
				GameManager.GAME_OVER = true;
				print("Traffic Cone Collide");
				}
		else if(col.gameObject.name == "RoadCollider")
				GameManager.GAME_OVER = true;
		else if(col.gameObject.name == "Car_Collider")
				GameManager.GAME_OVER = true;
	}

	#endregion 
	#region OnGUI
	/// <summary>
	/// The checks are separate ifs, not else-ifs, so more than one overlay can be drawn in the same
	/// GUI pass.
	/// </summary>
	public virtual void OnGUI()
	{

	  if(!GameManager.GAME_OVER && !GameManager.GAME_PAUSED && !GameManager.GAME_QUIT)
 			MapGamePlayMenu();
	 
	  if(GameManager.GAME_OVER)
	  {
		 ShowGameOverDialog();
		 audio.Stop();
      
 
	  }
	
	  if(GameManager.GAME_PAUSED)
	  {
		 ShowPauseGameDialog();
		 audio.Stop();
		 
	  }
	
	  // Level-complete is shown only if the game is not also over; the 100-point bonus is added
	  // once per instance.
	  if(Success && !GameManager.GAME_OVER)
	  { 
		  if(!Onetime)
			{
				Total_Score += 100;
				Onetime = true;
			}
		  

		LevelCompleted = true;

		ShowLevelCompleteDialog();
		audio.Stop();

		

	  }
	   if(GameManager.GAME_QUIT)
	  {
			ShowQuitDialog();	
			audio.Stop();
	  }
	
	
		}
	#endregion
	#region 
	public virtual void MapGamePlayMenu()
	{
		// The HUD and the pedal controls are drawn only while the level is not completed.
		if(!LevelCompleted)
		{

			isAdudioPlay = true;




			GUI.DrawTexture(brakeRect, brakeTex);
			
			GUI.DrawTexture(ClockRect,ClockTex);
			GUI.DrawTexture(CoinRect,CoinTex);
			GUI.DrawTexture(HeartRect,HeartTex);
			GUI.DrawTexture(AccRect, AccTex);
			
			// Both gear states use the GareRectFwd rect, and only the texture changes; GareRectRev
			// is not drawn.
			if(isDirForward)
					GUI.DrawTexture(GareRectFwd, GareTexFwd);
				else
					GUI.DrawTexture(GareRectFwd, GareTexRev);
			//Timer
			int time = (int)Time.time;	
			// Every Levelno range computes the same value: the deadline minus the current whole
			// seconds. Time.time does not advance while timeScale is 0, so the clock holds while a
			// dialog is open.
			if(Level_Control.Levelno <= 2)
				RestSecs = StartTime - time ;
			else if(Level_Control.Levelno >2 && Level_Control.Levelno <=4)
				RestSecs = StartTime - time ;
			else if(Level_Control.Levelno >4 && Level_Control.Levelno <=8)
				RestSecs = StartTime - time;
			else if(Level_Control.Levelno >8)
				RestSecs = StartTime - time;

			// When the countdown reads 0, the game-over dialog opens on the next GUI pass.
			if(RestSecs == 0 )
				GameManager.GAME_OVER = true;

			
			GUI.Label(new Rect(w * 0.07f, h * 0.04f, 100, 30), RestSecs.ToString (),style);
			GUI.Label(new Rect(w * 0.07f, h * 0.2f, 100, 30), Coins.ToString (),style);
			GUI.Label(new Rect(w * 0.07f, h * 0.12f ,100,30), Chances.ToString(),style);
			// Pausing spawns the interstitial, raises GAME_PAUSED and freezes time; from the next
			// pass OnGUI draws the pause dialog instead of the HUD.
			if(GUI.Button(PauseRect,PauseTex,GUIStyle.none))
				{
					GameObject Interst = (GameObject)Instantiate(AdmonInterst);
					Destroy(Interst,2);
					GameManager.GAME_PAUSED = true;
					Time.timeScale = 0;
					if(isBtnVisible)
					{
						if(GUI.Button(PauseRect,HideTex,GUIStyle.none))
						{
	
						}
					
				}	
			}
		}
		
	}	
	#endregion
	
	public virtual void Awake()
	{
	}

	public virtual void ShowLevelCompleteDialog()
	{
		// The ad is shown only on the first call while the dialog stays open.
		if(levelCompAd)
		{
			GameObject Interst = (GameObject)Instantiate(AdmonInterst);
			Destroy(Interst,2);
			HZInterstitialAd.show(string.Empty);
			
			levelCompAd = false;
		}

		isAdudioPlay = false;

		// GUI calls happen several times per frame, so the count-up speed depends on the frame
		// rate; for Total_Score 200 the counter stops after 223 steps, at about 200.7.
		if(CountedScore <= Total_Score )
			CountedScore += 0.9f;

		Time.timeScale = 0;
	    GUI.DrawTexture(LevelCompRect,LevelCompTex);			
		// Next Button
		if(GUI.Button(new Rect(w * 0.52f , h * 0.47f, w * 0.1f , w *0.1f), NextTex))
		{
			

			// Next places the car at the start pose for the Levelno that the parking collider set,
			// restarts the clock with 40 or 80 seconds, stops the car and resumes time.
			switch(Level_Control.Levelno)
			{
				case 1:		
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1159.42f, 2f, 1139.21f);		// Level 1 Start Position
					LevelCompleted = false;
					Success = false;							// Success of Parking
					rigidbody.velocity = new Vector3(0,0,0);	// Velcity = 0 so the car cannot move
					Time.timeScale = 1;							// Time is Normal
					print ("Level Completed= " +1);
					break;
					
					case 2:		
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1156.5f, 2f, 1109.47f);
				   	transform.eulerAngles = new Vector3(270,223.5699f,0);							//Level 2 Start Position
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 3:	
					StartTime = (int)(40 + Time.time);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					// Hands control to YellowCar by deactivating this object and enabling the
					// SmallCarControlScript on that car.
					transform.active=false;
					YellowCar.active=true;
					(YellowCar.GetComponent(typeof(SmallCarControlScript)) as SmallCarControlScript).enabled = true;
					break;
					
					case 4:		
					StartTime = (int)(80 + Time.time);				// Level 4 Start Position
					transform.position = new Vector3(900.15f,2.2f,1151.59f);
					transform.eulerAngles = new Vector3(358.9618f,265.1017f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					print("Level 4 Completed");
					break;
					
					case 5:				
					StartTime = (int)(80 + Time.time);
					transform.position = new Vector3(1037.63f,2.2f,1151.18f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,354.5226f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
			
			
					case 6 :		
					StartTime = (int)(80 + Time.time);
					transform.position = new Vector3(1087.9f,2.2f,1213.8f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,354.5226f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					default:
					break;
			}
			Success = false;
		}
		// Truncated to a whole number for the label drawn at the end of the method.
		int shownScore = (int)CountedScore;							// This is for the Subtraction of Score GUI Animation
		// Restart Button
		if(GUI.Button(new Rect(w * 0.36f , h * 0.47f, w * 0.1f , w *0.1f), RestartTex))
		{
			// Restart lowers Levelno by one and then picks a start pose for the new value; the
			// lowered value is kept, so a later Next or Restart starts from it.
			Level_Control.Levelno -= 1;
				print("" + Level_Control.Levelno);
				
				switch(Level_Control.Levelno)
				{
				case 0:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1149.79f,2f,1159.94f);
					transform.eulerAngles = new Vector3(270,178.3193f,0);		// Level 1 Start Position
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 1:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1158.79f,2f,1139.38f);
				    transform.eulerAngles = new Vector3(270,170.3036f,0);							//Level 2 Start Position
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 2:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1155.75f,2f,1110.52f);
				   	transform.eulerAngles = new Vector3(270,209.0831f,0);							//Level 2 Start Position
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					print ("3 is Called");
					break;

					case 3:				
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1015.13f,2.2f,1155.31f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,264.9511f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 4:			
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(900.15f,2.2f,1151.59f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,265.1017f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 5:				
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(1037.63f,2.2f,1151.18f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,354.5226f,359.4669f);
					LevelCompleted = false;
					Success = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					default:
					break;
					
		
				}
		}
		GUI.Label(new Rect(w * 0.65f , h * 0.5f , w * 0.1f , h * 0.2f), string.Empty + shownScore,style);
		// Writes the loaded scene index plus one to the Levels key on every GUI pass while this
		// dialog is open.
		PlayerPrefs.SetInt("Levels",Application.loadedLevel + 1);
	}

	public virtual void ShowGameOverDialog()
	{
		if(gameoverAd)
		{
			GameObject Interst = (GameObject)Instantiate(AdmonInterst);
			Destroy(Interst,2);
			gameoverAd = false;
		}

		isAdudioPlay = false;


		Time.timeScale = 0;
	    GUI.DrawTexture(GameOverRect,GameOverTex);	
		
		if(GUI.Button(new Rect(w * 0.39f , h * 0.47f, w * 0.1f , w *0.1f), RestartTex))
		{
			// Restart chooses the start pose from Levelno and clears GAME_OVER; a Levelno outside
			// 0..5 matches no case, so the flag stays set and the dialog remains open.
			switch(Level_Control.Levelno)
			{

					case 0:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1149.69f,2f,1166.75f);
					transform.eulerAngles = new Vector3(270,178.3036f,0);	
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 1:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1158.79f,2f,1139.38f);
				    transform.eulerAngles = new Vector3(270,170.3036f,0);							//Level 2 Start Position
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 2:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1155.75f,2f,1110.52f);
				   	transform.eulerAngles = new Vector3(270,209.0831f,0);							//Level 2 Start Position
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					print ("3 is Called");
					break;

					case 3:				
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1015.13f,2.2f,1155.31f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,264.9511f,359.4669f);
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 4:					
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(900.15f,2.2f,1151.59f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,265.1017f,359.4669f);
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 5:			
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(1037.63f,2.2f,1151.18f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,354.5226f,359.4669f);
					GameManager.GAME_OVER = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					default:
					break;
				
		 }
		}
		// Home Button
		if(GUI.Button(new Rect(w * 0.53f , h * 0.47f, w * 0.1f , w *0.1f), HomeTex))
				Application.LoadLevel(0);
	}
	
	public virtual void ShowPauseGameDialog()
	{
		isAdudioPlay = false;

		Time.timeScale = 0;
	    GUI.DrawTexture(GamePauseRect,GamePauseTex);						
		// Restart Button
		// Restart Button
		if(GUI.Button(new Rect(w * 0.3f , h * 0.47f, w * 0.1f , w *0.1f), RestartTex))
		{
			// Uses the same pose table as the game-over restart, but clears GAME_PAUSED instead.
			switch(Level_Control.Levelno)
			{

					case 0:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1149.69f,2f,1166.75f);
					transform.eulerAngles = new Vector3(270,178.3036f,0);	
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 1:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1158.79f,2f,1139.38f);
				    transform.eulerAngles = new Vector3(270,170.3036f,0);							//Level 2 Start Position
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 2:
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1155.75f,2f,1110.52f);
				   	transform.eulerAngles = new Vector3(270,209.0831f,0);							//Level 2 Start Position
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;

					case 3:				
					StartTime = (int)(40 + Time.time);
					transform.position = new Vector3(1015.13f,2.2f,1155.31f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,264.9511f,359.4669f);
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 4:				
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(900.15f,2.2f,1151.59f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,265.1017f,359.4669f);
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					
					case 5:			
					StartTime = (int)(50 + Time.time);
					transform.position = new Vector3(1037.63f,2.2f,1151.18f);		// Level 5 Start Position
					transform.eulerAngles = new Vector3(358.9618f,354.5226f,359.4669f);
					GameManager.GAME_PAUSED = false;
					rigidbody.velocity = new Vector3(0,0,0);
					Time.timeScale = 1;
					break;
					default:
					break;

				
		 }
		}
		// Home Button
		if(GUI.Button(new Rect(w * 0.45f , h * 0.47f, w * 0.1f , w *0.1f), HomeTex))
				Application.LoadLevel(0);

		// Resume Button
		if(GUI.Button(new Rect(w * 0.6f , h * 0.47f, w * 0.1f , w *0.1f), ResumeTex))
		{
			Time.timeScale = 1;
			GameManager.GAME_PAUSED = false;
		}
		
	}
	
	public virtual void ShowQuitDialog()
	{
		Time.timeScale = 0;

		isAdudioPlay = false;

		GUI.DrawTexture(QuitRect,QuitTex);						
		// Yes Button


		if(GUI.Button(new Rect(w * 0.52f,h * 0.55f, w * 0.1f, w *0.1f), "Yes",style))
			{
				print("Clicked");
				Application.Quit();
					
			}
		
		// No Button
		if(GUI.Button(new Rect(w * 0.62f,h * 0.55f, w * 0.1f, w *0.1f), "No",style))
		{		
				Time.timeScale = 1;
				GameManager.GAME_QUIT = false;
		}
		
	}

	public virtual void ShowNextLevel()
	{
		print("Function Called");
			if(GUI.Button(new Rect(w * 0.52f , h * 0.47f, w * 0.1f , w *0.1f), NextTex))
			Time.timeScale = 1;
	}
	/// <summary>
	/// Slows time to a tenth, holds the main thread in the loop for one real second, then waits p
	/// seconds of scaled time (about 10p real seconds at this scale) before restoring normal speed.
	/// </summary>
	public virtual IEnumerator WaitandResume(float p)
	{
		Time.timeScale = 0.1f;
		float pauseEndTime = Time.realtimeSinceStartup + 1;
		
		do
		{
			//Wait until 1 second has passed in real time
		}while(Time.realtimeSinceStartup < pauseEndTime);
		
		yield return new WaitForSeconds(p);
		
		Time.timeScale = 1;
	}
			
}
