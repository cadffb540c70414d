/*
 * Opening a booster pack adds its coins and hard coins to the stored totals, adds each card
 * setup's amount to that card's stored count, and then raises the static OnOpenBoosterPack event
 * with the content.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pack of coins, hard coins and cards, given to the player when opened.
/// </summary>
public class BoosterPackInfo : ScriptableObject
{
	#region EVENTS
	public delegate void EventHandlerContent(ContentInfo content);
	public static event EventHandlerContent OnOpenBoosterPack;
	public static void NotifyOpenBoosterPack(ContentInfo content)
	{
		if (OnOpenBoosterPack != null) 
		{
			OnOpenBoosterPack(content);	
		}
	}
	#endregion

	#region VARIABLES
	[System.Serializable]
	public class CardSetup
	{
		public CardInfo card;
		public int amount;
	}
	[System.Serializable]
	public class ContentInfo
	{
		public string packId;
		public int coins;
		public int hardCoins;
		public List<CardSetup> cards;
	}
	public string id;
	public string packName;
	public ContentInfo content;
	#endregion

	#region METHODS
	public void OpenBoosterPack()
	{
		GuiManager.coins += content.coins;
		GuiManager.hardCoins += content.hardCoins;
		// The coin setters save and notify right away, so OnChangeCoins fires before any card is
		// counted. A null cards list throws here.
		foreach (CardSetup cs in content.cards) 
		{
			cs.card.amount += cs.amount;
		}
		NotifyOpenBoosterPack (content);
	}
	#endregion
}
