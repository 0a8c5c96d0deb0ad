// The game's own settings (kairo.common.cfg.Config holds the framework's).
using kairo.common.cfg;
using kairo.unity.ui;

namespace cfg {
	public static class MyConfig {
		//	サウンドを鳴らす (false なら PlayBgm などはすぐ戻る)
		public static bool SOUND_LOAD_OK = true;
		//	送信先の指定 (Post のクエリに付く)
		public static string URL_NEW_HOST = "host=new";
		//	紹介ページ
		public static string URL_INTRODUCE = Config.URL_SITE + "introduce";
		//	規約ページ
		public static string URL_NOTES = Config.URL_SITE + "notes";

		public static void ShowErrorDialog(string s) {
			if (Config.DEBUG) {
				Dialog dialog = new Dialog(0, "ｴﾗｰ");
				dialog.SetText(s);
				dialog.Show();
			}
		}
	}
}
