// Stand-in for the framework's curve helpers: eased interpolation and a quadratic Bezier.
namespace kairo.unity.graph {
	public static class Graph {
		// v0 at frame 0, v1 from frame `length` on. Between them p = frame/length is bent by
		// p + edging/100 * p * (1 - p): 0 is linear, positive eases out, negative eases in (-100..100).
		public static int Easing(int v0, int v1, int length, int frame, int edging) {
			if (length <= 0 || frame >= length) {
				return v1;
			}
			if (frame <= 0) {
				return v0;
			}
			long l = length, f = frame;
			long num = 100 * f * l + edging * f * (l - f);
			return (int) (v0 + (v1 - (long) v0) * num / (100 * l * l));
		}

		// Quadratic Bezier from (x0,y0) to (x2,y2) with control point (x1,y1), t in 0..4096; returns {x, y}.
		public static int[] Bezier(int x0, int y0, int x1, int y1, int x2, int y2, int t, int[] buf) {
			if (buf == null) {
				buf = new int[2];
			}
			long u = 4096 - t;
			buf[0] = (int) ((u * u * x0 + 2 * u * t * x1 + (long) t * t * x2) / (4096 * 4096));
			buf[1] = (int) ((u * u * y0 + 2 * u * t * y1 + (long) t * t * y2) / (4096 * 4096));
			return buf;
		}
	}
}
