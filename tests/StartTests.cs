// Tests of the start: boot, title, new game, save and continue, delete, config and quit.
using System.IO;
using form;
using game;
using main;
using Xunit;
using static tests.GameDriver;

namespace tests {
	/// <summary>
	/// Walks the boot and title flow through GameDriver. It covers reaching the title, starting a
	/// new game, saving from the in-game menu and continuing, a failed save, deleting a save, a
	/// config change and quitting. Menus are reached only by key presses, so the counts in Press
	/// calls follow each menu's row order, and Until waits for a screen or text to appear. A second
	/// driver opened on the same dir_ reads back what the first one wrote.
	/// </summary>
	[Collection("game")]
	public class StartTests {
		[Fact]
		public void StartReachesTheTitleMenu() {
			GameDriver d = new GameDriver();
			d.Until(() => SubType(d.Top) == 13);
			Assert.IsType<TitleForm>(form.FormManager.GetInstance().GetForm(0));
			Assert.Contains("最初から", d.Drawn());
		}

		[Fact]
		public void NewGameReachesTheGameScreenWithTheIslandName() {
			GameDriver d = new GameDriver();
			d.NewGame();
			Assert.Equal("わたしの島", d.Data.player_.GetHomeIsland().GetName());
			Assert.Contains("所持金", d.Drawn());
			d.Press(SOFT1);
			Assert.Equal(2, SubType(d.Top));
		}

		[Fact]
		public void SaveThenContinueRestoresTheGame() {
			GameDriver d = new GameDriver();
			d.NewGame();
			Player p = d.Data.player_;
			p.AddMoney(2, 1234);
			p.AddResearchPoint(1, Player.POINT.WOOD, 7, SubForm.GET_COIN_TYPE.IN_GAME);
			// Writes a raw save int directly to check it survives the save and load.
			d.Data.save_.ints[2] = 5;
			d.Data.player_.GetHomeIsland().name_ = "緑島";
			d.Press(SOFT1);
			d.Press(DOWN, DOWN, DOWN, SELECT);
			Assert.Equal(3, SubType(d.Top));
			// With DEBUG on the save also logs its size over every block.
			kairo.common.cfg.Config.DEBUG = true;
			try {
				d.Press(SELECT);
				d.Until(() => d.Drawn().Contains("ゲームセーブ完了"));
			} finally {
				kairo.common.cfg.Config.DEBUG = false;
			}

			GameDriver d2 = new GameDriver(d.dir_);
			d2.Until(() => SubType(d2.Top) == 13);
			// SELECT on the title's first row continues from the save.
			d2.Press(SELECT);
			d2.Until(() => d2.Top == d2.Data.frmGame_);
			Player p2 = d2.Data.player_;
			// A different Player instance shows the values came from disk, not from memory.
			Assert.NotSame(p, p2);
			Assert.Equal(1234, p2.GetMoney());
			Assert.Equal(7, p2.GetResearchPoint(Player.POINT.WOOD));
			Assert.Equal(5, d2.Data.save_.ints[2]);
			Assert.Equal("緑島", p2.GetHomeIsland().GetName());
		}

		[Fact]
		public void SaveWhenTheDataFolderIsGoneGoesToRecordStoreResumeAndFails() {
			GameDriver d = new GameDriver();
			d.NewGame();
			d.Press(SOFT1);
			d.Press(DOWN, DOWN, DOWN, SELECT);
			// A file where the data folder was: nothing can be written there, even as root.
			Directory.Delete(d.dir_, true);
			File.WriteAllText(d.dir_, "");
			// Keeps the old array. After the failure, resCom_.seb is replaced by a new non-null
			// array.
			kairo.unity.ui.Seb[] seb = d.Data.resCom_.seb;
			d.Press(SELECT);
			d.Until(() => d.Drawn().Contains("セーブに失敗しました"));
			Assert.NotNull(d.Data.resCom_.seb);
			Assert.NotSame(seb, d.Data.resCom_.seb);
		}

		[Fact]
		public void DeleteRemovesTheSave() {
			GameDriver d = new GameDriver();
			d.NewGame();
			d.Data.SaveGame(false);
			GameDriver d2 = new GameDriver(d.dir_);
			d2.Until(() => SubType(d2.Top) == 13);
			// Title rows down twice open the delete confirmation, sub type 1. LEFT then SELECT
			// confirms it.
			d2.Press(DOWN, DOWN, SELECT);
			d2.Until(() => SubType(d2.Top) == 1);
			d2.Press(LEFT, SELECT);
			d2.Until(() => SubType(d2.Top) == 13);
			d2.Press(SELECT);
			// Continuing now reports no save data and never reaches the game screen.
			d2.Until(() => d2.Drawn().Contains("セーブデータがありません"));
			Assert.NotSame(d2.Data.frmGame_, d2.Top);
		}

		[Fact]
		public void ConfigChangesPersistInTheSystemRecord() {
			GameDriver d = new GameDriver();
			d.NewGame();
			int bgm = d.Data.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL];
			d.Data.Push(new SubForm(5));
			// Two rows down reach the BGM level, and LEFT lowers it by one. SOFT2 then leaves the
			// screen and stores the change.
			d.Press(DOWN, DOWN, LEFT);
			d.Press(SOFT2);
			Assert.Equal(bgm - 1, d.Data.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL]);
			// Volume is level times 51; for example, level 4 gives 204.
			Assert.Equal((bgm - 1) * 51, kairo.unity.ui.SoundPlayer.GetInstance().GetVolume(0));
			GameDriver d2 = new GameDriver(d.dir_);
			Assert.Equal(bgm - 1, d2.Data.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL]);
		}

		[Fact]
		public void QuitTerminates() {
			GameDriver d = new GameDriver();
			d.NewGame();
			d.Press(SOFT1);
			d.Press(DOWN, DOWN, DOWN, SELECT);
			d.Press(DOWN, DOWN, DOWN, DOWN, DOWN, SELECT);
			Assert.Contains("ゲームを終了します", d.Drawn());
			// The first SELECT on the quit message leaves the app running; terminating takes
			// SELECT, LEFT, SELECT.
			d.Press(SELECT);
			Assert.False(d.app_.IsTerminated());
			d.Press(SELECT, LEFT, SELECT);
			Assert.True(d.app_.IsTerminated());
		}
	}
}
