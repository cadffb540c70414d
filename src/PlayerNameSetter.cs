/*
 * Keeps the Text on the same object showing PlayerManager.playerName, set on enable and refreshed
 * on OnChangeName while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNameSetter : MonoBehaviour 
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
		PlayerManager.OnChangeName += SetValue;
	}
	private void OnDisable()
	{
		PlayerManager.OnChangeName -= SetValue;
	}
	#endregion

	#region METHODS
	private void SetValue()
	{
		myText.text = PlayerManager.playerName;
	}
	#endregion
}
