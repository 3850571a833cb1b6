/*
 * Checks what a hit does to each breakable object in the Classic scene: which ones leave their
 * parent, turn dynamic and get an upward push, and which are removed after a few seconds. Each
 * test waits 0.05 s after Load so the scene has started before the hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShatterTests : Play
{
	[Fact]
	public void LaserBeamDetachesAndPushesThePiece()
	{
		Load("Classic");
		Run("wait 0.05");
		GameObject piece = GameObject.Find("Piece");
		Rigidbody2D body = piece.GetComponent<Rigidbody2D>();
		// Recorded before the hit, so the check below shows the push and not gravity alone.
		float falling = body.velocity.y;
		Run("hit Piece LaserBeam");
		Assert.Null(piece.transform.parent);
		Assert.True(body.velocity.y > falling);
		Run("wait 3");
		Assert.Null(GameObject.Find("Piece"));
	}

	[Fact]
	public void NeoRedShattersTheBeam()
	{
		Load("Classic");
		Run("wait 0.05");
		GameObject beam = GameObject.Find("Beam");
		SpriteRenderer sprite = beam.GetComponent<SpriteRenderer>();
		Rigidbody2D body = beam.GetComponent<Rigidbody2D>();
		// Before the hit the beam is hidden, kinematic and tinted like LaserBeam.
		Assert.False(sprite.enabled);
		Assert.True(body.isKinematic);
		Assert.Equal(Program.Rgba(GameObject.Find("LaserBeam").GetComponent<SpriteRenderer>().color), Program.Rgba(sprite.color));

		Run("hit Beam NeoRed");
		Assert.True(sprite.enabled);
		Assert.False(body.isKinematic);
		Assert.True(body.velocity.y > 0);
		// Unlike the parts of BigBeam in the next test, the single beam loses its collider.
		Assert.False(beam.GetComponent<BoxCollider2D>().enabled);
		Assert.Null(beam.transform.parent);
		Run("wait 4");
		Assert.Null(GameObject.Find("Beam"));
	}

	[Fact]
	public void NeoRedShattersEachPartOfTheBigBeam()
	{
		Load("Classic");
		Run("wait 0.05", "hit BigBeam NeoRed");
		Assert.Equal(-46, GameObject.Find("LaserBeam").transform.position.z);
		foreach (Transform part in GameObject.Find("BigBeam").transform) {
			Assert.True(part.GetComponent<SpriteRenderer>().enabled);
			Assert.True(part.GetComponent<BoxCollider2D>().enabled);
			Assert.False(part.GetComponent<Rigidbody2D>().isKinematic);
			Assert.True(part.GetComponent<Rigidbody2D>().velocity.y > 0);
		}
	}

	[Fact]
	public void LaserBeamPushesTheNeoPiecesThatStayTogether()
	{
		Load("Classic");
		Run("wait 0.05");
		Transform neoPieces = GameObject.Find("NeoPieces").transform;
		Rigidbody2D[] bodies = neoPieces.gameObject.GetComponentsInChildren<Rigidbody2D>();
		float[] falling = bodies.Select(b => b.velocity.y).ToArray();
		Run("hit NeoPieces LaserBeam");
		// All three pieces are pushed upward yet stay under NeoPieces.
		Assert.Equal(3, bodies.Length);
		for (int i = 0; i < bodies.Length; i++) {
			Assert.True(bodies[i].velocity.y > falling[i]);
			Assert.Same(neoPieces, bodies[i].transform.parent);
		}
	}
}
