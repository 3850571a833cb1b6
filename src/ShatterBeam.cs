/*
 * Keeps a beam piece hidden and kinematic until a Neon trigger while time scale exceeds 1.8, or
 * any NeoRed trigger, shatters it; the piece then shows, tilts and is blasted away, and is
 * destroyed below y = -10.
 */
using UnityEngine;

public class ShatterBeam : MonoBehaviour
{
	public SpriteRenderer sr;

	public float radius = 150f;
	public float power = 300f;
	void Start()
	{
		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.enabled = false;

		// Copies the color of the object tagged LaserBeam, so one must exist when Start runs.
		GameObject lbobj = GameObject.FindWithTag("LaserBeam");
		SpriteRenderer lbsr = lbobj.GetComponent<SpriteRenderer> ();
		sr.color = lbsr.color;
		gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
	}

	// Update is called once per frame
	void Update()
	{
		if (this.transform.position.y < -10)
		{
			Destroy(this.gameObject);
		}
	}

	public void shatr()
	{
		this.gameObject.transform.parent = null;
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<Rigidbody2D>().isKinematic = false;

		Vector3 expos = this.transform.position;
		// Only x is randomized, within 3 units; the blast point sits at y = 0.
		Vector3 rand = new Vector3(Random.Range(expos.x - 3f, expos.x + 3f), 0, 0);


		gameObject.transform.Rotate(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10));
		gameObject.GetComponent<Rigidbody2D>().AddExplosionForce(power, rand, radius, 50f);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if ((coll.gameObject.tag == "Neon" && Time.timeScale > 1.8f) || coll.gameObject.tag == "NeoRed")
		{
			shatr();
			// Turning the collider off stops later triggers from shattering it again.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

}
