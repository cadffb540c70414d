/*
 * Offers two ways to get soft coins: watch a rewarded ad for watchAmount coins, or trade
 * changePrice hard coins for changeAmount coins. SetSkin redraws amounts and button sprites on
 * enable and after every coin change, picking "ButtonGood" or "ButtonBad" from Resources by
 * whether each option is available. The ad reward is granted only when WatchButton set the active
 * flag, so rewards for ads started elsewhere are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreCoinsSetter : MonoBehaviour 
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
		GuiManager.OnChangeCoins += SetSkin;
		Adman.OnGetReward += GetReward;
	}
	private void OnDisable()
	{
		GuiManager.OnChangeCoins -= SetSkin;
		Adman.OnGetReward -= GetReward;
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		watchAmountText.text = watchAmount.ToString ();
		// Ad readiness is read only when SetSkin runs, so the sprite reflects the moment of the
		// last redraw.
		watchButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((Adman.instance.CheckRewardedAdIsReady()) ? "ButtonGood" : "ButtonBad"));
		changeAmountText.text = changeAmount.ToString ();
		// The sprite shows whether hardCoins cover changePrice, e.g. 40 hard coins against a price
		// of 50 gives "ButtonBad".
		changeButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((GuiManager.hardCoins >= changePrice) ? "ButtonGood" : "ButtonBad"));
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
		// Ignores rewards for ads this panel did not start.
		if (!active)
		{
			return;
		}
		active = false;
		GuiManager.coins += watchAmount;
		MsgManager.SendMsg ("Congratulations, you have obtained " + watchAmount + " COINS.");
	}
	private void ChangeButton()
	{
		// On a shortage nothing changes and no message is sent.
		if (GuiManager.hardCoins < changePrice)
		{
			return;
		}
		GuiManager.hardCoins -= changePrice;
		GuiManager.coins += changeAmount;
		MsgManager.SendMsg ("Congratulations, you have obtained " + changeAmount + " COINS.");
	}
	#endregion
}
