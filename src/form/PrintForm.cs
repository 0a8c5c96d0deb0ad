// Debug print form: the last frame's update and draw times (ms) kept by FormManager.
using main;

namespace form {
	public class PrintForm : form.MyFormBase {
		public static long updateMSec_;
		public static long drawMSec_;

		public PrintForm() : base(AppData.FORMID_PRINT) { }
	}
}
