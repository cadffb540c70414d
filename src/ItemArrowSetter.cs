/*
 * Shows one item at a time from the items list, with left and right arrows that wrap around, and
 * lets the player unlock the shown item either by paying coins or by watching a rewarded ad. Every
 * write to currentItem raises OnChangeItem, and SetSkin is subscribed to it while the object is
 * enabled, so each index change redraws the counter, name, indicator toggles and cards. An
 * unlocked item is selected as soon as it is shown. The ad path takes two steps: Unlock sets the
 * active flag and starts the ad, and OnUnlock, called from Adman.OnGetReward, acts only when that
 * flag was set here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemArrowSetter : MonoBehaviour
{
	#region EVENTS
	public delegate void EventHandler();
	#endregion
	#region VARIABLES
	[Header("Setup")]
	public List<ItemInfo> items;
	/// <summary>
	/// Coins taken by Buy for one unlock.
	/// </summary>
	public int buyPrice = 500;
	/// <summary>
	/// Backing field, written only through the currentItem setter.
	/// </summary>
	private int currentItemR;
	[Header("UI References")]
	public Text order;
	public Text f1Name;
	public Button unlockButton;
	public Button buyButton;
	public GameObject unlockPanel;
	public Button arrowLeft;
	public Button arrowRight;
	/// <summary>
	/// SetSkin pairs setter i with card i of the current item, so every item needs at least as many
	/// cards as there are setters.
	/// </summary>
	public List<CardSetter> cardSetters;
	//Ad
	public GameObject adPanel;
	//Balls
	public List<Toggle> balls;
	#endregion

	#region PROPERTIES
	/// <summary>
	/// Wraps instead of clamping: with 5 items, setting -1 gives 4, setting 5 gives 0, and 0 to 4
	/// pass through unchanged.
	/// </summary>
	public int currentItem
	{
		get { return currentItemR; }
		set 
		{
			if(value < 0)
			{
				currentItemR = (items.Count - 1);
			}
			else if(value >= items.Count)
			{
				currentItemR = 0;
			}
			else
			{
				currentItemR = value;
			}
			// Raised on every write, even when the index is unchanged, so assigning the same value
			// forces a redraw.
			NotifyChangeItem ();
		}
	}
	#endregion

	#region EVENT MANAGER
	public event EventHandler OnChangeItem;
	public void NotifyChangeItem()
	{
		if (OnChangeItem != null) 
		{
			OnChangeItem();	
		}
	}
	/// <summary>
	/// Paired with OnDisable so a hidden screen neither redraws nor reacts to ad rewards.
	/// </summary>
	private void OnEnable()
	{
		OnChangeItem += SetSkin;
		Adman.OnGetReward += OnUnlock;
	}
	private void OnDisable()
	{
		OnChangeItem -= SetSkin;
		Adman.OnGetReward -= OnUnlock;
	}
	#endregion

	#region METHODS
	private void Start()
	{
		// Unity runs OnEnable before Start, so SetSkin is already subscribed and this first
		// assignment draws the screen.
		SetInitCurrentItem ();
		unlockButton.onClick.AddListener (Unlock);
		buyButton.onClick.AddListener (Buy);
		arrowLeft.onClick.AddListener (Left);
		arrowRight.onClick.AddListener (Right);
	}
	private void SetInitCurrentItem()
	{
		// Find returns null when no item has selected set.
		ItemInfo curBike = items.Find (item => item.selected);
		// If no item in this list is selected, IndexOf gives -1, which the setter wraps to the last
		// item.
		currentItem = items.IndexOf (curBike);
	}
	private void SetSkin()
	{
		// Index 30 also triggers CustomPopup, which shows the ad panel at most once.
		if (currentItem == 30)
		{
			CustomPopup ();
		}
		// One-based counter, e.g. index 2 of 8 items shows "3/8".
		order.text = (currentItem + 1) + "/" + items.Count;
		f1Name.text = items [currentItem].itemName;
		for (int i = 0; i < balls.Count; i++) 
		{
			// Only the toggle whose index equals the current item is on.
			balls [i].isOn = i == currentItem;
		}
		for (int i = 0; i < cardSetters.Count; i++) 
		{
			// Every card is hidden first and shown again below only if the item is unlocked, so a
			// locked item never shows its cards.
			cardSetters [i].gameObject.SetActive (false);
			cardSetters [i].card = items [currentItem].cards[i];
		}
		if (items [currentItem].unlocked) 
		{
			unlockPanel.SetActive (false);
			for (int i = 0; i < cardSetters.Count; i++) 
			{
				cardSetters [i].gameObject.SetActive (true);
			}
			// Showing an unlocked item is enough to make it the selected one.
			items [currentItem].SelectItem ();
		}
		else 
		{
			unlockPanel.SetActive (true);
		}
	}
	private void Left()
	{
		currentItem--;
	}
	private void Right()
	{
		currentItem++;
	}
	/// <summary>
	/// Marks that the pending ad was started by this screen.
	/// </summary>
	bool active;
	private void Unlock()
	{
		// With no ad ready nothing happens and the flag stays clear.
		if (!Adman.instance.CheckRewardedAdIsReady ())
		{
			return;
		}
		active = true;
		Adman.instance.ShowRewardedAd ();
	}
	private void OnUnlock()
	{
		// Rewards from ads started by other components reach this handler too and are ignored
		// here.
		if (!active)
		{
			return;
		}
		active = false;
		// Same unlock steps as Buy, minus the coin charge.
		items [currentItem].unlocked = true;
		items [currentItem].SelectItem ();
		unlockPanel.SetActive (false);
		for (int i = 0; i < cardSetters.Count; i++) 
		{
			cardSetters [i].gameObject.SetActive (true);
		}
		AnalyticsManager.instance.SendEvent ("BoughtCar", "Video", string.Empty, -1);
	}
	private void Buy()
	{
		// On a shortage coins stay unchanged and only a message is shown.
		if(GuiManager.coins < buyPrice)
		{
			MsgManager.SendMsg ("You don't have enough money!");
			return;
		}
		GuiManager.coins -= buyPrice;
		items [currentItem].unlocked = true;
		items [currentItem].SelectItem ();
		unlockPanel.SetActive (false);
		for (int i = 0; i < cardSetters.Count; i++) 
		{
			cardSetters [i].gameObject.SetActive (true);
		}
		AnalyticsManager.instance.SendEvent ("BoughtCar", "Coins", string.Empty, -1);
	}

	/// <summary>
	/// Scans GuiManager.items, not this instance's list, and returns the first selected item, or
	/// null when none is.
	/// </summary>
	public static ItemInfo GetSelected()
	{
		ItemInfo output = null;
		foreach (ItemInfo item in GuiManager.items) 
		{
			if(item.selected)
			{
				output = item;
				break;
			}
		}
		return output;
	}
	#endregion

	#region CUSTOM
	private void CustomPopup()
	{
		// The saved "AdPanel" flag makes the panel open only the first time; later calls find true
		// and do nothing.
		if (!SerializationManager.ReadFileBool ("AdPanel", false)) 
		{
			adPanel.SetActive (true);
			SerializationManager.SaveFile ("AdPanel", true);
		}
	}
	#endregion
}
