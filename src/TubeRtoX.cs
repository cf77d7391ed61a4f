/// <summary>
/// Route from R to X: course 7, not mirrored, side 0.
/// </summary>
public class TubeRtoX {
	public TubeRtoX() { }
	public static int courceIndex = 7;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
