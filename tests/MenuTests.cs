using Xunit;
using UnityEngine;

public class MenuTests {
	[Fact]
	public void LoadingShowsTheTargetsTipThenLoadsItUnlessKeptLoading() {
		Game.Start();
		MenuController.GetInstance().LoadScene("World01-Level01");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Collect every star to finish the level.", GameObject.FindGameObjectWithTag("TipText").GetComponent<TextMesh>().text);
		EngineHost.Wait(0.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		EngineHost.Wait(0.2f);
		Assert.Equal("World01-Level01", Application.loadedLevelName);
		MenuController.GetInstance().LoadScene("LevelMap01");
		Game.loading.keepLoading = true;
		EngineHost.Wait(2f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}
}
