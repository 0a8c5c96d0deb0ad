using System;
using kairo.unity.measure;

namespace system {
	// One change of the medal count: the count before and after, and when it happened (ms).
	public class CoinLogRecord {
		public SecureLong Before { get; set; }
		public SecureLong After { get; set; }
		public SecureLong Time { get; set; }

		public CoinLogRecord(long before, long after, long time) {
			Before = Of(before);
			After = Of(after);
			Time = Of(time);
		}

		// SecureLong(long) of the framework.
		private static SecureLong Of(long v) {
			return (SecureLong)Activator.CreateInstance(typeof(SecureLong), v);
		}
	}
}
