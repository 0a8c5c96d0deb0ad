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
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using Font = kairo.unity.ui.Font;
using Image = kairo.unity.ui.Image;
using Vector = java.util.Vector;

namespace kairo.unity.form {
	public class FormBase {
		public Canvas canvas_;
		public FormManagerBase formMan_;
		public GameView view_;
		public int result_;
		public int GetId() { throw new NotImplementedException(); }
		public bool Push(FormBase f) { throw new NotImplementedException(); }
		public bool Pop() { throw new NotImplementedException(); }
		public virtual bool Init() { throw new NotImplementedException(); }
		public virtual bool Update() { throw new NotImplementedException(); }
		public virtual void Draw(Graphics g) { throw new NotImplementedException(); }
		public virtual bool Resume() { throw new NotImplementedException(); }
		public virtual bool Finish() { throw new NotImplementedException(); }
		public virtual void SetTouchValue(int type, int value) { throw new NotImplementedException(); }
		public virtual bool OnTouchEvent(TouchEvent e) { throw new NotImplementedException(); }
		public void SetSoftLabel(string l, string r) { throw new NotImplementedException(); }
		public void SetSoftLabel(string l, string r, string l2, string r2) { throw new NotImplementedException(); }
	}

	public class FormManagerBase {
		public void SetTargetFps(int fps) { throw new NotImplementedException(); }
		public int GetTargetFps() { throw new NotImplementedException(); }
		public FormBase GetTopForm() { throw new NotImplementedException(); }
		public FormBase GetCurrentForm() { throw new NotImplementedException(); }
		public FormBase GetForm(int i) { throw new NotImplementedException(); }
		public int GetFormsNum() { throw new NotImplementedException(); }
		public virtual void Resume() { throw new NotImplementedException(); }
		protected virtual void PreUpdate() { throw new NotImplementedException(); }
		protected virtual void Updated() { throw new NotImplementedException(); }
		protected virtual void PreDraw() { throw new NotImplementedException(); }
		protected virtual void Drawn() { throw new NotImplementedException(); }
		public bool Pop() { throw new NotImplementedException(); }
		public bool Pop(FormBase f) { throw new NotImplementedException(); }
		public bool Push(FormBase f) { throw new NotImplementedException(); }
		public bool Push(FormBase cur, FormBase f) { throw new NotImplementedException(); }
		public bool RemoveAllForms() { throw new NotImplementedException(); }
		public bool ChangeCurrentForm(FormBase f, bool b) { throw new NotImplementedException(); }
		public void DrawAllForms() { throw new NotImplementedException(); }
		public void Execute() { throw new NotImplementedException(); }
		public void OnDraw() { throw new NotImplementedException(); }
		public FormManagerBase() { }
	}

	public class IApplication : UnityEngine.MonoBehaviour {
		public IApplication() { }
		public void Init(IApplication app) { throw new NotImplementedException(); }
		public static IApplication GetCurrentApp() { throw new NotImplementedException(); }
		protected virtual void OnCreate() { throw new NotImplementedException(); }
		protected virtual void OnUpdate() { throw new NotImplementedException(); }
		protected virtual void OnDraw() { throw new NotImplementedException(); }
		protected virtual void OnResume() { throw new NotImplementedException(); }
		protected virtual void OnSuspend() { throw new NotImplementedException(); }
		protected virtual void OnDestroy() { throw new NotImplementedException(); }
		public virtual FormManagerBase GetFormManager() { throw new NotImplementedException(); }
		public void SetViewport(int w, int h) { throw new NotImplementedException(); }
		public void Terminate() { throw new NotImplementedException(); }
		public void RunOnUiThread(ThreadStart t, bool wait) { throw new NotImplementedException(); }
		public void StartAsyncConnectThread() { throw new NotImplementedException(); }
	}
}
