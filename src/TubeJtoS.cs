/// <summary>
/// Static route values: courceIndex 3, mirror true, leftCenterRight 0.
/// </summary>
public class TubeJtoS {
	public TubeJtoS() { }
	public static int courceIndex = 3;
	public static bool mirror = true;
	public static int leftCenterRight = 0;
}
