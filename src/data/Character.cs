// A resident character; drawn with the body sprite sets.
using kairo.unity.ui;

namespace data {
	public class Character : data.BaseData {
		public void Draw(Graphics g, int x, int y, int seb, int frame) {
			main.AppData.GetInstance().resBody_.DrawSeb(g, x, y, seb, frame);
		}
	}
}
