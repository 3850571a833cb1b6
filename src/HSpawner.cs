using UnityEngine;

public class HSpawner : MonoBehaviour {

	/// <summary>
	/// Public so the start's set and get commands reach it.
	/// </summary>
	public float speed;
}
