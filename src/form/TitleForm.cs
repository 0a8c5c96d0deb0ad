// Title screen: offers continue / new game / delete (SubForm 13) and acts on the choice.
using kairo.unity.io;
using main;
using Graphics = kairo.unity.ui.Graphics;

namespace form {
	public class TitleForm : form.MyFormBase {
		//	開いているタイトルメニュー (null なら次の Update で開き直す)
		private SubForm menu_;

		public TitleForm() : base(AppData.FORMID_TITLE) { }

		/// <summary>
		/// Runs on entry to the title screen: the base setup runs first, the menu field is cleared
		/// so the next Update pushes a fresh menu, and the title BGM starts.
		/// </summary>
		public override bool Init() {
			base.Init();
			menu_ = null;
			apdat_.PlayBgm(AppData.RESSND_BGM_TITLE_MAE);
			return true;
		}

		public override bool Update() {
			base.Update();
			if (menu_ == null) {
				menu_ = new SubForm(13);
				return Push(menu_);
			}
			return true;
		}

		public override bool Resume() {
			base.Resume();
			// The menu is taken and the field cleared before any branch runs. Once a pushed dialog
			// or the new-game form returns, Resume sees a null menu and returns, and the following
			// Update opens the menu again.
			SubForm menu = menu_;
			menu_ = null;
			if (menu == null) {
				return true;
			}
			// Result 0 continues only when slot 0 has a manual save; otherwise a notice is pushed
			// and the title stays.
			if (menu.result_ == 0) {
				if (!HasSave()) {
					return Push(SubForm.MakeDialog("セーブデータがありません"));
				}
				apdat_.LoadGame(0, false);
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			if (menu.result_ == 1) {
				return Push(new SubForm(14));
			}
			// Any result other than 0 or 1 deletes the slot-0 saves at once, with no confirmation
			// in this code.
			DeleteSave();
			return true;
		}

		public override void Draw(Graphics g) {
			base.Draw(g);
			g.SetColor(0, 0, 0);
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			apdat_.resTitle_.DrawSeb(g, 0, 0, AppData.RESTITLE_SEB_BG, 0);
			g.SetColor(255, 255, 255);
			g.DrawString("島の開拓記", view_.GetGameWidth() / 2, 60, 2);
		}

		//	スロット 0 の手動セーブ (長さ 0 の記録はセーブなし)
		private static bool HasSave() {
			byte[] data = RecordStore.ReadRecord(AppData.RS_SYSTEM, AppData.RSSYS_SAVE1);
			// A missing record and a zero-length record both count as no save, which matches the
			// empty records DeleteSave writes.
			return data != null && 0 < data.Length;
		}

		//	スロット 0 の手動・オートセーブを消す
		private void DeleteSave() {
			RecordStore record = RecordStore.OpenRecordStore(AppData.RS_SYSTEM);
			try {
				record.WriteRecord(AppData.RSSYS_SAVE1, new byte[][] { new byte[0] });
				record.WriteRecord(AppData.RSSYS_AUTO1, new byte[][] { new byte[0] });
			} finally {
				record.CloseRecordStore();
			}
			// The slot dates, names and money strings cached in sysSave_ are reset and written
			// with SaveSystem so they agree with the emptied records.
			apdat_.sysSave_.ints[AppData.SYSSAVEI_SAVE1_DATE] = 0;
			apdat_.sysSave_.ints[AppData.SYSSAVEI_AUTO1_DATE] = 0;
			apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_NAME] = "";
			apdat_.sysSave_.strs[AppData.SYSSAVES_SAVE1_MONEY] = "";
			apdat_.sysSave_.strs[AppData.SYSSAVES_AUTO1_NAME] = "";
			apdat_.sysSave_.strs[AppData.SYSSAVES_AUTO1_MONEY] = "";
			apdat_.SaveSystem();
		}
	}
}
