// Stands in for Mobile Movie Texture's MobileMovieTexture (namespace MMT), which plays an Ogg Theora
// movie onto materials. A movie "plays" without a picture for the length held by its placeholder
// file: Path, relative to StreamingAssets, names a file holding the length in seconds as text.
using System.Globalization;
using System.IO;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public string Path;

		bool m_Playing;
		float m_Duration;
		float m_Time;

		public void Play(bool loop)
		{
			string file = System.IO.Path.Combine(Application.streamingAssetsPath, Path);
			if (!File.Exists(file))
			{
				Debug.LogError("[MobileMovieTexture] cannot open " + file);
				return;
			}
			m_Duration = float.Parse(File.ReadAllText(file).Trim(), CultureInfo.InvariantCulture);
			m_Time = 0f;
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Time = 0f;
		}

		void Update()
		{
			if (!m_Playing)
			{
				return;
			}
			m_Time += Time.deltaTime;
			if (m_Time >= m_Duration)
			{
				m_Playing = false;
			}
		}
	}
}
