/*
 * Gives each test the same start: the constructor, which xUnit runs before every test, writes back
 * the writable static fields of the game's and the engine's assemblies as they were when GameTest
 * was first used, points the save folder at a new temporary one and registers the example's
 * scenes. Tests run one at a time, as the assembly attribute asks, because these statics and the
 * running scene are shared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the statics as they were at first and a fresh save folder, then
/// runs the scenes that the example builds.</summary>
public abstract class GameTest
{
	static readonly List<KeyValuePair<FieldInfo, object>> statics = typeof(ScoreManager).Assembly.GetTypes()
		.Concat(typeof(Engine).Assembly.GetTypes())
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)))
		.ToList();

	protected GameTest()
	{
		foreach (KeyValuePair<FieldInfo, object> field in statics)
		{
			object value = field.Value;
			// Lists get a fresh copy each time, so items a test adds never reach the snapshot;
			// every other value goes back as the same instance.
			if (value is IList && !(value is Array))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					copy.Add(item);
				}
				value = copy;
			}
			field.Key.SetValue(null, value);
		}
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Scenes.Register();
	}

	/// <summary>Loads the game scene and runs its first frame.</summary>
	protected static void StartGame()
	{
		Engine.Load(Scenes.Game);
		Engine.Run(1);
	}

	protected static void Wait(double seconds)
	{
		// Seconds become whole frames: Wait(1.3) at 60 a second runs 78 frames.
		Engine.Run((int)Math.Round(seconds * Engine.FramesPerSecond));
	}

	protected static T Find<T>()
	{
		return Engine.Find<T>();
	}

	protected static GameObject Object(string name)
	{
		return Engine.Objects.First(go => go.name == name);
	}

	protected static string Text(string name)
	{
		return Object(name).GetComponent<UILabel>().text;
	}
}
