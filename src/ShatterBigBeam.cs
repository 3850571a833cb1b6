/*
 * Shatters a group of child pieces at once: on a Neon trigger above time scale 1.8 or a NeoRed
 * trigger, it moves a sibling named LaserBeam to z = -46, then enables every child's renderer and
 * collider and blasts each body.
 */
using UnityEngine;

public class ShatterBigBeam : MonoBehaviour
{
	public Rigidbody2D[] rb;
	public SpriteRenderer[] sp;
	public BoxCollider2D[] bc;
	public Transform[] t;
	public float radius = 150f;
	public float power = 300f;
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
		
		// Children are gathered only at shatter time; GetComponentsInChildren also returns this
		// object's own components.
		t = this.gameObject.GetComponentsInChildren<Transform>();
		bc = this.gameObject.GetComponentsInChildren<BoxCollider2D>();
		rb = this.gameObject.GetComponentsInChildren<Rigidbody2D>();
		sp = this.gameObject.GetComponentsInChildren<SpriteRenderer>();

		foreach (SpriteRenderer s in sp)
		{
			s.enabled = true;
		}

		foreach(BoxCollider2D b in bc)
		{
			b.enabled = true;
		}

		foreach (Rigidbody2D r in rb)
		{
			r.transform.Rotate(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10));
			
			r.isKinematic = false;

			Vector3 expos = this.transform.position;
			// The blast point lies within 1 unit of this object's x and 4 to 8 units above its y.
			Vector3 rand = new Vector3(Random.Range(expos.x - 1f, expos.x + 1f), Random.Range(expos.y + 4f, expos.y + 8f), 0);

			r.AddExplosionForce(power,rand, radius, 50f);
		}

		
		
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if ((coll.gameObject.tag == "Neon" && Time.timeScale > 1.8f) || coll.gameObject.tag == "NeoRed")
		{
			// Needs a parent; only the parent's direct children are checked.
			foreach (Transform sibling in transform.parent)
			{
				if (sibling.name == "LaserBeam")
				{
					Debug.Log("Found sibling " + sibling.name);

					sibling.position = new Vector3(sibling.position.x, sibling.position.y, -46);
			    }
			}
			shatr();

		}
	}

}
