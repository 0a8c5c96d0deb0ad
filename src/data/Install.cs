// Master data: a install bonus (no own members; state through BaseData).
namespace data {
	public class Install : data.BaseData {
	}
}
