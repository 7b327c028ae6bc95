// Stand-in for Unity's modules UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Analytics and UnityEngine.SocialPlatforms, which are not on these machines: only
// what src/, the Google Play Games stand-in and the example use. Nothing is drawn.

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = string.Empty;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// The scene asked for last; the host builds it.
		/// </summary>
		public static string requested;

		/// <summary>
		/// Destroys the old scene's objects and records the scene asked for.
		/// </summary>
		public static void LoadScene (string sceneName) {
			Engine.Unload();
			requested = sceneName;
		}
	}
}

namespace UnityEngine.Analytics {
}

namespace UnityEngine.SocialPlatforms {

	public class LocalUser {
		public bool authenticated;
	}

	public class Score {
		public string formattedValue;
	}
}
