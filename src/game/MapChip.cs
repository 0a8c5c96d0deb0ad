// One square of an island map: its place, its area and the building standing on it.
using data;

namespace game {
	public class MapChip {
		public Area area_;			// null = どのエリアにも属さない島の土地
		public ChipModel model_;	// null = 建物なし
		public int height_;
		private int ax_;
		private int ay_;
		private int drawX_;
		private int drawY_;

		public MapChip(int ax, int ay, int drawX, int drawY, Area area) {
			ax_ = ax;
			ay_ = ay;
			drawX_ = drawX;
			drawY_ = drawY;
			area_ = area;
		}

		public int GetDrawX() {
			return drawX_;
		}

		public int GetDrawY() {
			return drawY_;
		}

		public int GetDrawHeightY() {
			return drawY_ - height_;
		}

		public int GetHeight() {
			return height_;
		}

		public int GetAX() {
			return ax_;
		}

		public int GetAY() {
			return ay_;
		}

		public ChipModel GetModel() {
			return model_;
		}
	}
}
