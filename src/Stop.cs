/*
 * When a body leaves this trigger outside a stage change, it is made kinematic and deactivated;
 * unless the stage is cleared, MainController resets the scroll limit and restarts the ball one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class Stop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit2D (Collider2D other) {
		//クリアステージチェンジの場合以外は処理する
		if(GameObject.Find("MainController").GetComponent<MainController>().isStageChange){
			return;
		}
		MyDebug.Log("Stop");
		other.GetComponent<Rigidbody2D>().isKinematic = true;
		NGUITools.SetActive(other.gameObject,false);
		if(!GameObject.Find("MainController").GetComponent<MainController>().clearState){
			StartCoroutine("restartBall");
		}
	}

	public IEnumerator restartBall (){
		yield return new WaitForSeconds (1);
		GameObject.Find("MainController").GetComponent<MainController>().setStageScrollLimit();
		GameObject.Find("MainController").GetComponent<MainController>().restartBall();
	}



}
