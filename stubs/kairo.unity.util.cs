// Stand-in for the framework's utilities: language texts, string helpers, saved properties, logging, a plain growable array.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using kairo.unity.io;

namespace kairo.unity.util {
	public class FastVector<T> {
		public T[] elementData = new T[8];
		public int elementCount;
		public bool IsEmpty() { return elementCount == 0; }
		public T LastElement() {
			if (elementCount == 0) {
				throw new InvalidOperationException("empty");
			}
			return elementData[elementCount - 1];
		}
		public void Add(T o) {
			if (elementCount == elementData.Length) {
				Array.Resize(ref elementData, elementData.Length * 2);
			}
			elementData[elementCount++] = o;
		}
	}

	// The language is Japanese here, so the tables given (another language's texts) are kept but not applied.
	public static class Language {
		private const string LANG = "ja";
		public static string[][] softLabelTable_;
		public static string[][] textTable_;

		// Replaces <0>, <1>, ... by the tab-separated args.
		public static string LT(string text, string args) {
			if (!Japanese() && textTable_ != null) {
				foreach (string[] row in textTable_) {
					if (row.Length > 1 && row[0] == text) {
						text = row[1];
						break;
					}
				}
			}
			if (string.IsNullOrEmpty(args)) {
				return text;
			}
			string[] a = args.Split('\t');
			for (int i = 0; i < a.Length; i++) {
				text = text.Replace("<" + i + ">", a[i]);
			}
			return text;
		}
		public static string LT(string text, int arg) { return LT(text, arg.ToString()); }
		public static bool English() { return LANG == "en"; }
		public static bool Japanese() { return LANG == "ja"; }
		public static string Get() { return LANG; }
		public static void SetSoftLabelTable(string[][] t) { softLabelTable_ = t; }
		public static void SetTextTable(string[][] t) { textTable_ = t; }
	}

	public static class Log {
		public static void Info(object o) { Console.Error.WriteLine(o); }
		public static void Info(string s, Exception e) {
			Console.Error.WriteLine(e == null ? s : s + ": " + e);
		}
	}

	// Saved values: copies of the default arrays, serialised by ToByteArray and restored by Load.
	public class Property {
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public Property(object p, int[] i, long[] l, string[] s, byte[][] b) {
			ints = (int[]) i?.Clone();
			lngs = (long[]) l?.Clone();
			strs = (string[]) s?.Clone();
			bins = (byte[][]) b?.Clone();
		}

		// A record never written (null) leaves the defaults; a longer saved array grows the array.
		public void Load(byte[] data) {
			if (data == null) {
				return;
			}
			using (BinaryReader r = new BinaryReader(new MemoryStream(data), Encoding.UTF8)) {
				ints = Read(r, ints, () => r.ReadInt32());
				lngs = Read(r, lngs, () => r.ReadInt64());
				strs = Read(r, strs, () => r.ReadBoolean() ? r.ReadString() : null);
				bins = Read(r, bins, () => {
					int n = r.ReadInt32();
					return n < 0 ? null : r.ReadBytes(n);
				});
			}
		}

		private static T[] Read<T>(BinaryReader r, T[] a, Func<T> item) {
			int n = r.ReadInt32();
			if (n < 0) {
				return a;
			}
			if (a == null || a.Length < n) {
				Array.Resize(ref a, n);
			}
			for (int i = 0; i < n; i++) {
				a[i] = item();
			}
			return a;
		}

		public byte[] ToByteArray() {
			MemoryStream m = new MemoryStream();
			using (BinaryWriter w = new BinaryWriter(m, Encoding.UTF8)) {
				Write(w, ints, v => w.Write(v));
				Write(w, lngs, v => w.Write(v));
				Write(w, strs, v => {
					w.Write(v != null);
					if (v != null) {
						w.Write(v);
					}
				});
				Write(w, bins, v => {
					w.Write(v == null ? -1 : v.Length);
					if (v != null) {
						w.Write(v);
					}
				});
			}
			return m.ToArray();
		}

		private static void Write<T>(BinaryWriter w, T[] a, Action<T> item) {
			w.Write(a == null ? -1 : a.Length);
			if (a != null) {
				foreach (T v in a) {
					item(v);
				}
			}
		}

		public void DisposeBin() {
			if (bins != null) {
				Array.Fill(bins, new byte[0]);
			}
		}
	}

	public static class StringUtil {
		// Splits on the literal separator and keeps every field, empty ones included.
		public static string[] Split(string s, string sep) { return s.Split(sep); }
		// skipEmpty drops the empty fields (a leading separator, blank lines).
		public static string[] Split(string s, string sep, bool skipEmpty) {
			return s.Split(sep, skipEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
		}
		// Only skipEmpty has an effect here; the callers pass false for all three.
		public static string[] Split(string s, string sep, bool skipEmpty, bool b, bool c) { return Split(s, sep, skipEmpty); }

		// The lines of a UTF-8 text entry of the jar, or null when there is no such entry.
		public static string[] LoadStringArray(JarInflater ji, string name) {
			Stream s = ji.GetInputStream(name);
			if (s == null) {
				return null;
			}
			string text;
			using (StreamReader r = new StreamReader(s, Encoding.UTF8)) {
				text = r.ReadToEnd();
			}
			List<string> lines = new List<string>(text.Split('\n'));
			if (lines[lines.Count - 1] == "") {
				lines.RemoveAt(lines.Count - 1);
			}
			for (int i = 0; i < lines.Count; i++) {
				lines[i] = lines[i].TrimEnd('\r');
			}
			return lines.ToArray();
		}

		public static string Replace(string s, string from, string to) { return s.Replace(from, to); }
		// Left-pads s with pad up to len characters.
		public static string FormatString(string s, int len, char pad) { return s.PadLeft(len, pad); }
	}
}
