// The project's form base: the form id, the shared AppData and the text lookup.
using kairo.unity.util;
using main;

namespace form {
	public class MyFormBase : kairo.unity.form.FormBase {
		public AppData apdat_;

		public MyFormBase(int id) {
			id_ = id;
			apdat_ = AppData.GetInstance();
		}

		public static string LT(string text) {
			return Language.LT(text, "");
		}

		public static string LT(string text, string args) {
			return Language.LT(text, args);
		}
	}
}
