/*
 * Drives the player rickshaw each frame from the arrow keys in the editor, or from touches and
 * device tilt elsewhere. Update reads brake and boost input, which sets the top speed and
 * CurrentSpeed. Steering is then scaled by that speed, and the object is moved, with brake light,
 * volume and smoke tracking the same state. Play stops while the sibling GUIControl reports pause
 * or game over. Any collision zeroes the speed, spawns sparks and sets game over one second later.
 */
using UnityEngine;
using System.Collections;

public class RickShawDrive : MonoBehaviour 
{
	private float InitialSpeed;
	[HideInInspector]
	public float CurrentSpeed;
	[HideInInspector]
	public float MaxSpeedBoost = 2.5f;
	[HideInInspector]
	public float MaxSpeedNotBoost = 1.0f;
	private float TopSpeed;
	public GameObject BackLight;
	public Material Brake;
	public Material NotBrake;
	public GUITexture BoostTexture;
	public GUITexture BrakeTexture;
	public ParticleSystem Smoke;
	public AudioClip CollisionClip;
	public GameObject Spark;
	
	private float MaxReverseSpeed;
	/// <summary>
	/// Braking drives CurrentSpeed down toward -MaxReverseSpeed. This script never assigns the
	/// field, so it keeps the float default of zero, and braking stops at zero speed.
	/// </summary>
	private bool isBrake;
	private bool isBoost;
	private float Steer;
	private GUIControl guiControl;
	
	private	void Start () 
	{
		CurrentSpeed = InitialSpeed;
		// Boost zone: the right fifth of the screen, bottom half. For example, on 1280x720 it
		// starts at x 1024 and is 256 wide and 360 high.
		BoostTexture.pixelInset = new Rect(Screen.width / 1.25f, 0, Screen.width / 5, Screen.height /2 );
		// Brake zone: full height, left width/1.3 of the screen (about 985 of 1280 pixels). It
		// ends before the boost zone begins, so a touch cannot hit both.
		BrakeTexture.pixelInset = new Rect(0, 0, Screen.width / 1.3f, Screen.height );
		guiControl = gameObject.GetComponent<GUIControl>();
	}
	private	void Update ()
	{
		// Pausing or ending the game freezes all movement, input and effects, because nothing
		// below runs.
		if(guiControl.isPause || guiControl.isGameOver)
			return;
		
		// SpeedControl runs before SteerInput and AccelerateRickshaw, so steering and movement use
		// this frame's speed.
		SpeedControl();
		SteerInput();
		AccelerateRickshaw();
		BrakingEffect();
		SoundEffect();
		
		if( isBoost )
			Smoke.enableEmission = true;
		else
			Smoke.enableEmission = false;
	}
	private void SpeedControl()
	{
		if(Application.isEditor)
		{
			if (Input.GetKey(KeyCode.DownArrow))
			{
				isBrake = true;
			}
			else
			{
				isBrake = false;
			}   
			if (Input.GetKey(KeyCode.UpArrow))
			{
				isBoost = true;
			}
			else
			{
				isBoost = false;
			}  
		}
		else
		{	
			// A flag is set only while a touch rests motionless over its texture. It is cleared
			// only when a touch ends over that same texture, so lifting elsewhere leaves the flag
			// set.
			foreach(Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Stationary)
				{
				    if (BrakeTexture.HitTest(touch.position))
					{
						isBrake = true;
					}
					if (BoostTexture.HitTest(touch.position))
					{
						isBoost = true;
					}
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (BrakeTexture.HitTest(touch.position))
					{
						isBrake = false;
					}
					if (BoostTexture.HitTest(touch.position))
					{
						isBoost = false;
					}
				}
			}
		}
		// Top speed: 2.5 while boosting. Otherwise it is 1.0 when below that, or the current speed
		// itself when above it.
		if(isBoost)
		{
			TopSpeed = MaxSpeedBoost;
		}
		else
		{
			if(CurrentSpeed < MaxSpeedNotBoost)
			{
				TopSpeed = MaxSpeedNotBoost;
			}
			else
			{
				// Holding TopSpeed at CurrentSpeed keeps speed from falling when boost is
				// released. For example, release at 2.0 and speed stays at 2.0.
				TopSpeed = CurrentSpeed;
			}	
		}
		if(isBrake)
		{
			if (CurrentSpeed > -MaxReverseSpeed)
			{
				// Braking removes one unit of speed per second.
				CurrentSpeed -= Time.deltaTime;
			}
			else
			{
				CurrentSpeed = -MaxReverseSpeed;
			}
		}
		else
		{
			if (CurrentSpeed < TopSpeed)
			{
				// Speed rises one unit every three seconds: about 3 s from 0 to 1.0, and 7.5 s
				// from 0 to 2.5 with boost.
				CurrentSpeed += Time.deltaTime /3.0f;
			}
			else
			{
				CurrentSpeed = TopSpeed;
			}
		}
	}
	private void SteerInput()
	{
		// Zeroing the local rotation every frame keeps the rickshaw facing straight down its own
		// axes, whatever physics did to it.
		transform.localEulerAngles = new Vector3(0, 0, 0);
		
		if(Application.isEditor)
		{
			// Steering is scaled by speed/2.5 × 60. Full input at speed 2.5 gives 60 units per
			// second sideways; at speed 1.0 it gives 24; at rest it gives none.
			Steer = Input.GetAxis("Horizontal") * CurrentSpeed / MaxSpeedBoost * 60.0f;
		}
		else
		{
			// Tilt below 0.01 is treated as no input, and Steer keeps its previous value rather
			// than being reset.
			if(Mathf.Abs(Input.acceleration.x) > 0.01f )
			{
				Steer = Input.acceleration.x * CurrentSpeed / MaxSpeedBoost * 60.0f;
			}
		}
	}
	private void AccelerateRickshaw()
	{
		// Sideways motion is scaled by frame time, but forward motion moves CurrentSpeed units
		// every frame.
		transform.Translate(Steer * Time.deltaTime , 0, CurrentSpeed);
	}
	private void BrakingEffect()
	{
		if (isBrake)
		{
			BackLight.renderer.material = Brake;
		}
		else
		{
			BackLight.renderer.material = NotBrake;
		}
	}
	private void SoundEffect()
	{
		// Volume runs from 0.2 at rest to 1.0 at speed 2.5. For example, speed 1.0 gives 0.52.
		audio.volume = 0.2f + CurrentSpeed / MaxSpeedBoost * 0.8f;
	}
	private void OnGUI()
	{
		float svWidth = 100.0f;
		float svHeight = 100.0f;
		Matrix4x4 oldMatrix = GUI.matrix;
		Vector3 scale = new Vector3(Screen.width / svWidth, Screen.height / svHeight, 1.0f);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.matrix = oldMatrix;
	}
	void OnCollisionEnter (Collision other) 
	{
		audio.PlayOneShot(CollisionClip);
		CurrentSpeed  = 0.0f;
		// Sparks spawn at every contact point, one instance per contact.
		if ((other.transform != transform) && (other.contacts.Length > 0))
		{
			for (int i = 0; i < other.contacts.Length; i++) 
			{
				Instantiate(Spark,other.contacts[i].point,Quaternion.identity);
			}
		}
		// Each collision starts its own coroutine, so game over is set one second after each hit.
		StartCoroutine(GameOverWait());
	}
	IEnumerator GameOverWait()
	{
		yield return new WaitForSeconds(1.0f);
		guiControl.isGameOver = true;
	}
}
