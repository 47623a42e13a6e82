// Stand-in for the Unity engine, not the engine: the device, the platform and the maths that src/
// calls. Browser, Android activity and quitting are devices: each call writes a line or raises an event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static event Action quitting;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	public class AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaObject(string name)
		{
			this.name = name;
		}

		public T GetStatic<T>(string fieldName)
		{
			Console.WriteLine("Android: " + name + "." + fieldName);
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	/// <summary>
	/// Kept in a file in the working directory, so the records survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static string GetString(string key)
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static float GetFloat(string key)
		{
			string value = GetString(key);
			return value == string.Empty ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(FileName);
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Half rounds to even, as Unity's does.
		/// </summary>
		public static float Round(float f)
		{
			return (float)Math.Round(f, MidpointRounding.ToEven);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// Never returns max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
