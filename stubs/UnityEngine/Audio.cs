// Stand-in for Unity: audio sources and clips (no sound: a clip plays for one second of game time
// unless it loops).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }
	}

	public sealed class AudioSource : Component
	{
		float left;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool bypassEffects { get; set; }
		public float dopplerLevel { get; set; } = 1;
		public float maxDistance { get; set; } = 500;
		public float panLevel { get; set; } = 1;

		public bool isPlaying { get { return left > 0; } }

		public void Play()
		{
			left = clip != null ? 1 : 0;
		}

		public void Stop()
		{
			left = 0;
		}

		internal void Tick( float dt )
		{
			if( left > 0 && !loop ) left -= dt;
		}
	}
}
