// Stand-in for the analytics tracker: counts the dispatches and sends nothing.
namespace analytics {
	public static class AnalyticsTracker {
		public static int dispatchCount_;
		public static void DispatchPageView() { dispatchCount_++; }
	}
}
