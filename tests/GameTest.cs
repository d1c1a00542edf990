using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays in its own persistentDataPath, through the scene the start program builds.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string m_strDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected Scene m_cScene;

	protected GameTest()
	{
		Directory.CreateDirectory(m_strDataPath);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", m_strDataPath);
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", "English");
		Environment.SetEnvironmentVariable("GAME_SEED", "1");
	}

	public void Dispose() => Directory.Delete(m_strDataPath, true);

	/// <summary>Starts the program as the host does: the scene, Awake, the first frame.</summary>
	protected Scene Start(string strLanguage = "English")
	{
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", strLanguage);
		m_cScene = new Scene();
		m_cScene.Start();
		return m_cScene;
	}

	/// <summary>Starts with the story seen (the tutorial done when asked) and the sword at nSwordIDX, and presses start: the forge.</summary>
	protected void Start_At_Forge(bool bTutorialDone = false, int nSwordIDX = 0)
	{
		Start();
		DataManager.Tutorial.bStoryDone = true;
		DataManager.Tutorial.bTutorialDone = bTutorialDone;
		DataManager.Sword_Data.nSword_IDX = nSwordIDX;
		DataManager.Set_Sword_Value();
		Run("click TitleGUI_Ctrl Evt_Btn_GameStart");
	}

	/// <summary>Runs typed commands, one a line, and returns what they printed.</summary>
	protected string Run(params string[] arrCommand)
	{
		string strOut = "";
		foreach (string strCommand in arrCommand)
			strOut += m_cScene.Run(strCommand);
		return strOut;
	}
}
