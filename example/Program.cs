// The start: plays the engine's part. Loads the first scene (Splash), runs frames at a fixed step and
// reads commands from standard input, one a line (see README).
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Install();
		// PREFS names a file keeping the player's settings (device id, remembered login) from run to run, saved on exit.
		PlayerPrefs.file = System.Environment.GetEnvironmentVariable("PREFS");
		AppDomain.CurrentDomain.ProcessExit += (s, e) => PlayerPrefs.Save();
		// EDITOR=1 runs the game as Unity's editor does (Application.isEditor: the match's "Enable Test Mode").
		Host.isEditor = System.Environment.GetEnvironmentVariable("EDITOR") == "1";
		string server = System.Environment.GetEnvironmentVariable("SERVER");
		if (server != null) { GameManager.url = server + "/woc_dev/SEServer"; GameManager.wocUrl = server + "/woc_dev/index.php"; }
		string first = args.Length > 0 ? args[0] : "Splash";
		// "AIDeckBuilder": the start as usual, then the AI deck builder where the start reaches the world map.
		Scenes.openAIDeckBuilder = first == "AIDeckBuilder";
		Scenes.Start(Scenes.openAIDeckBuilder ? "Splash" : first);
		Host.Run(1);
		// Live (a terminal, or LIVE=1): frames keep running in real time while no command is typed, as the
		// engine runs on, so an online match goes on pinging between the player's commands.
		var input = new System.Collections.Concurrent.BlockingCollection<string>();
		bool live = !Console.IsInputRedirected || System.Environment.GetEnvironmentVariable("LIVE") == "1";
		new System.Threading.Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); input.CompleteAdding(); }) { IsBackground = true }.Start();
		string line;
		while (!Application.quitRequested)
		{
			if (!input.TryTake(out line, live ? 0 : -1))
			{
				if (input.IsCompleted) break;
				Host.Frame();
				System.Threading.Thread.Sleep((int)(Host.step * 1000));
				continue;
			}
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			string cmd = line.Split(' ')[0], arg = line.Substring(cmd.Length).Trim();
			bool ok = true;
			switch (cmd)
			{
				case "click": ok = Host.Click(arg); break;
				case "tap": ok = Host.Tap(arg); break;
				case "drag": string[] two = arg.Split(new[] { " to " }, StringSplitOptions.None); if (two.Length < 2) two = arg.Split(' '); ok = two.Length == 2 && Host.Drag(two[0], two[1]); break;
				case "type": Host.Type(arg); break;
				case "key": ok = Enum.TryParse(arg, out KeyCode key); if (ok) Host.Key(key); break;
				case "wheel": Host.Wheel(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "wait": Host.Run(float.Parse(arg, CultureInfo.InvariantCulture)); continue;
				case "look": Host.Frame(); foreach (string s in Host.Look()) Console.WriteLine("  " + s); continue;
				// "scene NAME" opens that scene, as an editor does (the screens no code opens: News, Message, Award).
				case "scene": if (arg.Length > 0) { UnityEngine.SceneManagement.SceneManager.LoadScene(arg); break; } Console.WriteLine("  " + Application.loadedLevelName); continue;
				case "quit": return 0;
				default: Console.WriteLine("  unknown command: " + cmd); continue;
			}
			if (!ok) Console.WriteLine("  nothing to " + cmd + ": " + arg);
			Host.Run(0.5f);
		}
		return 0;
	}
}
