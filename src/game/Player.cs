using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using analytics;
using java.io;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.graph;
using kairo.unity.graphics;
using kairo.unity.io;
using kairo.unity.measure;
using kairo.unity.net;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using kfw.panel;
using native;
using cfg;
using data;
using ext.util;
using form;
using game;
using main;
using market;
using system;
using system.billing;
using system.form;
using panel;
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using Font = kairo.unity.ui.Font;
using Image = kairo.unity.ui.Image;
using Vector = java.util.Vector;

namespace game {
	public class Player {
		public Player() { }
		public static string GetPointName(game.Player.POINT p) { throw new NotImplementedException(); }
		public BattleForm frmBattle_;
		public bool IsCharSearchMap() { throw new NotImplementedException(); }
		public bool IsCharHomeMap() { throw new NotImplementedException(); }
		public SearchCourse searchCourse_;
		public int state_;
		public Survival GetSurvival(int id) { throw new NotImplementedException(); }
		public Map GetHomeMap() { throw new NotImplementedException(); }
		public int GetResearchPoint(game.Player.POINT p) { throw new NotImplementedException(); }
		public void AddResearchPoint(int a, game.Player.POINT p, int v, form.SubForm.GET_COIN_TYPE t) { throw new NotImplementedException(); }
		public int[] GetNextLoopFrame(int seb, int frame) { throw new NotImplementedException(); }
		public int currentMapIndex_;
		public int[] GetCursor() { throw new NotImplementedException(); }
		public Map GetCurrentMap() { throw new NotImplementedException(); }
		public void UpdataMapInfo() { throw new NotImplementedException(); }
		public void SetCursor(int x, int y) { throw new NotImplementedException(); }
		public void SetCursor(int map, int x, int y) { throw new NotImplementedException(); }
		public Map GetSearchMap() { throw new NotImplementedException(); }
		public int searchIslandIndex_;
		public void GoSearchMap(int id) { throw new NotImplementedException(); }
		public Island GetHomeIsland() { throw new NotImplementedException(); }
		public Vector GetForce() { throw new NotImplementedException(); }
		public int heliState_;
		public int heliGoIsland_;
		public Human human_;
		public void AddMoney(int a, long v) { throw new NotImplementedException(); }
		public long GetMoney() { throw new NotImplementedException(); }
		public void GoInvestHeli(WorldChip c, int n) { throw new NotImplementedException(); }
		public Vector enemyBox_;
		public bool CheckEventFlag(int n) { throw new NotImplementedException(); }
		public void GoodBayEnemy(int idx) { throw new NotImplementedException(); }
		public int GetMasterSize() { throw new NotImplementedException(); }
		public void AddMaster(int a, string name, int id, int lv, int personality, int param) { throw new NotImplementedException(); }
		public void EventFlagOn(int n) { throw new NotImplementedException(); }
		public void EventFlagOff(int n) { throw new NotImplementedException(); }
		public bool[] GetEventFlag() { throw new NotImplementedException(); }
		public int shoppingEquipLv_;
		public int shoppingItemLv_;
		public int shoppingChipLv_;
		public void AddMapResident(int n) { throw new NotImplementedException(); }
		public Vector marketHistory_;
		public void AddEnemyBox(Enemy e) { throw new NotImplementedException(); }
		public void AddMapEnemy(Enemy e) { throw new NotImplementedException(); }
		public void RealTimeProcess() { throw new NotImplementedException(); }
		public CoinLogRecord[] EnumerateCoinLog() { throw new NotImplementedException(); }
		public void Save(ByteArrayOutputStream o) { throw new NotImplementedException(); }
		public void Load(ByteArrayInputStream i) { throw new NotImplementedException(); }
		public void LoadFinal() { throw new NotImplementedException(); }
		public FastVector<long[]> coinHistory_;
		public void AddCoinHistory(long time, form.SubForm.GET_COIN_TYPE t, int a, int b, bool c) { throw new NotImplementedException(); }
		public enum POINT { WOOD, GOLD }

	}
}
