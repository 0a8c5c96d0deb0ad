// Stand-in for the framework's settings: flags from environment variables of the same name ("1"/"true" = on), default off.
using System;

namespace kairo.common.cfg {
	public static class Config {
		public static bool DEBUG = Flag("DEBUG");
		public static bool PRINT = Flag("PRINT");
		public static bool DEBUG_CMD = Flag("DEBUG_CMD");
		public static bool DEBUG_FAST = Flag("DEBUG_FAST");
		public static bool DEBUG_SLOW = Flag("DEBUG_SLOW");
		public static bool FPS_UNLIMITED = Flag("FPS_UNLIMITED");
		public static bool SHOW_FPS = Flag("SHOW_FPS");
		public static string URL_SITE = Environment.GetEnvironmentVariable("URL_SITE") ?? "http://localhost/";
		// No store key exists here.
		public static string BASE64_PUBLIC_KEY = "";

		private static bool Flag(string name) {
			string v = Environment.GetEnvironmentVariable(name);
			return v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase);
		}
	}
}
