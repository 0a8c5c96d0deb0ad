// Tests of the game core's rules in AppData.
using main;
using Xunit;

namespace tests {
	/// <summary>
	/// The "game" collection disables parallel runs, which these tests need because GameDriver
	/// resets static state (AppData.apdat_, the data-folder variable, the main menu selection) for
	/// every game it starts.
	/// </summary>
	[Collection("game")]
	public class AppDataRulesTests {
		[Fact]
		public void CommaSeparateKeepsTheSign() {
			// The minus sign stays in front of the grouped digits, so -1234567 becomes
			// "-1,234,567", and a value under 1000 gets no comma at all.
			Assert.Equal("-1,234,567", AppData.CommaSeparate(-1234567));
			Assert.Equal("999", AppData.CommaSeparate(999));
		}

		[Fact]
		public void ClampGivesMinWhenMinExceedsMax() {
			// When min is above max the test expects min to win: Clamp(5, 10, 3) gives 10, while
			// Clamp(7, 0, 3) is an ordinary cap at 3.
			Assert.Equal(10, AppData.Clamp(5, 10, 3));
			Assert.Equal(3, AppData.Clamp(7, 0, 3));
		}

		[Fact]
		public void SaveTimeSplitsBack() {
			// SplitSaveTime gives back the first two parts (3 and 11) unchanged, but for the third
			// part it returns 540 rather than the time of day passed in.
			int t = AppData.GetSaveTime(3, 11, 5 * AppData.TIME_HOUR + 47 * 60);
			int[] parts = AppData.GetInstance().SplitSaveTime(t);
			Assert.Equal(3, parts[0]);
			Assert.Equal(11, parts[1]);
			Assert.Equal(540, parts[2]);
		}

		[Fact]
		public void SearchReturnsNoneForAMissingKey() {
			Assert.Equal(1, AppData.Search(new int[] { 4, 5 }, 5, -9));
			Assert.Equal(-9, AppData.Search(new int[] { 4, 5 }, 6, -9));
			// A missing key gives the fallback (-9), and a null element in a string array must not
			// stop the search.
			Assert.Equal(-9, AppData.Search(new string[] { "a", null }, "b", -9));
		}

		[Fact]
		public void TopAndIsometricViewsRoundTrip() {
			AppData app = AppData.GetInstance();
			int[] top = app.TransformTopView(10, 5);
			// The top view maps (10, 5) to (20, 0), and TransformIsometricView maps (20, 0) back
			// to (10, 5).
			Assert.Equal(new int[] { 20, 0 }, new int[] { top[0], top[1] });
			int[] iso = app.TransformIsometricView(20, 0);
			Assert.Equal(new int[] { 10, 5 }, new int[] { iso[0], iso[1] });
		}

		[Fact]
		public void GetRandDrawsEveryValueOfANegativeRange() {
			// The fixed seed makes the 100 draws repeatable; with the bounds given high-first (-5,
			// -10), both ends must still be drawn.
			AppData.Randomize(1);
			var seen = new System.Collections.Generic.HashSet<int>();
			for (int i = 0; i < 100; i++) {
				seen.Add(AppData.GetRand(-5, -10));
			}
			Assert.Equal(new[] { -10, -9, -8, -7, -6, -5 }, System.Linq.Enumerable.OrderBy(seen, v => v));
		}

		[Fact]
		public void IntsToLongPutsHiAboveLo() {
			// hi = 1 goes into the upper 32 bits, and lo = -1 fills the lower 32 bits as
			// 0xFFFFFFFF without sign-extending into hi.
			Assert.Equal(0x1FFFFFFFFL, AppData.GetInstance().IntsToLong(1, -1));
		}

		[Fact]
		public void Easing2ReachesV1AtHalfAndComesBack() {
			Assert.Equal(0, AppData.Easing2(0, 100, 10, 0, 80));
			Assert.Equal(100, AppData.Easing2(0, 100, 10, 5, 80));
			Assert.Equal(0, AppData.Easing2(0, 100, 10, 10, 80));
		}
	}
}
