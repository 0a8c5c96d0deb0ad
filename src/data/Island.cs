// An island: shown/hidden on the world map, home or not, and its invest (development) steps.
using java.io;
using java.util;

namespace data {
	public class Island : data.BaseData {
		public sbyte hide_;
		public sbyte hideSea_;
		public int homeIsland_;
		public int noHuman_;
		public int colosseumFlag_;
		// 0 = the invest is open.
		public int[] investOk_;
		// [invest][step][0] = money cost of the step.
		public int[][][] investEvent_;
		public int[] investEventStep_;
		string baseName_;
		int hideDef_;
		int[] investOkDef_;

		// island.txt: id, name, home, noHuman, colosseum, hide, investOk (4), invest (steps split
		// by ;, invests by |).
		protected override void Read(string[] c) {
			baseName_ = name_;
			homeIsland_ = Int(c[2]);
			noHuman_ = Int(c[3]);
			colosseumFlag_ = Int(c[4]);
			hideDef_ = Int(c[5]);
			investOkDef_ = Ints(c[6]);
			string[] inv = c[7].Trim().Split('|');
			investEvent_ = new int[investOkDef_.Length][][];
			for (int n = 0; n < investEvent_.Length; n++) {
				investEvent_[n] = n < inv.Length ? Rows(inv[n]) : new int[0][];
			}
		}

		public override void NewGame() {
			name_ = baseName_;
			hide_ = (sbyte) hideDef_;
			hideSea_ = (sbyte) hideDef_;
			investOk_ = (int[]) investOkDef_.Clone();
			investEventStep_ = new int[investOk_.Length];
		}

		// The name is saved too: a new game names the home island.
		public override void Save(ByteArrayOutputStream o) {
			Put(o, hide_, hideSea_, name_.Length);
			foreach (char ch in name_) {
				Put(o, ch);
			}
			for (int n = 0; n < investOk_.Length; n++) {
				Put(o, investOk_[n], investEventStep_[n]);
			}
		}

		public override void Load(ByteArrayInputStream i) {
			hide_ = (sbyte) Get(i);
			hideSea_ = (sbyte) Get(i);
			char[] s = new char[Get(i)];
			for (int n = 0; n < s.Length; n++) {
				s[n] = (char) Get(i);
			}
			name_ = new string(s);
			for (int n = 0; n < investOk_.Length; n++) {
				investOk_[n] = Get(i);
				investEventStep_[n] = Get(i);
			}
		}

		// True when an open invest still has a step left.
		public bool CheckInvest() {
			Vector v = GetOpenInvest();
			for (int n = 0; n < v.Size(); n++) {
				if (!IsInvestMax(((int[]) v.ElementAt(n))[0])) {
					return true;
				}
			}
			return false;
		}

		public string GetName() {
			return name_;
		}

		public Vector GetOpenInvest() {
			Vector v = new Vector();
			for (int n = 0; n < investOk_.Length; n++) {
				if (investOk_[n] == 0 && 0 < investEvent_[n].Length) {
					v.AddElement(new int[] { n });
				}
			}
			return v;
		}

		public bool IsInvestMax(int n) {
			return investEvent_[n].Length <= investEventStep_[n];
		}

		// Opens the island for development: the first time it is also shown on the map; each
		// call opens the next closed invest.
		public void StartFrontierEvent(bool isFirst) {
			if (isFirst) {
				hide_ = 1;
				hideSea_ = 1;
			}
			for (int n = 0; n < investOk_.Length; n++) {
				if (investOk_[n] != 0 && 0 < investEvent_[n].Length) {
					investOk_[n] = 0;
					return;
				}
			}
		}
	}
}
