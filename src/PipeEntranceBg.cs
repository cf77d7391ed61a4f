using UnityEngine;

/// <summary>
/// Trigger at a tube mouth that starts the change from stage "from" to stage "to".
/// </summary>
public class PipeEntranceBg : MonoBehaviour {
	public string from;
	public string to;

	private MySound mySound;

	// Use this for initialization
	void Start () {
		mySound = GameObject.Find("mySound").GetComponent<MySound>();
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires on any collider entering; nothing filters by tag.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		mySound.playSETube();
		GameObject.Find("MainController").GetComponent<MainController>().startStageChange(from,to);
	}

}
