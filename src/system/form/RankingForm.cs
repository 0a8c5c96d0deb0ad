// The ranking server's client. The server is a stand-in: the last values are kept and sent nowhere.
namespace system.form {
	public static class RankingForm {
		public static int lastType_;
		public static string lastId_;
		public static string lastScore_;

		public static void DoProcRanking(int type, string id, string score) {
			lastType_ = type;
			lastId_ = id;
			lastScore_ = score;
		}
	}
}
