/*
 * Bursts all child bodies when a trigger tagged LaserBeam enters, each from its own random point
 * within 1 unit of this object, which is destroyed once below y = -10.
 */
using UnityEngine;

public class ShatterNeo : MonoBehaviour
{
	public Rigidbody2D[] rb;

	public float radius = 10.0f;
	public float power = 20.0f;
	// Start is called before the first frame update
	void Start()
	{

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

		// Bodies are collected on each shatter call, including one on this object itself.
		rb = this.gameObject.GetComponentsInChildren<Rigidbody2D>();
		foreach (Rigidbody2D r in rb)
		{

			Vector3 expos = this.transform.position;
			Vector3 rand = new Vector3(Random.Range(expos.x - 1f, expos.x + 1f), Random.Range(expos.y - 1f, expos.y + 1f), 0f);

			r.AddExplosionForce(power, rand, radius, 15f);
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "LaserBeam")
		{
			shatr();
		}
	}

}
