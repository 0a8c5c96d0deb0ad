// The player's state: points, money, event flags, companions, maps, the game clock and the medal history.
using System;
using java.io;
using kairo.unity.io;
using kairo.unity.measure;
using kairo.unity.util;
using data;
using form;
using main;
using system;
using Vector = java.util.Vector;

namespace game {
	public class Player {
		/// <summary>
		/// The values index point_ and POINT_NAME, so the enum order must match the name table.
		/// </summary>
		public enum POINT { FOOD = 0, WOOD = 1, ORE = 2, GOLD = 3 }

		private static readonly string[] POINT_NAME = { "食料", "木材", "鉱物", "メダル" };
		private const int EVENT_FLAG_NUM = 256;
		private const int HELI_FRAME = 100;		// ヘリの片道のフレーム数

		public BattleForm frmBattle_;
		public SearchCourse searchCourse_;
		public int state_;
		public int currentMapIndex_;
		public int searchIslandIndex_;
		public int heliState_;
		public int heliGoIsland_;
		public Human human_;
		public Vector enemyBox_;
		public int shoppingEquipLv_;
		public int shoppingItemLv_;
		public int shoppingChipLv_;
		public Vector marketHistory_;
		public FastVector<long[]> coinHistory_;

		private int[] point_ = new int[4];
		private long money_;
		private bool[] eventFlag_ = new bool[EVENT_FLAG_NUM];
		private Vector master_ = new Vector();		// object[]{a, name, id, lv, personality, param}
		private Map homeMap_;
		private Map searchMap_;
		/// <summary>
		/// There is one cursor per map index, 0 for home and 1 for search. GetCursor indexes by
		/// currentMapIndex_, so that index must be 0 or 1.
		/// </summary>
		private int[][] cursor_ = { new int[2], new int[2] };
		private int heliInvest_;
		private int heliFrame_;
		private Vector coinLog_ = new Vector();		// まだ送っていないメダルの増減

		public Player() {
			enemyBox_ = new Vector();
			marketHistory_ = new Vector();
			coinHistory_ = new FastVector<long[]>();
			human_ = new Human();
			// The constructor reads AppData's island list, which must already hold a home island.
			searchIslandIndex_ = GetHomeIsland().id_;
		}

		private static AppData Apdat() {
			return AppData.GetInstance();
		}

		public static string GetPointName(POINT p) {
			return POINT_NAME[(int) p];
		}

		//----------------------------------------
		//	ポイント・お金
		//----------------------------------------
		public int GetResearchPoint(POINT p) {
			return point_[(int) p];
		}

		public void AddResearchPoint(int a, POINT p, int v, SubForm.GET_COIN_TYPE t) {
			int before = point_[(int) p];
			// Points are clamped at zero, so 5 plus -8 gives 0. A medal change records the old
			// value and the clamped new value in both the history and the pending log.
			point_[(int) p] = Math.Max(0, before + v);
			if (p == POINT.GOLD) {
				AddCoinHistory(ClockTime.GetTime(), t, before, point_[(int) p], true);
			}
		}

		public long GetMoney() {
			return money_;
		}

		public void AddMoney(int a, long v) {
			money_ += v;
		}

		// 行: {時刻, 種別, 前, 後}。log が true ならコインログにも残す
		public void AddCoinHistory(long time, SubForm.GET_COIN_TYPE t, int before, int after, bool log) {
			coinHistory_.Add(new long[] { time, (long) t, before, after });
			if (log) {
				coinLog_.AddElement(new CoinLogRecord(before, after, time));
			}
		}

		public CoinLogRecord[] EnumerateCoinLog() {
			// The pending records are handed out and then cleared, so each one is returned once
			// and an immediate second call gets an empty array.
			CoinLogRecord[] ret = new CoinLogRecord[coinLog_.Size()];
			for (int i = 0; i < ret.Length; i++) {
				ret[i] = (CoinLogRecord) coinLog_.ElementAt(i);
			}
			coinLog_.RemoveAllElements();
			return ret;
		}

		//----------------------------------------
		//	イベントフラグ
		//----------------------------------------
		public bool CheckEventFlag(int n) {
			// The index must be in the range 0 to 255.
			return eventFlag_[n];
		}

		public void EventFlagOn(int n) {
			eventFlag_[n] = true;
		}

		public void EventFlagOff(int n) {
			eventFlag_[n] = false;
		}

		public bool[] GetEventFlag() {
			return eventFlag_;
		}

		//----------------------------------------
		//	仲間・師匠・住民
		//----------------------------------------
		public void AddEnemyBox(Enemy e) {
			enemyBox_.AddElement(e);
		}

		// 仲間を島に住ませる
		public void AddMapEnemy(Enemy e) {
			Human h = NewMapHuman();
			h.enemyModel_ = e;
			// Companions go into humans_[2] and residents into humans_[1]. Both start at the home
			// map's start position, and GetHomeMap builds that map on first use.
			Apdat().humans_[2].AddElement(h);
		}

		public void AddMapResident(int n) {
			Human h = NewMapHuman();
			h.charId_ = n;
			Apdat().humans_[1].AddElement(h);
		}

		private Human NewMapHuman() {
			Human h = new Human();
			int[] c = GetHomeMap().GetStartPos();
			h.x_ = c[0];
			h.y_ = c[1];
			return h;
		}

		public void GoodBayEnemy(int idx) {
			// The companion is removed, then every map human tied to that same Enemy. The loop
			// runs backwards so that removals do not shift entries not yet checked.
			Enemy e = (Enemy) enemyBox_.ElementAt(idx);
			enemyBox_.RemoveElementAt(idx);
			Vector humans = Apdat().humans_[2];
			for (int i = humans.Size() - 1; 0 <= i; i--) {
				if (((Human) humans.ElementAt(i)).enemyModel_ == e) {
					humans.RemoveElementAt(i);
				}
			}
		}

		public Vector GetForce() {
			Vector ret = new Vector();
			for (int i = 0; i < enemyBox_.Size(); i++) {
				Enemy e = (Enemy) enemyBox_.ElementAt(i);
				if (e.IsForce()) {
					ret.AddElement(e);
				}
			}
			return ret;
		}

		public int GetMasterSize() {
			return master_.Size();
		}

		public void AddMaster(int a, string name, int id, int lv, int personality, int param) {
			master_.AddElement(new object[] { a, name, id, lv, personality, param });
		}

		//----------------------------------------
		//	島・マップ
		//----------------------------------------
		public Island GetHomeIsland() {
			Island[] list = Apdat().islandList_;
			for (int i = 0; i < list.Length; i++) {
				// The first non-null island with homeIsland_ == 0 is used; null is returned if
				// there is none.
				if (list[i] != null && list[i].homeIsland_ == 0) {
					return list[i];
				}
			}
			return null;
		}

		public Survival GetSurvival(int id) {
			Survival[] list = Apdat().survivalList_;
			// The result is null for an id past the list, an empty slot, or a find_ other than 0.
			if (id < list.Length && list[id] != null && list[id].find_ == 0) {
				return list[id];
			}
			return null;
		}

		public Map GetHomeMap() {
			// The home map is built lazily. Only on that first build is its info gathered and the
			// home cursor reset to the start position.
			if (homeMap_ == null) {
				homeMap_ = new Map(GetHomeIsland().id_);
				homeMap_.UpdataInfo();
				cursor_[0] = homeMap_.GetStartPos();
			}
			return homeMap_;
		}

		public Map GetSearchMap() {
			return searchMap_;
		}

		public Map GetCurrentMap() {
			// Index 1 gives the search map, which stays null until GoSearchMap or a load with a
			// saved search map.
			return currentMapIndex_ == 1 ? searchMap_ : GetHomeMap();
		}

		// 一行（human_）がいるマップ: 出発した後は探索マップ
		public bool IsCharHomeMap() {
			return searchMap_ == null;
		}

		public bool IsCharSearchMap() {
			return searchMap_ != null;
		}

		/// <summary>
		/// Each call builds a fresh map, puts the search cursor at its start and moves human_
		/// there.
		/// </summary>
		public void GoSearchMap(int id) {
			searchIslandIndex_ = id;
			searchMap_ = new Map(id);
			searchMap_.UpdataInfo();
			cursor_[1] = searchMap_.GetStartPos();
			human_.x_ = cursor_[1][0];
			human_.y_ = cursor_[1][1];
		}

		public void UpdataMapInfo() {
			GetHomeMap().UpdataInfo();
			if (searchMap_ != null) {
				searchMap_.UpdataInfo();
			}
		}

		public int[] GetCursor() {
			return cursor_[currentMapIndex_];
		}

		public void SetCursor(int x, int y) {
			SetCursor(currentMapIndex_, x, y);
		}

		public void SetCursor(int map, int x, int y) {
			cursor_[map][0] = x;
			cursor_[map][1] = y;
		}

		// ヘリで島へ投資に向かう。着いたら投資が一段進み、同じ時間をかけて戻る
		public void GoInvestHeli(WorldChip c, int n) {
			// heliState_ 1 is the outbound trip, 2 the return and 0 idle. RealTimeProcess advances
			// it.
			heliState_ = 1;
			heliGoIsland_ = c.GetIsland().id_;
			heliInvest_ = n;
			heliFrame_ = 0;
		}

		//----------------------------------------
		//	時間
		//----------------------------------------
		public int[] GetNextLoopFrame(int seb, int frame) {
			// The result is {next, 1}, or {0, 0} once next reaches the max frame. With 4 frames,
			// frame 3 gives {0, 0}.
			int next = frame + 1;
			if (Apdat().resCom_.seb[seb].GetMaxFrame() <= next) {
				return new int[] { 0, 0 };
			}
			return new int[] { next, 1 };
		}

		// 1フレームごとに時計を FRAME_TIME 秒進める（1日で月、12か月で年が替わる）
		public void RealTimeProcess() {
			Property save = Apdat().save_;
			save.ints[AppData.SAVEI_SEC] += AppData.FRAME_TIME;
			// At most one wrap happens per call. The remainder of SAVEI_SEC is kept, and the month
			// runs 0 to 11 before the year advances.
			if (AppData.TIME_WEEK <= save.ints[AppData.SAVEI_SEC]) {
				save.ints[AppData.SAVEI_SEC] -= AppData.TIME_WEEK;
				save.ints[AppData.SAVEI_MONTH]++;
				if (12 <= save.ints[AppData.SAVEI_MONTH]) {
					save.ints[AppData.SAVEI_MONTH] = 0;
					save.ints[AppData.SAVEI_YEAR]++;
				}
			}
			if (heliState_ != 0) {
				heliFrame_++;
				// After HELI_FRAME frames the outbound trip ends: the invest step advances unless
				// it is at max, and the return takes another HELI_FRAME frames before the state
				// goes back to 0.
				if (HELI_FRAME <= heliFrame_) {
					heliFrame_ = 0;
					if (heliState_ == 1) {
						Island island = Apdat().islandList_[heliGoIsland_];
						if (!island.IsInvestMax(heliInvest_)) {
							island.investEventStep_[heliInvest_]++;
						}
						heliState_ = 2;
					} else {
						heliState_ = 0;
					}
				}
			}
		}

		//----------------------------------------
		//	セーブ・ロード
		//----------------------------------------
		public void Save(ByteArrayOutputStream o) {
			// Load reads these fields in exactly this order, so any change here must be made there
			// too.
			for (int i = 0; i < point_.Length; i++) {
				StreamUtil.WriteInt(o, point_[i]);
			}
			WriteLong(o, money_);
			for (int i = 0; i < eventFlag_.Length; i++) {
				StreamUtil.WriteInt(o, eventFlag_[i] ? 1 : 0);
			}
			StreamUtil.WriteInt(o, enemyBox_.Size());
			for (int i = 0; i < enemyBox_.Size(); i++) {
				((Enemy) enemyBox_.ElementAt(i)).Save(o);
			}
			StreamUtil.WriteInt(o, master_.Size());
			for (int i = 0; i < master_.Size(); i++) {
				object[] m = (object[]) master_.ElementAt(i);
				// Each master entry is written as a, then the name, then id, lv, personality and
				// param as ints.
				StreamUtil.WriteInt(o, (int) m[0]);
				WriteString(o, (string) m[1]);
				for (int j = 2; j < m.Length; j++) {
					StreamUtil.WriteInt(o, (int) m[j]);
				}
			}
			// -1 marks no search map and no course; Load turns negative values back into null.
			int[] ints = {
				currentMapIndex_, searchIslandIndex_, searchMap_ == null ? -1 : searchMap_.id_,
				cursor_[0][0], cursor_[0][1], cursor_[1][0], cursor_[1][1],
				state_, searchCourse_ == null ? -1 : searchCourse_.GetCourse().id_,
				heliState_, heliGoIsland_, heliInvest_, heliFrame_,
				shoppingEquipLv_, shoppingItemLv_, shoppingChipLv_,
			};
			for (int i = 0; i < ints.Length; i++) {
				StreamUtil.WriteInt(o, ints[i]);
			}
			human_.Save(o);
			// Each row is written with its own length, so Load can rebuild rows of any size.
			StreamUtil.WriteInt(o, coinHistory_.elementCount);
			for (int i = 0; i < coinHistory_.elementCount; i++) {
				long[] row = coinHistory_.elementData[i];
				StreamUtil.WriteInt(o, row.Length);
				for (int j = 0; j < row.Length; j++) {
					WriteLong(o, row[j]);
				}
			}
		}

		public void Load(ByteArrayInputStream i) {
			AppData apdat = Apdat();
			for (int n = 0; n < point_.Length; n++) {
				point_[n] = StreamUtil.ReadInt(i);
			}
			money_ = ReadLong(i);
			for (int n = 0; n < eventFlag_.Length; n++) {
				eventFlag_[n] = StreamUtil.ReadInt(i) != 0;
			}
			enemyBox_ = new Vector();
			int rows = StreamUtil.ReadInt(i);
			for (int n = 0; n < rows; n++) {
				Enemy e = new Enemy();
				e.Load(i);
				enemyBox_.AddElement(e);
			}
			master_ = new Vector();
			rows = StreamUtil.ReadInt(i);
			for (int n = 0; n < rows; n++) {
				int a = StreamUtil.ReadInt(i);
				string name = ReadString(i);
				// C# evaluates arguments left to right, so the four reads fill id, lv, personality
				// and param in stream order.
				master_.AddElement(new object[] { a, name, StreamUtil.ReadInt(i), StreamUtil.ReadInt(i), StreamUtil.ReadInt(i), StreamUtil.ReadInt(i) });
			}
			currentMapIndex_ = StreamUtil.ReadInt(i);
			searchIslandIndex_ = StreamUtil.ReadInt(i);
			int searchMapId = StreamUtil.ReadInt(i);
			// The search map is rebuilt from its id without its info. homeMap_ is cleared so it is
			// rebuilt on the next access, and LoadFinal gathers the info for both maps.
			searchMap_ = searchMapId < 0 ? null : new Map(searchMapId);
			homeMap_ = null;
			for (int n = 0; n < 4; n++) {
				// n from 0 to 3 fills cursor_[0][0], [0][1], [1][0] and [1][1], matching the save
				// order.
				cursor_[n / 2][n % 2] = StreamUtil.ReadInt(i);
			}
			state_ = StreamUtil.ReadInt(i);
			int course = StreamUtil.ReadInt(i);
			searchCourse_ = course < 0 ? null : new SearchCourse(apdat.courseList_[course]);
			heliState_ = StreamUtil.ReadInt(i);
			heliGoIsland_ = StreamUtil.ReadInt(i);
			heliInvest_ = StreamUtil.ReadInt(i);
			heliFrame_ = StreamUtil.ReadInt(i);
			shoppingEquipLv_ = StreamUtil.ReadInt(i);
			shoppingItemLv_ = StreamUtil.ReadInt(i);
			shoppingChipLv_ = StreamUtil.ReadInt(i);
			// The companion link of human_ is resolved later, in LoadFinal, once enemyBox_ is
			// filled.
			human_ = new Human();
			human_.Load(i);
			coinHistory_ = new FastVector<long[]>();
			rows = StreamUtil.ReadInt(i);
			for (int n = 0; n < rows; n++) {
				long[] row = new long[StreamUtil.ReadInt(i)];
				for (int j = 0; j < row.Length; j++) {
					row[j] = ReadLong(i);
				}
				coinHistory_.Add(row);
			}
		}

		// マップの情報はエリアなどのデータが読み込まれてから作り直す
		public void LoadFinal() {
			// UpdataMapInfo rebuilds the home map through GetHomeMap, which resets cursor_[0]. The
			// loaded home cursor is therefore kept and put back afterwards.
			int[] home = cursor_[0];
			UpdataMapInfo();
			cursor_[0] = home;
			human_.DeserializeFinal();
		}

		private static void WriteLong(ByteArrayOutputStream o, long v) {
			// The high 32 bits are written first, then the low 32 bits.
			StreamUtil.WriteInt(o, (int) (v >> 32));
			StreamUtil.WriteInt(o, (int) v);
		}

		private static long ReadLong(ByteArrayInputStream i) {
			long hi = StreamUtil.ReadInt(i);
			// The low half is cast to uint so it is not sign-extended. For example, hi 1 and low
			// -1 give 0x1FFFFFFFF, not -1.
			return (hi << 32) | (uint) StreamUtil.ReadInt(i);
		}

		private static void WriteString(ByteArrayOutputStream o, string s) {
			// A string is written as its length, then one int per UTF-16 char.
			StreamUtil.WriteInt(o, s.Length);
			for (int i = 0; i < s.Length; i++) {
				StreamUtil.WriteInt(o, s[i]);
			}
		}

		private static string ReadString(ByteArrayInputStream i) {
			char[] c = new char[StreamUtil.ReadInt(i)];
			for (int n = 0; n < c.Length; n++) {
				c[n] = (char) StreamUtil.ReadInt(i);
			}
			return new string(c);
		}
	}
}
