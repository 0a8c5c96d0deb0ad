/*
 * Implements a debug screen: a scrollable 60-row menu whose rows toggle flags, adjust save and
 * player values or grant resources, and whose other rows switch into sub-screens such as animation
 * viewers, a background-colour preview, a skill-effect preview, a chip viewer, list editors and a
 * purchase list. Update reads input once per frame and dispatches on state_ and, in the menu, on
 * focus_. Draw paints the active state and then always adds the bottom touch buttons. ChangeState
 * is the only route between screens. ScrollUpdate keeps the single shared scrollValue_ aligned
 * with whichever list has focus.
 */
using data;
using game;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.graph;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using market;
using kairo.unity.surface;
using System;

namespace form
{
	/// <summary>
	/// Debug form driven as a small state machine: state_ selects which branch of Update and Draw
	/// runs, and most fields below are per-screen cursors that ChangeState resets on every switch.
	/// </summary>
	public class DebugForm : MyFormBase
	{
		/// <summary>
		/// Same value as the 180 literals used when purcaseItemLimit_ wraps in the menu.
		/// </summary>
		private const int MAX_PURCASE_ITEM_LIMIT = 180;

		/// <summary>
		/// Index of the highlighted menu row; it is also the switch key in Update and matches the
		/// row index j in Draw, so list_ order must stay aligned with both switches.
		/// </summary>
		private int focus_;

		/// <summary>
		/// Menu labels filled in Init; its length drives the wrap-around and the scroll range of
		/// the main menu.
		/// </summary>
		private string[] list_;

		/// <summary>
		/// The STATE_* values are the numbers compared against state_ as literals throughout
		/// Update, Draw and ChangeState, and they index softLabels_.
		/// </summary>
		private const int STATE_NORMAL = 0;

		private const int STATE_ENEMY_MOTION = 1;

		private const int STATE_CHAR_MOTION = 2;

		private const int STATE_BACK_COLOR = 3;

		private const int STATE_SKILL = 4;

		private const int STATE_RESEARCH = 5;

		private const int STATE_CHIP = 6;

		private const int STATE_EQUIP_EDIT = 7;

		private const int STATE_ITEM_EDIT = 8;

		private const int STATE_FLAG_EDIT = 9;

		private const int STATE_ENEMY_EDIT = 10;

		private const int STATE_MARKET_LIST = 11;

		private const int STATE_SURVIVAL_EDIT = 12;

		/// <summary>
		/// Current screen; only ChangeState writes it.
		/// </summary>
		private int state_;

		/// <summary>
		/// First visible row of whichever list is on screen; one value is shared by every list
		/// screen, so ChangeState resets or recomputes it on each switch.
		/// </summary>
		private int scrollValue_;

		/// <summary>
		/// Public static, so the toggle outlives this form instance and is readable without it;
		/// menu row 1 flips it.
		/// </summary>
		public static bool showCurFrame_ = true;

		/// <summary>
		/// The three motion fields are shared by states 1 and 2: motionFocus_ picks the row (0..2),
		/// motionEnemy_ the enemy or character index, motionType_ the animation index, and
		/// motionScale_ is a 0/1 switch.
		/// </summary>
		private int motionFocus_;

		private int motionEnemy_;

		private int motionType_;

		private int motionScale_;

		/// <summary>
		/// Preview time of day in minutes, kept in 0..1439 by the modulo in state 3.
		/// </summary>
		private int backColorTime_;

		private int skillFocus_;

		/// <summary>
		/// Non-null while a skill effect is playing in state 4; while it is set, that state's input
		/// is ignored until Updata reports completion.
		/// </summary>
		private SkillEffect skillEffect_;

		private int resFocus_;

		/// <summary>
		/// Public static toggle flipped by menu row 15.
		/// </summary>
		public static bool trueCapture_ = true;

		/// <summary>
		/// Row selector in state 4: 0 chooses the skill, 1 chooses the stage.
		/// </summary>
		private int skillMode_;

		private int stageIndex_;

		/// <summary>
		/// Scroll offsets of the far, ground and near stage layers; state 4 eases them each frame
		/// and LoadStage resets them.
		/// </summary>
		private int farPos_;

		private int groundPos_;

		private int nearPos_;

		/// <summary>
		/// Frames since the stage was loaded; drives the easing of the three layer offsets.
		/// </summary>
		private int battleInFrame_;

		private const int FAR_INIT_POS = 20;

		private const int NEAR_INIT_POS = 180;

		/// <summary>
		/// Public count of frames for the layer slide-in; the same 40 appears as the duration
		/// argument of Graph.Easing in state 4.
		/// </summary>
		public const int BATTILE_IN_MAX = 40;

		/// <summary>
		/// Four stage layers loaded by LoadStage; Draw state 4 reads all four slots, and Finish
		/// disposes them.
		/// </summary>
		private ResourceManager[] resStage_;

		/// <summary>
		/// State 6 row selector (0 model, 1 height, 2 background colour).
		/// </summary>
		private int chipSelect_;

		private int chipFocus_;

		private int chipHeight_;

		/// <summary>
		/// Public static toggles flipped by menu rows 42 and 43.
		/// </summary>
		public static bool noBattle_ = true;

		public static bool noTalk_ = true;

		private int chipBackColor_;

		/// <summary>
		/// Cursors for menu rows 17 to 41; ChangeState leaves these alone, so they keep their value
		/// across sub-screens.
		/// </summary>
		private int bgmFocus_;

		private int seFocus_;

		private int areaFocus_;

		private int deleteAreaFocus_;

		private int hideIslandFocus_;

		private int hideSeaIslanddFocus_;

		private int residentFocus_;

		private int flagEditFocus_;

		private int enemyEditFocus_;

		private int areaHideFocus_;

		private int marketListFocus_;

		private int survivalFocus_;

		/// <summary>
		/// Balloon index for row 57, wrapped in 0..37 and shown one-based out of 38.
		/// </summary>
		private int fukidashiForcus_;

		private int editEquipFocus_;

		private int editItemFocus_;

		/// <summary>
		/// Static, so the value survives new instances; GetPurcaseItemLimit exposes it and menu row
		/// 58 edits it.
		/// </summary>
		private static int purcaseItemLimit_ = 180;

		/// <summary>
		/// One pair of indexes into AppData.softLabels_ per state, looked up by SetStateSoftLabel;
		/// a state number must therefore stay below 14.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[14][]
		{
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 },
			new int[2] { 0, 3 }
		};

		/// <summary>
		/// The id argument is ignored; both constructors register the form under
		/// AppData.FORMID_DEBUG.
		/// </summary>
		public DebugForm(int id)
			: base(AppData.FORMID_DEBUG)
		{
		}

		public DebugForm()
			: base(AppData.FORMID_DEBUG)
		{
		}

		/// <summary>
		/// Sets up the menu and shared singletons; Update and Draw depend on canvas_, apdat_ and
		/// formMan_ being assigned here.
		/// </summary>
		public override bool Init()
		{
			// Base setup runs first so the fields assigned below are not overwritten by it.
			base.Init();
			focus_ = 0;
			canvas_ = Canvas.GetInstance();
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			fukidashiForcus_ = 0;
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);
			// The order of these 60 labels is the contract with Update and Draw: the label at
			// index n is handled by case n in both switches.
			list_ = new string[60]
			{
				"カーソルタイプ", "カーソル枠", "モーション", "キャラクタ", "研究ポイント:食料", "研究ポイント:木材", "研究ポイント:鉱物", "背景色の確認", "特技確認", "研究すべて発見",
				"チップ確認", "すべてのチップ999", "すべてのアイテム+5", "すべての装備+1", "すべてのｻﾊﾞｲﾊﾞﾙ解禁", "完全捕獲", "ガチャ", "BGM", "SE", "エリア解禁",
				"エリア消滅", "フラグ:地図", "お金", "島非表示", "島海表示", "パンプキンレベル(装備)", "パンプキンレベル(消耗品)", "パンプキンレベル(チップ)", "住民の追加", "すべてのエリア、島解放",
				"研究所追加", "ﾊﾟﾝﾌﾟｷﾝ商会追加", "仲間紹介所追加", "ワイロ商会追加", "すべてのエリアLv99", "装備品編集", "消耗品編集", "改築条件解放", "フラグ管理", "モンスター追加",
				"すべての島の投資解禁", "エリア非表示解除", "探索戦闘無視", "会話無視", "エリア、島すべて解禁", "引継データ保存", "年", "月", "トロフィーすべて取得", "パスワード解析",
				"復旧セーブ送信", "fps表示", "購入物確認", "購入データ削除(ｼｽﾃﾑ)", "購入データ削除(ｱﾌﾟﾘ)", "広告OFF", "サバイバル", "フキダシ", "課金アイテムの有効期間", "エンディング"
			};
			return true;
		}

		/// <summary>
		/// Runs one frame of input for the active state and returns the result of any Pop or Push
		/// that leaves or covers this form, otherwise true.
		/// </summary>
		public override bool Update()
		{
			base.Update();
			// State 0 is the main menu; the branches below handle the sub-screens.
			if (state_ == 0)
			{
				// Leaving the menu returns the form manager's Pop result straight away, so nothing
				// else runs that frame.
				if (apdat_.IsPushSoftLabel(3) || canvas_.CheckKeyPulse(1))
				{
					return formMan_.Pop();
				}
				if (canvas_.CheckKeyRepeat(131072))
				{
					// Adding the length before taking the modulo keeps the result non-negative:
					// with 60 rows, focus 0 stepping back gives (0-1+60)%60 = 59.
					focus_ = (focus_ - 1 + list_.Length) % list_.Length;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					focus_ = (focus_ + 1) % list_.Length;
				}
				// Twelve rows fit on screen; this keeps focus_ inside the visible window before
				// Draw uses scrollValue_.
				ScrollUpdate(list_.Length, 12, focus_);
				switch (focus_)
				{
				case 0:
					if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
					{
						// Flips save slot 12 between 0 and 1; Draw case 0 uses that value to index
						// a two-entry label array, so it must stay 0 or 1.
						apdat_.sysSave_.ints[12] = (apdat_.sysSave_.ints[12] == 0) ? 1 : 0;
					}
					break;
				case 1:
					if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
					{
						showCurFrame_ = !showCurFrame_;
					}
					break;
				case 2:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(1);
					}
					break;
				case 3:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(2);
					}
					break;
				case 4:
				case 5:
				case 6:
					if (canvas_.CheckKeyRepeat(262144))
					{
						// focus_ 4, 5 and 6 map to POINT values 0, 1 and 2, so the three rows must
						// stay consecutive; each repeat step adds or removes 50 points.
						apdat_.player_.AddResearchPoint(1, (Player.POINT)(focus_ - 4), 50, SubForm.GET_COIN_TYPE.IN_GAME);
					}
					if (canvas_.CheckKeyRepeat(65536))
					{
						apdat_.player_.AddResearchPoint(1, (Player.POINT)(focus_ - 4), -50, SubForm.GET_COIN_TYPE.IN_GAME);
					}
					break;
				case 7:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(3);
					}
					break;
				case 8:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(4);
					}
					break;
				case 9:
					if (canvas_.CheckKeyPulse(1048576))
					{
						// Setting find_ to 0 on every research entry is how this row marks them
						// all as found, then a dialog confirms it.
						for (int i = 0; i < apdat_.researchList_.Length; i++)
						{
							apdat_.researchList_[i].find_ = 0;
						}
						return Push(SubForm.MakeDialog("研究すべて発見しました"));
					}
					break;
				case 10:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(6);
					}
					break;
				case 11:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					// Null slots in chipModel_ are skipped; every existing model receives 999.
					for (int k = 0; k < apdat_.chipModel_.Length; k++)
					{
						if (apdat_.chipModel_[k] != null)
						{
							apdat_.chipModel_[k].Add(999);
						}
					}
					return Push(SubForm.MakeDialog("すべてのチップ999"));
				}
				case 12:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					// No null check here, unlike the chip loop, so every consList_ slot is
					// expected to hold an object.
					for (int l = 0; l < apdat_.consList_.Length; l++)
					{
						apdat_.consList_[l].Add(5);
					}
					break;
				}
				case 13:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int n = 0; n < apdat_.equipList_.Length; n++)
					{
						apdat_.equipList_[n].Add(1);
					}
					break;
				}
				case 14:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int m = 0; m < apdat_.survivalList_.Length; m++)
					{
						// Calls Find on each survival entry in turn.
						apdat_.survivalList_[m].Find();
					}
					break;
				}
				case 15:
					if (canvas_.CheckKeyPulse(262144) || canvas_.CheckKeyPulse(65536))
					{
						trueCapture_ = !trueCapture_;
					}
					break;
				// Rows 16, 49 and 59 have no action; their label only appears in the list.
				case 16:
					break;
				case 17:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// The BGM and SE cursors wrap over their AppData tables; the added length
						// before the modulo keeps the index non-negative.
						bgmFocus_ = (bgmFocus_ - 1 + AppData.BGM.Length) % AppData.BGM.Length;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						bgmFocus_ = (bgmFocus_ + 1 + AppData.BGM.Length) % AppData.BGM.Length;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.PlayBgm(AppData.BGM[bgmFocus_]);
					}
					break;
				case 18:
					if (canvas_.CheckKeyRepeat(65536))
					{
						seFocus_ = (seFocus_ - 1 + AppData.SE.Length) % AppData.SE.Length;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						seFocus_ = (seFocus_ + 1 + AppData.SE.Length) % AppData.SE.Length;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.PlaySe(AppData.SE[seFocus_]);
					}
					break;
				case 19:
				{
					// Steps the area cursor back and keeps stepping while it lands on null slots,
					// giving up after one full lap, so the cursor skips gaps in areaList_.
					if (canvas_.CheckKeyRepeat(65536))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							areaFocus_ = (areaFocus_ - 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[areaFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							areaFocus_ = (areaFocus_ + 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[areaFocus_] != null)
							{
								break;
							}
						}
					}
					// Acts only on an area whose hide_ is 0; base.Pop runs before Push, so the
					// find-area screen is pushed after this form is popped.
					if (canvas_.CheckKeyPulse(1048576) && apdat_.areaList_[areaFocus_].hide_ == 0)
					{
						base.Pop();
						return Push(SubForm.CreateFindArea(apdat_.areaList_[areaFocus_]));
					}
					break;
				}
				case 20:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							deleteAreaFocus_ = (deleteAreaFocus_ - 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[deleteAreaFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							deleteAreaFocus_ = (deleteAreaFocus_ + 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[deleteAreaFocus_] != null)
							{
								break;
							}
						}
					}
					// Only an area with forceBreak_ equal to 1 is reset to 0, and the map info is
					// recomputed so the change shows on the map.
					if (canvas_.CheckKeyPulse(1048576) && apdat_.areaList_[deleteAreaFocus_].forceBreak_ == 1)
					{
						apdat_.areaList_[deleteAreaFocus_].forceBreak_ = 0;
						apdat_.player_.UpdataMapInfo();
					}
					break;
				}
				case 21:
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.player_.EventFlagOn(1);
					}
					break;
				case 22:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Money steps by 500 in either direction on key repeat; the 2 passed first
						// is forwarded to AddMoney unchanged.
						apdat_.player_.AddMoney(2, -500L);
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.player_.AddMoney(2, 500L);
					}
					break;
				case 23:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						for (int i = 0; i < apdat_.islandList_.Length; i++)
						{
							hideIslandFocus_ = (hideIslandFocus_ - 1 + apdat_.islandList_.Length) % apdat_.islandList_.Length;
							if (apdat_.islandList_[hideIslandFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						for (int i = 0; i < apdat_.islandList_.Length; i++)
						{
							hideIslandFocus_ = (hideIslandFocus_ + 1 + apdat_.islandList_.Length) % apdat_.islandList_.Length;
							if (apdat_.islandList_[hideIslandFocus_] != null)
							{
								break;
							}
						}
					}
					// Marks the selected island hidden only when it is currently 0; this row never
					// sets the value back to 0.
					if (canvas_.CheckKeyPulse(1048576) && apdat_.islandList_[hideIslandFocus_].hide_ == 0)
					{
						apdat_.islandList_[hideIslandFocus_].hide_ = 1;
						apdat_.player_.UpdataMapInfo();
					}
					break;
				}
				case 24:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						for (int i = 0; i < apdat_.islandList_.Length; i++)
						{
							hideSeaIslanddFocus_ = (hideSeaIslanddFocus_ - 1 + apdat_.islandList_.Length) % apdat_.islandList_.Length;
							if (apdat_.islandList_[hideSeaIslanddFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						for (int i = 0; i < apdat_.islandList_.Length; i++)
						{
							hideSeaIslanddFocus_ = (hideSeaIslanddFocus_ + 1 + apdat_.islandList_.Length) % apdat_.islandList_.Length;
							if (apdat_.islandList_[hideSeaIslanddFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyPulse(1048576) && apdat_.islandList_[hideSeaIslanddFocus_].hideSea_ == 0)
					{
						apdat_.islandList_[hideSeaIslanddFocus_].hideSea_ = 1;
						apdat_.player_.UpdataMapInfo();
					}
					break;
				}
				case 25:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						// The three shopping levels below are lowered to a floor of 0 and raised
						// with no upper limit.
						apdat_.player_.shoppingEquipLv_--;
						if (apdat_.player_.shoppingEquipLv_ < 0)
						{
							apdat_.player_.shoppingEquipLv_ = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.player_.shoppingEquipLv_++;
					}
					break;
				}
				case 26:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						apdat_.player_.shoppingItemLv_--;
						if (apdat_.player_.shoppingItemLv_ < 0)
						{
							apdat_.player_.shoppingItemLv_ = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.player_.shoppingItemLv_++;
					}
					break;
				}
				case 27:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						apdat_.player_.shoppingChipLv_--;
						if (apdat_.player_.shoppingChipLv_ < 0)
						{
							apdat_.player_.shoppingChipLv_ = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.player_.shoppingChipLv_++;
					}
					break;
				}
				case 28:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Resident cursor wraps over charList_; confirming adds that index as a
						// map resident and names it in a dialog.
						residentFocus_ = (residentFocus_ - 1 + apdat_.charList_.Length) % apdat_.charList_.Length;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						residentFocus_ = (residentFocus_ + 1 + apdat_.charList_.Length) % apdat_.charList_.Length;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.player_.AddMapResident(residentFocus_);
						return base.Push(SubForm.MakeDialog(apdat_.charList_[residentFocus_].name_ + "を\n追加しました"));
					}
					break;
				}
				case 29:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					// Sets hide_ to 1 and clears searchEnd_ on every area, clearing forceBreak_
					// only where break_ is 0, then marks every island with both hide values and
					// starts its frontier event before one map refresh.
					for (int i = 0; i < apdat_.areaList_.Length; i++)
					{
						if (apdat_.areaList_[i] != null)
						{
							apdat_.areaList_[i].hide_ = 1;
							apdat_.areaList_[i].searchEnd_ = 0;
							if (apdat_.areaList_[i].break_ == 0)
							{
								apdat_.areaList_[i].forceBreak_ = 0;
							}
						}
					}
					for (int i = 0; i < apdat_.islandList_.Length; i++)
					{
						if (apdat_.islandList_[i] != null)
						{
							apdat_.islandList_[i].hide_ = 1;
							apdat_.islandList_[i].hideSea_ = 1;
							apdat_.islandList_[i].StartFrontierEvent(isFirst: true);
						}
					}
					apdat_.player_.UpdataMapInfo();
					break;
				}
				case 30:
				case 31:
				case 32:
				case 33:
				{
					// Rows 30 to 33 index this table with focus_ - 30; only the first chip model
					// whose CheckType matches gets one copy, then the method returns with a
					// dialog.
					int[] chipTypes = new int[4] { 13, 31, 29, 30 };
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int i = 0; i < apdat_.chipModel_.Length; i++)
					{
						ChipModel chipModel = apdat_.chipModel_[i];
						if (chipModel != null && chipModel.CheckType(chipTypes[focus_ - 30]))
						{
							chipModel.Add(1);
							return base.Push(SubForm.MakeDialog(chipModel.name_ + "を\n追加しました"));
						}
					}
					break;
				}
				case 34:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					// Raises every non-null area toward level 99 one experience point at a time.
					for (int i = 0; i < apdat_.areaList_.Length; i++)
					{
						Area area = apdat_.areaList_[i];
						if (area == null)
						{
							continue;
						}
						// The inner while adds 1 exp while the level is below 99 and AddExp
						// returns false; a true result ends that pass, and this outer loop retries
						// up to 99 passes, leaving early once the level reaches 99.
						for (int j = 0; j < 99; j++)
						{
							if (area.lv_ >= 99)
							{
								break;
							}
							while (area.lv_ < 99 && !area.AddExp(1))
							{
							}
						}
					}
					return base.Push(SubForm.MakeDialog("すべてのエリアがLv99になりました"));
				}
				case 35:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(7);
					}
					break;
				case 36:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(8);
					}
					break;
				case 37:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int i = 0; i < apdat_.rebuildList_.Length; i++)
					{
						// Same pattern as row 9: find_ set to 0 on every rebuild entry.
						apdat_.rebuildList_[i].find_ = 0;
					}
					return base.Push(SubForm.MakeDialog("すべての改築を発見しました"));
				}
				case 38:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(9);
					}
					break;
				case 39:
					// Unlike the other entries this uses key repeat, so holding the key re-enters
					// state 10 on each repeat.
					if (canvas_.CheckKeyRepeat(1048576))
					{
						ChangeState(10);
					}
					break;
				case 40:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int i = 0; i < apdat_.islandList_.Length; i++)
					{
						if (apdat_.islandList_[i] != null)
						{
							// Clears all four investOk_ slots on every non-null island.
							apdat_.islandList_[i].investOk_[0] = 0;
							apdat_.islandList_[i].investOk_[1] = 0;
							apdat_.islandList_[i].investOk_[2] = 0;
							apdat_.islandList_[i].investOk_[3] = 0;
						}
					}
					return base.Push(SubForm.MakeDialog("すべての投資を解禁しました"));
				}
				case 41:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							areaHideFocus_ = (areaHideFocus_ - 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[areaHideFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						for (int i = 0; i < apdat_.areaList_.Length; i++)
						{
							areaHideFocus_ = (areaHideFocus_ + 1 + apdat_.areaList_.Length) % apdat_.areaList_.Length;
							if (apdat_.areaList_[areaHideFocus_] != null)
							{
								break;
							}
						}
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						// hide_ is an sbyte, so the toggle casts both results back to sbyte.
						apdat_.areaList_[areaHideFocus_].hide_ = ((apdat_.areaList_[areaHideFocus_].hide_ == 0) ? ((sbyte)1) : ((sbyte)0));
					}
					break;
				}
				case 42:
					if (canvas_.CheckKeyPulse(65536) || canvas_.CheckKeyPulse(262144))
					{
						noBattle_ = !noBattle_;
					}
					break;
				case 43:
					if (canvas_.CheckKeyPulse(65536) || canvas_.CheckKeyPulse(262144))
					{
						noTalk_ = !noTalk_;
					}
					break;
				case 44:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int i = 0; i < apdat_.areaList_.Length; i++)
					{
						if (apdat_.areaList_[i] != null)
						{
							// Clears forceBreak_ on every area and sets both hide values on every
							// island, then shows a dialog.
							apdat_.areaList_[i].forceBreak_ = 0;
						}
					}
					for (int i = 0; i < apdat_.islandList_.Length; i++)
					{
						if (apdat_.islandList_[i] != null)
						{
							apdat_.islandList_[i].hide_ = 1;
							apdat_.islandList_[i].hideSea_ = 1;
						}
					}
					return base.Push(SubForm.MakeDialog("すべてを破壊しました"));
				}
				case 45:
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.SaveNextGame();
						return base.Push(SubForm.MakeDialog("引継データを作成しました"));
					}
					break;
				case 46:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Year in save slot 1 has a floor of 0 and no upper limit.
						apdat_.save_.ints[1]--;
						if (apdat_.save_.ints[1] < 0)
						{
							apdat_.save_.ints[1] = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.save_.ints[1]++;
					}
					break;
				case 47:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Month in save slot 2 wraps 1..12: stepping down from 1 gives 12,
						// stepping up from 12 gives 1.
						apdat_.save_.ints[2]--;
						if (apdat_.save_.ints[2] < 1)
						{
							apdat_.save_.ints[2] = 12;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						apdat_.save_.ints[2]++;
						if (12 < apdat_.save_.ints[2])
						{
							apdat_.save_.ints[2] = 1;
						}
					}
					break;
				case 48:
				{
					if (!canvas_.CheckKeyPulse(1048576))
					{
						break;
					}
					for (int i = 0; i < apdat_.trophyList_.Length; i++)
					{
						// Every trophy receives the year and month currently set by rows 46 and
						// 47, so set those first.
						apdat_.trophyList_[i].SetClearTime(apdat_.save_.ints[1], apdat_.save_.ints[2]);
					}
					break;
				}
				case 49:
					break;
				case 50:
					if (canvas_.CheckKeyPulse(1048576))
					{
						// Sends the save data with a label built from system-save string slot 10.
						apdat_.SendSaveData("復旧送信:" + apdat_.sysSave_.strs[10], true);
					}
					break;
				case 51:
					// Any of the three keys flips the flag, and repeat means holding a key keeps
					// flipping it.
					if (canvas_.CheckKeyRepeat(1048576) || canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
					{
						Config.SHOW_FPS = !Config.SHOW_FPS;
					}
					break;
				case 52:
					if (canvas_.CheckKeyPulse(1048576))
					{
						// Returns right away so the rest of this frame does not act on the new
						// state.
						ChangeState(11);
						return true;
					}
					break;
				case 53:
					if (canvas_.CheckKeyPulse(1048576))
					{
						// The purchase list is removed and then the market is saved, so the
						// removal is written out.
						Market.GetInstance().RemovePurchaseList();
						Market.GetInstance().SaveMarket();
						base.Push(SubForm.MakeDialog("購入履歴を削除しました"));
					}
					break;
				case 54:
					if (canvas_.CheckKeyPulse(1048576))
					{
						apdat_.player_.marketHistory_.RemoveAllElements();
						base.Push(SubForm.MakeDialog("購入履歴を削除しました"));
					}
					break;
				case 56:
					if (canvas_.CheckKeyPulse(1048576))
					{
						ChangeState(12);
						return true;
					}
					break;
				case 57:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Balloon index wraps over 38 entries: below 0 becomes 37, reaching 38
						// becomes 0.
						fukidashiForcus_--;
						if (fukidashiForcus_ < 0)
						{
							fukidashiForcus_ = 37;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						fukidashiForcus_++;
						if (38 <= fukidashiForcus_)
						{
							fukidashiForcus_ = 0;
						}
					}
					break;
				case 58:
					if (canvas_.CheckKeyRepeat(65536))
					{
						// Stepping down from 0 jumps to 180, while stepping up wraps at 180 to 0,
						// so 180 is reachable only by stepping down.
						purcaseItemLimit_--;
						if (purcaseItemLimit_ < 0)
						{
							purcaseItemLimit_ = 180;
						}
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						purcaseItemLimit_++;
						if (180 <= purcaseItemLimit_)
						{
							purcaseItemLimit_ = 0;
						}
					}
					break;
				case 59:
					break;
				}
			}
			else if (state_ == 1)
			{
				// Three rows in the enemy viewer: enemy, animation, scale.
				int itemCount = 3;
				if (canvas_.CheckKeyRepeat(131072))
				{
					motionFocus_ = (motionFocus_ - 1 + itemCount) % itemCount;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					motionFocus_ = (motionFocus_ + 1 + itemCount) % itemCount;
				}
				switch (motionFocus_)
				{
				case 0:
				{
					// The enemy index wraps over enemyList_ and the animation index over
					// resEnemy_.seb; Draw case 1 uses both indexes unchecked against each other.
					int count = apdat_.enemyList_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionEnemy_ = (motionEnemy_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionEnemy_ = (motionEnemy_ + 1 + count) % count;
					}
					break;
				}
				case 1:
				{
					int count = apdat_.resEnemy_.seb.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionType_ = (motionType_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionType_ = (motionType_ + 1 + count) % count;
					}
					break;
				}
				case 2:
				{
					int count = 2;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionScale_ = (motionScale_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionScale_ = (motionScale_ + 1 + count) % count;
					}
					break;
				}
				}
				// The soft label exits to the menu; ChangeState(0) also resets the motion cursors.
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 2)
			{
				// Same layout as state 1 but browses charList_ and the resBody_ animations; the
				// third row drives horizontal flipping in Draw.
				int itemCount = 3;
				if (canvas_.CheckKeyRepeat(131072))
				{
					motionFocus_ = (motionFocus_ - 1 + itemCount) % itemCount;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					motionFocus_ = (motionFocus_ + 1 + itemCount) % itemCount;
				}
				switch (motionFocus_)
				{
				case 0:
				{
					int count = apdat_.charList_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionEnemy_ = (motionEnemy_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionEnemy_ = (motionEnemy_ + 1 + count) % count;
					}
					break;
				}
				case 1:
				{
					int count = apdat_.resBody_.seb.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionType_ = (motionType_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionType_ = (motionType_ + 1 + count) % count;
					}
					break;
				}
				case 2:
				{
					int count = 2;
					if (canvas_.CheckKeyRepeat(65536))
					{
						motionScale_ = (motionScale_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						motionScale_ = (motionScale_ + 1 + count) % count;
					}
					break;
				}
				}
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 3)
			{
				// Minutes per day; both steps wrap through it, so stepping up an hour from 23:30
				// gives (1410+60)%1440 = 30.
				int dayMinutes = 1440;
				if (canvas_.CheckKeyRepeat(131072))
				{
					// This key adds an hour while its opposite subtracts one; the other pair moves
					// by 5 minutes.
					backColorTime_ = (backColorTime_ + 60 + dayMinutes) % dayMinutes;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					backColorTime_ = (backColorTime_ - 60 + dayMinutes) % dayMinutes;
				}
				if (canvas_.CheckKeyRepeat(65536))
				{
					backColorTime_ = (backColorTime_ - 5 + dayMinutes) % dayMinutes;
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					backColorTime_ = (backColorTime_ + 5 + dayMinutes) % dayMinutes;
				}
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 4)
			{
				// The layer offsets are recomputed every frame, even while an effect plays, from
				// the frame count since LoadStage.
				battleInFrame_++;
				farPos_ = Graph.Easing(20, 0, 40, battleInFrame_, 0);
				groundPos_ = Graph.Easing(-180, 0, 40, battleInFrame_, 0);
				nearPos_ = Graph.Easing(180, 0, 40, battleInFrame_, 0);
				// Input is taken only when no effect is running; otherwise the branch below
				// advances the effect.
				if (skillEffect_ == null)
				{
					if (canvas_.CheckKeyRepeat(131072))
					{
						skillMode_ = (skillMode_ - 1 + 2) % 2;
					}
					if (canvas_.CheckKeyRepeat(524288))
					{
						skillMode_ = (skillMode_ + 1 + 2) % 2;
					}
					switch (skillMode_)
					{
					case 0:
					{
						int count = apdat_.skillList_.Length;
						if (canvas_.CheckKeyRepeat(65536))
						{
							skillFocus_ = (skillFocus_ - 1 + count) % count;
						}
						if (canvas_.CheckKeyRepeat(262144))
						{
							skillFocus_ = (skillFocus_ + 1 + count) % count;
						}
						if (canvas_.CheckKeyPulse(1048576))
						{
							// Works on a copy from GetEffectCopy rather than the skill list's own
							// effect, then starts its script.
							skillEffect_ = apdat_.skillList_[skillFocus_].GetEffectCopy();
							skillEffect_.PushScript();
						}
						break;
					}
					case 1:
					{
						int count = apdat_.stageList_.Length;
						// The old index is kept so LoadStage, which disposes and reloads images,
						// runs only when the stage really changes.
						int oldStageIndex = stageIndex_;
						if (canvas_.CheckKeyRepeat(65536))
						{
							stageIndex_ = (stageIndex_ - 1 + count) % count;
						}
						if (canvas_.CheckKeyRepeat(262144))
						{
							stageIndex_ = (stageIndex_ + 1 + count) % count;
						}
						if (oldStageIndex != stageIndex_)
						{
							LoadStage(stageIndex_);
						}
						break;
					}
					}
					if (apdat_.IsPushSoftLabel(3))
					{
						ChangeState(0);
					}
				}
				else if (skillEffect_.Updata())
				{
					skillEffect_ = null;
				}
			}
			else if (state_ == 5)
			{
				// State 5 has no input of its own besides returning to the menu.
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 6)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					// Three rows: model index, height index into ChipModel.heightList, and
					// background colour 0/1.
					chipSelect_ = (chipSelect_ - 1 + 3) % 3;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					chipSelect_ = (chipSelect_ + 1 + 3) % 3;
				}
				switch (chipSelect_)
				{
				case 0:
				{
					int count = apdat_.chipModel_.Length;
					if (canvas_.CheckKeyRepeat(65536))
					{
						chipFocus_ = (chipFocus_ - 1 + count) % count;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						chipFocus_ = (chipFocus_ + 1 + count) % count;
					}
					break;
				}
				case 1:
				{
					if (canvas_.CheckKeyRepeat(65536))
					{
						chipHeight_ = (chipHeight_ - 1 + ChipModel.heightList.Length) % ChipModel.heightList.Length;
					}
					if (canvas_.CheckKeyRepeat(262144))
					{
						chipHeight_ = (chipHeight_ + 1 + ChipModel.heightList.Length) % ChipModel.heightList.Length;
					}
					break;
				}
				case 2:
				{
					if (canvas_.CheckKeyPulse(65536) || canvas_.CheckKeyPulse(262144))
					{
						chipBackColor_ = (chipBackColor_ + 1) % 2;
					}
					break;
				}
				}
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 7)
			{
				// Equipment and item editing are handled in helpers that also manage returning to
				// the menu.
				ProEditEquip();
			}
			else if (state_ == 8)
			{
				ProEditItem();
			}
			else if (state_ == 9)
			{
				// The flag array is fetched each frame, so its length sets the wrap range and
				// scroll count.
				bool[] eventFlag = apdat_.player_.GetEventFlag();
				int count = eventFlag.Length;
				if (canvas_.CheckKeyRepeat(131072))
				{
					flagEditFocus_ = (flagEditFocus_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					flagEditFocus_ = (flagEditFocus_ + 1 + count) % count;
				}
				ScrollUpdate(eventFlag.Length, 12, flagEditFocus_);
				if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
				{
					// Either horizontal key flips the focused flag through EventFlagOn or
					// EventFlagOff.
					if (eventFlag[flagEditFocus_])
					{
						apdat_.player_.EventFlagOff(flagEditFocus_);
					}
					else
					{
						apdat_.player_.EventFlagOn(flagEditFocus_);
					}
				}
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 10)
			{
				int count = apdat_.enemyList_.Length;
				if (canvas_.CheckKeyRepeat(131072))
				{
					enemyEditFocus_ = (enemyEditFocus_ - 1 + count) % count;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					enemyEditFocus_ = (enemyEditFocus_ + 1 + count) % count;
				}
				ScrollUpdate(count, 12, enemyEditFocus_);
				if (canvas_.CheckKeyPulse(1048576))
				{
					// Builds an enemy from the focused entry with arguments 1 and 4, before the
					// capacity check.
					Enemy gachaEnemy = apdat_.enemyList_[enemyEditFocus_].GetGachaEnemy(1, 4);
					// With four or more enemies already held, flag 8 is turned on.
					if (4 <= apdat_.player_.enemyBox_.Size())
					{
						apdat_.player_.EventFlagOn(8);
					}
					// Adds the enemy only while the box will hold at most 45; otherwise flag 7 is
					// turned on and a dialog reports the limit, with nothing added.
					if (apdat_.player_.enemyBox_.Size() + 1 <= 45)
					{
						apdat_.player_.AddEnemyBox(gachaEnemy);
						apdat_.player_.AddMapEnemy(gachaEnemy);
						return base.Push(SubForm.MakeDialog(gachaEnemy.name_ + "を\n追加しました"));
					}
					apdat_.player_.EventFlagOn(7);
					return base.Push(SubForm.MakeDialog("最大数です\n別れてください"));
				}
				if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 11)
			{
				Market market = Market.GetInstance();
				Vector<Market.PurchaseSaveData> purchaseList = market.GetPurchaseList();
				// An empty list leaves the cursor alone and lets either of two keys return; with
				// entries only one key returns.
				if (0 < purchaseList.Size())
				{
					if (canvas_.CheckKeyRepeat(131072))
					{
						marketListFocus_ = (marketListFocus_ - 1 + purchaseList.Size()) % purchaseList.Size();
					}
					if (canvas_.CheckKeyRepeat(524288))
					{
						marketListFocus_ = (marketListFocus_ + 1 + purchaseList.Size()) % purchaseList.Size();
					}
					// Six visible entries because Draw case 11 gives each purchase two text lines.
					ScrollUpdate(purchaseList.Size(), 6, marketListFocus_);
					if (canvas_.CheckKeyPulse(4194304))
					{
						ChangeState(0);
					}
				}
				else if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(4194304))
				{
					ChangeState(0);
				}
			}
			else if (state_ == 12)
			{
				// Local array alias, fetched each frame.
				Survival[] survivalList_ = apdat_.survivalList_;
				if (canvas_.CheckKeyRepeat(131072))
				{
					survivalFocus_ = (survivalFocus_ - 1 + survivalList_.Length) % survivalList_.Length;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					survivalFocus_ = (survivalFocus_ + 1 + survivalList_.Length) % survivalList_.Length;
				}
				if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
				{
					// Either horizontal key flips find_ between 0 and 1 for the focused entry,
					// stored as sbyte.
					survivalList_[survivalFocus_].find_ = ((survivalList_[survivalFocus_].find_ == 0) ? ((sbyte)1) : ((sbyte)0));
				}
				ScrollUpdate(survivalList_.Length, 12, survivalFocus_);
				if (canvas_.CheckKeyPulse(4194304))
				{
					ChangeState(0);
				}
			}
			return true;
		}

		/// <summary>
		/// Draws the active state inside try, and the finally block always adds the on-screen arrow
		/// and confirm touch areas, even when the state drawing throws.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// Top y of list rows; rows are 15 pixels apart (16 in the motion screens).
			int top = 20;
			try
			{
				switch (state_)
				{
				case 0:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, list_.Length - 1, 12);
					g.SetColor(255, 255, 255);
					int row = 0;
					// Draws at most 12 rows starting at scrollValue_; the value column is drawn
					// first in the switch, then the label and the focus arrow on top.
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < list_.Length; j++)
					{
						// Only rows with a current value to show have a case; others show just the
						// label.
						switch (j)
						{
						case 0:
						{
							string[] labels = new string[2] { "通常", "高さ優先" };
							// Indexes a two-entry array with save slot 12, which row 0 keeps at 0
							// or 1.
							g.DrawString("←" + labels[apdat_.sysSave_.ints[12]] + "→", 240f, top + row * 15, 4);
							break;
						}
						case 1:
						{
							string[] labels = new string[2] { "表示", "非表示" };
							g.DrawString("←" + labels[showCurFrame_ ? 0 : 1] + "→", 240f, top + row * 15, 4);
							break;
						}
						case 4:
						case 5:
						case 6:
						{
							int researchPoint = apdat_.player_.GetResearchPoint((Player.POINT)(j - 4));
							g.DrawString("←" + researchPoint + "→", 240f, top + row * 15, 4);
							break;
						}
						case 15:
							g.DrawString("←" + ((!trueCapture_) ? "×" : "○") + "→", 240f, top + row * 15, 4);
							break;
						case 19:
						{
							// Shows the area under the row-19 cursor with a mark from its hide_;
							// areaFocus_ must point at a non-null slot here.
							string mark = (apdat_.areaList_[areaFocus_].hide_ == 1) ? "○" : "×";
							g.DrawString("←" + apdat_.areaList_[areaFocus_].name_ + " " + mark + " →", 240f, top + row * 15, 4);
							break;
						}
						case 20:
						{
							string mark = ((apdat_.areaList_[deleteAreaFocus_].forceBreak_ != 0) ? "×" : "○");
							g.DrawString("←" + apdat_.areaList_[deleteAreaFocus_].name_ + " " + mark + " →", 240f, top + row * 15, 4);
							break;
						}
						case 21:
						{
							string mark = (apdat_.player_.CheckEventFlag(1) ? "○" : "×");
							g.DrawString(mark, 240f, top + row * 15, 4);
							break;
						}
						case 22:
							// Money is shown with comma grouping and a unit suffix.
							g.DrawString("←" + AppData.CommaSeparate(apdat_.player_.GetMoney()) + "万円→", 240f, top + row * 15, 4);
							break;
						case 23:
						{
							string mark = ((apdat_.islandList_[hideIslandFocus_].hide_ != 1) ? "×" : "○");
							g.DrawString("←" + apdat_.islandList_[hideIslandFocus_].GetName() + " " + mark + "→", 240f, top + row * 15, 4);
							break;
						}
						case 24:
						{
							string mark = ((apdat_.islandList_[hideSeaIslanddFocus_].hideSea_ != 1) ? "×" : "○");
							g.DrawString("←" + apdat_.islandList_[hideSeaIslanddFocus_].GetName() + " " + mark + "→", 240f, top + row * 15, 4);
							break;
						}
						case 25:
							g.DrawString("←" + apdat_.player_.shoppingEquipLv_ + "→", 240f, top + row * 15, 4);
							break;
						case 26:
							g.DrawString("←" + apdat_.player_.shoppingItemLv_ + "→", 240f, top + row * 15, 4);
							break;
						case 27:
							g.DrawString("←" + apdat_.player_.shoppingChipLv_ + "→", 240f, top + row * 15, 4);
							break;
						case 28:
							g.DrawString("←" + apdat_.charList_[residentFocus_].name_ + "→", 240f, top + row * 15, 4);
							break;
						case 41:
						{
							string mark = ((apdat_.areaList_[areaHideFocus_].hide_ == 1) ? "○" : "×");
							g.DrawString("←" + apdat_.areaList_[areaHideFocus_].name_ + " " + mark + " →", 240f, top + row * 15, 4);
							break;
						}
						case 42:
						{
							string mark = (noBattle_ ? "○" : "×");
							g.DrawString("← " + mark + " →", 240f, top + row * 15, 4);
							break;
						}
						case 43:
						{
							string mark = (noTalk_ ? "○" : "×");
							g.DrawString("← " + mark + " →", 240f, top + row * 15, 4);
							break;
						}
						case 46:
							g.DrawString("← " + apdat_.save_.ints[1] + "年 →", 240f, top + row * 15, 4);
							break;
						case 47:
							g.DrawString("← " + apdat_.save_.ints[2] + "月 →", 240f, top + row * 15, 4);
							break;
						case 51:
							g.DrawString("← " + ((!Config.SHOW_FPS) ? "×" : "○") + " →", 240f, top + row * 15, 4);
							break;
						case 57:
						{
							// One-based position out of 38, then the balloon is drawn twice, once
							// 20 pixels lower, using DrawBalloon and DrawBalloonOld.
							g.DrawString("(" + (fukidashiForcus_ + 1) + "/" + 38 + ")", 240f, top + row * 15, 4);
							apdat_.DrawBalloon(g, fukidashiForcus_, 150, top + row * 15 + 20);
							apdat_.DrawBalloonOld(g, fukidashiForcus_, 150, top + row * 15);
							break;
						}
						case 58:
							g.DrawString("← あと" + purcaseItemLimit_ + "日 →", 240f, top + row * 15, 4);
							break;
						}
						g.SetColor(255, 255, 255);
						g.DrawString(list_[j], 20f, top + row * 15);
						if (focus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					break;
				}
				case 1:
				{
					// Records how far the drawing got so the catch below can log the last step
					// reached.
					int step = 0;
					try
					{
						g.SetColor(255, 255, 255);
						g.FillRect(0f, 0f, 240f, 240f);
						g.SetColor(0, 0, 0);
						object[][] rows = new object[3][]
						{
							new object[2]
							{
								JString.New("モンスター"),
								new int[1] { motionEnemy_ }
							},
							new object[2]
							{
								JString.New("seb"),
								JString.New(apdat_.resEnemy_.list_[1][motionType_])
							},
							new object[2]
							{
								JString.New("拡大"),
								JString.New((motionScale_ == 0) ? "OFF" : "ON")
							}
						};
						// Step 1 means the rows array was built, 2 that labels were drawn, 3 that
						// the enemy was drawn.
						step = 1;
						for (int j = 0; j < rows.Length; j++)
						{
							string label = (string)rows[j][0];
							g.DrawString(label + " ←" + string.Empty + "→", 20f, top + j * 16);
							if (j == motionFocus_)
							{
								g.DrawString("⇒", 4f, top + j * 16);
							}
						}
						step = 2;
						Enemy enemy = apdat_.enemyList_[motionEnemy_];
						// Sets the static scale switch only around this one draw and clears it
						// after, so other enemy drawing is not scaled.
						Enemy.scaleDraw_ = motionScale_ == 1;
						enemy.SetSeb(motionType_);
						enemy.Frame();
						enemy.Draw(g, 120, 120, 0);
						Enemy.scaleDraw_ = false;
						step = 3;
						g.DrawString(enemy.workFrame_ + "/" + apdat_.resEnemy_.seb[motionType_].GetMaxFrame(), 20f, 220f);
					}
					catch (System.Exception message)
					{
						Log.Info(message);
						Log.Info("err=" + step);
					}
					break;
				}
				case 2:
				{
					g.SetColor(255, 255, 255);
					g.FillRect(0f, 0f, 240f, 240f);
					g.SetColor(0, 0, 0);
					object[][] rows = new object[3][]
					{
						new object[2]
						{
							JString.New("キャラクタ"),
							new int[1] { motionEnemy_ }
						},
						new object[2]
						{
							JString.New("seb"),
							JString.New(apdat_.resBody_.list_[1][motionType_])
						},
						new object[2]
						{
							JString.New("反転"),
							JString.New((motionScale_ == 0) ? "OFF" : "ON")
						}
					};
					for (int j = 0; j < rows.Length; j++)
					{
						string label = (string)rows[j][0];
						g.DrawString(label + " ←" + string.Empty + "→", 20f, top + j * 16);
						if (j == motionFocus_)
						{
							g.DrawString("⇒", 4f, top + j * 16);
						}
					}
					// Advances the chosen animation, then draws the character at that animation's
					// current frame.
					apdat_.resBody_.seb[motionType_].Frame();
					if (motionScale_ != 0)
					{
						// The flip mode is set only around the character draw and restored to 0
						// right after.
						g.SetFlipMode(1);
					}
					apdat_.charList_[motionEnemy_].Draw(g, 120, 200, motionType_, apdat_.resBody_.seb[motionType_].GetCurFrame());
					if (motionScale_ != 0)
					{
						g.SetFlipMode(0);
					}
					break;
				}
				case 3:
				{
					// Colour for the previewed minute; the caption shows it as h:mm, so 845
					// becomes 14:05 with the minutes padded to two digits.
					int[] backColor = apdat_.frmGame_.GetBackColor(backColorTime_);
					g.SetColor(backColor[0], backColor[1], backColor[2]);
					g.FillRect(0f, 0f, 240f, 240f);
					g.SetColor(255, 255, 255);
					g.DrawStringBold(backColorTime_ / 60 + ":" + StringUtil.FormatString(string.Empty + backColorTime_ % 60, 2, '0'), 20f, 20f, Graphics.GetColorOfRGB(0, 0, 0));
					int red = backColor[0];
					int green = backColor[1];
					int blue = backColor[2];
					g.SetColor(255, 255, 255);
					g.DrawStringBold("r = " + red, 20f, 40f, Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawStringBold("g = " + green, 20f, 60f, Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawStringBold("b = " + blue, 20f, 80f, Graphics.GetColorOfRGB(0, 0, 0));
					break;
				}
				case 4:
				{
					int x = 0;
					int y = 52;
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					int[] backColor = apdat_.frmGame_.GetBackColor();
					int red = backColor[0];
					int green = backColor[1];
					int blue = backColor[2];
					// Draws 22 bands of 4 pixels, 2 apart so they overlap, with each channel eased
					// down over 44 steps and clamped at 0.
					for (int j = 0; j < 44; j += 2)
					{
						int shadeRed = Graph.Easing(red, red - 44, 44, j, 30);
						int shadeGreen = Graph.Easing(green, green - 80, 44, j, 30);
						int shadeBlue = Graph.Easing(blue, blue - 44, 44, j, 30);
						if (shadeRed < 0)
						{
							shadeRed = 0;
						}
						if (shadeGreen < 0)
						{
							shadeGreen = 0;
						}
						if (shadeBlue < 0)
						{
							shadeBlue = 0;
						}
						g.SetColor(shadeRed, shadeGreen, shadeBlue);
						g.FillRect(x, y + j, 240f, 4f);
					}
					// The far layer is drawn with a render mode set and then reset, so the
					// remaining layers draw normally.
					g.SetRenderMode(1, 216, 39);
					// The layers in resStage_ 0 to 3 come from LoadStage, which ChangeState(4)
					// always calls before this state draws.
					DrawRepeat(g, resStage_[0], 0, x + farPos_, y + 43);
					g.SetRenderMode();
					DrawRepeat(g, resStage_[1], 0, x + groundPos_, y + 43);
					resStage_[2].DrawSeb(g, x + groundPos_, y + 81, 0);
					apdat_.frmGame_.DrawSky(g, 100);
					DrawRepeat(g, resStage_[3], 0, x + nearPos_, y + 111 + 1);
					g.SetColor(255, 255, 255);
					g.DrawString("←" + apdat_.skillList_[skillFocus_].name_ + "→", 20f, 10f);
					g.DrawString("←" + Stage.typeName[stageIndex_] + "→", 20f, 25f);
					// Arrow row follows skillMode_: 0 on the skill line, 1 on the stage line.
					g.DrawString("⇒", 3f, 10 + skillMode_ * 15);
					// A fixed enemy, the first in the list at animation 3, serves as the target
					// for the preview.
					Enemy enemy = apdat_.enemyList_[0];
					enemy.SetSeb(3);
					enemy.Frame();
					enemy.Draw(g, 120, 120, 0);
					if (skillEffect_ != null)
					{
						skillEffect_.DrawEffect(g, 120, 120);
					}
					// Decrements the shared battle flash counter here, so a flash triggered by the
					// effect fades one step per draw.
					if (0 < BattleForm.flash_)
					{
						BattleForm.flash_--;
						g.SetColor(255, 255, 255);
						g.SetRenderMode(1, 128, 127);
						g.FillRect(x, y, 240f, 112f);
						g.SetRenderMode();
					}
					break;
				}
				case 5:
					g.DrawString("⇒ この項目はなくなりました", 5f, 10 + resFocus_ * 15);
					break;
				case 6:
				{
					// The background and text colours swap with chipBackColor_ so the chip can be
					// checked on white or black.
					g.SetColor((chipBackColor_ != 0) ? Graphics.GetColorOfRGB(0, 0, 0) : Graphics.GetColorOfRGB(255, 255, 255));
					g.FillRect(0f, 0f, 240f, 240f);
					ChipModel chipModel = apdat_.chipModel_[chipFocus_];
					g.SetColor((chipBackColor_ != 0) ? Graphics.GetColorOfRGB(255, 255, 255) : Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawString("← " + chipModel.name_ + "→", 20f, 10f);
					g.DrawString("← 高さ=" + chipHeight_ + "→", 20f, 25f);
					g.DrawString("← 背景色=" + ((chipBackColor_ != 0) ? "黒" : "白") + "→", 20f, 40f);
					g.DrawString("seb=" + apdat_.resChip_.seb[chipModel.seb_].GetName(), 20f, 55f);
					g.DrawString("⇒", 4f, 10 + chipSelect_ * 15);
					int x = 90;
					int y = 105;
					int height = 0;
					// Height index 0 means no lift; any other index raises the chip by its
					// heightList value.
					if (chipHeight_ != 0)
					{
						height = ChipModel.heightList[chipHeight_];
					}
					// A model with a heightType_ other than -1 first draws the model at that index
					// as its base at the raised position.
					if (chipHeight_ != 0 && chipModel.heightType_ != -1)
					{
						ChipModel chipModel2 = apdat_.chipModel_[chipModel.heightType_];
						apdat_.resChip_.DrawSeb(g, x, y - height, chipModel2.seb_, chipHeight_);
					}
					chipModel.Draw(g, x, y - height);
					// A red reference line is drawn across the screen under the chip.
					g.SetColor(255, 0, 0);
					g.FillRect(0f, 134f, 240f, 1f);
					break;
				}
				case 7:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, apdat_.equipList_.Length - 1, 12);
					g.SetColor(255, 255, 255);
					int row = 0;
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < apdat_.equipList_.Length; j++)
					{
						g.DrawString(apdat_.equipList_[j].name_, 20f, top + row * 15);
						g.DrawString("←" + apdat_.equipList_[j].GetNum() + "→", 240f, top + row * 15, 4);
						if (editEquipFocus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					break;
				}
				case 8:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, apdat_.consList_.Length - 1, 12);
					g.SetColor(255, 255, 255);
					int row = 0;
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < apdat_.consList_.Length; j++)
					{
						g.DrawString(apdat_.consList_[j].name_, 20f, top + row * 15);
						g.DrawString("←" + apdat_.consList_[j].GetNum() + "→", 240f, top + row * 15, 4);
						if (editItemFocus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					break;
				}
				case 9:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					bool[] eventFlag = apdat_.player_.GetEventFlag();
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, eventFlag.Length - 1, 12);
					int row = 0;
					// Names only exist for the first 16 flags; flags past that show just their ○/×
					// value.
					string[] flagNames = new string[16]
					{
						"研究可能", "地図マップ表示可能", "道路が引かれた", "線路が引かれた", "お店許可", "ガチャ許可", "換金所", "師匠許可", "お別れ許可", "お店に収穫物",
						"イベントグループの捕獲", "エンディング迎えたフラグ", "高速モード", "ハードモード", "おまかせ戦闘", "メニューに購入履歴"
					};
					g.SetColor(255, 255, 255);
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < eventFlag.Length; j++)
					{
						if (j < flagNames.Length)
						{
							g.DrawString(flagNames[j], 20f, top + row * 15);
						}
						g.DrawString("←" + (eventFlag[j] ? "○" : "×") + "→", 240f, top + row * 15, 4);
						if (flagEditFocus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					break;
				}
				case 10:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, apdat_.enemyList_.Length - 1, 12);
					int row = 0;
					g.SetColor(255, 255, 255);
					// Header shows the box count against the same limit of 45 used in Update, and
					// flags 8 and 7 that Update sets.
					g.DrawString("ケモノ住民数 " + apdat_.player_.enemyBox_.Size() + "/45", 120f, 20f, 2);
					g.DrawString("別れ許可" + (apdat_.player_.CheckEventFlag(8) ? "○" : "×"), 120f, 34f, 2);
					g.DrawString("師匠許可" + (apdat_.player_.CheckEventFlag(7) ? "○" : "×"), 120f, 48f, 2);
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < apdat_.enemyList_.Length; j++)
					{
						g.DrawString(apdat_.enemyList_[j].name_, 20f, top + row * 15);
						if (enemyEditFocus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					g.SetColor(255, 255, 255);
					// Every draw here resets the focused enemy to animation 3 and advances it.
					apdat_.enemyList_[enemyEditFocus_].SetSeb(3);
					apdat_.enemyList_[enemyEditFocus_].Frame();
					string[] sizeNames = new string[3] { "S", "M", "L" };
					apdat_.enemyList_[enemyEditFocus_].Draw(g, 160, 100, 0);
					g.DrawString(sizeNames[apdat_.enemyList_[enemyEditFocus_].size_], 160f, 100f);
					g.SetColor(255, 0, 0);
					g.FillRect(100f, 147f, 120f, 1f);
					g.SetColor(0, 0, 255);
					g.FillRect(100f, 162f, 120f, 1f);
					g.SetColor(255, 0, 0);
					g.FillRect(100f, 180f, 120f, 1f);
					g.SetColor(255, 0, 0);
					// Draws the focused enemy again three times at x 100, 160 and 220, each
					// lowered by its size height minus the height of size 0, with coloured guide
					// lines behind.
					apdat_.enemyList_[enemyEditFocus_].Draw(g, 100, 180 + (Enemy.GetSizeHeight(0, false) - Enemy.GetSizeHeight(0, false)), 0, 2, 0);
					g.DrawStringBold("S", 100f, 180f, Graphics.GetColorOfRGB(255, 255, 255));
					apdat_.enemyList_[enemyEditFocus_].Draw(g, 160, 180 + (Enemy.GetSizeHeight(1, false) - Enemy.GetSizeHeight(0, false)), 0, 2, 0);
					g.DrawStringBold("M", 160f, 180f, Graphics.GetColorOfRGB(255, 255, 255));
					apdat_.enemyList_[enemyEditFocus_].Draw(g, 220, 180 + (Enemy.GetSizeHeight(2, false) - Enemy.GetSizeHeight(0, false)), 0, 2, 0);
					g.DrawStringBold("L", 220f, 180f, Graphics.GetColorOfRGB(255, 255, 255));
					break;
				}
				case 11:
				{
					Market market = Market.GetInstance();
					Vector<Market.PurchaseSaveData> purchaseList = market.GetPurchaseList();
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					g.SetColor(255, 255, 255);
					if (0 < purchaseList.Size())
					{
						apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, purchaseList.Size() - 1, 6);
						int row = 0;
						// Six purchases per page, each using two rows, which is why row advances
						// by 2.
						for (int j = scrollValue_; j < scrollValue_ + 6 && j < purchaseList.Size(); j++)
						{
							Market.PurchaseSaveData purchaseSaveData = purchaseList.ElementAt(j);
							JCalendar instance = JCalendar.GetInstance();
							instance.SetTimeInMillis(purchaseSaveData.buyTime_);
							// Builds a date string from five calendar fields of the buy time,
							// adding one to the second field.
							string date = instance.Get(1) + "/" + (instance.Get(2) + 1) + "/" + instance.Get(5) + " " + instance.Get(11) + ":" + instance.Get(12);
							g.DrawString(purchaseSaveData.productID_ + ":state=" + purchaseSaveData.purchaseState_, 20f, top + row * 15);
							// The payload is split on tabs: field 0 is parsed as the type id and
							// field 1 as the item id, which together look up the display name.
							string[] payload = StringUtil.Split(purchaseSaveData.developerPayload_, "\t");
							int gameTypeID = 0;
							int gameItemID = 1;
							MarketConvert.MarketConvertData marketConvertData = MarketConvert.GetMarketConvertData(JInteger.ParseInt(payload[gameTypeID]), JInteger.ParseInt(payload[gameItemID]));
							g.DrawString(marketConvertData.GetName() + " ID=" + payload[1] + " " + date, 20f, top + row * 15 + 15);
							if (marketListFocus_ == j)
							{
								g.DrawString("⇒", 0f, top + row * 15);
							}
							row += 2;
						}
					}
					else
					{
						g.DrawString("購入履歴がありません", 120f, 40f, 2);
					}
					break;
				}
				case 12:
				{
					g.SetColor(0, 0, 0);
					g.FillRect(0f, 0f, 240f, 240f);
					apdat_.DrawVerticalScroll(g, 0, top + 1, 3, 176, scrollValue_, apdat_.survivalList_.Length - 1, 12);
					g.SetColor(255, 255, 255);
					int row = 0;
					for (int j = scrollValue_; j < scrollValue_ + 12 && j < apdat_.survivalList_.Length; j++)
					{
						g.DrawString(apdat_.survivalList_[j].name_, 20f, top + row * 15);
						// Shows find_ as a raw number, 0 or 1 after the toggle in Update.
						g.DrawString("←" + apdat_.survivalList_[j].find_ + "→", 240f, top + row * 15, 4);
						if (survivalFocus_ == j)
						{
							g.DrawString("⇒", 0f, top + row * 15);
						}
						row++;
					}
					break;
				}
				}
			}
			finally
			{
				// Bottom control strip: four arrow glyphs 40 pixels apart, each with a 30x30 touch
				// box centred on it, plus a confirm box at the right edge.
				int y = 220;
				g.SetColor(AppData.COLOR_COMMAND_BG);
				int x = 20;
				g.DrawString("◀", x, y, 2);
				// The last argument to AddTouch differs per arrow (16, 17, 19, 18), pairing each
				// glyph with its own touch entry.
				GameView.AddTouch(g, 5, x - 15, y - 15, 30, 30, 16);
				x = 60;
				g.DrawString("▲", x, y, 2);
				GameView.AddTouch(g, 5, x - 15, y - 15, 30, 30, 17);
				x = 100;
				g.DrawString("▼", x, y, 2);
				GameView.AddTouch(g, 5, x - 15, y - 15, 30, 30, 19);
				x = 140;
				g.DrawString("▶", x, y, 2);
				GameView.AddTouch(g, 5, x - 15, y - 15, 30, 30, 18);
				g.SetColor(AppData.COLOR_COMMAND_BG);
				// Confirm button is placed from the game width, so it stays at the right edge
				// whatever that width is.
				g.FillRect(view_.GetGameWidth() - 60, y - 20, 60f, 30f);
				g.SetColor(AppData.COLOR_FONT_BLACK);
				g.DrawString("決定", view_.GetGameWidth() - 30, y + 9 - 20, 2);
				GameView.AddTouch(g, 2, view_.GetGameWidth() - 60, y - 20, 60, 30);
			}
		}

		/// <summary>
		/// Resets the layer offsets and slide-in frame, disposes the previous stage resources and
		/// loads the four layers of the given stage.
		/// </summary>
		private void LoadStage(int index)
		{
			farPos_ = 20;
			groundPos_ = -81;
			nearPos_ = 180;
			battleInFrame_ = 0;
			// Old managers are disposed before new ones are made so their images are released.
			if (resStage_ != null)
			{
				for (int i = 0; i < resStage_.Length; i++)
				{
					if (resStage_[i] != null)
					{
						resStage_[i].Dispose();
						resStage_[i] = null;
					}
				}
				resStage_ = null;
			}
			resStage_ = new ResourceManager[4];
			Stage stage = apdat_.stageList_[index];
			// Each pair is a layer's image id and the record slot it is loaded from; an id of -1
			// leaves that layer slot null.
			int[][] array = new int[4][]
			{
				new int[2]
				{
					stage.farID_,
					13
				},
				new int[2]
				{
					stage.groundID_,
					14
				},
				new int[2]
				{
					stage.leftID_,
					15
				},
				new int[2]
				{
					stage.nearID_,
					16
				}
			};
			for (int j = 0; j < resStage_.Length; j++)
			{
				if (resStage_[j] != null)
				{
					resStage_[j].Dispose();
				}
				resStage_[j] = null;
				if (array[j][0] != -1)
				{
					// The id is zero-padded to two digits, so id 7 opens img07.inf and seb07.inf.
					string text = StringUtil.FormatString(string.Empty + array[j][0], 2, '0');
					resStage_[j] = new ResourceManager("img" + text + ".inf", "seb" + text + ".inf");
					// Reads the layer's data from record store 1 at the paired slot and loads it
					// with mode 3.
					resStage_[j].Load(RecordStore.ReadRecord(1, array[j][1]), 3);
				}
			}
		}

		/// <summary>
		/// Tiles frame 0 of one animation across the 240-pixel width starting from offset x, so a
		/// scrolling layer never shows a gap.
		/// </summary>
		public void DrawRepeat(Graphics g, ResourceManager res, int seb, int x, int y)
		{
			// sprite[4] is used as the tile step; the other entries feed the image index, source
			// rectangle and draw offset.
			int[] sprite = res.seb[seb].GetSprite(0, 0);
			// Reduces x to the first tile start at or left of 0: with a step of 100, x = 130
			// becomes 30 and then -70, and tiles draw at -70, 30, 130 and 230.
			x %= sprite[4];
			if (x > 0)
			{
				x -= sprite[4];
			}
			while (x < 240)
			{
				g.DrawImage(res.img[sprite[1]], x + sprite[6], y + sprite[7], sprite[2], sprite[3], sprite[4], sprite[5]);
				x += sprite[4];
			}
		}

		/// <summary>
		/// Resume adds nothing beyond the base behaviour.
		/// </summary>
		public override bool Resume()
		{
			base.Resume();
			return true;
		}

		/// <summary>
		/// Releases any stage images still held when the form finishes, leaving resStage_ null.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();
			if (resStage_ != null)
			{
				for (int i = 0; i < resStage_.Length; i++)
				{
					if (resStage_[i] != null)
					{
						resStage_[i].Dispose();
						resStage_[i] = null;
					}
				}
				resStage_ = null;
			}
			return true;
		}

		/// <summary>
		/// Equipment editor input: vertical keys move the cursor, horizontal keys change the count
		/// by 1, and only a frame without an adjustment checks the exit label.
		/// </summary>
		private void ProEditEquip()
		{
			if (canvas_.CheckKeyRepeat(131072))
			{
				editEquipFocus_ = (editEquipFocus_ - 1 + apdat_.equipList_.Length) % apdat_.equipList_.Length;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				editEquipFocus_ = (editEquipFocus_ + 1 + apdat_.equipList_.Length) % apdat_.equipList_.Length;
			}
			ScrollUpdate(apdat_.equipList_.Length, 12, editEquipFocus_);
			// else-if chain: one adjustment per frame, and the soft-label exit is ignored in a
			// frame that changed a count.
			if (canvas_.CheckKeyRepeat(65536))
			{
				apdat_.equipList_[editEquipFocus_].Add(-1);
			}
			else if (canvas_.CheckKeyRepeat(262144))
			{
				apdat_.equipList_[editEquipFocus_].Add(1);
			}
			else if (apdat_.IsPushSoftLabel(3))
			{
				ChangeState(0);
			}
		}

		/// <summary>
		/// Consumable editor input, built the same way as ProEditEquip but over consList_.
		/// </summary>
		private void ProEditItem()
		{
			if (canvas_.CheckKeyRepeat(131072))
			{
				editItemFocus_ = (editItemFocus_ - 1 + apdat_.consList_.Length) % apdat_.consList_.Length;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				editItemFocus_ = (editItemFocus_ + 1 + apdat_.consList_.Length) % apdat_.consList_.Length;
			}
			ScrollUpdate(apdat_.consList_.Length, 12, editItemFocus_);
			if (canvas_.CheckKeyRepeat(65536))
			{
				apdat_.consList_[editItemFocus_].Add(-1);
			}
			else if (canvas_.CheckKeyRepeat(262144))
			{
				apdat_.consList_[editItemFocus_].Add(1);
			}
			else if (apdat_.IsPushSoftLabel(3))
			{
				ChangeState(0);
			}
		}

		/// <summary>
		/// The only way between screens: updates soft labels, sets state_, zeroes every per-screen
		/// cursor, and prepares scrolling or stage data for the target state.
		/// </summary>
		public void ChangeState(int state)
		{
			// Soft labels are applied from the incoming state before state_ is assigned.
			SetStateSoftLabel(state);
			state_ = state;
			// Menu focus_ and the row cursors used by menu rows 17 to 41 are not reset, so
			// returning to the menu keeps the previous row.
			motionFocus_ = 0;
			motionEnemy_ = 0;
			motionType_ = 0;
			motionScale_ = 0;
			skillFocus_ = 0;
			resFocus_ = 0;
			chipSelect_ = 0;
			chipFocus_ = 0;
			chipHeight_ = 0;
			chipBackColor_ = 0;
			editEquipFocus_ = 0;
			editItemFocus_ = 0;
			flagEditFocus_ = 0;
			enemyEditFocus_ = 0;
			marketListFocus_ = 0;
			survivalFocus_ = 0;
			// Back on the menu the shared scroll value may belong to another list, so it is
			// recomputed for focus_.
			if (state_ == 0)
			{
				ScrollUpdate(list_.Length, 12, focus_);
			}
			// List screens whose cursor was just zeroed also start at the top; states 6 and 11
			// keep the scroll value as it is.
			if (state_ == 7 || state_ == 8 || state_ == 9 || state_ == 10 || state_ == 12)
			{
				scrollValue_ = 0;
			}
			// Entering the skill preview reloads the stage at stageIndex_, which also restarts the
			// slide-in.
			if (state == 4)
			{
				LoadStage(stageIndex_);
			}
		}

		public void SetStateSoftLabel()
		{
			SetStateSoftLabel(state_);
		}

		/// <summary>
		/// Looks up the state's pair in softLabels_ and sets those two AppData labels; a null row
		/// would leave the labels unchanged.
		/// </summary>
		public void SetStateSoftLabel(int state)
		{
			int[] labels = softLabels_[state];
			if (labels != null)
			{
				SetSoftLabel(AppData.softLabels_[labels[0]], AppData.softLabels_[labels[1]]);
			}
		}

		/// <summary>
		/// Moves scrollValue_ the least needed to keep value inside a window of showMax rows, then
		/// pulls it back so the window does not run past count; an empty list leaves it untouched.
		/// </summary>
		public void ScrollUpdate(int count, int showMax, int value)
		{
			if (count > 0)
			{
				// Focus below the window puts it on the last visible row: count 60, window 12,
				// value 15 from scroll 0 gives 15 - 11 = 4.
				if (value >= scrollValue_ + showMax)
				{
					scrollValue_ = value - (showMax - 1);
				}
				if (value < scrollValue_)
				{
					scrollValue_ = value;
				}
				// Shrinks the scroll while the window would extend past the end; with count 5 and
				// window 12 any positive scroll falls back to 0.
				while (scrollValue_ > 0 && count < scrollValue_ + showMax)
				{
					scrollValue_--;
				}
			}
		}

		/// <summary>
		/// Static accessor for the value edited by menu row 58, readable without an instance of
		/// this form.
		/// </summary>
		public static int GetPurcaseItemLimit()
		{
			return purcaseItemLimit_;
		}
	}
}
