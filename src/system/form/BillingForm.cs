// The medal shop (types 9, 10) and the purchase history (type 5).
using System.Collections.Generic;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using form;
using main;
using market;
using Graphics = kairo.unity.ui.Graphics;

namespace system.form {
	/// <summary>
	/// Type 5 lists the purchase history and any other type lists the medal products; focus_
	/// indexes whichever list the type selects, and a set message_ turns the form into a result
	/// screen.
	/// </summary>
	public class BillingForm : global::form.MyFormBase {
		public const int FORMID_BILLING = 8;
		public const int TYPE_HISTORY = 5;

		private int type_;
		private int focus_;
		private List<MarketItem> items_ = new List<MarketItem>();
		// The result of a purchase, shown until the next key.
		private string message_;

		public BillingForm(int type, bool b) : base(FORMID_BILLING) {
			type_ = type;
		}

		public override bool Init() {
			base.Init();
			canvas_ = Canvas.GetInstance();
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			for (int i = 0; i < MarketItem.items.Length; i++) {
				// Only items whose type maps to a positive medal count are offered.
				if (MarketItem.GetTypeToMedal(MarketItem.items[i].GetIntOption(MarketItem.SCR_TYPE)) > 0) {
					items_.Add(MarketItem.items[i]);
				}
			}
			SetSoftLabel(AppData.softLabels_[type_ == TYPE_HISTORY ? AppData.SOFT_NONE : AppData.SOFT_KETTEI], AppData.softLabels_[AppData.SOFT_MODORU], null, null);
			return true;
		}

		public override bool Update() {
			base.Update();
			if (message_ != null) {
				// While a result is shown the back label is not checked; one of these three keys
				// closes the form instead of returning to the list.
				if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(2097152) || canvas_.CheckKeyPulse(4194304)) {
					return Pop();
				}
				return true;
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				return Pop();
			}
			int n = type_ == TYPE_HISTORY ? Market.GetInstance().GetPurchaseList().Size() : items_.Count;
			if (n <= 0) {
				return true;
			}
			if (canvas_.CheckKeyRepeat(131072)) {
				// The cursor wraps: with three rows and focus 0, up gives (0 - 1 + 3) % 3 = 2, and
				// down from 2 gives 0.
				focus_ = (focus_ - 1 + n) % n;
			}
			if (canvas_.CheckKeyRepeat(524288)) {
				focus_ = (focus_ + 1) % n;
			}
			// Confirm buys only in shop mode; history mode has no confirm label and ignores the
			// key.
			if (type_ != TYPE_HISTORY && canvas_.CheckKeyPulse(1048576)) {
				MarketItem item = items_[focus_];
				if (Market.GetInstance().Purchase(item)) {
					message_ = Language.LT("メダルを<0>枚手に入れました", MarketItem.GetTypeToMedal(item.GetIntOption(MarketItem.SCR_TYPE)));
				} else {
					message_ = "購入できませんでした";
				}
			}
			return true;
		}

		public override void Draw(Graphics g) {
			g.SetColor(0, 0, 0);
			g.FillRect(0f, 0f, 240f, 280f);
			g.SetColor(255, 255, 255);
			g.DrawString(type_ == TYPE_HISTORY ? "購入履歴" : "メダル購入", 120f, 5f, 2);
			if (message_ != null) {
				g.DrawString(message_, 120f, 130f, 2);
			} else if (type_ == TYPE_HISTORY) {
				DrawHistory(g);
			} else if (items_.Count == 0) {
				g.DrawString("購入できる商品がありません", 120f, 130f, 2);
			} else {
				for (int i = 0; i < items_.Count; i++) {
					// Rows start at y 30 and are 20 apart with no scrolling, so every offered item
					// is drawn.
					g.DrawString((i == focus_ ? "⇒" : "　") + items_[i].itemName_ + " " + items_[i].GetPrice() + "円", 10f, 30 + i * 20);
				}
				g.DrawString(items_[focus_].GetStrOption(MarketItem.SCR_EXPLAIN), 120f, 240f, 2);
			}
		}

		// Date and name of each purchase, eight rows around the cursor.
		private void DrawHistory(Graphics g) {
			Vector<Market.PurchaseSaveData> list = Market.GetInstance().GetPurchaseList();
			if (list.Size() == 0) {
				g.DrawString("購入履歴がありません", 120f, 130f, 2);
				return;
			}
			// Up to eight rows end at the cursor once it passes row 7: focus 10 gives top 3 and
			// rows 3 to 10.
			int top = System.Math.Max(0, focus_ - 7);
			for (int i = top; i < top + 8 && i < list.Size(); i++) {
				Market.PurchaseSaveData d = list.ElementAt(i);
				JCalendar c = JCalendar.GetInstance();
				c.SetTimeInMillis(d.buyTime_);
				string[] payload = StringUtil.Split(d.developerPayload_, "\t");
				// The payload is the item's type and id joined by a tab; both parts must parse as
				// integers or drawing throws.
				string name = MarketConvert.GetMarketConvertData(JInteger.ParseInt(payload[0]), JInteger.ParseInt(payload[1])).GetName();
				// Fields 1, 2 and 5 match java.util.Calendar's YEAR, zero-based MONTH (hence the
				// +1) and DAY_OF_MONTH.
				g.DrawString((i == focus_ ? "⇒" : "　") + c.Get(1) + "/" + (c.Get(2) + 1) + "/" + c.Get(5) + " " + name, 10f, 30 + (i - top) * 20);
			}
		}
	}
}
