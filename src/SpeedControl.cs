/*
 * Raises game difficulty in steps by writing speeds and spawn intervals into the player, the
 * background and three spawners. Awake sets the level 1 values. SpeedControlFunc then waits a
 * random time, applies the table row for SpeedLevel, moves to the next level, reduces BlinkSpeed
 * and starts itself again. Update rerolls the wait time every frame within the current minimum and
 * maximum, which some levels widen.
 */
using UnityEngine;
using System.Collections;

public class SpeedControl : MonoBehaviour {

	//This script will mainly handle the speed control of the game

	//Player
	public NeonController Neo ; 

	//Backgroung animation speed
	public BackGroundMove BGM;

	//Spawners
	public LBSpawner LBS;
	public HSpawner HS;
	public PUSpawner PUS;

	public float OveralSpeed = 5;
	public int SpeedLevel = 1;

	/// <summary>
	/// This value is recomputed every frame in Update, and each wait uses whatever value it holds
	/// when the wait starts.
	/// </summary>
	private float RandSpeedlvlTime;

	private float minSpeedlvlTime = 10;
	private float maxSpeedlvlTime = 20;

	//blinking speed
	public float BlinkSpeed = 0.5f;

	//this function will run before the player enters this scene, so we want to make sure
	//the player always start at low speed
	public void Awake()
	{
		// The level 1 values are applied here so play begins slow before the first level step
		// runs. The 6 to 8 second range replaces the field defaults of 10 to 20.
		PUS.speed = 3.35f;
		Neo.NeoSpeed = 4 ;
		BGM.speed = 0.5f ;
		LBS.speed = 5 ;
		HS.speed = 5;
		OveralSpeed = 5;
		minSpeedlvlTime = 6;
		maxSpeedlvlTime = 8;
	}

	// Use this for initialization
	void Start () {
			
		StartCoroutine (SpeedControlFunc());
	}

	// Update is called once per frame
	void Update () {

			//timer for the next speed level, it randomzies min and max level times
			RandSpeedlvlTime = Random.Range (minSpeedlvlTime, maxSpeedlvlTime);
	}
		
	IEnumerator SpeedControlFunc()
	{
		// The first wait comes before the level 1 row is applied, and that row repeats what Awake
		// already set.
		yield return new WaitForSeconds (RandSpeedlvlTime);

		// Up to level 10, the obstacle, hazard and overall speeds rise by 0.8 per level, from 5 to
		// 12.2. After that the steps are smaller, reaching 14.8 at level 15.
		switch (SpeedLevel) {
		case 1:
			PUS.speed = 3.35f;

			Neo.NeoSpeed = 4 ;

			BGM.speed = 0.5f;

			LBS.speed = 5;
			// The spawn wait range narrows as the levels rise, from 0.78 to 0.97 at level 1 down
			// to 0.4 to 0.49 at level 15.
			LBS.spawnMostWait = 0.97f;
			LBS.spawnLeastWait = 0.78f;
			HS.speed = 5;
			OveralSpeed = 5;
			break;
		case 2:
			PUS.speed = 3.886f;

			Neo.NeoSpeed = 4.64f;

			BGM.speed = 0.58f;

			LBS.speed = 5.8f;
			LBS.spawnMostWait = 0.94f;
			LBS.spawnLeastWait = 0.76f;
			HS.speed = 5.8f;
			OveralSpeed = 5.8f;
			break;
		case 3:
			PUS.speed = 4.422f;
			
			Neo.NeoSpeed = 5.28f;

			BGM.speed = 0.66f;

			LBS.speed = 6.6f;
			LBS.spawnMostWait = 0.91f;
			LBS.spawnLeastWait = 0.74f;
			HS.speed = 6.6f;
			OveralSpeed = 6.6f;
			break;
		case 4:
			
			PUS.speed = 4.958f;
			
			Neo.NeoSpeed = 5.92f;

			BGM.speed = 0.74f;

			LBS.speed = 7.4f;
			LBS.spawnMostWait = 0.88f;
			LBS.spawnLeastWait = 0.72f;
			HS.speed = 7.4f;
			OveralSpeed = 7.4f;
			break;
		case 5:
			
			PUS.speed = 5.494f;
			
			Neo.NeoSpeed = 6.56f;

			BGM.speed = 0.82f;

			LBS.speed = 8.2f;
			LBS.spawnMostWait = 0.85f;
			LBS.spawnLeastWait = 0.7f;
			HS.speed = 8.2f;
			OveralSpeed = 8.2f;
			break;
		case 6:
			
			PUS.speed = 6.03f;
			
			Neo.NeoSpeed = 7.2f;

			BGM.speed = 0.9f;

			LBS.speed = 9;
			LBS.spawnMostWait = 0.82f;
			LBS.spawnLeastWait = 0.68f;
			HS.speed = 9;
			OveralSpeed = 9;
			break;
		case 7:
			
			PUS.speed = 6.566f;
			
			Neo.NeoSpeed = 7.84f;

			BGM.speed = 0.98f;

			LBS.speed = 9.8f;
			LBS.spawnMostWait = 0.79f;
			LBS.spawnLeastWait = 0.66f;
			HS.speed = 9.8f;
			OveralSpeed = 9.8f;
			// From level 7 on, levels last longer, with 20 to 35 seconds between steps, and level
			// 10 extends this to 30 to 45.
			minSpeedlvlTime = 20;
			maxSpeedlvlTime = 35;
			break;
		case 8:
			
			PUS.speed = 7.102f;
			
			Neo.NeoSpeed = 8.48f;

			BGM.speed = 1.06f;

			LBS.speed = 10.6f;
			LBS.spawnMostWait = 0.76f;
			LBS.spawnLeastWait = 0.64f;
			HS.speed = 10.6f;
			OveralSpeed = 10.6f;
			break;
		case 9:
			
			PUS.speed = 7.638f;
			
			Neo.NeoSpeed = 9.12f;

			BGM.speed = 1.14f;

			LBS.speed = 11.4f;
			LBS.spawnMostWait = 0.73f;
			LBS.spawnLeastWait = 0.62f;
			HS.speed = 11.4f;
			OveralSpeed = 11.4f;
			break;
		case 10:
			
			PUS.speed = 8.174f;
			
			Neo.NeoSpeed = 9.76f;

			BGM.speed = 1.22f;

			LBS.speed = 12.2f;
			LBS.spawnMostWait = 0.64f;
			LBS.spawnLeastWait = 0.575f;
			HS.speed = 12.2f;
			OveralSpeed = 12.2f;
			minSpeedlvlTime = 30;
			maxSpeedlvlTime = 45;
			break;
		case 11:
			
			PUS.speed = 8.41f;
			
			Neo.NeoSpeed = 10.1f;

			BGM.speed = 1.25f;

			LBS.speed = 12.5f;
			LBS.spawnMostWait = 0.61f;
			LBS.spawnLeastWait = 0.5f;
			HS.speed = 12.5f;
			OveralSpeed = 12.5f;
			break;
		case 12:
			
			PUS.speed = 8.746f;
			
			Neo.NeoSpeed = 10.54f;

			BGM.speed = 1.3f;

			LBS.speed = 13;
			LBS.spawnMostWait = 0.58f;
			LBS.spawnLeastWait = 0.475f;
			HS.speed = 13;
			OveralSpeed = 13;
			break;
		case 13:
			
			PUS.speed = 9.082f;
			
			Neo.NeoSpeed = 10.78f;

			BGM.speed = 1.36f;

			LBS.speed = 13.6f;
			LBS.spawnMostWait = 0.55f;
			LBS.spawnLeastWait = 0.45f;
			HS.speed = 13.6f;
			OveralSpeed = 13.6f;
			break;
		case 14:
			
			PUS.speed = 9.818f;
			
			Neo.NeoSpeed = 11.12f;

			BGM.speed = 1.42f;

			LBS.speed = 14.2f;
			LBS.spawnMostWait = 0.52f;
			LBS.spawnLeastWait = 0.425f;
			HS.speed = 14.2f;
			OveralSpeed = 14.2f;
			break;
		case 15:
			
			PUS.speed = 10.4f;
			
			Neo.NeoSpeed = 11.4f;

			BGM.speed = 1.48f;

			LBS.speed = 14.8f;
			LBS.spawnMostWait = 0.49f;
			LBS.spawnLeastWait = 0.4f;
			HS.speed = 14.8f;
			OveralSpeed = 14.8f;
			break;
		}

		// Levels 1 to 15 are each applied once. After level 15 the counter reaches 16, the check
		// below no longer starts another coroutine, and the level 15 values remain.
		SpeedLevel += 1;
		
		//blinking speed
		if (BlinkSpeed > 0.1)
		{
			// Starting from 0.5, each of the 15 steps lowers this value by 0.025, because it is
			// still above 0.1 before each one. It ends near 0.125.
			BlinkSpeed -= 0.025f;
		}

		//Here the while keeps speeding up till it reaches 16 speed level
		if (SpeedLevel < 16)
			StartCoroutine (SpeedControlFunc());
	}
		
}
