/*
 * Streams an endless road of 320-unit terrain segments along z as this object moves forward. Start
 * lays five segments end to end. Update works out which segment the object is in, and once it is
 * 50 units into a new segment, it destroys the segment behind and spawns a random pattern three
 * segments beyond the front. Segment n is always stored in slot n % 5, so the five slots are
 * reused in a ring. Updates stop while the sibling GUIControl reports pause or game over.
 */
using UnityEngine;

public class TerrainController : MonoBehaviour {
	
		public GameObject[] TerrainPattern = new GameObject[3];
		private Vector3 TrackGrassPosition;
		private float TerrainZWidth = 320.0f;
		private float CurrentTerrain;
		private float FrontTerrain = 1.0f;
		private Vector3 InitialPosition;
		private Object[] TerrainArray = new Object[5]; 
		private int DestroyIndex;
		private	float DestroyPoint;
		private bool isDestroy;
		private GUIControl guiControl;

		void Start () 
		{	
			guiControl = gameObject.GetComponent<GUIControl>();
			InitialPosition = transform.position;
			
			CurrentTerrain = 0.0f;
			FrontTerrain = 1.0f;
			
			// Each offset is added to the pattern prefab's own position, so each pattern keeps its
			// authored x and y. The initial sequence is patterns 0, 1, 2, 0, 2 at z offsets 0 to
			// 1280.
			TerrainArray[0] = Instantiate (TerrainPattern[0], TerrainPattern[0].transform.position + new Vector3 (0, 0, TerrainZWidth * 0.0f), Quaternion.identity);
			TerrainArray[1] = Instantiate (TerrainPattern[1], TerrainPattern[1].transform.position + new Vector3 (0, 0, TerrainZWidth * 1.0f), Quaternion.identity);
			TerrainArray[2] = Instantiate (TerrainPattern[2], TerrainPattern[2].transform.position + new Vector3 (0, 0, TerrainZWidth * 2.0f), Quaternion.identity);
			TerrainArray[3] = Instantiate (TerrainPattern[0], TerrainPattern[0].transform.position + new Vector3 (0, 0, TerrainZWidth * 3.0f), Quaternion.identity);
			TerrainArray[4] = Instantiate (TerrainPattern[2], TerrainPattern[2].transform.position + new Vector3 (0, 0, TerrainZWidth * 4.0f), Quaternion.identity);
		}
		
		void Update () 
		{
			if(guiControl.isPause || guiControl.isGameOver)
				return;
			
			// Converts z to segment units, e.g. z 700 / 320 = 2.19, which is inside segment 2.
			CurrentTerrain = (transform.position.z / TerrainZWidth);
			if ((int)CurrentTerrain == (int)FrontTerrain)
			{
				DestroyPoint = transform.position.z;
				// On entering segment k, the segment behind it, k-1, is marked for removal. For
				// example, at z 320 slot 0 is chosen and FrontTerrain becomes 2.
				DestroyIndex = ((int)(CurrentTerrain - 1.0f) % 5);
				FrontTerrain +=1.0f;
				isDestroy = true; 
			}
			// The 50-unit delay keeps the old segment in place until the object is well past its
			// end.
			if((transform.position.z - DestroyPoint) > 50.0f && isDestroy )
			{
 				DestroyTerrain(DestroyIndex);
				int TerrainIndex = Random.Range (0, 3);
				// The new segment goes at (FrontTerrain + 3) × 320. After entering segment 1 that
				// is 5 × 320 = 1600, which is segment 5, stored in slot 0.
				TrackGrassPosition = TerrainPattern[TerrainIndex].transform.position + new Vector3 (0, 0, (FrontTerrain + 3.0f) * TerrainZWidth);
				TerrainArray[DestroyIndex] =  Instantiate (TerrainPattern[TerrainIndex], TrackGrassPosition, Quaternion.identity); 
				isDestroy = false; 
			}
		}
		void  DestroyTerrain( int terrain)
		{
			Destroy(TerrainArray[terrain]);
		}
}
