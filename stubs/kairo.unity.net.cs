// Stand-in for the framework's network exception: the application may not start.
namespace kairo.unity.net {
	public class NotPermitException : System.Exception {
		public NotPermitException(string displayMessage) : base(displayMessage) { DisplayMessage = displayMessage; }
		public string DisplayMessage { get; set; }
	}
}
