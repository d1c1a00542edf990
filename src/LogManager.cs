using UnityEngine;

public class LogManager : MonoBehaviour
{
	public static LogManager instance;

	void Awake()
	{
		instance = this;
	}

	public void Req_Report_Log(string strLog, Enum.LOG nKind)
	{
	}
}
