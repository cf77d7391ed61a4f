using UnityEngine;

public class MeterFx : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
		// 左下が原点となるスクリーンの座標から、ワールド座標に変換
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(60, Screen.height-60, 0));
	}
}
