// Master data: a skill group (none shipped).
namespace data {
	public class SkillGroup {
	}
}
