// A research subject: only whether it has been discovered changes (find_ 0 = discovered).
using java.io;

namespace data {
	public class Research : data.BaseData {
		public int find_;

		public override void NewGame() {
			find_ = 1;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, find_);
		}

		public override void Load(ByteArrayInputStream i) {
			find_ = Get(i);
		}
	}
}
