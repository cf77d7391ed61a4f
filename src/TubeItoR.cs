/// <summary>
/// Static route values: courceIndex 4, mirror true, leftCenterRight 0.
/// </summary>
public class TubeItoR {
	public TubeItoR() { }
	public static int courceIndex = 4;
	public static bool mirror = true;
	public static int leftCenterRight = 0;
}
