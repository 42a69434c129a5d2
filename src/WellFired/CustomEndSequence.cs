/*
 * Sequencer event that ends the controller's active interaction when fired, so an interaction must
 * be active at that moment.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Custom End Sequence")]
	[USequencerFriendlyName("CustomEndSequence")]
	public class CustomEndSequence : USEventBase
	{
	
		public override void FireEvent ()
		{
			InteractionController.Instance.stopActiveInteraction();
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
