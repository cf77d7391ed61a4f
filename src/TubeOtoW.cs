/// <summary>
/// Static route values: courceIndex 7, mirror false, leftCenterRight 0.
/// </summary>
public class TubeOtoW {
	public TubeOtoW() { }
	public static int courceIndex = 7;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
