// A monster: master row in enemyList_ and, as a copy, a companion with level, equipment and party.
using System;
using java.io;
using java.lang;
using kairo.unity.ui;
using Vector = java.util.Vector;

namespace data {
	public class Enemy : data.BaseData {
		public static bool scaleDraw_;
		public int battleHP_;
		public int battleMP_;
		public int captureArea_;
		public int captureIsland_;
		public int exp_;
		public int Lv_;
		public int personality_;
		public int racialLv_;
		public int workFrame_;
		public int size_;
		public sbyte isCapture_;
		public string explain_;
		// Party id, -1 = none; below 3 = in the battle party.
		public int forceID_;
		// HP, MP and four stats at Lv 1, and their gain per level.
		int[] base_;
		int[] grow_;
		// {level, skillList_ index} learned from that level on.
		int[][] skill_;
		int slotMax_;
		int seb_;
		Vector equip_;

		static string[] paramName_ = { "HP", "MP", "攻撃力", "防御力", "素早さ", "運", "賢さ", "レベル" };
		static string[] paramShort_ = { "HP", "MP", "攻", "防", "速", "運", "賢", "Lv" };
		static string[] personalityName_ = { "まじめ", "やんちゃ", "のんびり", "おくびょう", "きまぐれ" };
		static string[] sizeName_ = { "小さい", "ふつう", "大きい" };
		static Random rand_ = new Random();

		// enemy.txt: id, name, explain, base (6), grow (6), personality, rank, size, slots,
		// skills (lv,skill;...).
		protected override void Read(string[] c) {
			explain_ = c[2];
			base_ = Ints(c[3]);
			grow_ = Ints(c[4]);
			personality_ = Int(c[5]);
			racialLv_ = Int(c[6]);
			size_ = Int(c[7]);
			slotMax_ = Int(c[8]);
			skill_ = Rows(c[9]);
		}

		public override void NewGame() {
			Lv_ = 1;
			exp_ = 0;
			forceID_ = -1;
			captureIsland_ = -1;
			captureArea_ = -1;
			equip_ = new Vector();
			battleHP_ = GetParam(0);
			battleMP_ = GetParam(2);
		}

		// id_ first, so a companion can be read back into a new Enemy().
		public override void Save(ByteArrayOutputStream o) {
			Put(o, id_, Lv_, exp_, personality_, racialLv_, forceID_, battleHP_, battleMP_, captureIsland_, captureArea_, equip_.Size());
			for (int n = 0; n < equip_.Size(); n++) {
				Put(o, ((JInteger) equip_.ElementAt(n)).IntValue());
			}
		}

		public override void Load(ByteArrayInputStream i) {
			id_ = Get(i);
			if (name_ == null) {
				Enemy m = main.AppData.GetInstance().enemyList_[id_];
				name_ = m.name_;
				explain_ = m.explain_;
				base_ = m.base_;
				grow_ = m.grow_;
				skill_ = m.skill_;
				slotMax_ = m.slotMax_;
				size_ = m.size_;
			}
			Lv_ = Get(i);
			exp_ = Get(i);
			personality_ = Get(i);
			racialLv_ = Get(i);
			forceID_ = Get(i);
			battleHP_ = Get(i);
			battleMP_ = Get(i);
			captureIsland_ = Get(i);
			captureArea_ = Get(i);
			equip_ = new Vector();
			for (int n = Get(i); 0 < n; n--) {
				equip_.AddElement(new JInteger(Get(i)));
			}
		}

		// Level cap of the rank: 20 per star, at most 99.
		public bool CheckLimit() {
			return System.Math.Min(99, (racialLv_ + 1) * 20) <= Lv_;
		}

		public void Draw(Graphics g, int x, int y, int a) {
			main.AppData.GetInstance().resEnemy_.DrawSeb(g, x, y, seb_, workFrame_);
		}

		public void Draw(Graphics g, int x, int y, int a, int b, int c) {
			Draw(g, x, y, a);
		}

		// The feature line: the body size.
		public void DrawFeature(Graphics g, int x, int y, int color, int w) {
			g.SetColor(color);
			g.DrawString(sizeName_[size_], x, y);
		}

		public void Frame() {
			workFrame_ = (workFrame_ + 1) % main.AppData.GetInstance().resEnemy_.seb[seb_].GetMaxFrame();
		}

		// equipList_ indices (JInteger) of the equipped items, one per row.
		public Vector GetEquip() {
			return equip_;
		}

		public Equip GetEquip(int slot) {
			return slot < equip_.Size() ? main.AppData.GetInstance().equipList_[((JInteger) equip_.ElementAt(slot)).IntValue()] : null;
		}

		public int GetEquipEmptySlot() {
			int n = slotMax_;
			for (int k = 0; k < equip_.Size(); k++) {
				n -= GetEquip(k).GetSlotNum();
			}
			return n;
		}

		public int GetForceID() {
			return forceID_;
		}

		// Experience needed in total to reach a level.
		public static int GetLvExp(int lv) {
			return lv <= 1 ? 0 : 10 * (lv - 1) * (lv - 1);
		}

		// -1 = total power; 0 = max HP, 2 = max MP, 4/6/8/10 = stats.
		public int GetParam(int i) {
			if (i < 0) {
				int sum = 0;
				for (int k = 0; k < base_.Length; k++) {
					sum += GetParam(k * 2);
				}
				return sum;
			}
			return base_[i / 2] + grow_[i / 2] * (Lv_ - 1);
		}

		public static string GetParamName(int i) {
			return paramName_[i];
		}

		public static string GetParamVeryShortName(int i) {
			return paramShort_[i];
		}

		public string GetPersonalityStr() {
			return personalityName_[personality_];
		}

		// Drawn height of a body size (0..2 = S/M/L).
		public static int GetSizeHeight(int size, bool b) {
			return 24 + size * 12;
		}

		public Vector GetSkillIndex() {
			Vector v = new Vector();
			foreach (int[] r in skill_) {
				if (r[0] <= Lv_) {
					v.AddElement(new int[] { r[1] });
				}
			}
			return v;
		}

		public bool IsDead() {
			return battleHP_ <= 0;
		}

		public bool IsForce() {
			return 0 <= forceID_;
		}

		// Takes off the item in the slot and puts it back in stock.
		public void RemoveEquip(int slot) {
			Equip e = GetEquip(slot);
			if (e != null) {
				e.Add(1);
				equip_.RemoveElementAt(slot);
			}
		}

		public void SetSeb(int seb) {
			if (seb_ != seb) {
				seb_ = seb;
				workFrame_ = 0;
			}
		}

		// 0 = ok, 2 = a second weapon, 3 = not enough free slots (the item in the slot is replaced).
		public int CheckEquip(Equip e, int slot) {
			Equip old = GetEquip(slot);
			for (int k = 0; k < equip_.Size(); k++) {
				if (k != slot && e.weapon_ == 1 && GetEquip(k).weapon_ == 1) {
					return 2;
				}
			}
			return GetEquipEmptySlot() + (old != null ? old.GetSlotNum() : 0) < e.GetSlotNum() ? 3 : 0;
		}

		// Puts e in the slot (or a new row), taking it from stock and returning the old item.
		public void ChangeEquip(Equip e, int slot) {
			Equip old = GetEquip(slot);
			if (old != null) {
				old.Add(1);
				equip_.SetElementAt(new JInteger(e.id_), slot);
			} else {
				equip_.AddElement(new JInteger(e.id_));
			}
			e.Add(-1);
		}

		// A new companion of this kind at level lv, rank up to maxRank, with a random personality.
		public Enemy GetGachaEnemy(int lv, int maxRank) {
			Enemy e = (Enemy) MemberwiseClone();
			e.NewGame();
			e.Lv_ = lv;
			e.exp_ = GetLvExp(lv);
			e.racialLv_ = rand_.Next(System.Math.Min(maxRank, 4) + 1);
			e.personality_ = rand_.Next(personalityName_.Length);
			e.battleHP_ = e.GetParam(0);
			e.battleMP_ = e.GetParam(2);
			return e;
		}
	}
}
