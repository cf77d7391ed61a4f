/// <summary>
/// Static route values: courceIndex 5, mirror false, leftCenterRight 0.
/// </summary>
public class TubeGtoP {
	public TubeGtoP() { }
	public static int courceIndex = 5;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
