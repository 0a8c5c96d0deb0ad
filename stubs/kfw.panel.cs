// Stand-in for the framework's on-screen text input panel: there is no input here, so it accepts its default text.
using kairo.unity.ui;

namespace kfw.panel {
	public class MainPanel {
		private string text_;
		public MainPanel() { }
		public MainPanel(string label, string defaultText, int maxLength, int a, object b) { text_ = defaultText; }
		public string GetText() { return text_; }
		public virtual void Show(Canvas canvas, OnFinishMethod m) {
			if (m != null) {
				m();
			}
		}
	}
}
