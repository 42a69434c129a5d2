/// <summary>
/// Schedules the local notifications.
/// </summary>
public class NotificationController
{
	private static NotificationController instance;

	public static NotificationController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NotificationController();
			}
			return instance;
		}
	}

	public void StartState()
	{
		// No device notifications exist here, so there is nothing to cancel or schedule.
	}
}
