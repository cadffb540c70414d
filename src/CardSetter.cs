using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one card; its callers set the card while it is inactive and then activate it.
/// </summary>
public class CardSetter : MonoBehaviour 
{
	#region VARIABLES
	public CardInfo card;
	[Header("UI References")]
	public Image icon;
	public Text amountOfCards;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void OnEnable()
	{
		icon.sprite = card.icon;
	}
	#endregion
}
