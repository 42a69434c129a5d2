/*
 * Sequencer event that, on fire, parents finalCameraPoint to the active camera at that camera's
 * exact pose, then restores the remembered parent when the event ends.
 */
using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Match Final Camera Point With Active Camera")]
	[USequencerFriendlyName("MatchFinalCameraPointWithActiveCamera")]
	public class MatchFinalCameraPointWithActiveCamera : USEventBase
	{
		public Transform finalCameraPoint;
		private Transform defaultParent;
		public override void FireEvent ()
		{
			// The old parent is saved first so EndEvent can put the point back; after that it
			// keeps the world pose it had under the camera.
			defaultParent = finalCameraPoint.parent;
			finalCameraPoint.parent = InteractionController.Instance.moveController.camController.getActiveCameraTransform();
			finalCameraPoint.localRotation = Quaternion.identity;
			finalCameraPoint.localPosition = Vector3.zero;
		}
		
		public override void ProcessEvent (float deltaTime)
		{
			
		}
		
		public override void EndEvent ()
		{
			finalCameraPoint.parent = defaultParent;
		}
		
		public override void UndoEvent ()
		{
			
		}
	}
}
