// A consumable item: the player's stock, and its crafting cost if it can be made.
using java.io;
using java.util;
using kairo.unity.ui;

namespace data {
	public class Consumables : data.BaseData {
		public int new_;
		public int newDelete_;
		// 1 = use-only (not used up).
		public int limit_;
		public string explain_;
		int[][] create_;
		int max_;
		int num_;

		// cons.txt: id, name, explain, limit, create ({point kind, amount per unit} rows), max.
		protected override void Read(string[] c) {
			explain_ = c[2];
			limit_ = Int(c[3]);
			create_ = Rows(c[4]);
			max_ = Int(c[5]);
		}

		public override void NewGame() {
			num_ = 0;
			new_ = 0;
			newDelete_ = 1;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, num_, new_);
		}

		public override void Load(ByteArrayInputStream i) {
			num_ = Get(i);
			new_ = Get(i);
		}

		public void DrawIcon(Graphics g, int x, int y) {
			main.AppData.GetInstance().resWindowItem_.DrawSeb(g, x, y, 1, id_);
		}

		public Vector GetCreatePoint() {
			if (create_.Length == 0) {
				return null;
			}
			Vector v = new Vector();
			foreach (int[] r in create_) {
				v.AddElement(new int[] { r[0], r[1] });
			}
			return v;
		}

		public int GetNum() {
			return num_;
		}

		// 0 = can craft, 1 = not craftable, 2 = holding the most there can be.
		public int IsCreate() {
			if (create_.Length == 0) {
				return 1;
			}
			return num_ < max_ ? 0 : 2;
		}

		public void Add(int n) {
			num_ += n;
		}
	}
}
