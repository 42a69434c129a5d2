using UnityEngine;

namespace WellFired
{
	[USequencerEvent("EltaTra/Partial Resources And Progress")]
	[USequencerFriendlyName("PartialResourcesAndProgress")]
	public class PartialResourcesAndProgress : USEventBase
	{

		public bool giveResources;
		public Color color = Color.red;
		public bool givePoints = true;
		public float givePointsPeriod = 0.2f;
		public float giveResourcesPeriod = 1f;

		private int pointsToGive;
		private int goldToGive;
		private int gemsToGive;

		private int pointsGiven;
		private int goldGiven;
		private int gemsGiven;

		private int pointsPerIteration = 1;
		private int goldPerIteration = 1;
		private int gemsPerIteration = 1;
	
		public override void FireEvent ()
		{
			pointsToGive = InteractionController.Instance.activeInteraction.partialPoints;
			goldToGive = InteractionController.Instance.activeInteraction.getPartialGold();
			gemsToGive = InteractionController.Instance.activeInteraction.getPartialGems();

			// Points are batched when ticks would fall under givePointsPeriod. With Duration 2 and
			// 20 points, period 0.1 < 0.2 gives a batch of floor(2)+1 = 3 and a period of 0.3.
			float period = Duration/pointsToGive;
			if (period < givePointsPeriod) {
				pointsPerIteration = Mathf.FloorToInt(givePointsPeriod/period) + 1;
				period = Duration/pointsToGive * pointsPerIteration;
			}
			InvokeRepeating("AddPoints", period, period);

			// Only one resource is paid: gold wins, and zeroing the other total keeps AddResources
			// from paying it.
			if (giveResources) {
				if (goldToGive > 0) {
					period = Duration/goldToGive;
					if (period < giveResourcesPeriod) {
						goldPerIteration = Mathf.FloorToInt(giveResourcesPeriod/period) + 1;
						period = Duration/goldToGive * goldPerIteration;
					}
					InvokeRepeating("AddResources", period, period);
					gemsToGive = 0;
				}
				else if (gemsToGive > 0) {
					period = Duration/gemsToGive;
					if (period < giveResourcesPeriod) {
						gemsPerIteration = Mathf.FloorToInt(giveResourcesPeriod/period) + 1;
						period = Duration/gemsToGive * gemsPerIteration;
					}
					InvokeRepeating("AddResources", period, period);
					goldToGive = 0;
				}
			}
		}

		public void AddPoints() {
			// Pays only while a full batch still fits within the total.
			if (pointsGiven + pointsPerIteration <= pointsToGive) {
				PointController.Instance.addPoints(pointsPerIteration, string.Empty, color);
				pointsGiven += pointsPerIteration;
			}
		}

		public void AddResources() {
			if (goldGiven + goldPerIteration <= goldToGive) {
				GameplayResources.Instance.addGold(goldPerIteration);
				goldGiven += goldPerIteration;
			}
			if (gemsGiven + gemsPerIteration <= gemsToGive) {
				GameplayResources.Instance.addGems(gemsPerIteration);
				gemsGiven += gemsPerIteration;
			}

		}

		public void reportProgress(float progress) {
			InteractionController.Instance.activeInteraction.fractionCompleted = progress;
		}
		
		public override void ProcessEvent (float deltaTime)
		{
			// fractionCompleted is the value passed in divided by Duration.
			float normalizedProgress =  deltaTime / Duration;
			reportProgress(normalizedProgress);
		}
		
		/// <summary>
		/// Runs one last point tick, marks full completion, then stops both repeating invokes.
		/// </summary>
		public override void EndEvent ()
		{
			AddPoints();
			InteractionController.Instance.activeInteraction.fractionCompleted = 1;
			CancelInvoke();
		}
		
		public override void UndoEvent ()
		{

		}
		
	

	}
}
