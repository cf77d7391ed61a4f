/*
 * Score slot: on trigger entry it reports its points to MainController, spawns three effects and
 * plays a sound, then ignores entries for one second.
 */
using UnityEngine;

public class PointSlot : MonoBehaviour 
{
	public Sprite pointSprite10;
	public Sprite pointSprite20;
	public Sprite pointSprite30;
	public Sprite pointSprite50;
	public int slotPoint;

	private MySound mySound;

	/// <summary>
	/// Cooldown in seconds; Update counts it down and OnTriggerEnter2D sets it to 1 after scoring.
	/// </summary>
	float waittimer;

	// Use this for initialization
	void Start () {
		mySound = GameObject.Find("mySound").GetComponent<MySound>();

		// Every case tints the slot red; only the digit sprite differs, and any value other than
		// 10, 20, 30 or 50 shows the 10 sprite.
		switch(slotPoint)
		{
			case 10:
			this.transform.Find("digit").GetComponent<SpriteRenderer>().sprite = pointSprite10;
			this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
			break;
			case 20:
			this.transform.Find("digit").GetComponent<SpriteRenderer>().sprite = pointSprite20;
			this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
			break;
			case 30:
			this.transform.Find("digit").GetComponent<SpriteRenderer>().sprite = pointSprite30;
			this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
			break;
			case 50:
			this.transform.Find("digit").GetComponent<SpriteRenderer>().sprite = pointSprite50;
			this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
			break;
			default:
			this.transform.Find("digit").GetComponent<SpriteRenderer>().sprite = pointSprite10;
			this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
			break;
		}

	}

	
	// Update is called once per frame
	void Update () {
		if(waittimer>0)waittimer -=Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
	
		if(waittimer<=0){

			MyDebug.Log("point:"+slotPoint);
			GameObject.Find("MainController").GetComponent<MainController>().scoreChange(slotPoint);


			// The effect prefab is chosen by point value, e.g. slotPoint 20 loads FX/20, so each
			// score value needs its own resource.
			GameObject fx = Instantiate (Resources.Load ("FX/"+slotPoint.ToString())) as GameObject;
			fx.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,-5);

			GameObject fx2 = Instantiate (Resources.Load ("FX/light")) as GameObject;
			fx2.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,-5);

			GameObject fx3 = Instantiate (Resources.Load ("FX/StarPS ¤4_light")) as GameObject;
			// This effect sits 8 units above the slot; the other two share the slot's position.
			fx3.transform.position = new Vector3(this.transform.position.x,this.transform.position.y+8,-5);

			mySound.playSEGetScore();


			waittimer = 1f;
		}
	}
}
