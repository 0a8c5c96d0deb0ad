// Stand-in for the framework's measuring helpers: the clock and a held long value.
using System;

namespace kairo.unity.measure {
	public static class ClockTime {
		// Current time in milliseconds since 1970 (UTC).
		public static long GetTime() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}

	public class SecureLong {
		private long value_;
		public SecureLong() { }
		public SecureLong(long v) { value_ = v; }
		public long Get() { return value_; }
		public void Set(long v) { value_ = v; }
	}
}
