/*
 * Rises 6 units over 0.4 s, then after a 0.1 s pause rises another 6 local units and destroys
 * itself when that tween completes.
 */
using UnityEngine;

public class PointFx : MonoBehaviour {
	public PointFx (){
	}

	// Use this for initialization
	void Start () {
		iTween.MoveAdd(this.gameObject,iTween.Hash("y",6f,"time", 0.4f,  "easetype", "easeOutExpo", "oncomplete","CompleteHandler", "oncompletetarget", this.gameObject));
	}
	
	void CompleteHandler()
	{
		iTween.MoveAdd(this.gameObject,iTween.Hash("delay", 0.1f, "y",6f, "time", 0.3f, "islocal", true,  "easetype", "easeInExpo", "oncomplete","RemoveHandler", "oncompletetarget", this.gameObject));
	}

	void RemoveHandler()
	{
		Destroy(this.gameObject);
	}

}
