// An area of an island: uncovered by exploring, gains levels, raises its objects when found.
using java.io;
using kairo.unity.ui;

namespace data {
	public class Area : data.BaseData {
		public sbyte hide_;
		public int lv_;
		public int exp_;
		public int drawObject_;
		public int forceBreak_;
		public int searchEnd_;
		public int break_;
		public int island_;
		// One row per object raised after uncovering: {chip seb, x offset of the appear effect}.
		public int[][] eventObj_;

		// area.txt: id, name, island, break, eventObj.
		protected override void Read(string[] c) {
			island_ = Int(c[2]);
			break_ = Int(c[3]);
			eventObj_ = Rows(c[4]);
		}

		public override void NewGame() {
			hide_ = 0;
			lv_ = 1;
			exp_ = 0;
			drawObject_ = 1;
			forceBreak_ = 1;
			searchEnd_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, hide_, lv_, exp_, drawObject_, forceBreak_, searchEnd_);
		}

		public override void Load(ByteArrayInputStream i) {
			hide_ = (sbyte) Get(i);
			lv_ = Get(i);
			exp_ = Get(i);
			drawObject_ = Get(i);
			forceBreak_ = Get(i);
			searchEnd_ = Get(i);
		}

		// Adds exploring experience; true when the area gains a level (lv_ * 10 per level, up to 99).
		public bool AddExp(int e) {
			if (99 <= lv_) {
				return false;
			}
			exp_ += e;
			if (exp_ < lv_ * 10) {
				return false;
			}
			exp_ -= lv_ * 10;
			lv_++;
			return true;
		}

		public void DrawObject(Graphics g, int n, int x, int y, int frame) {
			main.AppData.GetInstance().resChip_.DrawSeb(g, x, y, eventObj_[n][0], frame);
		}

		public Island GetIsLand() {
			return main.AppData.GetInstance().islandList_[island_];
		}
	}
}
