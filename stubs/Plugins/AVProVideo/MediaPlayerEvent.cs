// Stands in for AVPro Video's MediaPlayerEvent (RenderHeads.Media.AVProVideo), the event a MediaPlayer
// raises (in Unity a UnityEvent<MediaPlayer, EventType, ErrorCode> wired in the inspector). Scenes wire
// it with AddListener.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public class MediaPlayerEvent
	{
		public enum EventType
		{
			Started,
			FinishedPlaying,
			Error,
		}

		internal MediaPlayer owner;
		List<Action<MediaPlayer, EventType, ErrorCode>> listeners = new List<Action<MediaPlayer, EventType, ErrorCode>>();

		public void AddListener(Action<MediaPlayer, EventType, ErrorCode> call)
		{
			listeners.Add(call);
		}

		public void Invoke(MediaPlayer player, EventType e, ErrorCode code)
		{
			foreach (Action<MediaPlayer, EventType, ErrorCode> call in listeners.ToArray())
			{
				call(player, e, code);
			}
		}

		// For a player copied by Instantiate: listeners on components of the original's object are
		// pointed at the same components of the copy, as Unity does with inspector-wired events.
		internal MediaPlayerEvent CopyFor(MediaPlayer player)
		{
			MediaPlayerEvent copy = new MediaPlayerEvent();
			copy.owner = player;
			foreach (Action<MediaPlayer, EventType, ErrorCode> call in listeners)
			{
				Component target = call.Target as Component;
				if (target != null && owner != null && target.gameObject == owner.gameObject)
				{
					Component own = player.gameObject.GetComponent(target.GetType().Name);
					copy.listeners.Add((Action<MediaPlayer, EventType, ErrorCode>)Delegate.CreateDelegate(typeof(Action<MediaPlayer, EventType, ErrorCode>), own, call.Method));
				}
				else
				{
					copy.listeners.Add(call);
				}
			}
			return copy;
		}
	}
}
