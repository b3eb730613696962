/*
 * Shows the title screen: a spinning object, play, help, sound and store-link buttons, and an Esc
 * exit dialog, laid out on a 100×100 percent grid. The preference stored under "sound" drives both
 * the sound button icon and whether the audio listener is paused. Pressing play loads level 1.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour {
	public Transform centre;
	public Texture title;
	public	GUISkin ButtonSkin;
	public	Texture2D soundOn;
	public	Texture2D soundOff;
	public  Texture helpDialogue;
	private bool help;
	private bool escape;
	private bool isPlay;
	public	Texture LoadingTexture;




	float speed = 30.0f;
	bool menu = true;
	void Start () {
		Time.timeScale = 1f;
		audio.Play();
		// Sets the shared skin's sound icon from the stored preference; the default of 0 means
		// off.
		if (PlayerPrefs.GetInt("sound", 0)==0)
		{
			ButtonSkin.customStyles[3].normal.background = soundOff;
		}else{
			ButtonSkin.customStyles[3].normal.background = soundOn;
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(transform.up * speed * Time.deltaTime);
		if (PlayerPrefs.GetInt("sound", 0)==0)
		{
			AudioListener.pause = true;
		}
		if (PlayerPrefs.GetInt("sound", 0)==1)
		{
			AudioListener.pause = false;
		}
		if (Input.GetKeyDown(KeyCode.Escape)) //Close help or toggle exit dialog with Esc key
		{
			// Esc closes help first. Only with help shut does it toggle the exit dialog.
			if (help)
				help = false;
			else
				escape = !escape;
			if (!escape) {
				Time.timeScale = 1f;
			}
		}
		if (help) {
			foreach (Touch touch in Input.touches) {
				// Any touch held still dismisses the help image.
				if (touch.phase == TouchPhase.Stationary) { //Return back to Main Menu
					help = false;
				}
			}
		}

	  
	}
	void OnGUI () {
		float horScale = 100;
		float verScale = 100;
		// substitute matrix - only scale is altered from standard
		var scale = new Vector3(Screen.width/horScale, Screen.height/verScale, 1);
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		// Time runs normally on each pass unless the exit dialog is open, which stops it again
		// below.
		Time.timeScale = 1f;

		if (escape) {
					GUI.depth =0;
					Time.timeScale = 0.0f;
					GUI.Box(new Rect(0, 0, 100, 100), string.Empty,ButtonSkin.customStyles[11]);
					if (GUI.Button(new Rect(35, 50, 12, 17), string.Empty, ButtonSkin.customStyles[12]))
					{
						Application.Quit();
						escape = false;
					}
					if (GUI.Button(new Rect(55, 50, 12, 17), string.Empty, ButtonSkin.customStyles[13]))
					{
						Time.timeScale = 1f;
						escape = false;
					}

				} else {
				

			if (!help&&menu) {
				GUI.Label(new Rect(0, 0, 60, 100), title);
				if (GUI.Button(new Rect(5, 40, 25, 45), string.Empty,ButtonSkin.customStyles[0]))
				{
					isPlay = true;
					menu = false;


				}
				if (GUI.Button(new Rect(74.4f, 22f, 12f, 20f), string.Empty, ButtonSkin.customStyles[1]))
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");	
				}
				if (GUI.Button(new Rect(66, 5, 12, 20), string.Empty,ButtonSkin.customStyles[2]))
				{
					help = true;
				}
				// Flips the preference between 0 and 1, swaps the icon and saves at once. Update
				// then pauses or resumes audio from it.
				if (GUI.Button(new Rect(83, 5, 12, 20), string.Empty, ButtonSkin.customStyles[3]))
				{
					if (PlayerPrefs.GetInt("sound", 0)==0)
					{
						ButtonSkin.customStyles[3].normal.background = soundOn;
						PlayerPrefs.SetInt("sound", 1);
						PlayerPrefs.Save();
					}else{
						ButtonSkin.customStyles[3].normal.background = soundOff;
						PlayerPrefs.SetInt("sound", 0);
						PlayerPrefs.Save();
					}
				}
			}
			}
			// Once play is pressed the menu is hidden, and the level load is requested on each GUI
			// pass.
			if (isPlay) {
				Application.LoadLevel(1);
				
			}

			if (help) {
				GUI.DrawTexture(new Rect(0, 0, 100, 100), helpDialogue);
			}

			if (Application.isLoadingLevel) {
					Loading();
				}

			
		  	
			GUI.matrix = svMat; // restore matrix
	}

	void Loading(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();		
	}
	
}
