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

namespace java.util {
	public class JCalendar {
		public static JCalendar GetInstance() { throw new NotImplementedException(); }
		public void SetTimeInMillis(long t) { throw new NotImplementedException(); }
		public int Get(int field) { throw new NotImplementedException(); }
	}

	public class JRandom {
		public void SetSeed(long s) { throw new NotImplementedException(); }
		public int NextInt() { throw new NotImplementedException(); }
	}

	public class Vector {
		public Vector() { }
		public int Size() { throw new NotImplementedException(); }
		public object ElementAt(int i) { throw new NotImplementedException(); }
		public void AddElement(object o) { throw new NotImplementedException(); }
		public void RemoveAllElements() { throw new NotImplementedException(); }
		public void RemoveElementAt(int i) { throw new NotImplementedException(); }
		public void SetElementAt(object o, int i) { throw new NotImplementedException(); }
		public int IndexOf(object o) { throw new NotImplementedException(); }
	}

	public class Vector<T> {
		public Vector() { }
		public int Size() { throw new NotImplementedException(); }
		public T ElementAt(int i) { throw new NotImplementedException(); }
		public void Add(T o) { throw new NotImplementedException(); }
	}
}
