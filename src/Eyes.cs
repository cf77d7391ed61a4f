/*
 * Slides the child eye object around its rest position so it looks toward the Ball, easing rather
 * than snapping.
 */
using UnityEngine;

public class Eyes : MonoBehaviour {
	//------３次項:初期化（１回目の処理のみ）------
	private GameObject Eye;
	private Vector3 m_LookDirection = new Vector3();
	private Vector3 EyeCentre;
	private float m_EyeRadius = 1.0f;
	private Transform m_LookTarget;

	// Use this for initialization
	void Start () {
		Eye = transform.FindChild("eye").gameObject;
		EyeCentre = Eye.transform.localPosition;
		m_LookTarget = GameObject.Find ("Ball") .transform;
	}
	//------４次項:常時計算処理（３次項の後に呼ばれる）------
	// Update is called once per frame
	void Update () {
		float smoothTime = 0.1f;
		Vector3 targetDirection;
		if (m_LookTarget != null) {
			targetDirection = (m_LookTarget.transform.position - transform.position);
		} else {
			// Without a target the direction stays zero after Normalize, so the eye eases back to
			// its centre.
			targetDirection =  Vector2.zero;
		}
		targetDirection.Normalize ();
		// Each frame closes 10% of the remaining gap: x moving from 0 toward 1 reads 0.1, then
		// 0.19.
		m_LookDirection.x = m_LookDirection.x * (1.0f - smoothTime) + targetDirection.x * smoothTime;
		m_LookDirection.y = m_LookDirection.y * (1.0f - smoothTime) + targetDirection.y * smoothTime;
		Eye.transform.localPosition = EyeCentre + m_LookDirection * m_EyeRadius;

	}

}
