/// <summary>
/// Route from X to Z: course 7, not mirrored, side 0.
/// </summary>
public class TubeXtoZ {
	public TubeXtoZ() { }
	public static int courceIndex = 7;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
