/*
 * Tests drive the game through the runner imported from Play: Run launches a session from a
 * command string, optionally seeded with a preferences value, and returns the logged output, while
 * Then continues that session and Get and Go look up components and objects by path. Tests that
 * reuse one Prefs() value across several Run calls rely on each launch seeing what the previous
 * one saved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Launch, title, stage select and rating, and the rules under them.</summary>
public class TitleTests
{
	[Fact]
	public void LaunchAsksForTheSplashInTheFreeBuildOnlyAndAdAnswersReachTheScene()
	{
		// With no build command the free build is used, so the interstitial request is logged
		// before the Title scene.
		string free = Run("start; wait 0.1");
		Assert.Contains("ad: interstitial requested\nscene Title", free);
		Assert.Equal(1, Define.howManyCallAdmobInterstitial);
		string paid = Run("build PAYMENT; start; wait 0.1");
		Assert.DoesNotContain("ad:", paid);
		Assert.Contains("scene Title", paid);

		// A load is noted and a close moves on (the Loading script held before it asks).
		Run("start");
		Get<LoadingScript>("MyUI").enabled = false;
		// With the script disabled, the load message only sets the flag, and the close alone has
		// to bring up Title within 0.1 s.
		Then("send AdmobListener AdmobInterstitialLoaded");
		Assert.True(Get<LoadingScript>("MyUI").isLoadAdmob);
		Assert.Contains("scene Title", Then("send AdmobListener AdmobInterstitialClosed; wait 0.1"));
		// Clicking A waits long enough to reach Main, so this checks that the Main scene also
		// records the load.
		Then("click Start; click A; wait 0.3; send AdmobListener AdmobInterstitialLoaded");
		Assert.True(Main.isLoadAdmob);
	}

	[Fact]
	public void TitlePageFollowsLanguageAndBuildAndReopensTheSavedPage()
	{
		// The LITE build in Japanese shows the JA root with the more-apps button and a bottom
		// anchor of 146, and the select page keeps that offset.
		Run("build LITE; language Japanese; start; wait 0.1");
		Assert.True(Go("JA").activeInHierarchy);
		Assert.Null(Go("EN"));
		Assert.NotNull(Go("JA/Bottom/btn_moreApps"));
		Assert.Equal(146, Get<UIWidget>("JA/Bottom").bottomAnchor.absolute);
		Then("click Start");
		Assert.Equal(146, Get<UIWidget>("Panel/Center/BASE/Bottom").bottomAnchor.absolute);

		string prefs = Prefs();
		// A fresh launch falls back to the EN root with no more-apps button and a zero offset.
		Run(prefs, "start; wait 0.1");
		Assert.True(Go("EN").activeInHierarchy);
		Assert.Null(Go("btn_moreApps"));
		Assert.Equal(0, Get<UIWidget>("EN/Bottom").bottomAnchor.absolute);
		Assert.Null(Go("SelectPanel"));
		// Clicking Start saves the select page, so the next launch opens SelectPanel instead of
		// BasicPanel.
		Then("click Start");
		Run(prefs, "start; wait 0.1");
		Assert.NotNull(Go("SelectPanel"));
		Assert.Null(Go("BasicPanel"));
	}

	[Fact]
	public void SelectPageUnlocksClearedStagesAndDrawsTheRoutesIn()
	{
		// Cleared stages are a string of letters; A is listed, so it is clickable and lit, while B
		// is not, so it gets the off sprite, a disabled collider and a grey hover.
		Run(Prefs("prefKeyClearedStage s AQSXZW"), "start; wait 0.1; click Start");
		Assert.True(Get<BoxCollider>("Container/A").enabled);
		Assert.Equal("alphabet_A_0_on", Get<UISprite>("A/Alphabet").spriteName);
		Assert.True(Get<UISprite>("A/Line").enabled);
		Assert.False(Get<BoxCollider>("Container/B").enabled);
		Assert.Equal("alphabet_B_0_off", Get<UISprite>("B/Alphabet").spriteName);
		Assert.Equal(new Color(0.87f, 0.87f, 0.87f), Get<UIButton>("Container/B").hover);
		Assert.Contains("B can't be clicked", Then("click B"));
		// X is reached from Q and S but not R; Z from W and X but not Y; Y is locked.
		Assert.Equal(new[] { true, false, true }, new[] { "X/LineL", "X/LineC", "X/LineR" }.Select(l => Get<UISprite>(l).enabled));
		Assert.Equal(new[] { true, true, false }, new[] { "Z/LineL", "Z/LineC", "Z/LineR" }.Select(l => Get<UISprite>(l).enabled));
		Assert.False(Get<UISprite>("Y/LineL").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("prefKeyTitlePageSelect"));

		// The back key returns from the select page, then quits.
		Assert.Contains("sound se_btn_common", Then("key escape"));
		Assert.NotNull(Go("BasicPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("prefKeyTitlePageSelect", 5));
		Then("click Start; click Back");
		Assert.Null(Go("SelectPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("prefKeyTitlePageSelect", 5));
		Assert.False(Application.quitRequested);
		// On the basic page the same key quits instead of going back.
		Assert.Contains("quit", Then("key escape"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ChoosingAStagePlaysItsVoiceSavesItAndLoadsMainLater()
	{
		// At 0.15 s the voice has played and the stage is saved, but Main only loads during the
		// next 0.1 s.
		string said = Run(Prefs("prefKeyClearedStage s AC"), "start; wait 0.1; click Start; click C; wait 0.15");
		Assert.Contains("sound se_voice_c", said);
		Assert.Equal("C", PlayerPrefs.GetString("prefKeyTargetStage"));
		Assert.Equal("Title", Application.loadedLevelName);
		Then("wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void MoreAppsPlaysTheButtonSoundAndOpensTheStore()
	{
		string said = Run("build NONE; start; wait 0.1; click btn_moreApps");
		Assert.Contains("sound se_btn_common\nopen URL " + MyUtility.moreAppsURL, said);
	}

	[Fact]
	public void RatingIsAskedOnTheThirdGameAndStopsWhenNeverIsAnswered()
	{
		// The first two runs go to Main and count as games, so only the third launch asks for a
		// rating.
		string prefs = Prefs();
		Assert.DoesNotContain("rating", Run(prefs, ToMain));
		Assert.DoesNotContain("rating", Run(prefs, ToMain));
		Assert.Contains("rating dialog shown", Run(prefs, "start; wait 0.1"));
		Then("send PleaseListener PleaseNever");
		Assert.Equal(1, PlayerPrefs.GetInt("prefKeyPleaseNever"));
		Assert.DoesNotContain("rating", Run(prefs, "start; wait 0.1"));
	}

	[Fact]
	public void RatingIntervalAndAnswers()
	{
		// The old date is one minute past the rating interval, while the recent one is well inside
		// it.
		string old = DateTime.UtcNow.AddMinutes(-MyUtility.getPleaseRateInterval() - 1).ToString(Define.dateFormat);
		string recent = DateTime.UtcNow.AddMinutes(-1).ToString(Define.dateFormat);
		Assert.Contains("rating", Run(Prefs("prefKeyHowManyGames i 5", "prefKeyLastPleaseDate s " + old), "start; wait 0.1"));
		Assert.NotEqual(old, PlayerPrefs.GetString("prefKeyLastPleaseDate"));
		Assert.DoesNotContain("rating", Run(Prefs("prefKeyHowManyGames i 5", "prefKeyLastPleaseDate s " + recent), "start; wait 0.1"));
		// When no date has been saved, the game count alone is enough to ask.
		Assert.Contains("rating", Run(Prefs("prefKeyHowManyGames i 5"), "start; wait 0.1"));
		// The never flag wins over the game count.
		Assert.DoesNotContain("rating", Run(Prefs("prefKeyHowManyGames i 2", "prefKeyPleaseNever i 1"), "start; wait 0.1"));

		// A later answer leaves the flag at 0, while rating now stops the prompts just as never
		// does.
		Run("start; wait 0.1; send PleaseListener PleaseRater");
		Assert.Equal(0, PlayerPrefs.GetInt("prefKeyPleaseNever"));
		Then("send PleaseListener PleaseNow");
		Assert.Equal(1, PlayerPrefs.GetInt("prefKeyPleaseNever"));
	}

	[Fact]
	public void DebugLogPrintsOnlyWhileOutputIsOn()
	{
		Assert.DoesNotContain("actionStart", Run("start; wait 0.1; click Start"));
		// The switch is static and shared, so finally turns it back off to keep other tests quiet.
		MyDebug.output = true;
		try
		{
			Assert.Contains("actionStart", Run("start; wait 0.1; click Start"));
		}
		finally
		{
			MyDebug.output = false;
		}
	}
}
