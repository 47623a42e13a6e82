using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's scenes through the engine's frame with a fixed time step, and keeps what the
/// console was told since the last load.
/// </summary>
static class Play
{
	const float Step = 0.1f;
	static StringWriter output;

	static Play()
	{
		Scenes.AddToBuild();
	}

	public static string Output { get { return output.ToString(); } }

	public static string Load(string scene)
	{
		output = new StringWriter();
		Console.SetOut(output);
		SceneManager.LoadScene(scene);
		Engine.RunFrame(Step);
		Engine.RunFrame(Step);
		return Show();
	}

	public static string Type(string line)
	{
		string reply = Screen.Type(line);
		Engine.RunFrame(Step);
		return reply;
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++)
		{
			Engine.RunFrame(Step);
		}
	}

	public static string Show()
	{
		return Screen.Show();
	}

	public static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static Transform Find(string name)
	{
		return SceneManager.GetActiveScene().GetRootGameObjects().Select(o => Find(o.transform, name)).FirstOrDefault(t => t != null);
	}

	static Transform Find(Transform transform, string name)
	{
		return transform.name == name ? transform : transform.Cast<Transform>().Select(t => Find(t, name)).FirstOrDefault(t => t != null);
	}

	public static void TypeAll(string letters)
	{
		foreach (char letter in letters)
		{
			Type(letter.ToString());
		}
	}

	/// <summary>
	/// Letters as a row of letter boxes shows them.
	/// </summary>
	public static string Row(string letters)
	{
		return string.Join("  ", letters.ToCharArray());
	}
}
