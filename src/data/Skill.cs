// A skill companions learn: MP cost and the effect it plays.
namespace data {
	public class Skill : data.BaseData {
		public int useMP_;
		int seb_;
		int frames_;

		// skill.txt: id, name, useMP, effect seb, effect frames.
		protected override void Read(string[] c) {
			useMP_ = Int(c[2]);
			seb_ = Int(c[3]);
			frames_ = Int(c[4]);
		}

		public SkillEffect GetEffectCopy() {
			return new SkillEffect(seb_, frames_);
		}
	}
}
