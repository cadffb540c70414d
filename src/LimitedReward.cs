/*
 * Opens the assigned booster pack as the reward for a rewarded ad, and only for an ad that
 * ShowVideoReward started, tracked by the active flag.
 */
using UnityEngine;

public class LimitedReward : MonoBehaviour 
{
	#region VARIABLES
	public BoosterPackInfo pack;
	bool active;
	#endregion

	#region METHODS
	public void ShowVideoReward()
	{
		if (!Adman.instance.CheckRewardedAdIsReady ()) 
		{
			return;
		}
		active = true;
		Adman.instance.ShowRewardedAd ();
	}
	private void OnEnable()
	{
		Adman.OnGetReward += GetReward;
	}
	private void OnDisable()
	{
		Adman.OnGetReward -= GetReward;
	}
	#endregion

	#region EVENT HANDLER
	/// <summary>
	/// The flag is cleared before opening so one ad grants exactly one pack.
	/// </summary>
	private void GetReward()
	{
		if (!active)
		{
			return;
		}
		active = false;
		pack.OpenBoosterPack ();
	}
	#endregion
}
