using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bike or rider. Unlocked and selected are stored per id, starting from the asset's values.
/// </summary>
public class ItemInfo : ScriptableObject
{
	#region EVENTS
	public delegate void EventHandlerStr(string s);
	public static event EventHandlerStr OnSelectItem;
	public static void NotifySelectItem(string id)
	{
		if (OnSelectItem != null) 
		{
			OnSelectItem(id);	
		}
	}
	#endregion

	#region VARIABLES
	public enum itemTypes { BIKE, RIDER }
	public string id;
	public string itemName;
	public itemTypes itemType;
	public string key;
	public Sprite icon;
	public Sprite renderCar;
	public Texture skinRider;
	public Texture skinF1;
	public List<CardInfo> cards;
	public bool startUnlocked;
	public bool startSelected;
	#endregion

	#region PROPERTIES
	public bool unlocked
	{
		get { return SerializationManager.ReadFileBool ("unlocked_" + id, startUnlocked); }
		set { SerializationManager.SaveFile ("unlocked_" + id, value); }
	}
	public bool selected
	{
		get { return SerializationManager.ReadFileBool ("selected_" + id, startSelected); }
		set { SerializationManager.SaveFile ("selected_" + id, value); }
	}
	#endregion

	#region METHODS
	/// <summary>
	/// Selects this item and unselects the others of its type.
	/// </summary>
	public void SelectItem()
	{
		foreach (ItemInfo item in GuiManager.items) 
		{
			if (item.itemType == itemType) 
			{
				item.selected = item == this;
			}
		}
		NotifySelectItem (id);
	}
	#endregion
}
