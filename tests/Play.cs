// A game played through the example's host in a fresh folder: typed commands in, printed lines out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static game state (PlayerPrefs, GUI.drawn), which is why the assembly turns off
/// parallel runs.
/// </summary>
public class Play
{
	public readonly List<string> lines = new List<string>();
	public readonly Host host;
	public readonly string folder;

	public Play(string level, string folder = null)
	{
		// A new temporary folder unless one is given, so saves carry over only when a test passes
		// a folder on purpose.
		this.folder = folder ?? Path.Combine(Directory.CreateTempSubdirectory("players").FullName, "game");
		host = new Host(this.folder, lines.Add, 1);
		host.Start(level);
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) host.Do(c);
		return this;
	}

	public string output { get { return string.Join("\n", lines); } }

	/// <summary>No Unity console error (a message without receiver, an exception) was printed.</summary>
	public void Clean()
	{
		Assert.DoesNotContain(lines, l => l.Contains("has no receiver") || l.Contains("Exception"));
	}
}
