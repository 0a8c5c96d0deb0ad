// Stand-in for the native plugin bridge: nothing native exists here; it keeps whether it was initialised.
namespace native {
	public static class AppPlugin {
		public static bool initialised_;
		public static void Init(string lang, bool print, string key) { initialised_ = true; }
		public static void Finish() { initialised_ = false; }
	}
}
