// Master data: a harvest entry (none shipped).
namespace data {
	public class Harvest {
	}
}
