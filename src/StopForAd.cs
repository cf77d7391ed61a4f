using UnityEngine;

/// <summary>
/// Exit trigger that moves on to the ad stage unless a stage change is in progress.
/// </summary>
public class StopForAd : MonoBehaviour {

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
		MyDebug.Log("StopForAdd");
		GameObject.Find("MainController").GetComponent<MainController>().nextAdStage();
	}
}
