/// <summary>
/// Route from W to Z: course 6, not mirrored, side 0.
/// </summary>
public class TubeWtoZ {
	public TubeWtoZ() { }
	public static int courceIndex = 6;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
