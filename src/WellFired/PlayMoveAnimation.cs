/*
 * Sequencer event that, when fired, asks the interaction animation manager cached on the
 * controller to play its move animation at the configured speed.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/PlayMoveAnimation")]
	[USequencerFriendlyName("PlayMoveAnimation")]
	public class PlayMoveAnimation : USEventBase
	{
		public float speed;
		
		public override void FireEvent ()
		{
			InteractionController.Instance.InteractionAnimationManager.playMoveAnimation(speed);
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
