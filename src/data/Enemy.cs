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

namespace data {
	public class Enemy : data.BaseData {
		public static bool scaleDraw_;
		public int battleHP_;
		public int battleMP_;
		public int captureArea_;
		public int captureIsland_;
		public int exp_;
		public int Lv_;
		public int personality_;
		public int racialLv_;
		public int workFrame_;
		public int size_;
		public sbyte isCapture_;
		public string explain_;
		public bool ChekcLimit() { throw new NotImplementedException(); }
		public void Draw(Graphics g, int x, int y, int a) { throw new NotImplementedException(); }
		public void Draw(Graphics g, int x, int y, int a, int b, int c) { throw new NotImplementedException(); }
		public void DrawFeature(Graphics g, int x, int y, int color, int w) { throw new NotImplementedException(); }
		public void Frame() { throw new NotImplementedException(); }
		public Vector GetEquip() { throw new NotImplementedException(); }
		public Equip GetEquip(int slot) { throw new NotImplementedException(); }
		public int GetEquipEmptySlot() { throw new NotImplementedException(); }
		public int GetForceID() { throw new NotImplementedException(); }
		public static int GetLvExp(int lv) { throw new NotImplementedException(); }
		public int GetParam(int i) { throw new NotImplementedException(); }
		public static string GetParamName(int i) { throw new NotImplementedException(); }
		public static string GetParamVeryShortName(int i) { throw new NotImplementedException(); }
		public string GetPersonalityStr() { throw new NotImplementedException(); }
		public static int GetSizeHeight(int size, bool b) { throw new NotImplementedException(); }
		public Vector GetSkillIndex() { throw new NotImplementedException(); }
		public bool IsDead() { throw new NotImplementedException(); }
		public bool IsForce() { throw new NotImplementedException(); }
		public void RemoveEquip(int slot) { throw new NotImplementedException(); }
		public void SetSeb(int seb) { throw new NotImplementedException(); }
		public int CheckEquip(Equip e, int slot) { throw new NotImplementedException(); }
		public void ChangeEquip(Equip e, int slot) { throw new NotImplementedException(); }
		public Enemy GetGachaEnemy(int a, int b) { throw new NotImplementedException(); }
	}
}
