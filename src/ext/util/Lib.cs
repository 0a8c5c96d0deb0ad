// Small layout helpers shared by the screens.
using cfg;
using Graphics = kairo.unity.ui.Graphics;

namespace ext.util {
	public static class Lib {
		/// <summary>
		/// Top-left of a w x h box placed in the area x,y,areaW,areaH by the Graphics anchor bits
		/// (2 centre, 4 right, 32 vertical centre, 64 bottom; none = top-left).
		/// </summary>
		public static int[] GetAnchorPos(int w, int h, int x, int y, int areaW, int areaH, int anchor) {
			int[] pos = { x, y };
			if ((anchor & 2) != 0) {
				pos[0] += (areaW - w) / 2;
			} else if ((anchor & 4) != 0) {
				pos[0] += areaW - w;
			}
			if ((anchor & 32) != 0) {
				pos[1] += (areaH - h) / 2;
			} else if ((anchor & 64) != 0) {
				pos[1] += areaH - h;
			}
			return pos;
		}

		public static void SetOffsetPos(Graphics g, int x, int y) {
			g.SetOrigin(x, y);
		}

		public static string GetNotesUrl() {
			return MyConfig.URL_NOTES;
		}
	}
}
