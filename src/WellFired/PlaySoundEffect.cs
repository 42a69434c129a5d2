/*
 * Sequencer event that plays its sound at soundPosition when fired, using this event's own
 * transform when no position is set.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Play Sound Effect")]
	[USequencerFriendlyName("PlaySoundEffect")]
	public class PlaySoundEffect : USEventBase
	{
		[SerializeField]
		public AnimationSoundSerialized sound;
		public Transform soundPosition;
		
		public override void FireEvent ()
		{
			if (soundPosition == null)
			{
				// The fallback is stored in the field, so later fires reuse it.
				soundPosition = transform;
			}
			CharacterSounds.playCustomSound(sound, soundPosition.position);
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
