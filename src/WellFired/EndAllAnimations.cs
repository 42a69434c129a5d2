/*
 * Sequencer event that, when fired, tells the interaction animation manager cached on the
 * controller by setPlayer to end all animations.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/End All Animations")]
	[USequencerFriendlyName("EndAllAnimations")]
	public class EndAllAnimations : USEventBase
	{
		
		public override void FireEvent ()
		{
			InteractionController.Instance.InteractionAnimationManager.endAllAnimations();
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
