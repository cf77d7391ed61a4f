/*
 * Plays a sound on every collision and uses iTween to shake the object vertically for 0.4 seconds.
 */
using UnityEngine;

public class Gimmick_b : MonoBehaviour {
	//------３次項:初期化（１回目の処理のみ）------
	private MySound mySound;
	// Use this for initialization
	void Start () {
		mySound = GameObject.Find ("mySound").GetComponent<MySound>();
	}
	void OnCollisionEnter2D (Collision2D coll) {
		mySound.playSEGimmickB();
		iTween.ShakePosition(this.gameObject,iTween.Hash("y",2,"time",0.4f));
	}
}
