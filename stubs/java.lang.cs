// Stand-in for the Java runtime's java.lang helpers (boxed int, strings, system, thread, math) with Java semantics.
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace java.lang {
	public class JInteger {
		private readonly int value_;
		public JInteger(int v) { value_ = v; }
		public int IntValue() { return value_; }
		/// <summary>
		/// Bad text throws FormatException or OverflowException here, where Java's Integer.parseInt
		/// throws NumberFormatException.
		/// </summary>
		public static int ParseInt(string s) { return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture); }
		public static explicit operator int(JInteger v) { return v.value_; }
		public override bool Equals(object o) { return o is JInteger i && i.value_ == value_; }
		public override int GetHashCode() { return value_; }
		public override string ToString() { return value_.ToString(CultureInfo.InvariantCulture); }
	}

	public static class JMath {
		// Like Java, Abs(int.MinValue) is int.MinValue rather than an overflow.
		public static int Abs(int v) { return v < 0 ? unchecked(-v) : v; }
	}

	public interface JRunnable {
	}

	public static class JString {
		public static string New(string s) { return s; }
		/// <summary>
		/// Always decodes as UTF-8, where Java's new String(byte[]) uses the platform's default
		/// charset.
		/// </summary>
		public static string New(byte[] b) { return Encoding.UTF8.GetString(b); }
		public static string ValueOf(long v) { return v.ToString(CultureInfo.InvariantCulture); }
	}

	public static class JSystem {
		public static long CurrentTimeMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		public static void Gc() { GC.Collect(); }
		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length) { Array.Copy(src, srcPos, dest, destPos, length); }
	}

	public class JThread {
		[ThreadStatic] private static JThread current_;
		public static JThread CurrentThread() { return current_ ??= new JThread(); }
		public static void Sleep(int ms) { Thread.Sleep(ms); }
		public static void Yield() { Thread.Yield(); }
	}

	public static class StringEx {
		public static int Length(string s) { return s.Length; }
		public static char CharAt(string s, int i) { return s[i]; }
		// Java substring(begin[, end]): end is exclusive.
		public static string SubstringJ(string s, int begin) { return s.Substring(begin); }
		public static string SubstringJ(string s, int begin, int end) { return s.Substring(begin, end - begin); }
	}
}
