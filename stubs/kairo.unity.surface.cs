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
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using Font = kairo.unity.ui.Font;
using Image = kairo.unity.ui.Image;
using Vector = java.util.Vector;

namespace kairo.unity.surface {
	public class GameView {
		public static GameView GetInstance() { throw new NotImplementedException(); }
		public int GetGameWidth() { throw new NotImplementedException(); }
		public int GetGameHeight() { throw new NotImplementedException(); }
		public int GetSidePadX() { throw new NotImplementedException(); }
		public static void AddTouch(int id, TouchOption opt) { throw new NotImplementedException(); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h) { throw new NotImplementedException(); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value) { throw new NotImplementedException(); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt) { throw new NotImplementedException(); }
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt) { throw new NotImplementedException(); }
		public TouchEffect AddEffect(int type, int x, int y, int dir, TouchComponent com) { throw new NotImplementedException(); }
		public TouchComponent GetComponent(int id, int value) { throw new NotImplementedException(); }
	}

	public class TouchComponent {
		public int id;
		public int value;
		public int paintX;
		public int paintY;
	}

	public class TouchEffect {
		public int vx_;
	}

	public class TouchEvent {
		public TouchComponent component;
		public int type;
	}

	public class TouchOption {
		public static TouchOption Create() { throw new NotImplementedException(); }
		public static TouchOption Create(int flags) { throw new NotImplementedException(); }
		public TouchOption Margin(int l, int r, int t, int b) { throw new NotImplementedException(); }
	}

	public class TouchPad {
		public int GetMode() { throw new NotImplementedException(); }
	}
}
