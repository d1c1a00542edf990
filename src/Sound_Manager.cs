using UnityEngine;

public class Sound_Manager : MonoBehaviour
{
	public static Sound_Manager instance;

	void Awake()
	{
		instance = this;
	}

	public void Req_Play_Sound(Enum.SOUND nSound)
	{
	}

	public void Req_Play_Music(Enum.MUSIC nMusic)
	{
	}

	public void Req_Stop_Music()
	{
	}
}
