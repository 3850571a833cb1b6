// The start: the host's part and no more. It activates Play Games, registers the scenes with the
// engine stand-in, loads the menu, then runs one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Set by Application.Quit, so the loop stops after a command that quits.
		bool quit = false;
		Application.quitting += () => quit = true;
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		PlayGamesPlatform.Activate();
		// Set before the first frame, which calls the builder for a pending scene.
		PlayerLoop.sceneBuilder = Scenes.Build;
		Run("load menu");
	}

	public static void Run(string line)
	{
		// A blank line gives no words and does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault()) {
			case null:
				break;
			// An unknown scene falls to the usage text; a missing name reads as a missing word.
			case "load" when Scenes.Names.Contains(words[1]):
				SceneManager.LoadScene(words[1]);
				PlayerLoop.Frame();
				break;
			case "wait":
				// Seconds become whole frames of 1/60 s: 0.05 gives 3 frames, 1.1 gives 66; zero
				// or less runs none.
				for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / PlayerLoop.FrameTime); i > 0; i--)
					PlayerLoop.Frame();
				break;
			case "key":
				PlayerLoop.Frame(words[1]);
				break;
			case "tap":
				// Trailing words go as int arguments: tap UI SetHighscore 47 calls
				// SetHighscore(47).
				Tap(words[1], words[2], words.Skip(3).Select(int.Parse).Cast<object>().ToArray());
				break;
			case "set":
				(MonoBehaviour owner, FieldInfo field) = Field(words[1], words[2]);
				// Text is converted to the field's type: true for a bool, 47 for an int.
				field.SetValue(owner, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "get":
				(owner, field) = Field(words[1], words[2]);
				object value = field.GetValue(owner);
				Console.WriteLine(words[1] + "." + words[2] + " = " + (value is UnityEngine.Object o ? o.name : value));
				break;
			case "hit":
				// Destroy only queues the tagged object, which stays until the end of the next
				// frame.
				GameObject target = Find(words[1]), other = new GameObject(words[2]) { tag = words[2] };
				PlayerLoop.Trigger(target, other.AddComponent<BoxCollider2D>());
				UnityEngine.Object.Destroy(other);
				break;
			case "pause":
				PlayerLoop.ApplicationPause(true);
				PlayerLoop.ApplicationPause(false);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("cannot read '" + line + "': commands are load SCENE, wait SECONDS, key KEY, tap OBJECT METHOD [INT], set OBJECT FIELD VALUE, get OBJECT FIELD, hit OBJECT TAG, pause, show; scenes are " + string.Join(", ", Scenes.Names));
				break;
			}
		} catch (Exception e) {
			// Invoke wraps a script's exception, so the inner message is the one shown.
			Console.WriteLine("cannot run '" + line + "': " + (e is IndexOutOfRangeException ? "a word is missing" : (e.InnerException ?? e).Message));
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	// A button's onClick, or a script's public call, on the object's behaviours.
	static void Tap(string name, string method, object[] arguments)
	{
		foreach (MonoBehaviour behaviour in Find(name).GetComponents<MonoBehaviour>()) {
			// Inherited methods are left out; the first behaviour declaring the name wins, and an
			// overloaded name throws.
			MethodInfo call = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (call != null) {
				call.Invoke(behaviour, arguments);
				return;
			}
		}
		throw new ArgumentException(name + " has no public call " + method);
	}

	static (MonoBehaviour, FieldInfo) Field(string name, string field)
	{
		foreach (MonoBehaviour behaviour in Find(name).GetComponents<MonoBehaviour>()) {
			FieldInfo found = behaviour.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
			if (found != null)
				return (behaviour, found);
		}
		throw new ArgumentException(name + " has no public field " + field);
	}

	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
			Show(root, "  ");
		foreach (var pref in PlayerPrefs.All)
			Console.WriteLine("  pref " + pref.Key + " = " + pref.Value);
	}

	static void Show(GameObject shown, string indent)
	{
		if (!shown.activeSelf)
			return;
		string line = indent + shown.name;
		foreach (Component c in shown.GetComponents<Component>()) {
			if (c is Text text)
				line += " text \"" + text.text.Replace("\n", "\\n") + "\"";
			if (c is Image image)
				line += " image " + Rgba(image.color) + (image.sprite != null ? " sprite " + image.sprite.name : "");
			if (c is Button button)
				line += " interactable " + button.interactable;
			if (c is Animator animator)
				line += " animator " + (animator.state ?? "-");
			if (c is SpriteRenderer renderer)
				line += " renderer " + (renderer.enabled ? "on " : "off ") + Rgba(renderer.color);
			if (c is Rigidbody2D body)
				line += (body.isKinematic ? " kinematic" : " body") + " at " + body.transform.position;
		}
		Console.WriteLine(line);
		foreach (Transform child in shown.transform)
			Show(child.gameObject, indent + "  ");
	}

	public static string Rgba(Color c)
	{
		// Channels go from 0..1 to 0..255: alpha 200/255 prints as 200.
		return string.Join(",", new[] { c.r, c.g, c.b, c.a }.Select(v => Math.Round(v * 255)));
	}
}
