/*
 * Sequencer event that, when fired, gives goToPoint goFromPoint's rotation and places it
 * distanceFromPoint along goFromPoint's forward axis.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Correct End Point")]
	[USequencerFriendlyName("CorrectEndPoint")]
	public class CorrectEndPoint : USEventBase
	{
		public Transform goFromPoint;
		public Transform goToPoint;
		public float distanceFromPoint = -0.4f;
		public override void FireEvent ()
		{
			goToPoint.rotation = goFromPoint.rotation;
			// With the default -0.4, the point sits 0.4 units behind goFromPoint.
			goToPoint.position = goFromPoint.position + goFromPoint.forward * distanceFromPoint;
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
