using System;
using System.Globalization;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The start: builds the scene, then reads typed commands as the touch screen and prints what the
	/// screen shows after each. An optional first argument seeds Random.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args) {
			if (args.Length > 0) UnityEngine.Random.seed = int.Parse(args[0]);
			bool quit = false;
			Application.quitting += () => quit = true;
			Scene.Build();
			Console.WriteLine(Scene.Screen());
			string line;
			while (!quit && (line = Console.ReadLine()) != null) {
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				int frames = 1;
				switch (words[0]) {
					case "tap": Engine.Tap(); break;
					case "click":
						GameObject target = GameObject.Find(words[1]);
						if (target == null) { Console.WriteLine("nothing named " + words[1] + " is on the screen"); continue; }
						Engine.Click(target);
						break;
					case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
					case "wait": frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameTime); break;
					case "screen":
						string[] size = words[1].Split(' ');
						UnityEngine.Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
						break;
					case "quit": return;
					default: Console.WriteLine("commands: tap, click NAME, key NAME, wait SECONDS, screen WIDTH HEIGHT, quit"); continue;
				}
				for (int i = 0; i < frames && !quit; i++) Engine.Step();
				Console.WriteLine(Scene.Screen());
			}
			if (quit) Console.WriteLine("Application.Quit: the game has ended.");
		}
	}
}
