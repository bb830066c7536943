/*
 * Declares loading subtitles from SRT text and reading the current subtitle's index and text.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaSubtitles
	{
		bool LoadSubtitlesSRT(string data);

		int GetSubtitleIndex();

		string GetSubtitleText();
	}
}
