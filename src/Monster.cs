/*
 * Drives one letter monster in a 2D scene: when something collides with it, it shuts its eyes,
 * shakes by an amount picked from how far across the contact was, plays the voice for its letter,
 * then spins and shrinks away and later reappears. The steps chain through iTween completion
 * callbacks: the position shake calls ShakeComplete, and ShakeComplete's shrink calls
 * Resurrection. The GameObject's name, Monster_A to Monster_Z, selects the letter's respawn table
 * and voice, and any name not matched falls through to Z. The hit counter links each collision to
 * the spot the monster reappears at in the following Resurrection.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Needs a GameObject named mySound carrying MySound, a PolygonCollider2D on this object, and child
/// objects named eye_white that each hold an eye_close child.
/// </summary>
public class Monster : MonoBehaviour {

	/// <summary>
	/// Looked up in Start by the GameObject name mySound; every voice call in OnCollisionEnter2D
	/// goes through it.
	/// </summary>
	MySound mySound; //SE鳴らすための変数

	/// <summary>
	/// Closed-eye images gathered in Start; showing them shuts the monster's eyes and hiding them
	/// opens the eyes.
	/// </summary>
	List<GameObject> winkList;

	int hit = 0; //カニが当たった回数を数える
	/// <summary>
	/// Start lowers this to 1 or 2 by name, and each value equals the length of that letter's
	/// position array below, which keeps hit a valid index in Resurrection.
	/// </summary>
	int hitMax = 3; //瞬きする画像を3文字に制限

	//文字の配列
	Vector2[] AposArr = new Vector2[]{new Vector2(4.00f, -120.00f),new Vector2(-10.6f, -120f),new Vector2(-3.30f, -120.00f)};
	/// <summary>
	/// Local positions the monster reappears at, one array per letter from A to Z, indexed by hit;
	/// letters with one entry always return to the same spot, the others rotate through their
	/// entries.
	/// </summary>
	Vector2[] BposArr = new Vector2[]{new Vector2(-1.46f, -128.00f),new Vector2(15.00f, -128.00f),new Vector2(-19.60f, -128.00f)};
	Vector2[] CposArr = new Vector2[]{new Vector2(-3.30f, -108.00f)};
	Vector2[] DposArr = new Vector2[]{new Vector2(15.00f, -111.00f),new Vector2(-21.00f, -126.00f),new Vector2(-3.00f, -118.00f)};
	Vector2[] EposArr = new Vector2[]{new Vector2(-21.00f, -135.00f),new Vector2(14.00f, -90.00f)};
	Vector2[] FposArr = new Vector2[]{new Vector2(4.6f, -83.7f),new Vector2(1.00f, -152.00f),new Vector2(-11.00f, -119.00f)};

	Vector2[] GposArr = new Vector2[]{new Vector2(-23.50f, -85.00f),new Vector2(-21.50f, -155.00f),new Vector2(16.00f, -135.00f)};
	Vector2[] HposArr = new Vector2[]{new Vector2(15.00f, -141.00f),new Vector2(-20.40f, -92.50f)};
	Vector2[] IposArr = new Vector2[]{new Vector2(-3.40f, -120.00f)};
	Vector2[] JposArr = new Vector2[]{new Vector2(14.00f, -99.00f),new Vector2(16.00f, -160.00f),new Vector2(-23.00f, -126.00f)};
	Vector2[] KposArr = new Vector2[]{new Vector2(-18.00f, -99.00f),new Vector2(-9.00f, -156.00f),new Vector2(14.00f, -133.00f)};
	Vector2[] LposArr = new Vector2[]{new Vector2(-20.00f, -82.00f),new Vector2(-19.00f, -155.00f),new Vector2(17.50f, -123.00f)};
	Vector2[] MposArr = new Vector2[]{new Vector2(-3.30f, -121.00f)};

	Vector2[] NposArr = new Vector2[]{new Vector2(-21.00f, -120.00f),new Vector2(15.00f, -120.00f),new Vector2(-3.30f, -120.00f)};
	Vector2[] OposArr = new Vector2[]{new Vector2(11.00f, -145.00f)};
	Vector2[] PposArr = new Vector2[]{new Vector2(-20.00f, -148.00f),new Vector2(-22.00f, -89.00f),new Vector2(15.00f, -114.00f)};
	Vector2[] QposArr = new Vector2[]{new Vector2(-19.50f, -138.00f),new Vector2(-2.80f, -138.00f),new Vector2(14.00f, -138.00f)};
	Vector2[] RposArr = new Vector2[]{new Vector2(-21.50f, -136.00f),new Vector2(7.00f, -104.00f),new Vector2(10.00f, -126.00f)};
	Vector2[] SposArr = new Vector2[]{new Vector2(-16.00f, -157.00f),new Vector2(15.00f, -96.00f)};

	Vector2[] TposArr = new Vector2[]{new Vector2(-1.90f, -101.00f),new Vector2(-23.00f, -130.00f),new Vector2(15.80f, -144.00f)};
	Vector2[] UposArr = new Vector2[]{new Vector2(-2.10f, -146.00f)};
	Vector2[] VposArr = new Vector2[]{new Vector2(-3.30f, -108.00f),new Vector2(16.50f, -108.00f),new Vector2(-23.40f, -108.00f)};
	Vector2[] WposArr = new Vector2[]{new Vector2(-3.20f, -122.00f)};
	Vector2[] XposArr = new Vector2[]{new Vector2(-3.30f, -127.00f)};
	Vector2[] YposArr = new Vector2[]{new Vector2(-3.30f, -126.00f)};
    Vector2[] ZposArr = new Vector2[] { new Vector2(-3.30f, -118.50f) };    
    // Use this for initialization
    void Start () 
	{

		//文字の名前が前と同じなら当たった数から判定
		if (this.gameObject.name == "Monster_C" || this.gameObject.name == "Monster_I" 
			|| this.gameObject.name == "Monster_M" || this.gameObject.name == "Monster_O"
			|| this.gameObject.name == "Monster_U" || this.gameObject.name == "Monster_W"
			|| this.gameObject.name == "Monster_X" || this.gameObject.name == "Monster_Y"
            || this.gameObject.name == "Monster_Z"
            ) 
		{
			//文字素材１枚
			hitMax = 1;

		} else if (this.gameObject.name == "Monster_E" || this.gameObject.name == "Monster_H" 
			|| this.gameObject.name == "Monster_S")
        {
			//文字素材２枚
			hitMax = 2;

		}


		//SE再生用のサウンドを取得
		mySound = GameObject.Find("mySound").GetComponent<MySound>();


		// Only direct children are scanned, and only those named eye_white add an entry, one
		// eye_close each; with no such child the list stays empty and the eyes never change.
		winkList = new List<GameObject>();
		for(int i = 0; i < this.transform.childCount; i++){

			if (this.transform.GetChild(i).gameObject.name == "eye_white")
            {
				// Takes the eye_close child of each eye_white, so every eye_white is expected to
				// have one.
				winkList.Add(this.transform.GetChild(i).transform.FindChild ("eye_close").gameObject);

			}

		}

		// Hides the closed eyes so the monster starts with them open.
		eyesOpen();
		
	}
	
	/// <summary>
	/// Hides every closed-eye image; Resurrection calls this as well when the monster comes back.
	/// </summary>
	void eyesOpen() {


		for (int i = 0; i < winkList.Count; i++) {
			winkList[i].SetActive(false);

		}

	}

	/// <summary>
	/// Shows every closed-eye image; they stay shown until Resurrection calls eyesOpen.
	/// </summary>
	void eyesClose() {
		//瞬きの絵を表示
		for (int i = 0; i < winkList.Count; i++) {
			winkList[i].SetActive(true); 
		} 

	}
	


	/// <summary>
	/// Turning the collider off first stops further contacts from reaching this handler until
	/// Resurrection turns it back on, so one collision starts one shake, shrink and respawn.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
    {

        ///性能改善の為、カニとヒットしたら文字の当たり判定を消して消滅させるのを二重で防ぐ
        this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;


        //カニが当たった回数を数える
        hit++;

		// Wraps hit into 0 to hitMax-1. With hitMax 3 the first three hits leave hit at 1, 2, then
		// 3 which resets to 0, so Resurrection uses entries 1, 2, 0 and repeats; with hitMax 1
		// every hit resets to 0.
		if (hit >= hitMax) {

			hit = 0;

		}


		// Runs once per contact point, issuing the shake tweens again with values from that point.
		for (int i = 0; i < coll.contacts.Length; i++)
        {
			
			// Calling this on every pass has the same result as calling it once.
			eyesClose ();

			//文字の位置とカニの位置でランダムにシェイクの値変更
			float contactDistanceX = Mathf.Abs (Mathf.Abs (this.transform.position.x) - Mathf.Abs (coll.contacts [i].point.x));
			// The angle for ShakeRotation and the x and y amounts for ShakePosition.
			float shakeAngle;
			float shakeAmountX;
			float shakeAmountY;

			// The distance compares the absolute x of the monster and of the contact, so signs are
			// dropped: a monster at x -1 touched at x 3.5 gives 2.5, the second band. Near
			// contacts get a small angle and a mostly vertical shake, far ones a larger angle and
			// a mostly sideways shake; exactly 2.25 falls in the first band and anything above
			// 6.75 in the last.
			if (contactDistanceX <= 2.25f) 
			{

				shakeAngle = 15.0f;
				shakeAmountX = 0.2f;
				shakeAmountY = 1.4f;

			} else if (contactDistanceX > 2.25f && contactDistanceX <= 4.50f) 
			{

				shakeAngle = 30.0f;
				shakeAmountX = 0.6f;
				shakeAmountY = 1.0f;

			} else if (contactDistanceX > 4.5f && contactDistanceX <= 6.75f) 
			{

				shakeAngle = 45.0f;
				shakeAmountX = 1.0f;
				shakeAmountY = 0.6f;

			} else 
			{

				shakeAngle = 60.0f;
				shakeAmountX = 1.4f;
				shakeAmountY = 0.2f;

			}

			// The rotation shake lasts 0.2 s; the position shake below lasts 0.5 s, and its end is
			// what moves on to ShakeComplete.
			iTween.ShakeRotation(base.gameObject,
				iTween.Hash("z",  	shakeAngle,	//shakeの角度を設定する
					"time", 0.2f //時間
				)
			);

			// oncompletetarget and oncomplete make iTween call ShakeComplete on this object by
			// name when the shake ends, so renaming that method breaks the chain.
			iTween.ShakePosition(base.gameObject,
				iTween.Hash("x", 	shakeAmountX,	//左右に揺らします
					"y", 	shakeAmountY,	//上下に揺らします
					"time", 0.5f, //時間
					"oncompletetarget",base.gameObject, 
					"oncomplete", "ShakeComplete"
				)
			);




		}


		/*文字に応じた鳴き声を起こす*/
		if(this.gameObject.name == "Monster_A") {
			// The voice is picked by the same name checks as Resurrection and plays once per
			// collision, after the contact loop.
			mySound.playSEVoiceA();


		} else if(this.gameObject.name == "Monster_B") {
			mySound.playSEVoiceB();


		} else if(this.gameObject.name == "Monster_C") {
			mySound.playSEVoiceC();


		} else if(this.gameObject.name == "Monster_D") {
			mySound.playSEVoiceD();


		} else if(this.gameObject.name == "Monster_E") {
			mySound.playSEVoiceE();


		} else if(this.gameObject.name == "Monster_F") {
			mySound.playSEVoiceF();


		} else if(this.gameObject.name == "Monster_G") {
			mySound.playSEVoiceG();


		} else if(this.gameObject.name == "Monster_H") {
			mySound.playSEVoiceH();


		} else if(this.gameObject.name == "Monster_I") {
			mySound.playSEVoiceI();


		} else if(this.gameObject.name == "Monster_J") {
			mySound.playSEVoiceJ();


		} else if(this.gameObject.name == "Monster_K") {
			mySound.playSEVoiceK();


		} else if(this.gameObject.name == "Monster_L") {
			mySound.playSEVoiceL();

		} else if(this.gameObject.name == "Monster_M") {
			mySound.playSEVoiceM();

		} else if(this.gameObject.name == "Monster_N") {
			mySound.playSEVoiceN();

		} else if(this.gameObject.name == "Monster_O") {
			mySound.playSEVoiceO();

		} else if(this.gameObject.name == "Monster_P") {
			mySound.playSEVoiceP();

		} else if(this.gameObject.name == "Monster_Q") {
			mySound.playSEVoiceQ();

		} else if(this.gameObject.name == "Monster_R") {
			mySound.playSEVoiceR();

		} else if(this.gameObject.name == "Monster_S") {
			mySound.playSEVoiceS();

		} else if(this.gameObject.name == "Monster_T") {
			mySound.playSEVoiceT();

		} else if(this.gameObject.name == "Monster_U") {
			mySound.playSEVoiceU();

		} else if(this.gameObject.name == "Monster_V") {
			mySound.playSEVoiceV();

		} else if(this.gameObject.name == "Monster_W") {
			mySound.playSEVoiceW();

		} else if(this.gameObject.name == "Monster_X") {
			mySound.playSEVoiceX();

		} else if(this.gameObject.name == "Monster_Y") {
			mySound.playSEVoiceY();

		} else {
			// Reached for Monster_Z and for any name that matched none of the checks above.
			mySound.playSEVoiceZ();

		}

    }




	//シェイクが終了した時に呼ばれるメソッド
	void ShakeComplete()
    {

		// After a 0.3 s delay spins to 1080 degrees on z, three full turns, while the scale tween
		// below shrinks it to zero over the same second.
		iTween.RotateTo(base.gameObject, 
			iTween.Hash(
				"delay", 		0.3f,
				"z", 			1080f,
				"time", 		1.0f 
			)
		);

		// Only this tween names a callback, so Resurrection runs when the shrink to zero finishes.
		iTween.ScaleTo(base.gameObject, 
			iTween.Hash(
				"delay", 		0.3f,
				"x", 			0.0f, 			
				"y", 			0.0f,
				"time", 		1.0f, 
				"oncompletetarget", base.gameObject, 
				"oncomplete", 	"Resurrection"
			)
		);

	}



	/// <summary>
	/// Reopens the eyes and re-enables the collider at once, then after a 5 s delay jumps to the
	/// position chosen by hit and grows back while spinning to -1080 degrees.
	/// </summary>
	void Resurrection () {

        //さあ蘇りの時間だよ
        eyesOpen();

        //コリジョンの復活
        this.gameObject.GetComponent<PolygonCollider2D>().enabled = true;


		float posX;
		float posY;
		// Every respawn tween below waits this long, so the monster stays shrunk at its old place
		// for 5 seconds.
		float delay = 5.0f;

		// hit was wrapped in OnCollisionEnter2D, so it is below this letter's array length here.
		if(this.gameObject.name == "Monster_A") {
			posX = AposArr[hit].x;
			posY = AposArr[hit].y;

		} else if(this.gameObject.name == "Monster_B") {
			posX = BposArr[hit].x;
			posY = BposArr[hit].y;

		} else if(this.gameObject.name == "Monster_C") {
			posX = CposArr[hit].x;
			posY = CposArr[hit].y;

		} else if(this.gameObject.name == "Monster_D") {
			posX = DposArr[hit].x;
			posY = DposArr[hit].y;

		} else if(this.gameObject.name == "Monster_E") {
			posX = EposArr[hit].x;
			posY = EposArr[hit].y;

		} else if(this.gameObject.name == "Monster_F") {
			posX = FposArr[hit].x;
			posY = FposArr[hit].y;

		} else if(this.gameObject.name == "Monster_G") {
			posX = GposArr[hit].x;
			posY = GposArr[hit].y;

		} else if(this.gameObject.name == "Monster_H") {
			posX = HposArr[hit].x;
			posY = HposArr[hit].y;

		} else if(this.gameObject.name == "Monster_I") {
			posX = IposArr[hit].x;
			posY = IposArr[hit].y;

		} else if(this.gameObject.name == "Monster_J") {
			posX = JposArr[hit].x;
			posY = JposArr[hit].y;

		} else if(this.gameObject.name == "Monster_K") {
			posX = KposArr[hit].x;
			posY = KposArr[hit].y;

		} else if(this.gameObject.name == "Monster_L") {
			posX = LposArr[hit].x;
			posY = LposArr[hit].y;

		} else if(this.gameObject.name == "Monster_M") {
			posX = MposArr[hit].x;
			posY = MposArr[hit].y;

		} else if(this.gameObject.name == "Monster_N") {
			posX = NposArr[hit].x;
			posY = NposArr[hit].y;

		} else if(this.gameObject.name == "Monster_O") {
			posX = OposArr[hit].x;
			posY = OposArr[hit].y;

		} else if(this.gameObject.name == "Monster_P") {
			posX = PposArr[hit].x;
			posY = PposArr[hit].y;

		} else if(this.gameObject.name == "Monster_Q") {
			posX = QposArr[hit].x;
			posY = QposArr[hit].y;

		} else if(this.gameObject.name == "Monster_R") {
			posX = RposArr[hit].x;
			posY = RposArr[hit].y;

		} else if(this.gameObject.name == "Monster_S") {
			posX = SposArr[hit].x;
			posY = SposArr[hit].y;

		} else if(this.gameObject.name == "Monster_T") {
			posX = TposArr[hit].x;
			posY = TposArr[hit].y;

		} else if(this.gameObject.name == "Monster_U") {
			posX = UposArr[hit].x;
			posY = UposArr[hit].y;

		} else if(this.gameObject.name == "Monster_V") {
			posX = VposArr[hit].x;
			posY = VposArr[hit].y;

		} else if(this.gameObject.name == "Monster_W") {
			posX = WposArr[hit].x;
			posY = WposArr[hit].y;

		} else if(this.gameObject.name == "Monster_X") {
			posX = XposArr[hit].x;
			posY = XposArr[hit].y;

		} else if(this.gameObject.name == "Monster_Y") {
			posX = YposArr[hit].x;
			posY = YposArr[hit].y;

		} else {
            posX = ZposArr[hit].x;
            posY = ZposArr[hit].y;

		}


		// islocal makes x and y relative to the parent, and time 0 makes the move a jump instead
		// of a glide.
		iTween.MoveTo(base.gameObject, iTween.Hash("islocal",true, "delay",delay,"x", posX,"y", posY,"time", 0.0f));

		iTween.RotateTo(base.gameObject, iTween.Hash("delay",delay,"z",-1080, "time",1.2f));

		// M returns to scale 0.8 and W to 0.65; every other letter returns to 1.
		if (this.gameObject.name == "Monster_M") {

			iTween.ScaleTo(base.gameObject,iTween.Hash("delay",delay,"x",0.8f, "y",0.8f, "time",1.2f));

		} else if (this.gameObject.name == "Monster_W") {
		
			iTween.ScaleTo(base.gameObject,iTween.Hash("delay",delay,"x",0.65f, "y",0.65f, "time",1.2f));

		}else {

			iTween.ScaleTo (base.gameObject, iTween.Hash ("delay", delay, "x", 1.0f, "y", 1.0f, "time", 1.2f));
		}


	}




    /// <summary>
    /// Public but empty, so calling it changes nothing on the monster.
    /// </summary>
    public void StageClear()
    {
        //終わったら、なにもしない

    }
    
}
