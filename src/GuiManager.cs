/*
 * Static progress store: each property reads the save file on every get, and on set it writes the
 * value and then raises its own change event. Items load once from Resources and are cached. Cards
 * and packs are looked up by id, loading their folder on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's stored progress and the game's assets, shared by the menu screens.
/// </summary>
public static class GuiManager
{
	#region EVENTS
	public delegate void EventHandler();
	public static event EventHandler OnChangeCoins;
	public static void NotifyChangeCoins()
	{
		if (OnChangeCoins != null) 
		{
			OnChangeCoins();	
		}
	}
	public static event EventHandler OnChangeHardCoins;
	public static void NotifyChangeHardCoins()
	{
		if (OnChangeHardCoins != null) 
		{
			OnChangeHardCoins();	
		}
	}
	public static event EventHandler OnChangePlayerLevel;
	public static void NotifyChangePlayerLevel()
	{
		if (OnChangePlayerLevel != null) 
		{
			OnChangePlayerLevel();	
		}
	}
	public static event EventHandler OnChangePlayerPx;
	public static void NotifyChangePlayerPx()
	{
		if (OnChangePlayerPx != null) 
		{
			OnChangePlayerPx();	
		}
	}
	public static event EventHandler OnChangeRank;
	public static void NotifyChangeRank()
	{
		if (OnChangeRank != null) 
		{
			OnChangeRank();	
		}
	}
	#endregion

	#region VARIABLES
	public enum GameModes { Championship }
	public static GameModes currentGameMode;
	private static List<ItemInfo> itemsR;
	#endregion

	#region PROPERTIES
	public static int coins
	{
		// A missing key gives 0. The default is returned, not written.
		get { return SerializationManager.ReadFileInt ("coins", 0); }
		set 
		{
			SerializationManager.SaveFile ("coins", value);
			NotifyChangeCoins ();
		}
	}
	public static int hardCoins
	{
		get { return SerializationManager.ReadFileInt ("hardCoins", 0); }
		set 
		{
			SerializationManager.SaveFile ("hardCoins", value);
			NotifyChangeHardCoins ();
		}
	}
	public static int playerLevel
	{
		// Defaults to 1, so CalculateRequirePx gives 100 before any save.
		get { return SerializationManager.ReadFileInt ("playerLevel", 1); }
		set 
		{
			SerializationManager.SaveFile ("playerLevel", value);
			NotifyChangePlayerLevel ();
		}
	}
	public static int playerPx
	{
		get { return SerializationManager.ReadFileInt ("playerPx", 0); }
		set 
		{
			SerializationManager.SaveFile ("playerPx", value);
			NotifyChangePlayerPx ();
		}
	}
	public static int rank
	{
		get { return SerializationManager.ReadFileInt ("rank", 0); }
		set 
		{
			SerializationManager.SaveFile ("rank", value);
			NotifyChangeRank ();
		}
	}
	/// <summary>
	/// Every bike and rider, loaded once from the Items resources.
	/// </summary>
	public static List<ItemInfo> items
	{
		get
		{
			if (itemsR == null) 
			{
				// Cached on the first get, so every caller shares this one list and edits to it
				// are seen by all.
				itemsR = new List<ItemInfo> (Resources.LoadAll<ItemInfo> ("Items"));
			}
			return itemsR;
		}
	}
	#endregion

	#region METHODS
	public static CardInfo GetCardById(string id)
	{
		// Gives null when no card has the id; ShopItemManager then throws when it reads .level.
		return Array.Find (Resources.LoadAll<CardInfo> ("Cards"), c => c.id == id);
	}
	public static BoosterPackInfo GetBoosterPackById(string id)
	{
		return Array.Find (Resources.LoadAll<BoosterPackInfo> ("BoosterPacks"), p => p.id == id);
	}
	/// <summary>
	/// Experience the current level needs: 100 per level.
	/// </summary>
	public static int CalculateRequirePx()
	{
		// Example: level 3 needs 3 × 100 = 300.
		return playerLevel * 100;
	}
	#endregion
}
