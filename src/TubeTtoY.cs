/// <summary>
/// Route from T to Y: course 6, not mirrored, side 0.
/// </summary>
public class TubeTtoY {
	public TubeTtoY() { }
	public static int courceIndex = 6;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
