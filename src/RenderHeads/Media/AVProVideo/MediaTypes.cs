/*
 * Defines stereo and alpha frame packing, orientation and error codes; explicit values make
 * integer casts map by number.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum StereoPacking
	{
		None = 0,
		TopBottom = 1,
		LeftRight = 2,
		CustomUV = 3,
	}


	public enum AlphaPacking
	{
		None = 0,
		TopBottom = 1,
		LeftRight = 2,
	}


	public enum Orientation
	{
		Landscape = 0,
		LandscapeFlipped = 1,
		Portrait = 2,
		PortraitFlipped = 3
	}

	public enum ErrorCode
	{
		None = 0,
		LoadFailed = 100,
		DecodeFailed = 200
	}
}
