// Stand-in for the analytics tracker: counts and prints the dispatches and sends nothing.
namespace analytics {
	public static class AnalyticsTracker {
		public static int dispatchCount_;
		public static void DispatchPageView() { System.Console.Error.WriteLine("[analytics] page views dispatched: " + ++dispatchCount_); }
	}
}
