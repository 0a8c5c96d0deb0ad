/*
 * Runs a four-page status screen for a companion enemy and a child equipment picker, one input
 * step and one draw per frame. ProEnemyState reads keys and changes the shared fields: focus_
 * (which list1_ entry), scrollValue_ (page 0 to 3), value1_ (equipment row) and result_. It also
 * pushes dialogs or child SubForms and reads their result_ and mode_ back through dialog_ on a
 * later frame. DrawEnemyState renders from the same fields. Before ProEquipList runs, the type-34
 * picker needs value1_ and targetEnemy_ from its parent and needs InitEquipList to fill ary1_ and
 * select_.
 */
using System;
using java.lang;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using kairo.unity.form;
using data;
using game;
using main;
using java.util;

namespace form
{
	public partial class SubForm : MyFormBase , java.lang.JRunnable
	{
		private bool ProEnemyState()
		{
			// These snapshots let the code below tell whether this frame's arrow keys changed the
			// enemy or the page.
			int focus= focus_;
			int scroll= scrollValue_;
			
			// Taking the modulus keeps frame_ below int.MaxValue, so adding one never overflows;
			// frame_ only drives animation timing such as the rank blink.
			frame_ = (frame_ + 1) % int.MaxValue;
			
			if (type_==33) {
				if (canvas_.CheckKeyRepeat(CL.LEFT)) {
					// Adding Length before the modulus keeps the index non-negative: with focus_ 0
					// and 5 entries, (0-1+5)%5 gives 4, wrapping to the last entry.
					focus_ = (focus_ - 1 + list1_.Length) % list1_.Length;
				}
				
				if (canvas_.CheckKeyRepeat(CL.RIGHT)) {
					focus_ = (focus_ + 1 + list1_.Length) % list1_.Length;
				}
				
				if (mode_ == 0) {
					// In mode 0, the equipment page handles up and down itself to move between
					// slot rows, so the page switch is skipped here.
					if (scrollValue_!=1) {
						if (canvas_.CheckKeyRepeat(CL.UP)) {
							scrollValue_ = (scrollValue_ - 1 + 4) % 4;
						}
						if (canvas_.CheckKeyRepeat(CL.DOWN)) {
							scrollValue_ = (scrollValue_ + 1 + 4) % 4;
						}
					}
				}else if(mode_==1){
					if (canvas_.CheckKeyRepeat(CL.UP)) {
						scrollValue_ = (scrollValue_ - 1 + 4) % 4;
					}
					if (canvas_.CheckKeyRepeat(CL.DOWN)) {
						scrollValue_ = (scrollValue_ + 1 + 4) % 4;
					}
				}
				// A change of enemy or page resets value1_ and ends the frame's input. On page 1
				// it starts on the last row: 2 equips plus a free slot in mode 0 give num 3 and
				// value1_ 2, the add-equipment row.
				if (focus!=focus_ || scroll!=scrollValue_) {
					value1_ = 0;
					if (scrollValue_==1) {
						Enemy enemy = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
						int num = enemy.GetEquip().Size();
						if (mode_==0) {
							num += ((0<enemy.GetEquipEmptySlot())?1:0);// 装備の空欄
						}
						value1_ = num - 1;
					}
						
					return true;					
					
				}
				
				// flag is set only on pages 0 and 3 in mode 0; it allows the left soft key to
				// start tracking the enemy further down.
				bool flag = false;
				if (scrollValue_==0) {
					SetSoftLabel(AppData.softLabels_[0],AppData.softLabels_[3]);
					if (mode_==0) {
						flag = true;
					}
				}else if (scrollValue_==1) {
					if (mode_==1) {//マイエナミーの場合は無視
						SetSoftLabel(AppData.softLabels_[0],AppData.softLabels_[3]);
						if (canvas_.CheckKeyPulse(CL.SFT_L)) {
							return Push(MakeDialog("戦闘中は変更できません"));	
						}
					}else if (mode_==0) {
						// A non-null dialog_ means a child was pushed and has now returned. After
						// the type-34 picker the equipment count may have changed, so value1_ is
						// moved to the new last row before the reference is dropped.
						if (dialog_!=null) {
							if (dialog_.type_==34) {
								Enemy enemy =(Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
								int num = enemy.GetEquip().Size();
								if (mode_==0) {
									num += ((0<enemy.GetEquipEmptySlot())?1:0);// 装備の空欄
								}
								value1_ = num - 1;
							}
							dialog_ = null;
						}
						SetSoftLabel(AppData.softLabels_[AppData.SOFT_HAZUSU],AppData.softLabels_[3]);
						Enemy enemy2 =(Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
						int num2 = enemy2.GetEquip().Size();
						if (mode_==0) {
							num2 += ((0<enemy2.GetEquipEmptySlot())?1:0);// 装備の空欄
						}
				
						// Pressing up on the top row leaves the slot list and moves to page 0
						// instead of stopping at the first row.
						if (canvas_.CheckKeyRepeat(CL.UP)) {
							value1_--;
							if (value1_<0) {
								value1_ = 0;
								scrollValue_ = (scrollValue_ - 1 + 4) % 4;
								return true;
							}
						}
				
						// Pressing down past the last row wraps value1_ to 0 and moves to page 2.
						// With num2 3, value1_ 2 becomes 0, so the page changes.
						if (canvas_.CheckKeyRepeat(CL.DOWN)) {
							value1_ = (value1_ + 1) % num2;
							if (value1_==0) {
								scrollValue_ = (scrollValue_ + 1 + 4) % 4;
								return true;
							}
						}
						if (canvas_.CheckKeyPulse(CL.SFT_L)) {
							
							// The loop only checks that at least one equipment has a count above
							// zero; the picker opens on the first match, and the loop never
							// selects which item.
							for (int i = 0; i < apdat_.equipList_.Length; i++) {
								if (0<apdat_.equipList_[i].GetNum()) {
									dialog_ = new form.SubForm(34);
									dialog_.value1_ = value1_;
									dialog_.targetEnemy_ = (Enemy)enemy2;
									return Push(dialog_);	
								}
							}
							return Push(MakeDialog("装備できるものがありません"));
						}
						// The remove soft key takes off the equipment at the highlighted row
						// value1_.
						if (apdat_.IsPushSoftLabel(AppData.SOFT_HAZUSU)) {
							enemy2.RemoveEquip(value1_);
							return true;
						}
					}
				}else if (scrollValue_==2) {
					SetSoftLabel(AppData.softLabels_[14],AppData.softLabels_[3]);
				}
				
				if (scrollValue_==3) {
					SetSoftLabel(AppData.softLabels_[0],AppData.softLabels_[3]);
					
					if (mode_==0) {
						flag = true;		
					}
				}
				
				// Searches humans_[2] for the human whose enemyModel_ is this enemy, points the
				// game camera at it in camera mode 1, then closes every sub form. The forms close
				// even when no human matches.
				if (flag && canvas_.CheckKeyPulse(CL.SFT_L)) {// マイエナミーの時は無視
					Enemy enemy=(Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
					for (int i = 0; i < apdat_.humans_[2].Size(); i++) {
						Human human = (Human)apdat_.humans_[2].ElementAt(i);
						if (human.enemyModel_==enemy) {
							apdat_.frmGame_.focus_ = human;// setFocus
							apdat_.frmGame_.cameraMode_ = 1;
							break;
						}
					}
					return apdat_.RemoveAllSubForms();
				}
			    if (apdat_.IsPushSoftLabel(3)) {
			    	return Pop();
			    }
			}else if (type_ == 36) {
				// With two commands, left and right both just toggle result_ between 0 and 1. The
				// chosen value stays in result_ after Pop for the pushing form to read.
				if (canvas_.CheckKeyRepeat(CL.UP)) {
					scrollValue_ = (scrollValue_ - 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(CL.DOWN)) {
					scrollValue_ = (scrollValue_ + 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(CL.LEFT)||canvas_.CheckKeyRepeat(CL.RIGHT)) {
					result_ = (result_ + 1) % 2;
				}else if(canvas_.CheckKeyPulse(CL.SFT_L)) {	//ボタンで決定
					return Pop();
				}
			}else if(type_==37){
				// An empty list cannot be browsed, so the form pops itself and shows a message
				// instead.
				if (list1_.Length<=0) {
					Pop();			
					return Push(MakeDialog("別れられる仲間は\n戦闘メンバー以外です"));			
				}
				// dialog_.mode_ tells which dialog returned. Mode 0 is the yes/no dialog, and mode
				// -1 is the two-button dialog used when event flag 7 is set.
				if (dialog_!=null) {
					int result = dialog_.result_;
					int mode = dialog_.mode_;
					dialog_ = null;
					
					// Parting is chosen by result 0 on the yes/no dialog or result 1 on the
					// two-button one. In mode_ 0, only the enemyBox_ index is handed back in
					// result_. Otherwise event 12 runs with the enemy name and the enemy is
					// removed here.
					if ((mode ==0 && result == 0) || (mode == -1 && result ==1)) {
						if (mode_==0) {
							result_ = list1_[focus_];
						}else{
							Enemy enemy = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
							apdat_.eventList_[12].ExeEvent(enemy.name_);
							apdat_.player_.GoodBayEnemy(list1_[focus_]);	
						}
						return Pop();
					}else if((mode==-1 && result == 0)){//師匠に預ける
						
						// The master store holds at most 30: the enemy is moved there only while
						// one more still fits; otherwise event 150 runs and the enemy stays.
						if (apdat_.player_.GetMasterSize() + 1 <= 30) {
							Enemy enemy = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);							
							apdat_.player_.AddMaster(-1,enemy.name_,enemy.id_,enemy.Lv_,enemy.personality_,enemy.GetParam(-1));
							apdat_.player_.GoodBayEnemy(list1_[focus_]);	
						}else {
							apdat_.eventList_[150].ExeEvent();
						}
						return Pop();
					}
					
				}

				if (canvas_.CheckKeyRepeat(CL.UP)) {
					scrollValue_ = (scrollValue_ - 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(CL.DOWN)) {
					scrollValue_ = (scrollValue_ + 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(CL.LEFT)) {
					focus_ = (focus_ - 1 + list1_.Length) % list1_.Length;
				}
				if (canvas_.CheckKeyRepeat(CL.RIGHT)) {
					focus_ = (focus_ + 1 + list1_.Length) % list1_.Length;
				}
				// The dialog type depends on event flag 7. mode_ is written on the dialog so that
				// the branch above can read its answer once it returns.
				if(canvas_.CheckKeyPulse(CL.SFT_L)) {	//ボタンで決定
					Enemy enemy = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
					if (apdat_.player_.CheckEventFlag(7)) {//師匠の前でお別れ
						apdat_.eventList_[148].ExeEvent();
						dialog_ = MakeDialog(Language.LT("<0>と\n別れますか",enemy.name_), "師匠へ\t別れる",0);
						dialog_.mode_ = -1;
					}else {
						dialog_ = MakeDialog(Language.LT("<0>と\n本当に別れますか",enemy.name_), BUTTONSTR_HAI_IIE,1);
						dialog_.mode_ = 0;
					}
					return base.Push(dialog_);
				}
			    if (apdat_.IsPushSoftLabel(3)) {
			    	// Cancel reports -1 in result_, so the caller can tell it from a valid
			    	// enemyBox_ index.
			    	result_ = -1;
			    	return Pop();
			    }
			}
			return true;
		}
		
		/// <summary>
		/// Draws the window, header and current page for the enemy under focus (types 33 and 37) or
		/// for targetEnemy_ (type 36). It also registers touch regions for rows and footer
		/// commands.
		/// </summary>
		private void DrawEnemyState(kairo.unity.ui.Graphics g)
		{
			int IMSZ_W = 223;
			int IMSZ_H = 174;
			Enemy e = null;
			if (type_ == 33 || type_ == 37) {
				DrawWindow(g,IMSZ_W,IMSZ_H,WINDOW_OFFSET_Y,"仲間のステータス",focus_,list1_.Length,true);
				e = (Enemy)apdat_.player_.enemyBox_.ElementAt(list1_[focus_]);
			}else if (type_ == 36) {
				apdat_.DrawWindow(g,IMSZ_W,IMSZ_H,WINDOW_OFFSET_Y,"あたらしい仲間",true);
				e = targetEnemy_;
			}
			if (e.IsForce ()) {
				// The icon frame is 0 for force IDs below 3 and 1 otherwise.
				apdat_.resWindowItem_.DrawSeb(g,11,30,3,(e.GetForceID()<3)?0:1);
			}
			g.SetColor(134,92,72);
			g.DrawString(e.name_,(Language.English())?38:33,26);

			// On the equipment page, the rank stars in the header give way to the equipment slot
			// display.
			if (scrollValue_!=1) {
				g.SetColor(main.AppData.COLOR_FONT_BLUE);
				g.DrawString("ﾗﾝｸ",(Language.English())?110:122,26);
				
				if (type_==36) {
					for (int i = 0; i < 5; i++) {
						apdat_.resCom_.DrawSeb(g,148+i*10,32,30,0);
					}
					// Type 36 first draws five empty stars. Every other 8-frame span it overlays
					// racialLv_+1 filled ones, so the rank blinks on and off every 8 frames.
					if (((frame_ / 8) % 2) == 0) {
						for (int i = 0; i < e.racialLv_ + 1; i++) {
							apdat_.resCom_.DrawSeb(g,148+i*10,32,30,1);
						}
					}
					
				}else{
					for (int i = 0; i < 5; i++) {
						// A star is filled when i <= racialLv_, so racialLv_ 2 fills three of
						// five.
						apdat_.resCom_.DrawSeb(g,148+i*10,32,30,(i<=e.racialLv_)?1:0);
					}
				}
			}else {
				DrawEquipSlot(g,e,111,23);
			}
			
			DrawScroll(g,215,44,109,4,1);
			apdat_.DrawBox(g,9,41,204,109);
			
			if (scrollValue_ == 0) {
				if (Language.English()) {
					g.PushFont(9);
				}
				
				//顔
				g.SetColor(203,203,203);
			    g.DrawRect(14, 44, 76, 55);
			    // The clip keeps the animated portrait inside the frame just drawn, and it is
			    // cleared right after.
			    g.SetClip(15,45,75,54);
			    resEvent_.DrawSeb(g,14,22,0);
			    e.SetSeb(2);
			    e.Frame();
			    e.Draw(g, 53, 93, 0);
			    resEvent_.DrawSeb(g,14,22,0,0,1);
			    g.ClearClip();
			
				apdat_.DrawBalloon(g ,13 , 52 , 60 , 0 , 27);
				apdat_.DrawNumImage(g , 49 , e.GetParam(-1) , 70 , 44 ,0 ,4);

				DrawExBox(g , 95 ,44 , 114 , 56 );
				string[] strs = { Enemy.GetParamName(7), Enemy.GetParamName(0), Enemy.GetParamName(1) };
				// Each label is drawn twice, first in light grey one pixel lower and then in blue,
				// to give a drop shadow.
				for (int i = 0; i < strs.Length; i++) {
					g.SetColor(209,209,209);
					g.DrawString(strs[i], 108, 49 + i * 19);
					g.SetColor(main.AppData.COLOR_FONT_BLUE);
					g.DrawString(strs[i], 108, 48 + i * 19); 				
				}
				
				// Lv、ランク
				int p = 56;
				bool isLimit = e.CheckLimit();
				apdat_.DrawNumImage(g ,  48 , e.Lv_ , 158+(isLimit?-7:0) , 48 , 0 , 2);
				
				if (isLimit) {
					apdat_.resCom_.DrawSeb(g,161,45,84);
				}
				// The bar shows progress within the current level. If GetLvExp(Lv_) is 100,
				// GetLvExp(Lv_+1) is 160 and exp_ is 130, that is 30 of 60. GetRatio's result is
				// used as a percentage of the 56-pixel bar p.
				int sLvNextExp = Enemy.GetLvExp(e.Lv_+1) - Enemy.GetLvExp(e.Lv_);
				int leftLvNextExp = e. exp_ - Enemy.GetLvExp(e.Lv_);
				int g_ratio = AppData.GetRatio(leftLvNextExp,sLvNextExp);
				g.SetColor(11,108,74);
				g.FillRect(131,58,p,2);
				g.SetColor(Graphics.GetColorOfRGB(26,255,174));
				g.FillRect(131,58,g_ratio*p/100,2);
				
				// HP、MP
				int[][] wktb = { new[]{e.battleHP_,e.GetParam(0)}, new[]{e.battleMP_,e.GetParam(2)} };
				for (int i2 = 0; i2 < wktb.Length; i2++) {
					int rtc1 = 0;int rtc2 = 1;
					var wk = wktb[i2];
					
					// Integer percent of current over maximum; 30 or below counts as critical and
					// switches the digit color and bar color. For HP 12 of 50: 24, so critical,
					// with a bar of 56*24/100 = 13 pixels.
					int ratio = wk[rtc1]*100/wk[rtc2];
					bool critical = (ratio<=30);
					apdat_.DrawNumImage(g , critical?54:49 , wk[rtc1] , 152 , 66+i2*18 , 0 , 4);
					apdat_.resCom_.DrawSeb(g , 156 , 66+i2*18 , 49 , 16);
					apdat_.DrawNumImage(g ,  49 , wk[rtc2] , 166 , 66+i2*18);
					
					g.SetColor(11,108,74);
					g.FillRect(131,77+i2*18,p,2);
					g.SetColor(critical?Graphics.GetColorOfRGB(251,78,22):Graphics.GetColorOfRGB(26,255,174));
					g.FillRect(131,77+i2*18,p*ratio/100,2);
				}
				
				DrawExBox(g,12,102,197,44);

				g.SetColor(main.AppData.COLOR_FONT_BLUE);
				g.DrawString("性格",17,110);
				g.DrawString("特徴",17,129);

				g.SetColor(134,92,72);
				g.DrawString(e.GetPersonalityStr(),(Language.English())?57:47,110);
				e.DrawFeature(g,Language.English()?45:60,129,Graphics.GetColorOfRGB(134,92,72),24);
				
				// Each pair is a parameter-name index and its value. They are laid out two by two:
				// i3%2 picks column x 105 or 158, and i3/2 picks row y 111 or 130.
				int[][] cordtable = { new[]{2,e.GetParam(4)} , new[]{3,e.GetParam(6)} , new[]{4,e.GetParam(8)} , new[]{6,e.GetParam(10)} };
				for (int i3 = 0; i3 < cordtable.Length; i3++) {
					var wk = cordtable[i3];

					int cX = i3%2*53+105;
					int cY = i3/2*19+111;
					
					int cC1 = 0;
					int cC2 = 1;
				
					g.SetColor(209,209,209);
					g.DrawString(Enemy.GetParamVeryShortName(wk[cC1]),cX,cY+1);
					g.SetColor(main.AppData.COLOR_FONT_BLUE);
					g.DrawString(Enemy.GetParamVeryShortName(wk[cC1]),cX,cY);
					apdat_.DrawNumImage(g,49,wk[cC2],cX+30,cY,0,2);
				}
				if (Language.English()) {
					g.PopFont();
				}
				
				
				
			}else if (scrollValue_==1) {
				if (type_ == 33 || type_ == 37) {
					Vector v = e.GetEquip();
					int yy = 51;
					
					string q2 = string.Empty;
					for (int i = 0; i < v.Size(); i++) {
						// The equipment vector holds boxed JInteger indexes into
						// apdat_.equipList_, not Equip objects.
						Equip equip =	(Equip) apdat_.equipList_[((JInteger)v.ElementAt(i)).IntValue()];
						if (i == value1_) {
							if (type_ == 33  && mode_==0) {
								q2 = equip.GetExplain();
								g.SetColor(main.AppData.COLOR_COMMAND_BG);
								// left top width height
								g.FillRect(17,-4+yy,188,16);
								apdat_.resCom_.DrawSeb(g,211,4+yy,5);
							}
						}
						
						if (type_ == 33 && mode_==0) {
							// The touch id puts the row index in the low bits under tag 3<<18, so
							// a touch on row i reports 3<<18|i.
							GameView.AddTouch(g ,3 , 17,-4+yy,160,16,3<<18|i,TouchOption.Create(16));
						}
						
						g.SetColor(main.AppData.COLOR_FONT_BLUE);
						g.DrawString(Language.LT("ｽﾛｯﾄ<0>",i+1),20,yy-2);
						equip.DrawIcon(g,68,yy-4);
						g.SetColor(main.AppData.COLOR_FONT_BLACK);
						g.DrawString(equip.name_,89, yy-2);
						apdat_.DrawNumStar(g,equip.GetSlotNum(),184,yy+3);
						yy += 15;
					}
					if (type_ == 33 && mode_==0) {
						// The extra add row appears only when a slot is free. It is highlighted
						// whenever value1_ is at or past the equip count, and its touch id carries
						// v.Size() as the row.
						if (0<e.GetEquipEmptySlot()) {
							//何も持ってない
							if (value1_ >= v.Size()) {
								g.SetColor(main.AppData.COLOR_COMMAND_BG);
								// left top width height
								g.FillRect(17,-4+yy,188,16);
								apdat_.resCom_.DrawSeb(g,211,4+yy,5);
							}
							
							GameView.AddTouch(g ,3 , 17,-4+yy,188,16,3<<18|v.Size(),TouchOption.Create(16));
							g.SetColor(main.AppData.COLOR_FONT_BLUE);
							g.DrawString("装備を追加する",IMSZ_W/2,yy-1,2);
						}
					}
	
					g.SetColor(185,168,159);
					g.FillRect(10,128,202,1);
					if (type_ == 33) {
						if (mode_==1) {//マイエナミーの場合
							if (0 < StringEx.Length(q2)) {
								g.SetColor(main.AppData.COLOR_FONT_GRAY);
								g.DrawString(q2, IMSZ_W/2, 133, 2);
							}
						    g.SetColor(255,0,0);
							g.DrawString("戦闘中は変更できません",IMSZ_W/2,155,2);
							
								
						}else {
							if (Language.English()) {
								g.PushFont(8);
							}
							if (0 < StringEx.Length(q2)) {
								g.SetColor(main.AppData.COLOR_FONT_GRAY);
								g.DrawString(q2, IMSZ_W/2, 133, 2);
								g.SetColor(main.AppData.COLOR_FONT_GRAY);
								g.DrawString("タッチ",16,155);
								g.SetColor(main.AppData.COLOR_FONT_BLUE);
								g.DrawString("装備の変更",58,155);
								g.SetColor(main.AppData.COLOR_FONT_GRAY);
								g.DrawString("左ｿﾌﾄｷｰ",130,155);
								g.SetColor(main.AppData.COLOR_FONT_BLUE);
								g.DrawString("外す",177,155);
								if (Language.English()) {
									g.PopFont();
								}
							}else {
								// The star count shows how many equipment slots remain free; x
								// moves with IsJapaneseStyle to fit the surrounding text.
								int x = main.AppData.IsJapaneseStyle()?70:145;
								int y = Language.English()?135:133;
								g.SetColor(main.AppData.COLOR_FONT_GRAY);
								int op = 4;
								
								g.DrawString("あと",x,y,op);
								
								apdat_.DrawNumStar(g,e.GetEquipEmptySlot(),x+5,y+5);
								g.DrawString("まで装備できます",x+15,y);
								if (Language.English()) {
									g.PopFont();
								}
								g.SetColor(main.AppData.COLOR_FONT_BLUE);
								g.DrawString("タッチで装備の変更",IMSZ_W/2,155,2);
							}
						}
					}
				}else if (type_ == 36) {
				    g.SetColor(main.AppData.COLOR_FONT_GRAY);
					g.DrawString("何も装備していません",IMSZ_W/2,51,2);
				}
			}else if (scrollValue_==2) {
				// With more than 10 skills, the header is left out and every row moves up 18
				// pixels to make room.
				if (10 < e.GetSkillIndex().Size()) {
					for (int i = 0; i < e.GetSkillIndex().Size(); i++) {
						int index = ((int[]) e.GetSkillIndex().ElementAt(i))[0];
						Skill skill = apdat_.skillList_[index];

						// Two columns 103 pixels apart and rows 16 apart: skill 3 lands at x 118,
						// y 66.
						int x = 15+i%2*103;
						int y = 68+i/2*16-18;
						
						g.SetColor(main.AppData.COLOR_FONT_BLACK);
						g.DrawString(skill.name_, x, y);
						g.SetColor(main.AppData.COLOR_FONT_GRAY);
						g.DrawString(skill.useMP_, x+88, y, 4);
					}
				}else {
					g.SetColor(main.AppData.COLOR_FONT_GRAY);
					if (Language.English()) {
						g.PushFont(9);
					}
					
					for (int i = 0; i < 2; i++) {
						g.DrawString("名称", 26+i*(103+1), 48);
						g.DrawString("消費MP", 69+i*(103+1), 48);
					}
					if (Language.English()) {
						g.PopFont();
					}
					g.SetColor(185,168,159);
					g.FillRect(10,62, 202,1);
					if (0 < e.GetSkillIndex().Size()) {		
						if (Language.English()) {
							g.PushFont(10);
						}
						for (int i = 0; i < e.GetSkillIndex().Size(); i++) {
							int index = ((int[]) e.GetSkillIndex().ElementAt(i))[0];
							Skill skill = apdat_.skillList_[index];
							int x = 15+i%2*103;
							int y = 68+i/2*16;
							
							g.SetColor(main.AppData.COLOR_FONT_BLACK);
							g.DrawString(skill.name_, x, y);
							g.SetColor(main.AppData.COLOR_FONT_GRAY);
							g.DrawString(skill.useMP_, x+88, y, 4);
						}
						if (Language.English()) {
							g.PopFont();
						}
					}else {
						g.SetColor(124,124,124);
						g.DrawString("何も覚えていません",111,98,2);
					}	
					
				}
				if (type_ == 33) {
					g.SetColor(main.AppData.COLOR_FONT_BLUE);
					if (Language.English()) {
						g.PushFont(10);
					}
					g.DrawString("ﾚﾍﾞﾙｱｯﾌﾟや装備品で特技を覚えます",IMSZ_W/2,155,2);
					if (Language.English()) {
						g.PopFont();
					}
				}
			}
			if (scrollValue_==3) {
				g.SetColor(main.AppData.COLOR_FONT_BLUE);
				if (Language.English()) {
					g.PushFont(11);
				}
				g.DrawString("捕まえた場所",53,66,2);
				if (Language.English()) {
					g.PopFont();
				}
				g.SetColor(201,247,193);
				g.FillRect(95,45,111,56);
				
				g.SetColor(main.AppData.COLOR_FONT_GRAY);
				// An index of -1 means no island or area was recorded, and it shows as "--".
				g.DrawString((e.captureIsland_==-1)?"--":apdat_.islandList_[e.captureIsland_].GetName(),113,59);
				g.DrawString((e.captureArea_==-1)?"--":apdat_.areaList_[e.captureArea_].name_,113,76);
				
				g.SetColor(221,199,192);
				g.DrawRect(12,104,197,40);
				
				g.SetColor(main.AppData.COLOR_FONT_BLACK);
				g.DrawString(apdat_.enemyList_[e.id_].explain_,IMSZ_W/2,118,2);
			}
			
			if (type_ == 33) {
				// Tracking from pages 0 and 3 is offered only in mode 0, the same case in which
				// ProEnemyState sets flag.
				if (scrollValue_==3 || scrollValue_==0) {//追跡
					if (mode_==0) {
						g.SetColor(main.AppData.COLOR_FONT_BLUE);
				    	g.DrawString("タッチで追跡します",IMSZ_W/2,155,2);
						GameView.AddTouch(4,TouchOption.Create(2));
					}
				}
			}else if (type_ == 36) {//タイプ　新しい仲間
				g.SetColor(main.AppData.COLOR_FONT_BLACK);
				// The highlighted command follows result_, the value that the left and right keys
				// toggle.
				DrawCommand(g,"仲間にする",55,155,result_==0,result_==0,Drug(1048576));
				DrawCommand(g,"逃がす",139,155,result_==1,result_==1,Drug(1048577));
			}else if (type_ == 37) {
				g.SetColor(main.AppData.COLOR_COMMAND_BG);
				// left top width height
				g.FillRect(77,153,57,15);
				apdat_.resCom_.DrawSeb(g,81,168,31);
				apdat_.resCom_.DrawSeb(g,141,161,5);
				g.SetColor(255,0,0);
				g.DrawString("別れる",110,155,2);
				// This touch region uses id 4, like the tracking footer on type 33.
				GameView.AddTouch(g ,4 ,77,153 , 57,15);
			}
		}
		
		/// <summary>
		/// Fills ary1_ with every equipment whose count is above zero. It also sets newDelete_ to 1
		/// on every entry, including the skipped ones. select_ starts on the equipment now in slot
		/// value1_ of targetEnemy_, or on 0 when that equipment is not in the list.
		/// </summary>
		private void InitEquipList()
		{
			ary1_ = new Vector();
			for (int i = 0; i < apdat_.equipList_.Length; i++) {
				Equip equip = apdat_.equipList_[i];
				equip.newDelete_ = 1;
				if (equip.GetNum()<=0) {
					continue;
				}
				ary1_.AddElement(equip);
			}
			select_= ary1_.IndexOf(targetEnemy_.GetEquip(value1_));
			if (select_ <0) {
				select_ = 0;
			}
			
		}

		/// <summary>
		/// Step 0 browses ary1_ and checks the choice with CheckEquip. Result 0 plays a sound and
		/// enters step 1; 3 reports too few slots; 2 reports a second weapon and runs event 155.
		/// Any other result changes nothing.
		/// </summary>
		private bool ProEquipList()
		{
			if (processStep_==0) {
				value4_ = (value4_+1)%int.MaxValue;
				SetSoftLabel(AppData.softLabels_[0],AppData.softLabels_[3]);
				ScrollControl(ary1_.Size() , 6);
				if (canvas_.CheckKeyPulse(CL.SFT_L)) {
					Equip equip = (Equip)ary1_.ElementAt(select_);
					// 空き枠
			    	int num = targetEnemy_.CheckEquip(equip , value1_);
			    	if (num == 0) {
			    		apdat_.PlaySe(8);
			    		// frame_ restarts at 0 so step 1 can time the delay before confirmation.
			    		frame_ = 0;
			    		processStep_ = 1;
			    		return true;
			    	}else if (num == 3) {
			    		return Push(MakeDialog("装備ｽﾛｯﾄが足りません"));
			    	}else if (num == 2) {
			    		Push(MakeDialog("武器は二つ装備できません"));
			    		apdat_.eventList_[155].ExeEvent();
			    		return true;
			    	}
					
					
				}else if (apdat_.IsPushSoftLabel(3)) {
					// On cancel, every equipment with find_ other than 1 and newDelete_ still 0
					// has new_ set to 1 before the picker closes.
					for (int i = 0; i < apdat_.equipList_.Length; i++) {
						Equip equip = apdat_.equipList_[i];
						if (equip.find_ == 1) {
							continue;
						}
						if (equip.newDelete_ == 0) {
							equip.new_ = 1;
						}
					}
					return Pop();
				}
			}
			if (processStep_==1) {
				SetSoftLabel(AppData.softLabels_[0],AppData.softLabels_[0]);
				
				bool isPushEnter = canvas_.CheckKeyPulse(CL.SFT_L);
				frame_++;
				// A confirm is taken only after more than 10 frames in step 1. An earlier press
				// sets frame_ to 20, so the next press commits: a press at frame 5 jumps to 20,
				// and the next one goes through.
				if (10 < frame_ && isPushEnter) {
					Equip equip = (Equip)ary1_.ElementAt(select_);	
					targetEnemy_.ChangeEquip(equip,value1_);
				
					// The same new_ marking as on cancel is applied to the committed equipment
					// alone.
					if (equip.find_ == 0 && equip.newDelete_ == 0) {
						equip.new_ = 1;
					}
					return Pop();
				}else if (isPushEnter) {
					frame_ = 20;
				}
			}
			return true;
		}	
	}
}
