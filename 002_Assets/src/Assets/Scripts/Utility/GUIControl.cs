/*
 * Runs the in-game immediate-mode GUI: a zoom toggle, a pause button and menu, a game-over panel
 * that saves the best score, and a speedometer needle read from RickShawDrive on the same object.
 * Pause and game over freeze play by setting Time.timeScale to 0 on each OnGUI pass. Menu buttons
 * restore it to 1 before loading a level. Update keeps the audio listener in step with those flags
 * and the stored sound preference.
 */
using UnityEngine;

public class GUIControl : MonoBehaviour{
	public bool isPause = false;
	public bool isGameOver = false;	
	public GUISkin ButtonSkin;

	public	Texture LoadingTexture;


	private UserInteraction ScoreScript;
	public	GUISkin ScoreSkin;
	private RickShawDrive rickshaw;
	public Texture2D speedOMeter;
	public Texture2D Needle;
	bool isPauseAds = true;
	bool isGameOverAds = true;

	void Start () {
		ScoreScript = gameObject.GetComponent<UserInteraction>();
		rickshaw = gameObject.GetComponent<RickShawDrive>();
		
	}
	void Update () {
		// The second test runs after this one, so pause, game over or a sound preference of 0
		// always leaves audio paused.
		if (!isPause||!isGameOver&&PlayerPrefs.GetInt("sound", 0)==1)
		{
			AudioListener.pause = false;
		}
		if (isPause||isGameOver||PlayerPrefs.GetInt("sound", 0)==0)
		{
			AudioListener.pause = true;
		}
		// Esc only flips the flag, and restores time when unpausing. The freeze comes from OnGUI
		// while isPause holds.
		if (Input.GetKeyDown(KeyCode.Escape)) //Toggle pause with Esc key
		{
			isPause = !isPause;
			if (!isPause) {
				Time.timeScale = 1f;
			}
		}
	}
	void OnGUI () {
		float horScale = 100;
		float verScale = 100;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		var scale = new Vector3(Screen.width/horScale, Screen.height/verScale, 1);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		if (GUI.Button(new Rect(85,18f, 15f, 15f),string.Empty, ButtonSkin.customStyles[10]))
		{
			SmoothFollow.ZoomIn = !SmoothFollow.ZoomIn;
		}

		// gui starts from here
		if (!isGameOver)
		{
		if (!isPause&&GUI.Button(new Rect(88f,0f, 12f, 20f),string.Empty, ButtonSkin.customStyles[4]))
		{
			isPause = !isPause;
			if (!isPause) {
				Time.timeScale = 1f;
				AudioListener.pause = false;
			}else{
				AudioListener.pause = true;
			}
		}
		}
		//Pause menu
		if (isPause) {
			if (isPauseAds)
			{
				isPauseAds = false;
			}
			Time.timeScale = 0.0f;
			GUI.Box(new Rect(0,0,100,100), string.Empty,ButtonSkin.customStyles[5]);
			if (GUI.Button(new Rect(37f,35f, 12f, 20f),string.Empty, ButtonSkin.customStyles[6]))
			{
				isPause = false;
				Time.timeScale = 1f;
				isPauseAds = true;
				Application.LoadLevel(0);				
			}
			if (GUI.Button(new Rect(25f,55f, 12f, 20f),string.Empty, ButtonSkin.customStyles[7]))
			{
				isPause = false;
				Time.timeScale = 1f;
				isPauseAds = true;
			}
			if (GUI.Button(new Rect(50f,55f, 12f, 20f),string.Empty, ButtonSkin.customStyles[8]))
			{
				isPause = false;
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}

		//game over
		if (isGameOver) {
			if (isGameOverAds)
			{
				isGameOverAds = false;
				print ("heyzapads");
			}
			// Total score is the overtake score plus distance, which is z minus 100. A score of
			// 250 at z 1100 gives 1250, stored only if above the saved best.
			if(ScoreScript.CurrentScore + transform.position.z - 100 >PlayerPrefs.GetInt("BestScore", 0 ))
		{
			PlayerPrefs.SetInt("BestScore",(int) (ScoreScript.CurrentScore+ transform.position.z - 100) );
			PlayerPrefs.Save();
		}

			Time.timeScale = 0.0f;
			GUI.Box(new Rect(0,0,100,100), string.Empty,ButtonSkin.customStyles[9]);
			if (GUI.Button(new Rect(25f,65f, 12f, 20f),string.Empty, ButtonSkin.customStyles[6]))
			{
				isGameOver = false;
				Time.timeScale = 1f;
				Application.LoadLevel(0);				
			}
			if (GUI.Button(new Rect(50f,65f, 12f, 20f),string.Empty, ButtonSkin.customStyles[8]))
			{
				isGameOver = false;
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}


		


		if (!isPause&&!isGameOver&&!Application.isLoadingLevel) {
			if (GUI.Button(new Rect(88f,80f, 12f, 20f),string.Empty, ButtonSkin.customStyles[14]))
			{
			}
		}


		
		//Loading
		if (Application.isLoadingLevel) {
			Loading();
		}

		// Without braces, this condition covers only the dial texture. The angle below is computed
		// on every pass.
		if (!isGameOver&&!isPause && !Application.isLoadingLevel)
					GUI.DrawTexture(new Rect(0,75, 25f, 25f), speedOMeter);

				// Mathf.Lerp clamps its factor to 0–1. Half of MaxSpeedBoost gives 90 degrees,
				// full or above gives 180, and reverse speed uses its magnitude.
				float speedFactor = rickshaw.CurrentSpeed / rickshaw.MaxSpeedBoost;

				float rotationAngle;
				if(rickshaw.CurrentSpeed>=0f)
					rotationAngle = Mathf.Lerp(0.0f, 180, speedFactor);
				else
					rotationAngle = Mathf.Lerp(0.0f, 180, -speedFactor);
				
				// The needle is drawn in raw pixels, in a 200-pixel square 2% across and 80% down.
				// RotateAroundPivot leaves GUI.matrix rotated, but the score labels only draw at
				// game over, when that block is skipped.
				GUI.matrix = svMat; // restore matrix before drawing the elements that are not affected by scaling
				
				if (!isGameOver&&!isPause && !Application.isLoadingLevel){
				Rect pivotPosition = new Rect(Screen.width*0.02f, Screen.height*0.8f, 200, 200);

				var pivotPoint= new Vector2(pivotPosition.xMin + pivotPosition.width * 0.5f, pivotPosition.yMin + pivotPosition.height * 0.5f);
				GUIUtility.RotateAroundPivot(rotationAngle, pivotPoint);
				GUI.DrawTexture(pivotPosition, Needle);

				}
		GUI.skin = ScoreSkin;

		if (isGameOver) {
			GUI.Label(new Rect(Screen.width/8, Screen.height/2.7f, 300, 300), "Distance Covered: " + (transform.position.z - 100).ToString("F0") + "m");
			GUI.Label(new Rect(Screen.width/2, Screen.height/2.7f, 300, 300), "Overtake Score: " + ScoreScript.CurrentScore.ToString("F0"));
			GUI.Label(new Rect(Screen.width/8, Screen.height/2f, 300, 300), "Total Score: " + (ScoreScript.CurrentScore + transform.position.z - 100).ToString("F0"));
			GUI.Label(new Rect(Screen.width/2, Screen.height/2f, 300, 300), "Best Score: " + PlayerPrefs.GetInt("BestScore", 0));
		}
	}

	void Loading(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();		
	}

	void loadDisplayAd(){
	}
}
