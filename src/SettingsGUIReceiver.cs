/// <summary>
/// A settings control that SettingsGUIReceiverParent initialises with the stored value.
/// </summary>
public interface SettingsGUIReceiver
{
	void init(int intValue);
	void init(string stringValue);
	void init(float floatValue);
}
