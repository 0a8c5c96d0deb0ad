// AppData set-up: the singleton, save defaults, soft labels, colours, sound tables and the small draw helpers.
using System;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using cfg;
using ext.util;
using form;
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using Vector = java.util.Vector;

namespace main {
	public partial class AppData {
		/// <summary>
		/// The only instance, assigned inside the constructor rather than by GetInstance, so it is
		/// set from the start of construction.
		/// </summary>
		public static AppData apdat_;

		/// <summary>
		/// The first call runs the constructor, which loads every resource set and builds the
		/// default saves. The result of new is dropped because the constructor has already stored
		/// itself in apdat_.
		/// </summary>
		public static AppData GetInstance() {
			if (apdat_ == null) {
				new AppData();
			}
			return apdat_;
		}

		/// <summary>
		/// Sound resource ids for background music, kept in this fixed order.
		/// </summary>
		public static int[] BGM = {
			RESSND_BGM_BATTLE_BOSS, RESSND_BGM_BATTLE_NORMAL, RESSND_BGM_BATLLE_INTRO, RESSND_BGM_MAIN,
			RESSND_BGM_MAIN_NIGHT, RESSND_BGM_TITLE_MAE, RESSND_BGM_TITLE_USHIRO, RESSND_BGM_UKIUKI,
			RESSND_BGM_MAIN_INTORO
		};
		/// <summary>
		/// Sound resource ids for sound effects, in a fixed order separate from BGM.
		/// </summary>
		public static int[] SE = {
			RESSND_SE_01, RESSND_SE_ATTACK_ENEMY, RESSND_SE_ATTACK_HERO, RESSND_SE_CONSTRUCT_A,
			RESSND_SE_CONSTRUCT_B, RESSND_SE_DRUM_ROLL, RESSND_SE_KANASHIMI, RESSND_SE_KIRAN,
			RESSND_SE_LVUP, RESSND_SE_PINGPONG, RESSND_SE_RUNAWAY, RESSND_SE_YOROKOBI, RESSND_SE_WIN,
			RESSND_SE_MORNING, RESSND_SE_NIGHT, RESSND_SE_DAMAGE, RESSND_SE_DEATH, RESSND_SE_SECCHI,
			RESSND_SE_DESTRUCT, RESSND_SE_AURA, RESSND_SE_PERFECT, RESSND_SE_MAGIC, RESSND_SE_HEAL,
			RESSND_SE_SLASH, RESSND_SE_WAVE, RESSND_SE_SMOKE
		};

		//	SOFT_* の順
		public static string[] softLabels_ = {
			"", "決定", "終了", "戻る", "はい", "いいえ", "確認", "セーブ", "メニュー", "マイ",
			"上位", "サイト", "補足", "解除", "詳細", "外す", "改名", "回転", "開始", "切替",
			"スキップ", "マップ", "ステータス", "ヘルプ", "オート", "解除", "設定", "右へ", "キャンセル", "逃げる",
			"オーラ", "履歴", "規約", "名前変更", "サポート", "復元"
		};

		public Canvas canvas_;
		public const int COLOR_COMMAND_BG = 0xFBC43E;
		public const int COLOR_COMMAND_TEXT = 0x603814;
		public const int COLOR_FONT_BLACK = 0x000000;
		public const int COLOR_FONT_BLUE = 0x27549C;
		//	無効なコマンドの色 (DrawCommand が 128,128,128 と比べる)
		public const int COLOR_FONT_GRAY = 0x808080;
		//	INFO_BAR_COLOR_* の順
		public static int[] DEF_INFO_BAR_BORDER_COLORS = {
			0x2A6FB8, 0xC8A000, 0xD2691E, 0x3C8C3C, 0x3C82C8, 0xE07830, 0xC05A14,
			0x50A050, 0x1E5A96, 0xDCB414, 0xF08C3C, 0x5096DC, 0xB4500A, 0x7846A0
		};

		/// <summary>
		/// These five arrays hold the default save values and are the same arrays passed to the
		/// Property built into save_.
		/// </summary>
		public object defSaveP_;
		public int[] defSaveI_;
		public long[] defSaveL_;
		public string[] defSaveS_;
		public byte[][] defSaveB_;
		public Vector effect_;
		public Vector eventFormStock_;
		public Vector popupBuff_;
		/// <summary>
		/// Scratch arrays that helper methods fill and return. Each call overwrites the previous
		/// result, so callers must copy any values they keep.
		/// </summary>
		public int[] drawSeb_tmp = new int[4];
		public int[] getBRectSeb_tmp = new int[4];
		public int[] getCellCenter_tmp = new int[2];
		public int[] getIsometricView_tmp = new int[2];
		public int[] transormIsometricView_tmp = new int[2];
		public int[] transormTopView_tmp = new int[2];
		public int[] commandArea_ = new int[4];
		public int[] crossPointTmp_ = new int[2];
		public int[] rotateCellPoint_tmp = new int[2];
		public int[] rotatePoint_tmp = new int[2];
		public float[] rotatePointF_tmp = new float[2];
		public int[][] crossPoint2Tmp_ = { new int[2], new int[2] };
		public static int[] getImageRect_tmp = new int[4];
		public static int[] miniWindowPos = new int[2];
		/// <summary>
		/// Both arrays are sized RESSOUND_SND_END, one slot for each sound resource.
		/// </summary>
		public int[] playSeTable_ = new int[RESSOUND_SND_END];
		public long[] playSeTime_ = new long[RESSOUND_SND_END];
		/// <summary>
		/// A single shared generator. Randomize reseeds it, which makes later draws repeat for the
		/// same seed.
		/// </summary>
		public static JRandom random = new JRandom();
		public object SaveGame_lock = new object();

		//	引継ぎデータ (RS_SYSTEM のセーブ枠とユーザーキー (LoginForm) の後ろ)
		private const int RSSYS_NEXT_GAME = RSSYS_AUTO2 + 2;

		/// <summary>
		/// apdat_ and EG.ad_ are assigned before anything loads, so any GetInstance call made
		/// during construction returns this object instead of constructing a second one.
		/// </summary>
		private AppData() {
			apdat_ = this;
			EG.ad_ = this;
			canvas_ = Canvas.GetInstance();

			resCom_ = LoadRes("com", RSRES_COM);
			resChip_ = LoadRes("chip", RSRES_CHIP);
			resTitle_ = LoadRes("title", RSRES_TITLE);
			resSound_ = LoadRes("sound", RSRES_SOUND);
			resGame_ = LoadRes("game", RSRES_GAME);
			resVehicle_ = LoadRes("vehicle", RSRES_VEHICLE);
			resBody_ = LoadRes("body", RSRES_BODY);
			resEffect_ = LoadRes("effect", RSRES_EFFECT);
			resHead_ = LoadRes("head", RSRES_HEAD);
			resEnemy_ = LoadRes("enemy", RSRES_ENEMY);
			resWorldChip_ = LoadRes("worldchip", RSRES_WORLD_CHIP);
			resWindowItem_ = LoadRes("window", RSRES_WINDOW_ITEM);
			resChinpan_ = LoadRes("chinpan", RSRES_CHINPAN);
			resInstallBonus_ = LoadRes("install", RSRES_INSTALL_BONUS);

			effect_ = new Vector();
			popupBuff_ = new Vector();
			eventFormStock_ = new Vector();

			// Each system int starts at zero except the version and the two volume levels, which
			// both start at 3.
			int[] sysI = new int[SYSSAVEI_END];
			sysI[SYSSAVEI_VER] = APPLI_VERSION;
			sysI[SYSSAVEI_BGM_LEVEL] = 3;
			sysI[SYSSAVEI_SE_LEVEL] = 3;
			// NewStrs and NewBins give every string and byte slot an empty value instead of null.
			sysSave_ = new Property(new object[SYSSAVEP_END], sysI, new long[SYSSAVEL_END], NewStrs(SYSSAVES_END), NewBins(SYSSAVEB_END));

			defSaveP_ = new object[SAVEP_END];
			defSaveI_ = new int[SAVEI_END];
			// Apart from the game speed of 1 and the save version, every default int is 0, every
			// long is 0, every string is empty and every byte array is zero-length.
			defSaveI_[SAVEI_GAME_SPEED] = 1;
			defSaveI_[SAVEI_SAVEDATA_VERSION] = APPLI_VERSION;
			defSaveL_ = new long[SAVEL_END];
			defSaveS_ = NewStrs(SAVES_END);
			defSaveB_ = NewBins(SAVEB_END);
			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);

			// The boot and title forms are created last, after the resources and saves they may
			// read already exist.
			frmBoot_ = new BootForm();
			frmTitle_ = new TitleForm();
		}

		/// <summary>
		/// Builds the two index names from the name, so "com" gives "imgcom.inf" and "sebcom.inf".
		/// It then loads record rec of RS_RESOURCE into the manager.
		/// </summary>
		private static ResourceManager LoadRes(string name, int rec) {
			ResourceManager res = new ResourceManager("img" + name + ".inf", "seb" + name + ".inf");
			res.Load(RecordStore.ReadRecord(RS_RESOURCE, rec), 3);
			return res;
		}

		/// <summary>
		/// Fills all n slots with "", so a later read or concatenation finds an empty string rather
		/// than null.
		/// </summary>
		private static string[] NewStrs(int n) {
			string[] strs = new string[n];
			for (int i = 0; i < n; i++) {
				strs[i] = "";
			}
			return strs;
		}

		/// <summary>
		/// Fills all n slots with zero-length arrays rather than null.
		/// </summary>
		private static byte[][] NewBins(int n) {
			byte[][] bins = new byte[n][];
			for (int i = 0; i < n; i++) {
				bins[i] = new byte[0];
			}
			return bins;
		}

		/// <summary>
		/// Writes data as the only entry of record rec in RS_SYSTEM. The finally block closes the
		/// store even when the write throws.
		/// </summary>
		private static void WriteRecord(int rec, byte[] data) {
			RecordStore record = RecordStore.OpenRecordStore(RS_SYSTEM);
			try {
				record.WriteRecord(rec, new byte[][] { data });
			} finally {
				record.CloseRecordStore();
			}
		}

		/// <summary>
		/// Reads the system record into sysSave_ when it has been written before (boot).
		/// </summary>
		public void LoadSystem() {
			// A missing or empty record leaves sysSave_ holding the defaults set in the
			// constructor.
			byte[] data = RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SYSSAVE);
			if (data != null && 0 < data.Length) {
				sysSave_.Load(data);
			}
		}

		public void SaveSystem() {
			WriteRecord(RSSYS_SYSSAVE, sysSave_.ToByteArray());
		}

		/// <summary>
		/// Appends n as the type query parameter, so n 2 opens URL_INTRODUCE + "?type=2".
		/// </summary>
		public static void CallIntroduction(int n) {
			Canvas.OpenBrowser(MyConfig.URL_INTRODUCE + "?type=" + n);
		}

		/// <summary>
		/// v is widened to long before the multiply by 100, so a large v cannot overflow. For
		/// example, v 3 of max 8 gives 300/8 = 37. A v above max clamps to 100, a negative v to 0,
		/// and any max of 0 or less returns 0.
		/// </summary>
		public static int GetRatio(int v, int max) {
			if (max <= 0) {
				return 0;
			}
			return Clamp((int) ((long) v * 100 / max), 0, 100);
		}

		public static bool IsJapaneseStyle() {
			return Language.Japanese();
		}

		/// <summary>
		/// Draws a framed window centred in the game area below offsetY, with the title in a bar
		/// when titleBar is set, and moves the origin to its top-left corner for the contents.
		/// </summary>
		public void DrawWindow(Graphics g, int w, int h, int offsetY, string title, bool titleBar) {
			kairo.unity.surface.GameView view = kairo.unity.surface.GameView.GetInstance();
			// The window is placed inside the area that starts at offsetY, and that area's height
			// shrinks by offsetY.
			int[] pos = Lib.GetAnchorPos(w, h, 0, offsetY, view.GetGameWidth(), view.GetGameHeight() - offsetY, 2 | 32);
			// The offset stays set after return, so the caller draws the contents relative to the
			// window's top-left corner.
			Lib.SetOffsetPos(g, pos[0], pos[1]);
			g.SetColor(244, 245, 241);
			g.FillRect(0, 0, w, h);
			g.SetColor(119, 88, 63);
			g.DrawRect(0, 0, w - 1, h - 1);
			if (titleBar) {
				g.SetColor(166, 137, 50);
				// The bar is 18 px tall and sits inside the 1 px border.
				g.FillRect(1, 1, w - 2, 18);
				g.SetColor(255, 255, 255);
				g.DrawString(title, w / 2, 3, 2);
			}
		}

		public void DrawNumImage(Graphics g, int seb, int num, int x, int y) {
			DrawNumImage(g, seb, num, x, y, 0, 0);
		}

		/// <summary>
		/// The number is drawn as text at x,y with the Graphics anchor; seb (the digit art) and
		/// space (gap between digit images) only matter to the number art.
		/// </summary>
		public void DrawNumImage(Graphics g, int seb, int num, int x, int y, int space, int anchor) {
			g.DrawString("" + num, x, y, anchor);
		}

		/// <summary>
		/// A 40 x 4 gauge filled to ratio percent.
		/// </summary>
		public void DrawMater(Graphics g, ResourceManager res, int seb, int x, int y, int ratio) {
			g.SetColor(64, 48, 32);
			g.FillRect(x, y, 40, 4);
			// A ratio of 25 or below switches the fill colour.
			g.SetColor(ratio <= 25 ? 0xE03C28 : 0x50C850);
			// A ratio of 60 fills 40*60/100 = 24 px. Ratios outside 0..100 are clamped first, so
			// the fill is never wider than the 40 px track.
			g.FillRect(x, y, 40 * Clamp(ratio, 0, 100) / 100, 4);
		}

		public bool CheckQuality() {
			return save_.ints[SAVEI_QUALITY] == 0;
		}

		/// <summary>
		/// The hit lands on the middle frame of the effect.
		/// </summary>
		public bool CheckEffectHit(int eff, int frame) {
			// Integer division picks the middle frame, so an effect with 9 frames hits on frame 4.
			return frame == GetEffectMaxFrame(eff) / 2;
		}

		public int GetEffectMaxFrame(int eff) {
			return resEffect_.seb[eff].GetMaxFrame();
		}

		public void DrawEffect(Graphics g, int x, int y, int eff, int frame) {
			// The frame wraps around, so frame 11 of a 9-frame effect draws frame 2.
			resEffect_.DrawSeb(g, x, y, eff, frame % GetEffectMaxFrame(eff));
		}

		public void DrawBalloon(Graphics g, int type, int x, int y) {
			resCom_.DrawSeb(g, x, y, RESCOM_SEB_FUKIDASHI, type);
		}

		/// <summary>
		/// A w x h speech balloon at x,y; tail is the tail's side (0 left).
		/// </summary>
		public void DrawBalloon(Graphics g, int x, int y, int w, int tail, int h) {
			DrawFillArcRect(g, x, y, w, h, 4, 0xFFFFFF, 0x776655);
			g.SetColor(0xFFFFFF);
			// The 4x4 tail square sits at the vertical middle, just outside the left edge when
			// tail is 0 and just outside the right edge for any other value.
			g.FillRect(tail == 0 ? x - 4 : x + w, y + h / 2 - 2, 4, 4);
		}

		public void DrawBalloonOld(Graphics g, int type, int x, int y) {
			// The base frame 0 is drawn first, so the type frame lies on top of it.
			resCom_.DrawSeb(g, x, y, RESCOM_SEB_FUKIDASHI_BASE, 0);
			resCom_.DrawSeb(g, x, y, RESCOM_SEB_FUKIDASHI, type);
		}

		public void DrawNumStar(Graphics g, int num, int x, int y) {
			// A negative count clamps to 0 and draws an empty string.
			g.DrawString(new string('★', ClampMin(num, 0)), x, y);
		}

		/// <summary>
		/// Writes what the next game keeps (money and medals) to its own record.
		/// </summary>
		public void SaveNextGame() {
			// The GOLD research point goes in ints[0] and the money in longs[0]. Every other part
			// of the property is empty.
			Property next = new Property(new object[0],
				new int[] { player_.GetResearchPoint(game.Player.POINT.GOLD) },
				new long[] { player_.GetMoney() }, new string[0], new byte[0][]);
			WriteRecord(RSSYS_NEXT_GAME, next.ToByteArray());
		}

		public void AddErrorLog(string s) {
			// The log is held only in sysSave_ and reaches storage only when SaveSystem runs.
			string log = sysSave_.strs[SYSSAVES_ERROR] + s + "\n";
			if (StringEx.Length(log) > 1024) {
				// Only the last 1024 characters are kept, so a 1030-character log drops its first
				// 6.
				log = StringEx.SubstringJ(log, StringEx.Length(log) - 1024);
			}
			sysSave_.strs[SYSSAVES_ERROR] = log;
		}

		public static void Sort(int[] list, bool asc) {
			// The array is sorted in place in ascending order, and for descending order the same
			// array is then reversed.
			Array.Sort(list);
			if (!asc) {
				Array.Reverse(list);
			}
		}
	}
}
