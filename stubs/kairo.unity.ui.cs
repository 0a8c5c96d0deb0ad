// Stand-in for the framework's screen, keys, renderer, art, sound, text layout and native dialog (nothing is shown or heard; drawn strings are recorded).
using System;
using System.Collections.Generic;
using kairo.unity.form;
using kairo.unity.surface;

namespace kairo.unity.ui {
	public static class CL {
		public const int LEFT = 65536;
		public const int RIGHT = 262144;
		public const int UP = 131072;
		public const int DOWN = 524288;
		public const int SFT_L = 2097152;
	}

	/** The screen: key bits per frame (set by the host), soft labels and the one Graphics. */
	public class Canvas {
		private const int REPEAT_DELAY = 6;
		private static Canvas instance_;
		/** The last url OpenBrowser was asked to open. */
		public static string openedUrl_;
		private readonly Graphics g_ = new Graphics();
		private readonly int[] held_ = new int[32];
		private int keys_;
		internal string softL_ = "";
		internal string softR_ = "";
		private int background_;
		private IApplication app_;

		public static Canvas GetInstance() {
			if (instance_ == null) {
				instance_ = new Canvas();
			}
			return instance_;
		}
		/** No browser here: the url is recorded. */
		public static bool OpenBrowser(string url) {
			openedUrl_ = url;
			Console.Error.WriteLine("[browser] " + url);
			return true;
		}
		/** The keys held this frame; called once per frame before the app updates. */
		public void SetKeys(int bits) {
			keys_ = bits;
			for (int b = 0; b < 32; b++) {
				held_[b] = (bits >> b & 1) != 0 ? held_[b] + 1 : 0;
			}
		}
		public Graphics GetGraphics() { return g_; }
		/** Starts a frame: the drawn strings and the touch areas of the last frame are cleared. */
		public Graphics BeginPaint() {
			g_.strings_.Clear();
			g_.SetOrigin(0, 0);
			g_.ClearClip();
			GameView.GetInstance().touches_.Clear();
			return g_;
		}
		public void EndPaint() { g_.SetOrigin(0, 0); }
		private bool Any(int key, Func<int, bool> test) {
			for (int b = 0; b < 32; b++) {
				if ((key >> b & 1) != 0 && test(held_[b])) {
					return true;
				}
			}
			return false;
		}
		public bool CheckKeyPulse(int key) { return Any(key, n => n == 1); }
		public bool CheckKeyRepeat(int key) { return Any(key, n => n == 1 || n >= REPEAT_DELAY && n % 2 == 0); }
		public bool CheckKeyState(int key) { return Any(key, n => n > 0); }
		public void ClearKeyBuffer() {
			keys_ = 0;
			Array.Clear(held_, 0, held_.Length);
		}
		public int GetKeypadState() { return keys_; }
		public void SetBackground(int color) { background_ = color; }
		public void SetDisplayCurrent(IApplication app) { app_ = app; }
		public string GetSoftLabelL() { return softL_; }
		public string GetSoftLabelR() { return softR_; }
	}

	/** Native modal dialog: prints its text and answers without a press (OK; "no" for yes/no). */
	public class Dialog {
		private readonly int type_;
		private readonly string title_;
		private string text_ = "";

		public Dialog(int type, string title) {
			type_ = type;
			title_ = title;
		}
		public void SetText(string text) { text_ = text; }
		/** 0 = OK; type 3 (yes/no) answers 3 = no (4 would be yes). */
		public int Show() {
			Console.Error.WriteLine("[" + title_ + "] " + text_);
			return type_ == 3 ? 3 : 0;
		}
	}

	/** A fixed-width font: half width for ASCII and half-width kana, full width otherwise. */
	public class Font {
		private readonly int size_;

		public Font(int size) { size_ = size; }
		public int GetHeight() { return size_; }
		public int StringWidth(string s) {
			int w = 0;
			foreach (char c in s) {
				w += c < 0x80 || c >= 0xFF61 && c <= 0xFF9F ? size_ / 2 : size_;
			}
			return w;
		}
	}

	/** Renderer stand-in: keeps its state and records every string drawn this frame. */
	public class Graphics {
		/** The strings drawn since the frame began, in drawing order. */
		public readonly List<string> strings_ = new List<string>();
		private readonly Stack<int> fonts_ = new Stack<int>();
		private int color_;
		internal float ox_, oy_;
		private int[] clip_;
		private int fontSize_ = 12;
		private int renderMode_, renderA_, renderB_, flipMode_;

		public static int GetColorOfRGB(int r, int g, int b) { return (r << 16) | (g << 8) | b; }
		/** Top-left corner of a w x h box anchored at x,y (2 h-centre, 4 right, 32 v-centre, 64 bottom). */
		public static int[] GetAnchorPosition(int x, int y, int w, int h, int anchor) {
			if ((anchor & 2) != 0) {
				x -= w / 2;
			} else if ((anchor & 4) != 0) {
				x -= w;
			}
			if ((anchor & 32) != 0) {
				y -= h / 2;
			} else if ((anchor & 64) != 0) {
				y -= h;
			}
			return new int[] { x, y };
		}
		public void SetColor(int color) { color_ = color; }
		public void SetColor(int r, int g, int b) { color_ = GetColorOfRGB(r, g, b); }
		public int GetColor() { return color_; }
		public void FillRect(float x, float y, float w, float h) { }
		public void DrawRect(float x, float y, float w, float h) { }
		public void DrawRect2(float x, float y, float w, float h) { }
		public void DrawLine(float x1, float y1, float x2, float y2, float width) { }
		public void DrawArc(float x, float y, float w, float h, float start, float sweep, float width) { }
		public void FillArc(float x, float y, float w, float h, float start, float sweep) { }
		public void DrawString(string s, float x, float y) { strings_.Add(s); }
		public void DrawString(string s, float x, float y, int anchor) { strings_.Add(s); }
		public void DrawString(int value, float x, float y, int anchor) { strings_.Add(value.ToString()); }
		public void DrawStringBold(string s, float x, float y, int edgeColor) { strings_.Add(s); }
		public void DrawImage(Image img, float x, float y, int sx, int sy, int sw, int sh) { }
		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh) { }
		/** The clip stays set until cleared. */
		public void ClipRect(float x, float y, float w, float h, bool b) { SetClip((int) x, (int) y, (int) w, (int) h); }
		public void SetClip(int x, int y, int w, int h) { clip_ = new int[] { (int) ox_ + x, (int) oy_ + y, w, h }; }
		public void ClearClip() { clip_ = null; }
		/** Later drawing is translated by x,y. */
		public void SetOrigin(float x, float y) {
			ox_ = x;
			oy_ = y;
		}
		public void SetRenderMode() { SetRenderMode(0, 0, 0); }
		public void SetRenderMode(int mode, int a, int b) {
			renderMode_ = mode;
			renderA_ = a;
			renderB_ = b;
		}
		public void SetFlipMode(int mode) { flipMode_ = mode; }
		public Font GetFont(string name) { return new Font(fontSize_); }
		public void PushFont(int size) {
			fonts_.Push(fontSize_);
			fontSize_ = size;
		}
		public void PopFont() {
			if (fonts_.Count > 0) {
				fontSize_ = fonts_.Pop();
			}
		}
	}

	/** A blank image. */
	public class Image {
		private readonly int width_, height_;

		public Image(int w, int h) {
			width_ = w;
			height_ = h;
		}
		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}

	public delegate void OnFinishMethod();

	/** Art and sound of a resource set. The art is missing: blank images and sprite sets, silent sounds. */
	public class ResourceManager {
		private const int SEBS = 100, IMGS = 4, SOUNDS = 35;
		private readonly string imgName_, sebName_;
		public Seb[] seb;
		public Image[] img;
		public SoundBase[] sound;
		/** [0] image names, [1] sprite set names. */
		public string[][] list_;

		public ResourceManager(string img, string seb) {
			imgName_ = img;
			sebName_ = seb;
			Blank();
		}
		private void Blank() {
			img = new Image[IMGS];
			seb = new Seb[SEBS];
			sound = new SoundBase[SOUNDS];
			list_ = new string[][] { new string[IMGS], new string[SEBS] };
			for (int i = 0; i < IMGS; i++) {
				img[i] = new Image(Seb.SIZE, Seb.SIZE);
				list_[0][i] = imgName_ + "#" + i;
			}
			for (int i = 0; i < SEBS; i++) {
				seb[i] = new Seb(this, sebName_ + "#" + i);
				list_[1][i] = seb[i].GetName();
			}
			for (int i = 0; i < SOUNDS; i++) {
				sound[i] = new SoundBase();
			}
		}
		public void Dispose() {
			seb = null;
			img = null;
			sound = null;
			list_ = null;
		}
		/** The resource bytes hold no art here; the blank art is (re)made. */
		public void Load(byte[] data, int mode) {
			if (seb == null) {
				Blank();
			}
		}
		public void DrawSeb(Graphics g, float x, float y, int seb) { DrawSeb(g, x, y, seb, this.seb[seb].GetCurFrame(), -1); }
		public void DrawSeb(Graphics g, float x, float y, int seb, int frame) { DrawSeb(g, x, y, seb, frame, -1); }
		public void DrawSeb(Graphics g, float x, float y, int seb, int frame, int layer) { this.seb[seb].DrawFrame(g, x, y, img, frame, layer); }
	}

	/** A blank sprite set: MAX_FRAME frames of one layer, each a SIZE x SIZE cell of blank image 0. */
	public class Seb {
		internal const int SIZE = 16, MAX_FRAME = 20;
		private readonly ResourceManager man_;
		private readonly string name_;
		private int cur_;

		internal Seb(ResourceManager man, string name) {
			man_ = man;
			name_ = name;
		}
		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int layer) {
			foreach (int[] s in layer < 0 ? GetSprites(frame) : new int[][] { GetSprite(frame, layer) }) {
				g.DrawImage(imgs[s[1]], x + s[6], y + s[7], s[2], s[3], s[4], s[5]);
			}
		}
		/** x, y, w, h. */
		public short[] GetBoundingRect(int frame) { return new short[] { 0, 0, SIZE, SIZE }; }
		public ResourceManager GetManager() { return man_; }
		/** [1] image index, [2],[3] source x,y, [4],[5] size, [6],[7] draw offset. */
		public int[] GetSprite(int frame, int layer) { return new int[] { 0, 0, 0, 0, SIZE, SIZE, 0, 0 }; }
		public int[][] GetSprites(int frame) { return new int[][] { GetSprite(frame, 0) }; }
		public int GetMaxFrame() { return MAX_FRAME; }
		public void Frame() { cur_ = (cur_ + 1) % MAX_FRAME; }
		public int GetCurFrame() { return cur_; }
		public string GetName() { return name_; }
	}

	/** A silent sound: 0 stopped, 2 playing, 3 finished (reported once it has been seen playing). */
	public class SoundBase {
		internal int state_;

		public int GetState() {
			int s = state_;
			if (s == 2) {
				state_ = 3;
			}
			return s;
		}
		public void Stop() { state_ = 0; }
	}

	public class SoundPlayer {
		private static SoundPlayer instance_;
		private readonly int[] volume_ = new int[8];

		public static SoundPlayer GetInstance() {
			if (instance_ == null) {
				instance_ = new SoundPlayer();
			}
			return instance_;
		}
		/** ch 0 = BGM; 0..255. */
		public void SetVolume(int ch, int vol) { volume_[ch] = vol; }
		public int GetVolume(int ch) { return volume_[ch]; }
		public void Play(SoundBase s) { s.state_ = 2; }
	}

	/** Typewriter text: SetText starts empty, each Frame shows a few more characters, Flush shows all. */
	public class TextLayout {
		private const int CHARS_PER_FRAME = 2;
		private string text_ = "";
		private int shown_;

		/** Draws text wrapped to width w, as many lines as fit in height h. */
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int a, int b) {
			g.SetColor(color);
			DrawLines(g, text, x, y, w, h);
		}
		/** Draws the lines of text (wrapped to w when w > 0) while they fit in h (when h > 0). */
		private static void DrawLines(Graphics g, string text, float x, float y, float w, float h) {
			Font font = g.GetFont(null);
			int lh = font.GetHeight();
			float bottom = y + h;
			foreach (string para in text.Split('\n')) {
				int start = 0;
				do {
					int end = para.Length;
					if (w > 0) {
						end = Math.Min(start + 1, para.Length);
						while (end < para.Length && font.StringWidth(para.Substring(start, end + 1 - start)) <= w) {
							end++;
						}
					}
					if (h > 0 && y + lh > bottom) {
						return;
					}
					if (end > start) {
						g.DrawString(para.Substring(start, end - start), x, y);
					}
					y += lh;
					start = end;
				} while (start < para.Length);
			}
		}
		public void Frame() { shown_ = Math.Min(text_.Length, shown_ + CHARS_PER_FRAME); }
		public bool IsEnd() { return shown_ >= text_.Length; }
		public void SetText(string text) {
			text_ = text ?? "";
			shown_ = 0;
		}
		public void Flush() { shown_ = text_.Length; }
		/** Draws the text shown so far. */
		public void Draw(Graphics g, float x, float y) { DrawLines(g, text_.Substring(0, shown_), x, y, 0, 0); }
	}
}
