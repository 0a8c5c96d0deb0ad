// Boot screen: loads the system record and the master data, then goes to the title.
using kairo.unity.ui;
using main;

namespace form {
	public class BootForm : form.MyFormBase {
		public BootForm() : base(AppData.FORMID_BOOT) { }

		public override bool Update() {
			base.Update();
			apdat_.LoadSystem();
			SoundPlayer.GetInstance().SetVolume(0, apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] * 51);
			apdat_.LoadGameData();
			return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
		}
	}
}
