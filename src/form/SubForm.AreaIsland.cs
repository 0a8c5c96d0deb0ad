/*
 * Runs two per-frame state machines of SubForm, both keyed on processStep_, that return true to
 * keep running or the result of Pop when they close the form. The area-unlock flow has ProFindArea
 * advance each step and DrawFindArea paint the same step. It fades or zooms in, pans to the area's
 * parent chip, drops the area's chips in with a bounce and reveals them in sorted order. It then
 * pops out the area's event objects and a name sign, hides the area and restores the map, fade or
 * zoom. The island-info flow (CreateIslandInfo, InitIslandInfo, ProIslandInfo) lets the player
 * visit, explore or invest in an island, with dialog_ carrying a confirmation into the next
 * frame's step. Both flows reuse value1_ to value4_, selectX_ and frame_, so their meaning depends
 * on which flow is running.
 */
using kairo.unity;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.graph;
using kairo.unity.graphics;
using kairo.common.cfg;

namespace form {
	public partial class SubForm : MyFormBase, java.lang.JRunnable {
		/// <summary>
		/// In this file the constant is used only as the zoom target and the last Easing argument
		/// in steps 0 and 7 of the unlock flow.
		/// </summary>
		public const int MONEY_BY_ONE_COIN	= 100;
		
		



		/// <summary>
		/// Shared scratch counters: in the unlock flow value2_ drives the sign rise, value3_ stops
		/// the sign effect and value4_ gates the sign; in the island flow value2_ is the
		/// invest-list cursor and value3_ and value4_ time the invest animation.
		/// </summary>
		public int value2_, value3_, value4_;

		/// <summary>
		/// Unlock flow uses steps -2 to 7, island flow 0 to 2.
		/// </summary>
		private int processStep_;
		/// <summary>
		/// Sub-phase, 0 to 3, of the invest animation in island step 2.
		/// </summary>
		private int tmpStep_;
		/// <summary>
		/// Cursor position captured before the pan; island step 2 also adds 2048 to selectX_ each
		/// frame.
		/// </summary>
		private int selectX_;
		private int selectY_;

		private bool bDrawGameOffscreen_;
		
		/// <summary>
		/// One 13-int entry per chip of the unlocked area, laid out as {x, y, tTemp, state, frame,
		/// tx, ty, areax, areay, areah, areaax, areaay, alpha}.
		/// </summary>
		public java.util.Vector ary1_;
		/// <summary>
		/// One 7-int entry per event object of breakArea_, laid out as {x, y, spT, effFrame, state,
		/// spNum, frame}; null when the area has none, which step 4 and DrawFindArea check.
		/// </summary>
		public java.util.Vector ary2_;
		
		public game.WorldChip wChip_;
		

		/// <summary>
		/// Setting hide_ to 1 marks the area as unlocked; ProFindArea pops at once if it is already
		/// 1 outside step 7.
		/// </summary>
		private data.Area breakArea_; 
		/// <summary>
		/// Counts the 20-frame zoom of steps 0 and 7.
		/// </summary>
		private int scaleFrame_;
		private int reserveMapType_;
		/// <summary>
		/// Counts the 10-frame fades of steps -2, -1, 5 and 6 and is passed to FadeEffect.
		/// </summary>
		private int fadeFrame_;
		private int oldCurrentMapIndex_;
		/// <summary>
		/// Scale compared in step 4 and eased back to in step 7.
		/// </summary>
		private int orgScale_;
		
		private bool ProFindArea() {
			// Step 7 is exempt because step 4 sets hide_ to 1 just before entering it.
			if (processStep_ != 7 && breakArea_.hide_ == 1) {
				Pop();
				return false;
			}
			
			// These indices address ary1_ slots by position: X is slot 1 (y), Y slot 2 (tTemp,
			// starting at i*10), STATE 3, FRAME 4, TX slot 6 (ty), TY slot 8 (areay), TTEMP slot
			// 10 (areaax), ALPHA 12.
			int X     = 1;
			int Y     = 2;
			int STATE = 3;
			int FRAME = 4;
			int TX    = 6;
			int TY    = 8;
			int TTEMP = 10;
			int ALPHA = 12;
			
			formMan_.DrawAllForms();
			
			// Fade out for 10 frames, switch to reserveMapType_, re-sync both cursors from the
			// player, then fade in at step -1.
			if (processStep_ == -2) {
				apdat_.frmGame_.refreshTopBar_ = true;
				fadeFrame_++;
				if (10 < fadeFrame_) {
					apdat_.player_.currentMapIndex_ = reserveMapType_;
					apdat_.frmGame_.ChangeState(0);
					int[] c = apdat_.player_.GetCursor();
					selectX_ = c[0];
					selectY_ = c[1];
					apdat_.frmGame_.SetCursor(selectX_, selectY_, false);
					fadeFrame_ = 0;
					processStep_ = -1;
				}
			}
			else if (processStep_ == -1) {
				apdat_.frmGame_.refreshTopBar_ = true;
				formMan_.DrawAllForms();
				fadeFrame_++;
				if (10 < fadeFrame_) {
					processStep_ = 0;
				}
			}
			else if (processStep_ == 0) {
				// Easing is given the current scale as its start each frame, so each frame
				// continues from where the previous one left the scale.
				scaleFrame_++;
				if (scaleFrame_ <= 20) {
					int allScale = apdat_.frmGame_.scale_;
					apdat_.frmGame_.SetScale(Graph.Easing(allScale, MONEY_BY_ONE_COIN, 20, scaleFrame_, MONEY_BY_ONE_COIN));
					int[] c = apdat_.player_.GetCursor();
					selectX_ = c[0];
					selectY_ = c[1];
					return true;
				}
				
				apdat_.frmGame_.ResetOffscreen();
				
				// Looked up every frame of the pan; a null parent means nothing to pan to, so the
				// area is hidden and the form closes.
				game.MapChip parentMapChip = apdat_.player_.GetCurrentMap().GetAreaParent(breakArea_, true);
				
				frame_++;
				
				// While frame_ is under 60 the player and game cursors move together from
				// selectX_/selectY_ toward the parent chip; from 60 on the chips are set up.
				if (frame_ < 60) {
					if (parentMapChip == null) {
						breakArea_.hide_ = 1;
						
						apdat_.player_.UpdataMapInfo();
						if (Config.DEBUG) {
							Log.Info("エリア解禁エラー終了", null);
						}
						Pop();
						return false;
					}
					// The pan ends at the parent chip plus (30, 15), the same point the sign
					// effect is drawn at.
					int x = Graph.Easing(selectX_, parentMapChip.GetDrawX() + 30,             40, frame_, 80);
					int y = Graph.Easing(selectY_, parentMapChip.GetDrawY() + 15,             40, frame_, 80);
					
					apdat_.player_.SetCursor(x, y);
					apdat_.frmGame_.SetCursor(x, y, false);
				}
				else {
					// Null means the area is already unlocked.
					java.util.Vector areaChips = apdat_.player_.GetCurrentMap().GetAreaChips(parentMapChip);
					if (areaChips == null) {
						if (Config.DEBUG) Log.Info("エリア解禁済", null);
						Pop();
						return false;
					}
					// Chips are taken from areaChips at random and removed from it, so the vector
					// ends empty and tTemp = i*10 follows that random order: 0, 10, 20, and so on.
					ary1_ = new java.util.Vector();
					int i = 0;
					while (0 < areaChips.Size()) {
						int rand = main.AppData.GetRandInt(areaChips.Size());
						game.MapChip areaChip = (game.MapChip)areaChips.ElementAt(rand);
						int x = areaChip.GetDrawX();
						// Each chip starts 200 pixels above its draw position.
						int y = areaChip.GetDrawY() - 200;
						int tTemp = i * 10;
						int state = 0, frame = 0;
						int tx = x, ty = y;
						int areax = areaChip.GetDrawX();
						int areay = areaChip.GetDrawY();
						int areah = areaChip.GetHeight();
						int areaax = areaChip.GetAX();
						int areaay = areaChip.GetAY();
						int alpha = 55;
						ary1_.AddElement(new int[] {x, y, tTemp, state, frame, tx, ty, areax, areay, areah, areaax, areaay, alpha});
						areaChips.RemoveElementAt(rand);
						i++;
					}
					processStep_ = 1;
				}
			}
			else if (processStep_ == 1) {
				// all is tested before an entry's own update, so step 2 starts on the frame after
				// every entry has reached state 3.
				int waitFrame = 10;
				bool all = true;
				for (int i = 0; i < ary1_.Size(); i++) {
					int[] rect = (int[])ary1_.ElementAt(i);

					if (rect[STATE] != 3) {
						all = false;
					}
					
					// State 0 lowers slot 2 by 20 a frame; entry 0 (0) leaves on its first frame,
					// entry 3 (30, then 10, then -10) on its second, staggering the drop.
					if (rect[STATE] == 0) {
						rect[Y] -= 20;
						if (rect[Y] <= 0) {
							rect[FRAME] = 0;
							rect[STATE] = 1;
						}
					}
					else if (rect[STATE] == 1) {
						// State 1 eases slot 1 from slot 6, the start 200 above the chip, to slot
						// 8 plus 5 over 10 frames, overshooting the chip by 5.
						rect[FRAME]++;
						if (rect[FRAME] <= waitFrame) {
							rect[X] = Graph.Easing(rect[TX], rect[TY] + 5, waitFrame, rect[FRAME], 80);
						}
						else {
							rect[X] = rect[TY] + 5;
							rect[FRAME] = 0;
							rect[STATE] = 2;
						}
					}
					else if (rect[STATE] == 2) {
						// State 2 eases slot 1 back from slot 8 plus 5 to slot 8 over 5 frames,
						// finishing the bounce on the chip.
						rect[FRAME]++;
						if (rect[FRAME] <= waitFrame / 2) {
							rect[X] = Graph.Easing(rect[TY] + 5, rect[TY], waitFrame / 2, rect[FRAME], 80);
						}
						else {
							rect[FRAME] = 0;
							rect[X] = rect[TY];
							rect[STATE] = 3;
						}
					}
					else if (rect[STATE] == 3) {
						//Do nothing!
					}
				}
				
				if (all) {
					// FRAME is reset so the reveal in step 2 counts from 0.
					for (int i = 0; i < ary1_.Size(); i++) {
						int[] rect = (int[])ary1_.ElementAt(i);
						rect[STATE] = 4;
						rect[FRAME] = 0;
					}
					processStep_ = 2;
				}
			}
			else if (processStep_ == 2) {
				// Sorts ary1_ ascending by slot 10 with pairwise swaps, redone every frame of step
				// 2.
				for (int i = 0; i < ary1_.Size() - 1; i++) {
					for (int j = ary1_.Size() - 1; i < j; j--) {
						int[] rect1 = (int[])ary1_.ElementAt(i);
						int[] rect2 = (int[])ary1_.ElementAt(j);
						if (rect1[TTEMP] > rect2[TTEMP]) {
							ary1_.SetElementAt(rect2, i);
							ary1_.SetElementAt(rect1, j);
						}
					}
				}
				
				// minTemp restarts at the smallest key each frame; an entry whose key is within it
				// ticks and fades 55 to 255, and once its frame passes 1 it lets the next key in
				// during the same pass. With keys 5 and 6, key 6 starts ticking on frame 2 and
				// reaches 3 on frame 4, setting exit.
				int minTemp = ((int[])ary1_.ElementAt(0))[TTEMP];
				bool exit = false;
				for (int i = 0; i < ary1_.Size(); i++) {
					int[] rect = (int[])ary1_.ElementAt(i);
					if (rect[TTEMP] <= minTemp) {
						rect[FRAME]++;
						rect[ALPHA] = main.AppData.Easing2(55, 255, 2, rect[FRAME], 80);
						if (1 < rect[FRAME]) {
							minTemp = rect[TTEMP] + 1;
						}
						
					}
					// Only the last, largest-key entry decides the exit.
					if (i == ary1_.Size() - 1) {
						if (2 < rect[FRAME]) {
							exit = true;
						}
					}
				}
				
				if (exit) {
					game.MapChip parentMapChip = apdat_.player_.GetCurrentMap().GetAreaParent(breakArea_, true);
					// Each event object is staged at the parent chip plus 30 across and 15 below
					// its height-based y, spT spacing them 10 frames apart; with no objects the
					// sign step starts at once with its effect at frame 0 and the sign held back.
					if (0 < breakArea_.eventObj_.Length) {
						ary2_ = new java.util.Vector();
						for (int i = 0; i < breakArea_.eventObj_.Length; i++) {
							int x = parentMapChip.GetDrawX() + 30;
							int y = parentMapChip.GetDrawHeightY() + 15;
							int spT = i * 10;
							int effFrame = -1;
							int state = 0;
							int spNum = i;
							int frame = 0;
							ary2_.AddElement(new int[] {x, y, spT, effFrame, state, spNum, frame});
						}
						processStep_ = 3;
					}
					else {
						value1_ = 0;
						value2_ = 0;
						value3_ = 0;
						value4_ = 1;
						processStep_ = 4;
					}
				}
			}
			else if (processStep_ == 3) {
				int spT		= 2;
				int effFrame= 3;
				int state	= 4;
				int spNum	= 5;
				int frame	= 6;
				// Tested before updates, so step 4 begins the frame after every object is in phase
				// 4.
				bool exit = true;
				for (int i = 0; i < ary2_.Size(); i++) {
					int[] rect = (int[])ary2_.ElementAt(i);
					if (rect[frame] != 4) {
						exit = false;
					}
					
					// The effect frame wraps modulo effect 35's frame count and returns to -1 on
					// wrap, so it plays once.
					if (rect[effFrame] != -1) {
						rect[effFrame] = (rect[effFrame] + 1) % apdat_.GetEffectMaxFrame(35);
						if (rect[effFrame] == 0) {
							rect[effFrame] = -1;
						}
					}
					
					// Phase 0 waits spT+1 frames (object i waits i*10+1), phase 1 starts the
					// effect, phase 2 waits for its 16th frame, phase 3 counts 31 frames of pop-up
					// arc, phase 4 keeps counting for DrawObject.
					if (rect[frame] == 0) {
						rect[spT]--;
						if (rect[spT] < 0) {
							rect[frame] = 1;
						}
					}
					else if (rect[frame] == 1) {
						rect[effFrame] = 0;
						rect[frame] = 2;
					}
					else if (rect[frame] == 2) {
						if (16 <= rect[effFrame]) {
							rect[frame] = 3;
						}
					}
					else if (rect[frame] == 3) {
						rect[state]++;
						if (30 < rect[state]) {
							rect[state] = 0;
							rect[frame] = 4;
						}
					}
					else if (rect[frame] == 4) {
						rect[state]++;
					}
				}
				
				if (exit) {
					value1_ = 0;
					value2_ = 0;
					value3_ = 0;
					value4_ = 1;
					processStep_ = 4;
				}
			}
			else if (processStep_ == 4) {
				// Slot 4 keeps advancing so placed objects animate in phase 4.
				if (ary2_ != null) {
					for (int i = 0; i < ary2_.Size(); i++) {
						int[] objs = (int[])ary2_.ElementAt(i);
						int frame = 4;
						objs[frame]++;
					}
				}
				
				// The sign effect plays once: from its frame 16 value4_ is cleared to show the
				// sign, and its wrap to 0 sets value3_ to stop it.
				if (value3_ == 0) {
					value1_ = (value1_ + 1) % apdat_.GetEffectMaxFrame(35);
					if (16 <= value1_) {
						value4_ = 0;
					}
					if (value1_ == 0) {
						value3_ = 1;
					}
				}
				
				if (value4_ == 0) {
					value2_++;
					// Ends after 41 sign frames; on home map 0 or search map 1 the area is hidden
					// in place and zoomed back via step 7 if the scale changed, otherwise steps 5
					// and 6 fade back to oldCurrentMapIndex_.
					if (40 < value2_) {
						bool isBreakHouse = (apdat_.player_.IsCharHomeMap() &&   apdat_.player_.currentMapIndex_ == 0);
						bool isBreakArea  = (apdat_.player_.IsCharSearchMap() && apdat_.player_.currentMapIndex_ == 1);
						
						if (isBreakHouse || isBreakArea) {
							breakArea_.hide_ = 1;
							breakArea_.drawObject_ = 0;
							apdat_.player_.UpdataMapInfo();
							
							if (apdat_.frmGame_.scale_ != orgScale_) {
								scaleFrame_ = 0;
								processStep_ = 7;
								return true;
							}
							else {
								Pop();
								return false;
							}
						}
						
						fadeFrame_ = 0;
						processStep_ = 5;
					}
				}
			}
			else if (processStep_ == 5) {
				// Same fade as step -2 but restoring oldCurrentMapIndex_.
				apdat_.frmGame_.refreshTopBar_ = true;
				fadeFrame_++;
				if (10 < fadeFrame_) {
					apdat_.player_.currentMapIndex_ = oldCurrentMapIndex_;
					apdat_.frmGame_.ChangeState(0);
					int[] c = apdat_.player_.GetCursor();
					selectX_ = c[0];
					selectY_ = c[1];
					apdat_.frmGame_.SetCursor(selectX_, selectY_, false);
					fadeFrame_ = 0;
					processStep_ = 6;
				}
			}
			else if (processStep_ == 6) {
				apdat_.frmGame_.refreshTopBar_ = true;
				formMan_.DrawAllForms();
				fadeFrame_++;
				if (10 < fadeFrame_) {
					// The area is hidden only after the fade-in has finished.
					breakArea_.hide_ = 1;
					breakArea_.drawObject_ = 0;
					apdat_.player_.UpdataMapInfo();
					Pop();
					return false;
				}
			}
			else if (processStep_ == 7) {
				// Eases the scale back to orgScale_ over 20 frames.
				scaleFrame_++;
				if (scaleFrame_ <= 20) {
					apdat_.frmGame_.SetScale(Graph.Easing(apdat_.frmGame_.scale_, orgScale_, 20, scaleFrame_, MONEY_BY_ONE_COIN));
					return true;
				}
				else {
					bDrawGameOffscreen_ = false;
					Pop();
					return false;
				}
			}
			return true;
		}

		private void DrawFindArea(Graphics g) {
			if (processStep_ == -2 || processStep_ == -1) {
				// true selects the fade-out of step -2; step 5 is handled the same way below.
				FadeEffect(g, processStep_ == -2, fadeFrame_);
			}
			
			if (processStep_ == 1 || processStep_ == 2 || processStep_ == 4 || processStep_ == 3 || processStep_ == 5 || processStep_ == 6) {
				// The captured screen is stretched from the game size into the view rectangle.
				if (imgGameScreenFindArea_ != null) {
					g.DrawScaledImage(imgGameScreenFindArea_.Image,
									  GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H,
									  GameForm.VIEW_X, GameForm.VIEW_Y, apdat_.frmGame_.GetGameWidth(), apdat_.frmGame_.GetGameHeight()
									 );
				}
				
				// Adding these offsets turns map coordinates into screen coordinates.
				int gameCamX = GameForm.VIEW_X - apdat_.frmGame_.camX_;
				int gameCamY = GameForm.VIEW_Y - apdat_.frmGame_.camY_;
				
				if (ary2_ != null) {
					if (processStep_ == 3 || processStep_ == 4) {
						int X     = 0; //x pos
						int Y     = 1; //y pos
						int STATE = 3; //effect frame
						int FRAME = 4; //state frame
						int SPNUM = 5; //obj num
						int FRAME2= 6; //frame
						
						for (int i = 0; i < ary2_.Size(); i++) {
							int[] rectObj = (int[])ary2_.ElementAt(i);
							if (rectObj[FRAME2] == 3) {
								// per is the curve parameter: 204 per frame of the phase-3
								// counter, held at 4096 from 21 on (20 gives 4080).
								int per = 204 * rectObj[FRAME];
								if (4096 < per) {
									per = 4096;
								}
								int yPos = Graph.Bezier(0, 0, 0, -40,
												0, 0,
												per, null)[1];
								breakArea_.DrawObject(g, rectObj[SPNUM], rectObj[X] + gameCamX, rectObj[Y] + gameCamY + yPos, 0);
							}
							else if (rectObj[FRAME2] == 4) {
								breakArea_.DrawObject(g, rectObj[SPNUM], rectObj[X] + gameCamX, rectObj[Y] + gameCamY, rectObj[FRAME]);
							}
						
							// The effect is drawn while slot 3 is not -1, shifted by entry 1 of
							// the object's eventObj_ row.
							if (rectObj[STATE] != -1) {
								int image_x = breakArea_.eventObj_[rectObj[SPNUM]][1];
								apdat_.DrawEffect(g, rectObj[X] + gameCamX + image_x, rectObj[Y] + gameCamY, 35, rectObj[STATE]);
							}
						}
					}
				}
				
				//サイン部分
				if (processStep_ == 4) {
					// Anchored at the parent chip plus (30, 15), the point the pan in step 0 ends
					// at.
					game.MapChip parentMapChip = apdat_.player_.GetCurrentMap().GetAreaParent(breakArea_, true);
					int effMapX = parentMapChip.GetDrawX() + 30 + gameCamX;
					int effMapY = parentMapChip.GetDrawY() + 15 + gameCamY;
					if (value4_ == 0) {
						// Same 204-per-frame parameter, driven by value2_ from step 4.
						int per = 204 * value2_;
						if (4096 < per) {
							per = 4096;
						}
						int yPos = Graph.Bezier(0, 0, 0, -80,
												0, -42,
												per, null)[1];
						
						// The panel's left edge sits 61 pixels left of the anchor; level and name
						// are drawn at fixed offsets inside it.
						int textMapX = parentMapChip.GetDrawX() - 61 + 30 + gameCamX;
						int textMapY = parentMapChip.GetDrawHeightY() + yPos + gameCamY;
						
						apdat_.resGame_.DrawSeb(g, textMapX, textMapY, 17);
						apdat_.DrawNumImage(g, 48, breakArea_.lv_, textMapX + 69, textMapY + 20 + 1, 0, 2);
						g.SetColor(30, 30, 30);
						string text = breakArea_.name_;
						g.DrawString(text, textMapX + 61, textMapY + 4, 2);
					}
					if (value3_ == 0) {
						apdat_.DrawEffect(g, effMapX, effMapY, 35, value1_);
					}
				}
				g.ClearClip();
			}

			if (processStep_ == 5 || processStep_ == 6) {
				FadeEffect(g, processStep_ == 5, fadeFrame_);
			}
		}

		/// <summary>
		/// Builds an island-info form of type 46; ProIslandInfo pops at once if wChip_ is null.
		/// </summary>
		public static SubForm CreateIslandInfo(game.WorldChip island) {
			SubForm subForm = new SubForm(46);
			subForm.wChip_ = island;
			return subForm;
		}
		
		
		/// <summary>
		/// Sets the default choice value1_ (0 leads to investing, 1 to travel): 0 for home,
		/// uninhabited or non-investable islands; otherwise 1 if the search map is this island, 0
		/// if it is the search target, else 1.
		/// </summary>
		private void InitIslandInfo() {
			if (wChip_ != null) {
				SetEvent(2);
				data.Island island = wChip_.GetIsland();
				if (island.homeIsland_ == 0) {
					value1_ = 0;
				}
				else if(island.noHuman_ == 0) {
					value1_ = 0;
				}
				else if (!island.CheckInvest()) {
					value1_ = 0;
				}
				else {
					//the search map
					game.Map menu = apdat_.player_.GetSearchMap();
					if (menu != null && menu.id_ == island.id_) {
						value1_ = 1;
					}
					else if (apdat_.player_.searchIslandIndex_ == island.id_) {
						value1_ = 0;
					}
					else {
						value1_ = 1;
					}
				}
			}
				
		}

		private bool ProIslandInfo() {
			if (wChip_ == null) {
				return Pop();
			}
			data.Island island = wChip_.GetIsland();
			if (processStep_ == 0) {
				// dialog_ holds a confirmation pushed on an earlier frame; it is read once and
				// cleared. A type-1 dialog answered 0 departs, charging 2 GOLD research points
				// unless the colosseum flag is set, and replaces this form with the departure
				// event.
				if (dialog_ != null) {
					int type = dialog_.type_;
					int result = dialog_.result_;
					dialog_ = null;
					
					if (type == 1 && result == 0) {
						apdat_.player_.GoSearchMap(island.id_);
						
						if (island.colosseumFlag_ == 0) {
							apdat_.player_.AddResearchPoint(1, game.Player.POINT.GOLD, -2, SubForm.GET_COIN_TYPE.IN_GAME);
						}
						Pop();
						return Push(CreateDepartureEvent(island.GetName()));
					}
				}
				
				
				if (island.homeIsland_ == 0) {
					//Do Nothing!
				}
				else if (island.noHuman_ == 0) {
					//Do Nothing!
				}
				else if (island.CheckInvest()) {
					// Left or right toggles value1_ only when the search target is this island or
					// the home island; otherwise it is forced to 0.
					if (apdat_.player_.searchIslandIndex_ != island.id_ &&
						apdat_.player_.searchIslandIndex_ != apdat_.player_.GetHomeIsland().id_) {
						value1_ = 0;
					}
					else if (canvas_.CheckKeyRepeat(GameCanvas.DL) || canvas_.CheckKeyRepeat(GameCanvas.DR)) {
						value1_ = (value1_ + 1) % 2;
					}
				}
				
				if (canvas_.CheckKeyPulse(GameCanvas.DF)) {
					game.Map searchMap = apdat_.player_.GetSearchMap();
					java.util.Vector force = apdat_.player_.GetForce();
					// Counts living force members with force ID below 3; zero blocks departure
					// through event 23.
					int num = 0;
					for (int i = 0; i < force.Size(); i++) {
						data.Enemy enemy = (data.Enemy )force.ElementAt(i);
						if (enemy.GetForceID() < 3 && !enemy.IsDead()) {
							num++;
						}
					}
					
					bool goNextStep = false;
					
					//My House
					if (island.homeIsland_ == 0) {
						apdat_.player_.currentMapIndex_ = 0; //HOME MAP
						apdat_.frmGame_.mode_ = 0;
						apdat_.frmGame_.SetPlayerCursor(false);
						apdat_.frmGame_.ChangeState(0);
						return Pop();
					}
					else if (island.noHuman_ == 0) {
						goNextStep = true; //not invest islands
					}
					else {
						if (value1_ == 0) {
							if (island.CheckInvest()) {
								// Investing is refused while the helicopter is heading out (1) or
								// returning (2).
								if (apdat_.player_.heliState_ == 1) {
									return Push(MakeDialog(Language.LT("<0>へ向かっています",
													apdat_.islandList_[apdat_.player_.heliGoIsland_].GetName())));
								}
								else if (apdat_.player_.heliState_ == 2) {
									return Push(MakeDialog(Language.LT("<0>へ戻っています",
													apdat_.worldMap_.homeIslandChip_.GetIsland().GetName())));
								}
								
								//invest info
								value2_ = 0;
								apdat_.eventList_[141].ExeEvent();
								processStep_ = 1;
								return true;
							}
						}
						goNextStep = true;
					}
					
					if (goNextStep) {
						// The branches are tried in order and the first match decides; when this
						// island is already the search target nothing happens and true is
						// returned.
						if (apdat_.player_.state_ != 0 && apdat_.player_.searchCourse_ != null &&
							(apdat_.player_.searchCourse_.GetCourse().GetArea().GetIsLand() == apdat_.player_.GetHomeIsland())
						) {
							string text = Language.LT("<0>の\n<1>を探検中です", apdat_.player_.GetHomeIsland().GetName() + "\t" + apdat_.player_.searchCourse_.GetCourse().name_);
							return Push(MakeDialog(text));
						}
						else if (searchMap  != null && searchMap.id_  == island.id_) {
							apdat_.player_.currentMapIndex_ = 1;
							// Enters the search map, index 1, with both cursors at the human's
							// position.
							int heliX = (int)apdat_.player_.human_.x_;
							int heliY = (int)apdat_.player_.human_.y_;
							apdat_.player_.SetCursor(1, heliX, heliY);
							apdat_.frmGame_.mode_ = 0;
							apdat_.frmGame_.SetCursor(heliX, heliY);
							apdat_.frmGame_.ChangeState(0);
							return Pop();
						}
						else if (apdat_.player_.searchIslandIndex_ == island.id_) {
							//search now!
						}
						else if (searchMap != null && searchMap.id_ != island.id_) {
							apdat_.eventList_[179].ExeEvent();
							return true;
						}
						else if (apdat_.player_.state_ != 0 && apdat_.player_.searchIslandIndex_ != apdat_.player_.GetHomeIsland().id_) {
							return Push(MakeDialog(Language.LT("<0>に向かっています",
												apdat_.islandList_[apdat_.player_.searchIslandIndex_].GetName())));
						}
						else if (num <= 0) {
							apdat_.eventList_[23].ExeEvent();
							return true;
						}
						else {
							// Non-colosseum islands cost 2 GOLD, checked before asking; the dialog
							// is kept in dialog_ so step 0 reads the answer on a later frame.
							if (island.colosseumFlag_ == 0) {
								if (apdat_.player_.GetResearchPoint(game.Player.POINT.GOLD) < 2) {
									return Push(CreatePointCheckDialog(game.Player.POINT.GOLD));
								}
								dialog_ = MakeDialog(Language.LT("<0>を<1>個消費して\n<2>に出発しますか", game.Player.GetPointName(game.Player.POINT.GOLD) + "\t" + 2 + "\t" + island.GetName()),  BUTTONSTR_HAI_IIE);
							}
							else {
								dialog_ = MakeDialog(Language.LT("<0>に\n出発しますか", island.GetName()),  BUTTONSTR_HAI_IIE);
							}
							return Push(dialog_);
						}
					}
				}
				else if(apdat_.IsPushSoftLabel(3))  {
					return Pop();
				}
			}
			else if(processStep_ == 1) {
				java.util.Vector investList = island.GetOpenInvest();
				if (dialog_ != null) {
					int result = dialog_.result_;
					dialog_ = null;
					
					// Result 0 resets the animation counters and deducts the cost of the
					// investment's current step before starting step 2.
					if (result == 0) {
						tmpStep_ = 0;
						value3_ = 0;
						value4_ = 0;
						frame_ = 0;
						int investNum = ((int[])investList.ElementAt(value2_))[0];
						apdat_.player_.AddMoney(2, -island.investEvent_[investNum][island.investEventStep_[investNum]][0]);
						processStep_ = 2;
						return true;
					}
				}
				
				if (investList.Size() <= 0) {
					processStep_ = 0;
					return true;
				}
				
				int size = investList.Size();
				if (canvas_.CheckKeyRepeat(GameCanvas.DU)) {
					// Adding size keeps the index non-negative: with size 3, up from 0 gives 2.
					value2_ = (value2_ - 1 + size) % size;
				}
				if (canvas_.CheckKeyRepeat(GameCanvas.DD)) {
					value2_ = (value2_ + 1 + size) % size;
				}
				if (canvas_.CheckKeyPulse(GameCanvas.DF) && value2_ < investList.Size()) {
					int investNum = ((int[])investList.ElementAt(value2_))[0];
					// Investments already at their maximum ignore the press.
					if (island.IsInvestMax(investNum)) {
						return true;
					}
					int getMoney = island.investEvent_[investNum][island.investEventStep_[investNum]][0];
					if (apdat_.player_.GetMoney() < getMoney) {
						return Push(MakeDialog("お金がたりません"));
					}
					
					dialog_ = MakeDialog(Language.LT("<0>に\n投資しますか", island.GetName()),  BUTTONSTR_HAI_IIE);
					return Push(dialog_);
				}
				else if(apdat_.IsPushSoftLabel(3)) {
					processStep_ = 0;
				}
			}
			else if (processStep_ == 2) {
				SetSoftLabel(main.AppData.softLabels_[0],  main.AppData.softLabels_[0],  null,  null);
				bool skip = canvas_.CheckKeyPulse(GameCanvas.DF);
				
				// Sub-phase 0 waits 20 frames; a DF press skips each sub-phase.
				if (tmpStep_ == 0) {
					value3_++;
					if (20 <= value3_ || skip) {
						value3_ = 0;
						tmpStep_ = 1;
					}
				}
				else if (tmpStep_ == 1) {
					value3_++;
					if (skip) {
						value3_ = 51;
					}
					
					if (value3_ <= 50) {
						// moveFrame is 6 - value3_/10, so frame_ advances every 6 frames at
						// value3_ 1 to 9, every 5 at 10 to 19, down to every 2 at 40 to 49 and on
						// 50 itself; skip sets 51 to end it.
						int moveFrame = (5 - value3_ / 10) + (1);
						if (value3_ % moveFrame == 0) {
							frame_ = (frame_ + 1) % apdat_.resGame_.seb[38].GetMaxFrame();
						}
					}
					else {
						value3_ = 0;
						tmpStep_ = 2;
					}
				}
				else if (tmpStep_ == 2) {
					frame_ = (frame_ + 1) % apdat_.resGame_.seb[38].GetMaxFrame();
					value3_++;
					if (skip) {
						value3_ = 81;
					}
					
					if (value3_ <= 30) {
						// value4_ eases 0 to 80 over 30 frames; skip sets value3_ to 81 so it
						// snaps to 80.
						value4_ = Graph.Easing(0, 80, 30, value3_, 80);
					}
					else {
						value4_ = 80;
						tmpStep_ = 3;
					}
				}
				else if (tmpStep_ == 3) {
					// selectX_ grows until DF sends the helicopter for the chosen investment and
					// closes the form, the only exit from step 2.
					selectX_ += 2048;
					if (skip) {
						int investNum = ((int[])island.GetOpenInvest().ElementAt(value2_))[0];
						apdat_.player_.GoInvestHeli(wChip_, investNum);
						return Pop();
					}
				}
			}
			return true;
		}
	}
}
