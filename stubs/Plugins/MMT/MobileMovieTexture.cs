// Stands in for Mobile Movie Texture's MobileMovieTexture (namespace MMT), which plays an Ogg Theora
// movie onto materials. A movie "plays" without a picture for the length held by its placeholder
// file: Path, relative to StreamingAssets, names a file holding the length in seconds as text.
// onFinished is raised when a movie that does not loop ends.
using System.Globalization;
using System.IO;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture sender);

		public event OnFinished onFinished;

		public string Path;

		bool m_Playing;
		bool m_Loop;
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
			m_Loop = loop;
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
				if (m_Loop && m_Duration > 0f)
				{
					m_Time -= m_Duration;
				}
				else
				{
					m_Playing = false;
					if (onFinished != null)
					{
						onFinished(this);
					}
				}
			}
		}
	}
}
