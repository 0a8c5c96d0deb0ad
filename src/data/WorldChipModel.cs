// Master data: a world map chip model (none shipped).
namespace data {
	public class WorldChipModel {
	}
}
