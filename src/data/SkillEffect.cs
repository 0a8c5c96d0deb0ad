// A playing skill effect: runs its sprite set for a number of frames.
using kairo.unity.ui;

namespace data {
	public class SkillEffect {
		int seb_;
		int frames_;
		int frame_;

		public SkillEffect(int seb, int frames) {
			seb_ = seb;
			frames_ = frames;
		}

		public void DrawEffect(Graphics g, int x, int y) {
			main.AppData.GetInstance().resEffect_.DrawSeb(g, x, y, seb_, frame_);
		}

		// Starts the effect from its first frame.
		public void PushScript() {
			frame_ = 0;
		}

		// Advances one frame; true when finished.
		public bool Updata() {
			frame_++;
			return frames_ <= frame_;
		}
	}
}
