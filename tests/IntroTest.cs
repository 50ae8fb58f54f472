// Job: the intro (IntroMN): logo, the first-run story on its timers, skip-one and skip-all, then LoadGame into the game scene.
using UnityEngine;
using Xunit;

public class IntroTest
{
	[Fact]
	public void FirstLaunchPlaysLogoThenStoryThenLoadsGame()
	{
		// A fresh install starts at the logo; after 2.5 s the language follows the system and
		// story part s1 plays with the block hidden.
		Run.Fresh();
		IntroMN intro = Run.Find<IntroMN>("IntroMN");
		Assert.Equal(IntroMN.IntroState.logo, intro._introState);
		Run.Cmd("wait 2.5");
		Assert.Equal(Application.systemLanguage.ToString(), Localization.language);
		Assert.Equal(IntroMN.IntroState.s1, intro._introState);
		Assert.False(intro._introBlock.activeSelf);
		// After 20 s the story reaches part 4 and the block shows; tapping it loads the game scene
		// and IntroMN is gone.
		Run.Cmd("wait 20");
		Assert.Equal(4, intro.currentIntro);
		Assert.True(intro._introBlock.activeSelf);
		Run.Cmd("click IntroMN/_introBlock");
		Assert.NotNull(Engine.FindByPath("UIMN"));
		Assert.Null(Engine.FindByPath("IntroMN"));
	}

	[Fact]
	public void SecondLaunchSkipsTheStory()
	{
		Run.Fresh();
		Run.Cmd("wait 1");
		// On a relaunch the logo stays and the block shows at once, without the story.
		Run.Again();
		IntroMN intro = Run.Find<IntroMN>("IntroMN");
		Run.Cmd("wait 2.5");
		Assert.Equal(IntroMN.IntroState.logo, intro._introState);
		Assert.True(intro._introBlock.activeSelf);
		Assert.Equal(Application.systemLanguage.ToString(), Localization.language);
	}

	[Fact]
	public void NextIntroSkipsOnePartAndEndIntroAll()
	{
		Run.Fresh();
		IntroMN intro = Run.Find<IntroMN>("IntroMN");
		Run.Cmd("wait 2.5");
		// _skipBtn moves on one part; _allSkipBtn shows the block and hides the skip button.
		Run.Cmd("click _skipBtn");
		Run.Cmd("wait 1");
		Assert.Equal(1, intro.currentIntro);
		Assert.Equal(IntroMN.IntroState.s2, intro._introState);
		Run.Cmd("click _allSkipBtn");
		Assert.True(intro._introBlock.activeSelf);
		Assert.False(intro._skipBtn.activeSelf);
	}
}
