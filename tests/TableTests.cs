/*
 * Loads the game tables straight through Table_Loader on a fresh scene, without starting the game.
 * It checks them as read from Resources and from CSV copies placed in the data folder.
 */
using System.Globalization;
using System.IO;
using Xunit;

/// <summary>The tables the whole game reads: Table_Loader from Resources, or a downloaded copy.</summary>
public class TableTests : GameTest
{
	private static void LoadTables() => new Scene().Get<Table_Loader>().Initialize();

	[Fact]
	public void Tables_load_from_resources()
	{
		LoadTables();

		Assert.True(Table_Data.m_lstSWORD_LEVEL.Count > 15);
		Assert.Equal(1, Table_Data.m_lstSWORD_LEVEL[0].nLevel);
		Assert.Equal(5, Table_Data.m_lstBossStage.Count);
		Assert.All(Table_Data.m_lstHuntStage, s => Assert.Equal(20, s.arrMonster_IDX.Length));
		Assert.NotEmpty(Table_Data.m_lstCoupon);
		Assert.NotEmpty(Table_Data.m_lstEquipment_Ring);
		Assert.NotEmpty(Table_Data.m_lstJewelSkill_Abrasive);
		Assert.NotEmpty(Table_Data.m_lstFeverJewel);
		Assert.True(Table_Data.m_stBoss_5.nBossHP > 0);
	}

	[Fact]
	public void Downloaded_table_in_persistent_path_is_read_instead()
	{
		// Each file's name picks the table it replaces; rows are comma-separated fields, followed
		// by a line holding ";".
		File.WriteAllText(Path.Combine(m_strDataPath, "1.TB_Sword.csv"), "1,Test Blade,-,Image/Game/SWORD/1,7,3,2.5,20,4\n2,Test Blade 2,-,Image/Game/SWORD/2,9,4,3,21,8\n;\n");
		File.WriteAllText(Path.Combine(m_strDataPath, "7-3.TB_JewelSkill_Capacity.csv"), "0,Capacity 0,-,JEWEL_CAPACITY_MAX,Most jewels,16,0\n;\n");

		// On a device whose decimal separator is a comma.
		CultureInfo cCulture = CultureInfo.CurrentCulture;
		// Under de-DE, "2.5" must still read as 2.5, so number parsing must not follow the current
		// culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { LoadTables(); }
		finally { CultureInfo.CurrentCulture = cCulture; }

		Assert.Equal(2, Table_Data.m_lstSWORD_LEVEL.Count);
		Assert.Equal("Test Blade", Table_Data.m_lstSWORD_LEVEL[0].strName);
		Assert.Equal(7, Table_Data.m_lstSWORD_LEVEL[0].nDamage);
		Assert.Equal(2.5f, Table_Data.m_lstSWORD_LEVEL[0].fCritical_Rate);
		Assert.Single(Table_Data.m_lstJewelSkill_Capacity);
		// Tables with no copy in the folder still come from Resources, so the jewel damage table
		// keeps more than one row.
		Assert.True(Table_Data.m_lstJEWEL_Damage.Count > 1);
	}
}
