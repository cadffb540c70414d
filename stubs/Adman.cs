// Stand-in for the rewarded-video ad service: a video is ready unless a test says otherwise, and a
// shown video is watched to the end at once and raises OnGetReward.
public class Adman
{
	public delegate void EventHandler();
	public static event EventHandler OnGetReward;
	public static Adman instance = new Adman ();
	public bool ready = true;

	public bool CheckRewardedAdIsReady()
	{
		return ready;
	}

	public void ShowRewardedAd()
	{
		UnityEngine.Debug.Log ("Rewarded video shown");
		if (OnGetReward != null)
		{
			OnGetReward ();
		}
	}
}
