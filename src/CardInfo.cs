using UnityEngine;

/// <summary>
/// A collectable card; the copies owned are stored per id.
/// </summary>
public class CardInfo : ScriptableObject
{
	#region VARIABLES
	public string id;
	public string cardName;
	public Sprite icon;
	public int level;
	#endregion

	#region PROPERTIES
	public int amount
	{
		get { return SerializationManager.ReadFileInt ("cards_" + id, 0); }
		set { SerializationManager.SaveFile ("cards_" + id, value); }
	}
	#endregion

	#region METHODS
	/// <summary>
	/// Copies the next level needs: 5 per level.
	/// </summary>
	public int GetRequiredAmount()
	{
		return level * 5;
	}
	#endregion
}
