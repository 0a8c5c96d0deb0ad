// One change of the medal count: the count before and after, and when it happened (ms).
using kairo.unity.measure;

namespace system {
	public class CoinLogRecord {
		public SecureLong Before { get; set; }
		public SecureLong After { get; set; }
		public SecureLong Time { get; set; }

		public CoinLogRecord(long before, long after, long time) {
			Before = new SecureLong(before);
			After = new SecureLong(after);
			Time = new SecureLong(time);
		}
	}
}
