// An island on the world map.
using data;
using main;

namespace game {
	/// <summary>
	/// Holds one island id and map position; GetIsland looks that id up in the shared island list.
	/// </summary>
	public class WorldChip {
		public int islandId_;
		public int x_;
		public int y_;

		public WorldChip(int islandId, int x, int y) {
			islandId_ = islandId;
			x_ = x;
			y_ = y;
		}

		public Island GetIsland() {
			return AppData.GetInstance().islandList_[islandId_];
		}
	}
}
