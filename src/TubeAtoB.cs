/// <summary>
/// Static route values: courceIndex 0, mirror false, leftCenterRight 0.
/// </summary>
public class TubeAtoB {
	public TubeAtoB() { }
	public static int courceIndex = 0;
	public static bool mirror = false;

	public static int leftCenterRight = 0;


}
