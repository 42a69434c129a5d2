/*
 * Sequencer event that hands out an interaction's partial points, and optionally its partial gold
 * or gems, in batches spread over the event's Duration. It also reports progress back to the
 * interaction. FireEvent reads the totals from the active interaction and starts repeating invokes
 * of AddPoints and AddResources. EndEvent and StopEvent then end those invokes as their own
 * comments describe. Every batch is capped at what remains, so no total is exceeded.
 */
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
			pointsGiven = goldGiven = gemsGiven = 0;

			// When ticks would come faster than givePointsPeriod, batches grow until the interval
			// exceeds it; e.g. Duration 1 with 8 points gives 0.125, below 0.2, so 2 points every
			// 0.25 s.
			float period = Duration/pointsToGive;
			if (period < givePointsPeriod) {
				pointsPerIteration = Mathf.FloorToInt(givePointsPeriod/period) + 1;
				period = Duration/pointsToGive * pointsPerIteration;
			}
			InvokeRepeating("AddPoints", period, period);

			if (giveResources) {
				// Gold wins: when there is gold, gems are zeroed so only gold is paid, and gems
				// are paid only when there is no gold.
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
			// Pays a full batch, or what is left of the total when that is less.
			int points = Mathf.Min(pointsPerIteration, pointsToGive - pointsGiven);
			if (givePoints && points > 0) {
				PointController.Instance.addPoints(points, string.Empty, color);
				pointsGiven += points;
			}
		}

		public void AddResources() {
			// The zeroed resource leaves nothing remaining, so its branch pays nothing.
			int gold = Mathf.Min(goldPerIteration, goldToGive - goldGiven);
			if (gold > 0) {
				GameplayResources.Instance.addGold(gold);
				goldGiven += gold;
			}
			int gems = Mathf.Min(gemsPerIteration, gemsToGive - gemsGiven);
			if (gems > 0) {
				GameplayResources.Instance.addGems(gems);
				gemsGiven += gems;
			}

		}

		public void reportProgress(float progress) {
			InteractionController.Instance.activeInteraction.fractionCompleted = progress;
		}
		
		public override void ProcessEvent (float deltaTime)
		{
			// E.g. deltaTime 1 with Duration 2 reports 0.5; EndEvent later sets it to 1.
			float normalizedProgress =  deltaTime / Duration;
			reportProgress(normalizedProgress);
		}
		
		/// <summary>
		/// Runs one last point and resource tick, marks full completion, then stops both repeating
		/// invokes.
		/// </summary>
		public override void EndEvent ()
		{
			AddPoints();
			if (giveResources) {
				AddResources();
			}
			InteractionController.Instance.activeInteraction.fractionCompleted = 1;
			CancelInvoke();
		}
		
		/// <summary>
		/// An interaction stopped early pays nothing more.
		/// </summary>
		public override void StopEvent ()
		{
			CancelInvoke();
		}
		
		public override void UndoEvent ()
		{

		}
		
	

	}
}
