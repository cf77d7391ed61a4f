using UnityEngine;

/// <summary>
/// First scene: asks for the launch splash in the FREE build, then moves on to the title.
/// </summary>
public class LoadingScript : MonoBehaviour {

	public bool isLoadAdmob;

	// Use this for initialization
	void Start () {
		// The splash is asked for once per launch; its answer comes through AdmobListener.
		if(Define.app_type==Define.APP_TYPE.FREE && Define.isLaunch){
			Define.isLaunch = false;
			MyUtility.KickSplash();
		}else{
			Application.LoadLevel("Title");
		}
	}

	// Admob専用
	public void splashLoaded(){
		isLoadAdmob = true;
	}

	public void splashClosed(){
		Application.LoadLevel("Title");
	}

	public void splashFailed(){
		Application.LoadLevel("Title");
	}
}
