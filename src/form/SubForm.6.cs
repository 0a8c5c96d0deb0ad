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
		public SubForm(int type) : base(5) { }
		public SubForm(int type, int x, int y) : base(5) { }
		public SubForm dialog_;
		public SubForm dialogExchangeMoney_;
		public ResourceManager resEvent_;
		public int humanCharaIndex_;
		public TouchPad pad_;
		public int focus_;
		public int scrollValue_;
		public int scrollMaximum_;
		public int[] list1_;
		public Equip compEquip_;
		public Consumables createCons_;
		public int createNum_;
		public Survival lvupSurvival_;
		public Enemy targetEnemy_;
		public int needCoin_;
		public game.Player.POINT needPointType_;
		public static Dictionary<game.Player.POINT, string> POINT_NAMES;
		public int buildCategory_;
		public object[][] buildList_;
		public int researchNumInputLR_;
		public void _draw(Graphics g) { throw new NotImplementedException(); }
		public void AddTouch(Graphics g, int x, int y, int w, int h, int[] action) { throw new NotImplementedException(); }
		public int[] Click() { throw new NotImplementedException(); }
		public int[] Drug(int code) { throw new NotImplementedException(); }
		public void DrawCommand(Graphics g, string s, int x, int y, int anchor, bool active, bool cursor, int[] action) { throw new NotImplementedException(); }
		public void DrawCommand(Graphics g, string s, int x, int y, bool active, bool cursor, int[] action) { throw new NotImplementedException(); }
		public void DrawEquipSlot(Graphics g, Enemy e, int x, int y) { throw new NotImplementedException(); }
		public void DrawExBox(Graphics g, int x, int y, int w, int h) { throw new NotImplementedException(); }
		public void DrawScroll(Graphics g, int x, int y, int h, int num, int view) { throw new NotImplementedException(); }
		public void DrawWindow(Graphics g, int w, int h, int offsetY, string title, int page, int pages, bool b) { throw new NotImplementedException(); }
		public void FadeEffect(Graphics g, bool fadeOut, int frame) { throw new NotImplementedException(); }
		public Vector UpdataItemList(int cat) { throw new NotImplementedException(); }
		public void ScrollControl(int num, int view) { throw new NotImplementedException(); }
		public void SetEvent(int n) { throw new NotImplementedException(); }
		public void SetSoftlabel() { throw new NotImplementedException(); }
		public static SubForm MakeDialog(string text) { throw new NotImplementedException(); }
		public SubForm MakeDialog(string text, string buttons = null) { throw new NotImplementedException(); }
		public SubForm MakeDialog(string text, string buttons, int mode) { throw new NotImplementedException(); }
		public SubForm CreateDepartureEvent(string name) { throw new NotImplementedException(); }
		public SubForm CreatePointCheckDialog(game.Player.POINT p) { throw new NotImplementedException(); }
		public SubForm CreateBattleEdit(int sel) { throw new NotImplementedException(); }
		public SubForm CreateMasterList(int mode) { throw new NotImplementedException(); }
		public SubForm CreateEnemyGoodBay(int mode) { throw new NotImplementedException(); }
		public static SubForm CreateFindArea(Area a) { throw new NotImplementedException(); }
		public static void FillRect(Graphics g, int x, int y, int w, int h, int[] top, int[] bottom, int dir) { throw new NotImplementedException(); }
		public int[] FrameMenu() { throw new NotImplementedException(); }
		public bool IsMenu() { throw new NotImplementedException(); }
		public bool ProConfig() { throw new NotImplementedException(); }
		public bool ProDepartureEvent() { throw new NotImplementedException(); }
		public bool ProEnemyList() { throw new NotImplementedException(); }
		public bool ProItemList() { throw new NotImplementedException(); }
		public bool ProNewGame() { throw new NotImplementedException(); }
		public bool ProPointCheckDialog() { throw new NotImplementedException(); }
	}
}
