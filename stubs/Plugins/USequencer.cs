// Stand-in for WellFired's uSequencer: a USSequencer plays the USEventBase components below it over the
// frames: each event fires at its FireTime, is processed while it runs and ends at FireTime + Duration.
using System;
using System.Linq;
using UnityEngine;

namespace WellFired
{
	[AttributeUsage(AttributeTargets.Class)]
	public class USequencerEventAttribute : Attribute
	{
		public USequencerEventAttribute(string eventPath)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class USequencerFriendlyNameAttribute : Attribute
	{
		public USequencerFriendlyNameAttribute(string friendlyName)
		{
		}
	}

	public abstract class USEventBase : MonoBehaviour
	{
		public float FireTime;
		public float Duration;

		public abstract void FireEvent();

		/// <summary>
		/// Called each frame while the event runs, with the time since it fired.
		/// </summary>
		public abstract void ProcessEvent(float runningTime);

		public virtual void EndEvent()
		{
		}

		public virtual void StopEvent()
		{
		}

		public virtual void UndoEvent()
		{
		}
	}

	public class USSequencer : MonoBehaviour
	{
		public float Duration;
		public event Action<USSequencer> PlaybackFinished;

		private USEventBase[] events;
		private bool[] fired;
		private bool[] ended;

		public bool IsPlaying { get; private set; }
		public float RunningTime { get; private set; }

		public void Play()
		{
			events = GetComponentsInChildren<USEventBase>().OrderBy(e => e.FireTime).ToArray();
			fired = new bool[events.Length];
			ended = new bool[events.Length];
			RunningTime = 0f;
			IsPlaying = true;
			step();
		}

		/// <summary>
		/// Stops playback; events that fired and have not ended get StopEvent.
		/// </summary>
		public void Stop()
		{
			if (!IsPlaying)
			{
				return;
			}
			IsPlaying = false;
			for (int i = 0; i < events.Length; i++)
			{
				if (fired[i] && !ended[i])
				{
					events[i].StopEvent();
				}
			}
		}

		void Update()
		{
			if (IsPlaying)
			{
				RunningTime += Time.deltaTime;
				step();
			}
		}

		private void step()
		{
			for (int i = 0; i < events.Length && IsPlaying; i++)
			{
				USEventBase e = events[i];
				if (!fired[i] && RunningTime >= e.FireTime)
				{
					fired[i] = true;
					e.FireEvent();
				}
				if (fired[i] && !ended[i])
				{
					if (RunningTime >= e.FireTime + e.Duration)
					{
						ended[i] = true;
						e.EndEvent();
					}
					else
					{
						e.ProcessEvent(RunningTime - e.FireTime);
					}
				}
			}
			if (IsPlaying && RunningTime >= Duration)
			{
				IsPlaying = false;
				if (PlaybackFinished != null)
				{
					PlaybackFinished(this);
				}
			}
		}
	}
}
