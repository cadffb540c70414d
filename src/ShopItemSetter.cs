/*
 * Displays one shop card from the ShopItemManager on the same object: icon, name, level, owned
 * over required count with a progress bar, and price per card. The display redraws on enable, on
 * the manager's OnChangeProperties, and once more half a second after Start. Clicking redraws and
 * then opens the buy popup for this shop item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemSetter : MonoBehaviour 
{
	#region VARIABLES
	private ShopItemManager shopItem;
	[Header("UI References")]
	public Image icon;
	public Text cardName;
	public Text level;
	public Text amount;
	public Image bar;
	public Text price;
	public Button button;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		shopItem = GetComponent<ShopItemManager> ();
		// Registered in Awake, which runs once, so the listener is added only once.
		button.onClick.AddListener (ButtonAction);
	}
	private void Start()
	{
		// Invoke looks up the method by name, so renaming SetSkin would silently stop this delayed
		// redraw.
		Invoke ("SetSkin", 0.5f);
	}
	private void OnEnable()
	{
		SetSkin ();
		shopItem.OnChangeProperties += SetSkin;
	}
	private void OnDisable()
	{
		shopItem.OnChangeProperties -= SetSkin;
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		CardInfo card = GuiManager.GetCardById (shopItem.cardId);
		// An unknown card id leaves the previous display as it was.
		if(card == null)
		{
			return;
		}
		icon.sprite = card.icon;
		cardName.text = card.cardName;
		level.text = card.level.ToString ();
		amount.text = card.amount + "/" + card.GetRequiredAmount ();
		// For example 3 of 10 cards fills 0.3 of the bar.
		bar.fillAmount = (float)card.amount / card.GetRequiredAmount ();
		price.text = shopItem.GetCurrentPriceForOneCard ().ToString ();
	}
	private void ButtonAction()
	{
		SetSkin ();
		BuyPopUpSetter.NotifyOpenPopUp (shopItem);
	}
	#endregion
}
