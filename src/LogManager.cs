using UnityEngine;

/// <summary>
/// Prints the game's service logs with their kind in front, e.g. "[IAP] OnInitialized: PASS".
/// </summary>
public class LogManager : MonoBehaviour
{
	public static LogManager instance;

	void Awake()
	{
		instance = this;
	}

	public void Req_Report_Log(string strLog, Enum.LOG nKind)
	{
		Debug.Log("[" + nKind + "] " + strLog);
	}
}
