using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part: loads the first scene, runs frames in real time and hands typed lines to the
/// screen. The first argument, if any, names the platform to run as.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]);
		}
		bool running = true;
		Application.quitting += () => running = false;
		ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
		new Thread(() => Read(lines)) { IsBackground = true }.Start();

		Scenes.AddToBuild();
		SceneManager.LoadScene("Main Menu");
		Stopwatch clock = Stopwatch.StartNew();
		bool show = false;
		while (running)
		{
			string line;
			if (lines.TryDequeue(out line))
			{
				if (line == null)
				{
					return;
				}
				string reply = Screen.Type(line);
				if (reply != string.Empty)
				{
					Console.WriteLine(reply);
				}
				show = true;
			}
			float deltaTime = (float)clock.Elapsed.TotalSeconds;
			clock.Restart();
			// A loaded scene is shown after its first frame, once its scripts have started.
			if (Engine.RunFrame(deltaTime))
			{
				show = true;
			} else if (show && running) {
				Console.Write(Screen.Show());
				show = false;
			}
			Thread.Sleep(15);
		}
	}

	/// <summary>
	/// Queues typed lines, then null at the end of input.
	/// </summary>
	static void Read(ConcurrentQueue<string> lines)
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			lines.Enqueue(line);
		}
		lines.Enqueue(null);
	}
}
