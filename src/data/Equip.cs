// Equipment: the player's stock, slots it takes, weapon or not, its combine recipe and strengthening.
using java.io;
using kairo.unity.ui;

namespace data {
	public class Equip : data.BaseData {
		public int new_;
		public int newDelete_;
		public int find_;
		public int compOk_;
		public int compResult_;
		public int strengthen_;
		// Materials: {0, equipList_ index, count} or {1, wood amount}.
		public int[][] compItem_;
		public int weapon_;
		string explain_;
		int slot_;
		int cost_;
		int num_;

		// equip.txt: id, name, explain, slot, weapon, comp, compResult, strengthenCost.
		protected override void Read(string[] c) {
			explain_ = c[2];
			slot_ = Int(c[3]);
			weapon_ = Int(c[4]);
			compItem_ = Rows(c[5]);
			compResult_ = Int(c[6]);
			cost_ = Int(c[7]);
		}

		public override void NewGame() {
			num_ = 0;
			new_ = 0;
			newDelete_ = 1;
			find_ = 1;
			compOk_ = 1;
			strengthen_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, num_, new_, find_, compOk_, strengthen_);
		}

		public override void Load(ByteArrayInputStream i) {
			num_ = Get(i);
			new_ = Get(i);
			find_ = Get(i);
			compOk_ = Get(i);
			strengthen_ = Get(i);
		}

		// Has a recipe and the player holds its materials.
		public bool CheckComp() {
			main.AppData ap = main.AppData.GetInstance();
			foreach (int[] r in compItem_) {
				if (r[0] == 0 ? ap.equipList_[r[1]].GetNum() < r[2] : ap.player_.GetResearchPoint(game.Player.POINT.WOOD) < r[1]) {
					return false;
				}
			}
			return 0 < compItem_.Length;
		}

		public void DrawIcon(Graphics g, int x, int y) {
			main.AppData.GetInstance().resWindowItem_.DrawSeb(g, x, y, 0, id_);
		}

		public string GetExplain() {
			return explain_;
		}

		public int GetNum() {
			return num_;
		}

		public int GetSlotNum() {
			return slot_;
		}

		// The first one obtained makes the item found and new.
		public void Add(int n) {
			num_ += n;
			if (0 < n && find_ != 0) {
				find_ = 0;
				new_ = 0;
			}
		}

		// GOLD cost of the next strengthening.
		public int GetStrengthenCost() {
			return cost_ * (strengthen_ + 1);
		}
	}
}
