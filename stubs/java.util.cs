// Stand-in for the Java runtime's java.util (Calendar, Random, Vector) with Java semantics.
using System;
using System.Collections.Generic;

namespace java.util {
	public class JCalendar {
		private DateTime time_ = DateTime.Now;
		public static JCalendar GetInstance() { return new JCalendar(); }
		public void SetTimeInMillis(long t) { time_ = DateTimeOffset.FromUnixTimeMilliseconds(t).LocalDateTime; }
		// Java field numbers: 1 YEAR, 2 MONTH (0-based), 5 DAY_OF_MONTH, 11 HOUR_OF_DAY, 12 MINUTE, 13 SECOND.
		public int Get(int field) {
			switch (field) {
			case 1: return time_.Year;
			case 2: return time_.Month - 1;
			case 5: return time_.Day;
			case 11: return time_.Hour;
			case 12: return time_.Minute;
			case 13: return time_.Second;
			}
			// Only these six fields are read here, and any other throws, unlike Java's Calendar,
			// which also returns fields such as DAY_OF_WEEK.
			throw new ArgumentException("field " + field);
		}
	}

	// java.util.Random: 48-bit linear congruential generator.
	public class JRandom {
		private const long MULT = 0x5DEECE66DL, MASK = (1L << 48) - 1;
		private long seed_;
		public JRandom() { SetSeed(DateTime.UtcNow.Ticks); }
		public void SetSeed(long s) { seed_ = (s ^ MULT) & MASK; }
		public int NextInt() {
			seed_ = unchecked(seed_ * MULT + 0xBL) & MASK;
			return (int) (seed_ >> 16);
		}
	}

	public class Vector : List<object> {
		public int Size() { return Count; }
		public object ElementAt(int i) { return this[i]; }
		public void AddElement(object o) { Add(o); }
		public void RemoveAllElements() { Clear(); }
		public void RemoveElementAt(int i) { RemoveAt(i); }
		public void SetElementAt(object o, int i) { this[i] = o; }
	}

	public class Vector<T> : List<T> {
		public int Size() { return Count; }
		public T ElementAt(int i) { return this[i]; }
	}
}
