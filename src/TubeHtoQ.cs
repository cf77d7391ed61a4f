/// <summary>
/// Static route values: courceIndex 5, mirror true, leftCenterRight 0.
/// </summary>
public class TubeHtoQ {
	public TubeHtoQ() { }
	public static int courceIndex = 5;
	public static bool mirror = true;
	public static int leftCenterRight = 0;
}
