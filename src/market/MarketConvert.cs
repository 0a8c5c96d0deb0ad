// Names of the market products, looked up by their developer payload (type, id).
namespace market {
	public static class MarketConvert {
		// The product of the market item list with this developer payload (type, id).
		public static MarketConvertData GetMarketConvertData(int type, int id) {
			MarketItem item = MarketItem.GetMarketItem(type, id);
			if (item != null) {
				return new MarketConvertData(item.itemName_);
			}
			return new MarketConvertData(0 <= type && type < MarketItem.marketType.Length ? MarketItem.marketType[type] : "");
		}

		public class MarketConvertData {
			private string name_;

			public MarketConvertData(string name) {
				name_ = name;
			}

			public string GetName() {
				return name_;
			}
		}

	}
}
