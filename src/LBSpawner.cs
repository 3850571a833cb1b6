using UnityEngine;

public class LBSpawner : MonoBehaviour {

	public float speed;

	// The wait between two laser beams is picked between these two.
	public float spawnMostWait;
	public float spawnLeastWait;
}
