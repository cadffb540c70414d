/*
 * Shows the player's progress as current over required, e.g. "150/600", set on enable and
 * refreshed on OnChangePlayerPx.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPxSetter : MonoBehaviour 
{
	#region VARIABLES
	private Text myText;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		myText = GetComponent<Text> ();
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
		myText.text = GuiManager.playerPx + "/" + GuiManager.CalculateRequirePx();
	}
	#endregion
}
