// Stands in for the Unity engine: audio as a device that plays nothing and keeps what it was told.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {}

	public class AudioSource : Component {
		float level = 1;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public List<AudioClip> oneShots = new List<AudioClip>();
		public float volume { get { return level; } set { level = System.Math.Clamp(value, 0, 1); } }
		public void Play (){ isPlaying = true; }
		public void Stop (){ isPlaying = false; }
		public void PlayOneShot (AudioClip clip){ oneShots.Add(clip); }
	}
}
