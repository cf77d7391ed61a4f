/// <summary>
/// Route from Q to X: course 6, not mirrored, side 0.
/// </summary>
public class TubeQtoX {
	public TubeQtoX() { }
	public static int courceIndex = 6;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
