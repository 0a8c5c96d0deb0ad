// Tests of the choice dialog (SubForm type 1) as a form pushes it.
using form;
using Xunit;
using static tests.GameDriver;

namespace tests {
	[Collection("game")]
	public class DialogTests {
		[Fact]
		public void LeftWrapsAndSelectStoresTheChoiceAndPops() {
			GameDriver d = new GameDriver();
			d.Until(() => SubType(d.Top) == 13);
			SubForm menu = (SubForm) d.Top;
			SubForm dialog = menu.MakeDialog("どれにしますか", "上\t中\t下");
			menu.Push(dialog);
			d.Press(LEFT);
			d.Press(SELECT);
			Assert.Equal(2, dialog.result_);
			Assert.Same(menu, d.Top);
		}
	}
}
