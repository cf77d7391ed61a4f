/// <summary>
/// Static route values: courceIndex 2, mirror true, leftCenterRight 1.
/// </summary>
public class TubeBtoE {
	public TubeBtoE() { }
	public static int courceIndex =  2;
	public static bool mirror = true;
	public static int leftCenterRight = 1;
}
