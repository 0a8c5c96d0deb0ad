// The offerwall of the ad service. The service is a stand-in: nothing opens; the calls are counted.
using kairo.unity.util;

namespace system.form {
	public static class TapjoyForm {
		public static int shown_;

		public static void ShowOfferwall() {
			shown_++;
			Log.Info("offerwall stand-in: nothing opened");
		}
	}
}
