using UnityEngine;
using Xunit;

public class HomeTests
{
	[Fact]
	public void TitleRoutesToHomeWhenTutorialDone()
	{
		TestEnv.StartHome("PP_TUTORIAL=1");
		Assert.Equal((int)SceneType.Home, Application.loadedLevel);
		Assert.NotNull(TestEnv.Find("UI Root"));
	}
}
