// The user key and the sign-in page. The sign-in server is a stand-in: nothing is sent.
using System;
using System.Collections;
using System.Text;
using kairo.unity.io;
using kairo.unity.util;
using main;

namespace system.form {
	public class LoginForm {
		// Store 0 record of the user key (after the save slots).
		private const int RSSYS_USER_KEY = AppData.RSSYS_AUTO2 + 1;

		// Set while a sign-in page is open; no page is opened here.
		public static bool openLoginPage_;

		public LoginForm(int n) {
		}

		public static string GetKey() {
			byte[] data = RecordStore.ReadRecord(AppData.RS_SYSTEM, RSSYS_USER_KEY);
			return data == null ? string.Empty : Encoding.UTF8.GetString(data);
		}

		public static void SetKey() {
			RecordStore r = RecordStore.OpenRecordStore(AppData.RS_SYSTEM);
			try {
				r.WriteRecord(RSSYS_USER_KEY, new byte[][] { Encoding.UTF8.GetBytes(Guid.NewGuid().ToString("N")) });
			} finally {
				r.CloseRecordStore();
			}
		}

		public static bool isOpenLoginPage() {
			return openLoginPage_;
		}

		// Asks the sign-in server for the user object of the key: the stand-in answers nothing.
		public IEnumerator GetUsrObjIdFromSrv(string key) {
			yield return null;
			Log.Info("sign-in server stand-in: nothing sent");
			openLoginPage_ = false;
		}
	}
}
