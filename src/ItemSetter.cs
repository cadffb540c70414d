/*
 * Drives one item slot on a bike and rider selection screen. A slot flagged isMainA or isMainB
 * registers in Awake as the static main setter for bikes or riders and shows the current choice;
 * any other slot shows an item that, once unlocked, can be swapped into the matching main slot. On
 * Start each main setter finds the selected bike or rider in GuiManager.items and broadcasts its
 * id through OnInitSelect, and the slot holding that id swaps it into the main slot. Awake runs
 * before any Start, so the static main references are set before SelectItem uses them.
 * ItemInfo.OnSelectItem makes every enabled slot redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ItemSetter : MonoBehaviour 
{
	#region EVENTS
	public delegate void EventHandlerStr(string s);
	/// <summary>
	/// Static, so one broadcast reaches every enabled ItemSetter.
	/// </summary>
	public static event EventHandlerStr OnInitSelect;
	public static void NotifyInitSelect(string id)
	{
		if (OnInitSelect != null) 
		{
			OnInitSelect(id);	
		}
	}
	#endregion

	#region VARIABLES
	[Header("Setup")]
	public ItemInfo item;
	public bool isMainA;
	public bool isMainB;
	/// <summary>
	/// Assigned in Awake and read by SelectItem in other slots.
	/// </summary>
	public static ItemSetter mainItemSetterA;
	public static ItemSetter mainItemSetterB; 
	[Header("UI References")]
	public Image icon;
	public Button button;
	public Text buttonText;
	public List<CardSetter> cardSetters;
	#endregion

	#region METHODS
	private void InitSet()
	{
		if(isMainA)
		{
			ItemInfo curBike = GetSelectedBike ();
			NotifyInitSelect (curBike.id);
		}
		else if(isMainB)
		{
			ItemInfo curRider = GetSelectedRider ();
			NotifyInitSelect (curRider.id);
		}
	}
	/// <summary>
	/// Main slots return early in SelectItem, so only the ordinary slot holding this id does the
	/// swap.
	/// </summary>
	private void InitSetChecker(string id)
	{
		if(id == item.id)
		{
			SelectItem ();
		}
	}
	private void Awake()
	{
		if (isMainA) 
		{
			mainItemSetterA = this;	
		}
		if (isMainB) 
		{
			mainItemSetterB = this;
		}
	}
	private void Start()
	{
		InitSet ();
		button.onClick.AddListener (SelectItem);
	}
	private void OnEnable()
	{
		SetSkin ();
		ItemInfo.OnSelectItem += CheckSelect;
		OnInitSelect += InitSetChecker;
	}
	private void OnDisable()
	{
		ItemInfo.OnSelectItem -= CheckSelect;
		OnInitSelect -= InitSetChecker;
	}
	private void CheckSelect(string id)
	{
		SetSkin ();
	}
	private void SetSkin()
	{
		icon.sprite = item.icon;
		// Main slots always read "Selected"; others read "Locked" or "Use" by unlock state.
		buttonText.text = (isMainA || isMainB) ? "Selected" : ((!item.unlocked) ? "Locked" : "Use");
		for (int i = 0; i < cardSetters.Count; i++) 
		{
			// Each setter takes the card at its own index, so the item needs at least as many
			// cards as there are setters.
			cardSetters [i].gameObject.SetActive (false);
			cardSetters [i].card = item.cards[i];
		}
		for (int i = 0; i < cardSetters.Count; i++) {
			cardSetters [i].gameObject.SetActive (true);
		}
	}
	private void SelectItem()
	{
		// Main slots and locked items cannot be swapped.
		if (isMainA || isMainB || !item.unlocked) 
		{
			return;	
		}

		// Swap example: this slot holds bike X and main A holds bike Y; afterwards this slot holds
		// Y, main A holds X, and X is selected.
		ItemInfo hold = item;

		if (item.itemType == ItemInfo.itemTypes.BIKE) 
		{
			item = mainItemSetterA.item;
			mainItemSetterA.item = hold;
		} 
		else if(item.itemType == ItemInfo.itemTypes.RIDER)
		{
			item = mainItemSetterB.item;
			mainItemSetterB.item = hold;
		}

		// Selecting raises ItemInfo.OnSelectItem, so every enabled slot redraws with its new item.
		hold.SelectItem ();
	}
	/// <summary>
	/// Returns the first bike marked selected in GuiManager.items, or null if none is.
	/// </summary>
	public static ItemInfo GetSelectedBike()
	{
		ItemInfo output = null;
		foreach (ItemInfo item in GuiManager.items) 
		{
			if(item.itemType == ItemInfo.itemTypes.BIKE && item.selected)
			{
				output = item;
				break;
			}
		}
		return output;
	}
	public static ItemInfo GetSelectedRider()
	{
		ItemInfo output = null;
		foreach (ItemInfo item in GuiManager.items) 
		{
			if(item.itemType == ItemInfo.itemTypes.RIDER && item.selected)
			{
				output = item;
				break;
			}
		}
		return output;
	}
	#endregion
}
