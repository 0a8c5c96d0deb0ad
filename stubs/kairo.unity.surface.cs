// Stand-in for the framework's game view and touch layer: game size and the touch areas a frame registers (the host's taps land on them).
using System.Collections.Generic;
using kairo.unity.ui;
using Graphics = kairo.unity.ui.Graphics;

namespace kairo.unity.surface {
	public class GameView {
		/** Touch ids the framework acts on: a tap area is the select key, a value area and a tab (the item list's)
		 * send their value to SetTouchValue. */
		public const int TOUCH_TAP = 4, TOUCH_VALUE = 11, TOUCH_TAB = 24;
		private static GameView instance_;
		internal int width_ = 240, height_ = 280;
		/** The touch areas registered since the frame began (cleared by Canvas.BeginPaint). */
		internal readonly List<TouchComponent> touches_ = new List<TouchComponent>();

		public static GameView GetInstance() {
			if (instance_ == null) {
				instance_ = new GameView();
			}
			return instance_;
		}
		public int GetGameWidth() { return width_; }
		public int GetGameHeight() { return height_; }
		/** The screen is exactly the game width: no side padding. */
		public int GetSidePadX() { return 0; }
		private static void Add(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt) {
			TouchComponent c = new TouchComponent();
			c.id = id;
			c.value = value;
			c.paintX = x + (g == null ? 0 : (int) g.ox_);
			c.paintY = y + (g == null ? 0 : (int) g.oy_);
			c.width = w;
			c.height = h;
			c.option = opt;
			GetInstance().touches_.Add(c);
		}
		/** A touch area over the whole view. */
		public static void AddTouch(int id, TouchOption opt) { Add(null, id, 0, 0, GetInstance().width_, GetInstance().height_, 0, opt); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h) { Add(g, id, x, y, w, h, 0, null); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value) { Add(g, id, x, y, w, h, value, null); }
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt) { Add(g, id, x, y, w, h, value, opt); }
		/** The area of the sprite frame's bounding box. */
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt) {
			short[] r = seb.GetBoundingRect(frame);
			Add(g, id, x + r[0], y + r[1], r[2], r[3], value, opt);
		}
		public TouchEffect AddEffect(int type, int x, int y, int dir, TouchComponent com) {
			TouchEffect e = new TouchEffect();
			e.type_ = type;
			e.x_ = x;
			e.y_ = y;
			e.dir_ = dir;
			e.component_ = com;
			return e;
		}
		/** The area registered last that holds x, y (its hit margins included), or null. */
		public TouchComponent GetComponentAt(int x, int y) {
			return touches_.FindLast(c => {
				int[] m = c.option == null ? new int[4] : c.option.margin_;
				return c.paintX - m[0] <= x && x < c.paintX + c.width + m[1] && c.paintY - m[2] <= y && y < c.paintY + c.height + m[3];
			});
		}
		/** The component registered this frame with that id and value, or null. */
		public TouchComponent GetComponent(int id, int value) {
			foreach (TouchComponent c in touches_) {
				if (c.id == id && c.value == value) {
					return c;
				}
			}
			return null;
		}
	}

	public class TouchComponent {
		public int id;
		public int value;
		public int paintX;
		public int paintY;
		public int width;
		public int height;
		public TouchOption option;
	}

	public class TouchEffect {
		public int type_, x_, y_, dir_;
		public TouchComponent component_;
		public int vx_;
	}

	public class TouchEvent {
		public TouchComponent component;
		public int type;
	}

	public class TouchOption {
		public int flags_;
		/** Extra hit margin: left, right, top, bottom. */
		public int[] margin_ = new int[4];

		public static TouchOption Create() { return new TouchOption(); }
		public static TouchOption Create(int flags) {
			TouchOption o = new TouchOption();
			o.flags_ = flags;
			return o;
		}
		public TouchOption Margin(int l, int r, int t, int b) {
			margin_ = new int[] { l, r, t, b };
			return this;
		}
	}

	/** The on-screen pad; its mode is 0 (no pad shown). */
	public class TouchPad {
		public int mode_;

		public int GetMode() { return mode_; }
	}
}
