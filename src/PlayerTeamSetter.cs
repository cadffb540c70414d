/*
 * Keeps the Text on the same object showing PlayerManager.teamName, set on enable and refreshed on
 * OnChangeTeam while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTeamSetter : MonoBehaviour 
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
		PlayerManager.OnChangeTeam += SetValue;
	}
	private void OnDisable()
	{
		PlayerManager.OnChangeTeam -= SetValue;
	}
	#endregion

	#region METHODS
	private void SetValue()
	{
		myText.text = PlayerManager.teamName;
	}
	#endregion
}
