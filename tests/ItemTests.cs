// Tests of the items and companions: item list pop-ups and their animations, strengthening, equipping, parting, the action menu's events.
using data;
using form;
using game;
using Xunit;
using static tests.GameDriver;

namespace tests {
	/// <summary>
	/// The collection keeps these tests from running in parallel with the other game tests that
	/// share static state.
	/// </summary>
	[Collection("game")]
	public class ItemTests {
		// A new game with the main menu's entry row opened (0 companions, 1 actions, 2 items).
		static GameDriver Start() {
			GameDriver d = new GameDriver();
			d.NewGame();
			return d;
		}

		static void Points(GameDriver d, Player.POINT p, int n) {
			d.Data.player_.AddResearchPoint(1, p, n, SubForm.GET_COIN_TYPE.IN_GAME);
		}

		// Main menu -> items -> tab row (0 equipment, 1 consumables, 2 survival) -> item list 23.
		static void OpenItems(GameDriver d, int tab) {
			// SOFT1 opens the main menu, and two DOWN presses reach the items row (row 2).
			d.Press(SOFT1, DOWN, DOWN, SELECT);
			for (int i = 0; i < tab; i++) {
				d.Press(DOWN);
			}
			d.Press(SELECT);
			Assert.Equal(23, SubType(d.Top));
		}

		// Skips the falling costs, the hit and the hold of an animation (24/26/32/68) to its result.
		static void ToResult(GameDriver d, int type) {
			Assert.Equal(type, SubType(d.Top));
			// Three SELECT presses bring the animation to its result, but nothing is paid or given
			// until the next SELECT.
			d.Press(SELECT, SELECT, SELECT);
		}

		static string Story(GameDriver d) {
			Assert.Equal(0, SubType(d.Top));
			// Story lines are joined with "|" so that a test can match text inside any one of
			// them.
			return string.Join("|", ((SubForm) d.Top).textAry_);
		}

		// Closes story texts and notices until another form is on top.
		static void Dismiss(GameDriver d) {
			for (int i = 0; i < 60 && (SubType(d.Top) == 0 || SubType(d.Top) == 4); i++) {
				d.Press(SELECT);
			}
		}

		[Fact]
		public void TapOnATabSwitchesTheList() {
			GameDriver d = new GameDriver();
			d.NewGame();
			OpenItems(d, 0);
			// Tapping a tab switches the list to tab 2 (value1_) without a key press, and Tap
			// returns false for it.
			Assert.False(d.app_.Tap(125, 90));
			Assert.Equal(2, ((SubForm) d.Top).value1_);
		}

		[Fact]
		public void SurvivalLevelUpPaysOnlyOnConfirm() {
			GameDriver d = Start();
			// The knife level-up here costs 10 wood and 5 ore, so going from level 0 to 1 leaves
			// both points at 0.
			Points(d, Player.POINT.WOOD, 10);
			Points(d, Player.POINT.ORE, 5);
			OpenItems(d, 2);
			Survival knife = d.Data.survivalList_[0];
			d.Press(SELECT);
			Assert.Contains("ナイフ Lv 1", d.Drawn());
			d.Press(SELECT);
			ToResult(d, 24);
			Assert.Contains("レベルアップ！", d.Drawn());
			// While the result shows, the points and the level are still unchanged.
			Assert.Equal(10, d.Data.player_.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(0, knife.GetLv());
			d.Press(SELECT);
			Assert.Equal(1, knife.GetLv());
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.ORE));
			Assert.Contains("効果が\n10に", Story(d));
		}

		[Fact]
		public void LevelUpShortOfPointsAsksForAnExchange() {
			GameDriver d = Start();
			Points(d, Player.POINT.WOOD, 10);
			OpenItems(d, 2);
			// With 10 wood but no ore, SELECT opens the point check with needCoin_ 2, and the
			// level stays at 0.
			d.Press(SELECT, SELECT);
			Assert.Equal(SubForm.TYPE_POINT_CHECK_DIALOG, SubType(d.Top));
			Assert.Equal(2, ((SubForm) d.Top).needCoin_);
			Assert.Equal(0, d.Data.survivalList_[0].GetLv());
		}

		[Fact]
		public void CreatingNConsumablesPaysNTimesTheCost() {
			GameDriver d = Start();
			// The two RIGHT presses raise the count to 3; 3 herbs leave 1 of the 7 food and none
			// of the 3 wood, which works out to 2 food and 1 wood each.
			Points(d, Player.POINT.FOOD, 7);
			Points(d, Player.POINT.WOOD, 3);
			OpenItems(d, 1);
			Consumables herb = d.Data.consList_[1];
			d.Press(SELECT);
			Assert.Equal(25, SubType(d.Top));
			d.Press(DOWN, SELECT);
			Assert.Contains("作成する", d.Drawn());
			d.Press(RIGHT, RIGHT, SELECT, SELECT);
			ToResult(d, 26);
			Assert.Equal(0, herb.GetNum());
			d.Press(SELECT);
			Assert.Equal(3, herb.GetNum());
			Assert.Equal(1, d.Data.player_.GetResearchPoint(Player.POINT.FOOD));
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(23, SubType(d.Top));
		}

		[Fact]
		public void UsingAConsumableUsesOneUpUnlessUseOnly() {
			GameDriver d = Start();
			// Item 0 is use-only, so after use its count stays at 1 and the story says 何度でも; the
			// herb (item 1) drops from 2 to 1.
			d.Data.consList_[0].Add(1);
			d.Data.consList_[1].Add(2);
			OpenItems(d, 1);
			d.Press(SELECT, SELECT);
			Assert.Equal(1, d.Data.consList_[0].GetNum());
			Assert.Contains("何度でも", Story(d));
			Dismiss(d);
			d.Press(DOWN, SELECT, SELECT);
			Assert.Contains("薬草を使いました", Story(d));
			Dismiss(d);
			Assert.Equal(1, d.Data.consList_[1].GetNum());
		}

		[Fact]
		public void CombineUsesMaterialsAndBaseAndYieldsTheResult() {
			GameDriver d = Start();
			// The stick is the base, the stone is the material, and together with 10 wood they
			// make the spear; the base is still counted while the result shows.
			Equip stick = d.Data.equipList_[0], stone = d.Data.equipList_[2], spear = d.Data.equipList_[1];
			stick.Add(1);
			stone.Add(1);
			Points(d, Player.POINT.WOOD, 10);
			OpenItems(d, 0);
			d.Press(SELECT);
			Assert.Equal(31, SubType(d.Top));
			d.Press(SELECT);
			Assert.Contains("？？？？？を作る", d.Drawn());
			d.Press(SELECT);
			ToResult(d, 32);
			Assert.Equal(1, stick.GetNum());
			d.Press(SELECT);
			Assert.Equal(0, stick.GetNum());
			Assert.Equal(0, stone.GetNum());
			Assert.Equal(0, d.Data.player_.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(1, spear.GetNum());
			Assert.Equal(0, stick.compOk_);
		}

		[Fact]
		public void StrengtheningChargesMedalsAndRaisesTheLevel() {
			GameDriver d = Start();
			Equip spear = d.Data.equipList_[1];
			spear.Add(1);
			Points(d, Player.POINT.GOLD, 3);
			// With 3 medals, strengthening costs 2 and leaves 1; strengthen_ becomes 1, and the
			// next strengthening costs 4.
			d.Data.Push(SubForm.CreateSmithEquip(spear));
			ToResult(d, SubForm.TYPE_SMITH_EQUIP);
			Assert.Equal(3, d.Data.player_.GetResearchPoint(Player.POINT.GOLD));
			d.Press(SELECT);
			Assert.Equal(1, spear.strengthen_);
			Assert.Equal(1, d.Data.player_.GetResearchPoint(Player.POINT.GOLD));
			Assert.Contains("石のやり +1", d.Drawn());
			d.Press(SELECT, SELECT);
			Assert.Contains("強化しました", Story(d));
			Assert.Equal(4, spear.GetStrengthenCost());
		}

		[Fact]
		public void EquippingOnTheStatusPageRefusesASecondWeapon() {
			GameDriver d = Start();
			Enemy e = AddCompanion(d, 1);
			d.Data.equipList_[0].Add(1);
			d.Data.equipList_[1].Add(1);
			// The test waits for form type 21 and then opens the status page (type 33), which must
			// show 性格.
			d.Press(SOFT1, SELECT, DOWN, SELECT);
			d.Until(() => SubType(d.Top) == 21);
			d.Press(SELECT);
			Assert.Equal(33, SubType(d.Top));
			Assert.Contains("性格", d.Drawn());
			d.Press(DOWN);
			Assert.Contains("装備を追加する", d.Drawn());
			d.Press(SELECT);
			Assert.Equal(34, SubType(d.Top));
			// Equipping the stick from the choice form (type 34) moves it onto the companion, so
			// its stock drops to 0.
			d.Press(SELECT, SELECT, SELECT);
			Assert.Equal(33, SubType(d.Top));
			Assert.Same(d.Data.equipList_[0], e.GetEquip(0));
			Assert.Equal(0, d.Data.equipList_[0].GetNum());
			// Adding the spear as a second weapon is refused, and the companion still has one
			// piece of equipment.
			d.Press(SELECT, SELECT);
			Assert.Contains("武器は二つ装備できません", d.Drawn());
			Assert.Equal(1, e.GetEquip().Size());
			Dismiss(d);
			// Removing the stick returns it to stock (count 1) and leaves the companion with no
			// equipment.
			d.Press(SOFT2, UP, SOFT1);
			Assert.Equal(0, e.GetEquip().Size());
			Assert.Equal(1, d.Data.equipList_[0].GetNum());
		}

		[Fact]
		public void NewCompanionViewShowsTheGivenEnemyAndTheChoice() {
			GameDriver d = Start();
			SubForm f = new SubForm(36);
			// The type 36 form is given a gacha enemy directly; RIGHT then SELECT stores choice 1
			// and returns to the game form.
			f.targetEnemy_ = d.Data.enemyList_[3].GetGachaEnemy(2, 0);
			d.Data.Push(f);
			d.Press(0, RIGHT);
			Assert.Contains("あたらしい仲間", d.Drawn());
			Assert.Contains("ゴロン", d.Drawn());
			d.Press(SELECT);
			Assert.Same(d.Data.frmGame_, d.Top);
			Assert.Equal(1, f.result_);
		}

		[Fact]
		public void PartingRemovesACompanionOutsideTheParty() {
			GameDriver d = Start();
			Enemy party = AddCompanion(d, 0);
			Enemy other = AddCompanion(d, 2);
			JoinParty(d, 0);
			d.Press(SOFT1, SELECT, UP, SELECT);
			Assert.Equal(37, SubType(d.Top));
			d.Press(SELECT, LEFT, SELECT);
			// The companion reached with UP is parted after LEFT and SELECT; only the party member
			// stays in the box.
			Assert.Equal(new object[] { party }, d.Data.player_.enemyBox_.ToArray());
			Assert.Contains("モクモクは", Story(d));
		}

		// Battle party: 入替え on a member lets the next chosen companion take its place (an outsider
		// joins, the member leaves; two members swap); 戦闘に参加 gives the lowest free place and
		// leaves a member where it is.
		[Fact]
		public void ReplacingOnTheBattleScreenAndJoiningAtTheLowestFreePlace() {
			GameDriver d = Start();
			Enemy a = AddCompanion(d, 0), b = AddCompanion(d, 1), c = AddCompanion(d, 2), e = AddCompanion(d, 3);
			JoinParty(d, 0);
			JoinParty(d, 1);
			d.Press(SOFT1, SELECT, SELECT, SELECT, DOWN, SELECT);
			Assert.Equal(19, SubType(d.Top));
			Assert.Contains("入替え", d.Drawn());
			d.Press(DOWN, DOWN, SELECT);
			// 入替え on a (place 0) with c chosen gives c place 0 and takes a out (-1), while b keeps
			// place 1.
			Assert.Equal(new[] { -1, 1, 0 }, new[] { a.forceID_, b.forceID_, c.forceID_ });
			d.Press(SELECT, DOWN, SELECT, UP, SELECT);
			// Swapping two members exchanges their places: b now has 0 and c has 1.
			Assert.Equal(new[] { 0, 1 }, new[] { b.forceID_, c.forceID_ });
			d.Press(SOFT2);
			JoinParty(d, 0);
			JoinParty(d, 3);
			JoinParty(d, 1);
			// a joins at place 2 and e at place 3, the lowest free places; b is already a member
			// and keeps place 0.
			Assert.Equal(new[] { 2, 0, 1, 3 }, new[] { a.forceID_, b.forceID_, c.forceID_, e.forceID_ });
		}

		[Fact]
		public void WithFlag7PartingGoesToTheMasterUpTo30() {
			GameDriver d = Start();
			Player p = d.Data.player_;
			// With flag 7 on and 29 masters, the first parting fills the master list to 30.
			p.EventFlagOn(7);
			for (int i = 0; i < 29; i++) {
				p.AddMaster(-1, "x", 0, 1, 0, 1);
			}
			AddCompanion(d, 0);
			AddCompanion(d, 1);
			d.Press(SOFT1, SELECT, UP, SELECT, SELECT, SELECT);
			Dismiss(d);
			Assert.Equal(30, p.GetMasterSize());
			d.Press(SOFT1, SELECT, UP, SELECT, SELECT, SELECT);
			// The second parting is refused: the list stays at 30, the companion stays in the box,
			// and the story says これ以上.
			Assert.Equal(30, p.GetMasterSize());
			Assert.Equal(1, p.enemyBox_.Size());
			Assert.Contains("これ以上", Story(d));
		}

		[Fact]
		public void ActionMenuShowsTheMissingBuildingsEventOnce() {
			GameDriver d = Start();
			// The first time, the action menu's first entry shows the missing-building story; the
			// second time, SELECT returns straight to the game; the entry reached with UP shows
			// the other building's story.
			d.Press(SOFT1, DOWN, SELECT, SELECT);
			Assert.Equal("仲間紹介所がまだありません。", Story(d));
			Dismiss(d);
			Assert.Same(d.Data.frmGame_, d.Top);
			d.Press(SOFT1, SELECT, SELECT);
			Assert.Same(d.Data.frmGame_, d.Top);
			d.Press(SOFT1, SELECT, UP, SELECT);
			Assert.StartsWith("研究所がまだありません。", Story(d));
		}
	}
}
