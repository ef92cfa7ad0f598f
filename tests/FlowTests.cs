using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowTests : GameTest
{
	[Fact]
	public void SplashLoadsTheMenuAfterThreeSeconds()
	{
		SceneManager.Register("Splash", () => new GameObject("Splash").AddComponent<splash>());
		SceneManager.Register("Mainmenu", () => { });
		SceneManager.LoadScene("Splash");
		Wait(2.9f);
		Assert.Equal("Splash", Scene);
		Wait(0.2f);
		Assert.Equal("Mainmenu", Scene);
	}
}
