// Master data: a motion entry (none shipped).
namespace data {
	public class Motion {
	}
}
