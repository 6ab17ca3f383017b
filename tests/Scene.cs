using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a fresh scene with the game's statics back at their initial values, and objects
/// built as a scene file would hold them.
/// </summary>
static class Scene
{
	public const float Dt = 1f / 16f;

	static Dictionary<FieldInfo, object> initial;

	/// <summary>
	/// A new empty scene; the game's statics go back to the values they had before the first test.
	/// </summary>
	public static void New()
	{
		Host.NewScene();
		Host.LoadPlayerPrefs(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		QualitySettings.SetQualityLevel(0);
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(GameManager).Assembly.GetTypes())
			{
				if (type.IsGenericTypeDefinition || type.Name.Contains("<"))
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsInitOnly && !field.IsLiteral)
					{
						initial[field] = field.GetValue(null);
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> pair in initial)
		{
			pair.Key.SetValue(null, pair.Value is ICollection ? Activator.CreateInstance(pair.Value.GetType()) : pair.Value);
		}
	}

	public static GameObject Object(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Object(name, parent).AddComponent<T>();
	}

	public static void Frames(float seconds)
	{
		Host.Run(seconds, Dt);
	}

	public static Host.Drawn Drawn(string text)
	{
		return Host.drawn.Find(d => d.text == text);
	}

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 1e-4f, "expected " + expected + ", got " + actual);
	}
}
