/// <summary>
/// Static route values: courceIndex 3, mirror false, leftCenterRight 0.
/// </summary>
public class TubeKtoT {
	public TubeKtoT() { }
	public static int courceIndex = 3;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
