using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test a job, through the scenes as the program joins them.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void SplashShowsATipThenLoadsTheGame()
	{
		Engine.Load(Scenes.Splash);
		Engine.Run(1);
		Assert.True(Object("logo").activeSelf);
		Wait(1.3);
		Assert.False(Object("logo").activeSelf);
		Assert.Contains(Text("tipText"), Find<splashScreen>().arrayString);
		Find<splashScreen>().clickNextScene();
		Assert.StartsWith("descript_", Object("loadingPicture").GetComponent<UISprite>().spriteName);
		Engine.Run(1);
		Assert.NotNull(Find<ScoreManager>());
		Assert.Null(Find<splashScreen>());
	}
}
