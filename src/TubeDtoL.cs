/// <summary>
/// Static route values: courceIndex 1, mirror true, leftCenterRight -1.
/// </summary>
public class TubeDtoL {
	public TubeDtoL() { }
	public static int courceIndex =  1 ;
	public static bool mirror = true;
	public static int leftCenterRight = -1;
}
