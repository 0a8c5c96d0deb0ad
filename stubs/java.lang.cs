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

namespace java.lang {
	public class JInteger {
		public JInteger(int v) { }
		public int IntValue() { throw new NotImplementedException(); }
		public static int ParseInt(string s) { throw new NotImplementedException(); }
		public static explicit operator int(JInteger v) { throw new NotImplementedException(); }
	}

	public static class JMath {
		public static int Abs(int v) { throw new NotImplementedException(); }
	}

	public interface JRunnable {

	}

	public static class JString {
		public static string New(string s) { throw new NotImplementedException(); }
		public static string New(byte[] b) { throw new NotImplementedException(); }
		public static string ValueOf(long v) { throw new NotImplementedException(); }
	}

	public static class JSystem {
		public static long CurrentTimeMillis() { throw new NotImplementedException(); }
		public static void Gc() { throw new NotImplementedException(); }
		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length) { throw new NotImplementedException(); }
	}

	public class JThread {
		public static JThread CurrentThread() { throw new NotImplementedException(); }
		public static void Sleep(int ms) { throw new NotImplementedException(); }
		public static void Yield() { throw new NotImplementedException(); }
	}

	public static class StringEx {
		public static int Length(string s) { throw new NotImplementedException(); }
		public static char CharAt(string s, int i) { throw new NotImplementedException(); }
		public static string SubstringJ(string s, int begin) { throw new NotImplementedException(); }
		public static string SubstringJ(string s, int begin, int end) { throw new NotImplementedException(); }
	}
}
