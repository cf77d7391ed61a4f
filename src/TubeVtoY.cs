/// <summary>
/// Route from V to Y: course 8, not mirrored, side 0.
/// </summary>
public class TubeVtoY {
	public TubeVtoY() { }
	public static int courceIndex = 8;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
