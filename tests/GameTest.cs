using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the game with empty PlayerPrefs, driven by host events as a player types them.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
	}

	protected GameTest()
	{
		Console.SetOut(output);
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Starts the scene as a new run of the program: objects and pending work are gone, PlayerPrefs stay.
	/// </summary>
	protected void Start(string scene, params string[] events)
	{
		EngineHost.Reset();
		Host.Start(scene);
		Do(events);
	}

	protected void Do(params string[] events)
	{
		foreach (string e in events)
			Host.Do(e);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static bool OnScreen(string name)
	{
		return Find(name) != null && Host.Visible(Find(name));
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	protected static string Sprite(string name)
	{
		Sprite sprite = Find(name).GetComponent<Image>().sprite;
		return sprite == null ? null : sprite.name;
	}

	protected int Count(string line)
	{
		return output.ToString().Split('\n').Count(l => l.Trim() == line);
	}
}
