// The start: loads the first scene and runs frames at real-time pace until the game quits.
// Standard input is the touchscreen stand-in: tap <object path> [<message>], type <object path> <text>, drag <object path> <dx> <dy> | <0..1>,
// look, key back, key up|down|left|right|space [up] (held until "up"), wait <seconds>, quit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Revolt3.Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Scenes.Register();
			var input = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null) input.Add(line);
				input.CompleteAdding();
			}) { IsBackground = true }.Start();

			Host.LoadFirstScene();
			var clock = Stopwatch.StartNew();
			double next = 0;
			while (!Host.QuitRequested)
			{
				if (input.TryTake(out string line))
				{
					Command(line.Trim());
					continue;
				}
				if (input.IsCompleted) break;
				Host.Step();
				next += Host.FrameStep;
				int sleep = (int)((next - clock.Elapsed.TotalSeconds) * 1000);
				if (sleep > 0) Thread.Sleep(sleep);
			}
			return 0;
		}

		/// <summary>The command, its object path (in double quotes where it holds a space) and the rest of the line.</summary>
		static string[] Words(string line)
		{
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2) return words;
			string rest = words[1].TrimStart();
			int end = rest.StartsWith('"') ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
			if (end < 0) return new[] { words[0], rest.Trim('"') };
			string path = rest.StartsWith('"') ? rest.Substring(1, end - 1) : rest.Substring(0, end);
			string tail = rest.Substring(end + 1).Trim();
			return tail.Length > 0 ? new[] { words[0], path, tail } : new[] { words[0], path };
		}

		/// <summary>The driving keys: held from "key name" until "key name up".</summary>
		static readonly System.Collections.Generic.Dictionary<string, KeyCode> Keys = new System.Collections.Generic.Dictionary<string, KeyCode>
		{
			{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "space", KeyCode.Space },
		};

		static void Command(string line)
		{
			string[] words = Words(line);
			if (words.Length == 0) return;
			switch (words[0])
			{
				case "tap":
					if (words.Length < 2 || !Host.Tap(words[1], words.Length > 2 ? words[2] : "OnClick")) Console.WriteLine("no active object: " + (words.Length > 1 ? words[1] : ""));
					break;
				case "type":
					if (words.Length < 2 || !Host.Type(words[1], words.Length > 2 ? words[2] : "")) Console.WriteLine("no input field: " + (words.Length > 1 ? words[1] : ""));
					break;
				case "drag":
					string[] numbers = words.Length > 2 ? words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
					float[] values = numbers.Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
					// two numbers drag a finger by (dx, dy); one moves a slider to that value
					bool dragged = values.Length == 2 ? Host.Drag(words[1], new Vector2(values[0], values[1])) : values.Length == 1 && Host.Drag(words[1], values[0]);
					if (!dragged) Console.WriteLine("drag <path> <dx> <dy> | <0..1> on an active object");
					break;
				case "look": Console.Write(Host.Look()); break;
				case "key" when words.Length > 1 && words[1] == "back": Host.PressKey(KeyCode.Escape); break;
				case "key" when words.Length > 1 && Keys.ContainsKey(words[1]): Host.HoldKey(Keys[words[1]], words.Length < 3 || words[2] != "up"); break;
				case "wait" when words.Length < 2 || float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _): Host.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f); break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine("commands: tap <path> [<message>] | type <path> <text> | drag <path> <dx> <dy> | <0..1> | look | key back | key up|down|left|right|space [up] | wait <seconds> | quit"); break;
			}
		}
	}
}
