using UnityEngine;

public class Level_Control : MonoBehaviour 
{
	public static int Levelno;	// The Parking Zone reached, from its Name
}
