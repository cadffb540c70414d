/*
 * Keeps the Text on the same object showing GuiManager.playerLevel, set on enable and refreshed on
 * OnChangePlayerLevel while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelSetter : MonoBehaviour 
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
		GuiManager.OnChangePlayerLevel += SetValue;
	}
	private void OnDisable()
	{
		GuiManager.OnChangePlayerLevel -= SetValue;
	}
	#endregion

	#region METHODS
	private void SetValue()
	{
		myText.text = GuiManager.playerLevel.ToString ();
	}
	#endregion
}
