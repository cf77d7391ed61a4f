/// <summary>
/// Static route values: courceIndex 4, mirror false, leftCenterRight 0.
/// </summary>
public class TubeFtoO {
	public TubeFtoO() { }
	public static int courceIndex = 4;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
