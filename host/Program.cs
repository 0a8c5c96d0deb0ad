// The start: does Unity's part. Each line of standard input is one frame's keys (names separated by
// spaces, empty = none), taps `x,y` and PAUSE / RESUME (the app losing and getting back the focus); after
// each frame it prints the soft labels and the strings drawn, when they change.
using System;
using System.Collections.Generic;
using kairo.unity.ui;

static class Program {
	static readonly Dictionary<string, int> KEYS = new Dictionary<string, int> {
		{ "LEFT", 65536 }, { "UP", 131072 }, { "RIGHT", 262144 }, { "DOWN", 524288 }, { "SELECT", 1048576 },
		{ "SOFT1", 2097152 }, { "SOFT2", 4194304 }, { "*", 1024 }, { "#", 2048 },
	};

	static int Main() {
		main.Main app = new main.Main();
		app.Start();
		Canvas canvas = Canvas.GetInstance();
		string labels = null, drawn = null, line;
		while (!app.IsTerminated() && (line = Console.ReadLine()) != null) {
			int bits = 0;
			foreach (string k in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (KEYS.TryGetValue(k.ToUpperInvariant(), out int b)) {
					bits |= b;
				} else if (k.Length == 1 && k[0] >= '0' && k[0] <= '9') {
					bits |= 1 << (k[0] - '0');
				} else if (k == "PAUSE" || k == "RESUME") {
					app.OnApplicationPause(k == "PAUSE");
				} else if (k.Split(',') is [string x, string y] && int.TryParse(x, out int tx) && int.TryParse(y, out int ty)) {
					bits |= app.Tap(tx, ty) ? KEYS["SELECT"] : 0;
				} else {
					Console.Error.WriteLine("unknown key: " + k);
				}
			}
			canvas.SetKeys(bits);
			app.Update();
			string l = "[L] " + canvas.GetSoftLabelL() + " [R] " + canvas.GetSoftLabelR();
			if (l != labels) {
				Console.WriteLine(labels = l);
			}
			string d = string.Join(" | ", canvas.GetGraphics().strings_).Replace("\n", " ");
			if (d != drawn) {
				Console.WriteLine(drawn = d);
			}
		}
		app.OnApplicationQuit();
		return 0;
	}
}
