/*
 * Part of SubForm that turns touch input into form state and holds the static tables the form
 * draws from. SetTouchValue keeps only the high 16 bits of a type code, then writes the value into
 * selection, scroll, mode or value fields; some codes also fire game events, rebuild the item list
 * or open the browser. OnTouchEvent handles the build list's category buttons and the high-score
 * ranking button. The coin exchange pair works as a sequence: UpdateDialogExchangeMoney reads the
 * result of a pending dialog and pushes the form that GetDialogExchangeMoneyFromCoin builds, which
 * also moves the points.
 */
using UnityEngine;
using java.util;
using game;
using surface = kairo.unity.surface;
using kairo.common.cfg;
using kairo.unity;
using kairo.unity.util;
using kairo.unity.surface;
using kairo.unity.form;
using kairo.unity.ui;

namespace form {
public partial class SubForm : MyFormBase, java.lang.JRunnable
{
	//---
	// config
	//--
	internal static readonly int CONFIG_QUALITY = 0;
	internal static readonly int CONFIG_SPEED = 1;
	internal static readonly int CONFIG_BGM = 2;
	internal static readonly int CONFIG_SE = 3;
	internal static readonly int CONFIG_ORIENTATION = 4;
	internal static readonly string[] CONFIG_NAMES = new string[] {
		"画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転"
	};
	/// <summary>
	/// Rows are indexed by the CONFIG_* constants above. BGM and SE have no value names, so they
	/// need their number from CONFIG_VALUE_MAX (6) rather than from a name array; the other three
	/// rows have two names each, matching their max of 2.
	/// </summary>
	internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][] {
		new string[] { "描画優先", "速度優先" },
		new string[] { "高速", "普通" },
		new string[0],
		new string[0],
		new string[] { "自動", "固定" }
	};
	internal static readonly int[] CONFIG_VALUES = new int[] {
		0x60000, 0x70000, 0x80000, 0x90000, 0xb0000
	};
	internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[] {
		true, true, false, false, false
	};
	internal static readonly int[] CONFIG_VALUE_MAX = new int[] {
		2, 2, 6, 6, 2
	};

	// メニューの文字列参照テーブル
	private static readonly string[] MENU_STR = new string[] {
		"ｼｽﾃﾑ", "セーブ", "設定変更", "遊び方", "Netﾗﾝｷﾝｸﾞ", "ｹﾞｰﾑ終了",
		"続きから", "最初から", "削除する", "ﾀｲﾄﾙへ",
		"建築", "仲間", "行動", "道具", "情報", "戦闘ﾒﾝﾊﾞｰ",
		"仲間一覧", "師匠一覧", "別れる", "研究", "道具屋", "紹介所", "換金屋",
		"そうび", "消耗品", "ｻﾊﾞｲﾊﾞﾙ", "島の情報", "収支情報",
		"戦闘図鑑", "改築図鑑", "トロフィ",  "つかう", "作成", "入替え",
		"ステータス", "装備変更", "合成", "装備する", "師匠にする", "秘密の呪文", "わかれる", "購入履歴",
		"作戦", "戦闘に参加", "紹介する", "ボーナス", "ﾒﾝﾊﾞｰｽﾞ"
	};

	/// <summary>
	/// Holds eight labels, one for each GET_COIN_TYPE member before MAX, so a member's int value
	/// can index its label.
	/// </summary>
	public static string[] GET_COIN_TYPE_STR = new string[] {
		"ｹﾞｰﾑ中", "通信関連", "購入", "起動ﾎﾞｰﾅｽ", "有効期間切れ", "Tapjoy", "メンバーズ", "ｻﾎﾟｰﾄ"
	};

	public enum GET_COIN_TYPE {
		IN_GAME,
		COMMUNICATION,
		PURCHASE,
		START_UP,
		EXPIRED,
		TAPJOY,
		BRIRILIN_CLUB,
		SUPPORT,
		MAX
	}

	//定数割り付け
	private static readonly int[] POINT_ADD = new int[] {
		400, 400, 400, 400, 400, 1000000,
		400, 400, 400, 400, 1000000
	};
	/// <summary>
	/// POINT_ADD, POINT_MUL, POINT_STR and POINT_LINES each hold eleven entries for the same items.
	/// POINT_PAGE holds the item counts at which each page ends: items 0 to 5 fill page one and 6
	/// to 10 fill page two. By POINT_LINES, each page takes 7 lines (2+1+1+1+1+1 and 2+2+1+1+1).
	/// </summary>
	private static readonly int[] POINT_MUL = new int[] {
		1, 3000, 300000, 2000, 70000, 100,
		20000, 120000, 100000, 300, 100
	};
	// 固有点文字列参照テーブル
	private static readonly string[] POINT_STR = new string[] {
		"最終資金  <0>円", "すしｺｲﾝ   <0>枚", "優勝ｺﾝｸｰﾙ <0>種", "ﾗﾝｷﾝｸﾞ    <0>点", "食材      <0>種", "小計 <0>P",
		"最高品質  <0>  ", "最高美味  <0>  ", "客層      <0>種", "来客      <0>人", "合計 <0>P !!"
	};
	//ページ単位で行数をカウント
	private static readonly int[] POINT_PAGE = new int[] {
		6, 11
	};
	//獲得ポイント項目毎の行数を指定
	private static readonly int[] POINT_LINES = new int[] {
		2, 1, 1, 1, 1, 1, 2, 2, 1, 1, 1
	};

	private static bool checkOrderTalk_ = true;

	// --------------------------------
	public override void SetTouchValue(int type, int value) {
		// The low 16 bits are dropped, so 0x20005 is handled as 0x20000; only the value argument
		// carries the data.
		type &= unchecked((int)0xffff0000);
		switch (type) {
			case 0x20000: { // SET_SELECT
				int oldSelect = select_;
				select_ = value;
				break;
			}
			case 0xc0000: // SET_VALUE1
				value1_ = value;
				break;
			case 0xd0000:
				value2_ = value;
				break;
			case 0xe0000:
				value3_ = value;
				break;
			case 0xf0000:
				value4_ = value;
				break;
			case 0x100000:
				result_ = value;
				break;
			case 0x110000: // SET_SELECTX
				selectX_ = value;
				break;
			case 0x120000: // SET_SELECTY
				selectY_ = value;
				break;
			// Two numbers are packed in one value: 1234 gives value1_ 12 and value2_ 34. C#
			// division truncates toward zero, so -123 gives -1 and -23.
			case 0x130000:
				// ResearchForm.MONEY_CHANGE
				value1_ = value / 100;
				value2_ = value % 100;
				break;
			case 0x50000:
				buildCategory_ = value;
				break;
			case 0x40000: // SET_SCROLL
				scrollValue_ = value;
				break;
			case 0x140000: // SET_FOCUS
				focus_ = value;
				break;
			case 0x150000: // SET_MODE
				mode_ = value;
				break;
			// The forms are redrawn before the events fire. The try covers only the events, so
			// select_ is reset and ary1_ is rebuilt for value1_ even when an event throws; the
			// exception is logged only when Config.DEBUG is set.
			case 0x170000: // SET_VALUE1&UPDATA
				value1_ = value;
				if (formMan_ != null) formMan_.DrawAllForms();
				try {
					if (value1_ == 1) apdat_.eventList_[130].ExeEvent(); //ゲーム開始
					if (value1_ == 3) { //研究所に入った時
						apdat_.eventList_[134].ExeEvent();
						if (apdat_.player_.GetSurvival(8) != null) {
							//蜂の研究
							apdat_.eventList_[175].ExeEvent();
						}
					}
				} catch (System.Exception e) {
					if (Config.DEBUG) Log.Info(e);
				}
				select_ = 0;
				ary1_ = UpdataItemList(value1_);
				break;
			// Packed as y*100+x, so 1203 gives selectX_ 3 and selectY_ 12; x must stay below 100.
			case 0x180000: // SET_X1Y1
				selectX_ = value % 100;
				selectY_ = value / 100;
				break;
			case 0x210000: // SELECT_ITEM
				selectX_ = value % 100;
				selectY_ = value / 100;
				break;
			// Sets value1_ to 3, the same value that 0x170000 treats as entering the research
			// facility, but fires no events and does not rebuild ary1_.
			case 0x220000: // Main)	MENU_BUTTON_RESEARCH
				value1_ = 3;
				value2_ = value;
				break;
			case 0x230000: // ResearchForm	研究所NUM_INPUT_MODEのチェンジ用
				researchNumInputLR_ = value;
				break;
			case 0x240000: // メインメニューの位置を保存
				mainMenuSelect_ = value;
				break;
			case 0x250000:
				break;
			case 0x270000: //外部のWebサイトを開く
				// Any save failure is swallowed, so the browser still opens.
				try {
					//Android 端末でページ表示する際、セーブしておかないとステートが残らない（汎用的）
					apdat_.SaveGame(true);
					apdat_.SaveGame(false);
				} catch {
				}
				kairo.unity.ui.Canvas.OpenBrowser("http://support.example/android/faq/faq_gm79.html#billing");
				break;
			// Codes not matched here go to the base form with the masked type.
			default:
				base.SetTouchValue(type, value);
				break;
		}
	}

	// --------------------------------
	// タッチイベント処理
	// コンポーネント毎に呼ばれます
	public override bool OnTouchEvent(kairo.unity.surface.TouchEvent e)
	{
		kairo.unity.surface.TouchComponent com = e.component;
		//--------------------- BuildListのニューボタン
		if (type_ == 16) {
			bool BuildLsitDebug = true;
			int add = 0;
			switch (com.id) {
			case 3: {
				int value = com.value;
				if ((value & 0xffff0000) == 0x50000) {
					// add is set only for event types 1 and 2, but any event type on a category
					// button still makes the method return false.
					if (e.type == 1 || e.type == 2) {
						// add is the distance to the tapped category: with buildCategory_ 2,
						// tapping category 0 gives add -2 and then (2-2+3)%3 = 0.
						add = (value & 0xffff) - buildCategory_;
					}
					BuildLsitDebug = false;
				}
				break;
			}
			case 18:
				if (e.type == 5) {
					surface.TouchEffect ef = view_.AddEffect(0, com.paintX, com.paintY,
						(com.value == 16 ? 2 : 3), com);
					// Component value 16 steps back: from category 0, (0-1+3)%3 = 2 wraps to the
					// last category.
					if (com.value == 16) {
						ef.vx_ = -10;
						add = -1;
					} else {
						ef.vx_ = 10;
						add = 1;
					}
					BuildLsitDebug = false;
				}
				break;
			}
			if (add != 0) {
				// The +3 keeps the sum non-negative before %, which holds for any add of -3 or
				// more.
				buildCategory_ = (buildCategory_ + add + 3) % 3;
				// The list shows two entries per row, so 5 entries give (5+1)/2-1 = 2, the index
				// of the last row; 0 entries give 0.
				scrollMaximum_ = (buildList_[buildCategory_].Length + 1) / 2 - 1;
				scrollValue_ = 0;
				select_ = 0;
				// The new category's button is found by the same 0x50000|category value that case
				// 3 decodes, and it receives effect 1 only if it exists.
				kairo.unity.surface.TouchComponent com34 = view_.GetComponent(3, 0x50000 | buildCategory_);
				if (com34 != null) {
					view_.AddEffect(1, com34.paintX, com34.paintY, -1, com34);
				}
			}
			return BuildLsitDebug;
		}

		//--------------------- 高得点ランキング
		if (type_ == TYPE_HIGH_SCORE) {
			int wkId = com.id;
			switch(wkId) {
			case 34:
				// Only event type 5 on component 34 submits; the score is sysSave_.lngs[0] sent as
				// a string.
				if (e.type == 5) {
					system.form.RankingForm.DoProcRanking(22, "0", apdat_.sysSave_.lngs[0].ToString());
				}
				break;
			default:
				{}
				break;
			}
			return true;
		}
		return true;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	// メダル取替
	public MyFormBase GetDialogExchangeMoneyFromCoin() {
		MyFormBase ch;
		// When GOLD points are short, the result is either billing form 10 (event flag 6 set) or a
		// shortage dialog, and no points move.
		if (apdat_.player_.GetResearchPoint(Player.POINT.GOLD) < needCoin_) {
			if (apdat_.player_.CheckEventFlag(6)) {
				ch = new system.form.BillingForm(10, true);
			} else {
				ch = MakeDialog(LT("メダルがたりません"));
			}
		} else {
			// The dialog text is built from the same amount that is credited: with needCoin_ 5 and
			// a target type other than GOLD, the rate is 3, so 15 of that type is shown and added,
			// and 5 GOLD is removed.
			int exchangerate = needPointType_ == Player.POINT.GOLD ? MONEY_BY_ONE_COIN : 3;
			ch = MakeDialog(LT ("<0> <1> を手に入れた", POINT_NAMES[needPointType_] + "\t" + needCoin_ * exchangerate));
			apdat_.player_.AddResearchPoint (1, Player.POINT.GOLD, -needCoin_, GET_COIN_TYPE.IN_GAME);
			if (needPointType_ == Player.POINT.GOLD) {
				apdat_.player_.AddMoney(2, needCoin_ * exchangerate);
			}
			else {
				apdat_.player_.AddResearchPoint (1, needPointType_, needCoin_ * exchangerate, GET_COIN_TYPE.IN_GAME);
			}
		}
		// The dialog is returned unpushed; the caller must Push it.
		return ch;
	}

	private bool UpdateDialogExchangeMoney() {
		// Handles each finished dialog once: the reference is cleared and true is returned, so a
		// later call returns false until a new dialog is stored. A result of 0 means the positive
		// choice for both dialog ids.
		if (dialogExchangeMoney_ != null) {
			if (dialogExchangeMoney_.dialogId_ == 0x63) { //メダル購入用
				if (dialogExchangeMoney_.result_ == 0) {
					// The exchange runs inside GetDialogExchangeMoneyFromCoin, so points change at
					// the moment the dialog is pushed.
					Push (GetDialogExchangeMoneyFromCoin ());
				}
			}else if(dialogExchangeMoney_.dialogId_ == 0x62) //ゴールドショップが表示された場合に協力
			{
				if (dialogExchangeMoney_.result_ == 0) {
					Push (new system.form.BillingForm (9, true));
				}
			}
			dialogExchangeMoney_ = null;
			return true;
		}
		return false;
	}

	//---
	// コンフィグ設定
	//--
	private static readonly int[][] configData_ = new int[][] {
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 7, 3, 0, 1 },
	new int[] { 11, 3, 0, 1 },
	new int[4],
	new int[] { 0, 3, 13, 0 },
	new int[] { 32, 3, 0, 0 },
	new int[] { 0, 0, 13, 0 },
	new int[] { 0, 3, 13, 0 },
	new int[4],
	new int[4],
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 1 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 14, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 1 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[] { 0, 3, 0, 1 },
	new int[4],
	new int[] { 0, 3, 0, 1 },
	new int[4],
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 1 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 7, 3, 0, 1 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[] { 7, 3, 0, 1 },
	new int[] { 7, 3, 0, 1 },
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[4],
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 1 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 },
	new int[4],
	new int[4],
	new int[4],
	new int[] { 0, 3, 0, 0 }
};

	private static bool httpConnectErrFirst_ = true;

	internal static readonly int RESFRIEND_SEB_TRIAL = 0;
	internal static readonly int RESFRIEND_SEB_STUDENT = 1;
	internal static readonly int RESFRIEND_SEB_OBJ01 = 2;
	internal static readonly int RESFRIEND_SEB_EXCLAMATION_MARK00 = 3;
	internal static readonly int RESFRIEND_SEB_EFFECT00 = 4;
	internal static readonly int RESFRIEND_SEB_FOUNDATION = 5;
	internal static readonly int RESFRIEND_SEB_JUMP_ASSIST00 = 6;
	internal static readonly int RESFRIEND_SEB_JUMP_ASSIST01 = 7;
	internal static readonly int RESFRIEND_SEB_TALK_ASSIST00D = 8;
	internal static readonly int RESFRIEND_SEB_TALK_ASSIST00R = 9;
	internal static readonly int RESFRIEND_SEB_TALK_ASSIST01D = 10;
	internal static readonly int RESFRIEND_SEB_TALK_ASSIST01R = 11;
	internal static readonly int RESFRIEND_SEB_CLAP_ASSIST00D = 12;
	internal static readonly int RESFRIEND_SEB_CLAP_ASSIST00R = 13;
	internal static readonly int RESFRIEND_SEB_CLAP_ASSIST01D = 14;
	internal static readonly int RESFRIEND_SEB_CLAP_ASSIST01R = 15;
	internal static readonly int RESFRIEND_SEB_TICKET = 16;
	internal static readonly int RESFRIEND_SEB_NUM_TICKET = 17;
	internal static readonly int RESFRIEND_SEB_GET = 18;


	/// <summary>
	/// These arrays are static, so all SubForm instances share and overwrite the same contents.
	/// </summary>
	private static int[] drawMoveWindowPos_ = new int[2];
	private static int[] touchArea_ = new int[4];
	private static readonly int[] shakeListX = new int[] { -1 ,1 };
	private static readonly int[] shakeListY = new int[] { 0, -1, -2, 0, 1, 2 };

	private static int[] touchCommand = new int[3];

	private class MarketText {
		/// <summary>
		/// The index wraps with %, so index 12 reads row 2; the language column is 0 for Japanese
		/// and 1 for anything else.
		/// </summary>
		public static string GetText(int index) {
			int lang = Language.Japanese() ? 0 : 1;
			return texts[index % texts.Length][lang];
		}

		/// <summary>
		/// Each row holds the Japanese text first and the English text second; &lt;0&gt; marks
		/// where a number is inserted.
		/// </summary>
		public static string[][] texts = new string[][] {
			new string[] { "～ver 1.10", "Before v. 1.10" }, // 0
			new string[] { "資金決済法に基づく表記", "Fund Settlement Act Info" }, // 1
			new string[] { "ver 1.10以前に購入した\nメダルの未取得分 <co=003cFF><0>枚</co> が\nゲームデータに反映されました。",
			  "<co=003cFF><0> medals</co> purchased\nbefore v. 1.10 have been\nreflected in your game." }, // 2
			new string[] { "データが反映されていない場合は", "If this is not reflected in your game," }, // 3
			new string[] { "タイトル画面で【復元】をお試しください。", "try selecting \"Restore\" from the title screen." }, // 4
			new string[] { "ﾒﾀﾞﾙ情報", "Medal Info" }, // 5
			new string[] { "無償分", "Free" }, // 6
			new string[] { "有償分", "Paid" }, // 7
			new string[] { "※無償分ﾒﾀﾞﾙは引き継ぎません。", "Note: Free medals will not transfer over." }, // 8
			new string[] { "ボーナスメダル <0>枚", "Bonus    <0> medals" }  // 9
		};
	}
}
}
