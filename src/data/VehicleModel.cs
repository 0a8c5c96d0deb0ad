// Master data: a vehicle model (no own members).
namespace data {
	public class VehicleModel : data.BaseData {
	}
}
