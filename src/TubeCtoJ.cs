/// <summary>
/// Static route values: courceIndex 2, mirror false, leftCenterRight -1.
/// </summary>
public class TubeCtoJ {
	public TubeCtoJ() { }
	public static int courceIndex = 2;
	public static bool mirror = false;
	public static int leftCenterRight = -1;
}
