/*
 * Drives the Main scene through Host command strings, several joined by semicolons, and checks the
 * results in MainController's fields, PlayerPrefs, object positions and the printed output. Most
 * tests reach the Main scene first and then play a few frames. Positions follow Host's layout:
 * stage i at x = i*100 and the launcher at (29, -180). Waits are in seconds, which Host turns into
 * 60 frames each, so the timings below mark points in the scripted sequences.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The Main scene and the rules under it.</summary>
public class MainTests
{
	/// <summary>
	/// The three slots add 50 + 30 + 20 = 100 points, enough to clear the stage. The 5 s wait
	/// outlasts the 1.5 s plus 3.4 s that the clearing sequence takes to reach the next arrow.
	/// </summary>
	const string Clear = "enter slot50 Ball; enter slot30 Ball; enter slot20 Ball; wait 5";
	/// <summary>
	/// Leaving Stop loses the ball, which after 1.1 s rests on the spring at (29, -139.5), 40.5
	/// above the launcher.
	/// </summary>
	const string OnSpring = "exit Stop Ball; wait 1.1";

	/// <summary>
	/// Passes when the two points lie within 0.01 of each other.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, expected + " expected, got " + actual);
	}

	/// <summary>
	/// Reads one argument of the most recently added tween of that type, since earlier tweens may
	/// still be attached.
	/// </summary>
	static float Arg(string path, string type, string key)
	{
		return Convert.ToSingle(Go(path).GetComponents<iTween>().Last(t => t.type == type).args[key]);
	}

	[Fact]
	public void MainStartCountsTheGameSetsTheSavedStageAndLanguage()
	{
		// Four saved games become five on start, and the C button opens the third stage at x 200
		// with stage A gone; Japanese shows the Japanese rest text.
		string said = Run(Prefs("prefKeyClearedStage s AC", "prefKeyHowManyGames i 4"), "language Japanese; start; wait 0.1; click Start; click C; wait 0.3");
		Assert.Equal(5, PlayerPrefs.GetInt("prefKeyHowManyGames"));
		Assert.Equal("C", Main.currentStage);
		Assert.Equal(new Vector2(200, 0), Main.stageOrigin);
		Assert.NotNull(Go("StageC"));
		Assert.Null(Go("StageA"));
		Assert.Contains("analytics: game transition stageC", said);
		Assert.True(Main.adStage.transform.Find("frame/txt_rest_jp").gameObject.activeSelf);
		Assert.False(Main.adStage.transform.Find("frame/txt_rest_en").gameObject.activeSelf);
	}

	/// <summary>
	/// With an orthographic size of 56.8, the camera's y stays between -56.8, where the view's top
	/// meets the stage top at 0, and -136.2 in the free build. At that lower bound the view reaches
	/// -193, 13 lower than the payment build's -123.2 bound allows. Once the ball is back on the
	/// spring, the camera holds at -107.8.
	/// </summary>
	[Fact]
	public void CameraFollowsTheBallWithinTheStageAboveTheBanner()
	{
		Run(ToMain, "put Ball 0 -100; wait 0.02");
		Assert.Equal(-100, Pos("Main Camera").y, 2);
		Then("put Ball 0 -170; wait 0.02");
		Assert.Equal(-136.2f, Pos("Main Camera").y, 2);
		Then("put Ball 10 5; wait 0.02");
		Near(new Vector3(0, -56.8f, -10), Pos("Main Camera"));
		Then(OnSpring, "put Ball 0 -20; wait 0.02");
		Assert.Equal(-107.8f, Pos("Main Camera").y, 2);
		Run("build PAYMENT", ToMain, "put Ball 0 -170; wait 0.02");
		Assert.Equal(-123.2f, Pos("Main Camera").y, 2);
	}

	[Fact]
	public void PinsGoInsideThePlayfieldTenAtMostAndTrashRemovesTheNewest()
	{
		// The screen maps 10 pixels to a unit around x 320, so a tap at 400 lands at x 8, one at
		// 130 at -19 and one at 370 at 5. At y 400, with the camera at its top bound of -56.8, the
		// pin lands at -73.6.
		string said = Run(ToMain, "tap 320 400; tap 320 631; tap 585 400; wait 0.02");
		Assert.Single(Main.myPins);
		Assert.Single(said.Split("sound se_mypin")[1..]);
		Near(new Vector3(0, -73.6f, -5), Main.myPins[0].transform.position);
		// With the ball at -170 the camera sits at -136.2. The tap at y 195 maps to -173.5 and is
		// refused, while the one at 230 maps to -170 and is kept.
		Then("put Ball 20 -170; wait 0.05; tap 320 195; tap 320 230");
		Assert.Equal(2, Main.myPins.Count);
		Assert.Equal(-170, Main.myPins[0].transform.position.y, 2);

		Run(ToMain);
		// Taps at x 100 to 370 in steps of 30 make ten pins, newest first in myPins. The eleventh
		// tap removes the oldest, and the trash button removes the newest.
		for (int x = 100; x < 400; x += 30)
			Then("tap " + x + " 400");
		GameObject oldest = Main.myPins[9];
		Then("tap 400 400");
		Assert.False(oldest);
		Assert.Equal(10, Main.myPins.Count);
		Assert.Equal(8, Main.myPins[0].transform.position.x, 2);
		Assert.Equal(-19, Main.myPins[9].transform.position.x, 2);
		GameObject newest = Main.myPins[0];
		Then("click btn_trash");
		Assert.False(newest);
		Assert.Equal(9, Main.myPins.Count);
		Assert.Equal(5, Main.myPins[0].transform.position.x, 2);
	}

	[Fact]
	public void APinPopsInAndGoesOnItsFirstHit()
	{
		Run(ToMain, "tap 320 400; wait 0.05");
		GameObject pin = Main.myPins[0];
		// The pin grows in: under half size 0.05 s after the tap and full size by 0.35 s.
		Assert.True(pin.transform.Find("mypin").localScale.x < 0.5f);
		Then("wait 0.3");
		Near(Vector3.one, pin.transform.Find("mypin").localScale);
		Assert.StartsWith("mypinNormal", pin.transform.Find("mypin").GetComponent<SpriteRenderer>().sprite.name);
		string said = Then("collide Ball mypin(Clone)");
		Assert.Contains("sound se_gimmick_m", said);
		Assert.False(pin);
	}

	[Fact]
	public void TheSpringPullsTheBallAndLaunchesItWithAForceFromThePull()
	{
		// Dragging from y 490 to 290 pulls 200 pixels, or 20 units. The ball drops from -139.5 to
		// -159.5, the spring shrinks to (35.4 - 20) / 35.4, and the launch force is 9000 plus 20 /
		// 40.5 of 4000.
		string said = Run(ToMain, OnSpring, "press 570 490; move 570 290; wait 0.2");
		Assert.Single(said.Split("sound se_lever")[1..]);
		Near(new Vector3(29, -159.5f, 0), Pos("Ball"));
		Assert.Equal(15.4f / 35.4f, Go("spring").transform.localScale.y, 3);
		Assert.Contains("sound se_jump", Then("release"));
		Rigidbody2D body = Get<Rigidbody2D>("Ball");
		Assert.False(body.isKinematic);
		Assert.Equal(9000 + 20 / 40.5f * 4000, body.force.y, 1);
		Assert.Null(Go("launcher"));

		// The pull stops at 35.4; one under 1 puts the ball back without a launch.
		Run(ToMain, OnSpring, "press 570 490; move 570 -500; wait 0.05; release");
		Assert.Equal(9000 + 35.4f / 40.5f * 4000, Get<Rigidbody2D>("Ball").force.y, 1);
		// A 5-pixel drag is 0.5 units, under 1, so the ball returns to -139.5 and stays kinematic.
		Assert.DoesNotContain("se_jump", Run(ToMain, OnSpring, "press 570 490; move 570 485; wait 0.05; release"));
		Assert.True(Get<Rigidbody2D>("Ball").isKinematic);
		Near(new Vector3(29, -139.5f, 0), Pos("Ball"));
	}

	[Fact]
	public void ASlotScoresOnceASecondAndTheHudFollows()
	{
		Run(ToMain);
		Assert.True(Go("scoreDigit0") && !Go("scoreDigit1") && !Go("scoreDigit2"));
		Assert.Equal(0, Pos("scoreDigit0").x);
		// The second entry within the same second scores nothing, so there is one sound and 50
		// points. The ones digit is scoreDigit0; two digits sit at ±8.5, three at 17, 0 and -17.
		string said = Then("enter slot50 Ball; enter slot50 Ball; wait 0.45");
		Assert.Single(said.Split("sound se_getscore")[1..]);
		Assert.Equal(50, Main.stageScore);
		Assert.Equal(new[] { "num_0", "num_5" }, new[] { Get<UISprite>("scoreDigit0").spriteName, Get<UISprite>("scoreDigit1").spriteName });
		Assert.Equal(new[] { 8.5f, -8.5f }, new[] { Pos("scoreDigit0").x, Pos("scoreDigit1").x });
		Assert.Null(Go("scoreDigit2"));
		// The 50 effect rises to -164, above the slot's -170, and is gone by 1.05 s; the meter
		// shows 50 of 100 points as 0.5.
		Assert.Equal(-164, Pos("50(Clone)").y, 1);
		Then("wait 0.6");
		Assert.Equal(0.5f, Get<UISprite>("meter").fillAmount, 3);
		Assert.Null(Go("50(Clone)"));
		Then("enter slot50 Ball; enter slot30 Ball");
		Assert.Equal(100, Main.stageScore);
		Assert.Equal(new[] { "num_0", "num_0", "num_1" }, new[] { "scoreDigit0", "scoreDigit1", "scoreDigit2" }.Select(d => Get<UISprite>(d).spriteName));
		Assert.Equal(new[] { 17f, 0f, -17f }, new[] { "scoreDigit0", "scoreDigit1", "scoreDigit2" }.Select(d => Pos(d).x));
	}

	[Fact]
	public void ClearingTheStageRunsTheSequenceToTheNextArrow()
	{
		// The third slot starts the clear sounds and the stage-clear tween. Three fireworks follow
		// within 1.5 s and the tween turns back. At 4.9 s the next-tube sound plays, the slots are
		// gone and the ball is back on the spring.
		string said = Run(ToMain, "enter slot50 Ball; enter slot30 Ball; enter slot20 Ball");
		Assert.Contains("sound se_hakusyu\nsound se_stageclear", said);
		Assert.True(Go("keyGO2") && !Go("keyGO"));
		Assert.True(Get<UITweener>("UIStageClear").forward);
		Assert.True(Main.clearState);
		said = Then("wait 1.5");
		Assert.Equal(3, said.Split("sound se_fireworks").Length - 1);
		Assert.False(Get<UITweener>("UIStageClear").forward);
		Assert.Contains("sound se_next_tube", Then("wait 3.4"));
		Assert.Null(Go("StageA/slot"));
		Near(new Vector3(-3.3f, 0, 0), Go("StageA/next").transform.localPosition);
		Assert.False(Main.clearState);
		Near(new Vector3(29, -139.5f, 0), Pos("Ball"));
	}

	[Fact]
	public void ATubeRecordsTheClearAndRidesToTheNextStage()
	{
		// Taking the A-to-B pipe records B after A, shows only A's tubes and starts the ride with
		// the ball at (-3.3, -180). After 6 s, B is current and the ball sits at B's origin (100,
		// 0).
		Assert.Contains("sound se_tube", Run(ToMain, Clear, "enter PipeAtoB Ball; wait 0.02"));
		Assert.Equal("AB", PlayerPrefs.GetString("prefKeyClearedStage"));
		Assert.True(Go("TubeAtoB") && Go("TubeAtoD") && !Go("TubeBtoE"));
		Assert.True(Main.isStageChange);
		Near(new Vector3(-3.3f, -180, 0), Pos("Ball"));
		Then("wait 6");
		Assert.Equal("B", Main.currentStage);
		Assert.False(Main.isStageChange);
		Assert.True(Go("StageB"));
		Near(new Vector3(100, 0, 0), Pos("Ball"));

		// The lane and the mirror shape the ride: B to E is course 2 mirrored, one lane right.
		Main.startStageChange("B", "E");
		Then("wait 0.02");
		Near(new Vector3(106.7f, -180, 0), Pos("Ball"));
		Then("wait 0.7");
		Assert.True(Pos("Ball").x < 106.7f - 5);
		// After every route from A onward to Z has been started in turn, Z is current 8 s later.
		foreach (string route in "AB AC AD BE BF BG CH CI CJ DK DL DM EN FO GP HQ IR JS KT LU MV NW OW PW QX RX SX TY UY VY WZ XZ YZ".Split(' '))
			Main.startStageChange(route.Substring(0, 1), route.Substring(1));
		Then("wait 8");
		Assert.Equal("Z", Main.currentStage);
	}

	[Fact]
	public void TheAdStageTakesTheNextStagesPlaceAndLeadsOn()
	{
		// Two saved games become three on start, which makes the ad due, so the ad stage replaces
		// B and takes B's Base colour. Six seconds into the ride the ball is at (100, 180). Three
		// seconds later the interstitial is requested, its time is saved and the volume is back at
		// 0.7.
		Run(Prefs("prefKeyHowManyGames i 2"), ToMain, Clear, "enter PipeAtoB Ball; wait 0.1");
		Assert.True(Go("AdStage") && !Go("StageB"));
		Assert.Equal(Main.stages[1].transform.Find("Base").GetComponent<SpriteRenderer>().color, Get<SpriteRenderer>("AdStage/Base").color);
		Then("wait 6");
		Assert.True(Go("AdStage"));
		Near(new Vector3(100, 180, 0), Pos("Ball"));
		Assert.NotNull(Go("AdStage/next"));
		string said = Then("wait 3");
		Assert.Contains("ad: interstitial requested", said);
		Assert.NotEmpty(PlayerPrefs.GetString("prefKeyLastInterstitialDate"));
		Assert.Equal(0.7f, Get<AudioSource>("mySound").volume);
		Assert.Null(Go("AdStage/next"));
		Then("exit StopForAd Ball");
		Assert.Null(Go("AdStage"));
		Assert.Equal("B", Main.currentStage);
		Assert.True(Go("StageB"));
	}

	[Fact]
	public void TheAdStageMutesWhileTheAdIsAskedAndHidesOnTimeout()
	{
		// showSplash mutes the sound. When an interstitial has loaded, next is still shown at 20.5
		// s; without one, next is hidden by then.
		Run(ToMain, "send MainController showSplash");
		Assert.Equal(0, Get<AudioSource>("mySound").volume);
		Then("wait 1");
		Main.adStage.transform.Find("next").gameObject.SetActive(true);
		Then("send AdmobListener AdmobInterstitialLoaded; wait 19.5");
		Assert.True(Main.adStage.transform.Find("next").gameObject.activeSelf);
		Run(ToMain, "send MainController showSplash; wait 1");
		Main.adStage.transform.Find("next").gameObject.SetActive(true);
		Then("wait 19.5");
		Assert.False(Main.adStage.transform.Find("next").gameObject.activeSelf);

		// Other builds ask for no ad and close the ad stage after 3 s.
		string said = Run("build LITE", ToMain, "send MainController showSplash; wait 2.9");
		Assert.DoesNotContain("ad:", said);
		// next is shown at 2.9 s and hidden again by 3.1 s.
		Main.adStage.transform.Find("next").gameObject.SetActive(true);
		Then("wait 0.2");
		Assert.False(Main.adStage.transform.Find("next").gameObject.activeSelf);
	}

	[Fact]
	public void AdsAreDueInTheFreeBuildFromTheThirdGame65SecondsApart()
	{
		Run(ToMain);
		// isNextDispAd is private, so it is called through reflection; the dates are written in
		// UTC with Define.dateFormat.
		Func<bool> due = () => (bool)typeof(MainController).GetMethod("isNextDispAd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Main, null);
		Func<int, string> ago = s => DateTime.UtcNow.AddSeconds(-s).ToString(Define.dateFormat);
		PlayerPrefs.SetInt("prefKeyHowManyGames", 2);
		// The ad is due from the third game: 2 games say no and 3 say yes. A last ad 62 s ago
		// blocks it, and one 66 s ago allows it and keeps the call count of 5. One an hour ago
		// allows it and resets the count to 0. An unreadable date allows it, and the payment build
		// is not due.
		Assert.False(due());
		PlayerPrefs.SetInt("prefKeyHowManyGames", 3);
		Assert.True(due());
		Define.howManyCallAdmobInterstitial = 5;
		PlayerPrefs.SetString("prefKeyLastInterstitialDate", ago(62));
		Assert.False(due());
		PlayerPrefs.SetString("prefKeyLastInterstitialDate", ago(66));
		Assert.True(due());
		Assert.Equal(5, Define.howManyCallAdmobInterstitial);
		PlayerPrefs.SetString("prefKeyLastInterstitialDate", ago(3600));
		Assert.True(due());
		Assert.Equal(0, Define.howManyCallAdmobInterstitial);
		PlayerPrefs.SetString("prefKeyLastInterstitialDate", "unreadable");
		Assert.True(due());
		Define.app_type = Define.APP_TYPE.PAYMENT;
		Assert.False(due());
	}

	[Fact]
	public void ALostBallReturnsToTheSpringUnlessClearingOrRiding()
	{
		// A lost ball is gone and kinematic. After 1.1 s it rests at (29, -139.5), with scrolling
		// limited and the launcher found again at (29, -180).
		Run(ToMain, "exit Stop Ball");
		Assert.Null(Go("Ball"));
		Assert.True(Main.ball.GetComponent<Rigidbody2D>().isKinematic);
		Then("wait 1.1");
		Near(new Vector3(29, -139.5f, 0), Pos("Ball"));
		Assert.True(Main.stageScrollLimit);
		Near(new Vector3(29, -180, 0), Pos("launcher"));

		// The ball does not return while the stage is clearing or during the tube ride, and
		// leaving StopForAd mid-ride keeps the ad stage.
		Run(ToMain, "enter slot50 Ball; enter slot30 Ball; enter slot20 Ball; exit Stop Ball; wait 1.2");
		Assert.Null(Go("Ball"));
		Run(ToMain, Clear, "enter PipeAtoB Ball; exit Stop Ball; wait 0.05");
		Assert.NotNull(Go("Ball"));
		Run(Prefs("prefKeyHowManyGames i 2"), ToMain, Clear, "enter PipeAtoB Ball; wait 0.1; exit StopForAd Ball");
		Assert.NotNull(Go("AdStage"));
		Assert.True(Main.isStageChange);
	}

	[Fact]
	public void AHitMonsterBlinksShakesSpeaksSpinsAwayAndComesBack()
	{
		// A hit speaks, closes the eyes, turns the collider off and shakes by 15 on z. By 1.9 s
		// the monster has zero width, its eyes are open and its collider is on. At 6.4 s it is
		// still home at -3.3, at 6.9 s it is at -10.6, and by 8.2 s it is back to full size.
		string said = Run(ToMain, "collide Ball Monster_A");
		Assert.Contains("sound se_voice_a", said);
		Assert.True(Go("Monster_A/eye_white/eye_close"));
		Assert.False(Get<PolygonCollider2D>("Monster_A").enabled);
		Assert.Equal(15, Arg("Monster_A", "ShakeRotation", "z"));
		Then("wait 1.9");
		Assert.Equal(0, Go("Monster_A").transform.localScale.x);
		Assert.Null(Go("Monster_A/eye_white/eye_close"));
		Assert.True(Get<PolygonCollider2D>("Monster_A").enabled);
		Then("wait 4.5");
		Near(new Vector3(-3.3f, -120, 0), Go("Monster_A").transform.localPosition);
		Then("wait 0.5");
		Near(new Vector3(-10.6f, -120, 0), Go("Monster_A").transform.localPosition);
		Then("wait 1.3");
		Near(Vector3.one, Go("Monster_A").transform.localScale);
	}

	[Fact]
	public void MonsterSpotsFollowTheHitCountAndShakesTheDistance()
	{
		// Each hit moves the monster to the next spot of its stage's list: A goes to -10.6, -3.3
		// and 4, C stays at -3.3, and E goes to 14, -21 and 14.
		foreach (var (letter, spots) in new[] { ("A", new[] { -10.6f, -3.3f, 4f }), ("C", new[] { -3.3f, -3.3f }), ("E", new[] { 14f, -21f, 14f }) })
		{
			Run(Prefs("prefKeyClearedStage s ACE"), "start; wait 0.1; click Start; click " + letter + "; wait 0.3");
			foreach (float x in spots)
			{
				Assert.Contains("sound se_voice_" + letter.ToLower(), Then("collide Ball Monster_" + letter + "; wait 1.9"));
				Assert.Equal(x, Arg("Monster_" + letter, "MoveTo", "x"));
			}
		}
		Run(ToMain);
		foreach (int x in new[] { 5, 7, 9, 11 })
		{
			// A hit turns the collider off, so it is turned back on before each contact.
			Get<PolygonCollider2D>("Monster_A").enabled = true;
			Then("put Ball " + x + " -100; collide Monster_A Ball");
			// Ball x 5, 7, 9 and 11 give shakes of 15, 30, 45 and 60.
			Assert.Equal(15 * (x - 3) / 2, Arg("Monster_A", "ShakeRotation", "z"));
		}
	}

	[Fact]
	public void BallHitsSoundOver30AndSwapTheSpriteOver50()
	{
		Run(ToMain);
		// The first output line is Host's echo of the command, so [1] is the first thing the
		// collision printed; a speed of 20 sounds only the gimmick.
		Assert.Equal("sound se_gimmick_n", Then("collide Ball Gimmick_n 20").Split('\n')[1]);
		// A speed of 40 sounds the ball hit and leaves the sprite unset. A speed of 60 switches to
		// Ball2 and leaves an effect at the ball's position with z -5, and the next 60 switches
		// back to Ball1.
		Assert.Contains("sound se_ball", Then("collide Ball Gimmick_b 40"));
		Assert.Null(Get<SpriteRenderer>("Ball").sprite);
		Then("put Ball 5 -50; collide Gimmick_b Ball 60");
		Assert.Equal("Ball2", Get<SpriteRenderer>("Ball").sprite.name);
		Near(new Vector3(5, -50, -5), Pos("StarPS ¤4(Clone)"));
		Then("collide Ball Gimmick_b 60");
		Assert.Equal("Ball1", Get<SpriteRenderer>("Ball").sprite.name);
	}

	[Fact]
	public void GimmickBShakesOnEveryContactAndGimmickCSoundsEvery3Seconds()
	{
		string said = Run(ToMain, "collide Ball Gimmick_b; collide Ball Gimmick_b; wait 0.1");
		// Gimmick_b sounds on each of two contacts; it is off its place at 0.1 s and back at (-15,
		// -40) by 0.5 s. Gimmick_c sounds at 0 and 3.1 s but not at 2.9 s.
		Assert.Equal(2, said.Split("sound se_gimmick_b").Length - 1);
		Assert.NotEqual(new Vector3(-15, -40, 0), Pos("Gimmick_b"));
		Then("wait 0.4");
		Near(new Vector3(-15, -40, 0), Pos("Gimmick_b"));
		said = Then("collide Ball Gimmick_c; wait 2.9; collide Ball Gimmick_c; wait 0.2; collide Ball Gimmick_c");
		Assert.Equal(2, said.Split("sound se_gimmick_c").Length - 1);
	}

	[Fact]
	public void EyesFollowTheBall()
	{
		// The Eyes sit at (10, -60). A ball straight to the right moves the eye to an x just under
		// or at 1, and a ball straight below moves it to a y under -0.9.
		Run(ToMain, "put Ball 50 -60; wait 1");
		Vector3 eye = Go("Eyes/eye").transform.localPosition;
		Assert.True(eye.x > 0.9f && eye.x <= 1 && Math.Abs(eye.y) < 0.01f);
		Then("put Ball 10 -100; wait 1");
		Assert.True(Go("Eyes/eye").transform.localPosition.y < -0.9f);
	}

	[Fact]
	public void MeterFxKeepsToTheScreensTopLeftCorner()
	{
		Run(ToMain, "put Ball 10 -100; wait 0.05");
		// With the camera at -100, the view spans 32 to each side (56.8 × 640 / 1136) and 56.8 up.
		// The effect therefore sits 6 in from the left edge at -26 and 6 below the top at -49.2,
		// on the camera's z.
		Near(new Vector3(-26, -100 + 50.8f, -10), Pos("MeterFx"));
	}

	[Fact]
	public void SoundFollowsItsSettingsAndMutes()
	{
		// Music starts between 0.3 and 0.6 s after start, and mute and resume switch the volume
		// between 0 and 0.7. Turning music and effects off stores 0 under prefKeySound and
		// prefKeySE; the fallback of 5 tells a stored 0 from no entry.
		Run("start; wait 0.3");
		AudioSource bgm = Get<AudioSource>("mySound");
		Assert.False(bgm.isPlaying);
		Then("wait 0.3");
		Assert.True(bgm.isPlaying);
		Get<MySound>("mySound").muteVolume();
		Assert.Equal(0, bgm.volume);
		Get<MySound>("mySound").resumeVolume();
		Assert.Equal(0.7f, bgm.volume);
		Get<MySound>("mySound").setIsPlayBGM(false);
		Get<MySound>("mySound").setIsPlaySE(false);
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("prefKeySound", 5), PlayerPrefs.GetInt("prefKeySE", 5) });

		// With both saved as off, a run into stage A prints no sound or music line.
		string said = Run(Prefs("prefKeySound i 0", "prefKeySE i 0"), "start; wait 1; click Start; click A");
		Assert.DoesNotContain("sound", said);
		Assert.DoesNotContain("music", said);
	}

	[Fact]
	public void ACourseStringBecomesAContinuousPath()
	{
		// Course 0 starts at the origin, ends within 0.2 of (-120, -240) with no step over 0.11,
		// and leaves quarterDivideCount at 236.
		var points = Tube.getTube(0);
		Assert.Equal(Vector2.zero, points[0]);
		Assert.True((points.Last() - new Vector2(-120, -240)).magnitude < 0.2f);
		Assert.True(points.Zip(points.Skip(1), (a, b) => (a - b).magnitude).Max() < 0.11f);
		Assert.Equal(236, Tube.quarterDivideCount);
	}
}
