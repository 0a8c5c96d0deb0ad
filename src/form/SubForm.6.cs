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
		public ResourceManager resEvent_;
		public int humanCharaIndex_;
		public TouchPad pad_;
		public int focus_;
		public int scrollValue_;
		public int scrollMaximum_;
		public int buildCategory_;
		public object[][] buildList_;
		public int researchNumInputLR_;
		public void _draw(Graphics g) { throw new NotImplementedException(); }
		public void AddTouch(Graphics g, int x, int y, int w, int h, int[] action) { throw new NotImplementedException(); }
		public int[] Click() { throw new NotImplementedException(); }
		public int[] Drug(int code) { throw new NotImplementedException(); }
		public void DrawCommand(Graphics g, string s, int x, int y, int anchor, bool active, bool cursor, int[] action) { throw new NotImplementedException(); }
		public void DrawCommand(Graphics g, string s, int x, int y, bool active, bool cursor, int[] action) { throw new NotImplementedException(); }
		public void DrawExBox(Graphics g, int x, int y, int w, int h) { throw new NotImplementedException(); }
		public void DrawScroll(Graphics g, int x, int y, int h, int num, int view) { throw new NotImplementedException(); }
		public void DrawWindow(Graphics g, int w, int h, int offsetY, string title, int page, int pages, bool b) { throw new NotImplementedException(); }
		public void ScrollControl(int num, int view) { throw new NotImplementedException(); }
		public void SetEvent(int n) { throw new NotImplementedException(); }
		public void SetSoftlabel() { throw new NotImplementedException(); }
		public static SubForm MakeDialog(string text) { throw new NotImplementedException(); }
		public SubForm MakeDialog(string text, string buttons = null) { throw new NotImplementedException(); }
		public SubForm MakeDialog(string text, string buttons, int mode) { throw new NotImplementedException(); }
		public static void FillRect(Graphics g, int x, int y, int w, int h, int[] top, int[] bottom, int dir) { throw new NotImplementedException(); }
		public int[] FrameMenu() { throw new NotImplementedException(); }
		public bool IsMenu() { throw new NotImplementedException(); }
		public bool ProConfig() { throw new NotImplementedException(); }
		public bool ProNewGame() { throw new NotImplementedException(); }
	}
}
