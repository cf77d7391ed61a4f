using UnityEngine;

/// <summary>
/// Receives the rate-request dialog choices.
/// </summary>
public class PleaseListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PleaseNow()
	{
		MyDebug.Log("PleaseNow");
		// Rating now also sets the never flag, so the request is not shown again.
		PlayerPrefs.SetInt(Define.prefKeyPleaseNever,1);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// "Later" stores nothing, so the title interval check decides the next prompt.
	/// </summary>
	public void PleaseRater()
	{
		MyDebug.Log("PleaseRater");
	}
	public void PleaseNever()
	{
		MyDebug.Log("PleaseNever");
		PlayerPrefs.SetInt(Define.prefKeyPleaseNever,1);
		PlayerPrefs.Save();
	}
}
