public static class SaveManager
{
	public static void SaveData_All()
	{
	}
}
