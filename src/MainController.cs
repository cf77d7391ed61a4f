/*
 * Runs the core loop of a single-screen pinball-style game in which the player places pins, pulls
 * a spring launcher to fire a ball, and fills a score meter to unlock a tube to the next lettered
 * stage. Update drives the camera clamp, the spring drag and the ball's scripted ride through a
 * tube, while OnPress (reached through the NGUI fall-through set in Awake) starts drags, fires the
 * ball and places pins. startStageChange and endStageChange bracket each tube ride, optionally
 * routing through an ad stage whose splash callbacks end in hideAdStage and then nextAdStage.
 * Stage progress, the game count and the last interstitial time persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MainController : MonoBehaviour
{
	/// <summary>
	/// Pins kept at once; placing one more destroys the oldest pin first.
	/// </summary>
	public const int MAX_MYPIN_NUM = 10;
	/// <summary>
	/// Indexed by stage letter minus 'A', so this holds one threshold per letter A through Z.
	/// </summary>
	public int[] stageKeyOpenScores;
	public bool isLoadAdmob;
	public GameObject[] stages;
	public GameObject[] tubes;
	public GameObject adStage;
	private MySound mySound;

	// 機械オブジェクト
	public GameObject ball;
	public GameObject launcher;
	public GameObject spring;
	public GameObject springDragger;
	public GameObject springBar;

	// 機械操作
	bool isSpringDrag;
	Vector2 dragStartPos;
	Vector2 springDraggerStartPos;
	Vector2 springBarStartPos;
	float deltaY;

	// プレイヤーのピン
	public List<GameObject> myPins;

	/// <summary>
	/// カメラの上限値Y
	/// </summary>
	/// <value>The camera top y.</value>
	float cameraTopY;

	/// <summary>
	/// カメラの下限値Y(スプラッシュバナーのオフセット値込み)
	/// </summary>
	/// <value>The camera bottom y.</value>
	float cameraBottomY;
	/// <summary>
	/// World-space height reserved at the bottom for a banner; it stays 0 unless the app type is
	/// FREE or LITE.
	/// </summary>
	float bannerOffsetUnit;

	/// <summary>
	/// ステージのXY基準値(世界基準)
	/// </summary>
	/// <value>The stage origin.</value>
	public Vector2 stageOrigin;

	/// <summary>
	/// ステージ固定(ステージ移動アニメーションの時とかに使用)
	/// </summary>
	/// <value><c>true</c> if is stage fix; otherwise, <c>false</c>.</value>
	public bool stageScrollLimit;

	/// <summary>
	/// 現在のステージ
	/// </summary>
	public string currentStage;
	public string nextStage;
	public bool isStageChange;

	/// <summary>
	/// 遷移先のChuteCtrl
	/// </summary>
	/// <value>The target chute script.</value>
	public TubeAtoB targetTubeScript;

	// スコア
	public int stageScore;
	public int stageKeyOpenScore;

	// HUDゲージ
	public UISprite scoreDigit0;
	public UISprite scoreDigit1;
	public UISprite scoreDigit2;
	public UISprite meter;
	public GameObject keyGO;
	public GameObject keyGO2;

	/// <summary>
	/// Tube ride state set by startStageChange: mirror flips tube x offsets, and tubePoints are
	/// offsets from tubeFirstPoint.
	/// </summary>
	bool mirror;
	List<Vector2> tubePoints;
	Vector2 tubeFirstPoint;
	/// <summary>
	/// Index into tubePoints; it advances 20 points per frame during a ride.
	/// </summary>
	int stageChangeBallIdx;
	/// <summary>
	/// True from StageClear until StageClearAfter3 hides the slot and raises the next gate.
	/// </summary>
	public bool clearState;

	// スプラッシュ用
	private bool nextDispAd;
	GameObject nextDispAdAfterStage;

	void Awake()
	{
		// 各ステージクリアに必要な点数
		stageKeyOpenScores = new int[]{100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100};
		myPins = new List<GameObject> ();

		// クリック情報がここに入らないようにしておく
		UICamera.fallThrough = gameObject;
	}

	void Start()
	{
		mySound = GameObject.Find("mySound").GetComponent<MySound>();

		string currentClearedStage = PlayerPrefs.GetString(Define.prefKeyTargetStage, "A");

		// 現在のクリア済みステージにリセット
		currentStage = currentClearedStage;

		// 現在のクリア済みステージのみ有効にする
		dispStages(currentStage);

		setStage(currentClearedStage);

		if (Define.app_type == Define.APP_TYPE.FREE || Define.app_type == Define.APP_TYPE.LITE)
		{
			if (MyUtility.IsTablet())
			{
				bannerOffsetUnit = 110f * MyUtility.ScreenScale() * 56.8f * 2 / Screen.height;
			}
			else
			{
				bannerOffsetUnit = 65f * MyUtility.ScreenScale() * 56.8f * 2 / Screen.height;
			}
		}

		if (MyUtility.isJP())
		{
			adStage.transform.Find("frame/txt_rest_jp").gameObject.SetActive(true);
		}
		else
		{
			adStage.transform.Find("frame/txt_rest_en").gameObject.SetActive(true);
		}

		int howManyGames = PlayerPrefs.GetInt(Define.prefKeyHowManyGames, 0);
		howManyGames++;
		PlayerPrefs.SetInt(Define.prefKeyHowManyGames, howManyGames);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// ステージをセットするメソッド
	/// </summary>
	/// <param name="targetStage">Target stage.</param>
	void setStage(string targetStage)
	{
		currentStage = targetStage;

		// 'A' is 65, so "A" maps to index 0 and "C" to 2; only the first character is used.
		int stageIndex = currentStage[0] - 65;
		stageKeyOpenScore = stageKeyOpenScores[stageIndex];
		stageScore = 0;
		// With stageScore at 0, this resets the digits, the key icons and the meter tween to
		// empty.
		scoreChange(0);
		stageScrollLimit = false;
		stageOrigin = GameObject.Find("Stage" + currentStage).transform.position;
		ball.transform.position = stageOrigin;
		GameObject slot = GameObject.Find("Stage" + currentStage).transform.Find("slot").gameObject;
		// Undoes StageClearAfter2/3: slot back to local y 0, and the next gate back to its lowered
		// spot at y -6.
		slot.transform.localPosition = new Vector3(0, 0, 0);
		slot.SetActive(true);
		GameObject next = GameObject.Find("Stage" + currentStage).transform.Find("next").gameObject;
		next.transform.localPosition = new Vector3(-3.3f, -6f, 0);
		next.SetActive(false);
		MyUtility.PostAnalyticsEvent("game", "transition", "stage" + currentStage);
	}

	/// <summary>
	/// 広告ステージをセットするメソッド
	/// </summary>
	void setAdStage()
	{
		stageScrollLimit = false;
		dispStages(nextStage);
		// Puts the ad stage 180 units above the stage it replaced; stageOrigin follows, so the
		// camera and ball use the ad stage as the current stage.
		adStage.transform.position = new Vector3(nextDispAdAfterStage.transform.position.x, nextDispAdAfterStage.transform.position.y+180, nextDispAdAfterStage.transform.position.z);
		adStage.transform.Find("next").gameObject.SetActive(true);
		stageOrigin = adStage.transform.position;
		ball.transform.position = stageOrigin;
		// The ball is released non-kinematic here, unlike after a normal stage load, which waits
		// for the spring launch.
		ball.GetComponent<Rigidbody2D>().isKinematic = false;
		Invoke("showSplash", 3.0f);		
	}

	/// <summary>
	/// スプラッシュ表示（音楽作品を止める）
	/// </summary>
	public void showSplash()
	{
		if (Define.app_type == Define.APP_TYPE.FREE)
		{
			// If splashLoaded has not set isLoadAdmob within 20 s, WaitTimeOut hides the ad stage
			// anyway.
			StartCoroutine(WaitTimeOut(20f));
			// 音楽を消しておく
			mySound.muteVolume();

			// メモリ消費量（AdMobの影響？）が多いので、音楽が鳴り、数秒動いたあと、スプラッシュを表示する
			PlayerPrefs.SetString(Define.prefKeyLastInterstitialDate, System.DateTime.UtcNow.ToString(Define.dateFormat));
			PlayerPrefs.Save();

			// Android/IOS：AdMob / Amazon：Nothing
			MyUtility.KickSplash();					
		} 
		else 
		{
			// Non-FREE builds never show the splash; the ad stage's next gate is just closed after
			// 3 s.
			Invoke("hideAdStage", 3.0f);
		}
	}

	public void hideAdStage()
	{
		isLoadAdmob = false;
		mySound.resumeVolume();
		adStage.transform.Find("next").gameObject.SetActive(false);
	}

	/// <summary>
	/// Leaves the ad stage; endStageChange now sees nextDispAd false and loads nextStage.
	/// </summary>
	public void nextAdStage()
	{
		NGUITools.SetActive(adStage, false);
		nextDispAd = false;
		endStageChange();
	}

	void Update()
	{
		float posX = ball.transform.position.x;
		float posY = ball.transform.position.y;
		if (isStageChange)
		{
			// Mirrored tubes reuse the same point list with x negated around tubeFirstPoint.
			if (mirror)
				ball.transform.position = tubeFirstPoint + new Vector2(-tubePoints[stageChangeBallIdx].x, tubePoints[stageChangeBallIdx].y);
			else
				ball.transform.position = tubeFirstPoint + tubePoints[stageChangeBallIdx];
			ball.transform.rotation = Quaternion.Euler(ball.transform.rotation.eulerAngles + new Vector3(0, 0, 3f));
			// Skipping 20 points per frame sets the ride speed; the ride ends on the first frame
			// the index passes the list end, so the final points may be skipped.
			stageChangeBallIdx += 20;
			if (stageChangeBallIdx >= tubePoints.Count)
			{
				endStageChange();
			}
		}
		else
		{
			if (stageScrollLimit)
			{
				// With the scroll limit on, the camera's upper bound drops by 51, the same band
				// OnPress refuses pins above.
				cameraTopY = stageOrigin.y - 51f - 56.8f;
			}
			else
			{
				cameraTopY = stageOrigin.y - 56.8f;
			}
			// Example with stageOrigin.y 0 and no banner: top -56.8, bottom -123.2; the camera
			// follows the ball's y within that range and stays centred on stageOrigin.x.
			cameraBottomY = stageOrigin.y - 180f + 56.8f - bannerOffsetUnit;
			posX = stageOrigin.x;
			posY = Mathf.Min(cameraTopY, posY);
			// Max is applied last, so if the banner offset pushes bottom above top, the bottom
			// bound wins.
			posY = Mathf.Max(cameraBottomY, posY);
		}

		Camera.main.transform.position = new Vector3(posX, posY, Camera.main.transform.position.z);

		// バネ操作中			
		if (isSpringDrag)
		{
			Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			deltaY = -(mousePos.y - dragStartPos.y);
			// The pull is limited to 35.4 units downward; dragging upward gives 0.
			deltaY = Mathf.Clamp(deltaY, 0, 35.4f);
			if (deltaY > 2)
			{
				mySound.playSELever();
			}
			// The spring scales down as it is pulled: a pull of 17.7 gives a y scale of 0.5, a
			// full pull 0.
			float scaleYPercent = (35.4f - deltaY) / 35.4f;
			scaleYPercent = Mathf.Clamp(scaleYPercent, 0f, 1f);
			springDragger.transform.position = springDraggerStartPos + new Vector2(0, -deltaY);
			springBar.transform.position = springBarStartPos + new Vector2(0, -deltaY);
			spring.transform.localScale = new Vector3(1f, scaleYPercent, 1f);

			// Holds the ball at the launcher rest spot (origin +29, -139.5), lowered by the pull,
			// the same spot restartBall uses.
			ball.transform.position = new Vector2(stageOrigin.x + 29f, stageOrigin.y -180f+40.5f - deltaY);
		}
	}

	// ピン設置
	private void OnPress (bool isDown)
	{
	    if (isDown)
	    {
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A press on any collider other than springDragger does nothing; pins are placed only
			// where no collider is hit.
			Collider2D hitCollider2D = Physics2D.OverlapPoint(pos);
			if(hitCollider2D)
			{
				if (hitCollider2D.gameObject.name == "springDragger")
				{
					dragStartPos = pos;
					springDraggerStartPos = springDragger.transform.position;
					springBarStartPos = springBar.transform.position;
					deltaY = 0;
					isSpringDrag = true;
				}
			} else {
				// Pins are allowed only left of origin.x+26 and between origin.y-173 and
				// origin.y-51.
				if(pos.x >26+stageOrigin.x)
					return;
				if(pos.y <stageOrigin.y - 180.0f+7)
					return;
				if(pos.y>stageOrigin.y-51)
					return;

				if (myPins.Count >= MAX_MYPIN_NUM)
				{
					// New pins are inserted at the front, so the last entry is the oldest one
					// removed at the limit.
					Destroy(myPins[myPins.Count-1]);
					myPins.RemoveAt(myPins.Count-1);
				}

				GameObject pin = (GameObject) Instantiate(Resources.Load("mypin/mypin"), pos, Quaternion.identity);
				myPins.Insert(0, pin);

				mySound.playSEMypin();
			}
	    } else {
			if (isSpringDrag)
			{
				// Release fires using the deltaY left by the last Update frame of the drag.
				launchBall();
				isSpringDrag = false;

				mySound.resetSELever();
			}
		}	      
	}

	/// <summary>
	/// Removes the most recently placed pin, since new pins go to index 0.
	/// </summary>
	public void trash()
	{
		if (myPins.Count>0)
		{
			Destroy(myPins[0]);
			myPins.RemoveAt(0);
		}
	}
	public void clearMyPins()
	{
		for (int n = 0; n < myPins.Count; n++)
		{
			Destroy(myPins[n]);
		}
		myPins.Clear();
	}

	public void restartBall(){
		ball.GetComponent<Rigidbody2D>().isKinematic = true;
		spring.transform.localScale = Vector3.one;
		ball.transform.position = new Vector2(stageOrigin.x + 29, stageOrigin.y - 180.0f+40.5f);
		springDragger.transform.localPosition = new Vector3(-3.0f, 36.05f, 0);
		springBar.transform.localPosition = new Vector3(0, 36.05f, 0);
		spring.transform.localPosition = new Vector3(0, 0, 0);
		// Puts the launcher at stageOrigin +(29, -180) and shows it again; launchBall hides it
		// after a real shot.
		launcher.transform.position = stageOrigin + new Vector2(29, -180.0f);
		NGUITools.SetActive(launcher, true);
		NGUITools.SetActive(ball, true);
	}

	public void launchBall()
	{
		// A pull under 1 unit counts as a cancelled shot and just resets the launcher.
		if (deltaY < 1)
		{
			restartBall();
		}
		else
		{
			mySound.playSEJump();
			ball.GetComponent<Rigidbody2D>().isKinematic = false;
			// This reduces to deltaY/40.5; a full 35.4 pull gives about 0.874 and a force of about
			// 12496, the minimum 1 gives about 9099.
			float scaleYPercent = (40.5f - deltaY) / 40.5f;
			scaleYPercent = 1f - Mathf.Clamp(scaleYPercent, 0f, 1f);
			float strength = 9000 + scaleYPercent * 4000;
			ball.GetComponent<Rigidbody2D>().AddForce(Vector2.up * strength);
			NGUITools.SetActive(launcher, false);
			// バネの終了位置を決める
			iTween.ScaleTo(spring, iTween.Hash("y", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "oncompletetarget", gameObject, "oncomplete", "springAnimeEnd"));
		}
	}

	public void springAnimeEnd()
	{
		MyDebug.Log("springAnimeEnd");
	}

	/// <summary>
	/// ステージクリアごとに広告をだす処理
	/// </summary>
	/// <returns><c>true</c>, if next disp ad was known, <c>false</c> otherwise.</returns>
	bool isNextDispAd()
	{
		if (Define.app_type == Define.APP_TYPE.FREE)
		{		
			int howManyGames = PlayerPrefs.GetInt(Define.prefKeyHowManyGames, 0);
			if (howManyGames>=Define.dispAdCount)
			{
				// 広告の最低表示間隔
				string lastInterstitialDate = PlayerPrefs.GetString(Define.prefKeyLastInterstitialDate, string.Empty);

				Debug.Log("lastInterstitialDate:"+lastInterstitialDate);

				if (lastInterstitialDate==string.Empty)
				{
					return true;
				}

				System.DateTime lastInterstitialDateDt;

				// The parse result is not checked; on failure the out value is DateTime.MinValue,
				// so the elapsed time is huge and the ad counts as due.
				System.DateTime.TryParseExact(lastInterstitialDate, Define.dateFormat, null, System.Globalization.DateTimeStyles.None, out lastInterstitialDateDt);

				if ((System.DateTime.UtcNow-lastInterstitialDateDt).TotalSeconds >= Define.dispAdInterval)
				{
					// Passing the longer reset period also zeroes the shared interstitial call
					// counter before returning true.
					if ((System.DateTime.UtcNow-lastInterstitialDateDt).TotalSeconds >= Define.howManyCallAdmobInterstitialResetSec)
					{
						// 1時間以上経過していたらリセット
						Define.howManyCallAdmobInterstitial = 0;
					}	
					return true;					
				}
				return false;
			}
			else
				return false;
		}
		else
		{
			return false;			
		}
	}

	/// <summary>
	/// ステージチェンジ
	/// </summary>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	public void startStageChange(string from, string to)
	{
		nextStage = to;

		// クリアステージ記載
		string clearedStages = PlayerPrefs.GetString(Define.prefKeyClearedStage, "A");
		// Appends the target letter to the cleared-stage string only if it is not already present,
		// so each letter is stored once.
		if(clearedStages.IndexOf(nextStage) >= 0){}
		else{
			clearedStages += nextStage;
			PlayerPrefs.SetString(Define.prefKeyClearedStage, clearedStages);
			PlayerPrefs.Save();
		}
		// 表示する広告があるかどうか
		nextDispAd = isNextDispAd();

		// Must run after nextDispAd is set, because it decides whether the target stage or the ad
		// stage is shown.
		dispStagesAndTubes();

		string targetCourceClass = "Tube" + from + "to" + nextStage;
		// Requires a type named like "TubeAtoB" with static fields courceIndex, mirror and
		// leftCenterRight; otherwise the reflection calls below throw.
		Type type = Type.GetType(targetCourceClass);
		tubePoints = Tube.getTube((int)type.GetField("courceIndex").GetValue(null));
		mirror = (bool)type.GetField("mirror").GetValue(null);
		int lcr = (int)type.GetField("leftCenterRight").GetValue(null);
		// The ride starts at the stage bottom, offset by 10 per leftCenterRight step: lcr 1 gives
		// x = origin.x + 6.7.
		tubeFirstPoint = (Vector2.right*(stageOrigin.x + lcr*10f -3.3f)) + Vector2.up*(stageOrigin.y -180f);
		// The ball is kinematic during the ride so physics does not fight the per-frame positions
		// set in Update.
		ball.GetComponent<Rigidbody2D>().isKinematic = true;
		stageChangeBallIdx = 0;
		isStageChange = true;
		clearMyPins();
	}

	/// <summary>
	/// チューブ移動終了のコールバック
	/// </summary>
	public void endStageChange()
	{
		if (nextDispAd)
		{
			setAdStage();
		}
		else
		{
			setStage(nextStage);
			ball.GetComponent<Rigidbody2D>().isKinematic = false;
		}

		isStageChange = false;
		stageChangeBallIdx = 0;
		clearMyPins();
	}

	public void scoreChange(int addScore)
	{
		// Tweens the meter from the old to the new raw total over 1 s via UpdateHandler; the cap
		// below does not affect this tween.
		iTween.ValueTo(gameObject, iTween.Hash("from", stageScore, "to", stageScore+addScore, "time", 1.0f, "onupdate", "UpdateHandler"));
		stageScore = stageScore+addScore;
		// The score is capped at the threshold, so the three-digit display never has to show more
		// than it.
		if (stageScore>stageKeyOpenScore)
		{
			stageScore=stageKeyOpenScore;
		}
		// Any call that leaves the score at the threshold, including scoreChange(0), runs
		// StageClear again.
		if (stageScore>=stageKeyOpenScore)
		{
			NGUITools.SetActive(keyGO, false);
			NGUITools.SetActive(keyGO2, true);

			StageClear();
		}
		else
		{
			NGUITools.SetActive(keyGO, true);
			NGUITools.SetActive(keyGO2, false);
		}
		// Ones, tens and hundreds digits; for 100 the digits are 0, 0, 1.
		scoreDigit0.spriteName = "num_"+stageScore%10;
		scoreDigit1.spriteName = "num_"+(stageScore/10)%10;
		scoreDigit2.spriteName = "num_"+(stageScore/100)%100;
		if (stageScore < 10)
		{
			NGUITools.SetActive(scoreDigit0.gameObject, true);
			NGUITools.SetActive(scoreDigit1.gameObject, false);
			NGUITools.SetActive(scoreDigit2.gameObject, false);
			// One digit is centred; two digits sit at ±8.5 and three at 17, 0 and -17, 17 units
			// apart. The other digits copy digit0's y and z.
			scoreDigit0.transform.localPosition = new Vector3(0, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
		}
		else if (stageScore < 100)
		{
			NGUITools.SetActive(scoreDigit0.gameObject, true);
			NGUITools.SetActive(scoreDigit1.gameObject, true);
			NGUITools.SetActive(scoreDigit2.gameObject, false);
			scoreDigit0.transform.localPosition = new Vector3(17f/2, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
			scoreDigit1.transform.localPosition = new Vector3(-17f/2, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
		}
		else
		{
			NGUITools.SetActive(scoreDigit0.gameObject, true);
			NGUITools.SetActive(scoreDigit1.gameObject, true);
			NGUITools.SetActive(scoreDigit2.gameObject, true);
			scoreDigit0.transform.localPosition = new Vector3(17f, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
			scoreDigit1.transform.localPosition = new Vector3(0, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
			scoreDigit2.transform.localPosition = new Vector3(-17f, scoreDigit0.transform.localPosition.y, scoreDigit0.transform.localPosition.z);
		}
	}

	void UpdateHandler(float value)
	{
		// Example: with a threshold of 100, a tween value of 40 fills 40% of the meter.
		meter.fillAmount = value/stageKeyOpenScore;
	}

	/// <summary>
	/// Timeline: fireworks at 0.3, 0.9 and 1.2 s, the banner reverses at 1.4 s, the slot slides
	/// down 1.2 s later, then the next gate rises and restartBall runs when it finishes.
	/// </summary>
	void StageClear()
	{
		clearState = true;
		GameObject.Find("UIStageClear").gameObject.GetComponent<UITweener>().Play(true);
		mySound.playSEHakusyu();
		mySound.playSEStageClear();
		Invoke("StageClearAfter1", 1.4f);
		Invoke("FireWorks", 0.3f);
		Invoke("FireWorks", 0.9f);
		Invoke("FireWorks", 1.2f);
	}

	void StageClearAfter1()
	{
		GameObject.Find("UIStageClear").gameObject.GetComponent<UITweener>().Play(false);
		Invoke("StageClearAfter2", 1.2f);
	}

	void StageClearAfter2()
	{
		GameObject slot = GameObject.Find("Stage" + currentStage).transform.Find("slot").gameObject;
		// Lowers the slot to local y -6 over 1 s, the y where setStage parks the next gate.
		iTween.MoveTo(slot, iTween.Hash("y", -6f, "time", 1f, "easetype", "linear", "islocal", true, "oncomplete", "StageClearAfter3", "oncompletetarget", gameObject));
		mySound.playSENextTube();
	}

	void StageClearAfter3()
	{
		GameObject slot = GameObject.Find("Stage" + currentStage).transform.Find("slot").gameObject;
		slot.SetActive(false);
		GameObject next = GameObject.Find("Stage" + currentStage).transform.Find("next").gameObject;
		next.SetActive(true);
		iTween.MoveTo(next, iTween.Hash("y", 0f, "time", 1f, "easetype", "easeOutExpo", "islocal", true, "oncomplete", "restartBall", "oncompletetarget", gameObject));
		clearState = false;
	}

	void FireWorks()
	{
		GameObject obj = Instantiate (Resources.Load ("FX/StarPS_stageClear")) as GameObject;
		// Random point within 50 pixels of screen centre, converted to world space at z -5.
		float rndX = UnityEngine.Random.Range(Screen.width/2-50f, Screen.width/2+50f);
		float rndY = UnityEngine.Random.Range(Screen.height/2-50f, Screen.height/2+50f);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(rndX,rndY,-5));
		obj.transform.position = worldPos;
		mySound.playSEFireworks();
	}

	public void setStageScrollLimit()
	{
		stageScrollLimit = true;
		dispStages(currentStage);
	}

	void dispStages(string targetStage)
	{
		for (int i = 0; i < stages.Length; i++)
		{
			// Takes the sixth character of the name, the letter after "Stage" in names such as
			// "StageA", so stage names need at least six characters.
			string stageName = stages[i].name.Substring(5, 1);
			if(targetStage == stageName)
			{
				NGUITools.SetActive(stages[i], true);
			}
			else
			{
				NGUITools.SetActive(stages[i], false);
			}
		}
		for (int i = 0; i < tubes.Length; i++)
		{
		   // All tubes are hidden here; only dispStagesAndTubes shows them.
		   NGUITools.SetActive(tubes[i], false);
		}
	}

	void dispStagesAndTubes()
	{
		for (int i = 0; i < stages.Length; i++)
		{
			string stageName = stages[i].name.Substring(5, 1);
			if (currentStage == stageName)
			{
				// The current stage is left in whatever state it has.
				continue;
			}
			else if (nextStage == stageName)
			{	
				if (nextDispAd)
				{
					NGUITools.SetActive(stages[i], false);
					nextDispAdAfterStage = stages[i];
					NGUITools.SetActive(adStage, true);
					// The ad stage takes the target stage's place and copies its Base colour until
					// setAdStage lifts it 180 units.
					adStage.transform.position = nextDispAdAfterStage.transform.position;
					adStage.transform.Find("Base").GetComponent<SpriteRenderer>().color = nextDispAdAfterStage.transform.Find("Base").GetComponent<SpriteRenderer>().color;
				}
				else
				{
					NGUITools.SetActive(stages[i], true);
				}
			}
			else
			{
				NGUITools.SetActive(stages[i], false);
			}
		}
		for (int i = 0; i < tubes.Length; i++)
		{
			// Takes the text between "Tube" and "to": "TubeAtoB" yields "A", so only tubes leaving
			// the current stage are shown.
			string tube = tubes[i].name.Substring(4, tubes[i].name.IndexOf("to")-4);
			if(tube.IndexOf(currentStage)>=0)
			{
				NGUITools.SetActive(tubes[i], true);
			}
			else
			{
				NGUITools.SetActive(tubes[i], false);
			}
		}
	}

	// Admob専用
	public void splashLoaded()
	{
		// Read by WaitTimeOut; hideAdStage clears it again.
		isLoadAdmob = true;
	}

	/// <summary>
	/// Both failure and close end the ad stage the same way, 0.8 s later.
	/// </summary>
	public void splashFailed()
	{
		Invoke("hideAdStage", 0.8f);
	}

	public void splashClosed()
	{
		Invoke("hideAdStage", 0.8f);

	}

	// 一定時間たってもAdmobのロードが始まらなかった時
	IEnumerator WaitTimeOut(float waitTime)
	{
	    yield return new WaitForSeconds(waitTime);

	    if (!isLoadAdmob)
	    {
	    	hideAdStage();
	    }
	}
}
