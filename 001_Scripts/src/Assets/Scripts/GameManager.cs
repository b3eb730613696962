using UnityEngine;

// The state of the parking game that the dialogs follow
public class GameManager : MonoBehaviour 
{
	public static bool GAME_OVER 	= false;	// Show the Game Over Dialog
	public static bool GAME_PAUSED 	= false;	// Show the Pause Dialog
	public static bool GAME_QUIT 	= false;	// Show the Quit Dialog

	// Called when a Level Starts: not over, not paused, no quit dialog
	public static void ResetData()
	{
		GAME_OVER 	= false;
		GAME_PAUSED = false;
		GAME_QUIT 	= false;
	}
}
