/// <summary>
/// Groups axis and position/rotation/scale enums with texture size tables whose strings match the
/// integers by index.
/// </summary>
public class NgEnum{
	public enum AXIS{
		X,
		Y,
		Z
	};
	
	public enum TRANSFORM{
		POSITION,
		ROTATION,
		SCALE,
	};
	
	public static string[] m_TextureSizeStrings = {"32","64","128","256","512","1024","2048","4096"};
	public static int[]	m_TextureSizeIntters = {32,64,128,256,512,1024,2048,4096};
}
