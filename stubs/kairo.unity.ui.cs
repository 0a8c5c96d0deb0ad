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

namespace kairo.unity.ui {
	public static class CL {
		public const int LEFT = 0;
		public const int RIGHT = 0;
		public const int UP = 0;
		public const int DOWN = 0;
		public const int SFT_L = 0;
	}

	public class Canvas {
		public static Canvas GetInstance() { throw new NotImplementedException(); }
		public static bool OpenBrowser(string url) { throw new NotImplementedException(); }
		public Graphics BeginPaint() { throw new NotImplementedException(); }
		public void EndPaint() { throw new NotImplementedException(); }
		public bool CheckKeyPulse(int key) { throw new NotImplementedException(); }
		public bool CheckKeyRepeat(int key) { throw new NotImplementedException(); }
		public bool CheckKeyState(int key) { throw new NotImplementedException(); }
		public void ClearKeyBuffer() { throw new NotImplementedException(); }
		public int GetKeypadState() { throw new NotImplementedException(); }
		public void SetBackground(int color) { throw new NotImplementedException(); }
		public void SetDisplayCurrent(IApplication app) { throw new NotImplementedException(); }
		public string GetSoftLabelL() { throw new NotImplementedException(); }
		public string GetSoftLabelR() { throw new NotImplementedException(); }
	}

	public class Dialog {
		public Dialog(int type, string title) { }
		public void SetText(string text) { throw new NotImplementedException(); }
		public int Show() { throw new NotImplementedException(); }
	}

	public class Font {
		public int GetHeight() { throw new NotImplementedException(); }
		public int StringWidth(string s) { throw new NotImplementedException(); }
	}

	public class Graphics {
		public static int GetColorOfRGB(int r, int g, int b) { throw new NotImplementedException(); }
		public static int[] GetAnchorPosition(int x, int y, int w, int h, int anchor) { throw new NotImplementedException(); }
		public void SetColor(int color) { throw new NotImplementedException(); }
		public void SetColor(int r, int g, int b) { throw new NotImplementedException(); }
		public int GetColor() { throw new NotImplementedException(); }
		public void FillRect(float x, float y, float w, float h) { throw new NotImplementedException(); }
		public void DrawRect(float x, float y, float w, float h) { throw new NotImplementedException(); }
		public void DrawRect2(float x, float y, float w, float h) { throw new NotImplementedException(); }
		public void DrawLine(float x1, float y1, float x2, float y2, float width) { throw new NotImplementedException(); }
		public void DrawArc(float x, float y, float w, float h, float start, float sweep, float width) { throw new NotImplementedException(); }
		public void FillArc(float x, float y, float w, float h, float start, float sweep) { throw new NotImplementedException(); }
		public void DrawString(string s, float x, float y) { throw new NotImplementedException(); }
		public void DrawString(string s, float x, float y, int anchor) { throw new NotImplementedException(); }
		public void DrawString(int value, float x, float y, int anchor) { throw new NotImplementedException(); }
		public void DrawStringBold(string s, float x, float y, int edgeColor) { throw new NotImplementedException(); }
		public void DrawImage(Image img, float x, float y, int sx, int sy, int sw, int sh) { throw new NotImplementedException(); }
		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh) { throw new NotImplementedException(); }
		public void ClipRect(float x, float y, float w, float h, bool b) { throw new NotImplementedException(); }
		public void SetClip(int x, int y, int w, int h) { throw new NotImplementedException(); }
		public void ClearClip() { throw new NotImplementedException(); }
		public void SetOrigin(float x, float y) { throw new NotImplementedException(); }
		public void SetRenderMode() { throw new NotImplementedException(); }
		public void SetRenderMode(int mode, int a, int b) { throw new NotImplementedException(); }
		public void SetFlipMode(int mode) { throw new NotImplementedException(); }
		public Font GetFont(string name) { throw new NotImplementedException(); }
		public void PushFont(int size) { throw new NotImplementedException(); }
		public void PopFont() { throw new NotImplementedException(); }
	}

	public class Image {
		public int GetWidth() { throw new NotImplementedException(); }
		public int GetHeight() { throw new NotImplementedException(); }
	}

	public delegate void OnFinishMethod();

	public class ResourceManager {
		public ResourceManager(string img, string seb) { }
		public Seb[] seb;
		public Image[] img;
		public SoundBase[] sound;
		public string[][] list_;
		public void Dispose() { throw new NotImplementedException(); }
		public void Load(byte[] data, int mode) { throw new NotImplementedException(); }
		public void DrawSeb(Graphics g, float x, float y, int seb) { throw new NotImplementedException(); }
		public void DrawSeb(Graphics g, float x, float y, int seb, int frame) { throw new NotImplementedException(); }
		public void DrawSeb(Graphics g, float x, float y, int seb, int frame, int layer) { throw new NotImplementedException(); }
	}

	public class Seb {
		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int layer) { throw new NotImplementedException(); }
		public short[] GetBoundingRect(int frame) { throw new NotImplementedException(); }
		public ResourceManager GetManager() { throw new NotImplementedException(); }
		public int[] GetSprite(int frame, int layer) { throw new NotImplementedException(); }
		public int[][] GetSprites(int frame) { throw new NotImplementedException(); }
		public int GetMaxFrame() { throw new NotImplementedException(); }
		public void Frame() { throw new NotImplementedException(); }
		public int GetCurFrame() { throw new NotImplementedException(); }
		public string GetName() { throw new NotImplementedException(); }
	}

	public class SoundBase {
		public int GetState() { throw new NotImplementedException(); }
		public void Stop() { throw new NotImplementedException(); }
	}

	public class SoundPlayer {
		public static SoundPlayer GetInstance() { throw new NotImplementedException(); }
		public void SetVolume(int ch, int vol) { throw new NotImplementedException(); }
		public void Play(SoundBase s) { throw new NotImplementedException(); }
	}

	public class TextLayout {
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int a, int b) { throw new NotImplementedException(); }
		public void Frame() { throw new NotImplementedException(); }
		public bool IsEnd() { throw new NotImplementedException(); }
		public void SetText(string text) { throw new NotImplementedException(); }
		public void Flush() { throw new NotImplementedException(); }
	}
}
