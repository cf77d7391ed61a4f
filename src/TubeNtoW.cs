/// <summary>
/// Static route values: courceIndex 6, mirror false, leftCenterRight 0.
/// </summary>
public class TubeNtoW {
	public TubeNtoW() { }
	public static int courceIndex = 6;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
