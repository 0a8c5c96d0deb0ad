// SubForm machinery: constructors, Init/_draw dispatch, menus, dialogs, config, new game and the drawing helpers.
using System;
using kairo.unity.ui;
using kairo.unity.surface;
using main;

namespace form {
	public partial class SubForm {
		/// <summary>
		/// Holds a dialog this form has pushed. ProIslandInfo reads its type_ and result_ once it
		/// is non-null again and then clears it, so each answer is handled once.
		/// </summary>
		public SubForm dialog_;
		public ResourceManager resEvent_;
		public int humanCharaIndex_;
		public TouchPad pad_ = new TouchPad();
		public int focus_;
		/// <summary>
		/// First row shown by a scrolling list. ScrollControl moves it and DrawScroll draws the
		/// thumb from it.
		/// </summary>
		public int scrollValue_;
		public int scrollMaximum_;
		public int buildCategory_;
		public object[][] buildList_ = new object[3][];
		public int researchNumInputLR_;
		/// <summary>The event step a screen asked for with SetEvent.</summary>
		public int eventStep_;
		/// <summary>MENU_STR ids listed by a menu form.</summary>
		private int[] menuItems_ = new int[0];
		/// <summary>The home island name typed on the new-game screen.</summary>
		private string islandName_;

		/// <summary>
		/// Row height in DrawMenu. A menu is entries * 19 + 8 tall, so the five main-menu entries
		/// give 103.
		/// </summary>
		private const int MENU_ROW = 19;
		private const int MENU_W = 70;
		private const int LINE_H = 16;
		/// <summary>
		/// Indexed by config row, parallel to CONFIG_NAMES. Each value is a slot in whichever ints
		/// array GetConfigInts returns for that row, so the order must match the CONFIG_SPEED split
		/// there.
		/// </summary>
		private static readonly int[] CONFIG_SLOTS = new int[] {
			AppData.SAVEI_QUALITY, AppData.SAVEI_GAME_SPEED, AppData.SYSSAVEI_BGM_LEVEL,
			AppData.SYSSAVEI_SE_LEVEL, AppData.SYSSAVEI_SCREEN_ORIENTATION
		};

		/// <summary>
		/// Every SubForm shares FORMID_SUB. type_ alone selects what Init, _draw and the process
		/// methods do.
		/// </summary>
		public SubForm(int type) : base(AppData.FORMID_SUB) {
			type_ = type;
			jingle_ = -1;
			apdat_ = AppData.GetInstance();
		}

		public SubForm(int type, int x, int y) : this(type) {
			x_ = x;
			y_ = y;
		}

		/// <summary>
		/// Sets up the state for type_ before the form runs. Types with no case here go to
		/// InitGameScreens.
		/// </summary>
		public override bool Init() {
			switch (type_) {
			case 0:
				textLay_ = new TextLayout();
				textIdx_ = 0;
				textLay_.SetText(textAry_[0]);
				break;
			case 1:
			case 12:
				result_ = -1;
				// A type 12 form that was given no buttons gets a default prompt and the yes/no
				// pair split on tabs.
				if (type_ == 12 && selectButtons_.Length == 0) {
					if (text_ == null) {
						text_ = "サイトへ移動しますか？";
					}
					selectButtons_ = BUTTONSTR_HAI_IIE.Split('\t');
				}
				break;
			case 4:
			case 9:
				frame_ = 0;
				break;
			case 5:
				select_ = 0;
				break;
			case 6:
				page_ = 0;
				textLay_ = new TextLayout();
				textLay_.SetText(apdat_.helpText_[0]);
				textLay_.Flush();
				break;
			case 7:
				saveState_ = 0;
				break;
			case 8:
				page_ = 0;
				pagesNum_ = textAry_.Length;
				break;
			case 2:
			case 3:
			case 13:
			case 18:
			case 25:
			case 27:
			case 31:
			case 42:
			case TYPE_ACTION_MENU:
			case TYPE_ITEM_MENU:
				// Types with no entry in GetMenuItems get an empty list. FrameMenu then ignores
				// cursor keys and only handles MODORU.
				menuItems_ = GetMenuItems(type_);
				result_ = -1;
				// The main menu reopens on the entry FrameMenu last stored in mainMenuSelect_.
				select_ = type_ == 2 ? mainMenuSelect_ : 0;
				break;
			case 14:
				processStep_ = 0;
				break;
			case TYPE_REVIEW:
				// The question is pushed at once. The last argument sets select_, so the cursor
				// starts on the second button.
				dialog_ = MakeDialog("このアプリを評価して\nいただけますか？", BUTTONSTR_HAI_IIE, 1);
				Push(dialog_);
				break;
			case 24:
			case 26:
			case 32:
			case TYPE_SMITH_EQUIP:
				InitSurvivalLvUp();
				break;
			case 34:
				InitEquipList();
				break;
			// Island info forms are the ones CreateIslandInfo builds with type 46.
			case 46:
				InitIslandInfo();
				SetSoftlabel();
				break;
			default:
				InitGameScreens();
				break;
			}
			return true;
		}

		/// <summary>The entries each menu lists (only those that work in this slice).</summary>
		private static int[] GetMenuItems(int type) {
			// Returns MENU_STR ids in display order. Any other type gets an empty array.
			switch (type) {
			case 2: return new int[] { 11, 12, 13, 0, 45 };
			case 3: return new int[] { 1, 41, 2, 3, 44, 5, 9 };
			case 13: return new int[] { 6, 7, 8 };
			case 18: return new int[] { 15, 16, 18 };
			case 27: return new int[] { 43, 33 };
			case 25: return new int[] { 31, 32 };
			case 31: return new int[] { 36, 37 };
			case TYPE_ACTION_MENU: return new int[] { 21, 22, 20, 19 };
			case TYPE_ITEM_MENU: return new int[] { 23, 24, 25 };
			}
			return new int[0];
		}

		public void _draw(Graphics g) {
			switch (type_) {
			case 0:
				DrawStory(g);
				break;
			case 1:
			case 12:
				DrawDialog(g, text_, selectButtons_);
				break;
			case 4:
				// frame_ is counted here in drawing, not in processing, so it advances once per
				// draw and then holds at 17.
				if (frame_ < 17) {
					frame_++;
				}
				DrawDialog(g, text_, null);
				break;
			case 9:
				DrawDialog(g, text_, null);
				break;
			case 2:
			case 3:
			case 13:
			case 18:
			case 25:
			case 27:
			case 31:
			case 42:
			case TYPE_ACTION_MENU:
			case TYPE_ITEM_MENU:
				DrawMenu(g);
				break;
			case 5:
				DrawConfig(g);
				break;
			case 6:
				DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, "遊び方", page_, apdat_.helpText_.Length, true);
				TextLayout.Draw(g, apdat_.helpText_[page_], 12, 28, 199, 136, AppData.COLOR_FONT_BLACK, 0, 0);
				break;
			case 7:
				// saveState_ 2 shows text_ with only the MODORU soft key. Every other state shows
				// the saving message.
				if (saveState_ == 2) {
					SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_MODORU]);
					DrawDialog(g, text_, null);
				} else {
					DrawDialog(g, "セーブしています", null);
				}
				break;
			case 8:
				DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, text_ ?? "", page_, pagesNum_, true);
				TextLayout.Draw(g, textAry_[page_], 12, 28, 199, 136, AppData.COLOR_FONT_BLACK, 0, 0);
				break;
			case 14:
				DrawDialog(g, "島の名前を\n決めてください", null);
				break;
			case TYPE_REVIEW:
				break;
			case 23:
				DrawItemList(g);
				break;
			case 33:
			case 36:
			case 37:
				DrawEnemyState(g);
				break;
			case 45:
				DrawFindArea(g);
				break;
			default:
				DrawGameScreens(g);
				break;
			}
		}

		/// <summary>Story text in a window at the bottom of the screen.</summary>
		private void DrawStory(Graphics g) {
			int h = 72;
			int y = SCREEN_HEIGHT - h - 4;
			apdat_.DrawMiniWindow(g, 4, y, SCREEN_WIDTH - 8, h);
			g.SetColor(AppData.COLOR_FONT_BLACK);
			textLay_.Draw(g, 10, y + 6);
		}

		/// <summary>A centred window with the lines of text and, when given, a row of buttons.</summary>
		private void DrawDialog(Graphics g, string text, string[] buttons) {
			// Null text becomes one empty line. Two lines with buttons give 2 * 16 + 12 + 24 = 68
			// pixels of height.
			string[] lines = (text ?? "").Split('\n');
			int w = 200;
			int h = lines.Length * LINE_H + 12 + (buttons != null ? 24 : 0);
			int x = (SCREEN_WIDTH - w) / 2;
			int y = (SCREEN_HEIGHT - h) / 2 + WINDOW_OFFSET_Y;
			apdat_.DrawMiniWindow(g, x, y, w, h);
			g.SetColor(AppData.COLOR_FONT_BLACK);
			for (int i = 0; i < lines.Length; i++) {
				g.DrawString(lines[i], x + w / 2, y + 6 + i * LINE_H, 2);
			}
			if (buttons != null) {
				for (int i = 0; i < buttons.Length; i++) {
					g.SetColor(AppData.COLOR_FONT_BLACK);
					// Button i is centred at x + w(2i+1)/(2n). With two buttons that is x + 50 and
					// x + 150. A tap sends 0x20000 | i.
					DrawCommand(g, buttons[i], x + w * (2 * i + 1) / (2 * buttons.Length), y + h - 22, 2, true, i == select_, Drug(0x20000 | i));
				}
			}
		}

		private void DrawMenu(Graphics g) {
			int h = menuItems_.Length * MENU_ROW + 8;
			int x = 0;
			int y = WINDOW_OFFSET_Y;
			// These types are drawn inside a 240x240 area (see Draw), so they centre in it.
			if (type_ == 13 || type_ == 25 || type_ == 27 || type_ == 31) {
				// With MENU_W 70 the window starts at x 85.
				x = (240 - MENU_W) / 2;
				y = (240 - h) / 2;
			}
			apdat_.DrawMiniWindow(g, x, y, MENU_W, h);
			for (int i = 0; i < menuItems_.Length; i++) {
				g.SetColor(AppData.COLOR_FONT_BLACK);
				DrawCommand(g, MENU_STR[menuItems_[i]], x + 8, y + 5 + i * MENU_ROW, 0, true, i == select_, Drug(0x20000 | i));
			}
		}

		private void DrawConfig(Graphics g) {
			DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, MENU_STR[2], 0, 1, true);
			for (int i = 0; i < CONFIG_NAMES.Length; i++) {
				int y = 34 + i * 24;
				g.SetColor(AppData.COLOR_FONT_BLUE);
				g.DrawString(CONFIG_NAMES[i], 20, y);
				string[] names = CONFIG_VALUE_NAMES[i];
				// Rows with value names show the name at the display position. Rows without names
				// show the raw stored number.
				string value = names.Length > 0 ? names[GetConfigShown(i)] : "" + GetConfigInts(i)[CONFIG_SLOTS[i]];
				g.SetColor(AppData.COLOR_FONT_BLACK);
				DrawCommand(g, value, 150, y, 2, true, i == select_, Drug(0x20000 | i));
			}
			g.SetColor(AppData.COLOR_FONT_GRAY);
			g.DrawString("左右で変更", 223 / 2, 155, 2);
		}

		/// <summary>Quality and speed live in the game save, the rest in the system save.</summary>
		private int[] GetConfigInts(int row) {
			return row <= CONFIG_SPEED ? apdat_.save_.ints : apdat_.sysSave_.ints;
		}

		/// <summary>The position of the stored value in display order (reversed rows count down).</summary>
		private int GetConfigShown(int row) {
			int v = GetConfigInts(row)[CONFIG_SLOTS[row]];
			// On a reversed row with max 3, a stored 0 is shown at position 2 and a stored 2 at
			// position 0.
			return CONFIG_VALUE_REVERSE[row] ? CONFIG_VALUE_MAX[row] - 1 - v : v;
		}

		public bool ProConfig() {
			int n = CONFIG_NAMES.Length;
			// The key codes match FrameMenu's up and down. If both are pressed, up wins.
			if (canvas_.CheckKeyRepeat(131072)) {
				select_ = (select_ - 1 + n) % n;
			} else if (canvas_.CheckKeyRepeat(524288)) {
				select_ = (select_ + 1) % n;
			}
			// The left code is tested first, so it wins if both left and right repeat.
			int dir = canvas_.CheckKeyRepeat(65536) ? -1 : canvas_.CheckKeyRepeat(262144) ? 1 : 0;
			int max = CONFIG_VALUE_MAX[select_];
			int shown = GetConfigShown(select_) + dir;
			// Values stop at the ends instead of wrapping. Pressing right at shown 2 with max 3
			// gives 3, which fails the test and changes nothing.
			if (dir != 0 && 0 <= shown && shown < max) {
				// The position is mapped back through the reversal, so the stored value moves the
				// opposite way on reversed rows.
				GetConfigInts(select_)[CONFIG_SLOTS[select_]] = CONFIG_VALUE_REVERSE[select_] ? max - 1 - shown : shown;
				if (select_ == CONFIG_BGM) {
					Main.SetJingle(null);
				}
			}
			// Changes are written into the int arrays as they happen. SaveSystem is called only
			// when the screen is left.
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				apdat_.SaveSystem();
				return Pop();
			}
			SetSoftlabel();
			return true;
		}

		public bool ProNewGame() {
			if (processStep_ == 0) {
				// The step is advanced before the panel opens so later ticks do not open it again.
				// Step 1 waits until the callback sets step 2.
				processStep_ = 1;
				panel.MainPanel input = new panel.MainPanel("島の名前", "わたしの島");
				input.Show(canvas_, () => {
					islandName_ = input.GetText();
					processStep_ = 2;
				});
			} else if (processStep_ == 2) {
				// A fresh game record from the defaults, as LoadGame makes one before InitGameData.
				apdat_.save_ = new kairo.unity.util.Property(apdat_.defSaveP_, apdat_.defSaveI_, apdat_.defSaveL_, apdat_.defSaveS_, apdat_.defSaveB_);
				apdat_.InitGameData();
				apdat_.player_.GetHomeIsland().name_ = islandName_;
				// The typed name is applied to the home island only after InitGameData has run.
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			return true;
		}

		/// <summary>
		/// UP/DOWN move the cursor over the entries; SELECT gives {menu id}, and the MODORU soft key
		/// closes the menu. Null while nothing is chosen.
		/// </summary>
		public int[] FrameMenu() {
			int n = menuItems_.Length;
			// With no entries only the MODORU check runs, so the result is always null.
			if (0 < n) {
				if (canvas_.CheckKeyRepeat(131072)) {
					select_ = (select_ - 1 + n) % n;
				} else if (canvas_.CheckKeyRepeat(524288)) {
					select_ = (select_ + 1) % n;
				}
				if (type_ == 2) {
					mainMenuSelect_ = select_;
				}
				if (canvas_.CheckKeyPulse(1048576)) {
					// The chosen menu id is returned, not the row index.
					return new int[] { menuItems_[select_] };
				}
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				Pop();
			}
			return null;
		}

		public bool IsMenu() {
			// Column 3 of the configData_ row marks menus. Types beyond the table are never menus.
			return type_ < configData_.Length && configData_[type_][3] == 1;
		}

		public void SetSoftlabel() {
			if (type_ >= configData_.Length) {
				return;
			}
			int[] data = configData_[type_];
			// Columns 0 and 1 of the row are indices into AppData.softLabels_.
			SetSoftLabel(AppData.softLabels_[data[0]], AppData.softLabels_[data[1]]);
		}

		public static SubForm MakeDialog(string text) {
			// Type 4 is the plain message window. _draw counts its frame_ up to 17.
			SubForm dialog = new SubForm(4);
			dialog.text_ = text;
			return dialog;
		}

		public SubForm MakeDialog(string text, string buttons = null) {
			if (buttons == null) {
				return SubForm.MakeDialog(text);
			}
			// Type 1 has one button per tab-separated label, and Init sets its result_ to -1.
			SubForm dialog = new SubForm(1);
			dialog.text_ = text;
			dialog.selectButtons_ = buttons.Split('\t');
			return dialog;
		}

		public SubForm MakeDialog(string text, string buttons, int mode) {
			SubForm dialog = MakeDialog(text, buttons);
			dialog.select_ = mode;
			return dialog;
		}

		public void SetEvent(int n) {
			eventStep_ = n;
		}

		/// <summary>Moves select_ over num rows and scrolls so that it stays among the view rows shown.</summary>
		public void ScrollControl(int num, int view) {
			// Keeps select_ wrapping within num rows and visible in a window of view rows. With
			// view 5, moving down to row 7 sets scrollValue_ to 3.
			if (num <= 0) {
				return;
			}
			if (canvas_.CheckKeyRepeat(131072)) {
				select_ = (select_ - 1 + num) % num;
			} else if (canvas_.CheckKeyRepeat(524288)) {
				select_ = (select_ + 1) % num;
			}
			if (select_ < scrollValue_) {
				scrollValue_ = select_;
			} else if (scrollValue_ + view <= select_) {
				scrollValue_ = select_ - view + 1;
			}
		}

		/// <summary>A plain tap on the area acts as the button.</summary>
		public int[] Click() {
			// An empty array tells AddTouch to register a plain tap.
			return new int[0];
		}

		/// <summary>A tap on the area sends code (command|value) to SetTouchValue.</summary>
		public int[] Drug(int code) {
			// A one-element array tells AddTouch to register a value touch that carries code.
			return new int[] { code };
		}

		public void AddTouch(Graphics g, int x, int y, int w, int h, int[] action) {
			// A null action draws without any touch area.
			if (action == null) {
				return;
			}
			if (action.Length == 0) {
				GameView.AddTouch(g, GameView.TOUCH_TAP, x, y, w, h);
			} else {
				GameView.AddTouch(g, GameView.TOUCH_VALUE, x, y, w, h, action[0]);
			}
		}

		/// <summary>A command text at x, y (anchor 2 centre, 4 right); cursor highlights it, inactive is grey.</summary>
		public void DrawCommand(Graphics g, string s, int x, int y, int anchor, bool active, bool cursor, int[] action) {
			int w = g.GetFont(null).StringWidth(s);
			// Bit 2 centres the text on x, bit 4 right-aligns it to x, and anything else
			// left-aligns it.
			int left = (anchor & 2) != 0 ? x - w / 2 : (anchor & 4) != 0 ? x - w : x;
			int color = g.GetColor();
			if (cursor) {
				g.SetColor(AppData.COLOR_COMMAND_BG);
				g.FillRect(left - 6, y - 2, w + 12, 15);
				// The highlight box is 12 pixels wider than the text. The touch area uses the same
				// box, so the whole highlighted row is tappable.
				apdat_.resCom_.DrawSeb(g, left + w + 8, y + 6, 5);
			}
			g.SetColor(active ? color : AppData.COLOR_FONT_GRAY);
			g.DrawString(s, left, y);
			// The caller's colour is restored so the next command draws in it.
			g.SetColor(color);
			AddTouch(g, left - 6, y - 2, w + 12, 15, action);
		}

		public void DrawCommand(Graphics g, string s, int x, int y, bool active, bool cursor, int[] action) {
			// This overload always centres the text on x.
			DrawCommand(g, s, x, y, 2, active, cursor, action);
		}

		public void DrawExBox(Graphics g, int x, int y, int w, int h) {
			g.SetColor(252, 250, 240);
			g.FillRect(x, y, w, h);
			g.SetColor(221, 199, 192);
			g.DrawRect(x, y, w, h);
		}

		/// <summary>A scroll bar of height h for num rows of which view are shown, at scrollValue_.</summary>
		public void DrawScroll(Graphics g, int x, int y, int h, int num, int view) {
			// Nothing is drawn when every row fits.
			if (num <= view) {
				return;
			}
			// The thumb is never shorter than 6 pixels. With h 100, num 20 and view 5 it is 25
			// tall, and at pos 15 it sits at y + 75.
			int bar = Math.Max(6, h * view / num);
			// pos is clamped so an oversized scrollValue_ cannot push the thumb past the bottom.
			int pos = Math.Min(scrollValue_, num - view);
			g.SetColor(222, 222, 222);
			g.FillRect(x, y, 4, h);
			g.SetColor(172, 164, 110);
			g.FillRect(x, y + (h - bar) * pos / (num - view), 4, bar);
		}

		/// <summary>AppData's titled window, with "page/pages" at its top right when there are several pages.</summary>
		public void DrawWindow(Graphics g, int w, int h, int offsetY, string title, int page, int pages, bool b) {
			apdat_.DrawWindow(g, w, h, offsetY, title, b);
			if (1 < pages) {
				g.SetColor(AppData.COLOR_FONT_GRAY);
				// The counter is right-aligned (anchor 4) 10 pixels inside the window's right
				// edge.
				g.DrawString((page + 1) + "/" + pages, w - 10, 4, 4);
			}
		}

		/// <summary>Fills the rect in bands shading from the top colour to the bottom colour (rgb arrays).</summary>
		public static void FillRect(Graphics g, int x, int y, int w, int h, int[] top, int[] bottom, int dir) {
			// At most 8 bands are drawn. A rect under 8 pixels tall gets one band per pixel, and a
			// height of 0 draws nothing.
			int bands = Math.Min(h, 8);
			for (int i = 0; i < bands; i++) {
				// d stays at least 1, so a single band does not divide by zero and simply takes
				// the top colour.
				int d = Math.Max(1, bands - 1);
				g.SetColor(top[0] + (bottom[0] - top[0]) * i / d, top[1] + (bottom[1] - top[1]) * i / d, top[2] + (bottom[2] - top[2]) * i / d);
				// Band edges come from h * i / bands, so the bands tile the rect without gaps and
				// the last one ends at y + h.
				int y0 = y + h * i / bands;
				g.FillRect(x, y0, w, y + h * (i + 1) / bands - y0);
			}
		}
	}
}
