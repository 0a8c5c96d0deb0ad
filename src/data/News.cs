// Master data: a news entry (none shipped).
namespace data {
	public class News {
	}
}
