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
		public static Dictionary<game.Player.POINT, string> POINT_NAMES;
		public void DrawEquipSlot(Graphics g, Enemy e, int x, int y) { throw new NotImplementedException(); }
		public void FadeEffect(Graphics g, bool fadeOut, int frame) { throw new NotImplementedException(); }
		public Vector UpdataItemList(int cat) { throw new NotImplementedException(); }
		public SubForm CreateDepartureEvent(string name) { throw new NotImplementedException(); }
		public SubForm CreatePointCheckDialog(game.Player.POINT p) { throw new NotImplementedException(); }
		public SubForm CreateBattleEdit(int sel) { throw new NotImplementedException(); }
		public SubForm CreateMasterList(int mode) { throw new NotImplementedException(); }
		public SubForm CreateEnemyGoodBay(int mode) { throw new NotImplementedException(); }
		public static SubForm CreateFindArea(Area a) { throw new NotImplementedException(); }
		public bool ProDepartureEvent() { throw new NotImplementedException(); }
		public bool ProEnemyList() { throw new NotImplementedException(); }
		public bool ProItemList() { throw new NotImplementedException(); }
		public bool ProPointCheckDialog() { throw new NotImplementedException(); }
		private void InitGameScreens() { throw new NotImplementedException(); }
		private void DrawGameScreens(Graphics g) { throw new NotImplementedException(); }
	}
}
