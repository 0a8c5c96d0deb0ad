// The world map: the islands' places and the buildings on the island maps, read from map.map.
using data;
using main;
using Vector = java.util.Vector;

namespace game {
	public class WorldMap {
		public WorldChip homeIslandChip_;
		public Vector chips_ = new Vector();		// WorldChip
		public Vector buildings_ = new Vector();	// int[]{島id, ax, ay, チップ種別, 高さ}

		public WorldMap() { }

		// タブ区切りの行: "I 島id x y" が島、"B 島id ax ay 種別 高さ" が建物。# から後はコメント
		public void UnPack(string s) {
			Island[] islands = AppData.GetInstance().islandList_;
			foreach (string line in s.Split('\n')) {
				string[] f = line.Split('#')[0].Trim().Split('\t');
				if (f[0] == "I") {
					WorldChip c = new WorldChip(int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]));
					chips_.AddElement(c);
					if (c.islandId_ < islands.Length && islands[c.islandId_] != null && islands[c.islandId_].homeIsland_ == 0) {
						homeIslandChip_ = c;
					}
				} else if (f[0] == "B") {
					int[] b = new int[5];
					for (int i = 0; i < b.Length; i++) {
						b[i] = int.Parse(f[i + 1]);
					}
					buildings_.AddElement(b);
				}
			}
		}
	}
}
