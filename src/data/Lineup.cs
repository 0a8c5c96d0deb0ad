// Master data: a shop lineup entry (none shipped).
namespace data {
	public class Lineup {
	}
}
