/// <summary>
/// Static route values: courceIndex 8, mirror false, leftCenterRight 0.
/// </summary>
public class TubePtoW {
	public TubePtoW() { }
	public static int courceIndex = 8;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
