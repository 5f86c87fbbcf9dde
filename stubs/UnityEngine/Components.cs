// Stand-in for the Unity engine's audio, camera and attribute types that the scripts use, and for
// the uGUI Slider and Text (UnityEngine.UI). It is not Unity's code.
using System;

namespace UnityEngine {

	public class AudioSource : Behaviour {

		public float volume = 1;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour {
	}

	public class Camera : Behaviour {

		public float fieldOfView = 60;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {

		public readonly Type type;

		public RequireComponent (Type requiredComponent) {
			type = requiredComponent;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute {

		public TextAreaAttribute (int minLines, int maxLines) {
		}
	}
}

namespace UnityEngine.UI {

	public class Slider : MonoBehaviour {

		public float value;
	}

	public class Text : MonoBehaviour {

		public string text = "";
	}
}

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// Nothing of this namespace is called; MenuManager only imports it.
	/// </summary>
	public interface ISocialPlatform {
	}
}
