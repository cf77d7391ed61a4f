/// <summary>
/// Static route values: courceIndex 0, mirror true, leftCenterRight 0.
/// </summary>
public class TubeBtoG {
	public TubeBtoG() { }
	public static int courceIndex =  0 ;
	public static bool mirror = true;
	public static int leftCenterRight = 0;

}
