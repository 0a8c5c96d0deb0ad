// The install bonus notice shown after a save; the bonus apps come from an ad service not present here.
using kairo.unity.ui;
using form;
using main;
using Graphics = kairo.unity.ui.Graphics;

namespace system.form {
	/// <summary>
	/// A fixed notice: no list is read, and the constructor's argument is not kept.
	/// </summary>
	public class InstallForm : global::form.MyFormBase {
		public const int FORMID_INSTALL = 9;

		public InstallForm(int n) : base(FORMID_INSTALL) {
		}

		public override bool Init() {
			base.Init();
			canvas_ = Canvas.GetInstance();
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_KETTEI], AppData.softLabels_[AppData.SOFT_MODORU], null, null);
			return true;
		}

		public override bool Update() {
			base.Update();
			// The confirm key or the back label closes it; no other input does anything.
			if (canvas_.CheckKeyPulse(1048576) || apdat_.IsPushSoftLabel(AppData.SOFT_MODORU)) {
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g) {
			g.SetColor(0, 0, 0);
			g.FillRect(0f, 0f, 240f, 280f);
			g.SetColor(255, 255, 255);
			g.DrawString("インストールボーナス", 120f, 5f, 2);
			// The message is fixed text, so the notice always says there are no target apps.
			g.DrawString("対象のアプリはありません", 120f, 130f, 2);
		}
	}
}
