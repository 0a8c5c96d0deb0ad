// Stand-in for the Unity engine members the game touches (frame rate settings, coroutines).
using System.Collections;

namespace UnityEngine {
	public static class Application {
		public static int targetFrameRate { get; set; }
	}

	public class MonoBehaviour {
		// A host has no frames to spread a coroutine over: it runs to its end at once.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) {
			}
		}
	}

	public static class QualitySettings {
		public static int vSyncCount { get; set; }
	}
}
