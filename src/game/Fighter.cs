// A fighter on the battle screen.
namespace game {
	public class Fighter {
		public int y_;
	}
}
