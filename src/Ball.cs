/*
 * Gives the ball impact feedback from its 2D collisions: a sound, an alternating sprite and
 * particle effects, with more of them the faster the hit.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	//------３次項:初期化（１回目の処理のみ）------
	private MySound mySound;
	private GameObject fx;
	private SpriteRenderer MainSpriteRenderer;
	bool hit = false;
	// Use this for initialization
	void Start () {
		mySound = GameObject.Find ("mySound").GetComponent<MySound>();
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}
	//------４次項:常時計算処理（３次項の後に呼ばれる）------
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D (Collision2D coll) {
		// Thresholds are on relative speed. Above 30 plays the hit sound, and above 50 also swaps
		// the sprite and spawns one effect per contact, so a hit at 40 only sounds.
		if(coll.relativeVelocity.magnitude > 30){
			mySound.playSEBall();
		}
		if(coll.relativeVelocity.magnitude > 50){
			ChangeSprite();
			for (var i = 0; i < coll.contacts.Length; i++) {
				ContactPoint2D contact = coll.contacts[i];
				fx = Instantiate(Resources.Load("FX/StarPS ¤4")) as GameObject;
				fx.transform.position = new Vector3(contact.point.x, contact.point.y, -5);
			}
		}
		if(coll.gameObject.tag == "Gimmick_n"){
			mySound.playSEGimmickN();
		}
	}
	void ChangeSprite(){
		// Flipping before choosing makes strong hits alternate sprites, with the first one showing
		// Ball2.
		hit = ! hit;
		string SpritePath;
		if(hit){
			SpritePath = "Ball/Ball2";
		}else{
			SpritePath = "Ball/Ball1";
		}
		Sprite MainSprite = Resources.Load<Sprite>(SpritePath);
		MainSpriteRenderer.sprite = MainSprite;
	}
}
