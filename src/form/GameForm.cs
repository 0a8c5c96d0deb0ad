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
	public class GameForm : form.MyFormBase {
		public GameForm() : base(0) { }
		public static int VIEW_X;
		public static int VIEW_Y;
		public static int VIEW_W;
		public static int VIEW_H;
		public bool refreshTopBar_;
		public int scale_;
		public int camX_;
		public int camY_;
		public int mode_;
		public Human focus_;
		public int cameraMode_;
		public void PlayBGM() { throw new NotImplementedException(); }
		public void ChangeState(int s) { throw new NotImplementedException(); }
		public void SetCursor(int x, int y) { throw new NotImplementedException(); }
		public void SetCursor(int x, int y, bool b) { throw new NotImplementedException(); }
		public void SetScale(int s) { throw new NotImplementedException(); }
		public void ResetOffscreen() { throw new NotImplementedException(); }
		public int GetGameWidth() { throw new NotImplementedException(); }
		public int GetGameHeight() { throw new NotImplementedException(); }
		public void SetPlayerCursor(bool b) { throw new NotImplementedException(); }
		public int[] GetBackColor() { throw new NotImplementedException(); }
		public int[] GetBackColor(int time) { throw new NotImplementedException(); }
		public void DrawSky(Graphics g, int y) { throw new NotImplementedException(); }
	}
}
