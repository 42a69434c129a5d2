using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host in-process over a fresh prefs folder, feeding it typed lines as a player does.
/// </summary>
public sealed class Play
{
	public readonly string dataPath;
	readonly StringWriter output = new StringWriter();
	int read;

	public Play(string scene = null, string dataPath = null)
	{
		this.dataPath = dataPath ?? Directory.CreateTempSubdirectory("play").FullName;
		EngineHost.Reset();
		// A new run of the program starts with the game's static flags as compiled.
		typeof(TutorialSingleton).GetField("tutorialFinished", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		EngineHost.PersistentDataPath = this.dataPath;
		EngineHost.Output = output;
		Host.start(scene);
	}

	/// <summary>
	/// Carries out the lines and returns what they printed.
	/// </summary>
	public string run(params string[] lines)
	{
		foreach (string line in lines)
			Host.execute(line);
		string all = output.ToString();
		string added = all.Substring(read);
		read = all.Length;
		Assert.Empty(EngineHost.Exceptions);
		return added;
	}

	public string all => output.ToString();

	/// <summary>
	/// Ends the run as the end of input does: quits and saves prefs.
	/// </summary>
	public Play restart(string scene = null)
	{
		EngineHost.Quit();
		return new Play(scene, dataPath);
	}
}
