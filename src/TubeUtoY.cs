/// <summary>
/// Route from U to Y: course 7, not mirrored, side 0.
/// </summary>
public class TubeUtoY {
	public TubeUtoY() { }
	public static int courceIndex = 7;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
