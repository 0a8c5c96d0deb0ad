// The course the party is exploring.
using data;

namespace game {
	public class SearchCourse {
		private Course course_;

		public SearchCourse(Course c) {
			course_ = c;
		}

		public Course GetCourse() {
			return course_;
		}
	}
}
