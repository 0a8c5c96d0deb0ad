// The error report: shows the error and sends it with the save data to the support server on SELECT.
using System;
using kairo.unity.form;
using kairo.unity.ui;
using form;
using main;
using Graphics = kairo.unity.ui.Graphics;

namespace system.form {
	/// <summary>
	/// Shows a caught exception and offers to report it before the app ends.
	/// </summary>
	public class SpForm : global::form.MyFormBase {
		public const int FORMID_SP = 10;

		private Exception e_;

		public SpForm(Exception e) : base(FORMID_SP) {
			e_ = e;
		}

		public override bool Init() {
			base.Init();
			canvas_ = Canvas.GetInstance();
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_KETTEI], AppData.softLabels_[AppData.SOFT_SYURYOU], null, null);
			return true;
		}

		public override bool Update() {
			base.Update();
			if (canvas_.CheckKeyPulse(1048576)) {
				// The saved error text goes with the exception, or an empty string when no system
				// save is loaded; the app is terminated right after this call returns.
				apdat_.SendSaveData(apdat_.sysSave_ != null ? apdat_.sysSave_.strs[AppData.SYSSAVES_ERROR] : "", 2, e_);
				IApplication.GetCurrentApp().Terminate();
			} else if (apdat_.IsPushSoftLabel(AppData.SOFT_SYURYOU)) {
				// The quit label ends the app without sending anything; this form never pops, so
				// it can only be left by terminating.
				IApplication.GetCurrentApp().Terminate();
			}
			return true;
		}

		public override void Draw(Graphics g) {
			g.SetColor(0, 0, 0);
			g.FillRect(0f, 0f, 240f, 280f);
			g.SetColor(255, 255, 255);
			g.DrawString("エラー情報の送信", 120f, 5f, 2);
			g.DrawString(e_.Message, 120f, 100f, 2);
			g.DrawString("決定キーで送信します", 120f, 200f, 2);
		}
	}
}
