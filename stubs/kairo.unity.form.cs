// Stand-in for the framework's form stack and application base: forms, the form manager and the app lifecycle.
using System.Collections.Generic;
using System.Threading;
using kairo.unity.surface;
using kairo.unity.ui;
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;

namespace kairo.unity.form {
	public class FormBase {
		public Canvas canvas_;
		public FormManagerBase formMan_;
		public GameView view_;
		public int result_;
		/** Form id reported by GetId(); a subclass sets it in its constructor. */
		protected int id_;

		public FormBase() {
			canvas_ = Canvas.GetInstance();
			IApplication app = IApplication.GetCurrentApp();
			formMan_ = app != null ? app.GetFormManager() : null;
			view_ = GameView.GetInstance();
		}

		private string softL_, softR_;

		public int GetId() { return id_; }
		/** Pushes f above the top form. True: the caller's Update keeps running. */
		public bool Push(FormBase f) {
			formMan_.Push(f);
			return true;
		}
		/** Pops this form. False: this form has ended. */
		public bool Pop() { return formMan_.Pop(this); }
		public virtual bool Init() { return true; }
		public virtual bool Update() { return true; }
		public virtual void Draw(Graphics g) { }
		public virtual bool Resume() { return true; }
		public virtual bool Finish() { return true; }
		public virtual void SetTouchValue(int type, int value) { }
		/** Called per touched component; true = not consumed. */
		public virtual bool OnTouchEvent(TouchEvent e) { return true; }
		public void SetSoftLabel(string l, string r) {
			softL_ = l ?? "";
			softR_ = r ?? "";
			ShowSoftLabel();
		}
		/** Shows this form's own labels again (when it is back on top); none set: the labels stay. */
		internal void ShowSoftLabel() {
			if (softL_ != null) {
				canvas_.softL_ = softL_;
				canvas_.softR_ = softR_;
			}
		}
		public void SetSoftLabel(string l, string r, string l2, string r2) { SetSoftLabel(l, r); }
	}

	public class FormManagerBase {
		private readonly List<FormBase> forms_ = new List<FormBase>();
		private int fps_;

		public FormManagerBase() { }
		public void SetTargetFps(int fps) { fps_ = fps; }
		public int GetTargetFps() { return fps_; }
		public FormBase GetTopForm() { return forms_.Count > 0 ? forms_[forms_.Count - 1] : null; }
		public FormBase GetCurrentForm() { return GetTopForm(); }
		/** 0 = bottom form. */
		public FormBase GetForm(int i) { return forms_[i]; }
		public int GetFormsNum() { return forms_.Count; }
		/** The app resumes: the top form resumes. */
		public virtual void Resume() {
			FormBase top = GetTopForm();
			if (top != null) {
				top.Resume();
			}
		}
		protected virtual void PreUpdate() { }
		protected virtual void Updated() { }
		protected virtual void PreDraw() { }
		protected virtual void Drawn() { }
		public bool Pop() {
			FormBase top = GetTopForm();
			return top != null && Pop(top);
		}
		/** Removes f and calls its Finish(), then shows the labels of the new top and calls its Resume() if f was the top. Returns false (the form has ended). */
		public bool Pop(FormBase f) {
			int i = forms_.IndexOf(f);
			if (i < 0) {
				return false;
			}
			bool wasTop = i == forms_.Count - 1;
			forms_.RemoveAt(i);
			f.Finish();
			if (wasTop && forms_.Count > 0) {
				GetTopForm().ShowSoftLabel();
				GetTopForm().Resume();
			}
			return false;
		}
		public bool Push(FormBase f) { return Push(GetTopForm(), f); }
		/** Puts f just above cur (on top when cur is not in the stack) and calls its Init(). */
		public bool Push(FormBase cur, FormBase f) {
			int i = cur == null ? -1 : forms_.IndexOf(cur);
			forms_.Insert(i < 0 ? forms_.Count : i + 1, f);
			if (f.formMan_ == null) {
				f.formMan_ = this;
			}
			f.Init();
			return true;
		}
		/** Pops every form from the top down. Returns false so that `return RemoveAllForms()` ends an Update. */
		public bool RemoveAllForms() {
			while (forms_.Count > 0) {
				FormBase f = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				f.Finish();
			}
			return false;
		}
		public bool ChangeCurrentForm(FormBase f, bool b) {
			RemoveAllForms();
			Push(f);
			return false;
		}
		/** Draws every form, bottom to top, into one frame. */
		public void DrawAllForms() {
			Canvas canvas = Canvas.GetInstance();
			Graphics g = canvas.BeginPaint();
			try {
				foreach (FormBase f in forms_.ToArray()) {
					f.Draw(g);
				}
			} finally {
				canvas.EndPaint();
			}
		}
		/** Updates the top form; its result (true = keep running) needs nothing more here. */
		public void Execute() {
			if (forms_.Count == 0) {
				return;
			}
			PreUpdate();
			GetTopForm().Update();
			Updated();
		}
		public void OnDraw() {
			PreDraw();
			DrawAllForms();
			Drawn();
		}
	}

	public class IApplication : UnityEngine.MonoBehaviour {
		private static IApplication current_;
		private FormManagerBase formMan_;
		private bool terminated_;

		public IApplication() { }
		public void Init(IApplication app) { current_ = app; }
		public static IApplication GetCurrentApp() { return current_; }
		protected virtual void OnCreate() { }
		protected virtual void OnUpdate() { }
		protected virtual void OnDraw() { }
		protected virtual void OnResume() { }
		protected virtual void OnSuspend() { }
		protected virtual void OnDestroy() { }
		public virtual FormManagerBase GetFormManager() {
			if (formMan_ == null) {
				formMan_ = new FormManagerBase();
			}
			return formMan_;
		}
		public void SetViewport(int w, int h) {
			GameView view = GameView.GetInstance();
			view.width_ = w;
			view.height_ = h;
		}
		/** Ends the app; the host loop stops when IsTerminated() is true. */
		public void Terminate() { terminated_ = true; }
		public bool IsTerminated() { return terminated_; }
		/** There is one thread here: t runs at once. */
		public void RunOnUiThread(ThreadStart t, bool wait) { t(); }
		/** Would send queued data to the server; there is no server here. */
		public void StartAsyncConnectThread() { }

		// The engine's messages, called by the host as Unity would.
		public void Start() { OnCreate(); }
		// The application ends once its last form has gone.
		public void Update() {
			OnUpdate();
			OnDraw();
			if (GetFormManager().GetFormsNum() == 0) {
				Terminate();
			}
		}
		/** A tap released at x, y on the frame last drawn: the top form's OnTouchEvent first, then, not consumed, a value area
		 * or a tab calls SetTouchValue(value, value & 0xffff). True: it was a tap area, the select key for this frame. */
		public bool Tap(int x, int y) {
			TouchComponent c = GameView.GetInstance().GetComponentAt(x, y);
			FormBase top = GetFormManager().GetTopForm();
			if (c == null || !top.OnTouchEvent(new TouchEvent { component = c, type = 5 })) {
				return false;
			}
			if (c.id == GameView.TOUCH_VALUE || c.id == GameView.TOUCH_TAB) {
				top.SetTouchValue(c.value, c.value & 0xffff);
			}
			return c.id == GameView.TOUCH_TAP;
		}
		public void OnApplicationPause(bool paused) {
			if (paused) {
				OnSuspend();
			} else {
				OnResume();
			}
		}
		public void OnApplicationQuit() { OnDestroy(); }
	}
}
