// The market: the medal products of the market item list, purchases through the store and the purchase history.
using System;
using java.util;
using kairo.unity.io;
using kairo.unity.measure;
using kairo.unity.util;
using form;
using game;
using main;
using store;
using system.billing;

namespace market {
	/// <summary>
	/// A single shared instance: CreateInstance must run before Setup, because Setup reads the item
	/// list and then calls LoadMarket on instance_, which is null until then.
	/// </summary>
	public class Market {
		private static Market instance_;

		private Vector<PurchaseSaveData> purchaseList_ = new Vector<PurchaseSaveData>();

		public static void CreateInstance() {
			instance_ = new Market();
		}

		// Reads the market item list and the purchase history.
		public static void Setup() {
			JarInflater ji = null;
			try {
				ji = new JarInflater(RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_XLS));
				string[] lines = StringUtil.LoadStringArray(ji, "market.csv");
				if (lines != null) {
					MarketItem.AnalyzeMarketItems(string.Join("\n", lines));
				}
			} finally {
				if (ji != null) {
					ji.Close();
				}
			}
			instance_.LoadMarket();
		}

		public static Market GetInstance() {
			return instance_;
		}

		/// <summary>
		/// Only the in-memory list is replaced; the saved record keeps the old history until
		/// SaveMarket runs, and a vector already fetched through GetPurchaseList stays the old one.
		/// </summary>
		public void RemovePurchaseList() {
			purchaseList_ = new Vector<PurchaseSaveData>();
		}

		// One line per purchase: buyTime, state, productID, developerPayload ("type\tid").
		public void SaveMarket() {
			string text = "";
			for (int i = 0; i < purchaseList_.Size(); i++) {
				PurchaseSaveData d = purchaseList_.ElementAt(i);
				// For example buyTime 1000, state 0, product p1 and payload type 9, id 3 give the
				// fields 1000, 0, p1, 9 and 3 joined by tabs; the payload's own tab is why
				// LoadMarket splits into at most four fields.
				text += d.buyTime_ + "\t" + d.purchaseState_ + "\t" + d.productID_ + "\t" + d.developerPayload_ + "\n";
			}
			RecordStore r = RecordStore.OpenRecordStore(AppData.RS_MARKET);
			try {
				// Record 0 is overwritten whole on every save; an empty list writes empty text,
				// which LoadMarket reads back as no purchases.
				r.WriteRecord(0, new byte[][] { System.Text.Encoding.UTF8.GetBytes(text) });
			} finally {
				r.CloseRecordStore();
			}
		}

		private void LoadMarket() {
			purchaseList_ = new Vector<PurchaseSaveData>();
			byte[] data = RecordStore.ReadRecord(AppData.RS_MARKET, 0);
			if (data == null) {
				return;
			}
			// RemoveEmptyEntries drops the empty piece after the final newline; a line with fewer
			// than four fields, or with a non-numeric time or state, throws here.
			foreach (string line in System.Text.Encoding.UTF8.GetString(data).Split('\n', StringSplitOptions.RemoveEmptyEntries)) {
				string[] f = line.Split('\t', 4);
				PurchaseSaveData d = new PurchaseSaveData();
				d.buyTime_ = long.Parse(f[0]);
				d.purchaseState_ = int.Parse(f[1]);
				d.productID_ = f[2];
				d.developerPayload_ = f[3];
				purchaseList_.Add(d);
			}
		}

		public Vector<PurchaseSaveData> GetPurchaseList() {
			return purchaseList_;
		}

		// Buys an item from the store; only a paid purchase credits its medals and is kept in the history.
		public bool Purchase(MarketItem item) {
			string orderID = Store.Purchase(item.productID_, item.DeveloperPayload());
			// Consume runs only for a non-null order id and refuses one already credited, so an
			// order id gives medals once; neither refusal changes the history.
			if (orderID == null || !MyBilling.GetInstance().Consume(orderID)) {
				return false;
			}
			int medal = MarketItem.GetTypeToMedal(item.GetIntOption(MarketItem.SCR_TYPE));
			AppData.GetInstance().player_.AddResearchPoint(1, Player.POINT.GOLD, medal, SubForm.GET_COIN_TYPE.PURCHASE);
			PurchaseSaveData d = new PurchaseSaveData();
			d.buyTime_ = ClockTime.GetTime();
			d.productID_ = item.productID_;
			d.purchaseState_ = 0;	// 購入済み
			d.developerPayload_ = item.DeveloperPayload();
			purchaseList_.Add(d);
			SaveMarket();
			return true;
		}

		public class PurchaseSaveData {
			public long buyTime_;
			public string productID_;
			public int purchaseState_;
			public string developerPayload_;
		}

	}
}
