// A scripted event: shows its story text once (pages split on |, <0>.. replaced by the args).
using java.io;
using kairo.unity.util;

namespace data {
	public class FixEvent : data.BaseData {
		string text_;
		int done_;

		protected override void Read(string[] c) {
			text_ = c.Length > 2 ? c[2].Trim() : "";
		}

		public override void NewGame() {
			done_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, done_);
		}

		public override void Load(ByteArrayInputStream i) {
			done_ = Get(i);
		}

		public void ExeEvent() {
			ExeEvent("");
		}

		public void ExeEvent(string arg) {
			if (done_ != 0 || text_.Length == 0) {
				return;
			}
			done_ = 1;
			form.SubForm f = new form.SubForm(0);
			f.textAry_ = Language.LT(text_, arg).Split('|');
			main.AppData.GetInstance().Push(f);
		}
	}
}
