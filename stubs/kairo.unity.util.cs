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

namespace kairo.unity.util {
	public class FastVector<T> {
		public T[] elementData;
		public bool IsEmpty() { throw new NotImplementedException(); }
		public T LastElement() { throw new NotImplementedException(); }
	}

	public static class Language {
		public static string LT(string text, string args) { throw new NotImplementedException(); }
		public static string LT(string text, int arg) { throw new NotImplementedException(); }
		public static bool English() { throw new NotImplementedException(); }
		public static bool Japanese() { throw new NotImplementedException(); }
		public static string Get() { throw new NotImplementedException(); }
		public static void SetSoftLabelTable(string[][] t) { throw new NotImplementedException(); }
		public static void SetTextTable(string[][] t) { throw new NotImplementedException(); }
	}

	public static class Log {
		public static void Info(object o) { throw new NotImplementedException(); }
		public static void Info(string s, Exception e) { throw new NotImplementedException(); }
	}

	public class Property {
		public Property(object p, int[] i, long[] l, string[] s, byte[][] b) { }
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;
		public void Load(byte[] data) { throw new NotImplementedException(); }
		public byte[] ToByteArray() { throw new NotImplementedException(); }
		public void DisposeBin() { throw new NotImplementedException(); }
	}

	public static class StringUtil {
		public static string[] Split(string s, string sep) { throw new NotImplementedException(); }
		public static string[] Split(string s, string sep, bool b) { throw new NotImplementedException(); }
		public static string[] Split(string s, string sep, bool a, bool b, bool c) { throw new NotImplementedException(); }
		public static string[] LoadStringArray(JarInflater ji, string name) { throw new NotImplementedException(); }
		public static string Replace(string s, string from, string to) { throw new NotImplementedException(); }
		public static string FormatString(string s, int len, char pad) { throw new NotImplementedException(); }
	}
}
