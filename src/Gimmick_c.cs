/*
 * Plays its sound on a collision, then ignores further collisions for three seconds until Invoke
 * runs StateChange to clear isRoll.
 */
using UnityEngine;

public class Gimmick_c : MonoBehaviour {
	//------３次項:初期化（１回目の処理のみ）------
	private MySound mySound;
	private bool isRoll;
	// Use this for initialization
	void Start () {
		mySound = GameObject.Find ("mySound").GetComponent<MySound>();
	}
	void OnCollisionEnter2D (Collision2D coll) {
		if(! isRoll){
			isRoll = true;
			mySound.playSEGimmickC();
			Invoke("StateChange",3);
		}
	}
	private void StateChange(){
		isRoll = false;

	}
}
