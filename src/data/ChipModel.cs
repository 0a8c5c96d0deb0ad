// A map chip type (ground, buildings, shops); the player's stock of it changes.
using java.io;
using kairo.unity.ui;

namespace data {
	public class ChipModel : data.BaseData {
		// Pixel heights of the raised ground levels; index 0 = none.
		public static int[] heightList = { 0, 8, 16, 24 };
		public int heightType_;
		public int seb_;
		int type_;
		public int num_;

		// chip.txt: id, name, type, seb, heightType.
		protected override void Read(string[] c) {
			type_ = Int(c[2]);
			seb_ = Int(c[3]);
			heightType_ = Int(c[4]);
		}

		public override void NewGame() {
			num_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, num_);
		}

		public override void Load(ByteArrayInputStream i) {
			num_ = Get(i);
		}

		public void Add(int n) {
			num_ += n;
		}

		public bool CheckType(int t) {
			return type_ == t;
		}

		public void Draw(Graphics g, int x, int y) {
			main.AppData.GetInstance().resChip_.DrawSeb(g, x, y, seb_);
		}
	}
}
