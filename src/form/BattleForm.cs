// Battle screen: the state the menus hand to a battle (its flash, the cancel flag and the forces).
using main;
using Vector = java.util.Vector;

namespace form {
	public class BattleForm : form.MyFormBase {
		//	白いフラッシュの残りフレーム (描く側が減らす)
		public static int flash_;
		public bool initCansel_;
		//	[0] 味方, [1] 敵 (game.Fighter の Vector)
		public Vector[] force_ = { new Vector(), new Vector() };

		public BattleForm() : base(AppData.FORMID_BATTLE) { }
	}
}
