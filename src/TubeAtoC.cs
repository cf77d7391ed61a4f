/// <summary>
/// Static route values: courceIndex 1, mirror false, leftCenterRight 1.
/// </summary>
public class TubeAtoC {
	public TubeAtoC() { }
	public static int courceIndex = 1;
	public static bool mirror = false;
	public static int leftCenterRight = 1;
}
