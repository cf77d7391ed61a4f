/// <summary>
/// Static route values: courceIndex 5, mirror false, leftCenterRight 0.
/// </summary>
public class TubeMtoV {
	public TubeMtoV() { }
	public static int courceIndex = 5;
	public static bool mirror = false;
	public static int leftCenterRight = 0;
}
