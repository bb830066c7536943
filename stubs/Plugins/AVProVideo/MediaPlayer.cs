// Stands in for AVPro Video's MediaPlayer (RenderHeads.Media.AVProVideo). A video "plays" without a
// picture for the length held by its placeholder file: the file (e.g. StreamingAssets/Intro.mp4)
// holds the length in seconds as text, such as "12.5". Events: Started on the first frame of
// playback, FinishedPlaying at the end, Error (LoadFailed) on the next frame when the file is missing
// (the plug-in reports its errors from its update).
using System.Globalization;
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public class MediaPlayer : MonoBehaviour
	{
		public enum FileLocation
		{
			RelativeToStreamingAssetsFolder,
		}

		class PlaceholderControl : IMediaControl
		{
			internal bool paused;

			public bool IsPaused()
			{
				return paused;
			}
		}

		MediaPlayerEvent m_Events;
		PlaceholderControl m_Control;
		bool m_Opened;
		bool m_Playing;
		bool m_Started;
		bool m_Failed;
		float m_Duration;
		float m_Time;

		public MediaPlayerEvent Events
		{
			get
			{
				if (m_Events == null)
				{
					m_Events = new MediaPlayerEvent();
					m_Events.owner = this;
				}
				return m_Events;
			}
		}

		public IMediaControl Control
		{
			get { return m_Control; }
		}

		void Awake()
		{
			// A copy made by Instantiate shares the original's fields until here.
			if (m_Events != null && m_Events.owner != this)
			{
				m_Events = m_Events.CopyFor(this);
			}
			m_Control = new PlaceholderControl();
		}

		public bool OpenVideoFromFile(FileLocation location, string path)
		{
			CloseVideo();
			string file = Path.Combine(Application.streamingAssetsPath, path);
			if (!File.Exists(file))
			{
				Debug.LogError("[AVProVideo] cannot open " + file);
				m_Failed = true;
				return false;
			}
			m_Duration = float.Parse(File.ReadAllText(file).Trim(), CultureInfo.InvariantCulture);
			m_Opened = true;
			return true;
		}

		public void Play()
		{
			if (m_Opened)
			{
				m_Playing = true;
				m_Control.paused = false;
			}
		}

		public void Pause()
		{
			if (m_Playing)
			{
				m_Playing = false;
				m_Control.paused = true;
			}
		}

		public void CloseVideo()
		{
			m_Opened = false;
			m_Playing = false;
			m_Started = false;
			m_Failed = false;
			m_Control.paused = false;
			m_Time = 0f;
		}

		void Update()
		{
			if (m_Failed)
			{
				m_Failed = false;
				Events.Invoke(this, MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed);
			}
			if (!m_Playing)
			{
				return;
			}
			if (!m_Started)
			{
				m_Started = true;
				Events.Invoke(this, MediaPlayerEvent.EventType.Started, ErrorCode.None);
			}
			m_Time += Time.deltaTime;
			if (m_Time >= m_Duration)
			{
				m_Playing = false;
				Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
			}
		}
	}
}
