// Starts the game as the host does, in a data folder of its own, and feeds it key frames.
using System;
using System.IO;
using kairo.unity.form;
using kairo.unity.ui;
using main;
using Xunit;

namespace tests {
	[CollectionDefinition("game", DisableParallelization = true)]
	public class GameCollection {
	}

	public class GameDriver {
		public const int LEFT = 65536, UP = 131072, RIGHT = 262144, DOWN = 524288, SELECT = 1048576, SOFT1 = 2097152, SOFT2 = 4194304;
		public readonly Main app_;
		public readonly string dir_;

		public GameDriver(string dir = null) {
			dir_ = dir ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir_);
			AppData.apdat_ = null;
			typeof(form.SubForm).GetField("mainMenuSelect_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
			app_ = new Main();
			app_.Start();
			Frame(0);
		}

		public AppData Data { get { return AppData.GetInstance(); } }

		public FormBase Top { get { return form.FormManager.GetInstance().GetTopForm(); } }

		public void Frame(params int[] keys) {
			foreach (int k in keys) {
				Canvas.GetInstance().SetKeys(k);
				app_.Update();
			}
		}

		// Presses a key and lets it go on the next frame.
		public void Press(params int[] keys) {
			foreach (int k in keys) {
				Frame(k, 0);
			}
		}

		public string Drawn() {
			return string.Join("|", Canvas.GetInstance().GetGraphics().strings_);
		}

		// Runs frames without keys until the top form is of the given type.
		public void Until(Func<bool> done, int frames = 200) {
			for (int i = 0; i < frames && !done(); i++) {
				Frame(0);
			}
			Assert.True(done(), "not reached; drawn: " + Drawn());
		}

		public static int SubType(FormBase f) {
			return f is form.SubForm ? ((form.SubForm) f).type_ : -1;
		}

		public static data.Enemy AddCompanion(GameDriver d, int id) {
			data.Enemy e = d.Data.enemyList_[id].GetGachaEnemy(1, 4);
			d.Data.player_.AddEnemyBox(e);
			return e;
		}

		// From the game screen (main menu on 仲間): 戦闘ﾒﾝﾊﾞｰ, the companion of the row, 戦闘に参加, 戻る.
		public static void JoinParty(GameDriver d, int row) {
			d.Press(SOFT1, SELECT, SELECT);
			for (int i = 0; i < row; i++) {
				d.Press(DOWN);
			}
			d.Press(SELECT, SELECT, SOFT2);
		}

		// From the title menu: new game (with the overwrite confirmation), up to the game screen.
		public void NewGame() {
			Until(() => SubType(Top) == 13);
			Press(DOWN, SELECT);
			Until(() => SubType(Top) == 1);
			Press(LEFT, SELECT);
			Until(() => Top == Data.frmGame_);
		}
	}
}
