using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays a level through the host, as typed commands would, and reads the event log.</summary>
static class Play
{
	static Host host;

	public static void Start (int level, params string[] commands)
	{
		host = new Host (TextWriter.Null);
		host.Start (level);
		Do (commands);
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands) {
			host.Run (command);
		}
		Assert.DoesNotContain (Engine.log, e => e.text.StartsWith ("error"));
	}

	/// <summary>Picks NAME up, moves it to X Y and lets go, a frame apart each.</summary>
	public static void Drag (string name, float x, float y)
	{
		Do ("press " + name, "wait 0.1", FormattableString.Invariant ($"move {x} {y}"), "wait 0.1", "release", "wait 0.1");
	}

	public static bool Logged (string text)
	{
		return Engine.log.Any (e => e.text == text);
	}

	public static double At (string text)
	{
		return Engine.log.First (e => e.text == text).time;
	}

	public static int Count (string text)
	{
		return Engine.log.Count (e => e.text == text);
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	public static void Near (float expected, float actual)
	{
		Assert.InRange (actual, expected - 0.01f, expected + 0.01f);
	}
}
