// Stand-in for the framework's offscreen surface: there is no renderer here, so it holds a blank image.
using kairo.unity.ui;

namespace kairo.unity.graphics {
	public class Offscreen {
		public Image Image { get; set; } = new Image();
		public void Dispose() { Image = null; }
	}
}
