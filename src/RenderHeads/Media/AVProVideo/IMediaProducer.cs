using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaProducer
	{
		int GetTextureCount();
		/// <summary>
		/// Callers may omit the index, which then defaults to zero.
		/// </summary>
		Texture GetTexture(int index = 0);
		int GetTextureFrameCount();
		long GetTextureTimeStamp();

		// Return true if the texture is upside down and need to be flipped on the vertical axis
		bool RequiresVerticalFlip();
	}
}
