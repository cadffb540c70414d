/*
 * Rewrites the Text on the same object every frame with the time string from the assigned clock,
 * so the countdown stays current.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTimerSetter : MonoBehaviour 
{
	[Header("Config")]
	public ClockManager clock;
	#region VARIABLES
	private Text myText;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		myText = GetComponent<Text> ();
	}
	private void Update()
	{
		myText.text = "New items will appear in " + clock.GetCurrentTime(true);
	}
	#endregion
}
