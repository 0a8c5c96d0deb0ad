// A trophy: remembers the game date (year, month) it was cleared.
using java.io;

namespace data {
	public class Trophy : data.BaseData {
		public int year_;
		public int month_;

		public override void NewGame() {
			year_ = 0;
			month_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, year_, month_);
		}

		public override void Load(ByteArrayInputStream i) {
			year_ = Get(i);
			month_ = Get(i);
		}

		public void SetClearTime(int y, int m) {
			year_ = y;
			month_ = m;
		}
	}
}
