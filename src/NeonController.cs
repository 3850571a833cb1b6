using UnityEngine;

public class NeonController : MonoBehaviour {

	// Power-ups that change the time scale that a resume restores.
	public bool SLOWON;
	public bool REDPOWER;

	// The game mode: Zig, or "Mid" in MODE, else Classic.
	public bool ZigMode;
	public string MODE;

	public float NeoSpeed;
}
