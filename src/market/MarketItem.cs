/*
 * Parses a comma-separated product list into MarketItem objects, keeps them in the static items
 * array and looks them up later by their script type and ID. AnalyzeMarketItems must run before
 * GetMarketItem. It calls AnalyzeMarketItem for each data row, which checks each column and turns
 * the bracketed script column into key/value option pairs. GetIntOption and GetStrOption read
 * those pairs back, and DeveloperPayload joins the type and ID options into the key used for
 * duplicate detection and lookup.
 */
using java.lang;
using java.util;

namespace market{
	using Object = System.Object;
	using String = System.String;
	using Exception = System.Exception;

	public class MarketItem {
		public const int ITEM_TYPE_OFF_ADVERT = 0;
		public const int ITEM_TYPE_MEDAL_10 = 1;
		public const int ITEM_TYPE_MEDAL_35 = 2;
		public const int ITEM_TYPE_MEDAL_100 = 3;
		public const int ITEM_TYPE_MEDAL_200 = 4;
		public const int ITEM_TYPE_MEDAL_500 = 5;

		/// <summary>
		/// Index in this array is the type value stored for the type script key, so reordering
		/// entries changes parsed types.
		/// </summary>
		public static string[] marketType = { "広告OFF", "ﾒﾀﾞﾙ_10", "ﾒﾀﾞﾙ_35", "ﾒﾀﾞﾙ_100", "ﾒﾀﾞﾙ_200", "ﾒﾀﾞﾙ_500" };
		/// <summary>
		/// Recognised script keys; the index of a key here is the code stored with its option.
		/// </summary>
		private static string[] scr = { "種", "ID", "説" };
		public const int SCR_TYPE = 0;
		public const int SCR_ID = 1;
		public const int SCR_EXPLAIN = 2;
		/// <summary>
		/// Empty until AnalyzeMarketItems succeeds; a non-empty array makes later
		/// AnalyzeMarketItems calls return immediately.
		/// </summary>
		public static MarketItem[] items = new MarketItem[0];

		public String itemName_;
		public String productID_;
		public int managed_;
		private int price_;
		/// <summary>
		/// Each element is a two-element array of a JInteger script code and its value, either a
		/// JInteger or a string.
		/// </summary>
		public object[] option_ = null;

		public MarketItem(int managed, String name, String ID, int price, System.Object[] option) {
			itemName_ = name;
			productID_ = ID;
			managed_ = managed;
			price_ = price;
			option_ = option;
		}

		public static int GetTypeToMedal(int type) {
			if (type == ITEM_TYPE_MEDAL_10) {
				return 10;
			} else if (type == ITEM_TYPE_MEDAL_35) {
				return 35;
			} else if (type == ITEM_TYPE_MEDAL_100) {
				return 100;
			} else if (type == ITEM_TYPE_MEDAL_200) {
				return 200;
			} else if (type == ITEM_TYPE_MEDAL_500) {
				return 500;
			}
			// Any other type, including the advert-off type, yields -1.
			return -1;
		}

		public String DeveloperPayload() {
			// Tab-joined type and ID options, for example "1\t3"; a missing option contributes -1.
			return GetIntOption(SCR_TYPE)+"\t"+GetIntOption(SCR_ID);
		}

		public static MarketItem AnalyzeMarketItem(String dat) {
			// Records the parsing stage reached so the rethrown message says where parsing
			// stopped.
			int line = 0;
			try {
				String[] dats = kairo.unity.util.StringUtil.Split(dat, ",");

				int DAT_NAME = 0;
				int DAT_ID = 1;
				int DAT_PRODUCT_ID = 2;
				int DAT_PRICE = 3;
				int DAT_SCRIPT_OPTION = 4;

				line = 1;
				String name = dats[DAT_NAME];
				if (StringEx.Length(name) <= 0) {
					throw new Exception("アイテム名がありません");
				}

				line = 2;
				int ID = GetID(dats[DAT_ID]);
                // Only management types 0, 1 and 2 are accepted; higher medal types are rejected
                // here.
                if (ID != ITEM_TYPE_OFF_ADVERT && ID != ITEM_TYPE_MEDAL_10 && ID != ITEM_TYPE_MEDAL_35) {
					throw new Exception("存在しない管理タイプ=" + dats[DAT_ID]);
				}

				line = 3;
				String productID = dats[DAT_PRODUCT_ID];
				if (StringEx.Length(productID) <= 0) {
					throw new Exception("アイテムIDがありません");
				}

				line = 4;
				int price = JInteger.ParseInt(dats[DAT_PRICE]);
				// Prices below 99 are rejected.
				if (price < 99) {
					throw new Exception("基礎価格が不正です=" + price);
				}

				line = 5;
				// Brackets become separators, so the column splits into alternating key and value
				// tokens.
				dats[DAT_SCRIPT_OPTION] = dats[DAT_SCRIPT_OPTION].Replace(']', ',');
				dats[DAT_SCRIPT_OPTION] = dats[DAT_SCRIPT_OPTION].Replace('[', ',');
				String[] scriptOption = kairo.unity.util.StringUtil.Split(dats[DAT_SCRIPT_OPTION], ",", true);
				System.Object[] option = null;

				line = 6;
				Vector<Object> opts = new Vector<Object>();
				for (int i = 0; i < scriptOption.Length; i += 2) {
					// An unknown key gives code -1, which falls through to the final else and
					// throws.
					JInteger scr = new JInteger(CheckStrList(MarketItem.scr, scriptOption[i]));
					String value = scriptOption[i + 1];
					if (scr.IntValue() == SCR_TYPE) {
						int type = CheckStrList(marketType, value);
						if (type < 0) {
							throw new Exception("存在しないスクリプト\n[" + scriptOption[i] + "] " + scriptOption[i + 1]);
						}
						opts.Add(new System.Object[] { scr, new JInteger(type) });
					} else if (scr.IntValue() == SCR_ID) {
						opts.Add(new System.Object[] { scr, new JInteger(JInteger.ParseInt(value)) });
                    } else if (scr.IntValue() == SCR_EXPLAIN) {
						opts.Add(new System.Object[] { scr, value });
					} else {
						throw new Exception("存在しないスクリプト\n[" + scriptOption[i] + "] " + scriptOption[i + 1]);
					}
				}

				line = 7;
				option = new object[opts.Size()];
				for (int i = 0; i < option.Length; i++) {
					option[i] = opts.ElementAt(i);
				}

				return new MarketItem(ID, name, productID, price, option);
			} catch (Exception e) {
				throw new Exception(e.Message + "\nline=" + line);
			}
		}

		/// <summary>
		/// Returns the first option with this code whose value is a JInteger, otherwise -1.
		/// </summary>
		public int GetIntOption(int scr) {
			if (option_ == null) {
				return -1;
			}
			for (int i = 0; i < option_.Length; i++) {
				System.Object o = option_[i];
				if (o == null) {
					continue;
				}
				System.Object[] opt = (System.Object[])o;
				if (((JInteger)opt[0]).IntValue() == scr) {
					if (opt[1] is JInteger) {
						return (int)(JInteger)opt[1];
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the first option with this code whose value is a string, otherwise an empty
		/// string.
		/// </summary>
		public String GetStrOption(int scr) {
			if (option_ == null) {
				return String.Empty;
			}
			for (int i = 0; i < option_.Length; i++) {
				System.Object o = option_[i];
				if (o == null) {
					continue;
				}
				System.Object[] opt = (System.Object[])o;
				if (((JInteger)opt[0]).IntValue() == scr) {
					if (opt[1] is System.String) {
						return (String)opt[1];
					}
				}
			}
			return String.Empty;
		}

		public int GetPrice() {
			return price_;
		}

		private static int GetID(String txt) {
			int indxL = txt.IndexOf("(");
			int indxR = txt.IndexOf(")");
			// Parses the text after the first "(" up to the first ")", so "x(2)" gives 2.
			String ID = StringEx.SubstringJ(txt, indxL + 1, indxR);
			return JInteger.ParseInt(ID);
		}

		private static int CheckStrList(String[] list, String str) {
			for (int i = 0; i < list.Length; i++) {
				if (list[i].Equals(str)) {
					return i;
				}
			}
			return -1;
		}

		public static void AnalyzeMarketItems(String dat) {
			if (items != null && 0 < items.Length) {
				return;
			}
			int line = -1;
			try {
				String[] lines = kairo.unity.util.StringUtil.Split(dat, "\n", true);
				// The first line is skipped as a header, so N lines give N-1 items.
				items = new MarketItem[lines.Length - 1];
				for (int i = 1; i < lines.Length; i++) {
					line = i;
					items[i - 1] = AnalyzeMarketItem(lines[i]);
				}
                // Compares every pair of items, so two rows with the same type and ID payload
                // abort the whole load.
                for (int i = 0; i < items.Length; i++) {
					String payload = items[i].DeveloperPayload();
					for (int j = 0; j < items.Length; j++) {
						if (i == j) {
							continue;
						}
						String otherPayload = items[j].DeveloperPayload();
						if (payload.Equals(otherPayload)) {
							throw new Exception("重複ID " + i + "行目と" + j + "行目");
						}
					}
				}
			} catch (Exception e) {
				if (kairo.common.cfg.Config.DEBUG) {
					kairo.unity.util.Log.Info(e);
					cfg.MyConfig.ShowErrorDialog("マーケットリストエラー\n" + "csv=" + line + "行目\n" + e);
				}
				// Any failure leaves an empty list, so the next call tries parsing again.
				items = new MarketItem[0];
			}
		}

		/// <summary>
		/// Linear search on the type and ID options; returns null when nothing is loaded or no item
		/// matches.
		/// </summary>
		public static MarketItem GetMarketItem(int type, int ID) {
			if (items == null || items.Length <= 0) {
				return null;
			}
			for (int i = 0; i < items.Length; i++) {
				MarketItem item = items[i];
				if (item.GetIntOption(SCR_TYPE) == type && item.GetIntOption(SCR_ID) == ID) {
					return item;
				}
			}
			return null;
        }

	}
}
