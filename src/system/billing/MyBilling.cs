// The order ids of the purchases already credited, kept in the game save.
using System;
using System.Collections.Generic;
using System.Text;

namespace system.billing {
	public class MyBilling {
		private static MyBilling instance_;

		private List<string> consumed_ = new List<string>();

		public static MyBilling GetInstance() {
			if (instance_ == null) {
				instance_ = new MyBilling();
			}
			return instance_;
		}

		// Marks a paid order as credited; false when it was credited before.
		public bool Consume(string orderID) {
			if (consumed_.Contains(orderID)) {
				return false;
			}
			consumed_.Add(orderID);
			return true;
		}

		public byte[] WriteConsumeInfo() {
			return Encoding.UTF8.GetBytes(string.Join("\n", consumed_));
		}

		public void LoadConsumeInfo(byte[] b) {
			consumed_ = new List<string>();
			if (b != null && b.Length > 0) {
				consumed_.AddRange(Encoding.UTF8.GetString(b).Split('\n'));
			}
		}
	}
}
