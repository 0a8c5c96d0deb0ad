// Tests of the medal store, the error paths of Main, the debug menu and the support send.
using System;
using System.IO;
using form;
using game;
using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.net;
using kairo.unity.util;
using market;
using system.form;
using Xunit;
using static tests.GameDriver;

namespace tests {
	/// <summary>
	/// Drives the game through GameDriver to check four areas: medal shop purchases, how Main
	/// handles an exception thrown from a form's frame, the debug menu, and the sends to support.
	/// Each test builds a fresh driver. Several tests open a second driver on the same dir_ to
	/// prove what reached storage. Static hooks are shared by every test in the "game" collection:
	/// Config.DEBUG, store.Store.testAnswer_ and Console.Error. Each test that changes one sets it
	/// back in a finally block. Sent parses the last HTTP body so tests can read the posted strings
	/// and binaries.
	/// </summary>
	[Collection("game")]
	public class ServiceTests {
		/// <summary>
		/// Key bits passed to Frame and Press like the GameDriver key constants; SHARP is held
		/// during the failing frame to reach the report.
		/// </summary>
		const int KEY0 = 1, SHARP = 2048;

		// A form of the test's own whose frame throws.
		class Thrower : MyFormBase {
			/// <summary>
			/// The exception is stored once and rethrown on every Update, so the first Frame after
			/// a push enters Main's error path.
			/// </summary>
			readonly Exception e_;
			public Thrower(Exception e) : base(99) { e_ = e; }
			public override bool Update() { throw e_; }
		}

		// Lets a dialog reach the frame where it takes keys, then closes it.
		static void CloseDialog(GameDriver d) {
			d.Frame(new int[20]);
			d.Press(SELECT);
		}

		// The medal shop as the point-check dialog opens it; buys the item at row `row`.
		static void Buy(GameDriver d, int row) {
			// Row 0 with no store answer set is the unpaid case; row 1 with testAnswer_ set is the
			// paid case.
			d.Data.Push(new BillingForm(9, true));
			d.Frame(0);
			for (int i = 0; i < row; i++) {
				d.Press(DOWN);
			}
			d.Press(SELECT);
		}

		static Property Sent() {
			// Built empty, then Load fills strs and bins from Http.lastData_, the body of the most
			// recent send.
			Property p = new Property(null, null, null, null, null);
			p.Load(Http.lastData_);
			return p;
		}

		[Fact]
		public void UnpaidPurchaseCreditsNothingAndTheShopCloses() {
			GameDriver d = new GameDriver();
			d.NewGame();
			// testAnswer_ is null here, so the purchase gets no answer: a failure message, no
			// gold, an empty purchase list, and SELECT returns to frmGame_.
			Buy(d, 0);
			Assert.Contains("購入できませんでした", d.Drawn());
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.GOLD));
			Assert.Equal(0, Market.GetInstance().GetPurchaseList().Size());
			d.Press(SELECT);
			Assert.Same(d.Data.frmGame_, d.Top);
		}

		[Fact]
		public void PaidPurchaseCreditsItsMedalsAndIsListedInThePurchaseHistory() {
			GameDriver d = new GameDriver();
			d.NewGame();
			// Answers every product with its ID plus ".1". It is reset in finally so later tests
			// in the collection see no answer.
			store.Store.testAnswer_ = productID => productID + ".1";
			try {
				Buy(d, 1);
			} finally {
				store.Store.testAnswer_ = null;
			}
			Assert.Contains("メダルを35枚手に入れました", d.Drawn());
			Assert.Equal(35, d.Data.player_.GetResearchPoint(Player.POINT.GOLD));

			// The history is kept apart from the game save: a new game still lists it.
			GameDriver d2 = new GameDriver(d.dir_);
			d2.NewGame();
			d2.Press(SOFT1);
			d2.Press(DOWN, DOWN, DOWN, SELECT);
			d2.Press(DOWN, SELECT);
			Assert.IsType<BillingForm>(d2.Top);
			Assert.Contains("メダル35枚", d2.Drawn());
			Assert.Equal(0, d2.Data.player_.GetResearchPoint(Player.POINT.GOLD));
		}

		[Fact]
		public void ErrorInAFormStoresTheTrimmedErrorAndTerminates() {
			GameDriver d = new GameDriver();
			d.NewGame();
			// Prefills 2000 chars so trimming is forced. The asserts show the last 1024 chars are
			// kept: the old x's lead and the new message and form name end the log.
			d.Data.sysSave_.strs[10] = new string('x', 2000);
			d.Data.Push(new Thrower(new InvalidOperationException("テスト例外")));
			d.Frame(0);
			Assert.True(d.app_.IsTerminated());
			string log = d.Data.sysSave_.strs[10];
			Assert.Equal(1024, log.Length);
			Assert.StartsWith("x", log);
			Assert.Contains("テスト例外", log);
			Assert.EndsWith("Thrower\n", log);
			// A fresh driver on the same folder reads the same log, so it is stored before the app
			// terminates.
			Assert.Equal(log, new GameDriver(d.dir_).Data.sysSave_.strs[10]);

			// A start that is not permitted says so, logs nothing and ends.
			GameDriver d2 = new GameDriver();
			// NotPermitException takes its own path: a message on Console.Error, strs[10] left
			// empty, then termination. Console.Error is swapped so the message can be read, and
			// restored in finally.
			d2.Data.Push(new Thrower(new NotPermitException("許可なし")));
			TextWriter err = Console.Error;
			StringWriter shown = new StringWriter();
			Console.SetError(shown);
			try {
				d2.Frame(0);
			} finally {
				Console.SetError(err);
			}
			Assert.Contains("起動できません", shown.ToString());
			Assert.Equal("", d2.Data.sysSave_.strs[10]);
			Assert.True(d2.app_.IsTerminated());
		}

		[Fact]
		public void ErrorWithSharpHeldOpensTheReportThatSendsToSupport() {
			GameDriver d = new GameDriver();
			d.NewGame();
			d.Data.Push(new Thrower(new InvalidOperationException("テスト例外")));
			// Holding SHARP on the failing frame opens SpForm instead of terminating. The app
			// keeps running until SELECT sends the report with type=2, and both strs[0] and
			// strs[1] carry the message.
			d.Frame(SHARP);
			Assert.IsType<SpForm>(d.Top);
			d.Frame(0);
			Assert.False(d.app_.IsTerminated());
			d.Press(SELECT);
			Assert.True(d.app_.IsTerminated());
			Assert.Contains("type=2", Http.lastUrl_);
			Property sent = Sent();
			Assert.Contains("テスト例外", sent.strs[0]);
			Assert.Contains("テスト例外", sent.strs[1]);
		}

		[Fact]
		public void PauseDispatchesTheAnalyticsAndResumeChecksTheSignInPage() {
			GameDriver d = new GameDriver();
			// dispatchCount_ is static and shared, so the test compares against a baseline rather
			// than an absolute count.
			int sent = analytics.AnalyticsTracker.dispatchCount_;
			d.app_.OnApplicationPause(true);
			Assert.Equal(sent + 1, analytics.AnalyticsTracker.dispatchCount_);
			LoginForm.openLoginPage_ = true;
			d.app_.OnApplicationPause(false);
			Assert.False(LoginForm.isOpenLoginPage());
		}

		[Fact]
		public void DebugMenuEditsTheGameAsItShows() {
			Config.DEBUG = true;
			try {
				GameDriver d = new GameDriver();
				d.NewGame();
				// With DEBUG on, KEY0 opens DebugForm.
				d.Press(KEY0);
				Assert.IsType<DebugForm>(d.Top);
				for (int i = 0; i < 22; i++) {
					d.Press(DOWN);
				}
				// Row 22 edits money; after one RIGHT both the player and the drawn row read 500.
				d.Press(RIGHT);
				Assert.Equal(500, d.Data.player_.GetMoney());
				Assert.Contains("←500万円→", d.Drawn());

				// Monster add (39) stops at 45.
				Player p = d.Data.player_;
				// Fills the box to 44 so the first add reaches the cap of 45 and the second
				// reports the maximum.
				while (p.enemyBox_.Size() < 44) {
					p.AddEnemyBox(d.Data.enemyList_[0].GetGachaEnemy(1, 4));
				}
				// Moves 17 more rows, from row 22 to row 39.
				for (int i = 22; i < 39; i++) {
					d.Press(DOWN);
				}
				d.Press(SELECT, SELECT);
				Assert.Contains("追加しました", d.Drawn());
				CloseDialog(d);
				d.Press(SELECT);
				Assert.Contains("最大数です", d.Drawn());
				CloseDialog(d);
				Assert.Equal(45, p.enemyBox_.Size());
				Assert.Contains("ケモノ住民数 45/45", d.Drawn());
				d.Press(SOFT2);
				Assert.Contains("モンスター追加", d.Drawn());

				// The item editor (36) shows its list from its first frame.
				d.Press(UP, UP, UP);
				d.Frame(SELECT);
				Assert.Contains(d.Data.consList_[0].name_, d.Drawn());
			} finally {
				Config.DEBUG = false;
			}
		}

		[Fact]
		public void RecoverySendPostsTheSaveToSupport() {
			Config.DEBUG = true;
			try {
				GameDriver d = new GameDriver();
				d.NewGame();
				// Writes the save record so ReadRecord(0, 1) has the data the send must match.
				// strs[10] holds the earlier error that the send prefixes.
				d.Data.SaveGame(false);
				d.Data.sysSave_.strs[10] = "前のエラー";
				d.Press(KEY0);
				for (int i = 0; i < 10; i++) {
					d.Press(UP);
				}
				Assert.Contains("復旧セーブ送信|⇒", d.Drawn());
				d.Press(SELECT);
				Assert.Contains("type=1", Http.lastUrl_);
				Property sent = Sent();
				Assert.Equal("復旧送信:前のエラー", sent.strs[0]);
				Assert.Equal(RecordStore.ReadRecord(0, 1), sent.bins[0]);
			} finally {
				Config.DEBUG = false;
			}
		}
	}
}
