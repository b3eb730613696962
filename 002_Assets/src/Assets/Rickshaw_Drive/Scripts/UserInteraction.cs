/*
 * Scores overtakes of traffic vehicles and animates the points earned. Each frame,
 * CheckForCrossing casts a ray out of each side; a TrafficVehicle hit whose z gap to the rickshaw
 * grew past the threshold adds points to scoreValue. When no overtake is flagged, Update floats
 * the pending points up the screen, then DisplayScore banks them with a sound.
 */
using UnityEngine ;

public class UserInteraction : MonoBehaviour
{

		
		public GUIText score ;
		public GUIText bestScore ;
		private RickShawDrive rickshaw ;
		private RaycastHit hit ;
		private Vector3 origin ;

		/// <summary>
		/// Ray length; each scoring hit adds (distance - hit.distance) / 2, e.g. a hit 10 units
		/// away gives (30 - 10) / 2 = 10.
		/// </summary>
		float distance = 30 ;
		float Hfactor = 4.5f ;
		/// <summary>
		/// Starts at 10000 so a first traffic hit scores only for a z gap above 10000.2; both side
		/// rays then share it as the previous gap.
		/// </summary>
		float LastDifference = 10000 ;
		public  float CurrentScore ;

		float AIZValue ;
		float UserZValue ;
		bool isUserOvertaking ; 

		 float CurrentDifference ;
		float TherSholdDifference = 0.2f ;

		bool isOvertake ;
		float scoreValue ;

		public GUIText scoreValueText ;

		public bool isScoreAnimate ;
		float FromPosx ;
		float FromPosy ;

		float ToPosx ;
		float  ToPosy ;

		public  AudioClip ScoreClip ;

	    void Start ()
		{
				rickshaw = gameObject.GetComponent<RickShawDrive> ();

				score.pixelOffset = new Vector2 ((Screen.width / 8), (Screen.height / 1.05f)) ;
				bestScore.pixelOffset = new Vector2 ((Screen.width / 8), (Screen.height / 1.2f)) ;

				scoreValueText.pixelOffset = new Vector2 ((Screen.width / 2), (Screen.height / 2)) ;
				score.text = "Score: " + CurrentScore.ToString ("F0") ;
				scoreValueText.text = " " ;

				// Keeps BestScoreLast at least as high as the stored BestScore.
				if (PlayerPrefs.GetInt ("BestScore", 0) > PlayerPrefs.GetInt ("BestScoreLast", 0)) {
						PlayerPrefs.SetInt ("BestScoreLast", PlayerPrefs.GetInt ("BestScore", 0)) ;
						PlayerPrefs.Save () ;
				}
		}
	
		void Update ()
		{
				DisplayBestScore () ;
				CheckForCrossing () ;
				// Starts the fly-up from screen centre towards near the top, once points are
				// pending and no overtake is flagged.
				if (!isOvertake && scoreValue > 0 && !isScoreAnimate) {
						isScoreAnimate = true ;
						FromPosx = Screen.width / 2 ;
						FromPosy = Screen.height / 2 ;
						ToPosx = Screen.width / 6 ;
						ToPosy = Screen.height / (1.05f) ;


				}

				if (isScoreAnimate) {
						scoreValueText.text = scoreValue.ToString ("F0") ;
						scoreValueText.pixelOffset = new Vector2 (FromPosx, FromPosy) ;
						// Positions are truncated to ints; on a 600-pixel screen the text rises 10
						// pixels a frame from 300 past 571, about 28 frames.
						if ((int)FromPosy > (int)ToPosy) {
								DisplayScore (scoreValue) ;
								scoreValue = 0 ;
								isScoreAnimate = false ;
						}
						FromPosy += 10 ;
				} else {
						scoreValueText.text = " " ;
				}

		}

		void DisplayBestScore ()
		{
				bestScore.text = "Best: " + PlayerPrefs.GetInt ("BestScore", 0) ;
		}

		//Function to check overtake of the traffic vehicles 
	
		void CheckForCrossing ()
		{
				origin = transform.position + transform.right * Hfactor ;

				if (Physics.Raycast (origin, transform.right, out hit, distance)) {

						Debug.DrawLine (origin, hit.point, Color.green) ;
						if (hit.transform.gameObject.tag == "TrafficVehicle") {
								UserZValue = rickshaw.transform.position.z ;
								AIZValue = hit.transform.position.z ;
								CurrentDifference = UserZValue - AIZValue ;
								// Scores only when the rickshaw's lead over the vehicle grew by
								// more than 0.2 since the last check, e.g. from 1.0 to 1.5.
								if (CurrentDifference - LastDifference > TherSholdDifference) {
										scoreValue += (distance - hit.distance) / 2.0f ;
										isOvertake = true ;
								}
								LastDifference = UserZValue - AIZValue ;

						} else {
								isOvertake = false ;
						}
						

				} 

				// Mirror check on the left; unlike the right side, a miss here also clears
				// isOvertake.
				origin = transform.position - transform.right * Hfactor ;

				if (Physics.Raycast (origin, -transform.right, out hit, distance)) {
			
						Debug.DrawLine (origin, hit.point, Color.green) ;
						if (hit.transform.gameObject.tag == "TrafficVehicle") {
								UserZValue = rickshaw.transform.position.z ;
								AIZValue = hit.transform.position.z ;
								CurrentDifference = UserZValue - AIZValue ;
								if (CurrentDifference - LastDifference > TherSholdDifference) {
										scoreValue += (distance - hit.distance) / 2.0f ;
										isOvertake = true ;
								}
								LastDifference = UserZValue - AIZValue ;
				
						} else {
								isOvertake = false ;
						}

				}else {
						isOvertake = false ;
				}


		}

		//function to display the score

		void DisplayScore (float scoreValue)
		{
				audio.PlayOneShot (ScoreClip) ;
				CurrentScore += scoreValue ;
				score.text = "Score: " + CurrentScore.ToString ("F0") ;

		}
}
