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

namespace kairo.common.cfg {
	public static class Config {
		public static bool DEBUG;
		public static bool PRINT;
		public static bool DEBUG_CMD;
		public static bool DEBUG_FAST;
		public static bool DEBUG_SLOW;
		public static bool FPS_UNLIMITED;
		public static bool SHOW_FPS;
		public static string URL_SITE;
		public static string BASE64_PUBLIC_KEY;
	}
}
