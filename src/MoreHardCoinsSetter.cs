/*
 * Mirror of the coin offer for hard coins, shown to the player as notes: a rewarded ad grants
 * watchAmount notes, and changePrice coins buy changeAmount notes. SetSkin runs on enable and
 * after any change to either currency, switching each button sprite between "ButtonGood" and
 * "ButtonBad" from Resources. As with the coin panel, the ad reward is paid only when WatchButton
 * started the ad and set active.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreHardCoinsSetter : MonoBehaviour 
{
	#region VARIABLES
	[Header("Watch Setup")]
	public int watchAmount;
	[Header("Change Setup")]
	public int changeAmount;
	public int changePrice;
	[Header("UI References")]
	public Text watchAmountText;
	public Image watchButton;
	public Text changeAmountText;
	public Image changeButton;
	public Text changeButtonText;
	bool active;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Start()
	{
		watchButton.GetComponent<Button>().onClick.AddListener (WatchButton);
		changeButton.GetComponent<Button>().onClick.AddListener (ChangeButton);
	}
	private void OnEnable()
	{
		SetSkin ();
		// Both events are needed because availability depends on coins while the amounts granted
		// are hard coins.
		GuiManager.OnChangeHardCoins += SetSkin;
		GuiManager.OnChangeCoins += SetSkin;
		Adman.OnGetReward += GetReward;
	}
	private void OnDisable()
	{
		GuiManager.OnChangeHardCoins -= SetSkin;
		GuiManager.OnChangeCoins -= SetSkin;
		Adman.OnGetReward -= GetReward;
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		watchAmountText.text = watchAmount.ToString ();
		watchButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((Adman.instance.CheckRewardedAdIsReady()) ? "ButtonGood" : "ButtonBad"));
		changeAmountText.text = changeAmount.ToString ();
		// Affordability here is checked against soft coins, the currency this trade spends.
		changeButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((GuiManager.coins >= changePrice) ? "ButtonGood" : "ButtonBad"));
		changeButtonText.text = changePrice.ToString ();
	}
	#endregion

	#region HANDLER
	private void WatchButton()
	{
		if (!Adman.instance.CheckRewardedAdIsReady ())
		{
			return;
		}
		active = true;
		Adman.instance.ShowRewardedAd ();
	}
	private void GetReward()
	{
		// Rewards for ads started elsewhere are ignored.
		if (!active)
		{
			return;
		}
		active = false;
		GuiManager.hardCoins += watchAmount;
		MsgManager.SendMsg ("Congratulations, you have obtained " + watchAmount + " NOTES.");
	}
	private void ChangeButton()
	{
		// A shortage leaves both balances untouched and shows nothing.
		if (GuiManager.coins < changePrice)
		{
			return;
		}
		GuiManager.coins -= changePrice;
		GuiManager.hardCoins += changeAmount;
		MsgManager.SendMsg ("Congratulations, you have obtained " + changeAmount + " NOTES.");
	}
	#endregion
}
