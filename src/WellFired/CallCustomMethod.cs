/*
 * Sequencer event that, when fired, sends methodName to eventReceiver through StaticHelpers with a
 * sender object as argument, falling back to this event's own object as sender.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Call Custom Method")]
	[USequencerFriendlyName("CallCustomMethod")]
	public class CallCustomMethod : USEventBase
	{
		public GameObject eventReceiver;
		public string methodName;
		public GameObject sender;
		
		public override void FireEvent ()
		{
			if (sender == null)
			{
				// The fallback is stored in the field, so later fires reuse it.
				sender = gameObject;
			}
			if (eventReceiver != null)
			{
				global::StaticHelpers.SendCustomMessage(eventReceiver, methodName, sender);
			}
		}
		
		public override void ProcessEvent (float deltaTime)
		{
			
		}
		
		public override void EndEvent ()
		{
			CancelInvoke();
		}
		
		public override void UndoEvent ()
		{
			
		}
	}
}
