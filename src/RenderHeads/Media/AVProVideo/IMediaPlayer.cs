/*
 * Declares the enable, per-frame update and render calls a media player implements.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaPlayer
	{
		void OnEnable();
		void Update();
		void Render();
	}
}
