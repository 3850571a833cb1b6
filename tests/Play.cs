using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine stand-in is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start does: its scene builder, then typed commands.
/// </summary>
public abstract class Play
{
	// A fresh run: nothing saved, normal time, signed out; the scene is built and awake, not started.
	protected static void Load(string scene)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.SetResolution(0, 0, false);
		PlayGamesPlatform.Instance.SignOut();
		Program.Start();
		Run("load " + scene);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	// What the commands print.
	protected static string Output(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			Run(lines);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static string SceneName { get { return SceneManager.GetActiveScene().name; } }
	protected static UIManager UI { get { return GameObject.Find("UI").GetComponent<UIManager>(); } }
	protected static ShopManager Shop { get { return GameObject.Find("Shop").GetComponent<ShopManager>(); } }
}
