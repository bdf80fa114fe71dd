using UnityEngine;
using Xunit;

// The data the jobs load: every reader of s_LevelManager.LoadData and every table of TBLManager.
[Collection("engine")]
public class DataTests
{
	[Fact]
	public void LevelManagerLoadsEveryTable()
	{
		Run.Start();
		s_LevelManager levelManager = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		Assert.True(levelManager.LoadData());
		for (TBL_NAME name = TBL_NAME.eTN_PLAYER_TBL; name < TBL_NAME.eTN_MAX; ++name)
			Assert.NotNull(levelManager.m_TBLManager.GetTable(name));
		Assert.Equal(10, levelManager.m_BallDataManager.m_BallList.Count);
	}
}
