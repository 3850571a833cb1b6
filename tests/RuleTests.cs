using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void ExplosionPushesAwayAndUpInsideTheRadiusOnly()
	{
		Rigidbody2D near = new GameObject("near").AddComponent<Rigidbody2D>();
		Rigidbody2D far = new GameObject("far").AddComponent<Rigidbody2D>();
		far.transform.position = new Vector3(20, 0, 0);

		near.AddExplosionForce(100, new Vector3(-1, 0, 0), 10, 5);
		far.AddExplosionForce(100, new Vector3(-1, 0, 0), 10, 5);

		Assert.True(near.velocity.x > 0 && near.velocity.y > near.velocity.x);
		// 100 at the point, 90 at 1 unit of a 10 unit radius, over one 0.02 s step.
		Assert.Equal(1.8f, near.velocity.magnitude, 3);
		Assert.Equal(0f, far.velocity.magnitude);
	}
}
