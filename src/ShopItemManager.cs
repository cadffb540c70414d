using UnityEngine;

/// <summary>
/// The card a shop tile sells and its price.
/// </summary>
public class ShopItemManager : MonoBehaviour 
{
	#region EVENTS
	public delegate void EventHandler();
	public event EventHandler OnChangeProperties;
	public void NotifyChangeProperties()
	{
		if (OnChangeProperties != null) 
		{
			OnChangeProperties();	
		}
	}
	#endregion

	#region VARIABLES
	[Header("Setup")]
	public string cardId;
	public int price;
	#endregion

	#region METHODS
	/// <summary>
	/// The price grows with the card's level.
	/// </summary>
	public int GetCurrentPriceForOneCard()
	{
		return price * GuiManager.GetCardById (cardId).level;
	}
	#endregion
}
