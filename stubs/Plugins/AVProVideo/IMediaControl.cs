// Stands in for AVPro Video's IMediaControl (RenderHeads.Media.AVProVideo), the playback control of a
// MediaPlayer; only IsPaused is used.
namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaControl
	{
		bool IsPaused();
	}
}
