using UnityEngine;

/// <summary>
/// Sign-in, PVP rooms and achievements of the play service.
/// </summary>
public class GooglePlayManager : MonoBehaviour
{
	public static GooglePlayManager instance;

	void Awake()
	{
		instance = this;
	}

	public void LoginGPGS()
	{
	}

	public void LogOutGPGS()
	{
	}

	public string GetUserName()
	{
		return "";
	}

	public void CreateRoom()
	{
	}

	public void ShowRoom()
	{
	}

	public void CloseRoom()
	{
	}

	public void SendToMessage(Enum.PACKETKIND nKind, Enum.ACTION nAction)
	{
	}

	public void Req_Update_Achievement()
	{
	}
}
