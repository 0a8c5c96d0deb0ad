// An exploration course; it runs through one area.
namespace data {
	public class Course : data.BaseData {
		public int area_;

		// course.txt: id, name, area.
		protected override void Read(string[] c) {
			area_ = Int(c[2]);
		}

		public Area GetArea() {
			return main.AppData.GetInstance().areaList_[area_];
		}
	}
}
