// Job: saving and loading a game (GameData.SaveData / LoadData round trip through the save files).
using System.Collections;
using System.IO;
using Xunit;

public class SaveLoadTest
{
	[Fact]
	public void ChangedGoldAndNicknameSurviveSaveAndLoad()
	{
		Run.Fresh(1);
		Run.Cmd("wait 1");
		GameData gd = GameData.Instance;
		gd._isNowTutorial = false;
		gd._playerData.gold = 123456;
		gd._playerData._nickName = "Tester";
		gd.SaveData();
		Assert.True(File.Exists(Path.Combine(Run.DataDir, "SaveFile0.dat")));
		File.WriteAllBytes(Path.Combine(Run.DataDir, "SaveFile2.dat"), new byte[] { 0, 1, 0 });	// a damaged slot is passed over

		// A blank PlayerData means the asserted values can only come from the file.
		gd._playerData = new GameData.PlayerData();
		IEnumerator load = gd.LoadData();
		// LoadData is stepped to its end by hand rather than run as a coroutine.
		while (load.MoveNext()) { }

		Assert.Equal(123456L, gd._playerData.gold);
		Assert.Equal("Tester", gd._playerData._nickName);
	}
}
