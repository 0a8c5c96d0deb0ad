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

namespace kairo.unity.io {
	public static class Http {
		public static string GetErrorText() { throw new NotImplementedException(); }
		public static void Connect(string url, byte[] data, bool post) { throw new NotImplementedException(); }
	}

	public class JarInflater {
		public JarInflater(byte[] data) { }
		public ByteArrayInputStream GetInputStream(string name) { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
	}

	public class RecordStore {
		public static RecordStore OpenRecordStore(int id) { throw new NotImplementedException(); }
		public static byte[] ReadRecord(int store, int rec) { throw new NotImplementedException(); }
		public byte[] ReadRecord(int rec) { throw new NotImplementedException(); }
		public void WriteRecord(int rec, byte[][] data) { throw new NotImplementedException(); }
		public void CloseRecordStore() { throw new NotImplementedException(); }
	}

	public interface RecordStoreListener {
		bool OnWriteRecordError(DataOutputStream dos, Exception err);
	}

	public static class StreamUtil {
		public static byte[] Read(ByteArrayInputStream s) { throw new NotImplementedException(); }
		public static int ReadInt(ByteArrayInputStream s) { throw new NotImplementedException(); }
		public static void WriteInt(ByteArrayOutputStream s, int v) { throw new NotImplementedException(); }
		public static void WriteByte(ByteArrayOutputStream s, sbyte v) { throw new NotImplementedException(); }
	}
}
