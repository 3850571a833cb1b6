// The game's scenes, built in code with what the engine's scenes would hold. Objects are named
// after the fields that point at them, so one reflective pass wires every field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static readonly string[] Names = { "Classic", "Zig", "Mid", "shop", "menu", "HowTo" };

	public static void Build(string scene)
	{
		if (scene == "shop") {
			Make("Shop", null, typeof(ShopManager));
			Make("AM", null, typeof(AdManager));
			Make("FADE", null, typeof(sceneFader), typeof(Image));
		} else if (scene == "Classic" || scene == "Zig" || scene == "Mid") {
			BuildGame(scene);
		}
		foreach (MonoBehaviour behaviour in Everything().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
			foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (field.GetValue(behaviour) == null)
					field.SetValue(behaviour, Resolve(field.FieldType, field.Name, behaviour));
	}

	static void BuildGame(string scene)
	{
		Make("UI", null, typeof(UIManager));
		Make("Speed", null, typeof(SpeedControl));
		GameObject neo = Make("Neo", null, typeof(NeonController), typeof(SpriteRenderer));
		neo.tag = "Neon";
		Make("G1", neo.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		Make("G2", neo.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		NeonController neon = neo.GetComponent<NeonController>();
		neon.ZigMode = scene == "Zig";
		if (scene == "Mid")
			neon.MODE = "Mid";
		Make("LBS", null, typeof(LBSpawner));
		Make("HS", null, typeof(HSpawner));
		Make("PUS", null, typeof(PUSpawner));
		Make("BGM", null, typeof(BackGroundMove));
		Make("AML", null, typeof(AdManagerLevel));
		Make("FADE", null, typeof(sceneFader), typeof(Image));

		Transform beams = Make("Beams", null).transform;
		GameObject laser = Make("LaserBeam", beams, typeof(SpriteRenderer));
		laser.tag = "LaserBeam";
		laser.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, 1);
		Transform bigBeam = Make("BigBeam", beams, typeof(ShatterBigBeam)).transform;
		for (int i = 1; i <= 3; i++) {
			GameObject part = Make("BigBeam" + i, bigBeam, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D));
			part.GetComponent<Rigidbody2D>().isKinematic = true;
			part.GetComponent<SpriteRenderer>().enabled = false;
			part.GetComponent<BoxCollider2D>().enabled = false;
		}
		Make("Beam", beams, typeof(ShatterBeam), typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
		Make("Piece", beams, typeof(Shatter), typeof(Rigidbody2D));
		Transform neoPieces = Make("NeoPieces", null, typeof(ShatterNeo)).transform;
		for (int i = 1; i <= 3; i++)
			Make("NeoPiece" + i, neoPieces, typeof(Rigidbody2D));
	}

	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		foreach (Type type in components)
			made.AddComponent(type);
		// Images start clear: blank placeholders, and the fader must not cover the scene.
		Image image = made.GetComponent<Image>();
		if (image != null)
			image.color = new Color(0, 0, 0, 0);
		return made;
	}

	static IEnumerable<GameObject> Everything()
	{
		return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
	}

	// A GameObject field takes the object of its name, else a new one; a component field the
	// component on the object of its name, else on its own object or children, else the scene's
	// script of that type, else a new object of its name; a Sprite a new one; an array six entries.
	static object Resolve(Type type, string name, MonoBehaviour owner)
	{
		if (type.IsArray) {
			Array entries = Array.CreateInstance(type.GetElementType(), 6);
			for (int i = 0; i < entries.Length; i++)
				entries.SetValue(Resolve(type.GetElementType(), name + i, owner), i);
			return entries;
		}
		GameObject named = GameObject.Find(name);
		if (type == typeof(GameObject))
			return named ?? new GameObject(name);
		if (type == typeof(Sprite))
			return new Sprite { name = name };
		if (!typeof(Component).IsAssignableFrom(type))
			return null;
		if (named != null)
			return named.GetComponent(type) ?? named.AddComponent(type);
		Component near = owner.gameObject.GetComponentsInChildren(type).FirstOrDefault();
		if (near == null && typeof(MonoBehaviour).IsAssignableFrom(type))
			near = Everything().Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
		return near ?? Make(name, null, type).GetComponent(type);
	}
}
