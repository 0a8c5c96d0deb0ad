/*
 * Sets up, saves and restores a game session, and also holds sound, drawing, geometry and search
 * helpers used across the game. InitGameData rebuilds the per-game objects, unpacks the world map
 * from the resource store and resets the data tables; LoadGame runs it before refilling those
 * tables from a slot. Saving turns the player, the humans and each table into numbered binary rows
 * of save_, writes the whole property to the system record store and records slot summaries in
 * sysSave_. Sound effects are queued by PlaySe and played in a batch by PlaySeFinal.
 */
using form;
using game;
using java.io;
using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.measure;
using kairo.unity.ui;
using kairo.unity.util;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using data;
using system;

namespace main
{
	public partial class AppData
	{
		/// <summary>
		/// Replaces the form, player, effect and popup buffers with new instances, so anything
		/// still holding the old ones is cut off from the session. The world map comes from a
		/// compressed archive record whose "map.map" entry is handed to WorldMap.UnPack.
		/// </summary>
		public void InitGameData()
		{
			frmGame_ = new GameForm();
			player_ = new Player();
			effect_ = new Vector();
			popupScriptBuffer_ = new Vector();
			popupBuff_ = new Vector();
			eventFormStock_ = new Vector();
			worldMap_ = new WorldMap();
			RecordStore r = RecordStore.OpenRecordStore(RS_RESOURCE);
			byte[] worldMapData = r.ReadRecord(RSRES_WORLD_MAP);
			r.CloseRecordStore();
			JarInflater jarz = null;
			try {
				jarz = new JarInflater(worldMapData);
				string str = JString.New(StreamUtil.Read(jarz.GetInputStream("map.map")));
				worldMap_.UnPack(str);
			} finally {
				if (jarz != null) {
					jarz.Close();
				}
				jarz = null;
			}
			// One empty vector per human category up to HUMAN_END; LoadGame later replaces humans_
			// with as many categories as the save stores.
			apdat_.humans_ = new Vector[HUMAN_END];
			for (int n1 = 0; n1 < apdat_.humans_.Length; n1++) {
				apdat_.humans_[n1] = new Vector();
			}
			BaseData[][] arr = new BaseData[][] {
				chipModel_,
				survivalList_, 
				eventList_,
				researchList_,
				consList_,
				areaList_,
				equipList_, 
				skillList_,
				courseList_,
				islandList_,
				charList_,
				searchEventList_,
				groupList_,
				rebuildList_,
				enemyList_,
				trophyList_,
				installList_,
			};
			for (int n1 = 0; n1 < arr.Length; n1++) {
				for (int n2 = 0; n2 < arr[n1].Length; n2++) {
					// Tables can hold null slots, so those are skipped.
					if (arr[n1][n2] == null) {
						continue;
					}
					arr[n1][n2].NewGame();
				}
			}
		}

		/// <summary>
		/// The save runs on the UI thread. SaveGame_lock keeps two saves from overlapping, and
		/// Lock/Unlock also mark the saving thread as owner. Unlock sits in a finally so an
		/// exception cannot leave the owner set; the async connect thread starts only after a save
		/// completes without throwing.
		/// </summary>
		public void SaveGame(bool auto)
		{
			IApplication.GetCurrentApp().RunOnUiThread(new ThreadStart(()=>{

				lock (SaveGame_lock) {
					Lock();
					try {
						OnSaveGameBegin(auto);
						OnSaveGame(auto);
					} finally {
						Unlock();
					}
				}
				IApplication.GetCurrentApp().StartAsyncConnectThread();

			}),true);
		}

		/**
		 * セーブ前の処理
		 */
		private void OnSaveGameBegin(bool auto)
		{
			// Only autosaves report coins: each log record whose before and after values differ
			// becomes {time, after - before}. Example: before 100, after 130 gives {time, 30};
			// equal values are dropped. An empty array is still sent.
			if (auto) {
				KairoService kairoService = KairoService.GetInstance();
				List<long[]> @list = new List<long[]>();
				CoinLogRecord[] records = player_.EnumerateCoinLog();
				for (int i = 0; i < records.Length; i++)
				{
					CoinLogRecord coinLogRecord = records[i];
					if (coinLogRecord.Before.Get() != coinLogRecord.After.Get())
					{
						long[] coinLog = new long[]
						{
							coinLogRecord.Time.Get(),
							coinLogRecord.After.Get() - coinLogRecord.Before.Get()
						};
						@list.Add(coinLog);
					}
				}
				kairoService.SendCoinLog(@list.ToArray(), true);
			}
		}

		/// <summary>
		/// Spins in 10 ms sleeps while another thread holds the count. The owning thread passes
		/// straight through and raises the count, so nested calls from one thread do not block. An
		/// abort raised during the sleep is swallowed and the wait goes on.
		/// </summary>
		private void Lock()
		{
			JThread currentThread = JThread.CurrentThread();
			while (lockThreadCount_ > 0 && lockThread_ != currentThread) {
				try {
					JThread.Sleep(10);
				} catch (ThreadAbortException) {
				}
			}
			lockThread_ = JThread.CurrentThread();
			lockThreadCount_++;
		}

		/// <summary>
		/// Each Lock needs one Unlock. When the count reaches zero it is clamped and the owner
		/// cleared, which lets waiting threads leave Lock.
		/// </summary>
		private void Unlock()
		{
			lockThreadCount_--;
			if (lockThreadCount_ <= 0)
			{
				lockThreadCount_ = 0;
				lockThread_ = null;
			}
		}

		/// <summary>
		/// Each row is built in a fresh byte stream: 3 is the player, 4 the humans, 1 to 19 the
		/// tables, 20 the install list, 21 billing consume info and 22 service data. LoadGame must
		/// read the same layout. saveLine records how far the save got and is copied to saveLine_
		/// before the exception is rethrown.
		/// </summary>
		private void OnSaveGame(bool auto)
		{
			RecordStore record = null;
			ByteArrayOutputStream @out = null;
			int saveLine = 0;
			try {
				save_.ints[SAVEI_SAVEDATA_VERSION] = defSaveI_[SAVEI_SAVEDATA_VERSION];
				save_.ints[SAVEI_UNITY_VERSION] = 1;

				saveLine = 2;
				@out = new ByteArrayOutputStream();
				player_.Save(@out);
				save_.bins[3] = @out.ToByteArray();

				saveLine = 3;
				@out = new ByteArrayOutputStream();
				// Human layout: the category count, then for each category its element count and
				// its records. Example: categories holding 3 and 0 humans write 2, 3, three
				// records, 0.
				StreamUtil.WriteInt(@out, humans_.Length);
				for (int n1 = 0; n1 < humans_.Length; n1++) {
					Vector vec = humans_[n1];
					StreamUtil.WriteInt(@out, vec.Size());
					for (int n2 = 0; n2 < vec.Size(); n2++) {
						Human obj = (Human) vec.ElementAt(n2);
						obj.Save(@out);
					}
				}
				save_.bins[4] = @out.ToByteArray();

				saveLine = 4;
				// Each pair gives a row number and the table saved in that row. LoadGame repeats
				// this list, and both must stay in step.
				object [][]arr = new object[][] {
					new object [] {new int[]{1}, chipModel_},
					new object [] {new int[]{2}, survivalList_},
					new object [] {new int[]{5}, eventList_},
					new object [] {new int[]{6}, courseList_},
					new object [] {new int[]{7}, searchEventList_},
					new object [] {new int[]{8}, researchList_},
					new object [] {new int[]{9}, consList_},
					new object [] {new int[]{10}, areaList_},
					new object [] {new int[]{11}, equipList_},
					new object [] {new int[]{12}, skillList_},
					new object [] {new int[]{13}, islandList_},
					new object [] {new int[]{14}, charList_},
					new object [] {new int[]{15}, groupList_},
					new object [] {new int[]{16}, rebuildList_},
					new object [] {new int[]{18}, enemyList_},
					new object [] {new int[]{19}, trophyList_},
				};
				for (int n1 = 0; n1 < arr.Length; n1++) {
					@out = new ByteArrayOutputStream();
					int row = ((int []) arr[n1] [0]) [0];
					BaseData[] arr2 = (BaseData[])arr[n1][1];
					// The array length is written even though null slots write nothing. LoadGame
					// skips the same indices, so both sides need nulls in the same places.
					StreamUtil.WriteInt(@out, arr2.Length);
					for (int n2 = 0; n2 < arr2.Length; n2++) {
						if (arr2[n2] == null) {
							continue;
						}
						arr2[n2].Save(@out);
					}
					save_.bins[row] = @out.ToByteArray();
				}

				@out = new ByteArrayOutputStream();
				// Every entry here is saved without a null check, so none may be null.
				StreamUtil.WriteInt(@out, installList_.Length);
				for (int n1 = 0; n1 < installList_.Length; n1++) {
					installList_[n1].Save(@out);
				}
				save_.bins[20] = @out.ToByteArray();

				KairoService kairoService = KairoService.GetInstance();
				save_.bins[22] = kairoService.WriteGame();
				save_.bins[21] = 
					system.billing.MyBilling.GetInstance().WriteConsumeInfo();

				// Capture flags go to sysSave_ rather than to the slot data. A null enemy is
				// written as 1.
				if (enemyList_ != null) {
					@out = new ByteArrayOutputStream();
					StreamUtil.WriteInt(@out, enemyList_.Length);
					for (int n1 = 0; n1 < enemyList_.Length; n1++) {
						if (enemyList_[n1] == null) {
							StreamUtil.WriteByte(@out, (sbyte) 1);
						} else {
							StreamUtil.WriteByte(@out, enemyList_[n1].isCapture_);
						}
					}
					sysSave_.bins[0] = @out.ToByteArray();
				}

				// Summary fields sit at the auto or manual base plus the slot, so each slot has
				// separate date, money and home island name entries. Example: a manual save in
				// slot 2 writes SYSSAVEI_SAVE1_DATE + 2.
				sysSave_.ints[(auto ? SYSSAVEI_AUTO1_DATE : SYSSAVEI_SAVE1_DATE) + currentSaveSlot_] = GetSaveTime();
				sysSave_.strs[(auto ? SYSSAVES_AUTO1_MONEY : SYSSAVES_SAVE1_MONEY) + currentSaveSlot_] = JString.ValueOf(player_.GetMoney());
				sysSave_.strs[(auto ? SYSSAVES_AUTO1_NAME : SYSSAVES_SAVE1_NAME) + currentSaveSlot_] = apdat_.player_.GetHomeIsland().GetName();

				if (kairo.common.cfg.Config.DEBUG) {
					int size = 0;
					for (int n1 = 0; n1 < save_.bins.Length; n1++) {
						size += save_.bins[n1].Length;
					}
					// Prints the kilobytes with two digits of fraction, without zero padding.
					// Example: 2560 bytes gives 2560/1024 = 2 and 512*100/1024 = 50, so "2.50kb";
					// 1034 bytes gives "1.0kb".
					Log.Info("total byte (" + (size/1024)+"." + (size%1024*100/1024) + "kb)");
				}

				saveLine = 6;
				@out = null;
				// The property is turned into bytes before DisposeBin runs, so the rows are
				// already captured.
				byte[][] arrBin = new byte[][] {save_.ToByteArray()};
				save_.DisposeBin();

				record = RecordStore.OpenRecordStore(RS_SYSTEM);
				// The slot record index is RSSYS_AUTO1 or RSSYS_SAVE1 plus the slot. Setting
				// record to null afterwards keeps the finally block from closing it again.
				record.WriteRecord((auto ? RSSYS_AUTO1 : RSSYS_SAVE1) + currentSaveSlot_, arrBin);
				record.CloseRecordStore();
				record = null;

				saveLine = 7;
				SaveSystem();
			} catch (Exception th) {
				saveLine_ = saveLine;
				if (kairo.common.cfg.Config.DEBUG) {
					Log.Info("セーブエラー:" + saveLine);
				}
				throw th;
			} finally {
				// Closes whatever stream or record an exception left open.
				if (@out != null) {
					@out.Close();
				}
				@out = null;
				if (record != null) {
					record.CloseRecordStore();
				}
				record = null;
			}
		}

		public int GetSaveTime()
		{
			// Reads save_.ints 1 to 3 as year, month and seconds.
			return GetSaveTime(save_.ints[1], save_.ints[2], save_.ints[3]);
		}

		/// <summary>
		/// Packs the value as year*1000000 + month*10000 + hour*100 + minutes cut down to tens.
		/// Example: year 3, month 4, hour 1, minute 37 gives 3000000 + 40000 + 100 + 30 = 3040130.
		/// </summary>
		public static int GetSaveTime(int year, int month, int sec)
		{
			int hour = sec / TIME_HOUR;
			int min = (sec - hour * 60 * 60) / 60;
			int time = year * 1000000;
			time += month * 10000;
			time += hour * 100;
			time += (min / 10) * 10;
			return time;
		}

		/// <summary>
		/// Undoes the packing only down to the last field: the third element is hour*100 plus tens
		/// of minutes, not seconds. Example: 3040130 gives {3, 4, 130}.
		/// </summary>
		public int[] SplitSaveTime(int val)
		{
			int year = val / 1000000;
			val %= 1000000;
			int month = val / 10000;
			val %= 10000;
			int sec = val;
			return new int[]{year, month, sec};
		}

		public void LoadGame(int slot, bool auto)
		{
			RecordStore record = null;
			ByteArrayInputStream @in = null;

			// The chosen slot is recorded and SaveSystem is called before any reading, so the
			// choice is stored even if loading then fails.
			currentSaveSlot_ = slot;
			sysSave_.ints[SYSSAVEI_CURRENT_SAVE] = slot;
			SaveSystem();

			try {
				try {
					record = RecordStore.OpenRecordStore(RS_SYSTEM);
					byte[] saveBin = RecordStore.ReadRecord(RS_SYSTEM, (auto ? RSSYS_AUTO1 : RSSYS_SAVE1) + currentSaveSlot_);
					// save_ is replaced by a Property built from the default arrays, then filled
					// from the slot bytes.
					save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
					save_.Load(saveBin);
				} finally {
					if (record != null) {
						record.CloseRecordStore();
					}
					record = null;
				}

				if (kairo.common.cfg.Config.PRINT) {
					Log.Info("LoadGame" + (save_.ints[SAVEI_RESTORE_OLD_LOAD] == 1 ? "[OLD_LOAD]" : "[NORMAL]"));
				}

				// InitGameData has to run first. It recreates player_ and resets the tables
				// through NewGame, and the loads below then overwrite that state.
				InitGameData();

				@in = new ByteArrayInputStream(save_.bins[3]);
				player_.Load(@in);
				@in.Close();
				
				// 人間データ
				@in = new ByteArrayInputStream(save_.bins[4]);
				int rows = StreamUtil.ReadInt(@in);
				// Sized by the category count stored in the save, not by HUMAN_END. rows is reused
				// for the per-category counts.
				humans_ = new Vector[rows];
				for (int n1 = 0; n1 < humans_.Length; n1++) {
					humans_[n1] = new Vector();
					Vector vec = humans_[n1];
					rows = StreamUtil.ReadInt(@in);
					for (int n2 = 0; n2 < rows; n2++) {
						Human r = new Human();
						r.Load(@in);
						vec.AddElement(r);
					}
				}

				object [][]arr = new object[][] {
					new object [] {new int[]{1}, chipModel_},
					new object [] {new int[]{2}, survivalList_},
					new object [] {new int[]{5}, eventList_},
					new object [] {new int[]{6}, courseList_},
					new object [] {new int[]{7}, searchEventList_},
					new object [] {new int[]{8}, researchList_},
					new object [] {new int[]{9}, consList_},
					new object [] {new int[]{10}, areaList_},
					new object [] {new int[]{11}, equipList_},
					new object [] {new int[]{12}, skillList_},
					new object [] {new int[]{13}, islandList_},
					new object [] {new int[]{14}, charList_},
					new object [] {new int[]{15}, groupList_},
					new object [] {new int[]{16}, rebuildList_},
					new object [] {new int[]{18}, enemyList_},
					new object [] {new int[]{19}, trophyList_},
				};
				for (int n1 = 0; n1 < arr.Length; n1++) {
					int row = ((int [])arr[n1][0]) [0];
					BaseData[] arr2;
					if (arr[n1][1] is BaseData[]) {
						arr2 = (BaseData[]) arr[n1][1];
					} else {
						arr2 = (BaseData[]) arr[n1][1];
					}
					@in = new ByteArrayInputStream(save_.bins[row]);
					rows = StreamUtil.ReadInt(@in);
					// Reads only up to the smaller of the stored count and the current length.
					// Example: 10 stored and 8 slots reads indices 0 to 7. If a table has grown,
					// its extra entries keep their NewGame state.
					for (int n2 = 0; n2 < arr2.Length && n2 < rows; n2++) {
						if (arr2[n2] == null) {
							continue;
						}
						arr2[n2].Load(@in);
					}
					@in.Close();
				}

				// Row 20 may be null or empty, in which case the install list keeps its NewGame
				// state.
				if (save_.bins[20] != null && 0 < save_.bins[20].Length) {
					@in = new ByteArrayInputStream(save_.bins[20]);
					rows = StreamUtil.ReadInt(@in);
					for (int n1 = 0; n1 < rows && n1 < installList_.Length; n1++) {
						installList_[n1].Load(@in);
					}
				}

				// KairoService
				KairoService kairoService = KairoService.GetInstance();
				kairoService.LoadGame(save_.bins[22]);

				system.billing.MyBilling.GetInstance().LoadConsumeInfo(
					save_.bins[21]);

				// 最終的な復元を開始する
				for (int n1 = 0; n1 < humans_.Length; n1++) {
					Vector vec = humans_[n1];
					for (int n2 = 0; n2 < vec.Size(); n2++) {
						Human obj = (Human) vec.ElementAt(n2);
						obj.DeserializeFinal();
					}
				}

				player_.LoadFinal();
				
				GetInstance().save_.ints[SAVEI_UNITY_VERSION] = 1;

			} finally {
				if (@in != null) {
					@in.Close();
				}
				@in = null;
				if (record != null) {
					record.CloseRecordStore();
				}
				record = null;
			}

			// Every row becomes an empty array once loaded. OnSaveGame rebuilds all the rows it
			// uses.
			for (int n1= 0; n1 < save_.bins.Length; n1++) {
				save_.bins[n1] = new byte[0];
			}

			// One-time grant: adds the stored gold amount as research points, then clears both
			// values so the grant is not repeated.
			if (save_.ints[SAVEI_RESTORE_OLD_LOAD] == 1) {
				player_.AddResearchPoint(1, Player.POINT.GOLD, save_.ints[SAVEI_RESTORE_OLD_BUY], SubForm.GET_COIN_TYPE.SUPPORT);
				save_.ints[SAVEI_RESTORE_OLD_LOAD] = 0;
				save_.ints[SAVEI_RESTORE_OLD_BUY] = 0;
			}

			// Adds one coin history entry stamped with the last entry's time, or with the clock if
			// the history is empty. The flag is cleared only when the history exists, so a null
			// history leaves the flag set for the next load.
			if (save_.ints[SAVEI_ADDED_INIT_COIN_LOG] == 1) {
				FastVector<long[]> coinHistory = player_.coinHistory_;
				if (coinHistory != null) {
					long time = ClockTime.GetTime();
					if (coinHistory.elementData != null && !coinHistory.IsEmpty()) {
						long[] history = coinHistory.LastElement();
						time = history[0];
					}
					player_.AddCoinHistory(time, SubForm.GET_COIN_TYPE.IN_GAME, 0, 5, false);
					save_.ints[SAVEI_ADDED_INIT_COIN_LOG] = 0;
				}
			}
		}

		public bool Push(FormBase form)
		{
			FormManager inst = FormManager.GetInstance();
			// Pushes the form above whatever form is currently on top.
			return inst.Push(inst.GetCurrentForm(), form);
		}

		/// <summary>
		/// month is zero-based. After the increment, 3 to 5 gives 0, 6 to 8 gives 1 and 9 to 11
		/// gives 2; anything else gives 3. Example: month 11 becomes 12 and gives 3.
		/// </summary>
		public int GetSeason(int month)
		{
			month++;
			if (3 <= month && month <= 5) {
				return 0;
			}
			if (6 <= month && month <= 8) {
				return 1;
			}
			if (9 <= month && month <= 11) {
				return 2;
			}
			return 3;
		}

		/// <summary>
		/// -1 stops every BGM whose state is 2. A track already in state 2 is left alone; otherwise
		/// the tracks in state 2 are stopped before the new one plays.
		/// </summary>
		public void PlayBgm(int bgm)
		{
			if (!cfg.MyConfig.SOUND_LOAD_OK) {
				return;
			}

			if (bgm == -1) {
				for (int n1 = 0; n1 < BGM.Length; n1++) {
					if (resSound_.sound[BGM[n1]].GetState() == 2) {
						resSound_.sound[BGM[n1]].Stop();
					}
				}
				return;
			}

			if (resSound_.sound[bgm].GetState() == 2) {
				return;
			}
			
			for (int n1 = 0; n1 < BGM.Length; n1++) {
				if (resSound_.sound[BGM[n1]].GetState() == 2) {
					resSound_.sound[BGM[n1]].Stop();
				}
			}

			SoundPlayer inst = SoundPlayer.GetInstance();
			inst.Play(resSound_.sound[bgm]);
		}

		public void PlaySe(int se)
		{
			// A nonzero entry marks a request, and later requests get larger numbers. Asking for
			// the same effect again overwrites its number with the newer one.
			playSeTable_[se] = 1 + playSeCount_++;
		}

		/// <summary>
		/// Effects played within the last 150 ms are dropped. The rest are bubble-sorted by request
		/// order, and only the two newest are played. Example: requests A=1, B=2, C=3, all
		/// eligible, give max = 1, so B and C play. The counter and table are reset only when
		/// something was eligible; the dropped entries have already been zeroed one by one.
		/// </summary>
		public void PlaySeFinal()
		{
			if (!cfg.MyConfig.SOUND_LOAD_OK) {
				return ;
			}
			// The scratch index array is allocated once and reused on later calls.
			if (playSeFinal_table == null) {
				playSeFinal_table = new int[playSeTable_.Length];
			}
			int[] list2 = playSeFinal_table;
			int MsStampInterval = 150;
			long currentTimeMillis = JSystem.CurrentTimeMillis();
			int num2 = 0;
			for(int i1 = 0; i1 < this.playSeTable_.Length; i1++)
			{
				if(this.playSeTable_[i1] != 0)
				{
					if(currentTimeMillis - this.playSeTime_[i1] <= MsStampInterval)
					{
						this.playSeTable_[i1] = 0;
					} else {
						list2[num2] = i1;
						num2++;
					}
				}
			}
			if(num2 != 0)
			{
				SoundPlayer inst = SoundPlayer.GetInstance();
				for (int n2 = 0; n2 < num2 - 1; n2++)
				{
					for (int n1 = num2 - 1; n1 > n2; n1--)
					{
						if(this.playSeTable_[list2[n1 - 1]] > this.playSeTable_[list2[n1]])
						{
							ArrayChange(list2, n1 - 1, n1);
						}

					}


				}

				int MaxPlayCount = 2;
				int max = ClampMin(num2-MaxPlayCount,0);
				for (int n1 = max; n1 < num2; n1++) {
					this.playSeTime_[list2[n1]] = currentTimeMillis;
					inst.Play(resSound_.sound[list2[n1]]);
				}
				this.playSeCount_ = 0;
				ArrayInit(this.playSeTable_, 0);
			}
		}

		public void PlayJingle(int jingle)
		{
			if (!cfg.MyConfig.SOUND_LOAD_OK) {
				return;
			}

			// The jingle index is also queued as a sound effect through PlaySe.
			Main.SetJingle(resSound_.sound[jingle], 20);
			PlaySe(jingle);
		}

		public string GetHttpErrorText()
		{
			// Used when Http has no error text of its own.
			string caption = "通信を許可し電波状況\nを確認して下さい";
			if (Http.GetErrorText() != null) {
				caption = Http.GetErrorText();
			}
			return caption;
		}

		public long GetHighScore()
		{
			// lngs 0 to 3 hold the high score, the net high score, the money high score and the
			// money net high score.
			return sysSave_.lngs[0];
		}

		public void SetHighScore(long score)
		{
			sysSave_.lngs[0] = score;
		}

		public long GetNetHighScore()
		{
			return sysSave_.lngs[1];
		}

		public void SetNetHighScore(long score)
		{
			sysSave_.lngs[1] = score;
		}

		public long GetMoneyHighScore()
		{
			return sysSave_.lngs[2];
		}

		public void SetMoneyHighScore(long score)
		{
			sysSave_.lngs[2] = score;
		}

		public long GetMoneyNetHighScore()
		{
			return sysSave_.lngs[3];
		}

		public void SetMoneyNetHighScore(long score)
		{
			sysSave_.lngs[3] = score;
		}

		public void SendSaveData(string text)
		{
			SendSaveData(text, false);
		}

		public void SendSaveData(string text, bool scratchpad)
		{
			SendSaveData(text, scratchpad, null);
		}

		public void SendSaveData(string text, bool scratchpad, Exception th)
		{
			// All overloads end in the (text, type, th) form; scratchpad true becomes type 1.
			SendSaveData(text, scratchpad ? 1 : 0, th);
		}

		public void SendSaveData(string text, int type)
		{
			SendSaveData(text, type, null);
		}

		/// <summary>
		/// Draws the connecting screen, then reads the manual slot record (the SAVE1 base, never
		/// the auto one). It packs the type, text, error text and save bytes into a Property and
		/// posts it. A null text, error or record becomes an empty value.
		/// </summary>
		public void SendSaveData(string text, int type, Exception th)
		{
			string err = th == null ? null : th.ToString();
			sendState_ = SENDSTATE_CONNECTING;
			Draw(err);
			byte[] save = RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SAVE1 + currentSaveSlot_);
			Property data = new Property(null, new int[] {type}, new long[0],
				new string[] {text ?? "", err ?? ""}, new byte[][] {save ?? new byte[0]});
			Post(kairo.common.cfg.Config.URL_SITE + "?type=" + type, "save", "" + currentSaveSlot_,
				"" + ClockTime.GetTime(), data.ToByteArray());
			sendState_ = SENDSTATE_WAIT;
		}

		private void Draw(string err)
		{
			Draw(err, false);
		}

		/// <summary>
		/// Fills the screen. When err is given, it draws two frames, a heading and the wrapped
		/// error text, and moves the status line down from y 106 to 186. The status text is centred
		/// on x 120 by subtracting half its width. While waiting, a pulse of the checked key
		/// switches the state to connecting.
		/// </summary>
		private void Draw(string err, bool copy)
		{
			Canvas canvas = Canvas.GetInstance();
			Graphics g = canvas.BeginPaint();
			Font font = g.GetFont(null);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 64));
			g.FillRect(0f, 0f, SubForm.SCREEN_WIDTH, SubForm.SCREEN_HEIGHT);

			if (err != null) {
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawRect(1f, 1f, 237f, 147f);

				g.DrawRect(1f, 150f, 237f, 88f);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString("【エラー情報】", 120f, 5f, 2);

				TextLayout.Draw(
					g, 
					err, 
					5f, 
					20f, 
					230f, 
					100f, 
					Graphics.GetColorOfRGB(255, 255, 255), 
					2, 
					0);

				if (copy) {
					g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
					g.DrawString("[＊]キーでコピー出来ます", 120f, 133f, 2);
				}
			}
			
			int top = 106;
			if (err != null) {
				top = 186;
			}
			if (this.sendState_ == SENDSTATE_WAIT) {
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				string text = "決定キーを押すと送信を開始します。";
				g.DrawString(text, 120-font.StringWidth(text)/2, top);
				if (canvas.CheckKeyPulse(1048576))
				{
					this.sendState_ = SENDSTATE_CONNECTING;
				}
			}
			else if (this.sendState_ == SENDSTATE_CONNECTING)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				string text = "セーブデータの送信中...";
				g.DrawString(text, 120-font.StringWidth(text)/2, top);
				text = "電源キーを押さないでください。";
				g.DrawString(text, 120-font.StringWidth(text)/2, top+16);
			}
			canvas.EndPaint();
		}

		/// <summary>
		/// url already carries "?type=", so each extra parameter is appended with "&amp;". The date
		/// is wrapped in parentheses.
		/// </summary>
		public static void Post(string url, string file, string index, string date, byte[] data)
		{
			Http.Connect(url+"&file="+file+"&index="+index
				+"&date=("+date+")&"+cfg.MyConfig.URL_NEW_HOST, data, true);
		}

		/// <summary>
		/// Converts both points to top view, takes the corner made from one point's x and the
		/// other's y, and converts it back. side true uses (x2, y1); false uses (x1, y2). The
		/// shared result array is overwritten by the next call.
		/// </summary>
		public int[] GetCrossPoint(int x1, int y1, int x2, int y2, bool side)
		{
			int x1_2 = TransformTopViewX(x1, y1);
			int y1_2 = TransformTopViewY(x1, y1);
			int x2_2 = TransformTopViewX(x2, y2);
			int y2_2 = TransformTopViewY(x2, y2);

			if (side) {
				this.crossPointTmp_[0] = TransformIsometricViewX(x2_2, y1_2);
				this.crossPointTmp_[1] = TransformIsometricViewY(x2_2, y1_2);
				return this.crossPointTmp_;
			}
			this.crossPointTmp_[0] = TransformIsometricViewX(x1_2, y2_2);
			this.crossPointTmp_[1] = TransformIsometricViewY(x1_2, y2_2);
			return this.crossPointTmp_;
		}

		/// <summary>
		/// Fills both corners into one shared array, which is overwritten by the next call.
		/// </summary>
		public int[][] GetCrossPoint(int x1, int y1, int x2, int y2)
		{
			int x1_2 = TransformTopViewX(x1, y1);
			int y1_2 = TransformTopViewY(x1, y1);
			int x2_2 = TransformTopViewX(x2, y2);
			int y2_2 = TransformTopViewY(x2, y2);
			this.crossPoint2Tmp_[0][0] = TransformIsometricViewX(x2_2, y1_2);
			this.crossPoint2Tmp_[0][1] = TransformIsometricViewY(x2_2, y1_2);
			this.crossPoint2Tmp_[1][0] = TransformIsometricViewX(x1_2, y2_2);
			this.crossPoint2Tmp_[1][1] = TransformIsometricViewY(x1_2, y2_2);
			return this.crossPoint2Tmp_;
		}

		public int DateToTime(int year, int month, int day, int time)
		{
			// The third argument of DateToDays counts weeks, so day is passed as weeks.
			return this.DateToDays(year, month, day) * 24 * 60 * 60 + time;
		}

		public int DateToDays(int year, int month, int week)
		{
			// A year is 12 months, a month is 4 weeks and a week is 7 days. Example: 1, 2, 3 gives
			// 336 + 56 + 21 = 413 days.
			return year * 12 * 4 * 7 + month * 4 * 7 + week * 7;
		}

		/// <summary>
		/// Quarter turns: 1 maps (x, y) to (-y, x), 2 to (-x, -y) and 3 to (y, -x). Example: (2, 5)
		/// with 1 gives (-5, 2). Any other dir leaves the shared array as it was.
		/// </summary>
		public int[] RotatePoint(int x, int y, int dir)
		{
			if (dir == 0) {
				this.rotatePoint_tmp[0] = x;
				this.rotatePoint_tmp[1] = y;
			} else {
				if (dir == 1) {
					this.rotatePoint_tmp[0] = -y;
					this.rotatePoint_tmp[1] = x;
				} else {
					if (dir == 2) {
						this.rotatePoint_tmp[0] = -x;
						this.rotatePoint_tmp[1] = -y;
					}
					if (dir == 3) {
						this.rotatePoint_tmp[0] = y;
						this.rotatePoint_tmp[1] = -x;
					}
				}
			}

			return this.rotatePoint_tmp;
		}

		public float[] RotatePoint(float x, float y, int dir)
		{
			if (dir == 0) {
				this.rotatePointF_tmp[0] = x;
				this.rotatePointF_tmp[1] = y;
			} else {
				if (dir == 1) {
					this.rotatePointF_tmp[0] = -y;
					this.rotatePointF_tmp[1] = x;
				} else {
					if (dir == 2) {
						this.rotatePointF_tmp[0] = -x;
						this.rotatePointF_tmp[1] = -y;
					}
					if (dir == 3) {
						this.rotatePointF_tmp[0] = y;
						this.rotatePointF_tmp[1] = -x;
					}
				}
			}
			return this.rotatePointF_tmp;
		}

		/// <summary>
		/// Scales y before the turn, shifts negative coordinates up by fixed offsets, rescales y
		/// and rounds half up. This changes the float helper's shared array in place. Example: (10,
		/// 0) with dir 1 gives (-0, 10), which is not negative; 10*0.474 = 4.74 rounds to 5, so the
		/// result is (0, 5).
		/// </summary>
		public int[] RotateCellPoint(int x, int y, int dir)
		{
			float[] point = RotatePoint(x * 1f, y * 2.107f, dir);
			if (point[0] < 0) {
				point[0] += 59;
			}
			if (point[1] < 0) {
				point[1] += 58.996f;
			}
			point[1] *= 0.474f;
			this.rotateCellPoint_tmp[0] = (int)(point[0]+0.5f);
			this.rotateCellPoint_tmp[1] = (int)(point[1]+0.5f);

			return this.rotateCellPoint_tmp;
		}

		/// <summary>
		/// Walks from the top of the stack down, so a pop does not shift indices still to be
		/// visited. Returns true in every case.
		/// </summary>
		public bool RemoveAllMenuForms()
		{
			FormManager formManager = FormManager.GetInstance();
			int size = formManager.GetFormsNum();
			for (int n1 = size-1; 0 <= n1; n1--) {
				FormBase form = (FormBase) formManager.GetForm(n1);
				if (form.GetId() != FORMID_SUB) {
					continue;
				}
				SubForm subForm = (SubForm) form;
				if (subForm.IsMenu()) {
					formManager.Pop(subForm);
				}
			}
			return true;
		}

		public bool RemoveAllSubForms()
		{
			FormManager formManager = FormManager.GetInstance();
			int size = formManager.GetFormsNum();
			for (int n1 = size-1; 0 <= n1; n1--) {
				FormBase form = (FormBase) formManager.GetForm(n1);
				if (form.GetId() != FORMID_SUB) {
					continue;
				}
				formManager.Pop(form);
			}
			return true;
		}

		public BaseData[] AdjustDataList(BaseData[] list, int id)
		{
			BaseData[] ret = null;
			int index = -1;
			int line = -1;
			try {
				line = 0;
				int n2 = 0;
				for (int n1 = 0; n1 < list.Length; n1++) {
					if (n2 < list[n1].id_) {
						n2 = list[n1].id_;
					}
				}
				n2 += 1;
				ret = null;
				line = 2;
				if (id == 0) {
					ret = new ChipModel[n2];
				}
				if (id == 2) {
					ret = new data.VehicleModel[n2];
				}
				if (id == 3) {
					ret = new data.Character[n2];
				}
				if (id == 4) {
					ret = new data.Survival[n2];
				}
				if (id == 5) {
					ret = new data.Enemy[n2];
				}
				if (id == 6) {
					ret = new data.FixEvent[n2];
				}
				if (id == 7) {
					ret = new data.SearchEvent[n2];
				}
				if (id == 8) {
					ret = new data.Course[n2];
				}
				if (id == 9) {
					ret = new data.Area[n2];
				}
				line = 3;
				for (int n1 = 0; n1 < list.Length; n1++) {
					index = list[n1].id_;
					ret[list[n1].id_] = list[n1];
				}
			} catch (Exception th) {
				Log.Info("err type="+id
					+ " tmplen=" + (ret != null ? "" + ret.Length : "null")
					+ " index=" + index
					+ " line=" + line);
				throw th;
			}
			return ret;
		}

		/// <summary>
		/// Half-open range [start, end) that wraps past midnight when start &gt; end. Example:
		/// start 22, end 5 gives true for 23 and 3 and false for 5. Equal bounds never match.
		/// </summary>
		public static bool CheckTimeZone(int time, int start, int end)
		{
			if (start > end) {
				return start <= time || time < end;
			}
			return start <= time && time < end;
		}

		/// <summary>
		/// Linear search returning the first match. A null array returns -1, even in the overload
		/// that takes none.
		/// </summary>
		public static int Search(int[] array, int key)
		{
			if (array == null) {
				return -1;
			}
			for (int n1 = 0; n1 < array.Length; n1++) {
				if (array[n1] == key) {
					return n1;
				}
			}
			return -1;
		}

		public static int Search(int[] array, int key, int none)
		{
			if (array == null) {
				return -1;
			}
			for (int n1 = 0; n1 < array.Length; n1++) {
				if (array[n1] == key) {
					return n1;
				}
			}
			return none;
		}

		public static int Search(string[] array, string key)
		{
			if (array == null) {
				return -1;
			}
			for (int n1 = 0; n1 < array.Length; n1++) {
				// Matches by reference or by Equals, so a null key finds a null element.
				if (array[n1] == (string) key || (array[n1] != null && array[n1].Equals(key))) {
					return n1;
				}
			}
			return -1;
		}

		public static int Search(string[] array, string key, int none)
		{
			if (array == null) {
				return -1;
			}
			for (int n1 = 0; n1 < array.Length; n1++) {
				if (array[n1] == (string) key || (array[n1] != null && array[n1].Equals(key))) {
					return n1;
				}
			}
			return none;
		}

		public int[] DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, FormBase form, int frame)
		{
			return DrawCommand(g, str, x, y, anchor, active, margin, cursor, form, frame, COLOR_COMMAND_TEXT);
		}

		/// <summary>
		/// Stores the hit area in the shared commandArea_: the margin on each side, one pixel
		/// above, and height + 2. The highlight appears only when the command is active and its
		/// form is on top; gray text keeps its colour. The cursor is animated by frame modulo its
		/// frame count.
		/// </summary>
		public int[] DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, FormBase form, int frame, int selectTextColor)
		{
			Font font = g.GetFont(null);
			int width = font.StringWidth(str);
			int height = font.GetHeight();
			int[] pos = Graphics.GetAnchorPosition(x, y, width, height, anchor);
			int textColor = g.GetColor();
			this.commandArea_[0] = pos[0] - margin;
			this.commandArea_[1] = pos[1] - 1;
			this.commandArea_[2] = width + margin * 2;
			this.commandArea_[3] = height + 2;
			if (active && IsTopForm(form)) {
				g.SetColor(COLOR_COMMAND_BG);
				g.FillRect(pos[0]-margin, pos[1]-1, width+margin*2, height+2);
				if (textColor != Graphics.GetColorOfRGB(128, 128, 128)) {
					textColor = selectTextColor;
				}
			}
			g.SetColor(textColor);
			g.DrawString(str, pos[0], pos[1]);
			if (cursor && IsTopForm(form)) {
				resCom_.DrawSeb(g, pos[0]+width+margin+7, pos[1]+6, RESCOM_SEB_FINGER_L, frame % resCom_.seb[RESCOM_SEB_FINGER_L].GetMaxFrame());
			}
			return this.commandArea_;
		}

		/// <summary>
		/// The text sits in a box w wide. Example: w 100 with anchor bit 2 draws at x + 50. Unlike
		/// the other overload, the highlight does not check the top form.
		/// </summary>
		public int[] DrawCommand(Graphics g, string str, int x, int y, int w, int anchor, bool active, bool cursor, FormBase form, int frame)
		{
			Font font = g.GetFont(null);
			int height = font.GetHeight();
			int x2 = x;
			int y2 = y;
			if ((anchor & 2) != 0) {
				x2 += w / 2;
			}
			else if ((anchor & 4) != 0) {
				x2 += w;
			}
			if ((anchor & 32) != 0) {
				y2 += height / 2;
			}
			else if ((anchor & 64) != 0) {
				y2 += height;
			}
			this.commandArea_[0] = x;
			this.commandArea_[1] = y - 1;
			this.commandArea_[2] = w;
			this.commandArea_[3] = height + 2;
			int textColor = g.GetColor();
			if (active) {
				g.SetColor(COLOR_COMMAND_BG);
				g.FillRect(x, y-1, w, height+2);
				if (textColor != Graphics.GetColorOfRGB(128, 128, 128)) {
					textColor = COLOR_COMMAND_TEXT;
				}
			}
			g.SetColor(textColor);
			g.DrawString(str, x2, y2, anchor);
			return this.commandArea_;
		}

		public int GetMainBGM()
		{
			return 0;
		}

		public static void Gc()
		{
			// Requests a collection, then yields, sleeps 100 ms and yields again; an exception
			// from the sleep is swallowed.
			JSystem.Gc();
			JThread.Yield();
			try {
				JThread.Sleep(100);
			} catch (Exception e) {
			}
			JThread.Yield();
		}

		public static void Sort(int[] list)
		{
			// Passes true for the flag of the two-argument Sort.
			Sort(list, true);
		}
	}
}
