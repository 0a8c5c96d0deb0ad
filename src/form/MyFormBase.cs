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
	public class MyFormBase : kairo.unity.form.FormBase {
		public MyFormBase(int id) { }
		public AppData apdat_;
		public static string LT(string text) { throw new NotImplementedException(); }
		public static string LT(string text, string args) { throw new NotImplementedException(); }
	}
}
