// The kairo server's client. The server is a stand-in: the coin logs are kept here and sent nowhere.
using System.Collections.Generic;
using java.io;
using kairo.unity.io;

namespace system {
	public class KairoService {
		private static KairoService instance_;

		// Every row handed to SendCoinLog, in order.
		public List<long[]> sentLog_ = new List<long[]>();
		// Rows sent over all sessions; kept in the game save.
		private int sentCount_;

		public static KairoService GetInstance() {
			if (instance_ == null) {
				instance_ = new KairoService();
			}
			return instance_;
		}

		public void SendCoinLog(long[][] log, bool b) {
			sentLog_.AddRange(log);
			sentCount_ += log.Length;
		}

		public byte[] WriteGame() {
			ByteArrayOutputStream @out = new ByteArrayOutputStream();
			StreamUtil.WriteInt(@out, sentCount_);
			return @out.ToByteArray();
		}

		public void LoadGame(byte[] data) {
			sentCount_ = 0;
			if (data != null && data.Length > 0) {
				sentCount_ = StreamUtil.ReadInt(new ByteArrayInputStream(data));
			}
		}
	}
}
