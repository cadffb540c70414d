/*
 * Fills the Image on the same object in proportion to the player's progress toward the required
 * amount, redrawn on enable and on OnChangePlayerPx.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPxBarSetter : MonoBehaviour 
{
	#region VARIABLES
	private Image myImg;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		myImg = GetComponent<Image> ();
	}
	private void OnEnable()
	{
		SetValue ();
		GuiManager.OnChangePlayerPx += SetValue;
	}
	private void OnDisable()
	{
		GuiManager.OnChangePlayerPx -= SetValue;
	}
	#endregion

	#region METHODS
	private void SetValue()
	{
		// The float cast keeps the fraction: 150 of 600 fills 0.25 of the bar.
		myImg.fillAmount = (float)GuiManager.playerPx / GuiManager.CalculateRequirePx ();
	}
	#endregion
}
