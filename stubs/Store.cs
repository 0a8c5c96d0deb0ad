// Stand-in for the app store's billing service: there is no store here, so no purchase is ever paid.
using System;

namespace store {
	public static class Store {
		// Tests only: a test may hand in a paid answer (an order id); nothing in the game sets it.
		public static Func<string, string> testAnswer_ = null;

		// Asks the store to buy a product; returns the order id of a paid purchase, null when unpaid.
		public static string Purchase(string productID, string developerPayload) {
			return testAnswer_ == null ? null : testAnswer_(productID);
		}
	}
}
