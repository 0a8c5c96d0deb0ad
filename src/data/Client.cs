// Master data: a client of a request (none shipped).
namespace data {
	public class Client {
	}
}
