/*
 * Sequencer event that moves pointToSet onto customHandler, or onto the interaction's player
 * handle when no custom handler is set, then turns it to face rotateTowards.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Set Rotate To Point")]
	[USequencerFriendlyName("Set Rotate To Point")]
	public class SetRotateToPoint : USEventBase
	{
		public Transform pointToSet;
		public Transform rotateTowards;
		public Interaction thisInteraction;
		public Transform customHandler;
		public bool rotateXAxis;
		public override void FireEvent ()
		{
			if (customHandler == null)
			{
				pointToSet.position = thisInteraction.playerHandle.position;
			}
			else
			{
				pointToSet.position = customHandler.position;
			}
			
			Vector3 rotateTo = rotateTowards.position - pointToSet.position;
			if (!rotateXAxis)
			{
				// Dropping the vertical part keeps the point level; e.g. a target 2 up and 3 ahead
				// yields a forward pointing straight ahead.
				rotateTo.y = 0;
			}
			pointToSet.forward = rotateTo;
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
