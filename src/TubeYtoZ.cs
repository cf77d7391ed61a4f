/// <summary>
/// Route from Y to Z: course 8, not mirrored, side 0.
/// </summary>
public class TubeYtoZ {
	public TubeYtoZ() { }
	public static int courceIndex = 8;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
