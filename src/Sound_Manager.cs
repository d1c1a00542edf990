using UnityEngine;

/// <summary>
/// Plays the effect sounds and the background music, each only while its setup toggle is on.
/// Clips come from Resources: Sound/<SOUND name> and Music/<MUSIC name>.
/// </summary>
public class Sound_Manager : MonoBehaviour
{
	public static Sound_Manager instance;

	[Header("Audio Source")]
	public AudioSource m_asMusic;
	public AudioSource m_asSound;

	void Awake()
	{
		instance = this;
		m_asMusic.loop = true;
	}

	public void Req_Play_Sound(Enum.SOUND nSound)
	{
		if (DataManager.Setup_Data.bSound == false)
			return;

		m_asSound.PlayOneShot(Resources.Load<AudioClip>("Sound/" + nSound));
	}

	public void Req_Play_Music(Enum.MUSIC nMusic)
	{
		if (DataManager.Setup_Data.bMusic == false)
			return;

		AudioClip clip = Resources.Load<AudioClip>("Music/" + nMusic);

		// 같은 곡이 이미 나오고 있으면 처음부터 다시 틀지 않는다
		if (m_asMusic.isPlaying && m_asMusic.clip == clip)
			return;

		m_asMusic.clip = clip;
		m_asMusic.Play();
	}

	public void Req_Stop_Music()
	{
		m_asMusic.Stop();
	}
}
