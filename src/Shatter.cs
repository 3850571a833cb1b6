/*
 * Breaks a piece loose when a trigger tagged LaserBeam touches it: the piece leaves its parent,
 * gets an explosion force from a random nearby point, and is destroyed once below y = -10.
 */
using UnityEngine;

public class Shatter : MonoBehaviour
{
	public Rigidbody2D rb;

	public float radius = 10.0f;
	public float power = 20.0f;
    // Start is called before the first frame update
    void Start()
    {
		rb = this.gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
		if(this.transform.position.y < -10)
		{
			Destroy (this.gameObject);
		}
    }

	public void shatr()
	{
		this.gameObject.transform.parent = null;
		Vector3 expos = this.transform.position;
		Vector3 rand = new Vector3 (Random.Range (expos.x - 2f, expos.x + 2f), Random.Range (expos.y - 2f, expos.y + 2f), 0f);
		// Force is drawn from power-5 to power+20, so with the default 20 it lies between 15 and
		// 40.
		rb.AddExplosionForce (Random.Range (power - 5f, power + 20f), rand, radius, 15.0f);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "LaserBeam") {
			shatr ();
		}
	}

}
