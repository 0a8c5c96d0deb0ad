// SubForm game screens: item list (23), companion list (21), battle party (19) and its menu (27), level-up/create/combine/strengthen pop-ups (24/26/32/68), equip picker (34), island info (46), departure notice (28) and point-check dialog (78).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using analytics;
using java.io;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.graph;
using kairo.unity.graphics;
using kairo.unity.io;
using kairo.unity.measure;
using kairo.unity.net;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using kfw.panel;
using native;
using cfg;
using data;
using ext.util;
using form;
using game;
using main;
using market;
using system;
using system.billing;
using system.form;
using panel;
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using Font = kairo.unity.ui.Font;
using Image = kairo.unity.ui.Image;
using Vector = java.util.Vector;

namespace form {
	public partial class SubForm {
		public SubForm dialogExchangeMoney_;
		public int[] list1_;
		public Equip compEquip_;
		public Consumables createCons_;
		public int createNum_;
		public Survival lvupSurvival_;
		public Enemy targetEnemy_;
		public int needCoin_;
		public game.Player.POINT needPointType_;
		public static Dictionary<game.Player.POINT, string> POINT_NAMES = MakePointNames();

		// The form a point-check dialog (78) was opened from; the answer is handed to it.
		private SubForm pointCheckParent_;

		// Rows shown at once in the companion list (21).
		private const int ENEMY_LIST_VIEW = 7;

		private static Dictionary<game.Player.POINT, string> MakePointNames() {
			Dictionary<game.Player.POINT, string> names = new Dictionary<game.Player.POINT, string>();
			foreach (game.Player.POINT p in Enum.GetValues(typeof(game.Player.POINT))) {
				names[p] = game.Player.GetPointName(p);
			}
			return names;
		}

		/// <summary>
		/// The header of the equipment page: an icon per equipped item, then an empty mark per
		/// free slot.
		/// </summary>
		public void DrawEquipSlot(Graphics g, Enemy e, int x, int y) {
			Vector v = e.GetEquip();
			for (int i = 0; i < v.Size(); i++) {
				apdat_.equipList_[((JInteger)v.ElementAt(i)).IntValue()].DrawIcon(g, x, y);
				x += 18;
			}
			g.SetColor(AppData.COLOR_FONT_GRAY);
			for (int i = 0; i < e.GetEquipEmptySlot(); i++) {
				g.DrawRect(x + 1, y + 1, 13, 13);
				x += 18;
			}
		}

		/// <summary>
		/// A black full-screen cover whose opacity follows frame 0..10: fading out it darkens to
		/// black at 10, fading in it clears from black at 0.
		/// </summary>
		public void FadeEffect(Graphics g, bool fadeOut, int frame) {
			if (frame < 0) {
				frame = 0;
			} else if (10 < frame) {
				frame = 10;
			}
			int alpha = frame * 255 / 10;
			if (!fadeOut) {
				alpha = 255 - alpha;
			}
			g.SetRenderMode(1, alpha, 255 - alpha);
			g.SetColor(0, 0, 0);
			g.FillRect(0, 0, SCREEN_WIDTH, SCREEN_HEIGHT);
			g.SetRenderMode();
		}

		/// <summary>
		/// The item list rows for tab cat (0 all, 1 equipment, 2 consumables, 3 survival): object[]
		/// {JInteger kind (0 equip, 1 consumable, 2 survival), item}. Equipment is listed while
		/// held, consumables while held or craftable, survival items once the player has them.
		/// </summary>
		public Vector UpdataItemList(int cat) {
			Vector v = new Vector();
			if (cat == 0 || cat == 1) {
				foreach (Equip e in apdat_.equipList_) {
					if (e != null && 0 < e.GetNum()) {
						v.AddElement(new object[] { new JInteger(0), e });
					}
				}
			}
			if (cat == 0 || cat == 2) {
				foreach (Consumables c in apdat_.consList_) {
					if (c != null && (0 < c.GetNum() || c.IsCreate() == 0)) {
						v.AddElement(new object[] { new JInteger(1), c });
					}
				}
			}
			if (cat == 0 || cat == 3) {
				foreach (Survival s in apdat_.survivalList_) {
					if (s == null) {
						continue;
					}
					Survival had = apdat_.player_.GetSurvival(s.id_);
					if (had != null) {
						v.AddElement(new object[] { new JInteger(2), had });
					}
				}
			}
			return v;
		}

		public SubForm CreateDepartureEvent(string name) {
			SubForm f = new SubForm(28);
			f.text_ = Language.LT("<0>へ出発します", name);
			// Frames the notice stays up unless SELECT closes it sooner.
			f.value1_ = 60;
			return f;
		}

		public SubForm CreatePointCheckDialog(game.Player.POINT p) {
			SubForm f = new SubForm(TYPE_POINT_CHECK_DIALOG);
			f.pointCheckParent_ = this;
			f.needPointType_ = p;
			// One medal unless the caller knows the shortfall and sets more.
			f.needCoin_ = 1;
			if (p == game.Player.POINT.GOLD) {
				f.text_ = "メダルが足りません\n購入しますか？";
			} else {
				f.text_ = Language.LT("<0>が足りません\nメダルと交換しますか？", POINT_NAMES[p]);
			}
			return f;
		}

		public SubForm CreateBattleEdit(int sel) {
			SubForm f = new SubForm(19);
			f.value1_ = sel;
			return f;
		}

		public SubForm CreateMasterList(int mode) {
			SubForm f = new SubForm(TYPE_MASTER_LIST);
			f.mode_ = mode;
			return f;
		}

		/// <summary>
		/// The parting screen (37) over the companions outside the battle party (force id 0 to 2).
		/// With none, the notice is returned instead, since the status screen cannot be drawn
		/// without a companion.
		/// </summary>
		public SubForm CreateEnemyGoodBay(int mode) {
			Vector box = apdat_.player_.enemyBox_;
			int count = 0;
			for (int i = 0; i < box.Size(); i++) {
				if (!IsBattleMember((Enemy)box.ElementAt(i))) {
					count++;
				}
			}
			if (count == 0) {
				return MakeDialog("別れられる仲間は\n戦闘メンバー以外です");
			}
			int[] list = new int[count];
			count = 0;
			for (int i = 0; i < box.Size(); i++) {
				if (!IsBattleMember((Enemy)box.ElementAt(i))) {
					list[count++] = i;
				}
			}
			SubForm f = new SubForm(37);
			f.list1_ = list;
			f.mode_ = mode;
			return f;
		}

		// In the battle party: in a force (id 0 and up) at a place below 3, as the departure counts it.
		private static bool IsBattleMember(Enemy e) {
			return e.IsForce() && e.GetForceID() < 3;
		}

		/// <summary>
		/// The uncover sequence (45) for an area. When the area lies on the other map, it starts
		/// with the fade over to that map (step -2) and fades back at the end. With no search map
		/// yet, an area off the home island stays on the home map (no parent chip there).
		/// </summary>
		public static SubForm CreateFindArea(Area a) {
			AppData app = AppData.GetInstance();
			SubForm f = new SubForm(45);
			f.breakArea_ = a;
			f.oldCurrentMapIndex_ = app.player_.currentMapIndex_;
			f.reserveMapType_ = (a.GetIsLand() == app.player_.GetHomeIsland() || app.player_.GetSearchMap() == null) ? 0 : 1;
			f.processStep_ = (f.reserveMapType_ == f.oldCurrentMapIndex_) ? 0 : -2;
			f.orgScale_ = app.frmGame_.scale_;
			return f;
		}

		public bool ProDepartureEvent() {
			SetSoftlabel();
			value1_--;
			if (value1_ <= 0 || canvas_.CheckKeyPulse(1048576)) {
				return Pop();
			}
			return true;
		}

		// UP/DOWN move focus_ over the rows of list1_ and scroll so that it stays in view.
		private void FocusControl() {
			int count = list1_.Length;
			if (canvas_.CheckKeyRepeat(131072)) {
				focus_ = (focus_ - 1 + count) % count;
			}
			if (canvas_.CheckKeyRepeat(524288)) {
				focus_ = (focus_ + 1) % count;
			}
			if (focus_ < scrollValue_) {
				scrollValue_ = focus_;
			} else if (scrollValue_ + ENEMY_LIST_VIEW <= focus_) {
				scrollValue_ = focus_ - ENEMY_LIST_VIEW + 1;
			}
		}

		public bool ProEnemyList() {
			SetSoftlabel();
			int count = list1_.Length;
			if (0 < count) {
				FocusControl();
				if (canvas_.CheckKeyPulse(1048576)) {
					SubForm f = new SubForm(33);
					f.list1_ = list1_;
					f.focus_ = focus_;
					f.mode_ = 0;
					if (mode_ == 1) {
						// Opened from the equipment menu: start on the equipment page with the
						// cursor on its last row, as ProEnemyState does on a page change.
						Enemy e = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
						f.scrollValue_ = 1;
						f.value1_ = e.GetEquip().Size() + ((0 < e.GetEquipEmptySlot()) ? 1 : 0) - 1;
					}
					return Push(f);
				}
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				return Pop();
			}
			return true;
		}

		/// <summary>
		/// The battle party (19): the companions, SELECT opens the menu 27 for the chosen one
		/// (dialog_). After its 入替え, value2_ is the row of the force member to replace, and the
		/// next companion chosen takes its place: the two swap force ids, so an outsider joins and
		/// the member leaves.
		/// </summary>
		public bool ProBattleEdit() {
			SetSoftlabel();
			if (dialog_ != null) {
				if (dialog_.result_ == 0) {
					value2_ = focus_;
				}
				dialog_ = null;
				return true;
			}
			if (0 < list1_.Length) {
				FocusControl();
				if (canvas_.CheckKeyPulse(1048576)) {
					Enemy e = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
					if (0 <= value2_) {
						Enemy member = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[value2_]);
						int id = e.forceID_;
						e.forceID_ = member.forceID_;
						member.forceID_ = id;
						value2_ = -1;
						return true;
					}
					dialog_ = new SubForm(27);
					dialog_.targetEnemy_ = e;
					return Push(dialog_);
				}
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				return Pop();
			}
			return true;
		}

		/// <summary>
		/// The menu (27) for targetEnemy_: 戦闘に参加 gives a companion outside the force the lowest
		/// free place (0 to 2 fight, a later one waits); 入替え on a force member sets result_ 0.
		/// </summary>
		public bool ProBattleEditChangeMenu() {
			int[] menu = FrameMenu();
			if (menu != null) {
				result_ = -1;
				if (menu[0] == 43 && !targetEnemy_.IsForce()) {
					Vector force = apdat_.player_.GetForce();
					int place = 0;
					for (int i = 0; i < force.Size(); i++) {
						if (((Enemy)force.ElementAt(i)).GetForceID() == place) {
							place++;
							i = -1;
						}
					}
					targetEnemy_.forceID_ = place;
				} else if (menu[0] == 33 && targetEnemy_.IsForce()) {
					result_ = 0;
				}
				return apdat_.RemoveAllMenuForms();
			}
			return true;
		}

		/// <summary>
		/// Step 0 is the list; steps 1 to 3 are the pop-ups DrawItemList draws over it (1 survival
		/// level-up, 2 consumable creation with value2_ as focus, 3 equipment combine). dialog_ is
		/// the menu or animation form last pushed and is read when it returns.
		/// </summary>
		public bool ProItemList() {
			SetSoftlabel();
			frame_ = (frame_ + 1) % int.MaxValue;
			if (dialog_ != null) {
				int type = dialog_.type_;
				int result = dialog_.result_;
				Consumables consItem = dialog_.consItem_;
				dialog_ = null;
				if (type == 25 && result == 1) {
					createNum_ = 1;
					value2_ = 0;
					processStep_ = 2;
				} else if (type == 31 && result == 0) {
					value2_ = 0;
					processStep_ = 3;
				} else if (type == 31 && result == 1) {
					SubForm f = new SubForm(21);
					f.mode_ = 1;
					return Push(f);
				} else if (type == 24 || type == 26 || type == 32 || (type == 25 && result == 0)) {
					if (type == 25) {
						// Used (menu 25 reports 0 only for an item that is used up).
						consItem.Add(-1);
					}
					// Counts changed: rebuild the rows and keep the cursor inside them.
					ary1_ = UpdataItemList(value1_);
					if (ary1_.Size() <= select_) {
						select_ = (0 < ary1_.Size()) ? ary1_.Size() - 1 : 0;
					}
					if (select_ < scrollValue_) {
						scrollValue_ = select_;
					}
				}
				return true;
			}
			bool enter = canvas_.CheckKeyPulse(1048576);
			bool back = apdat_.IsPushSoftLabel(AppData.SOFT_MODORU);
			if (processStep_ == 0) {
				if (canvas_.CheckKeyRepeat(65536)) {
					SetTouchValue(0x170000, (value1_ + 3) % 4);
					scrollValue_ = 0;
					return true;
				} else if (canvas_.CheckKeyRepeat(262144)) {
					SetTouchValue(0x170000, (value1_ + 1) % 4);
					scrollValue_ = 0;
					return true;
				}
				if (0 < ary1_.Size()) {
					ScrollControl(ary1_.Size(), 6);
					if (enter) {
						object[] obj = (object[])ary1_.ElementAt(select_);
						int kind = ((JInteger)obj[0]).IntValue();
						if (kind == 2) {
							processStep_ = 1;
							return true;
						}
						if (kind == 0) {
							dialog_ = new SubForm(31);
							dialog_.equipItem_ = (Equip)obj[1];
						} else {
							dialog_ = new SubForm(25);
							dialog_.consItem_ = (Consumables)obj[1];
						}
						// A menu closed without a choice must not read as choice 0.
						dialog_.result_ = -1;
						return Push(dialog_);
					}
				}
				if (back) {
					// Rows that have been on screen are no longer new.
					foreach (Equip e in apdat_.equipList_) {
						if (e != null && e.newDelete_ == 0) {
							e.new_ = 1;
						}
					}
					foreach (Consumables c in apdat_.consList_) {
						if (c != null && c.newDelete_ == 0) {
							c.new_ = 1;
						}
					}
					foreach (Survival s in apdat_.survivalList_) {
						if (s != null && s.newDelete_ == 0) {
							s.new_ = 1;
						}
					}
					return Pop();
				}
			} else if (processStep_ == 1) {
				Survival survival = (Survival)((object[])ary1_.ElementAt(select_))[1];
				if (enter) {
					Vector cost = survival.GetLvupPoint();
					if (cost == null) {
						processStep_ = 0;
						return true;
					}
					if (PushPointShort(cost, 1)) {
						return true;
					}
					processStep_ = 0;
					dialog_ = new SubForm(24);
					dialog_.lvupSurvival_ = survival;
					return Push(dialog_);
				} else if (back) {
					processStep_ = 0;
				}
			} else if (processStep_ == 2) {
				Consumables cons = (Consumables)((object[])ary1_.ElementAt(select_))[1];
				if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288)) {
					value2_ = (value2_ + 1) % 2;
				}
				if (value2_ == 0) {
					if (canvas_.CheckKeyRepeat(65536) && 1 < createNum_) {
						createNum_--;
					}
					if (canvas_.CheckKeyRepeat(262144) && createNum_ < 99) {
						createNum_++;
					}
				}
				if (enter) {
					if (value2_ == 0) {
						value2_ = 1;
						return true;
					}
					Vector cost = cons.GetCreatePoint();
					if (cost != null && PushPointShort(cost, createNum_)) {
						return true;
					}
					processStep_ = 0;
					dialog_ = new SubForm(26);
					dialog_.createCons_ = cons;
					dialog_.createNum_ = createNum_;
					return Push(dialog_);
				} else if (back) {
					processStep_ = 0;
				}
			} else if (processStep_ == 3) {
				Equip equip = (Equip)((object[])ary1_.ElementAt(select_))[1];
				if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288) ||
					canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)) {
					value2_ = (value2_ + 1) % 2;
				}
				if (enter) {
					if (value2_ == 1) {
						processStep_ = 0;
						return true;
					}
					if (!CheckCompMaterial(equip)) {
						return Push(MakeDialog("素材が足りません"));
					}
					processStep_ = 0;
					dialog_ = new SubForm(32);
					dialog_.compEquip_ = equip;
					return Push(dialog_);
				} else if (back) {
					processStep_ = 0;
				}
			}
			return true;
		}

		// True when the base equipment and every material of the combine are at hand, the same
		// test that turns the combine pop-up's result red.
		private bool CheckCompMaterial(Equip equip) {
			if (equip.GetNum() <= 0) {
				return false;
			}
			foreach (int[] cost in equip.compItem_) {
				if (cost[0] == 0 && apdat_.equipList_[cost[1]].GetNum() < cost[2]) {
					return false;
				}
				if (cost[0] == 1 && apdat_.player_.GetResearchPoint(game.Player.POINT.WOOD) < cost[1]) {
					return false;
				}
			}
			return true;
		}

		// Pushes the point-check dialog for the first point that falls short of cost times num and
		// returns true; false when every point suffices.
		private bool PushPointShort(Vector cost, int num) {
			for (int i = 0; i < cost.Size(); i++) {
				int[] c = (int[])cost.ElementAt(i);
				game.Player.POINT p = (game.Player.POINT)c[0];
				int lack = c[1] * num - apdat_.player_.GetResearchPoint(p);
				if (0 < lack) {
					SubForm f = CreatePointCheckDialog(p);
					if (p != game.Player.POINT.GOLD) {
						// GetDialogExchangeMoneyFromCoin gives 3 points per medal.
						f.needCoin_ = (lack + 2) / 3;
					}
					Push(f);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Yes hands the question to the form that opened this dialog: dialogId_ 0x62 (buy medals)
		/// for GOLD, 0x63 (exchange medals) otherwise, read by its UpdateDialogExchangeMoney.
		/// </summary>
		public bool ProPointCheckDialog() {
			SetSoftlabel();
			if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144)) {
				select_ = (select_ + 1) % 2;
			}
			if (canvas_.CheckKeyPulse(1048576)) {
				if (select_ == 0 && pointCheckParent_ != null) {
					dialogId_ = (needPointType_ == game.Player.POINT.GOLD) ? 0x62 : 0x63;
					result_ = 0;
					pointCheckParent_.needPointType_ = needPointType_;
					pointCheckParent_.needCoin_ = needCoin_;
					pointCheckParent_.dialogExchangeMoney_ = this;
				}
				return Pop();
			}
			if (apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				return Pop();
			}
			return true;
		}

		private void InitGameScreens() {
			if (type_ == 21 || type_ == 19) {
				if (list1_ == null) {
					list1_ = new int[apdat_.player_.enemyBox_.Size()];
					for (int i = 0; i < list1_.Length; i++) {
						list1_[i] = i;
					}
				}
				value2_ = -1;
			} else if (type_ == 33 || type_ == 36 || type_ == 37) {
				// The event art drawn behind the portrait on the first page.
				resEvent_ = new ResourceManager("imgevent.inf", "sebevent.inf");
				resEvent_.Load(RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_EVENT), 3);
			} else if (type_ == 23) {
				foreach (Equip e in apdat_.equipList_) {
					if (e != null) {
						e.newDelete_ = 1;
					}
				}
				foreach (Consumables c in apdat_.consList_) {
					if (c != null) {
						c.newDelete_ = 1;
					}
				}
				foreach (Survival s in apdat_.survivalList_) {
					if (s != null) {
						s.newDelete_ = 1;
					}
				}
				ary1_ = UpdataItemList(value1_);
				select_ = 0;
				scrollValue_ = 0;
			}
		}

		private void DrawGameScreens(Graphics g) {
			if (type_ == 21 || type_ == 19) {
				DrawCompanionList(g);
			} else if (type_ == 24 || type_ == 26 || type_ == 32 || type_ == TYPE_SMITH_EQUIP) {
				DrawLvUpScreen(g);
			} else if (type_ == 28) {
				DrawTextWindow(g, text_, false);
			} else if (type_ == 34) {
				DrawEquipPicker(g);
			} else if (type_ == 46) {
				DrawIslandInfoScreen(g);
			} else if (type_ == TYPE_POINT_CHECK_DIALOG) {
				DrawTextWindow(g, text_, true);
			}
		}

		// A centred mini window with the text's lines; with buttons, はい/いいえ under them.
		private void DrawTextWindow(Graphics g, string text, bool buttons) {
			string[] lines = text.Split('\n');
			int w = 180;
			int h = 24 + lines.Length * 17 + (buttons ? 24 : 0);
			g.SetOrigin((SCREEN_WIDTH - w) / 2, (SCREEN_HEIGHT - h) / 2 + WINDOW_OFFSET_Y);
			apdat_.DrawMiniWindow(g, 0, 0, w, h);
			g.SetColor(AppData.COLOR_FONT_BLACK);
			for (int i = 0; i < lines.Length; i++) {
				g.DrawString(lines[i], w / 2, 12 + i * 17, 2);
			}
			if (buttons) {
				DrawCommand(g, "はい", w / 2 - 40, h - 22, 2, select_ == 0, select_ == 0, Drug(0x20000));
				DrawCommand(g, "いいえ", w / 2 + 40, h - 22, 2, select_ == 1, select_ == 1, Drug(0x20001));
			}
		}

		private void DrawCompanionList(Graphics g) {
			apdat_.DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, (type_ == 19) ? MENU_STR[MENU_BATTLE_EDIT] : "仲間一覧", true);
			apdat_.DrawBox(g, 9, 22, 204, 128);
			if (list1_.Length == 0) {
				g.SetColor(AppData.COLOR_FONT_GRAY);
				g.DrawString("仲間がいません", 223 / 2, 30, 2);
				return;
			}
			DrawScroll(g, 215, 22, 128, list1_.Length, ENEMY_LIST_VIEW);
			for (int i = scrollValue_; i < scrollValue_ + ENEMY_LIST_VIEW && i < list1_.Length; i++) {
				Enemy e = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[i]);
				int y = 28 + (i - scrollValue_) * 17;
				if (i == focus_) {
					g.SetColor(AppData.COLOR_COMMAND_BG);
					g.FillRect(17, y - 3, 189, 15);
				}
				AddTouch(g, 17, y - 3, 189, 15, Drug(0x140000 | i));
				if (type_ == 19 && e.IsForce()) {
					// The party icon of the status screen (0 fighting, 1 waiting) and the place,
					// or 入替え on the member waiting to be replaced.
					apdat_.resWindowItem_.DrawSeb(g, 20, y, 3, (e.GetForceID() < 3) ? 0 : 1);
					g.SetColor(AppData.COLOR_FONT_BLUE);
					g.DrawString((i == value2_) ? MENU_STR[33] : "" + (e.GetForceID() + 1), 36, y, 2);
				} else if (IsBattleMember(e)) {
					g.SetColor(AppData.COLOR_FONT_BLUE);
					g.DrawString("戦闘", 20, y);
				}
				g.SetColor(AppData.COLOR_FONT_BLACK);
				g.DrawString(e.name_, 52, y);
				g.DrawString("Lv " + e.Lv_, 200, y, 4);
			}
		}

		// The animation of 24 (level-up), 26 (create), 32 (combine) and 68 (strengthen) with the
		// fields ProSurvivalLvUp advances: falling cost icons in ary1_ (step 0), the hit effect
		// (step 1), then the result text (steps 2 to 4).
		private void DrawLvUpScreen(Graphics g) {
			int w = 160;
			int h = 130;
			g.SetOrigin((SCREEN_WIDTH - w) / 2, (SCREEN_HEIGHT - h) / 2 + WINDOW_OFFSET_Y);
			apdat_.DrawMiniWindow(g, 0, 0, w, h);
			string name = (type_ == 24) ? lvupSurvival_.name_ : (type_ == 26) ? createCons_.name_ : compEquip_.name_;
			g.SetColor(AppData.COLOR_FONT_BLACK);
			g.DrawString(name, w / 2, 4, 2);
			int seb = (type_ == TYPE_SMITH_EQUIP) ? 34 : 33;
			if (processStep_ <= 2) {
				apdat_.resBody_.DrawSeb(g, w / 2, 100, seb, frame_);
			} else if (processStep_ == 3) {
				apdat_.resBody_.DrawSeb(g, w / 2, 100, 42, frame_);
			}
			if (processStep_ == 0) {
				for (int i = 0; i < ary1_.Size(); i++) {
					int[] p = (int[])ary1_.ElementAt(i);
					if (p[1] < 0) {
						continue;
					}
					int y = 20 + p[1];
					if (type_ == 32 && p[0] == 0) {
						apdat_.equipList_[p[2]].DrawIcon(g, w / 2 - 8, y);
					} else {
						game.Player.POINT kind = (type_ == 32) ? game.Player.POINT.WOOD : (type_ == TYPE_SMITH_EQUIP) ? game.Player.POINT.GOLD : (game.Player.POINT)p[0];
						apdat_.resCom_.DrawSeb(g, w / 2 - 8, y, 44, (int)kind);
					}
				}
			} else if (processStep_ == 1) {
				if (0 <= value2_) {
					apdat_.DrawEffect(g, w / 2, 70, 17, value2_);
				}
			} else {
				string line1;
				string line2 = null;
				if (type_ == 24) {
					line1 = "レベルアップ！";
					line2 = "Lv " + (lvupSurvival_.GetLv() + 1) + " → " + (lvupSurvival_.GetLv() + 2);
				} else if (type_ == 26) {
					line1 = Language.LT("<0>を<1>個作成しました", createCons_.name_ + "\t" + createNum_);
				} else if (type_ == 32) {
					line1 = "合成しました";
					if (compEquip_.compResult_ != -1) {
						line2 = apdat_.equipList_[compEquip_.compResult_].name_;
					}
				} else {
					line1 = "強化しました";
					if (processStep_ == 4) {
						line2 = compEquip_.name_ + " +" + compEquip_.strengthen_;
					}
				}
				g.SetColor(AppData.COLOR_FONT_BLUE);
				g.DrawString(line1, w / 2, 24, 2);
				if (line2 != null) {
					g.SetColor(AppData.COLOR_FONT_BLACK);
					g.DrawString(line2, w / 2, 42, 2);
				}
			}
		}

		// The picker of ProEquipList: equipment held (ary1_), select_ row, step 1 = equipping.
		private void DrawEquipPicker(Graphics g) {
			apdat_.DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, "装備の変更", true);
			apdat_.DrawBox(g, 9, 22, 204, 109);
			DrawScroll(g, 215, 22, 109, ary1_.Size(), 6);
			string explain = string.Empty;
			for (int i = scrollValue_; i < scrollValue_ + 6 && i < ary1_.Size(); i++) {
				Equip equip = (Equip)ary1_.ElementAt(i);
				int y = 28 + (i - scrollValue_) * 17;
				if (i == select_) {
					explain = equip.GetExplain();
					g.SetColor(AppData.COLOR_COMMAND_BG);
					g.FillRect(17, y - 3, 189, 15);
				}
				if (processStep_ == 0) {
					AddTouch(g, 17, y - 3, 189, 15, Drug(0x20000 | i));
				}
				equip.DrawIcon(g, 20, y - 3);
				g.SetColor(AppData.COLOR_FONT_BLACK);
				g.DrawString(equip.name_, 41, y);
				apdat_.DrawNumStar(g, equip.GetSlotNum(), 150, y + 5);
				g.DrawString("x" + equip.GetNum(), 200, y, 4);
			}
			g.SetColor(AppData.COLOR_FONT_BLUE);
			if (processStep_ == 1) {
				g.DrawString(Language.LT("<0>を装備します", ((Equip)ary1_.ElementAt(select_)).name_), 223 / 2, 140, 2);
			} else {
				g.DrawString(explain, 223 / 2, 140, 2);
			}
		}

		// Island info (46): step 0 the island's action (invest / explore), step 1 the open
		// invests with their cost against the money held, step 2 the invest under way.
		private void DrawIslandInfoScreen(Graphics g) {
			if (wChip_ == null) {
				return;
			}
			Island island = wChip_.GetIsland();
			int cx = 223 / 2;
			apdat_.DrawWindow(g, 223, 174, WINDOW_OFFSET_Y, island.GetName(), true);
			g.SetColor(AppData.COLOR_FONT_BLACK);
			if (processStep_ == 0) {
				if (island.homeIsland_ == 0) {
					g.DrawString("あなたの島です", cx, 50, 2);
					DrawCommand(g, "島へ戻る", cx, 120, 2, true, true, Click());
				} else if (island.noHuman_ == 0) {
					g.DrawString("無人島です", cx, 50, 2);
					DrawCommand(g, "探検する", cx, 120, 2, true, true, Click());
				} else if (island.CheckInvest()) {
					DrawCommand(g, "投資する", cx - 50, 120, 2, value1_ == 0, value1_ == 0, Drug(0xc0000));
					DrawCommand(g, "探検する", cx + 50, 120, 2, value1_ == 1, value1_ == 1, Drug(0xc0001));
				} else {
					DrawCommand(g, "探検する", cx, 120, 2, true, true, Click());
				}
				if (island.homeIsland_ != 0 && island.colosseumFlag_ == 0) {
					g.SetColor(AppData.COLOR_FONT_GRAY);
					g.DrawString(Language.LT("出発には<0>が2個必要です", game.Player.GetPointName(game.Player.POINT.GOLD)), cx, 80, 2);
				}
			} else if (processStep_ == 1) {
				Vector list = island.GetOpenInvest();
				long money = apdat_.player_.GetMoney();
				for (int i = 0; i < list.Size(); i++) {
					int n = ((int[])list.ElementAt(i))[0];
					int y = 28 + i * 17;
					if (i == value2_) {
						g.SetColor(AppData.COLOR_COMMAND_BG);
						g.FillRect(17, y - 3, 189, 15);
					}
					AddTouch(g, 17, y - 3, 189, 15, Drug(0xd0000 | i));
					g.SetColor(AppData.COLOR_FONT_BLACK);
					g.DrawString(Language.LT("投資<0>", n + 1), 20, y);
					if (island.IsInvestMax(n)) {
						g.SetColor(AppData.COLOR_FONT_GRAY);
						g.DrawString("完了", 200, y, 4);
					} else {
						int cost = island.investEvent_[n][island.investEventStep_[n]][0];
						g.SetColor(money < cost ? Graphics.GetColorOfRGB(255, 0, 0) : AppData.COLOR_FONT_BLACK);
						g.DrawString(cost + "円", 200, y, 4);
					}
				}
				g.SetColor(AppData.COLOR_FONT_BLUE);
				g.DrawString("所持金 " + money + "円", cx, 150, 2);
			} else if (processStep_ == 2) {
				apdat_.resGame_.DrawSeb(g, cx, 110 - value4_, 38, frame_);
				g.SetColor(AppData.COLOR_FONT_BLUE);
				g.DrawString(tmpStep_ < 3 ? "投資しています" : "投資しました", cx, 40, 2);
			}
		}
	}
}
