/// <summary>
/// Route from S to X: course 8, not mirrored, side 0.
/// </summary>
public class TubeStoX {
	public TubeStoX() { }
	public static int courceIndex = 8;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
