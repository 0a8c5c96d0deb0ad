// Master data: a talk entry (none shipped).
namespace data {
	public class Talk {
	}
}
