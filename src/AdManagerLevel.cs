using UnityEngine;

public class AdManagerLevel : MonoBehaviour {

	// Game overs counted in this scene.
	public int AdCount;
}
