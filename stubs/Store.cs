// Stand-in for the app store's billing service: there is no store here, so no purchase is ever paid.
namespace store {
	public static class Store {
		// Tests only: nothing in the game sets it, so every purchase answers unpaid.
		public static bool paid_ = false;
		private static int orders_;

		// Asks the store to buy a product; returns the order id of a paid purchase, null when unpaid.
		public static string Purchase(string productID, string developerPayload) {
			if (!paid_) {
				return null;
			}
			orders_++;
			return productID + "." + orders_;
		}
	}
}
