// Stand-in for the framework's game canvas key constants (the same key bits as the Canvas).
namespace kairo.unity {
	public static class GameCanvas {
		public const int DL = 65536;
		public const int DR = 262144;
		public const int DU = 131072;
		public const int DD = 524288;
		public const int DF = 1048576;
	}
}
