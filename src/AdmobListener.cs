/*
 * Receives interstitial ad events and forwards each to the active scene's controller:
 * LoadingScript on MyUI in the Loading scene, MainController in the Main scene. In any other scene
 * the event is only logged.
 */
using UnityEngine;

public class AdmobListener : MonoBehaviour {
	// Use this for initialization
	void Awake() {
		// Surviving scene loads keeps this receiver alive when Loading hands over to Main, so
		// later ad events still arrive.
		DontDestroyOnLoad(this);
	}
	public void AdmobInterstitialLoaded(){
		MyDebug.Log("AdmobListener AdmobInterstitialLoaded");
		if(Application.loadedLevelName == "Loading"){
			GameObject.Find ("MyUI").GetComponent<LoadingScript>().splashLoaded();
		}else if(Application.loadedLevelName == "Main"){
			GameObject.Find ("MainController").GetComponent<MainController>().splashLoaded();
		}
	}
	public void AdmobInterstitialClosed(){
		MyDebug.Log("AdmobListener AdmobInterstitialClosed");
		if(Application.loadedLevelName == "Loading"){
			GameObject.Find ("MyUI").GetComponent<LoadingScript>().splashClosed();
		}else if(Application.loadedLevelName == "Main"){
			GameObject.Find ("MainController").GetComponent<MainController>().splashClosed();
		}
	}

	public void AdmobInterstitialFailed(){
		MyDebug.Log("AdmobListener AdmobInterstitialFailed");
		if(Application.loadedLevelName == "Loading"){
			GameObject.Find ("MyUI").GetComponent<LoadingScript>().splashFailed();
		}else if(Application.loadedLevelName == "Main"){
			GameObject.Find ("MainController").GetComponent<MainController>().splashFailed();
		}
	}
}
