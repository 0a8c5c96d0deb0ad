// Master data: a group (no own members; state through BaseData).
namespace data {
	public class Group : data.BaseData {
	}
}
