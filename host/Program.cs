using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Plays Unity's part for the game's scripts on the engine stand-in: builds each scene they load,
	/// runs the player loop at 60 frames a second of game time and feeds it the input read from
	/// commands, one a line. After each command it prints what the screen shows.
	/// </summary>
	public class Game
	{
		const float Frame = 1f / 60f;

		public Game(string prefsFile, int seed = 1)
		{
			StandIn.Reset();
			StandIn.Seed(seed);
			StandIn.UsePrefsFile(prefsFile);
			StandIn.SetSceneLoader(Scenes.Load);
			StandIn.Load("ESCENA_PRESENTACION");
			StandIn.Frame(Frame);
		}

		public bool Over { get { return StandIn.QuitRequested(); } }

		public static void Main(string[] args)
		{
			string prefs = "playerprefs.txt";
			// "--prefs PATH" picks the prefs file; the last one given wins, and a trailing
			// "--prefs" with no path is ignored.
			for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--prefs") prefs = args[i + 1];
			Game game = new Game(prefs);
			Console.Write(game.Screen());
			string line;
			while (!game.Over && (line = Console.ReadLine()) != null)
			{
				// Blank lines and lines starting with # are skipped: no echo, no screen.
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				Console.WriteLine("> " + line.Trim());
				Console.Write(game.Run(line));
			}
		}

		/// <summary>Runs one command and returns what the screen shows afterwards.</summary>
		public string Run(string command)
		{
			// Empty entries are dropped, so runs of spaces count as one separator.
			string[] w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return Screen();
			string error = null;
			// A word that is no number raises FormatException and a missing word raises
			// IndexOutOfRangeException; both become an error line above the screen instead of
			// ending the run.
			try { error = Execute(w); }
			catch (FormatException) { error = "bad number in: " + command.Trim(); }
			catch (IndexOutOfRangeException) { error = "missing argument in: " + command.Trim(); }
			return (error != null ? "[host] " + error + "\n" : "") + Screen();
		}

		string Execute(string[] w)
		{
			switch (w[0])
			{
				case "wait": Frames(Seconds(w[1])); return null;
				case "touch":
				case "hold":
				{
					GUITexture t = Button(w[1]);
					if (t == null) return "no button " + w[1];
					Vector2 p = Centre(t);
					Tap(p, TouchPhase.Began);
					// Example: "hold X 0.5" gives Began, 30 Stationary frames, Ended and one frame
					// with an empty touch list, 33 frames in all; "touch X" gives 3.
					if (w[0] == "hold") for (int i = Seconds(w[2]); i > 0; i--) Tap(p, TouchPhase.Stationary);
					Tap(p, TouchPhase.Ended);
					StandIn.SetTouches();
					StandIn.Frame(Frame);
					return null;
				}
				case "click":
				{
					GUITexture t = Button(w[1]);
					if (t == null) return "no button " + w[1];
					StandIn.SetMouse(Centre(t), true);
					StandIn.Frame(Frame);
					StandIn.SetMouse(Centre(t), false);
					StandIn.Frame(Frame);
					return null;
				}
				case "key":
				{
					// Enum.TryParse is case-sensitive here, so the word must match a KeyCode
					// member name exactly.
					if (!Enum.TryParse(w[1], out KeyCode key)) return "no key " + w[1];
					StandIn.SetKeys(key);
					StandIn.Frame(Frame);
					StandIn.SetKeys();
					StandIn.Frame(Frame);
					return null;
				}
				case "type":
					// The words after the index are rejoined with single spaces.
					StandIn.TypeText(int.Parse(w[1]), string.Join(" ", w.Skip(2)));
					StandIn.Frame(Frame);
					return null;
				case "slide":
					StandIn.Slide(int.Parse(w[1]), Number(w[2]));
					StandIn.Frame(Frame);
					return null;
				case "tilt":
					StandIn.SetTilt(Number(w[1]));
					StandIn.Frame(Frame);
					return null;
				default:
					return RaceScene.Command(w);
			}
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
		/// <summary>
		/// Example: "0.5" gives 30 frames; "0.001" rounds to 0 and is raised to 1, so every wait
		/// runs at least one frame.
		/// </summary>
		static int Seconds(string s) { return Math.Max(1, (int)Math.Round(Number(s) * 60)); }

		static void Frames(int n)
		{
			// Stops early once the game asks to quit.
			for (int i = 0; i < n && !StandIn.QuitRequested(); i++) StandIn.Frame(Frame);
		}

		static void Tap(Vector2 p, TouchPhase phase)
		{
			StandIn.SetTouches(new Touch { position = p, phase = phase });
			StandIn.Frame(Frame);
		}

		static GUITexture Button(string name)
		{
			GameObject g = StandIn.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.guiTexture && o.guiTexture.enabled);
			return g ? g.guiTexture : null;
		}

		static Vector2 Centre(GUITexture t)
		{
			Rect r = t.GetScreenRect();
			return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}

		/// <summary>What the screen shows now, and the lines the stand-ins printed since the last call.</summary>
		public string Screen()
		{
			StringBuilder s = new StringBuilder();
			foreach (string line in StandIn.TakePrinted()) s.AppendLine(line);
			s.AppendLine("== " + Application.loadedLevelName + "  t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
			foreach (GameObject g in StandIn.Objects().Where(o => o.activeInHierarchy))
				foreach (Component c in StandIn.Components(g))
				{
					if (c is GUIText text && text.enabled && text.text.Length > 0)
						s.AppendLine("  text " + g.name + ": " + text.text.Replace("\n", " / ") + Alpha(text.color));
					else if (c is TextMesh mesh && mesh.text.Length > 0)
						s.AppendLine("  mesh " + g.name + ": " + mesh.text.Replace("\n", " / "));
					else if (c is GUITexture tex && tex.enabled)
						s.AppendLine("  button " + g.name + (tex.texture ? " [" + tex.texture.name + "]" : "") + Alpha(tex.color));
				}
			foreach (string shown in StandIn.GuiShown()) s.AppendLine("  gui " + shown);
			// What the speakers play: each sound by its object's name and pitch, repeats counted.
			IEnumerable<string> sounds = StandIn.Objects().Where(o => o.activeInHierarchy && o.audio && o.audio.enabled && o.audio.isPlaying && !o.audio.mute)
				.GroupBy(o => o.name + (o.audio.pitch != 1 ? " pitch " + o.audio.pitch.ToString("0.00", CultureInfo.InvariantCulture) : ""))
				.Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : ""));
			// With the listener volume at 0, no sounds line is printed.
			if (AudioListener.volume > 0 && sounds.Any()) s.AppendLine("  sounds: " + string.Join(", ", sounds));
			return s.ToString();
		}

		static string Alpha(Color c)
		{
			// Example: white at alpha 0.5 gives " alpha 0.5"; opaque white adds nothing.
			string a = c.a < 1 ? " alpha " + c.a.ToString("0.##", CultureInfo.InvariantCulture) : "";
			if (c.r != 1 || c.g != 1 || c.b != 1) a += " rgb " + string.Join(",", new[] { c.r, c.g, c.b }.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture)));
			return a;
		}
	}
}
