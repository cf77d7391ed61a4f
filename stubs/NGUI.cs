// Stand-in for the NGUI user-interface plug-in: only the members that the game's scripts call,
// written from how they call them. No widget is drawn; the host delivers the touches.
using UnityEngine;

/// <summary>Touches that hit no button go to fallThrough as OnPress(true) and OnPress(false).</summary>
public static class UICamera
{
	public static GameObject fallThrough;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public class UIWidget : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
		public override string ToString() { return "absolute " + absolute; }
	}

	public Color color = new Color(1, 1, 1);
	public AnchorPoint bottomAnchor = new AnchorPoint();
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = new Color(1, 1, 1), hover = new Color(1, 1, 1), pressed = new Color(1, 1, 1), disabledColor = new Color(1, 1, 1);
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 1280;
}

/// <summary>Plays its tween forward (shown) or back (hidden).</summary>
public class UITweener : MonoBehaviour
{
	public bool forward;
	public void Play(bool forward) { this.forward = forward; }
}
