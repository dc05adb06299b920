using System;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on the engine stand-in with the player's level table, and fails
/// when a script threw inside a frame.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Levels.Register();
	}

	public void Dispose()
	{
		Assert.Empty(Host.Errors);
	}

	protected static bool Recorded(string line)
	{
		return Host.Events.Contains(line);
	}

	protected static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	/// <summary>Presses the pointer on a world point, drags it to another in a few frames, holds it there, and releases.</summary>
	protected static void Drag(Vector2 from, Vector2 to, float hold = 0.1f)
	{
		Host.Pointer(from, true);
		Host.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Host.Pointer(new Vector2(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10), true);
			Host.Frame();
		}
		Host.Run(hold);
		Host.Pointer(to, false);
		Host.Frame();
	}

	/// <summary>Taps a world point: press on one frame, release on the next.</summary>
	protected static void Tap(Vector2 point)
	{
		Host.Pointer(point, true);
		Host.Frame();
		Host.Pointer(point, false);
		Host.Frame();
	}
}
