// Stand-in for the Unity engine, not the engine: the frame that the host runs, with coroutines,
// game time, the Escape key and scene loading, and SceneManager.AddToBuild to name the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		static double time;

		/// <summary>
		/// Runs one frame of the given length; true when a scene loaded at its end.
		/// </summary>
		public static bool RunFrame(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
			{
				Send(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray().Where(r => r.frame < frame && time >= r.until))
			{
				Resume(routine);
			}
			foreach (Animator animator in Active<Animator>())
			{
				animator.Advance(deltaTime);
			}
			return SceneManager.LoadPending();
		}

		static T[] Active<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, null);
		}

		/// <summary>
		/// Unlike Unity, which stops a behaviour's coroutines when its GameObject is deactivated,
		/// this stub drops the behaviour: a routine runs on while its object is inactive, until it
		/// ends or a scene load clears it.
		/// </summary>
		internal static void StartCoroutine(IEnumerator body)
		{
			Resume(new Routine { body = body });
		}

		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (routine.body.MoveNext())
			{
				// Any yielded value but WaitForSeconds waits one frame here, while Unity waits for
				// a yielded nested coroutine to finish.
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.frame = frame;
				routine.until = time + (wait == null ? 0 : wait.seconds);
				routines.Add(routine);
			}
		}

		internal static void Clear()
		{
			objects.Clear();
			routines.Clear();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// A key that the host presses is up during the next frame only.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		internal static void NextFrame()
		{
			up.Clear();
			up.UnionWith(pressed);
			pressed.Clear();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> build = new Dictionary<string, Action>();
		static string active = string.Empty;
		static string pending;

		public static void AddToBuild(string sceneName, Action create)
		{
			build[sceneName] = create;
		}

		/// <summary>
		/// The scene replaces the current one at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			if (build.ContainsKey(sceneName))
			{
				pending = sceneName;
			} else {
				Console.WriteLine("Scene '" + sceneName + "' is not in the build; nothing loads.");
			}
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = active };
		}

		internal static bool LoadPending()
		{
			if (pending == null)
			{
				return false;
			}
			Engine.Clear();
			active = pending;
			pending = null;
			build[active]();
			return true;
		}
	}

	public struct Scene
	{
		public string name;

		public GameObject[] GetRootGameObjects()
		{
			return Engine.objects.Where(o => o.transform.parent == null).ToArray();
		}
	}
}
