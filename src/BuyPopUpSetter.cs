/*
 * A purchase popup that listens for the static OnOpenPopUp event while its object is enabled. A
 * raised tile fills the icon, name and one-card price, then shows the panel. The buy button then
 * charges that price, adds one card and notifies the tile.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup buying one copy of a shop tile's card for coins.
/// </summary>
public class BuyPopUpSetter : MonoBehaviour 
{
	#region EVENTS
	public delegate void EventHandlerShopItem(ShopItemManager shopItem);
	public static event EventHandlerShopItem OnOpenPopUp;
	public static void NotifyOpenPopUp(ShopItemManager shopItem)
	{
		if (OnOpenPopUp != null) 
		{
			OnOpenPopUp(shopItem);	
		}
	}
	#endregion

	#region VARIABLES
	private ShopItemManager shopItem;
	[Header("UI References")]
	public GameObject popUp;
	public Image icon;
	public Text cardName;
	public Text price;
	public Button buyButton;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Start()
	{
		// Start runs once per behaviour, so this listener is added only once, however often the
		// object is re-enabled.
		buyButton.onClick.AddListener (Buy);
	}
	private void OnEnable()
	{
		OnOpenPopUp += SetSkin;
	}
	private void OnDisable()
	{
		OnOpenPopUp -= SetSkin;
	}
	#endregion

	#region METHODS
	private void SetSkin(ShopItemManager item)
	{
		// shopItem stays null until the first OnOpenPopUp, so a Buy before that throws.
		shopItem = item;
		CardInfo card = GuiManager.GetCardById (item.cardId);
		icon.sprite = card.icon;
		cardName.text = card.cardName;
		price.text = item.GetCurrentPriceForOneCard ().ToString ();
		popUp.SetActive (true);
	}
	private void Buy()
	{
		// The price is read again at purchase time. If there are too few coins, the popup stays
		// open with a message.
		int cost = shopItem.GetCurrentPriceForOneCard ();
		if (GuiManager.coins < cost)
		{
			MsgManager.SendMsg ("You don't have enough money!");
			return;
		}
		GuiManager.coins -= cost;
		GuiManager.GetCardById (shopItem.cardId).amount++;
		shopItem.NotifyChangeProperties ();
		popUp.SetActive (false);
	}
	#endregion
}
