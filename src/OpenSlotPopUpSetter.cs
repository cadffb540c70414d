/*
 * Opens a result popup for each booster pack opening event, showing the pack name, the coin and
 * hard coin gains, the total card count, and one card setter per card entry of the content.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OpenSlotPopUpSetter : MonoBehaviour 
{
	#region VARIABLES
	[Header("UI References")]
	public GameObject popUp;
	public Text title;
	public Text coinsText;
	public Text hardCoinsText;
	public Text cardsText;
	public List<CardSetter> cardSetters;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void OnEnable()
	{
		BoosterPackInfo.OnOpenBoosterPack += SetSkin;
	}
	private void OnDisable()
	{
		BoosterPackInfo.OnOpenBoosterPack -= SetSkin;
	}
	#endregion

	#region METHODS
	private void SetSkin(BoosterPackInfo.ContentInfo content)
	{
		popUp.SetActive (true);

		title.text = GuiManager.GetBoosterPackById (content.packId).packName;

		coinsText.text = "+" + content.coins.ToString ();
		hardCoinsText.text = "+" + content.hardCoins.ToString ();

		// Sums amounts across entries, e.g. entries of 2 and 3 cards show "x5".
		int total = 0;
		foreach(BoosterPackInfo.CardSetup cs in content.cards)
		{
			total += cs.amount;
		}
		cardsText.text = "x" + total;

		// Hiding all first keeps setters beyond this pack's entry count from showing cards left
		// over from an earlier pack.
		foreach (CardSetter cs in cardSetters) 
		{
			cs.gameObject.SetActive (false);
		}

		// Needs at least as many card setters as content.cards has entries.
		for(int i = 0; i < content.cards.Count; i++)
		{
			cardSetters [i].card = content.cards [i].card;
			cardSetters [i].amountOfCards.text = "x" + content.cards [i].amount.ToString ();
			cardSetters [i].gameObject.SetActive (true);
		}
	}
	#endregion
}
