// Stand-in for the framework's offscreen surface: there is no renderer here, so it holds a blank image.
using kairo.unity.ui;
using kairo.unity.surface;

namespace kairo.unity.graphics {
	public class Offscreen {
		public Image Image { get; set; } = new Image(GameView.GetInstance().GetGameWidth(), GameView.GetInstance().GetGameHeight());
		public void Dispose() { Image = null; }
	}
}
