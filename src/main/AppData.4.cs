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

namespace main {
	public partial class AppData {
		public static AppData apdat_;
		public static AppData GetInstance() { throw new NotImplementedException(); }
		public static int[] BGM;
		public static int[] SE;
		public static string[] softLabels_;
		public Canvas canvas_;
		public const int COLOR_COMMAND_BG = 0;
		public const int COLOR_COMMAND_TEXT = 0;
		public const int COLOR_FONT_BLACK = 0;
		public const int COLOR_FONT_BLUE = 0;
		public const int COLOR_FONT_GRAY = 0;
		public static int[] DEF_INFO_BAR_BORDER_COLORS;
		public object defSaveP_;
		public int[] defSaveI_;
		public long[] defSaveL_;
		public string[] defSaveS_;
		public byte[][] defSaveB_;
		public Vector effect_;
		public Vector eventFormStock_;
		public Vector popupBuff_;
		public int[] drawSeb_tmp;
		public int[] getBRectSeb_tmp;
		public int[] getCellCenter_tmp;
		public int[] getIsometricView_tmp;
		public int[] transormIsometricView_tmp;
		public int[] transormTopView_tmp;
		public int[] commandArea_;
		public int[] crossPointTmp_;
		public int[] rotateCellPoint_tmp;
		public int[] rotatePoint_tmp;
		public float[] rotatePointF_tmp;
		public int[][] crossPoint2Tmp_;
		public static int[] getImageRect_tmp;
		public static int[] miniWindowPos;
		public int[] playSeTable_;
		public long[] playSeTime_;
		public static JRandom random;
		public object SaveGame_lock;
		public void SaveSystem() { throw new NotImplementedException(); }
		public static void CallIntroduction(int n) { throw new NotImplementedException(); }
		public static int GetRatio(int v, int max) { throw new NotImplementedException(); }
		public static bool IsJapaneseStyle() { throw new NotImplementedException(); }
		public void DrawWindow(Graphics g, int w, int h, int offsetY, string title, bool b) { throw new NotImplementedException(); }
		public void DrawNumImage(Graphics g, int seb, int num, int x, int y) { throw new NotImplementedException(); }
		public void DrawNumImage(Graphics g, int seb, int num, int x, int y, int a, int b) { throw new NotImplementedException(); }
		public void DrawMater(Graphics g, ResourceManager res, int seb, int x, int y, int ratio) { throw new NotImplementedException(); }
		public bool CheckQuality() { throw new NotImplementedException(); }
		public bool CheckEffectHit(int eff, int frame) { throw new NotImplementedException(); }
		public int GetEffectMaxFrame(int eff) { throw new NotImplementedException(); }
		public void DrawEffect(Graphics g, int x, int y, int eff, int frame) { throw new NotImplementedException(); }
		public void DrawBalloon(Graphics g, int type, int x, int y) { throw new NotImplementedException(); }
		public void DrawBalloon(Graphics g, int x, int y, int w, int a, int b) { throw new NotImplementedException(); }
		public void DrawBalloonOld(Graphics g, int type, int x, int y) { throw new NotImplementedException(); }
		public void DrawNumStar(Graphics g, int num, int x, int y) { throw new NotImplementedException(); }
		public void SaveNextGame() { throw new NotImplementedException(); }
		public void AddErrorLog(string s) { throw new NotImplementedException(); }
		public static void Sort(int[] list, bool asc) { throw new NotImplementedException(); }
	}
}
