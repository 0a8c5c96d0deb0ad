// A survival tool: found or not, its level (with level-up costs), durability and search effect.
using java.io;
using java.util;
using kairo.unity.ui;

namespace data {
	public class Survival : data.BaseData {
		public sbyte find_;
		public int new_;
		public int newDelete_;
		// 1 = usable, else under repair.
		public int break_;
		public int searchPlace_;
		public string explain_;
		public int life_;
		int findDef_;
		int lifeMax_;
		// [level][i] = {point kind, amount} to go from that level to the next.
		int[][][] lvup_;
		int[] effect_;
		int lv_;

		// survival.txt: id, name, explain, find (0 = held from the start), life (0 = none),
		// searchPlace, lvup (levels split by |, costs kind,amount split by ;), effect per level.
		protected override void Read(string[] c) {
			explain_ = c[2];
			findDef_ = Int(c[3]);
			lifeMax_ = Int(c[4]);
			searchPlace_ = Int(c[5]);
			string[] lv = c[6].Trim().Split('|');
			lvup_ = new int[lv[0] == "-" ? 0 : lv.Length][][];
			for (int n = 0; n < lvup_.Length; n++) {
				lvup_[n] = Rows(lv[n]);
			}
			effect_ = Ints(c[7]);
		}

		public override void NewGame() {
			find_ = (sbyte) findDef_;
			new_ = 0;
			newDelete_ = 1;
			break_ = 1;
			life_ = lifeMax_;
			lv_ = 0;
		}

		public override void Save(ByteArrayOutputStream o) {
			Put(o, find_, new_, break_, life_, lv_);
		}

		public override void Load(ByteArrayInputStream i) {
			find_ = (sbyte) Get(i);
			new_ = Get(i);
			break_ = Get(i);
			life_ = Get(i);
			lv_ = Get(i);
		}

		public void Find() {
			find_ = 0;
			new_ = 0;
		}

		public void DrawIcon(Graphics g, int x, int y) {
			main.AppData.GetInstance().resWindowItem_.DrawSeb(g, x, y, 2, id_);
		}

		public int GetLifeRatio() {
			return IsNotLife() ? 100 : life_ * 100 / lifeMax_;
		}

		public int GetLv() {
			return lv_;
		}

		public Vector GetLvupPoint() {
			if (lvup_.Length <= lv_) {
				return null;
			}
			Vector v = new Vector();
			foreach (int[] r in lvup_[lv_]) {
				v.AddElement(new int[] { r[0], r[1] });
			}
			return v;
		}

		// The tool has levels.
		public bool IsLvup() {
			return 0 < lvup_.Length;
		}

		public bool IsNotLife() {
			return lifeMax_ == 0;
		}

		public void LvUp() {
			if (lv_ < lvup_.Length) {
				lv_++;
			}
		}

		public int GetSearchEffectValue() {
			return effect_.Length == 0 ? 0 : effect_[System.Math.Min(lv_, effect_.Length - 1)];
		}
	}
}
