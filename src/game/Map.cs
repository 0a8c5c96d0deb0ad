// An island map: a grid of 3x3 blocks, the first for the island's own land, then one per area of the island.
using data;
using main;
using Vector = java.util.Vector;

namespace game {
	public class Map {
		private const int BLOCK = 3;	// ブロックの一辺のマス数
		private const int COLS = 3;		// 横に並べるブロック数

		public int id_;
		public Vector menuShop_ = new Vector();			// お店の MapChip
		public Vector researchHousePos_ = new Vector();	// 研究所のマス int[]{ax, ay}
		private Vector chips_ = new Vector();

		public Map(int islandId) {
			AppData apdat = AppData.GetInstance();
			id_ = islandId;
			Vector blocks = new Vector();
			// Entry 0 is null, so the first block becomes island land whose chips have no area.
			blocks.AddElement(null);
			foreach (Area a in apdat.areaList_) {
				if (a != null && a.GetIsLand() == apdat.islandList_[islandId]) {
					blocks.AddElement(a);
				}
			}
			// The offset is the number of block rows, rounded up, times BLOCK * 30 pixels. For
			// example, 4 blocks give (4 + 2) / 3 = 2 rows, which is 180 pixels.
			int ofsX = (blocks.Size() + COLS - 1) / COLS * BLOCK * 30;
			for (int k = 0; k < blocks.Size(); k++) {
				for (int n = 0; n < BLOCK * BLOCK; n++) {
					// Block k sits at column k % 3 and row k / 3, and cell n sits at n % 3 and n /
					// 3 inside it. For example, k = 4 and n = 5 give ax = 5 and ay = 4.
					int ax = k % COLS * BLOCK + n % BLOCK;
					int ay = k / COLS * BLOCK + n / BLOCK;
					chips_.AddElement(new MapChip(ax, ay, apdat.GetIsometricX(ax, ay) + ofsX, apdat.GetIsometricY(ax, ay), (Area) blocks.ElementAt(k)));
				}
			}
			// Each building entry reads {island, ax, ay, type, height}. Entries for other islands
			// or for squares outside this grid are skipped, and the first chip model whose
			// CheckType matches is used.
			foreach (int[] b in apdat.worldMap_.buildings_) {
				MapChip c = GetChip(b[1], b[2]);
				if (b[0] != islandId || c == null) {
					continue;
				}
				foreach (ChipModel m in apdat.chipModel_) {
					if (m != null && m.CheckType(b[3])) {
						c.model_ = m;
						c.height_ = b[4];
						break;
					}
				}
			}
		}

		/// <summary>
		/// This is a linear search that returns null when no chip has these coordinates.
		/// </summary>
		private MapChip GetChip(int ax, int ay) {
			foreach (MapChip c in chips_) {
				if (c.GetAX() == ax && c.GetAY() == ay) {
					return c;
				}
			}
			return null;
		}

		// 最初のブロックの中央（人やカーソルの置き場所）
		public int[] GetStartPos() {
			MapChip c = GetChip(1, 1);
			return new int[] { c.GetDrawX() + 30, c.GetDrawY() + 15 };
		}

		// エリアのブロックの中央のマス
		public MapChip GetAreaParent(Area a, bool b) {
			foreach (MapChip c in chips_) {
				// The centre chip of a block has both coordinates equal to 1 modulo 3. A null area
				// never matches.
				if (c.area_ == a && a != null && c.GetAX() % BLOCK == 1 && c.GetAY() % BLOCK == 1) {
					return c;
				}
			}
			return null;
		}

		public Vector GetAreaChips(MapChip c) {
			// The result is null for land with no area and for areas whose hide_ is 1.
			if (c.area_ == null || c.area_.hide_ == 1) {
				return null;
			}
			Vector ret = new Vector();
			foreach (MapChip chip in chips_) {
				if (chip.area_ == c.area_) {
					ret.AddElement(chip);
				}
			}
			return ret;
		}

		// 見えているマス（エリア外か、発見済みのエリア）の建物からお店と研究所を拾い直す
		public void UpdataInfo() {
			// Both lists are cleared first, so repeated calls rebuild them instead of appending.
			menuShop_.RemoveAllElements();
			researchHousePos_.RemoveAllElements();
			foreach (MapChip c in chips_) {
				ChipModel m = c.GetModel();
				if (m == null || (c.area_ != null && c.area_.hide_ != 1)) {
					continue;
				}
				if (m.CheckType(13)) {
					researchHousePos_.AddElement(new int[] { c.GetAX(), c.GetAY() });
				}
				if (m.CheckType(29) || m.CheckType(30) || m.CheckType(31)) {
					menuShop_.AddElement(c);
				}
			}
		}
	}
}
