// Master data: a search event (no own members; state through BaseData).
namespace data {
	public class SearchEvent : data.BaseData {
	}
}
