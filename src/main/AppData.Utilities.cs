/*
 * Supplies AppData with shared helpers: window frames, boxes, rounded rectangles, scrollbars and
 * gauges, sprite drawing from Seb frames, clamping and random numbers, isometric coordinate maths,
 * array utilities, and loading of game tables. Sprite entries from a Seb are int arrays read as
 * [1] image index, [2] and [3] source x and y, [4] and [5] width and height, and [6] and [7]
 * offset from the draw point. Several helpers return a shared scratch array (drawSeb_tmp,
 * getBRectSeb_tmp, getIsometricView_tmp and the transform arrays), and the next call to the same
 * helper overwrites it, so callers must copy any values they keep. The static DrawMiniWindow
 * records its position in the static miniWindowPos and draws its corners through apdat_.resCom_.
 */
using kairo.unity.ui;
using System;
using surface = kairo.unity.surface;


namespace main
{
	public partial class AppData {
		/// <summary>
		/// Draws three nested outlines that grow outward from (x, y), then tiles the window
		/// background sprite horizontally across width - 2 pixels, starting one pixel right of x.
		/// Each tile is height - 2 tall and is cut from the image's top-left corner.
		/// </summary>
		public void DrawMiniWindow(Graphics g, int x, int y, int width, int height) {
			g.SetColor(166, 137, 50);
			g.DrawRect((float) (x - 2), (float) (y - 3), (float) (width + 3), (float) (height + 3));
			g.SetColor(119, 88, 63);
			g.DrawRect((float) (x - 1), (float) (y - 2), (float) (width + 1), (float) (height + 1));
			g.SetColor(239, 239, 211);
			g.DrawRect((float) (x - 1 + 1), (float) (y - 2 + 1), (float) (width - 1), (float) (height - 1));
			// The image is chosen by the image-index slot of layer 0 in frame 0 of the background
			// Seb, so the whole image is tiled, not a sub-rectangle.
			Image img = resCom_.img[resCom_.seb[RESCOM_SEB_WNDBACK].GetSprite(0, 0)[1]];
			int i = 0;
			width -= 2;
			// The last tile is cut to whatever width remains. For example, width 100 becomes 98,
			// and with a 32-pixel image the tiles are 32, 32, 32 and 2. When width is 2 or less,
			// no tile is drawn.
			while(0 < width) {
				int w = img.GetWidth();
				if (width - w <= 0) {
					w = width;
				}
				g.DrawImage(img, (float) (x + i + 1), (float) y, 0, 0, w, height - 2);
				i += w;
				width -= w;
			}
		}

		/// <summary>
		/// Centres the window in the game view with no extra vertical offset.
		/// </summary>
		public static void DrawMiniWindow(Graphics g, int w, int h, int wipeRatio) {
			DrawMiniWindow(g, w, h, wipeRatio, true, 0);
		}

		/// <summary>
		/// Uses no extra vertical offset. When center is false the window is drawn at (0, 0).
		/// </summary>
		public static void DrawMiniWindow(Graphics g, int w, int h, int wipeRatio, bool center) {
			DrawMiniWindow(g, w, h, wipeRatio, center, 0);
		}

		/// <summary>
		/// Computes the window origin, sets a clip that reveals wipeRatio percent of the box plus a
		/// one-pixel margin, fills the box, and stamps corner frames 0 to 3 at the top-left,
		/// top-right, bottom-right and bottom-left corners.
		/// </summary>
		public static void DrawMiniWindow(Graphics g, int w, int h, int wipeRatio, bool center, int addOffsetY) {
			int gameWidth = surface.GameView.GetInstance().GetGameWidth();
			int gameHeight = surface.GameView.GetInstance().GetGameHeight();
			// Resetting to (0, 0) is what places an uncentred window at the origin. The centred
			// branch replaces the array with the one that GetAnchorPos returns.
			miniWindowPos[0] = 0;
			miniWindowPos[1] = 0;
			if (center) {
				miniWindowPos = ext.util.Lib.GetAnchorPos(w, h, 0, form.GameForm.VIEW_Y, gameWidth, gameHeight, 2);
				miniWindowPos[1] += addOffsetY;
			}

			int x = miniWindowPos[0];
			int y = miniWindowPos[1];
			// Integer percent arithmetic: with wipeRatio 50 and w 100, the clip is 50 * 102 / 100
			// = 51 pixels wide. A ratio of 100 reveals the full w + 2.
			g.ClipRect(x - 1, y - 1, wipeRatio * (w + 2) / 100, wipeRatio * (h + 2) / 100, true);
			g.SetColor(87, 176, 248);
			g.FillRect(x, y, w, h);
			apdat_.resCom_.DrawSeb(g, x, y, RESCOM_SEB_WND_CONNER2, 0);
			apdat_.resCom_.DrawSeb(g, x + w, y, RESCOM_SEB_WND_CONNER2, 1);
			apdat_.resCom_.DrawSeb(g, x + w, y + h, RESCOM_SEB_WND_CONNER2, 2);
			apdat_.resCom_.DrawSeb(g, x, y + h, RESCOM_SEB_WND_CONNER2, 3);
			// Only a centred window passes its origin to SetOffsetPos. An uncentred one leaves the
			// offset untouched.
			if (center) {
				ext.util.Lib.SetOffsetPos(g, x, y);
			}
		}

		/// <summary>
		/// Uses border colour entry 0.
		/// </summary>
		public static void DrawGradationBox(Graphics g, int x, int y, int w, int h, int[] topColor, int[] bottomColor) {
			DrawGradationBox(g, x, y, w, h, 0, topColor, bottomColor);
		}

		/// <summary>
		/// Draws a gradient fill inset by two pixels, an outer border in
		/// DEF_INFO_BAR_BORDER_COLORS[colorType], and a light inner border one pixel in. ClampMin
		/// keeps every size at zero or more for tiny boxes. With w = 3, for example, the fill is 0
		/// wide, the outer border 2 and the inner border 0.
		/// </summary>
		public static void DrawGradationBox(Graphics g, int x, int y, int w, int h, int colorType, int[] topColor, int[] bottomColor) {
			int boxW = ClampMin(w - 4, 0);
			int boxH = ClampMin(h - 4, 0);
			form.SubForm.FillRect(g, x + 2, y + 2, boxW, boxH, topColor, bottomColor, 2);
			boxW = ClampMin(w - 1, 0);
			boxH = ClampMin(h - 1, 0);
			g.SetColor(DEF_INFO_BAR_BORDER_COLORS[colorType]);
			g.DrawRect(x, y, boxW, boxH);
			boxW = ClampMin(w - 1 - 2, 0);
			boxH = ClampMin(h - 1 - 2, 0);
			g.SetColor(223, 245, 255);
			g.DrawRect(x + 1, y + 1, boxW, boxH);
		}

		/// <summary>
		/// Converts a width and height into the corner coordinates that DrawBoxOriginal expects.
		/// </summary>
		public void DrawBox(Graphics g, int x, int y, int w, int h) {
			DrawBoxOriginal(g, x, y, x + w, y + h);
		}

		public void DrawBoxOriginal(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2) {
			DrawBoxOriginal(g, BoxX1, BoxY1, BoxX2, BoxY2, 0);
		}

		/// <summary>
		/// Draws nothing unless both sides exceed 6 pixels, so a box exactly 6 wide is skipped.
		/// Otherwise it fills the box, draws two borders, and stamps corner frames head to head + 3
		/// at the top-left, top-right, bottom-right and bottom-left corners, so head selects which
		/// set of four corners is used.
		/// </summary>
		public void DrawBoxOriginal(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2, int head) {
			int width = BoxX2 - BoxX1;
			int height = BoxY2 - BoxY1;
			if (width - 6 <= 0 || height - 6 <= 0) {
				return;
			}

			g.SetColor(244, 245, 241);
			g.FillRect(BoxX1, BoxY1, width, height);
			g.SetColor(185, 168, 159);
			g.DrawRect2(BoxX1, BoxY1, width, height);
			g.SetColor(235, 227, 229);
			g.DrawRect2(BoxX1 + 1, BoxY1 + 1, width - 2, height - 2);
			resCom_.seb[RESCOM_SEB_WNDCORNER].DrawFrame(g, BoxX1, BoxY1, resCom_.img, head, -1);
			resCom_.seb[RESCOM_SEB_WNDCORNER].DrawFrame(g, BoxX2, BoxY1, resCom_.img, head + 1, -1);
			resCom_.seb[RESCOM_SEB_WNDCORNER].DrawFrame(g, BoxX2, BoxY2, resCom_.img, head + 2, -1);
			resCom_.seb[RESCOM_SEB_WNDCORNER].DrawFrame(g, BoxX1, BoxY2, resCom_.img, head + 3, -1);
		}

		/// <summary>
		/// Straight edges are shortened by r at each end. Each quarter arc lies in a 2r square in
		/// its corner, and the start angles of 90, 180, 0 and 270 put the arcs at the top-left,
		/// bottom-left, top-right and bottom-right. The outline reaches x + w and y + h inclusive.
		/// </summary>
		public void DrawArcRect(Graphics g, int x, int y, int w, int h, int r) {
			g.DrawLine((float) x, (float) (y + r), (float) x, (float) (y + h - r), 1.0f);
			g.DrawLine((float) (x + w), (float) (y + r), (float) (x + w), (float) (y + h - r), 1.0f);
			g.DrawLine((float) (x + r), (float) y, (float) (x + w - r), (float) y, 1.0f);
			g.DrawLine((float) (x + r), (float) (y + h), (float) (x + w - r), (float) (y + h), 1.0f);
			g.DrawArc((float) x, (float) y, (float) (r * 2), (float) (r * 2), 90.0f, 90.0f, 1.0f);
			g.DrawArc((float) x, (float) (y + h - r * 2), (float) (r * 2), (float) (r * 2), 180.0f, 90.0f, 1.0f);
			g.DrawArc((float) (x + w - r * 2), (float) y, (float) (r * 2), (float) (r * 2), 0.0f, 90.0f, 1.0f);
			g.DrawArc((float) (x + w - r * 2), (float) (y + h - r * 2), (float) (r * 2), (float) (r * 2), 270.0f, 90.0f, 1.0f);
		}

		/// <summary>
		/// Fills the shape as four edge strips and a centre block that do not overlap, plus four
		/// quarter-disc corners. It expects 2 * r to be no larger than w or h, since the strip
		/// sizes are w - 2r and h - 2r.
		/// </summary>
		public void FillArcRect(Graphics g, int x, int y, int w, int h, int r) {
			int num = r * 2;
			g.FillRect((float) x, (float) (y + r), (float) r, (float) (h - num));
			g.FillRect((float) (x + w - r), (float) (y + r), (float) r, (float) (h - num));
			g.FillRect((float) (x + r), (float) y, (float) (w - num), (float) r);
			g.FillRect((float) (x + r), (float) (y + h - r), (float) (w - num), (float) r);
			g.FillRect((float) (x + r), (float) (y + r), (float) (w - num), (float) (h - num));
			g.FillArc((float) x, (float) y, (float) (r * 2), (float) (r * 2), 90.0f, 90.0f);
			g.FillArc((float) x, (float) (y + h - r * 2), (float) (r * 2), (float) (r * 2), 180.0f, 90.0f);
			g.FillArc((float) (x + w - r * 2), (float) y, (float) (r * 2), (float) (r * 2), 0.0f, 90.0f);
			g.FillArc((float) (x + w - r * 2), (float) (y + h - r * 2), (float) (r * 2), (float) (r * 2), 270.0f, 90.0f);
		}

		/// <summary>
		/// Fills one pixel inside with the first colour, then outlines with the second. The outline
		/// uses w - 1 and h - 1, so with w = 20 the shape spans x to x + 19, and the fill covers x
		/// + 1 to x + 18.
		/// </summary>
		public void DrawFillArcRect(Graphics g, int x, int y, int w, int h, int r, int r0, int g0, int b0, int r1, int g1, int b1) {
			g.SetColor(Graphics.GetColorOfRGB(r0, g0, b0));
			FillArcRect(g, x + 1, y + 1, w - 2, h - 2, r);
			g.SetColor(Graphics.GetColorOfRGB(r1, g1, b1));
			DrawArcRect(g, x, y, w - 1, h - 1, r);
		}

		/// <summary>
		/// Does the same as the RGB overload, but takes colours already packed as ints.
		/// </summary>
		public void DrawFillArcRect(Graphics g, int x, int y, int w, int h, int r, int color1, int color2) {
			g.SetColor(color1);
			FillArcRect(g, x + 1, y + 1, w - 2, h - 2, r);
			g.SetColor(color2);
			DrawArcRect(g, x, y, w - 1, h - 1, r);
		}

		/// <summary>
		/// colors holds RGB triples. Entry 0 is the outer outline, 2 the top and left inner edges,
		/// 3 the bottom and right inner edges, and 1 the interior. With width 10, the outline
		/// covers x to x + 9, the inner lines run from x + 1 to x + 8, and the fill is 6 pixels
		/// wide from x + 2.
		/// </summary>
		public void Draw3DBox(Graphics g, int offset_x, int offset_y, int width, int height, int[][] colors) {
			int num = offset_x;
			int num2 = offset_y;
			int num3 = width;
			int num4 = height;
			g.SetColor(Graphics.GetColorOfRGB(colors[0][0], colors[0][1], colors[0][2]));
			g.DrawRect((float) num, (float) num2, (float) (num3 - 1), (float) (num4 - 1));
			int num5 = offset_x + 1;
			int num6 = offset_y + 1;
			int num7 = width - 2;
			int num8 = height - 2;
			g.SetColor(Graphics.GetColorOfRGB(colors[2][0], colors[2][1], colors[2][2]));
			g.DrawLine((float) num5, (float) num6, (float) (num5 + num7 - 1), (float) num6, 1.0f);
			g.DrawLine((float) num5, (float) (num6 + 1), (float) num5, (float) (num6 + num8 - 2), 1.0f);
			g.SetColor(Graphics.GetColorOfRGB(colors[3][0], colors[3][1], colors[3][2]));
			g.DrawLine((float) num5, (float) (num6 + num8 - 1), (float) (num5 + num7 - 1), (float) (num6 + num8 - 1), 1.0f);
			g.DrawLine((float) (num5 + num7 - 1), (float) (num6 + 1), (float) (num5 + num7 - 1), (float) (num6 + num8 - 2), 1.0f);
			int num9 = offset_x + 2;
			int num10 = offset_y + 2;
			int num11 = width - 4;
			int num12 = height - 4;
			g.SetColor(Graphics.GetColorOfRGB(colors[1][0], colors[1][1], colors[1][2]));
			g.FillRect((float) num9, (float) num10, (float) num11, (float) num12);
		}

		/// <summary>
		/// The casts to object make this a reference identity test that no == overload can change.
		/// </summary>
		public bool IsTopForm(kairo.unity.form.FormBase formBase) {
			form.FormManager formManager = form.FormManager.GetInstance();
			return (object) formBase == (object) formManager.GetTopForm();
		}

		/// <summary>
		/// A max size of -1 makes each sprite use its own width and height.
		/// </summary>
		public int[] DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000) {
			return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
		}

		/// <summary>
		/// w1000 and h1000 are per-mille factors clamped to 0 to 1000; either one at 0 returns (x,
		/// y, 0, 0) and draws nothing. Entries with a negative image index are skipped. When g is
		/// null nothing is drawn, but the returned rectangle is still computed, so the method can
		/// also measure.
		/// </summary>
		public int[] DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight) {
			drawSeb_tmp[0] = x;
			drawSeb_tmp[1] = y;
			drawSeb_tmp[2] = 0;
			drawSeb_tmp[3] = 0;
			w1000 = Clamp(w1000, 0, 1000);
			h1000 = Clamp(h1000, 0, 1000);
			if (w1000 <= 0 || h1000 <= 0) {
				return drawSeb_tmp;
			}

			int drawn = 0;
			foreach (int[] bbox in seb.GetSprites(frame)) {
				if (bbox[1] < 0) {
					continue;
				}

				int width = maxWidth;
				int height = maxHeight;
				if (width == -1) {
					width = bbox[4];
				}

				if (height == -1) {
					height = bbox[5];
				}

				Image image = imgs[bbox[1]];
				// Size is (width - 1) * factor / 1000 + 1, so at least one pixel is kept. With
				// width 50 and w1000 500: 49 * 500 / 1000 = 24, plus 1 gives 25.
				int drawW = (width - 1) * w1000 / 1000;
				int drawH = (height - 1) * h1000 / 1000;
				if (w1000 > 0) {
					drawW++;
				}

				if (h1000 > 0) {
					drawH++;
				}

				if (g != null) {
					// A target larger than the sprite, reachable only through maxWidth or
					// maxHeight, stretches the sprite with DrawScaledImage. Otherwise a drawW by
					// drawH crop of the source is drawn, so a factor below 1000 crops rather than
					// shrinks.
					if (bbox[4] < drawW || bbox[5] < drawH) {
						g.DrawScaledImage(image, x + bbox[6], y + bbox[7], drawW, drawH, bbox[2], bbox[3], ClampMax(drawW, bbox[4]), ClampMax(drawH, bbox[5]));
					}
					else {
						g.DrawImage(image, x + bbox[6], y + bbox[7], bbox[2], bbox[3], drawW, drawH);
					}
				}

				int left = x + bbox[6];
				int top = y + bbox[7];
				// The first sprite drawn seeds the result. Later sprites lower the left and top
				// values and raise the width and height to the largest sprite size seen; these are
				// maxima of the sizes, not the extent measured from the leftmost edge.
				if (drawn == 0) {
					drawSeb_tmp[0] = left;
					drawSeb_tmp[1] = top;
					drawSeb_tmp[2] = drawW;
					drawSeb_tmp[3] = drawH;
				}
				else {
					if (left < drawSeb_tmp[0]) {
						drawSeb_tmp[0] = left;
					}

					if (top < drawSeb_tmp[1]) {
						drawSeb_tmp[1] = top;
					}

					if (drawW > drawSeb_tmp[2]) {
						drawSeb_tmp[2] = drawW;
					}

					if (drawH > drawSeb_tmp[3]) {
						drawSeb_tmp[3] = drawH;
					}
				}

				drawn++;
			}

			return drawSeb_tmp;
		}

		/// <summary>
		/// Steps the source x by ucnt sprite widths to pick a cell from a horizontal strip. If the
		/// shifted cell does not end strictly inside the image width, the base cell is drawn
		/// instead. With source x 0, width 16 and a 64-pixel image, ucnt 2 draws from 32, while
		/// ucnt 3 gives 0 + 48 + 16 = 64, which falls back to 0.
		/// </summary>
		public void DrawSebU(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int ucnt) {
			foreach (int[] bbox in seb.GetSprites(frame)) {
				Image image = imgs[bbox[1]];
				if (bbox[2] + ucnt * bbox[4] + bbox[4] < image.GetWidth()) {
					g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2] + ucnt * bbox[4], bbox[3], bbox[4], bbox[5]);
				}
				else {
					g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2], bbox[3], bbox[4], bbox[5]);
				}
			}
		}

		/// <summary>
		/// Does the same as the overload above, but only for the one layer that GetSprite(frame,
		/// layer) returns.
		/// </summary>
		public void DrawSebU(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int layer, int ucnt) {
			int[] bbox = seb.GetSprite(frame, layer);
			Image image = imgs[bbox[1]];
			if (bbox[2] + ucnt * bbox[4] + bbox[4] < image.GetWidth()) {
				g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2] + ucnt * bbox[4], bbox[3], bbox[4], bbox[5]);
			}
			else {
				g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2], bbox[3], bbox[4], bbox[5]);
			}
		}

		/// <summary>
		/// Works like DrawSebU, but steps the source y by vcnt sprite heights and checks the result
		/// against the image height.
		/// </summary>
		public void DrawSebV(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int vcnt) {
			foreach (int[] bbox in seb.GetSprites(frame)) {
				Image image = imgs[bbox[1]];
				if (bbox[3] + vcnt * bbox[5] + bbox[5] < image.GetHeight()) {
					g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2], bbox[3] + vcnt * bbox[5], bbox[4], bbox[5]);
				}
				else {
					g.DrawImage(image, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2], bbox[3], bbox[4], bbox[5]);
				}
			}
		}

		/// <summary>
		/// Takes every sprite from the single img and uses the image-index slot only to skip
		/// entries below zero.
		/// </summary>
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame) {
			foreach (int[] bbox in seb.GetSprites(frame)) {
				if (bbox[1] >= 0) {
					g.DrawImage(img, (float) (x + bbox[6]), (float) (y + bbox[7]), bbox[2], bbox[3], bbox[4], bbox[5]);
				}
			}
		}

		/// <summary>
		/// Mirrors only the placement, putting each sprite at x - offset - width so that the layout
		/// reflects around x. The source rectangle is passed unchanged.
		/// </summary>
		public void DrawSebReverse(Graphics g, int x, int y, Seb seb, int frame, Image[] imgs) {
			foreach (int[] bbox in seb.GetSprites(frame)) {
				if (bbox[1] >= 0) {
					g.DrawImage(imgs[bbox[1]], (float) (x - bbox[6] - bbox[4]), (float) (y + bbox[7]), bbox[2], bbox[3], bbox[4], bbox[5]);
				}
			}
		}

		public bool IsPushSoftLabel(int softlabel) {
			return IsPushSoftLabel(softlabel, 0);
		}

		/// <summary>
		/// The left label matching softLabels_[softlabel] together with key pulse 2097152 returns
		/// true, as does the right label matching together with pulse 4194304. Because &amp;&amp;
		/// binds tighter than ||, a pulse of key alone also returns true.
		/// </summary>
		public bool IsPushSoftLabel(int softlabel, int key) {
			string softLabelL = canvas_.GetSoftLabelL();
			string softLabelR = canvas_.GetSoftLabelR();
			if (softLabelL.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(2097152) || canvas_.CheckKeyPulse(key)) {
				return true;
			}

			if (softLabelR.Equals(softLabels_[softlabel]) && canvas_.CheckKeyPulse(4194304) || canvas_.CheckKeyPulse(key)) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Applies max first and then min, so min wins when min &gt; max. For example, Clamp(5, 10,
		/// 3) becomes 3 and then 10.
		/// </summary>
		public static int Clamp(int val, int min, int max) {
			if (val > max) {
				val = max;
			}

			if (val < min) {
				val = min;
			}

			return val;
		}

		public static float Clamp(float val, float min, float max) {
			if (val > max) {
				val = max;
			}

			if (val < min) {
				val = min;
			}

			return val;
		}

		public static long Clamp(long val, long min, long max) {
			if (val > max) {
				val = max;
			}

			if (val < min) {
				val = min;
			}

			return val;
		}

		/// <summary>
		/// The one-sided clamps return the bound only when val is strictly beyond it.
		/// </summary>
		public static int ClampMin(int val, int min) {
			if (val < min) {
				return min;
			}
			return val;
		}

		public static int ClampMax(int val, int max) {
			if (val > max) {
				return max;
			}
			return val;
		}

		public static long ClampMin(long val, long min) {
			if (val < min) {
				return min;
			}
			return val;
		}

		public static long ClampMax(long val, long max) {
			if (val > max) {
				return max;
			}
			return val;
		}

		public static float ClampMin(float val, float min) {
			if (val < min) {
				return min;
			}
			return val;
		}

		public static float ClampMax(float val, float max) {
			if (val > max) {
				return max;
			}
			return val;
		}

		/// <summary>
		/// On a tie, Max returns v1 and Min returns v2; the two values are equal, so the result is
		/// the same.
		/// </summary>
		public static int Max(int v1, int v2) {
			if (v1 < v2) {
				return v2;
			}
			return v1;
		}

		public static int Min(int v1, int v2) {
			if (v1 < v2) {
				return v1;
			}
			return v2;
		}

		/// <summary>
		/// Builds the result from the rightmost digit and puts a comma before every completed group
		/// of three. For example, 1234567 gives "1,234,567" and -1000 gives "-1,000".
		/// </summary>
		public static string CommaSeparate(long value) {
			bool negative = value < 0L;
			if (negative) {
				value = -value;
			}

			string digits = string.Empty + value;
			string result = string.Empty;
			int count = 0;
			for (int i = java.lang.StringEx.Length(digits) - 1; i >= 0; i--) {
				if (count > 0 && count % 3 == 0) {
					result = ',' + result;
				}

				result = java.lang.StringEx.CharAt(digits, i) + result;
				count++;
			}

			if (negative) {
				result = "-" + result;
			}

			return result;
		}

		/// <summary>
		/// Moves the frame's bounding rectangle by (x, y) and copies the width and height unchanged
		/// into the shared getBRectSeb_tmp.
		/// </summary>
		public int[] GetBRectSeb(Seb seb, int x, int y, int frame) {
			short[] boundingRect = seb.GetBoundingRect(frame);
			getBRectSeb_tmp[0] = x + boundingRect[0];
			getBRectSeb_tmp[1] = y + boundingRect[1];
			getBRectSeb_tmp[2] = boundingRect[2];
			getBRectSeb_tmp[3] = boundingRect[3];
			return getBRectSeb_tmp;
		}

		public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange) {
			DrawVerticalScroll(g, x, y, w, h, value, maximum, largeChange, false);
		}

		/// <summary>
		/// Draws the track and the thumb from Seb 28. Frames 0 and 1 are the track caps, and frame
		/// 2 is tiled down the h - 4 track. Frames 3 and 4 are the thumb caps and frame 5 its
		/// middle; touch adds 3 to each and selects frames 6 to 8.
		/// </summary>
		public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange, bool touch) {
			// Raising maximum to largeChange - 1 keeps the thumb from being longer than the track,
			// and it stops steps from going below zero.
			if (maximum < largeChange - 1) {
				maximum = largeChange - 1;
			}

			resCom_.DrawSeb(g, (float) x, (float) y, 28, 0);
			resCom_.DrawSeb(g, (float) x, (float) (y + h - 2), 28, 1);
			int[] sprite = resCom_.seb[28].GetSprite(2, 0);
			int drawY = y + 2;
			int rest = h - 4;
			// Tiles the track sprite, cutting the last piece to the height that remains.
			while (rest > 0) {
				int partH = ClampMax(sprite[5], rest);
				g.DrawImage(resCom_.img[sprite[1]], x + sprite[6], drawY + sprite[7], sprite[2], sprite[3], sprite[4], partH);
				rest -= partH;
				drawY += partH;
			}

			// From here on, x, y and h describe the thumb's travel. The thumb sits one pixel left
			// of the track, and its caps are drawn at y - 2 and y + a.
			x--;
			y += 2;
			h -= 4;
			// Thumb length is largeChange * track / (maximum + 1), and the thumb travels over what
			// remains, scaled by value / steps. With track 100, maximum 99 and largeChange 20, a
			// is 20, travel is 80 and steps is 80, so value 40 moves the thumb down 40 pixels.
			int a = Clamp(largeChange * h / (maximum + 1), 0, h);
			h -= a;
			int steps = maximum + 1 - largeChange;
			if (steps > 0) {
				value = ClampMax(value, steps);
				if (maximum > 0) {
					y += value * h / steps;
				}
			}

			resCom_.DrawSeb(g, x, y - 2, 28, 3 + (touch ? 3 : 0));
			resCom_.DrawSeb(g, x, y + a, 28, 4 + (touch ? 3 : 0));
			sprite = resCom_.seb[28].GetSprite(5 + (touch ? 3 : 0), 0);
			drawY = y;
			rest = a;
			while (rest > 0) {
				int partH = ClampMax(sprite[5], rest);
				g.DrawImage(resCom_.img[sprite[1]], x + sprite[6], drawY + sprite[7], sprite[2], sprite[3], sprite[4], partH);
				rest -= partH;
				drawY += partH;
			}
		}

		/// <summary>
		/// Draws a flat bar: track lines, then a thumb whose left edge and width are proportional
		/// to value and largeChange over maximum + 1. The thumb's four corner pixels are repainted
		/// in the track colour.
		/// </summary>
		public void DrawHorizontalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange) {
			if (maximum < largeChange - 1) {
				maximum = largeChange - 1;
			}

			g.SetColor(Graphics.GetColorOfRGB(59, 194, 228));
			g.FillRect((float) x, (float) (y + 1), (float) (w - 2), 1.0f);
			g.FillRect((float) x, (float) y, 1.0f, (float) h);
			g.FillRect((float) (x - 1 + w - 2), (float) y, 1.0f, (float) h);
			// A largeChange of 0 or less can leave maximum negative, and this check keeps the
			// divisor maximum + 1 at 1 or more.
			if (maximum < 0) {
				maximum = 0;
			}

			int thumbX = x + value * w / (maximum + 1);
			int thumbW = largeChange * w / (maximum + 1);
			// Cuts the thumb at the right end. With w 100, maximum 99, largeChange 25 and value
			// 90, the thumb starts at x + 90, and its width of 25 is cut to 10.
			if (thumbX + thumbW > x + w) {
				thumbW = x + w - thumbX;
			}

			if (thumbW <= 0) {
				return;
			}

			g.SetColor(Graphics.GetColorOfRGB(13, 161, 225));
			g.FillRect(thumbX, y, thumbW, h);
			g.SetColor(Graphics.GetColorOfRGB(59, 194, 228));
			g.FillRect(thumbX, y, 1.0f, 1.0f);
			g.FillRect(thumbX, y + h - 1, 1.0f, 1.0f);
			g.FillRect(thumbX + thumbW - 1, y, 1.0f, 1.0f);
			g.FillRect(thumbX + thumbW - 1, y + h - 1, 1.0f, 1.0f);
		}

		/// <summary>
		/// Seeds the static random that every random helper below shares.
		/// </summary>
		public static void Randomize(long seed) {
			random.SetSeed(seed);
		}

		/// <summary>
		/// Returns 0 to n - 1 for a positive n. A value of n at or below zero is logged first, and
		/// for n = 0 the modulo then throws DivideByZeroException.
		/// </summary>
		public static int Random(int n) {
			if (n <= 0) {
				apdat_.AddErrorLog("random(" + n + ")");
			}

			return java.lang.JMath.Abs(random.NextInt() % n);
		}

		/// <summary>
		/// No Abs is applied here, so a negative NextInt result gives a value down to -(range - 1).
		/// </summary>
		public static int GetRand(int range) {
			return random.NextInt() % range;
		}

		/// <summary>
		/// Returns 0 when range is 0 instead of dividing by zero.
		/// </summary>
		public static int GetRandInt(int range) {
			if (range == 0) {
				return 0;
			}

			return java.lang.JMath.Abs(random.NextInt() % range);
		}

		/// <summary>
		/// Argument order does not matter. Draws with GetRand up to the larger of |low| and |high|
		/// and retries until the value lies in [low, high], so -10..-5 gives all six values.
		/// </summary>
		public static int GetRand(int range1, int range2) {
			if (range1 == range2) {
				return range1;
			}

			int value = 0;
			int high = 0;
			int low = 0;
			if (range1 >= range2) {
				high = range1;
				low = range2;
			}
			else if (range1 <= range2) {
				high = range2;
				low = range1;
			}

			while (true) {
				// Rejection sampling: values far from zero are rare. For 100..101 each draw covers
				// -101 to 101, so only 2 of the 203 possible values are accepted.
				value = GetRand(Math.Max(java.lang.JMath.Abs(high), java.lang.JMath.Abs(low)) + 1);
				if (low <= value && value <= high) {
					break;
				}
			}

			return value;
		}

		/// <summary>
		/// A grid step is 30 pixels across and 15 down, so cell (2, 1) maps to (30, 45). The
		/// overloads that take stepX or stepY use the given step instead.
		/// </summary>
		public int GetIsometricX(int xi, int yi) {
			return xi * 30 - yi * 30;
		}

		public int GetIsometricY(int xi, int yi, int stepY) {
			return yi * stepY + xi * stepY;
		}

		public int GetIsometricX(int xi, int yi, int stepX) {
			return xi * stepX - yi * stepX;
		}

		public int GetIsometricY(int xi, int yi) {
			return yi * 15 + xi * 15;
		}

		/// <summary>
		/// Both GetIsometric overloads write to the same getIsometricView_tmp array.
		/// </summary>
		public int[] GetIsometric(int xi, int yi) {
			getIsometricView_tmp[0] = GetIsometricX(xi, yi);
			getIsometricView_tmp[1] = GetIsometricY(xi, yi);
			return getIsometricView_tmp;
		}

		public int[] GetIsometric(int xi, int yi, int stepX, int stepY) {
			getIsometricView_tmp[0] = GetIsometricX(xi, yi, stepX);
			getIsometricView_tmp[1] = GetIsometricY(xi, yi, stepY);
			return getIsometricView_tmp;
		}

		/// <summary>
		/// Adds the half-tile offset (30, 15) and a fine offset inside the cell. For example, cell
		/// (0, 0) with ofsx 1 and ofsy 0 gives (32, 16).
		/// </summary>
		public int[] GetCellCenter(int xi, int yi, int ofsx, int ofsy) {
			getCellCenter_tmp[0] = GetIsometricX(xi, yi) + 30 + (ofsx - ofsy) * 2;
			getCellCenter_tmp[1] = GetIsometricY(xi, yi) + 15 + (ofsx + ofsy);
			return getCellCenter_tmp;
		}

		public int[] GetCellCenter(int xi, int yi) {
			return GetCellCenter(xi, yi, 0, 0);
		}

		/// <summary>
		/// isoX 10, isoY 5 gives top view (20, 0), and TransformIsometricView(20, 0) returns (10,
		/// 5). Odd isoX is truncated by the /2, so isoX 11 comes back as 10.
		/// </summary>
		public int TransformTopViewX(int isoX, int isoY) {
			return isoX + isoY * 2;
		}

		public int TransformTopViewY(int isoX, int isoY) {
			return isoY - isoX / 2;
		}

		public int[] TransformTopView(int isoX, int isoY) {
			transormTopView_tmp[0] = TransformTopViewX(isoX, isoY);
			transormTopView_tmp[1] = TransformTopViewY(isoX, isoY);
			return transormTopView_tmp;
		}

		/// <summary>
		/// Inverts the TransformTopView mapping. Integer halving truncates, so odd inputs lose
		/// their remainder.
		/// </summary>
		public int TransformIsometricViewX(int topX, int topY) {
			return topX / 2 - topY;
		}

		public int TransformIsometricViewY(int topX, int topY) {
			return (topY + topX / 2) / 2;
		}

		public int[] TransformIsometricView(int topX, int topY) {
			transormIsometricView_tmp[0] = TransformIsometricViewX(topX, topY);
			transormIsometricView_tmp[1] = TransformIsometricViewY(topX, topY);
			return transormIsometricView_tmp;
		}

		/// <summary>
		/// Masking lo stops its sign from spreading into the high word. For example, hi 1 and lo -1
		/// give 0x1FFFFFFFF, which is 8589934591.
		/// </summary>
		public long IntsToLong(int hi, int lo) {
			return (long) hi << 32 | (long) lo & 0xffffffffL;
		}

		/// <summary>
		/// A null array sums to 0. In the default unchecked context, overflow wraps without an
		/// error.
		/// </summary>
		public static long Sum(long[] list) {
			if (list == null) {
				return 0L;
			}

			long num = 0L;
			for (int i = 0; i < list.Length; i++) {
				num += list[i];
			}

			return num;
		}

		public static int Sum(int[] list) {
			if (list == null) {
				return 0;
			}

			int num = 0;
			for (int i = 0; i < list.Length; i++) {
				num += list[i];
			}

			return num;
		}

		/// <summary>
		/// A null array gives 0, but an empty array divides by zero and throws. The average
		/// truncates, so {1, 2} gives 1.
		/// </summary>
		public static int Avg(int[] list) {
			if (list == null) {
				return 0;
			}

			int num = 0;
			for (int i = 0; i < list.Length; i++) {
				num += list[i];
			}

			return num / list.Length;
		}

		public static void ArrayInit(int[] list, int value) {
			for (int i = 0; i < list.Length; i++) {
				list[i] = value;
			}
		}

		public static void ArrayChange(int[] list, int index1, int index2) {
			int num = list[index1];
			list[index1] = list[index2];
			list[index2] = num;
		}

		public static void ArrayChange(object[] list, int index1, int index2) {
			object obj = list[index1];
			list[index1] = list[index2];
			list[index2] = obj;
		}

		/// <summary>
		/// Swaps two elements in place. SetElementAt takes the element first and the index second.
		/// </summary>
		public static void ArrayChange(java.util.Vector list, int index1, int index2) {
			object element = list.ElementAt(index1);
			list.SetElementAt(list.ElementAt(index2), index1);
			list.SetElementAt(element, index2);
		}

		public static void ArrayInit(int[][] list, int value) {
			for (int i = 0; i < list.Length; i++) {
				for (int j = 0; j < list[i].Length; j++) {
					list[i][j] = value;
				}
			}
		}

		public static void ArrayInit(bool[][] list, bool value) {
			for (int i = 0; i < list.Length; i++) {
				for (int j = 0; j < list[i].Length; j++) {
					list[i][j] = value;
				}
			}
		}

		/// <summary>
		/// Every row gets a new array, so the copy shares no arrays with the source and keeps
		/// jagged row lengths. A null row throws.
		/// </summary>
		public static int[] ArrayCopy(int[] list) {
			int[] array = new int[list.Length];
			java.lang.JSystem.Arraycopy(list, 0, array, 0, list.Length);
			return array;
		}

		public static int[][] ArrayCopy(int[][] list) {
			int[][] array = new int[list.Length][];
			for (int i = 0; i < list.Length; i++) {
				array[i] = new int[list[i].Length];
				java.lang.JSystem.Arraycopy(list[i], 0, array[i], 0, list[i].Length);
			}

			return array;
		}

		public static int[][][] ArrayCopy(int[][][] list) {
			int[][][] array = new int[list.Length][][];
			for (int i = 0; i < list.Length; i++) {
				array[i] = ArrayCopy(list[i]);
			}

			return array;
		}

		/// <summary>
		/// Returns a new {0, 0, 32, 32} array whatever img is, and also keeps it in
		/// getImageRect_tmp.
		/// </summary>
		public static int[] GetImageRect(Image img) {
			getImageRect_tmp = new int[4] {0, 0, 32, 32};
			return getImageRect_tmp;
		}

		/// <summary>
		/// Searches the rows in order for the first one whose column 0 equals scrId. It returns
		/// that row itself, not a copy, or null if no row matches.
		/// </summary>
		public int[] SearchScript(int[][] script, int scrId) {
			for (int i = 0; i < script.Length; i++) {
				if (script[i][0] == scrId) {
					return script[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Reduces month to its offset within a three-month block, so 3 to 5, 6 to 8 and 9 to 11
		/// each become 0 to 2, while other months use % 12. It returns offset * 86400 + time. For
		/// example, month 4 with time 3600 gives 90000, which GetSeasonHour turns into 25.
		/// </summary>
		public int GetSeasonTime(int month, int time) {
			if (3 <= month && month <= 5) {
				month -= 3;
			}
			else if (6 <= month && month <= 8) {
				month -= 6;
			}
			else if (9 <= month && month <= 11) {
				month -= 9;
			}
			else {
				month %= 12;
			}

			return month * 24 * 60 * 60 + time;
		}

		public int GetSeasonHour(int month, int time) {
			return GetSeasonTime(month, time) / 3600;
		}

		public void DrawRankingGauge(Graphics g, int x, int y, int w, int value, int max, int color) {
		}

		public void DrawGauge(Graphics g, int x, int y, int w, int value, int max, Seb seb) {
			// Uses frames 0, 1 and 2 for the background and frame 3 for the fill.
			DrawGauge(g, x, y, w, value, max, seb, 0, 1, 2, 3);
		}

		public void DrawGauge(Graphics g, int x, int y, int w, int value, int max, Seb seb, int fillFrame) {
			DrawGauge(g, x, y, w, value, max, seb, 0, 1, 2, fillFrame);
		}

		/// <summary>
		/// A max of 0 or less is treated as value 1 of max 1, so the gauge shows full. The caps
		/// take their widths from the sprites, the middle frame is stretched or cropped to the
		/// inner width through DrawSeb, and the fill is drawn one pixel lower. With w 100, caps of
		/// 4 and 4, value 30 and max 60, the fill is 92 * 30 / 60 = 46.
		/// </summary>
		public void DrawGauge(Graphics g, int x, int y, int w, int value, int max, Seb seb, int bgLeftFrame, int bgRightFrame, int bgMiddleFrame, int fillFrame) {
			if (max <= 0) {
				value = 1;
				max = 1;
			}

			int leftW = seb.GetSprite(bgLeftFrame, 0)[4];
			int rightW = seb.GetSprite(bgRightFrame, 0)[4];
			value = Clamp(value, 0, max);
			int fillW = 0;
			if (max > 0) {
				fillW = value * (w - leftW - rightW) / max;
			}

			ResourceManager res = seb.GetManager();
			seb.DrawFrame(g, x, y, res.img, bgLeftFrame, -1);
			seb.DrawFrame(g, x + w - rightW, y, res.img, bgRightFrame, -1);
			if (w - leftW - rightW > 0) {
				DrawSeb(g, x + leftW, y, seb, res.img, bgMiddleFrame, 1000, 1000, w - leftW - rightW, -1);
			}

			if (fillW > 0) {
				DrawSeb(g, x + leftW, y + 1, seb, res.img, fillFrame, 1000, 1000, fillW, -1);
			}
		}

		/// <summary>
		/// Eases from v0 to v1 over the first length / 2 frames, then back over the rest with
		/// edging negated. With length 10, frames 0 to 5 use the first half, and frame 6 is frame 1
		/// of the return half. With length 11, the halves are 5 and 6 frames.
		/// </summary>
		public static int Easing2(int v0, int v1, int length, int frame, int edging) {
			if (frame <= length / 2) {
				return kairo.unity.graph.Graph.Easing(v0, v1, length / 2, frame, edging);
			}

			return kairo.unity.graph.Graph.Easing(v1, v0, length - length / 2, frame - length / 2, -edging);
		}

		/// <summary>
		/// Reads record 1 of RSRES_XLS as an archive, loads each table by file name, and sets the
		/// lists without tables to empty arrays so they are never null. The finally block closes
		/// the archive even when a load throws, and the exception still propagates; lists assigned
		/// before the failure keep their new values.
		/// </summary>
		public void LoadGameData() {
			kairo.unity.io.JarInflater ji = new kairo.unity.io.JarInflater(kairo.unity.io.RecordStore.ReadRecord(1, RSRES_XLS));
			try {
				chipModel_ = (data.ChipModel[]) AdjustDataList(data.BaseData.LoadTable<data.ChipModel>(ji, "chip.txt"), 0);
				charList_ = (data.Character[]) AdjustDataList(data.BaseData.LoadTable<data.Character>(ji, "char.txt"), 3);
				survivalList_ = (data.Survival[]) AdjustDataList(data.BaseData.LoadTable<data.Survival>(ji, "survival.txt"), 4);
				enemyList_ = (data.Enemy[]) AdjustDataList(data.BaseData.LoadTable<data.Enemy>(ji, "enemy.txt"), 5);
				eventList_ = (data.FixEvent[]) AdjustDataList(data.BaseData.LoadTable<data.FixEvent>(ji, "event.txt"), 6);
				courseList_ = (data.Course[]) AdjustDataList(data.BaseData.LoadTable<data.Course>(ji, "course.txt"), 8);
				areaList_ = (data.Area[]) AdjustDataList(data.BaseData.LoadTable<data.Area>(ji, "area.txt"), 9);
				islandList_ = data.BaseData.LoadTable<data.Island>(ji, "island.txt");
				equipList_ = data.BaseData.LoadTable<data.Equip>(ji, "equip.txt");
				consList_ = data.BaseData.LoadTable<data.Consumables>(ji, "cons.txt");
				skillList_ = data.BaseData.LoadTable<data.Skill>(ji, "skill.txt");
				trophyList_ = data.BaseData.LoadTable<data.Trophy>(ji, "trophy.txt");
				researchList_ = data.BaseData.LoadTable<data.Research>(ji, "research.txt");
				rebuildList_ = data.BaseData.LoadTable<data.Rebuild>(ji, "rebuild.txt");
				vehicleList_ = new data.VehicleModel[0];
				searchEventList_ = new data.SearchEvent[0];
				groupList_ = new data.Group[0];
				installList_ = new data.Install[0];
				motionList_ = new data.Motion[0];
				worldChipModelList_ = new data.WorldChipModel[0];
				skillGroup_ = new data.SkillGroup[0];
				clientList_ = new data.Client[0];
				newsList_ = new data.News[0];
				lineupList_ = new data.Lineup[0];
				skillEffectList_ = new data.SkillEffect[0];
				harvestList_ = new data.Harvest[0];
				talkList_ = new data.Talk[0];
				// Stage rows are built one by one, and column 1 of each row is also copied into
				// the static Stage.typeName at the same index.
				string[][] rows = data.BaseData.ReadTable(ji, "stage.txt");
				stageList_ = new data.Stage[rows.Length];
				data.Stage.typeName = new string[rows.Length];
				for (int n = 0; n < rows.Length; n++) {
					stageList_[n] = new data.Stage(rows[n]);
					data.Stage.typeName[n] = rows[n][1];
				}
				// Only column 0 of each help row is kept.
				rows = data.BaseData.ReadTable(ji, "help.txt");
				helpText_ = new string[rows.Length];
				for (int n = 0; n < rows.Length; n++) {
					helpText_[n] = rows[n][0];
				}
			} finally {
				ji.Close();
			}
		}

		/// <summary>
		/// True when the saved selection-type slot in the system save ints is 0.
		/// </summary>
		public bool IsSelectModeNormal() {
			return apdat_.sysSave_.ints[SYSSAVEI_CUR_SELECT_TYPE] == 0;
		}

	}
}
