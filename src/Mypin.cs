/*
 * A pin that pops in with an elastic scale tween showing a random normal sprite, flashes a random
 * hit sprite on each collision, and is replaced by a smoke effect once its hit count runs out.
 */
using UnityEngine;

public class Mypin : MonoBehaviour {

	private MySound mySound;
	private SpriteRenderer MainSpriteRenderer;
	private GameObject mypin;
	private GameObject fx;

	/// <summary>
	/// Collisions left before removal; it starts at 1, so the first collision destroys the pin.
	/// </summary>
	private int hit = 1;


	// Use this for initialization
	void Start () {
		mySound = GameObject.Find("mySound").GetComponent<MySound>();

		this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,-5);
		mypin = transform.FindChild("mypin").gameObject;
		MainSpriteRenderer = mypin.GetComponent<SpriteRenderer>();
		ChangeSprite(false);
		iTween.ScaleFrom(mypin,iTween.Hash("x", 0, "y", 0,  "time", 0.3f, "easetype", "easeOutElastic"));
	}

	void OnCollisionEnter2D(Collision2D coll) {

		hit--;
		ChangeSprite(true);
		iTween.ScaleFrom(mypin,iTween.Hash("x", 2, "y", 2,  "time", 0.2f, "oncomplete","ChangeSprite", "oncompletetarget", this.gameObject, "oncompleteparams", false));

		if(hit==0){
			mySound.playSEGimmickM();
			fx = Instantiate(Resources.Load("FX/SmokePS")) as GameObject;
			fx.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,-5);
			Destroy(this.gameObject);
		}
	}

	private void ChangeSprite(bool isHit)
	{
		// The int overload of Random.Range excludes the upper bound, so r is 1 to 4.
		int r = Random.Range(1,5);// 1~4
		string name;
		if(isHit){
			name = "mypin/mypinHit"+r.ToString();
		}else{
			name = "mypin/mypinNormal"+r.ToString();
		}

		Sprite sprite = Resources.Load<Sprite>(name);
		MainSpriteRenderer.sprite = sprite;
	}

}
