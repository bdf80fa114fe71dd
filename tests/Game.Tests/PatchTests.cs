using System.IO;
using UnityEngine;
using Xunit;

// Patch and bundles (AssetPatchDownloader, AssetBundleManager): the editor path skips the patch; a
// patch download that cannot reach the patch host stops start-up at LogoScene.
[Collection("engine")]
public class PatchTests
{
	[Fact]
	public void EditorPathSkipsThePatch()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 450");
		Assert.True(AssetBundleManager.IsDone());
		Assert.False(GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>().IsStart());
		// the login went on: the new account's popup asks how to start
		Assert.True(GameObject.Find("GameStartPopup").activeSelf);
	}

	// As on a device, where the patch is not done yet: LogoScene starts the download itself.
	[Fact]
	public void PatchListThatCannotBeFetchedStopsTheStart()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		AssetBundleManager.SetDone(false);
		try
		{
			Run.Commands(output, "frames 600", "show");
		}
		finally
		{
			AssetBundleManager.SetDone(true);
		}
		AssetPatchDownloader patch = GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>();
		Assert.Equal(PatchSequence.PatchSequence_NetworkFail, patch.GetCurSeq());
		// no login, no next level: only the OK popup, whose OK leaves the game
		Assert.False(GameObject.Find("NetManager").GetComponent<s_NetManager>().IsConnected());
		Assert.False(GameObject.Find("GameStartPopup").activeSelf);
		string text = output.ToString();
		// no level after LogoScene (the second line is the show command's)
		Assert.StartsWith("level LogoScene\nlevel LogoScene\n", text.Replace("\r", ""));
		Assert.Contains("Ok_OK: UIButton", text);
	}
}
