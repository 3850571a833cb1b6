using UnityEngine;

/// <summary>
/// Unity's 2D body has no AddExplosionForce: this one does what the 3D body's does.
/// </summary>
public static class Rigidbody2DExtension {

	// Pushes the body away from the explosion point moved down by upwardsModifier, with the full
	// force at the point falling to none at the radius and beyond.
	public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
	{
		Vector2 position = body.transform.position;
		float distance = (position - (Vector2)explosionPosition).magnitude;
		if (distance >= explosionRadius)
			return;
		Vector2 centre = new Vector2 (explosionPosition.x, explosionPosition.y - upwardsModifier);
		body.AddForce ((position - centre).normalized * explosionForce * (1 - distance / explosionRadius));
	}
}
