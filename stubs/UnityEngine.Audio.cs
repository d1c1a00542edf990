// Stand-in for UnityEngine audio (AudioClip, AudioSource): nothing is heard. Clips are blank placeholders named
// after their Resources path; playing prints the clip's name ("[Sound] Sound/BUTTON" for a one-shot,
// "[Music] Music/TITLE" for a looping track, "[Music] stop" when it stops) and the source keeps its clip and state.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = loop;
			Console.WriteLine((loop ? "[Music] " : "[Sound] ") + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine("[Music] stop");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Console.WriteLine("[Sound] " + clip.name);
		}
	}
}
