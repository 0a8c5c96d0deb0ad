/*
 * A partial class for a stack-based form that acts as many kinds of menu, dialog, text pager and
 * save screen, chosen by the integer type_. Update runs once per frame and dispatches on type_
 * after some shared per-frame work: a wait countdown, clearing the key buffer when several of four
 * keys are held at once, a one-shot jingle and background music. Branches either handle input in
 * place, delegate to a Pro* handler, or push a child form. A child dialog is kept in dialog_, and
 * its result_ is read on a later frame, after it has closed. Draw moves the graphics origin for
 * the current type and draws through _draw.
 */
using System;
using kairo.unity.ui;
using game;
using kairo.unity.form;
using kairo.unity.util;
using kairo.unity.graphics;
using system.form;
using main;
using kairo.common.cfg;
using system;
using ext.util;
using data;

namespace form
{
	public partial class SubForm:MyFormBase, java.lang.JRunnable
	{
		public const int TYPE_INVEST_ISLAND = 47;
		public const int TYPE_ACTION_MENU = 48;
		public const int TYPE_ITEM_MENU = 49;
		public const int TYPE_ARRIVE_ISLAND = 50;
		public const int TYPE_ITEM_SHOP = 51;
		public const int TYPE_GOLD_SHOP = 52;
		public const int TYPE_CHIP_INFO = 53;
		public const int TYPE_OPEN_ROAD = 54;
		public const int TYPE_GAME_EVENT = 55;
		public const int TYPE_VIEW_CHANGE = 56;
		public const int TYPE_FIND_ISLAND = 57;
		public const int TYPE_ISLAND_ALL_CLEAR = 58;
		public const int TYPE_TROPHY = 59;
		public const int TYPE_MONEY_TABLE = 60;
		public const int TYPE_MY_ISLAND_INFO = 61;
		public const int TYPE_REBUILD_PICTURE_BOOK = 62;
		public const int TYPE_MASTER_LIST = 63;
		public const int TYPE_MASTER_MENU = 64;
		public const int TYPE_MASTER_HOUSE = 65;
		public const int TYPE_SHOW_RESERVE_CASKET = 66;
		public const int TYPE_CHECK_MARKET_LIST = 67;
		public const int TYPE_SMITH_EQUIP = 68;
		public const int TYPE_BATTLE_WIN = 69;
		public const int TYPE_OPERATIONS = 70;
		public const int TYPE_LINEUP = 71;
		public const int TYPE_MARKET_NOTES = 72;
		public const int TYPE_USER_SEND = 73;
		public const int TYPE_PASS_DECODE = 74;
		public const int TYPE_RECOVERY_RECEIVE = 75;
		public const int TYPE_HTTP_CONNECT_ERR = 76;
		public const int TYPE_REVIEW = 77;
		public const int TYPE_POINT_CHECK_DIALOG = 78;
		public const int TYPE_RECEIVED_MARKET = 79;
		public const int TYPE_TOTAL_RANK = 80;
		public const int TYPE_AD_OFF_SHOP = 81;
		public const int TYPE_VEHICLE_SELECT = 82;
		public const int TYPE_INSTALL_BONUS = 83;
		public const int TYPE_USER_AGREEMENT = 84;
		public const int TYPE_BONUS_OLDPURCHASE = 85;
		public const int TYPE_GOTO_EXCHANGE_MONEY = 86;
		public const int TYPE_HIGH_SCORE = 87;
		/// <summary>
		/// Selects which branch of Update runs and how Draw places the form, for example 2 for the
		/// main menu, 7 for saving and 13 for the save-slot menu.
		/// </summary>
		public int type_;
		private const int MENU_BATTLE_EDIT = 15;
		private const int MENU_EQUIP_SHOP = 20;
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";
		public bool untilActiveHide_;
		/// <summary>
		/// Index into selectButtons_ for types 1 and 12; moving past either end wraps around.
		/// </summary>
		private int select_;
		/// <summary>
		/// Static, so it is shared by every SubForm; the main menu uses it to place submenus beside
		/// the selected row.
		/// </summary>
		private static int mainMenuSelect_ = 0;
		private int x_;
		private int y_;
		private int loopCounter_;
		private int frame_;
		private TextLayout textLay_;
		private string[] selectButtons_ = {
			
		};
		public int value1_;
		public int mode_;
		public string text_;
		public string[] textAry_;
		private int textIdx_;
		private int pagesNum_;
		public int page_;
		public Consumables consItem_;
		public Equip equipItem_;
		private int jingle_;
		/// <summary>
		/// Step of the type 7 save sequence: 0 waits one frame, 1 saves, 2 waits for the player to
		/// close the form.
		/// </summary>
		private int saveState_;
		private Offscreen imgGameScreenFindArea_;

		public int dialogId_;
		public int wait_;

		public override bool Update ()
		{
			base.Update ();
			FormManager man_ = FormManager.GetInstance ();
			untilActiveHide_ = false;
			// While wait_ is positive, the form only redraws the stack and counts down. On the
			// frame it reaches zero, processing continues. For example, wait_ = 2 gives one frame
			// that returns early, then normal handling on the next frame.
			if (this.wait_ > 0) {
				this.formMan_.DrawAllForms ();
				this.wait_--;	
				if (this.wait_ > 0) {
					return true;
				}
		
			}
			// Counts how many of the four key codes are held. If more than one is held in the same
			// frame, the key buffer is cleared so that none of them acts.
			int resetCount = 0;
			if (canvas_.CheckKeyState (131072)) {
				resetCount++;
			}
			if (canvas_.CheckKeyState (524288)) {
				resetCount++;
			}
			if (canvas_.CheckKeyState (65536)) {
				resetCount++;
			}
			if (canvas_.CheckKeyState (262144)) {
				resetCount++;
			}
			if (1 < resetCount) {
				canvas_.ClearKeyBuffer ();
			}
			// Wraps to 0 at int.MaxValue instead of overflowing into negative values.
			this.loopCounter_ = (this.loopCounter_ + 1) % int.MaxValue;
			// A jingle plays once: it is reset to -1 right after, so it needs to be set again to
			// play again.
			if (this.jingle_ != -1) {
				this.apdat_.PlayJingle (this.jingle_);
			}
			this.jingle_ = -1;
			if (this.type_ == 40) {
			} else if (this.type_ == TYPE_FIND_ISLAND || this.type_ == TYPE_OPEN_ROAD || this.type_ == 10) {
			} else {
				// For types other than 40, 10, find-island and open-road, background music follows
				// the game form whenever that form (id 2) is at the bottom of the stack.
				if (0 < man_.GetFormsNum ()) {
					FormBase forms = man_.GetForm (0);
					if (forms.GetId () == 2) {
						this.apdat_.frmGame_.PlayBGM ();
					}
				}
			}

			// While the exchange-money dialog is being handled, it takes the whole frame. A form
			// opened only to reach that dialog pops itself.
			if (UpdateDialogExchangeMoney ()) {
				if (type_ == TYPE_GOTO_EXCHANGE_MONEY) {
					Pop ();
				}
				return true;
			}

			this.apdat_.resCom_.seb [5].Frame ();
			this.apdat_.resCom_.seb [6].Frame ();
			this.apdat_.resCom_.seb [20].Frame ();

			// Types 1 and 12 are button-row dialogs. Confirming stores the selected index in
			// result_ and pops, and for type 12 index 0 also opens the site. Soft label 3 pops
			// without setting result_, so the caller sees the old value.
			if (this.type_ == 1 || this.type_ == 12) {
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.select_ = (this.select_ + 1) % this.selectButtons_.Length;
				} else if (this.canvas_.CheckKeyRepeat (65536)) {
					// Adding Length before the modulo keeps the index non-negative: with 2 buttons
					// and select_ 0, (0-1+2)%2 = 1.
					this.select_ = (this.select_ - 1 + this.selectButtons_.Length) % this.selectButtons_.Length;
				} else if (this.canvas_.CheckKeyPulse (1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					this.result_ = this.select_;
					man_.Pop ();
					if (type_ == 12 && result_ == 0) {
						Canvas.OpenBrowser (Config.URL_SITE);
					}
				} else if (this.apdat_.IsPushSoftLabel (3)) {
					man_.Pop ();
				}
			} else if (this.type_ == 2) {
				//通常メニュー画面
				int s = 74;
				int x = this.x_ + s;
				// Submenus open to the right of the menu and one 19-pixel row down per selected
				// entry; for example, a selection of 2 gives y_ + 38.
				int y = this.y_ + 19 * mainMenuSelect_;
				int[] array = this.FrameMenu ();
				if (array != null) {
					int no_id = array [0];
					if (no_id == 10) {
						this.apdat_.eventList_ [119].ExeEvent ();
						return Push (new SubForm (16));
					} else if (no_id == 11) {
						return Push (new SubForm (18, x, y));
					} else if (no_id == 12) {
						//行動
						return Push (new SubForm (TYPE_ACTION_MENU, x, y));
					} else if (no_id == 13) {
						//使用
						return Push (new SubForm (TYPE_ITEM_MENU, x, y));
					} else if (no_id == 14) {
						//ツール
						return Push (new SubForm (42, x, y));
					} else if (no_id == 0) {
						return Push (new SubForm (3, x, y));
					} else if (no_id == 45) {
						system.form.TapjoyForm.ShowOfferwall ();
					}
					// Any chosen entry that did not return early closes the whole menu chain. This
					// includes id 45 after its offerwall call.
					return this.apdat_.RemoveAllMenuForms ();
				} else if (this.apdat_.IsPushSoftLabel (7)) {
					//セーブメニュー
					this.Push (new SubForm (7));
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == 3) {
				int num = 0;
				int num2 = 1;
				int num3 = 2;
				// A dialog pushed on an earlier frame is read once its result_ is set, and then
				// dropped. Only result 0 (the first button) acts: id 0 removes every form, id 1
				// switches to the title form, and id 2 opens the site.
				if (this.dialog_ != null) {
					int result_ = this.dialog_.result_;
					int dialogId_ = this.dialog_.dialogId_;
					this.dialog_ = null;
					if (result_ == 0) {
						if (dialogId_ == num3) {
							Canvas.OpenBrowser (Config.URL_SITE);
						} else {
							if (dialogId_ == num) {
								return this.formMan_.RemoveAllForms ();
							}
							if (dialogId_ == num2) {
								return this.formMan_.ChangeCurrentForm (this.apdat_.frmTitle_, false);
							}
						}
					}
				}
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					if (menuId == 1) {
						this.Push (new SubForm (7));
					} else if (menuId == 41) {
						this.Push (new BillingForm (5, true));
					}else if (menuId == 2) {
						this.Push (new SubForm (5));
					} else if (menuId == 3) {
						this.Push (new SubForm (6));
					}else if (menuId == 44) {
						AppData.CallIntroduction (1);
					} else if (menuId != 4) {
						if (menuId == 5) {
							// Ids 5 and 9 return after pushing a confirmation, without removing
							// menu forms, so this form survives to read the answer on a later
							// frame.
							this.dialog_ = this.MakeDialog ("ゲームを終了します", "はい\tいいえ", 1);
							this.dialog_.dialogId_ = num;
							return this.Push (this.dialog_);
						}
						if (menuId == 9) {
							this.dialog_ = this.MakeDialog ("ゲームを終了して\nタイトルへ戻ります", "はい\tいいえ", 1);
							this.dialog_.dialogId_ = num2;
							return this.Push (this.dialog_);
						}
					}
					return this.apdat_.RemoveAllMenuForms ();
				} else if (this.apdat_.IsPushSoftLabel (11)) {
					Canvas.OpenBrowser (Config.URL_SITE);
				}
			} else if (this.type_ == 13) {	
				// Confirming the overwrite or erase dialog pops this form with the result_ already
				// set (1 or 2). Any other answer clears the dialog and the menu stays open.
				if (this.dialog_ != null) {
					if (this.dialog_.result_ == 0) {
						return this.Pop ();
					} 
					this.dialog_ = null;
				}
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					if (menuId == 6) {
						// Id 6 needs no confirmation, so result 0 is returned straight away.
						this.result_ = 0;
						return this.Pop ();
					} else if (menuId == 7) {
						this.result_ = 1;
						this.dialog_ = this.MakeDialog ("今のセーブデータに\n上書きされます", "はい\tいいえ", 1);
						return this.Push (this.dialog_);
					} else if (menuId == 8) {
						this.result_ = 2;
						this.dialog_ = this.MakeDialog ("今のセーブデータは\n消えてしまいます", "はい\tいいえ", 1);
						return this.Push (this.dialog_);
					}
				} 
			} else if (this.type_ == 0) {
				//解説ストーリー
				this.textLay_.Frame ();

				if (canvas_.CheckKeyPulse (1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					// Confirm first shows the rest of an unfinished page through Flush. Once the
					// page is complete, it moves to the next string in textAry_, and past the last
					// one it closes.
					if (this.textLay_.IsEnd ()) {
						this.textIdx_++;
						if (this.textIdx_ < this.textAry_.Length) {
							this.textLay_.SetText (this.textAry_ [this.textIdx_]);
						} else {
							return Pop ();
						}
					} else {
						this.textLay_.Flush ();
					}
				}
			} else if (this.type_ == 4) {
				if (Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					frame_ = 17;
				}
				// frame_ is not advanced in this branch. The debug key forces it to 17, which
				// allows an immediate close.
				if (17 <= this.frame_ && (this.canvas_.CheckKeyPulse (1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState (64))) {
					return Pop ();
				}
				
			} else if (this.type_ == 5) {
				return this.ProConfig ();
			} else if (this.type_ == 6) {
				this.frame_ = (this.frame_ + 1) % int.MaxValue;
				int page_ = this.page_;
				if (this.canvas_.CheckKeyPulse (1048576) || this.canvas_.CheckKeyRepeat (262144)) {
					// The help pages wrap both ways. The layout is only reset when the page index
					// actually changed this frame.
					this.page_ = (this.page_ + 1) % this.apdat_.helpText_.Length;
				}
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.page_ = (this.page_ - 1 + this.apdat_.helpText_.Length) % this.apdat_.helpText_.Length;
				}
				if (page_ != this.page_) {
					this.textLay_.SetText (this.apdat_.helpText_ [this.page_]);
					this.textLay_.Flush ();
				}
				if (this.apdat_.IsPushSoftLabel (3, 1048576)) {
					return Pop ();
				} else if (this.apdat_.IsPushSoftLabel (32)) {
					// If the browser cannot be opened, a dialog reports the failure instead.
					bool flag = Canvas.OpenBrowser (ext.util.Lib.GetNotesUrl ());
					if (!flag) {
						return this.Push (this.MakeDialog ("通信に失敗しました"));
					}
				}
			} else if (this.type_ == 7) {
				//セーブデータ
				switch (this.saveState_) {
				case 0:
					// Lets one full frame pass before the save work runs.
					this.saveState_ = 1;
					break;
				case 1:
					try{
							AppData.Gc();
							// The save is called twice, with true and then false. Mode -99 also
							// writes the next game. Any exception is turned into the message
							// shown, which includes saveLine_.
							this.apdat_.SaveGame (true);
							this.apdat_.SaveGame (false);

							if (this.mode_ == -99) {
								AppData.Gc();
								this.apdat_.SaveNextGame ();
					}
					this.text_ = "ゲームセーブ完了";
				}catch(System.Exception exc){
					if (Config.PRINT) {
						Log.Info (exc);
					}
					this.text_ = "セーブに失敗しました【"+this.apdat_.saveLine_+"】"+exc;
				}
					this.saveState_ = 2;
					break;
				case 2:
					if (this.apdat_.IsPushSoftLabel (3, 1048576)) {
						return Pop ();
					}
					break;
				}
			} else if (this.type_ == 8) {
				this.frame_ = (this.frame_ + 1) % 20;
				if (this.canvas_.CheckKeyRepeat (65536)) {
					// Left and right wrap through pages, while confirm moves forward and closes
					// after the last page instead of wrapping. pagesNum_ must be above zero, or
					// the modulo throws DivideByZeroException.
					this.page_ = (this.page_ - 1 + this.pagesNum_) % this.pagesNum_;
				}
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.page_ = (this.page_ + 1 + this.pagesNum_) % this.pagesNum_;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					this.page_++;
					if (this.page_ >= this.pagesNum_) {
						return Pop ();
					}
				}
				if (this.apdat_.IsPushSoftLabel (3)) {
					return Pop ();
				}
			} else if (this.type_ == 9) {
				// value1_ acts as a frame countdown; the form closes when it reaches zero.
				this.value1_--;
				if (this.value1_ <= 0) {
					return Pop ();
				}
			} else if (this.type_ == 18) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					if (menuId == 43) {
						// Takes back the battle form parked on the player, clears the player's
						// reference, flags it as cancelled, moves every fighter of force 0 down 25
						// pixels and makes it the current form.
						apdat_.frmBattle_ = apdat_.player_.frmBattle_;
						apdat_.player_.frmBattle_ = null;
						apdat_.frmBattle_.initCansel_ = true;
						java.util.Vector force_player = apdat_.frmBattle_.force_ [0];
						for (int i = 0; i < force_player.Size (); i ++) {
							Fighter fighter = (Fighter)force_player.ElementAt (i);
							fighter.y_ += 25;
						}
						formMan_.ChangeCurrentForm (apdat_.frmBattle_, false);
					} else if (menuId == 42) {
						//操作
						base.Push (new SubForm (TYPE_OPERATIONS));
					} else if (menuId == MENU_BATTLE_EDIT) {
						// The result is 2 when the player is on a character-search map or state_
						// is non-zero, in every branch, and 0 otherwise.
						int SEL_CHARA = 0;
						if (apdat_.player_.IsCharSearchMap()) {
							SEL_CHARA = 2;
						} else if (apdat_.player_.searchCourse_ != null) {
							if (apdat_.player_.state_ != 0) {
								SEL_CHARA = 2;
							}
						} else if (apdat_.player_.state_ != 0) {
							SEL_CHARA = 2;
						}
						base.Push (this.CreateBattleEdit (SEL_CHARA));
					} else if (menuId == 16) {
						apdat_.eventList_[132].ExeEvent();
						SubForm bxv = new SubForm(21);
						bxv.mode_ = -4;
						base.Push(bxv);
					} else if (menuId == 17) {
						apdat_.eventList_[133].ExeEvent();
						base.Push (this.CreateMasterList (0));
					} else if (menuId == 18) {
						base.Push (this.CreateEnemyGoodBay (1));
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == 19) {
				return this.ProBattleEdit ();
			} else if (this.type_ == 21) {
				return this.ProEnemyList ();
			} else if (this.type_ == 23) {
				return ProItemList ();
			} else if (this.type_ == 24 || this.type_ == 26 || this.type_ == 32 || this.type_ == TYPE_SMITH_EQUIP) {
				return this.ProSurvivalLvUp ();
			} else if (this.type_ == 25) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					// -1 stays as the result when nothing is chosen, when the item is missing or
					// cannot be created, and when a limit_ 1 item is used.
					this.result_ = -1;
					if (menuId == 31) {
						if (this.consItem_.GetNum () > 0) {
							if (this.consItem_.limit_ == 1) {
								this.apdat_.eventList_ [7].ExeEvent (this.consItem_.name_);
							} else {
								this.apdat_.eventList_ [8].ExeEvent (this.consItem_.name_);
								this.result_ = 0;
							}
						} else {
							base.Push (this.MakeDialog (Language.LT ("<0>を\nもっていません", this.consItem_.name_)));
						}
					} else if (menuId == 32) {
						// IsCreate returns 0 for creatable, which gives result 1. It returns 1 for
						// never creatable, and any other value means the creation limit has been
						// reached.
						int createState = this.consItem_.IsCreate ();
						if (createState == 0) {
							this.result_ = 1;
						} else if (createState == 1) {
							base.Push (this.MakeDialog (Language.LT ("<0>は作成できません", this.consItem_.name_)));
						} else {
							base.Push (this.MakeDialog (Language.LT ("<0>を\nこれ以上作成できません", this.consItem_.name_)));
						}
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == 27) {
				return ProBattleEditChangeMenu ();
			} else if (this.type_ == 28) {
				return this.ProDepartureEvent ();
			} else if (this.type_ == 31) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					this.result_ = -1;
					if (menuId == 36) {
						// Composing requires owning at least one and passing CheckComp (result 0).
						// Id 37 only requires owning at least one (result 1).
						if (this.equipItem_.GetNum () <= 0) {
							base.Push (this.MakeDialog (Language.LT ("<0>を持っていません", this.equipItem_.name_)));
						} else if (this.equipItem_.CheckComp ()) {
							this.result_ = 0;
						} else {
							base.Push (this.MakeDialog ("この装備は合成できません"));
						}
					} else if (menuId == 37) {
						if (this.equipItem_.GetNum () <= 0) {
							base.Push (this.MakeDialog (Language.LT ("<0>を持っていません", this.equipItem_.name_)));
						} else {
							this.result_ = 1;
						}
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == 33 || this.type_ == 36 || this.type_ == 37) {
				return this.ProEnemyState ();
			} else if (this.type_ == 34) {
				return ProEquipList ();
			} else if (this.type_ == 14) {
				return ProNewGame ();
			} else if (this.type_ == 42) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					if (menuId == 26) {
						base.Push (new SubForm (TYPE_MY_ISLAND_INFO));
					} else if (menuId == 27) {
						base.Push (new SubForm (TYPE_MONEY_TABLE));
					} else if (menuId == 28) {
						base.Push (new SubForm (41));
					} else if (menuId == 29) {
						base.Push (new SubForm (TYPE_REBUILD_PICTURE_BOOK));
					} else if (menuId == 30) {
						base.Push (new SubForm (TYPE_TROPHY));
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == 45) {
				// For type 45, a false result from the handler ends the form. The
				// offscreen image is disposed and nulled, and false is returned.
				bool flag6 = !this.ProFindArea ();
				if (flag6 && this.imgGameScreenFindArea_ != null) {
					this.imgGameScreenFindArea_.Dispose ();
					this.imgGameScreenFindArea_ = null;
				}
				return !flag6;
			
			} else if (this.type_ == 46) {
				return ProIslandInfo ();
			} else if (this.type_ == TYPE_ACTION_MENU) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					// The shop entries depend on the home map's menuShop_ chips (types 29, 30 and
					// 31), the research entry on at least one researchHousePos_. When the needed
					// chip is missing, an event runs instead.
					java.util.Vector menuShop_ = this.apdat_.player_.GetHomeMap ().menuShop_;
					bool hasResearchHouse = 0 < this.apdat_.player_.GetHomeMap ().researchHousePos_.Size ();
					bool hasShop = false;
					bool hasAgency = false;
					bool hasExchange = false;
					for (int i = 0; i < menuShop_.Size (); i++) {
						MapChip mapChip = (MapChip)menuShop_.ElementAt (i);
						if (mapChip.GetModel ().CheckType (31)) {
							hasShop = true;
						}
						if (mapChip.GetModel ().CheckType (29)) {
							hasAgency = true;
						}
						if (mapChip.GetModel ().CheckType (30)) {
							hasExchange = true;
						}
					}
					if (menuId == 21) {
						if (hasAgency) {
						} else {
							this.apdat_.eventList_ [103].ExeEvent ();
						}
					} else if (menuId == 22) {						
						if (hasExchange) {
						} else {
							this.apdat_.eventList_ [104].ExeEvent ();
						}
					} else if (menuId == MENU_EQUIP_SHOP) {
						if (hasShop) {
						} else {
							this.apdat_.eventList_ [105].ExeEvent ();
						}
					} else if (menuId == 19) {
						//研究所
						if (hasResearchHouse) {
							// With a research house, event 140 runs; without one, event 30 runs.
							this.apdat_.eventList_ [140].ExeEvent ();
						} else {
							this.apdat_.eventList_ [30].ExeEvent ();
						}
					} else if (menuId == 46) {
						//セーブ
						base.Push (new SubForm (7));
						return base.Push (new InstallForm (0));
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			} else if (this.type_ == TYPE_ITEM_MENU) {
				int[] chosen = this.FrameMenu ();
				if (chosen != null) {
					int menuId = chosen [0];
					// Entries 23, 24 and 25 select 1, 2 and 3, and any other id keeps 0. The value
					// reaches the pushed type 23 form through value1_, and some entries also run
					// their events first.
					int SEL_CHARA = 0;
					if (menuId == 23) {
						SEL_CHARA = 1;
						this.apdat_.eventList_ [130].ExeEvent ();
					}
					if (menuId == 24) {
						SEL_CHARA = 2;
					}
					if (menuId == 25) {
						SEL_CHARA = 3;
						this.apdat_.eventList_ [134].ExeEvent ();
						if (apdat_.player_.GetSurvival (8) != null) {
							this.apdat_.eventList_[175].ExeEvent();
						}
					}
					SubForm bfe = new SubForm (23);
					bfe.value1_ = SEL_CHARA;
					base.Push (bfe);
					return this.apdat_.RemoveAllMenuForms ();
				}
			}else if(this.type_ == TYPE_REVIEW){
				// The form waits for its dialog. The first button opens the review page, and any
				// answer closes the form.
				if (this.dialog_ != null) {
					int result_ = this.dialog_.result_;
					this.dialog_ = null;
					if (result_ == 0) {
						Canvas.OpenBrowser("http://appli.docomomarket.ne.jp/f/REV001_PM1_001?uid=NULLGWDOCOMO&form.appliId=YOUR_APP_ID&fm=itp&cmpcd=AA0001");
					}
					return this.Pop();
				}
			}else if(this.type_ == TYPE_POINT_CHECK_DIALOG){
				return this.ProPointCheckDialog();
			}
			// Only reached by branches that did not return, so the soft labels are refreshed for
			// forms that stay on the stack.
			SetSoftlabel ();
			return true;
		}

		public bool Pop ()
		{
			return base.Pop ();
		}

		/// <summary>
		/// Written by every Draw call and shared by all instances, so they hold the values from the
		/// most recent draw.
		/// </summary>
		public static int WINDOW_OFFSET_Y;
		public static int SCREEN_WIDTH;
		public static int SCREEN_HEIGHT;

		public override void Draw (kairo.unity.ui.Graphics g)
		{
			base.Draw (g);
			int num = this.x_;
			int y = this.y_;
			WINDOW_OFFSET_Y = 0;
			// When the game form is at the bottom of the stack, windows move down by half of its
			// view height.
			if (this.formMan_.GetForm (0) == (FormBase)this.apdat_.frmGame_) {
				WINDOW_OFFSET_Y = GameForm.VIEW_Y / 2;
			}
			bool flag = false;
			if (this.type_ == 13 || this.type_ == 27 || this.type_ == 31 || this.type_ == TYPE_MASTER_MENU || this.type_ == 25) {
				// These types are centred as a 240 by 240 block. For example, a game width of 320
				// adds (320-240)/2 = 40 to x.
				num += (this.view_.GetGameWidth () - 240) / 2;
				y += (this.view_.GetGameHeight () - 240) / 2;
				flag = true;
			}
			SCREEN_WIDTH = view_.GetGameWidth ();
			SCREEN_HEIGHT = view_.GetGameHeight ();
			// Other menus are shifted by the side padding of the view instead.
			if (!flag && this.IsMenu ()) {
				num += this.view_.GetSidePadX ();
				if (this.pad_.GetMode () != 2) {
				}
			}
			g.SetOrigin ((float)num, (float)y);
            try {
				_draw (g);
			} finally {
				g.SetOrigin (0, 0);
                g.ClearClip ();
			}
		}

	}
}
