// A plain stand-in of the engine, for running these scripts here: clips, sources and mixer
// snapshots hold their state; no sound is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		public AudioMixerSnapshot currentSnapshot;
	}

	public class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer;

		/// <summary>Makes this the current snapshot of its mixer.</summary>
		public void TransitionTo(float timeToReach) => audioMixer.currentSnapshot = this;
	}
}
