/*
 * Sequencer event that opens or closes the camera eyes when fired, depending on shouldOpen; it
 * does nothing when no eyes are assigned.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Wink Eyes")]
	[USequencerFriendlyName("WinkEyes")]
	public class WinkEyes : USEventBase
	{
		public bool shouldOpen;
		public CameraEyes eyes;
		public override void FireEvent ()
		{
			if (eyes != null)
			{
				if (shouldOpen)
				{
					eyes.openEyes();
				}
				else
				{
					eyes.closeEyes();
				}
			}
		}
		
		public override void ProcessEvent (float deltaTime)
		{
			
		}
		
		public override void EndEvent ()
		{
			
		}
		
		public override void UndoEvent ()
		{
			
		}
	}
}
