/// <summary>
/// The player's stored name and team.
/// </summary>
public static class PlayerManager
{
	#region EVENTS
	public delegate void EventHandler();
	public static event EventHandler OnChangeName;
	public static void NotifyChangeName()
	{
		if (OnChangeName != null) 
		{
			OnChangeName();	
		}
	}
	public static event EventHandler OnChangeTeam;
	public static void NotifyChangeTeam()
	{
		if (OnChangeTeam != null) 
		{
			OnChangeTeam();	
		}
	}
	#endregion

	#region PROPERTIES
	/// <summary>
	/// Both properties read the save file on every get. "Player" and "No team" are returned until a
	/// set writes the key.
	/// </summary>
	public static string playerName
	{
		get { return SerializationManager.ReadFileString ("playerName", "Player"); }
		set 
		{
			// Saving comes before the event, so handlers that read playerName see the new value.
			SerializationManager.SaveFile ("playerName", value);
			NotifyChangeName ();
		}
	}
	public static string teamName
	{
		get { return SerializationManager.ReadFileString ("teamName", "No team"); }
		set 
		{
			SerializationManager.SaveFile ("teamName", value);
			NotifyChangeTeam ();
		}
	}
	#endregion
}
