// Tests of the islands: island info (departure, invest), the point check and medal exchange, and the find-area reveal.
using data;
using form;
using game;
using kairo.common.cfg;
using Xunit;
using static tests.GameDriver;

namespace tests {
	/// <summary>
	/// The collection runs these tests one at a time, because each GameDriver resets static game
	/// state and Config.DEBUG is static too.
	/// </summary>
	[Collection("game")]
	public class IslandTests {
		// A new game, with one living companion in the battle party when party is set.
		static GameDriver Start(bool party = true) {
			GameDriver d = new GameDriver();
			d.NewGame();
			if (party) {
				// Companion 0 joins on battle party row 0, so departure checks have a living party
				// member to send.
				AddCompanion(d, 0);
				JoinParty(d, 0);
			}
			return d;
		}

		static void Medals(GameDriver d, int n) {
			// Medals are the GOLD research points, and the tests read the payments back through
			// GetResearchPoint(GOLD).
			d.Data.player_.AddResearchPoint(1, Player.POINT.GOLD, n, SubForm.GET_COIN_TYPE.IN_GAME);
		}

		// Opens the island info as a player does: the game screen's マップ key, RIGHT up to the
		// island, SELECT. The island is found first, as the debug entries find it.
		static SubForm OpenIsland(GameDriver d, int id) {
			Island island = d.Data.islandList_[id];
			// hide_ = 1 marks the island as found; WorldMapOffersOnlyFoundIslandsAndGoesBack shows
			// that an island not marked this way stays off the map.
			island.hide_ = 1;
			d.Press(SOFT2);
			// Drawn joins the strings with "|", so "⇒|" followed by the name means the cursor is
			// on that island; at most four RIGHT presses are tried.
			for (int i = 0; i < 4 && !d.Drawn().Contains("⇒|" + island.GetName()); i++) {
				d.Press(RIGHT);
			}
			d.Press(SELECT);
			// One keyless frame lets the island info that SELECT pushed become the top form before
			// it is returned.
			d.Frame(0);
			return (SubForm) d.Top;
		}

		// Presses SELECT until the story text or notice on top has gone.
		static void Dismiss(GameDriver d) {
			// The cap of 40 presses keeps a form that never closes from looping forever; the
			// assertion that follows in each test then reports it.
			for (int i = 0; i < 40 && (SubType(d.Top) == 0 || SubType(d.Top) == 4); i++) {
				d.Press(SELECT);
			}
		}

		[Fact]
		public void WorldMapOffersOnlyFoundIslandsAndGoesBack() {
			GameDriver d = Start(false);
			GameForm game = d.Data.frmGame_;
			// SOFT2 switches the game form itself to mode 1 instead of pushing a form, and a
			// second SOFT2 on the game form brings mode 0 back.
			d.Press(SOFT2);
			Assert.Equal(1, game.mode_);
			Assert.Contains("⇒|わたしの島", d.Drawn());
			Assert.DoesNotContain("ヤシの島", d.Drawn());
			// Only island 0 (わたしの島) is listed, so one RIGHT press reaches it; SOFT2 in its info
			// returns to the game form.
			d.Press(RIGHT, SELECT);
			Assert.Equal(0, ((SubForm) d.Top).wChip_.islandId_);
			d.Press(SOFT2);
			Assert.Same(game, d.Top);
			d.Press(SOFT2);
			Assert.Equal(0, game.mode_);
			// Back in mode 0, SOFT1 opens the main menu (SubForm type 2).
			d.Press(SOFT1);
			Assert.Equal(2, SubType(d.Top));
		}

		[Fact]
		public void DepartingPaysTwoMedalsAndShowsTheNotice() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			// With 5 medals and a departure cost of 2, 3 medals must remain after departing.
			Medals(d, 5);
			OpenIsland(d, 1);
			Assert.Contains("ヤシの島", d.Drawn());
			d.Press(SELECT);
			// The first SELECT only shows the confirmation naming the cost; the medals are paid on
			// the second SELECT.
			Assert.Contains("メダルを2個消費して", ((SubForm) d.Top).text_);
			d.Press(SELECT);
			Assert.Equal(28, SubType(d.Top));
			Assert.Equal(3, p.GetResearchPoint(Player.POINT.GOLD));
			Assert.Equal(1, p.GetSearchMap().id_);
			// One frame lets the notice draw its departure text before the test waits for the game
			// screen to return.
			d.Frame(0);
			Assert.Contains("ヤシの島へ出発します", d.Drawn());
			d.Until(() => d.Top == d.Data.frmGame_);
		}

		// The companion joins on the battle party screen (companion menu 戦闘ﾒﾝﾊﾞｰ, menu 戦闘に参加);
		// the colosseum island then needs no medals.
		[Fact]
		public void CompanionJoinedOnTheBattleScreenDepartsToTheColosseumWithoutMedals() {
			GameDriver d = Start(false);
			Enemy e = AddCompanion(d, 0);
			// SOFT1 and SELECT reach the companion menu; the drawn text must offer 戦闘ﾒﾝﾊﾞｰ before
			// the next two SELECT presses open the companion's menu.
			d.Press(SOFT1, SELECT);
			Assert.Contains("戦闘ﾒﾝﾊﾞｰ", d.Drawn());
			d.Press(SELECT, SELECT);
			Assert.Contains("戦闘に参加", d.Drawn());
			d.Press(SELECT);
			Assert.Equal(19, SubType(d.Top));
			// The first companion to join gets force ID 0, the first place in the party.
			Assert.Equal(0, e.GetForceID());
			d.Press(SOFT2);
			OpenIsland(d, 2);
			// Departing to island 2 with no medals at all still reaches type 28, and GOLD stays at
			// 0.
			d.Press(SELECT, SELECT);
			Assert.Equal(28, SubType(d.Top));
			Assert.Equal(2, d.Data.player_.GetSearchMap().id_);
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.GOLD));
		}

		[Fact]
		public void DepartingWithoutMedalsOpensThePointCheckThenBilling() {
			GameDriver d = Start();
			OpenIsland(d, 1);
			d.Press(SELECT);
			// With no medals the first SELECT opens the point check dialog instead of the
			// departure confirmation.
			Assert.Equal(SubForm.TYPE_POINT_CHECK_DIALOG, SubType(d.Top));
			d.Frame(0);
			Assert.Contains("メダルが足りません", d.Drawn());
			d.Press(SELECT);
			d.Frame(0);
			Assert.IsType<system.form.BillingForm>(d.Top);
			// Leaving billing with SOFT2 ends on type 46, and no search map has been set.
			d.Press(SOFT2);
			Assert.Equal(46, SubType(d.Top));
			Assert.Null(d.Data.player_.GetSearchMap());
		}

		[Fact]
		public void DepartureIsRefusedWithoutPartyWhileExploringOrWhileTheHeliFlies() {
			GameDriver d = Start(false);
			Player p = d.Data.player_;
			Medals(d, 5);
			OpenIsland(d, 1);
			d.Press(SELECT);
			// The party check refuses before anything is paid, so GOLD is still 5.
			Assert.Equal("出発できる仲間がいません。", ((SubForm) d.Top).textAry_[0]);
			Assert.Equal(5, p.GetResearchPoint(Player.POINT.GOLD));
			Dismiss(d);
			d.Press(SOFT2);
			Assert.Same(d.Data.frmGame_, d.Top);

			d = Start();
			p = d.Data.player_;
			Medals(d, 5);
			// state_ 1 together with a search course counts as exploring; the refusal text names
			// the course, and no search map is set.
			p.state_ = 1;
			p.searchCourse_ = new SearchCourse(d.Data.courseList_[0]);
			OpenIsland(d, 1);
			d.Press(SELECT);
			Assert.Equal("わたしの島の\n浜辺コースを探検中です", ((SubForm) d.Top).text_);
			Assert.Null(p.GetSearchMap());

			d = Start();
			p = d.Data.player_;
			// The heli is flying to island 2, so LEFT and SELECT (the same entry the invest test
			// uses) are refused with the text naming that island.
			p.heliState_ = 1;
			p.heliGoIsland_ = 2;
			OpenIsland(d, 1);
			d.Press(LEFT, SELECT);
			Assert.Equal("まつりの島へ向かっています", ((SubForm) d.Top).text_);
			Assert.Null(p.GetSearchMap());
		}

		[Fact]
		public void IslandInfoJumpsToTheHomeMapAndToTheSearchMap() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			// Once a search map exists, SELECT in island 1's info jumps there (currentMapIndex_
			// 1), and island 0's info jumps back to map 0.
			p.GoSearchMap(1);
			OpenIsland(d, 1);
			d.Press(SELECT);
			Assert.Equal(1, p.currentMapIndex_);
			Assert.Same(d.Data.frmGame_, d.Top);
			OpenIsland(d, 0);
			d.Press(SELECT);
			Assert.Equal(0, p.currentMapIndex_);
			Assert.Same(d.Data.frmGame_, d.Top);
		}

		[Fact]
		public void InvestIsRefusedWithoutMoneyAndPaidOnceAfterTheConfirm() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			SubForm f = OpenIsland(d, 1);
			// The first try with no money is refused, and the notice closes back to the island
			// info f.
			d.Press(LEFT, SELECT);
			Dismiss(d);
			Assert.Same(f, d.Top);
			// 50 is still short; after another 100 (150 in total) the confirmation (type 1) opens,
			// but the 100 is taken only on its SELECT.
			p.AddMoney(2, 50);
			d.Press(SELECT);
			Assert.Equal("お金がたりません", ((SubForm) d.Top).text_);
			Dismiss(d);
			Assert.Same(f, d.Top);
			p.AddMoney(2, 100);
			d.Press(SELECT);
			Assert.Equal(1, SubType(d.Top));
			Assert.Equal(150, p.GetMoney());
			d.Press(SELECT);
			Assert.Equal(50, p.GetMoney());
			// The remaining forms are closed; money staying at 50 shows a single payment, and the
			// heli is then bound for island 1.
			for (int i = 0; i < 10 && d.Top == f; i++) {
				d.Press(SELECT);
			}
			Assert.Same(d.Data.frmGame_, d.Top);
			Assert.Equal(50, p.GetMoney());
			Assert.Equal(1, p.heliState_);
			Assert.Equal(1, p.heliGoIsland_);
		}

		// The point check opened from a screen, as the item list does when wood falls short.
		static SubForm OpenWoodCheck(GameDriver d, int coins) {
			// Type 23 is the item list; setting needCoin_ to 2 by hand fixes the medal price of
			// the exchange that SELECT accepts.
			SubForm f = new SubForm(23);
			d.Data.frmGame_.Push(f);
			d.Frame(0);
			SubForm check = f.CreatePointCheckDialog(Player.POINT.WOOD);
			check.needCoin_ = coins;
			f.Push(check);
			d.Press(SELECT);
			d.Frame(0);
			return f;
		}

		[Fact]
		public void ExchangingMedalsForWoodGivesThreeAMedal() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			Medals(d, 5);
			OpenWoodCheck(d, 2);
			// Two medals give 6 wood, 3 per medal, and GOLD drops from 5 to 3.
			Assert.Equal(6, p.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(3, p.GetResearchPoint(Player.POINT.GOLD));
			Assert.Contains("木材 6 を手に入れた", d.Drawn());
		}

		[Fact]
		public void ExchangeWithTooFewMedalsShowsANoticeOrTheBillingScreen() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			// One medal against 2 needed only shows a notice; with event flag 6 on, the same
			// shortfall opens billing instead, and closing it leaves both points unchanged.
			Medals(d, 1);
			SubForm f = OpenWoodCheck(d, 2);
			Assert.Equal("メダルがたりません", ((SubForm) d.Top).text_);
			Dismiss(d);
			p.EventFlagOn(6);
			SubForm check = f.CreatePointCheckDialog(Player.POINT.WOOD);
			check.needCoin_ = 2;
			f.Push(check);
			d.Press(SELECT);
			d.Frame(0);
			Assert.IsType<system.form.BillingForm>(d.Top);
			d.Press(SOFT2);
			Assert.Same(f, d.Top);
			Assert.Equal(0, p.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(1, p.GetResearchPoint(Player.POINT.GOLD));
		}

		[Fact]
		public void DebugEntryUncoversTheAreaAndPops() {
			GameDriver d = Start();
			// A scale of 50 lets the test see both the reveal's zoom to 100 and its return to 50.
			d.Data.frmGame_.SetScale(50);
			// Config.DEBUG is static, so the finally clause turns it off even when a press throws,
			// keeping it from leaking into other tests.
			Config.DEBUG = true;
			try {
				// With DEBUG on, key value 1 opens the debug entries, and the twentieth entry
				// (after 19 DOWN presses) starts the reveal of type 45.
				d.Press(1);
				for (int i = 0; i < 19; i++) {
					d.Press(DOWN);
				}
				d.Press(SELECT);
			} finally {
				Config.DEBUG = false;
			}
			Assert.Equal(45, SubType(d.Top));
			Area a = d.Data.areaList_[0];
			GameForm game = d.Data.frmGame_;
			Map home = d.Data.player_.GetHomeMap();
			// The home map's shop menu grows from 0 to 3 entries, so uncovering area 0 adds its
			// buildings.
			Assert.Equal(0, home.menuShop_.Size());
			bool sign = false;
			int scale = 0;
			// Up to 400 frames; each frame records whether 浜辺 was drawn and the largest scale
			// seen.
			for (int i = 0; i < 400 && d.Top != game; i++) {
				d.Frame(0);
				sign |= d.Drawn().Contains("浜辺");
				scale = System.Math.Max(scale, game.scale_);
			}
			Assert.True(sign);
			Assert.Same(game, d.Top);
			Assert.Equal(1, a.hide_);
			Assert.Equal(0, a.drawObject_);
			Assert.Equal(100, scale);
			Assert.Equal(50, game.scale_);
			Assert.Equal(3, home.menuShop_.Size());
		}

		[Fact]
		public void ActionMenuEntriesOfTheUncoveredBuildingsLeaveTheGameUsable() {
			GameDriver d = Start(false);
			GameForm game = d.Data.frmGame_;
			// The reveal is pushed directly, without debug mode, before the action menu entries
			// are tried.
			game.Push(SubForm.CreateFindArea(d.Data.areaList_[0]));
			d.Until(() => d.Top == game, 400);
			// In each round the loop picks entry i of the action menu, closes what it shows,
			// checks that the game form is on top, and reopens the menu with SOFT1 and SELECT.
			d.Press(SOFT1, DOWN, SELECT);
			for (int i = 0; i < 4; i++) {
				Assert.Equal(SubForm.TYPE_ACTION_MENU, SubType(d.Top));
				for (int k = 0; k < i; k++) {
					d.Press(DOWN);
				}
				d.Press(SELECT);
				Dismiss(d);
				Assert.Same(game, d.Top);
				d.Press(SOFT1, SELECT);
			}
		}

		[Fact]
		public void AreaOnTheOtherMapFadesThereAndBack() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			// The player is on map 1 while area 1 lies on the other map; within 20 frames the
			// reveal switches to map 0, and when it ends the player is back on map 1.
			p.GoSearchMap(1);
			p.currentMapIndex_ = 1;
			Area a = d.Data.areaList_[1];
			d.Data.frmGame_.Push(SubForm.CreateFindArea(a));
			d.Until(() => p.currentMapIndex_ == 0, 20);
			d.Until(() => d.Top == d.Data.frmGame_, 400);
			Assert.Equal(1, p.currentMapIndex_);
			Assert.Equal(1, a.hide_);
		}

		[Fact]
		public void AreaWithoutParentChipEndsAtOnce() {
			GameDriver d = Start();
			// Area 4's reveal must end within 30 frames and still mark the area as found.
			Area a = d.Data.areaList_[4];
			d.Data.frmGame_.Push(SubForm.CreateFindArea(a));
			d.Until(() => d.Top == d.Data.frmGame_, 30);
			Assert.Equal(1, a.hide_);
		}
	}
}
