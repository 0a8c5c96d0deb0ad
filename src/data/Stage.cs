// A battle stage: the image numbers of its four background layers (-1 = none).
namespace data {
	public class Stage {
		public static string[] typeName;
		public int farID_;
		public int groundID_;
		public int leftID_;
		public int nearID_;

		// Row of stage.txt: id, name, far, ground, left, near.
		public Stage(string[] c) {
			farID_ = int.Parse(c[2]);
			groundID_ = int.Parse(c[3]);
			leftID_ = int.Parse(c[4]);
			nearID_ = int.Parse(c[5]);
		}
	}
}
