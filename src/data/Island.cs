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

namespace data {
	public class Island : data.BaseData {
		public sbyte hide_;
		public sbyte hideSea_;
		public int homeIsland_;
		public int noHuman_;
		public int colosseumFlag_;
		public int[] investOk_;
		public int[][][] investEnvent_;
		public int[] investEnventStep_;
		public bool CheckInvest() { throw new NotImplementedException(); }
		public string GetName() { throw new NotImplementedException(); }
		public Vector GetOpenInvest() { throw new NotImplementedException(); }
		public bool IsInvestMax(int n) { throw new NotImplementedException(); }
		public void StartFrontierEvent(bool isFirst) { throw new NotImplementedException(); }
	}
}
