/// <summary>
/// Stored music and sound effect settings, both on by default.
/// </summary>
public static class SettingsManager
{
	#region EVENTS
	public delegate void EventHandler();
	/// <summary>
	/// One event serves both settings, so handlers re-read music and soundFx to learn which one
	/// changed.
	/// </summary>
	public static event EventHandler OnChangeSetting;
	public static void NotifyChangeSetting()
	{
		if (OnChangeSetting != null) 
		{
			OnChangeSetting();	
		}
	}
	#endregion

	#region PROPERTIES
	public static bool music
	{
		// Both default to true while the key is absent; the default is not written.
		get { return SerializationManager.ReadFileBool ("music", true); }
		set 
		{
			SerializationManager.SaveFile ("music", value);
			NotifyChangeSetting ();
		}
	}
	public static bool soundFx
	{
		get { return SerializationManager.ReadFileBool ("soundFx", true); }
		set 
		{
			SerializationManager.SaveFile ("soundFx", value);
			NotifyChangeSetting ();
		}
	}
	#endregion
}
