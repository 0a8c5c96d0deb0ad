// Tests of the market item list as MarketItem parses it.
using market;
using Xunit;

namespace tests {
	[Collection("game")]
	public class MarketItemTests {
		const string HEAD = "名前,管理,ID,価格,ｽｸﾘﾌﾟﾄ\n";

		static MarketItem[] Analyze(string csv) {
			// items is static, so it is cleared before each parse; a list that fails to parse then
			// shows up as empty, not as the last test's items.
			MarketItem.items = new MarketItem[0];
			MarketItem.AnalyzeMarketItems(csv);
			return MarketItem.items;
		}

		[Fact]
		public void ValidListIsParsedAndFoundByTypeAndId() {
			// Each row holds a name, a (n) field, a product ID, a price and a script of [tag]value
			// pairs; [説] gives the SCR_EXPLAIN text.
			Analyze(HEAD + "メダル10枚,(1),medal10,100,[種]ﾒﾀﾞﾙ_10[ID]1[説]10枚\nメダル35枚,(2),medal35,300,[種]ﾒﾀﾞﾙ_35[ID]2\n");
			Assert.Equal(2, MarketItem.items.Length);
			MarketItem item = MarketItem.GetMarketItem(MarketItem.ITEM_TYPE_MEDAL_35, 2);
			Assert.Equal("medal35", item.productID_);
			Assert.Equal(300, item.GetPrice());
			Assert.Equal("1\t1", MarketItem.GetMarketItem(MarketItem.ITEM_TYPE_MEDAL_10, 1).DeveloperPayload());
			Assert.Equal("10枚", MarketItem.GetMarketItem(MarketItem.ITEM_TYPE_MEDAL_10, 1).GetStrOption(MarketItem.SCR_EXPLAIN));
			// A lookup needs both the type and the ID to match, so medal-10 with ID 2 gives null.
			Assert.Null(MarketItem.GetMarketItem(MarketItem.ITEM_TYPE_MEDAL_10, 2));
		}

		[Theory]
		[InlineData("メダル10枚,(3),medal10,100,[種]ﾒﾀﾞﾙ_10[ID]1\n")]
		[InlineData("メダル10枚,(1),medal10,100,[種]ﾒﾀﾞﾙ_10[ID]1\nメダル10枚B,(1),medal10b,100,[種]ﾒﾀﾞﾙ_10[ID]1\n")]
		[InlineData("メダル10枚,(1),medal10,98,[種]ﾒﾀﾞﾙ_10[ID]1\n")]
		public void BadListLeavesNoItems(string rows) {
			// Each of these rows (a (3) field, a repeated type and ID, or a price of 98) must
			// leave the whole list empty, not just drop the bad row.
			Assert.Empty(Analyze(HEAD + rows));
		}
	}
}
