// Game screen: shows money, date and points, opens the main menu and the world map, and holds the view state the screens use.
using System;
using kairo.common.cfg;
using game;
using main;
using Vector = java.util.Vector;
using Graphics = kairo.unity.ui.Graphics;

namespace form {
	/// <summary>
	/// Game screen that keeps the camera, zoom and map mode, handles the menu and map soft keys,
	/// and draws the sky, the cursor and the top bar each frame.
	/// </summary>
	public class GameForm : form.MyFormBase {
		//	ゲーム表示領域 (上は情報バー)
		public static int VIEW_X = 0;
		public static int VIEW_Y = 40;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;
		/// <summary>
		/// Set by ChangeState and ResetOffscreen, and cleared at the end of every Draw.
		/// </summary>
		public bool refreshTopBar_ = true;
		//	拡大率 (%)
		public int scale_ = 100;
		//	表示領域の左上のマップ座標
		public int camX_;
		public int camY_;
		//	0 = 島の画面, 1 = ワールドマップ
		public int mode_;
		//	ワールドマップで選んでいる島 (見つけた島の中の順番)
		private int mapFocus_;
		//	cameraMode_ 1 のときカメラが追う相手
		public Human focus_;
		/// <summary>
		/// While this is 1, Update re-centres camX_/camY_ on focus_ every frame; SetCursor sets it
		/// back to 0.
		/// </summary>
		public int cameraMode_;
		//	0 = 通常 (メニューを開ける)
		private int state_;
		private bool playerCursor_ = true;

		//	空の色の変わり目 {分, r, g, b}
		private static readonly int[][] SKY = {
			new int[] { 0, 16, 24, 64 },
			new int[] { 300, 16, 24, 64 },
			new int[] { 360, 255, 170, 120 },
			new int[] { 540, 120, 190, 255 },
			new int[] { 960, 120, 190, 255 },
			new int[] { 1080, 255, 140, 80 },
			new int[] { 1200, 16, 24, 64 },
			new int[] { 1440, 16, 24, 64 }
		};

		public GameForm() : base(AppData.FORMID_GAME) { }

		public override bool Update() {
			base.Update();
			PlayBGM();
			if (cameraMode_ == 1 && focus_ != null) {
				camX_ = (int) focus_.x_ - GetGameWidth() / 2;
				camY_ = (int) focus_.y_ - GetGameHeight() / 2;
			}
			if (mode_ == 1) {
				SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_MODORU]);
				// While state_ is non-zero, map input is skipped but the form stays current.
				return state_ != 0 || UpdateWorldMap();
			}
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_MENU], AppData.softLabels_[AppData.SOFT_MAP]);
			if (state_ != 0) {
				return true;
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MENU)) {
				return Push(new SubForm(2, 0, 0));
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MAP)) {
				mode_ = 1;
				// Opening the map always selects the first found island, so mapFocus_ is a valid
				// index into GetFoundIslands.
				mapFocus_ = 0;
				return true;
			}
			// Key bit 1 is digit 0 in the host's key map.
			if (Config.DEBUG && canvas_.CheckKeyPulse(1)) {
				return Push(new DebugForm());
			}
			return true;
		}

		//	左右で島を選び、決定で島の情報を開く。戻るで島の画面へ
		private bool UpdateWorldMap() {
			Vector found = GetFoundIslands();
			int n = found.Size();
			if (canvas_.CheckKeyRepeat(65536)) {
				// Wraps around: with 3 islands, LEFT at 0 gives (0 - 1 + 3) % 3 = 2.
				mapFocus_ = (mapFocus_ - 1 + n) % n;
			}
			if (canvas_.CheckKeyRepeat(262144)) {
				mapFocus_ = (mapFocus_ + 1) % n;
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				mode_ = 0;
			} else if (canvas_.CheckKeyPulse(1048576)) {
				return Push(SubForm.CreateIslandInfo((WorldChip) found.ElementAt(mapFocus_)));
			}
			return true;
		}

		//	見つけた島 (hide_ が 1) の WorldChip
		private Vector GetFoundIslands() {
			Vector v = new Vector();
			// The list follows the order of worldMap_.chips_, so the index selected in
			// UpdateWorldMap matches the one drawn in Draw.
			foreach (WorldChip c in apdat_.worldMap_.chips_) {
				if (c.GetIsland().hide_ == 1) {
					v.AddElement(c);
				}
			}
			return v;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			Player player = apdat_.player_;
			int[] sky = GetBackColor();
			g.SetColor(sky[0], sky[1], sky[2]);
			g.FillRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			if (playerCursor_ && mode_ == 0) {
				int[] c = player.GetCursor();
				// Map to screen: at scale 200, with c[0] = 130 and camX_ = 100, x = 0 + 30 * 200 /
				// 100 = 60.
				apdat_.resCom_.DrawSeb(g, VIEW_X + (c[0] - camX_) * scale_ / 100, VIEW_Y + (c[1] - camY_) * scale_ / 100, AppData.RESCOM_SEB_CURSOR, 0);
			}
			g.SetColor(244, 245, 241);
			g.FillRect(0, 0, VIEW_W, VIEW_Y);
			g.SetColor(AppData.COLOR_FONT_BLACK);
			g.DrawString(LT("所持金 <0>", AppData.CommaSeparate(player.GetMoney())), 4, 2);
			// The month is stored from 0, so 1 is added for display.
			g.DrawString(LT("<0>年 <1>月", apdat_.save_.ints[AppData.SAVEI_YEAR] + "\t" + (apdat_.save_.ints[AppData.SAVEI_MONTH] + 1)), 4, 20);
			g.SetColor(255, 255, 255);
			if (mode_ == 1) {
				Vector found = GetFoundIslands();
				for (int i = 0; i < found.Size(); i++) {
					WorldChip c = (WorldChip) found.ElementAt(i);
					if (i == mapFocus_) {
						// Anchor 4 right-aligns the arrow 40 pixels left of the name, and anchor 2
						// centres the name on the chip.
						g.DrawString("⇒", VIEW_X + c.x_ - 40, VIEW_Y + c.y_, 4);
					}
					g.DrawString(c.GetIsland().GetName(), VIEW_X + c.x_, VIEW_Y + c.y_, 2);
				}
			} else {
				int y = VIEW_Y + 4;
				foreach (Player.POINT p in Enum.GetValues(typeof(Player.POINT))) {
					g.DrawString(Player.GetPointName(p) + " " + player.GetResearchPoint(p), 4, y);
					y += 16;
				}
			}
			refreshTopBar_ = false;
		}

		//	今の時刻 (1日の分 0..1439)
		private int GetMinute() {
			return apdat_.save_.ints[AppData.SAVEI_SEC] % AppData.TIME_WEEK / AppData.TIME_MINUTE;
		}

		public void PlayBGM() {
			int min = GetMinute();
			// Night music plays before minute 300 and from minute 1200 on.
			apdat_.PlayBgm(min < 300 || 1200 <= min ? AppData.RESSND_BGM_MAIN_NIGHT : AppData.RESSND_BGM_MAIN);
		}

		public void ChangeState(int s) {
			state_ = s;
			refreshTopBar_ = true;
		}

		public void SetCursor(int x, int y) {
			SetCursor(x, y, true);
		}

		/// <summary>
		/// Moves the player's cursor and centres the view on it; showCursor shows or hides the
		/// cursor mark (hidden while a screen pans the view).
		/// </summary>
		public void SetCursor(int x, int y, bool showCursor) {
			apdat_.player_.SetCursor(x, y);
			camX_ = x - GetGameWidth() / 2;
			camY_ = y - GetGameHeight() / 2;
			cameraMode_ = 0;
			playerCursor_ = showCursor;
		}

		public void SetScale(int s) {
			// Keeping the scale at 1 or more stops GetGameWidth and GetGameHeight from dividing by
			// zero.
			scale_ = AppData.ClampMin(s, 1);
		}

		//	画面は毎フレーム描き直すので、情報バーの描き直しだけを頼む
		public void ResetOffscreen() {
			refreshTopBar_ = true;
		}

		//	表示領域に入るマップの幅 (拡大率による)
		public int GetGameWidth() {
			// At scale 200, 240 * 100 / 200 = 120 map pixels fill the view.
			return VIEW_W * 100 / scale_;
		}

		public int GetGameHeight() {
			return VIEW_H * 100 / scale_;
		}

		public void SetPlayerCursor(bool b) {
			playerCursor_ = b;
		}

		public int[] GetBackColor() {
			return GetBackColor(GetMinute());
		}

		public int[] GetBackColor(int time) {
			int i = 1;
			// Stops at the first key whose minute is above time. The Length - 1 bound keeps i, and
			// so b, inside the table.
			while (i < SKY.Length - 1 && SKY[i][0] <= time) {
				i++;
			}
			int[] a = SKY[i - 1];
			int[] b = SKY[i];
			int[] rgb = new int[3];
			for (int n = 0; n < 3; n++) {
				// Linear blend between the two keys, with integer division that truncates. At time
				// 450 the keys are 360 and 540, and red is 255 + (120 - 255) * 90 / 180 = 188.
				rgb[n] = a[n + 1] + (b[n + 1] - a[n + 1]) * (time - a[0]) / (b[0] - a[0]);
			}
			return rgb;
		}

		//	画面の上から y までを今の空の色で塗る
		public void DrawSky(Graphics g, int y) {
			int[] sky = GetBackColor();
			g.SetColor(sky[0], sky[1], sky[2]);
			g.FillRect(0, 0, VIEW_W, y);
		}
	}
}
